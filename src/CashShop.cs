/*
 * Holds a fixed three-row table of purchasable coin packs, one string per cell, and serves it
 * through a single lazily created instance. The private constructor starts from the built-in rows
 * and swaps in the result of loadCsv for "Csv/CashShop" whenever that call returns a non-null
 * table. Callers go through Instance(), then read cells with get, getInt or getFloat, using a
 * zero-based row index and a column name from _AllKey.
 */
using UnityEngine;

public class CashShop : csvDataParent
{

	//
	//  ID	                                        :0
	//  Name	                                    :1
	//  NameEN	                                    :2
	//  NameJA	                                    :3
	//  NameKO	                                    :4
	//  ICON	                                    :5
	//  Amount	                                    :6
	//  Price	                                    :7
	//  Description	                                :8
	//  DescriptionEN	                            :9
	//  DescriptionJA	                            :10
	//  DescriptionKO	                            :11
	//  ProductID	                                :12
	//  ProductIDJa	                                :13
	//  ProductIDEn	                                :14
	//  ProductIDKo	                                :15
	//

    private string[] _AllKey = new string[]{"ID","Name","NameEN","NameJA","NameKO","ICON","Amount","Price","Description","DescriptionEN","DescriptionJA","DescriptionKO","ProductID","ProductIDJa","ProductIDEn","ProductIDKo"};
    
	/// <summary>
	/// Column names are resolved to positions through _AllKey, which a loaded table does not
	/// replace, so any table assigned here must keep the same sixteen-column order.
	/// </summary>
	private string[,] _DataArray = new string[,]{{"5001","金币*6000","coinsX6000","金貨X6000","??X6000","gold1","6000","6","6000金币","coinsX6000","金貨X6000","??X6000","com.evdebex.noodle.Gold6000","com.evdebex.noodleJa.Gold6000","com.evdebex.noodleEn.Gold6000","com.evdebex.noodleKo.Gold6000"},
	 {"5002","金币*13000","coinsX13000","金貨X13000","??X13000","gold2","13000","12","13000金币","coinsX13000","金貨X13000","??X13000","com.evdebex.noodle.Gold13000","com.evdebex.noodleJa.Gold13000","com.evdebex.noodleEn.Gold13000","com.evdebex.noodleKo.Gold13000"},
	 {"5003","金币*50000","coinsX50000","金貨X50000","??X50000","gold3","50000","25","50000金币","coinsX50000","金貨X50000","??X50000","com.evdebex.noodle.Gold50000","com.evdebex.noodleJa.Gold50000","com.evdebex.noodleEn.Gold50000","com.evdebex.noodleKo.Gold50000"},
	 };

    private CashShop()
    {
        string[,] _CacheArray = loadCsv ("Csv/CashShop");
        if (_CacheArray != null) {
            _DataArray = _CacheArray;
            Debug.Log("CashShop _DataArray updated!");
        }
    }

    private static volatile CashShop _instance = null;
    private static readonly object lockHelper = new object();

    /// <summary>
    /// Double-checked locking: the unlocked test skips the lock once the instance exists, and the
    /// second test inside the lock stops two threads that both saw null from each building one;
    /// volatile makes the published reference visible to other threads.
    /// </summary>
    public static CashShop Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new CashShop();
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
    /// num is a row position, not the ID column: get(0, "Price") returns "6" and get(2, "Amount")
    /// returns "50000". An unknown column name is logged and yields the string "-1" instead of
    /// throwing, while a row outside 0..num()-1 still throws.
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

    public override int getInt(int num, string typeName)
    {
        string str = get(num, typeName);
        return int.Parse(str); 
    }

    /// <summary>
    /// Parses with the current culture's number format, so get(1, "Price") gives "12" and then 12f.
    /// </summary>
    public override float getFloat(int num, string typeName)
    {
        string str = get(num, typeName);
        return float.Parse(str);
    }

}
