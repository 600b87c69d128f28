/*
 * Provides a 32-row table of noodle dishes, each with an ID, names in four columns, required
 * material IDs, a price and a resource name, through one shared instance created on the first
 * Instance() call. The constructor replaces the built-in rows only when loadCsv on "Csv/Noodle"
 * returns a table. Every read goes through a row position and one of the eight names in _AllKey,
 * and unknown names are logged and answered with "-1".
 */
using UnityEngine;

public class Noodle : csvDataParent
{

	//
	//  ID	                                        :0
	//  Name	                                    :1
	//  NameEN	                                    :2
	//  NoteKO	                                    :3
	//  NoteJA	                                    :4
	//  MaterialsID	                                :5
	//  Price	                                    :6
	//  ResourcesName	                            :7
	//

    private string[] _AllKey = new string[]{"ID","Name","NameEN","NoteKO","NoteJA","MaterialsID","Price","ResourcesName"};
    
	/// <summary>
	/// Row 0 has ID "1000" with MaterialsID "0" and Price "0". For the built-in rows the row
	/// position equals the ID minus 1000, so ID 1003 is row 3. MaterialsID cells in later rows join
	/// two to six material IDs with "|".
	/// </summary>
	private string[,] _DataArray = new string[,]{{"1000","黑暗料理","Dark Materials","????","失敗料理","0","0","m (00)"},
	 {"1001","阳春面","Plain Noodles","???","陽春面","2001|2005","25","m (1)"},
	 {"1002","云吞面","Wonton Noodles","???","ワンタン面","2001|2009","25","m (3)"},
	 {"1003","牛肉面","Beef Noodles","????","牛肉面","2001|2002","25","m (2)"},
	 {"1004","经典牛肉面","Classic Beef Noodles","??????","本格牛肉面","2001|2002|2004","30","m (4)"},
	 {"1005","鸡蛋面","Egg Noodles","???","卵ラーメン","2001|2003|2005","30","m (5)"},
	 {"1006","经典云吞面","Classic Wonton Noodles","?????","本格卵ラーメン","2001|2005|2009","30","m (6)"},
	 {"1007","大虾面","Shrimp Noodles","????","えびラーメン","2001|2004|2006","30","m (7)"},
	 {"1008","鱼丸面","Fish Ball Noodles","???","つみれラーメン","2001|2004|2007","30","m (9)"},
	 {"1009","鲜香蘑菇面","Fresh Mushroom Noodles","???","茸ラーメン","2001|2004|2012","30","m (8)"},
	 {"1010","亲子面","Chicken & Egg Noodles","???","親子面","2001|2003|2008","30","m (10)"},
	 {"1011","海鲜面","Seefood Noodles","???","海鮮面","2001|2006|2007","32","m (11)"},
	 {"1012","鸡蛋牛肉面","Egg & Beef Noodles","??????","たまご牛丼面","2001|2002|2003","30","m (12)"},
	 {"1013","冷拌面","Cold Lo-mein","???","ラグ面","2001|2003|2004|2012","35","m (14)"},
	 {"1014","日式汤面","Yamato Ramen","????","和式タンメン","2001|2003|2005|2011","35","m (13)"},
	 {"1015","豪华云吞面","DX Wonton Noodles","?????","真ワンタン面","2001|2003|2009|2011","35","m (15)"},
	 {"1016","广式鸡蛋面","Kwangtung Egg Noodles","??????","広式たまごラーメン","2001|2003|2005|2009|2011","40","m (16)"},
	 {"1017","豪华海鲜面","DX Seafood Noodles","?????","真海鮮面","2001|2005|2006|2007|2011","40","m (17)"},
	 {"1018","面面俱到","Omni Noodles","????","人気王ラーメン","2001|2002|2006|2007|2010|2012","45","m (18)"},
	 {"1019","鱼丸云吞面","Fishball Wonton Noodles","?????","つみれワンタン","2001|2007|2009","30","m (19)"},
	 {"1020"," 香辣鸡排面","Spicy Chicken Noodles","????","辛鳥カツラーメン","2001|2008|2010","30","m (20)"},
	 {"1021","海鲜蘑菇面","Seefood Mushroom Noodles","?????","海味茸ラーメン","2001|2006|2007|2012","35","m (21)"},
	 {"1022","素食爱好者","Vegetarian","???","野菜ラーメン","2001|2004|2011|2012","35","m (22)"},
	 {"1023","滑蛋牛肉面","Beef & Eggs Wok Noodles","??????","温泉卵牛肉ラーメン","2001|2002|2003|2004","35","m (23)"},
	 {"1024","豪华的吃货","Foodie Delux ","?????","美食愛好家","2001|2002|2003|2008|2012","40","m (24)"},
	 {"1025","辣味素面","Plain Vegetarian","????","辛味野菜ラーメン","2001|2005|2010|2011|2012","40","m (25)"},
	 {"1026","豪华干拌面","DX Lo-main","?????","真和え物ラーメン","2001|2004|2005|2006|2008|2011","45","m (26)"},
	 {"1027","五彩大盘面","Florid Big Plate","????","五彩大盤面","2001|2003|2007|2008|2009|2010","45","m (27)"},
	 {"1028"," 韩式汤面","Seoul Soup Noodles","????","韓式タンメン","2001|2003|2004|2006|2009|2011","45","m (28)"},
	 {"1029","香辣牛肉面","Spicy Beef Noodles","??????","辛牛丼面","2001|2002|2004|2005|2010|2012","45","m (29)"},
	 {"1030","新品鸡排面","New Chicken Fillet Noodles","?? ????","新鳥カツラーメン","2001|2003|2004|2008|2010|2012","45","m (30)"},
	 {"1031","海鲜滋补面","Seafood Tonic Noodles","?????","海鮮栄養面","2001|2004|2005|2006|2007|2012","45","m (31)"},
	 };

