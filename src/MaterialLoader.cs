/*
 * Turns each row of the material singleton's table into a MaterialModel. After both collections
 * are cleared, each model is added in row order to the list and by ID to the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MaterialLoader:材料表加载
/// </summary>
public class MaterialLoader
{
	public static void load(List<MaterialModel> MaterialModelList, Dictionary<int,MaterialModel>MaterialModelDictionary)
	{
		
		
		MaterialModelList.Clear ();
		MaterialModelDictionary.Clear ();
		material m = dataManage.Instance ("material") as material;
		
				int num = m.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					MaterialModel o = new MaterialModel();
					// With the embedded table, row 0 gives ID 2001, Price 6 and Toplimit 20
					// through int.Parse inside material.getInt.
					o.ID= m.getInt(i,"ID");
					o.Name = m.get(i,"Name");
					o.NameEN = m.get(i,"NameEN");
					o.NoteKO = m.get(i,"NoteKO");
					o.NameJA = m.get(i,"NameJA");
					o.Price = m.getInt(i,"Price");
					o.Toplimit = m.getInt(i,"Toplimit");
					o.ResourcesName = m.get(i,"ResourcesName");
					MaterialModelList.Add(o);
            MaterialModelDictionary.Add(o.ID,o);
				
				}

	}
}
