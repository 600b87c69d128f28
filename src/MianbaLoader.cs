/*
 * Loads the Mianba table into MianbaModel objects. ID and Time are kept as integers, while Noodle
 * and MaterialID stay as raw strings with no parsing here. Both output collections are cleared
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MianbaLoader:Mianba表加载
/// </summary>
public class MianbaLoader
{
	public static void load(List<MianbaModel> MianbaModelList, Dictionary<int,MianbaModel>MianbaModelDictionary)
	{
		
		
		MianbaModelList.Clear ();
		MianbaModelDictionary.Clear ();
		Mianba m = dataManage.Instance ("Mianba") as Mianba;
		
				int num = m.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					MianbaModel o = new MianbaModel();
					o.ID= m.getInt(i,"ID");
					o.Time = m.getInt(i,"Time");
					o.Noodle = m.get(i,"Noodle");
					o.MaterialID = m.get(i,"MaterialID");
					MianbaModelList.Add(o);
            MianbaModelDictionary.Add(o.ID,o);
				
				}

	}
}
