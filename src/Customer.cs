/*
 * Serves a six-row table of customer entries, each with an ID, a name and a resource string,
 * through one shared instance built on the first call to Instance(). Construction tries loadCsv on
 * "Csv/Customer" and keeps the built-in rows only when that returns null. Cells are read by row
 * position and column name.
 */
using UnityEngine;

public class Customer : csvDataParent
{

	//
	//  ID	                                        :0
	//  Name	                                    :1
	//  Resource	                                :2
	//

    private string[] _AllKey = new string[]{"ID","Name","Resource"};
    
	private string[,] _DataArray = new string[,]{{"3001","男警官","Body_1"},
	 {"3002","龟仙人","Body_2"},
	 {"3003","护士","Body_3"},
	 {"3004","钱夫人","Body_4"},
	 {"3005","龙猫","Body_5"},
	 {"3006","女","Body_6"},
	 };

    private Customer()
    {
        string[,] _CacheArray = loadCsv ("Csv/Customer");
        // Without this check a null result would replace the table, and every later num() or get
        // call would throw.
        if (_CacheArray != null) {
            _DataArray = _CacheArray;
            Debug.Log("Customer _DataArray updated!");
        }
    }

    private static volatile Customer _instance = null;
    private static readonly object lockHelper = new object();

    public static Customer Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new Customer();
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

    /// <summary>
    /// Counts the rows of whatever table is current, so it gives 6 for the built-in data but
    /// follows a loaded table's size.
    /// </summary>
    public override int num()
    {
        return _DataArray.GetLength(0);
    }

    public override int keynum()
    {
        return _AllKey.Length;
    }
    
    /// <summary>
    /// Linear, case-sensitive match against _AllKey: "Resource" gives 2, and "resource" gives -1.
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
    /// get(4, "Resource") returns "Body_5", since row 4 is the fifth entry.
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
    /// int.Parse on a non-numeric cell such as a Name throws FormatException; in the built-in rows
    /// only the ID column holds digits.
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
