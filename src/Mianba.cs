/*
 * Holds six rows, each pairing an ID and a Time with two packed list strings, and serves them
 * through one lazily built instance. Construction prefers the table from loadCsv on "Csv/Mianba"
 * when it is non-null. Callers read raw cells by row position and column name, and no method here
 * splits the packed strings.
 */
using UnityEngine;

public class Mianba : csvDataParent
{

	//
	//  ID	                                        :0
	//  Time	                                    :1
	//  Noodle	                                    :2
	//  MaterialID	                                :3
	//

    private string[] _AllKey = new string[]{"ID","Time","Noodle","MaterialID"};
    
	/// <summary>
	/// Noodle cells are "|"-separated IDs and MaterialID cells are "|"-separated underscore-joined
	/// pairs such as "2001_20"; rows 1 to 5 hold "#" in MaterialID. Time rises by 180 per row, from
	/// 180 in row 0 to 1080 in row 5.
	/// </summary>
	private string[,] _DataArray = new string[,]{{"1","180","1001|1002|1003|1004|1005|1019|1020","2001_20|2002_10|2003_10|2004_10|2005_10|2006_10|2007_10|2008_10|2009_10|2010_10|2011_10|2012_10"},
	 {"2","360","1001|1002|1003|1004|1005|1006|1007|1008|1009|1010|1019|1020|","#"},
	 {"3","540","1004|1005|1006|1007|1008|1009|1010|1011|1012|1013|1014|1015|1016|1019|1020","#"},
	 {"4","720","1013|1014|1015|1016|1017|1018|1021|1022|1023","#"},
	 {"5","900","1016|1017|1018|1024|1025|1026|1027|1028|1029|1030|1031","#"},
	 {"6","1080","1018|1026|1027|1028|1029|1030|1031","#"},
	 };

    private Mianba()
    {
        string[,] _CacheArray = loadCsv ("Csv/Mianba");
        if (_CacheArray != null) {
            _DataArray = _CacheArray;
            Debug.Log("Mianba _DataArray updated!");
        }
    }

    private static volatile Mianba _instance = null;
    private static readonly object lockHelper = new object();

    public static Mianba Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new Mianba();
                }
            }
        }
        return _instance;
    }

    public override void print()
    {   
        int length_row = _DataArray.GetLength(0);
        int length_col = _DataArray.GetLength(1);
        for(int i = 0; i < length_row; i++)
        {
            string line = i + "row: ";
            for(int j = 0; j < length_col; j++)
            {
                line += _DataArray[i,j] + " ";
            }
            Debug.Log (line);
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
        return _DataArray.GetLength(0);
    }

    public override int keynum()
    {
        return _AllKey.Length;
    }
    
    /// <summary>
    /// A miss returns -1, which get turns into a logged error and the string "-1".
    /// </summary>
    private int getTypeNum(string typeName)
    {
        int length = keynum();
        for(int i = 0; i < length; ++i)
        {
            if(_AllKey[i] == typeName)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the raw string, so get(0, "MaterialID") hands back all twelve pairs in one string.
    /// </summary>
    public override string get(int num, string typeName)
    {
        int typeNum = getTypeNum(typeName);
        if(typeNum == -1)
        {
            Debug.Log(typeName+"   "+num+"  error");
            return "-1";
        }
            
        return _DataArray[num,typeNum];
    }

    /// <summary>
    /// getInt(3, "Time") returns 720; calling it on the Noodle or MaterialID column throws
    /// FormatException, since those cells contain separators.
    /// </summary>
    public override int getInt(int num, string typeName)
    {
        string str = get(num, typeName);
        return int.Parse(str); 
    }

    public override float getFloat(int num, string typeName)
    {
        string str = get(num, typeName);
        return float.Parse(str);
    }

}
