/*
 * Copies every row of the Fail table into a FailModel carrying an ID and four Note texts, and
 * stores each one in the cleared list and under its ID in the cleared dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FailLoader:失败提示表加载
/// </summary>
public class FailLoader
{
	public static void load(List<FailModel> FailModelList, Dictionary<int,FailModel>FailModelDictionary)
	{
		
		
		FailModelList.Clear ();
		FailModelDictionary.Clear ();
		Fail f = dataManage.Instance ("Fail") as Fail;
		
				int num = f.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					FailModel o = new FailModel();
					o.ID= f.getInt(i,"ID");
					o.Note = f.get(i,"Note");
					o.NoteEN = f.get(i,"NoteEN");
					o.NoteKO = f.get(i,"NoteKO");
					o.NoteJA = f.get(i,"NoteJA");
					FailModelList.Add(o);
            // Add throws on a repeated ID.
            FailModelDictionary.Add(o.ID,o);
				
				}

	}
}
