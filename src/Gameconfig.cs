/*
 * Stores tuning values as Key/Value/Note rows and exposes them through one shared instance created
 * on the first Instance() call. A non-null result from loadCsv on "Csv/Gameconfig" replaces the
 * built-in rows. Lookups go by row position, not by the Key text, so a caller wanting BuyTime asks
 * for row 2 and column "Value".
 */
using UnityEngine;

public class Gameconfig : csvDataParent
{

	//
	//  Key	                                        :0
	//  Value	                                    :1
	//  Note	                                    :2
	//

    private string[] _AllKey = new string[]{"Key","Value","Note"};
    
	/// <summary>
	/// Value cells are strings; FastBuyCD holds "1.5", the only non-integer value in the built-in
	/// rows, so it has to be read with getFloat.
	/// </summary>
	private string[,] _DataArray = new string[,]{{"RunTime","12","转盘速度，单位：像素/秒"},
	 {"Punish","3","每少个桃心扣除获取金币数"},
	 {"BuyTime","3","购买材料到货时间，单位：秒"},
	 {"PurchaseQuantity","10","单次材料订购数量"},
	 {"MakeTime","2","制作时间"},
	 {"FastBuyCD","1.5","前2级电话快速购买按钮冷却时间，单位：秒"},
	 {"Evaluation1","900","面霸评价时间，单位：秒，总共3个评价，低于Evaluation1的值为第一个评价，介于Evaluation1-Evaluation2值之间为第2个评价，大于Evaluation2的值为第3个评价"},
	 {"Evaluation2","1200","面霸评价时间，单位：秒，总共3个评价，低于Evaluation1的值为第一个评价，介于Evaluation1-Evaluation2值之间为第2个评价，大于Evaluation2的值为第3个评价"},
	 {"Mianba","3000","面霸门票价格"},
	 };

    private Gameconfig()
    {
        string[,] _CacheArray = loadCsv ("Csv/Gameconfig");
        if (_CacheArray != null) {
            _DataArray = _CacheArray;
            Debug.Log("Gameconfig _DataArray updated!");
        }
    }

    private static volatile Gameconfig _instance = null;
    private static readonly object lockHelper = new object();

    public static Gameconfig Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new Gameconfig();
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
    /// Nothing here searches the Key column: get(5, "Value") yields "1.5" whatever row 5's Key
    /// says, so reordering rows in a loaded table changes which setting each index reads.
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
    /// getInt(2, "Value") gives 3, but getInt(5, "Value") throws FormatException because "1.5" is
    /// not an integer.
    /// </summary>
    public override int getInt(int num, string typeName)
    {
        string str = get(num, typeName);
        return int.Parse(str); 
    }

    /// <summary>
    /// InvariantCulture fixes the decimal point as '.', so "1.5" becomes 1.5f even on devices whose
    /// locale uses a comma.
    /// </summary>
    public override float getFloat(int num, string typeName)
    {
        string str = get(num, typeName);
        return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
    }

}