    /// <summary>
    /// A null from loadCsv keeps the built-in rows, so construction never leaves the table null.
    /// </summary>
    private Noodle()
    {
        string[,] _CacheArray = loadCsv ("Csv/Noodle");
        if (_CacheArray != null) {
            _DataArray = _CacheArray;
            Debug.Log("Noodle _DataArray updated!");
        }
    }

    private static volatile Noodle _instance = null;
    private static readonly object lockHelper = new object();

    public static Noodle Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new Noodle();
                }
            }
        }
        return _instance;
    }

    /// <summary>
    /// Each row becomes one log line, so the built-in table produces 32 entries.
    /// </summary>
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
    /// Returns 32 for the built-in table; a loaded table can change this, so row loops are bounded
    /// by num() rather than by the ID range.
    /// </summary>
    public override int num()
    {
        return _DataArray.GetLength(0);
    }

    /// <summary>
    /// Eight for this class, regardless of how many columns a loaded table has.
    /// </summary>
    public override int keynum()
    {
        return _AllKey.Length;
    }
    
    /// <summary>
    /// Comparison is exact and case-sensitive, so "Price" finds 6 and "price" finds nothing.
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
    /// get(3, "NameEN") returns "Beef Noodles" and get(3, "MaterialsID") returns "2001|2002"; an
    /// out-of-range row throws rather than returning "-1".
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
    /// getInt(3, "Price") gives 25; getInt on ResourcesName, such as "m (2)", throws
    /// FormatException.
    /// </summary>
    public override int getInt(int num, string typeName)
    {
        string str = get(num, typeName);
        return int.Parse(str); 
    }

    /// <summary>
    /// Price cells hold whole numbers, so getFloat(18, "Price") returns 45f.
    /// </summary>
    public override float getFloat(int num, string typeName)
    {
        string str = get(num, typeName);
        return float.Parse(str);
    }

}
