/*
 * Rebuilds the noodle list and ID dictionary from the Noodle table, creating one NoodleModel per
 * row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NoodleLoader:面条表加载
/// </summary>
public class NoodleLoader
{
	public static void load(List<NoodleModel> NoodleModelList, Dictionary<int,NoodleModel>NoodleModelDictionary)
	{
		
		
		NoodleModelList.Clear ();
		NoodleModelDictionary.Clear ();
		Noodle n = dataManage.Instance ("Noodle") as Noodle;
		
				int num = n.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					NoodleModel o = new NoodleModel();
					o.ID= n.getInt(i,"ID");
					o.Name = n.get(i,"Name");
					o.NameEN = n.get(i,"NameEN");
					o.NoteKO = n.get(i,"NoteKO");
					o.NoteJA = n.get(i,"NoteJA");
					// MaterialsID is copied as text; only ID and Price are parsed to integers.
					o.MaterialsID = n.get(i,"MaterialsID");
					o.Price = n.getInt(i,"Price");
					o.ResourcesName = n.get(i,"ResourcesName");
					NoodleModelList.Add(o);
            // Add throws on a repeated ID after the list has already grown.
            NoodleModelDictionary.Add(o.ID,o);
				
				}

	}
}
