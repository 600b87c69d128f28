using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GameconfigLoader:游戏配置表加载
/// </summary>
public class GameconfigLoader
{
	/// <summary>
	/// This table is keyed by the string Key column, not a numeric ID.
	/// </summary>
	public static void load(List<GameconfigModel> GameconfigModelList, Dictionary<string,GameconfigModel>GameconfigModelDictionary)
	{
		
		
		GameconfigModelList.Clear ();
		GameconfigModelDictionary.Clear ();
		Gameconfig g = dataManage.Instance ("Gameconfig") as Gameconfig;
		
				int num = g.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					GameconfigModel o = new GameconfigModel();
					o.Key = g.get(i,"Key");
					// Value is parsed as float with the invariant culture and throws on non-numeric
					// cells.
					o.Value = g.getFloat(i,"Value");
					o.Note = g.get(i,"Note");
					GameconfigModelList.Add(o);
            // A duplicate Key throws ArgumentException. Keys are compared with ordinal,
            // case-sensitive string equality.
            GameconfigModelDictionary.Add(o.Key,o);
				
				}

	}
}
