/*
 * Keeps eight numbered messages, each in four language columns, and hands them out through one
 * lazily created instance. On first use the constructor asks loadCsv for "Csv/Fail" and replaces
 * the built-in messages only with a non-null result. Lookups take a zero-based row and a column
 * name such as "NoteEN"; unknown names come back as "-1" after a log line.
 */
using UnityEngine;

public class Fail : csvDataParent
{

	//
	//  ID	                                        :0
	//  Note	                                    :1
	//  NoteEN	                                    :2
	//  NoteKO	                                    :3
	//  NoteJA	                                    :4
	//

    private string[] _AllKey = new string[]{"ID","Note","NoteEN","NoteKO","NoteJA"};
    
	private string[,] _DataArray = new string[,]{{"1","继续努力!贴士：升级电话可以缩短食物的供货时间。","Carry On! Tips: Update telephone to shrink food shipment.","? ????!??:??? ???????? ??? ?? ??? ???? ? ????.","努力しましょう。ヒント：バージョンアップした電話は配達時間を短くなります。"},
	 {"2","加油哟亲！贴士：升级壁纸可以提升收入。","Cheer Up Dude! Tips: Update wallpaper to rise income","???!??:?? ???????? ??? ?? ? ????.","頑張れよ。ヒント：バージョンアップした壁紙は収入が増えれる。"},
	 {"3","继续努力！贴士：升级电话可以使过关变简单。","Carry On! Tips: Updated telephone makes it easier to clear levels. ","? ????!??:??? ???????? ?? ??? ? ??? ???.","努力しましょう。ヒント：バージョンアップした電話はゲームが易くなります。"},
	 {"4","加油吧！贴士：升级招财猫可以省掉制作时间。","Cheer Up! Tips: Update Fotune Cat to shrink food preperation.","???!??:????? ???????? ?? ??? ???? ? ????.","頑張ります。ヒント：バージョンアップした招き猫は料理の作る時間が少なくなります。"},
	 {"5","加油哟！贴士：升级椅子可以延长等待时间。","Cheer Up! Tips: Update chairs to enhance customers' patience.","???!??:?? ???????? ?? ??? ??? ? ????.","頑張ってよ。ヒント：バージョンアップしたイスはお客さんのお待ち時間が延長できます。"},
	 {"6","继续努力！贴士：提升桌子等级可以增长收入。","Carry On! Tips: Update Tables to rise income.","? ????!??:??? ???????? ??? ??? ? ????.","努力します。ヒント：食卓バージョンアップしたら収入を増やすことができる。"},
	 {"7","好可惜哟！贴士：高级桌子可以自动收金币。","Too Bad! Tips: Delux Tables collect Coins Automaticlly","?? ????!??:?? ???? ????? ??? ??? ? ????.","残念だよ。ヒント：高級の食卓は自動的にお金をもらえます。"},
	 {"8","好遗憾！贴士：去商店淘宝贝装修下小店吧。","What a pity! Tips: Decorations could be found in the Shop.","? ????!??:???? ?? ???? ?? ??? ???. ","残念です。ヒント：商店へ新しい道具を買いましょう！"},
	 };

    private Fail()
    {
        string[,] _CacheArray = loadCsv ("Csv/Fail");
        if (_CacheArray != null) {
            _DataArray = _CacheArray;
            Debug.Log("Fail _DataArray updated!");
        }
    }

    private static volatile Fail _instance = null;
    private static readonly object lockHelper = new object();

    /// <summary>
    /// The first caller pays for construction, including the loadCsv attempt; later calls return
    /// the same object without locking.
    /// </summary>
    public static Fail Instance()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new Fail();
                }
            }
        }
        return _instance;
    }

    /// <summary>
    /// Writes one log entry per row, each starting with the row position, like "0row: 1 ...", with
    /// cells joined by spaces and a trailing space; an empty table logs nothing.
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

    /// <summary>
    /// Returns the live array rather than a copy, so writes through it change what every later get
    /// sees.
    /// </summary>
    public override string[,] getDataArray()
    {
        return _DataArray;
    }

    /// <summary>
    /// With the built-in table this is 8, so valid row positions run 0 through 7 while the ID
    /// column runs 1 through 8.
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
    /// Returns the first matching position, so the order of _AllKey decides which cell get reads;
    /// "NoteKO" maps to 3 and "NoteJA" to 4.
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
    /// get(0, "NoteEN") returns the English text of the message whose ID is "1".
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

    public override float getFloat(int num, string typeName)
    {
        string str = get(num, typeName);
        return float.Parse(str);
    }

}
