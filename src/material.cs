/*
 * Holds the material table as a header array plus a row-by-column string grid, served through one
 * lazily created singleton. The grid starts from the embedded rows and is replaced wholesale when
 * loadCsv finds Csv/material. Readers then look a column up by its header name and read or parse a
 * single cell.
 */
using UnityEngine;

public class material : csvDataParent
{
	
    private string[] _AllKey = new string[]{"ID", "Name", "NameEN", "NoteKO", "NameJA", "Price", "Toplimit", "ResourcesName", };
    private string[,] _DataArray = new string[,]{{"2001", "面条", "Noodle", "?", "ラーメン", "6", "20", "miantiao", }, {"2002", "牛肉", "Beef", "???", "牛肉", "10", "20", "niurou", }, {"2003", "鸡蛋", "Egg", "??", "卵", "8", "20", "jidan", }, {"2004", "青菜", "Cole", "??", "野菜", "8", "20", "qingcai", }, {"2005", "香葱", "Scallion", "??", "ねぎ", "6", "20", "xiangcong", }, {"2006", "对虾", "Shrimp", "???", "海老", "12", "20", "duixia", }, {"2007", "鱼丸", "Fish Ball", "??", "つみれ", "8", "20", "yuwan", }, {"2008", "鸡排", "Chicken Fillet", "???", "鳥カツ", "12", "20", "jipai", }, {"2009", "云吞", "Wonton", "???", "ワンタン", "10", "20", "yuntun", }, {"2010", "辣椒", "Paprika", "??", "唐辛子", "8", "20", "lajiao", }, {"2011", "海苔", "Seeweed", "?", "のり", "8", "20", "haitai", }, {"2012", "蘑菇", "Mushroom", "??", "キノコ", "8", "20", "mogu", }, };

	
	private material(){
		// Field initializers run before this body, so the embedded grid is the fallback whenever
		// loadCsv returns null. A loaded grid must keep the _AllKey column order, because the
		// headers are never reloaded.
		string[,] d = loadCsv ("Csv/material");
		if(d != null)
		{
			_DataArray = d;
			Debug.Log ("material _DataArray updated!");
		}
	}


	#region 单实例
	private static volatile material _instance = null;
	private static readonly object lockHelper = new object ();
	public static material Instance()
	{
		if(_instance == null)
		{
			lock(lockHelper)
			{
				if(_instance ==null)
				{
					_instance = new material();
				}
			}
		}

		return _instance;
	}
	#endregion

	public override void print()
	{
		int rownum = _DataArray.GetLength (0);
		int colnum = _DataArray.GetLength (1);
		for (int i = 0; i < rownum; i++) {
				
			string s = i + "row: ";
			
			for (int j = 0; j < colnum; j++) {
					
				s = s + _DataArray [i, j] + " ";
				
					
			}
			Debug.Log (s);
		}
	}

	public override string[] getKeyArray()
	{
		return _AllKey;
	}

	public override string[,] getDataArray()
	{
		return _DataArray;
	}
	public override int num()
	{
		// This is 12 for the embedded grid.
		return _DataArray.GetLength (0);
	}
	public override int keynum()
	{
		return _AllKey.Length;
	}

	private int getTypeNum(string typeName)
	{
		for (int i = 0; i < keynum(); i++) {
			if(_AllKey[i] == typeName)
			{
				return i;
			}
		}

		
		return -1;
	}
	public override string get(int num,string typeName)
	{
		int k = getTypeNum (typeName);
		if (k == -1) {
			Debug.Log(typeName +"   "+ num+"  error");
			// An unknown header is logged and yields the text "-1", so getInt returns -1 instead
			// of throwing.
			return "-1";
		}

		return _DataArray [num, getTypeNum (typeName)];
	}
	public override int getInt(int num,string typeName)
	{
		string s = get (num, typeName);
		// int.Parse throws on text that is not an integer. For example, Price in row 0 of the
		// embedded grid is "6", which gives 6.
		return int.Parse (s);
	}
	public override float getFloat(int num,string typeName)
	{
		string s = get (num, typeName);
		return float.Parse (s);
	}
	

	
}
