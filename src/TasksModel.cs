/*
 * Holds one task row's numeric settings and its raw NoodleID and MaterialID strings, and can turn
 * MaterialID into a list of material ID and count pairs.
 */
using UnityEngine;

public class TasksModel {
	public int ID;
	public int NeedGold;
	public int TurnoverNeed;
	public int Turnover;
	public int CustomerNeed;
	public int Customer;
	public int BadNeed;
	public int Bad;
	public int TurnoverNeed2;
	public int Turnover2;
	public int CustomerNeed2;
	public int Customer2;
	public int BadNeed2;
	public int Bad2;
	public int TurnoverNeed3;
	public int Turnover3;
	public int CustomerNeed3;
	public int Customer3;
	public int BadNeed3;
	public int Bad3;
	public int NewNoodle;
	//初始化面条列表。解析
	public string NoodleID;
	//初始化材料id列表。解析
	public string MaterialID;
	public int TaskTime;
	public int OrderTime;
	public int WaitTime;
	public int FastBuy;
	public int Proportion;
	public int RunTime;
	
	/// <summary>
	/// Splits MaterialID on '|' into entries and each entry on '_' into an int ID and a string
	/// count. For "3_5|7_2" the list becomes (3, "5") and (7, "2"). Clearing first keeps repeated
	/// calls from duplicating entries. A non-numeric ID makes int.Parse throw, and an entry without
	/// '_' makes str[1] throw IndexOutOfRangeException.
	/// </summary>
	public void parserTaskInitMaterial (){
		ToolDebug.Log(MaterialID);
		taskInitMaterialList.Clear();
		string[] splitStr = MaterialID.Split ('|');
		for (int i = 0; i < splitStr.Length; i++) {
			ToolDebug.Log(splitStr[i]);
			TaskInitMaterial taskInitMaterial = new TaskInitMaterial();
			string[] str = splitStr[i].Split ('_');
			taskInitMaterial.materialID=int.Parse(str[0]);
			taskInitMaterial.materialCount=str[1];
			taskInitMaterialList.Add(taskInitMaterial);
		}
	}

	public System.Collections.Generic.List<TaskInitMaterial> taskInitMaterialList = new System.Collections.Generic.List<TaskInitMaterial>();
}
public class TaskInitMaterial {
	public int materialID;
	public string materialCount;
}
