/*
 * Keeps the shop item table, 21 named columns per row, as a lazily created singleton. Its grid is
 * either the embedded 25 rows or whatever loadCsv returns for Csv/shopitem. Callers pick a row by
 * zero-based index and a column by header text. get resolves the header to a column position and
 * returns the raw cell, while getInt and getFloat parse that cell. Nothing here validates cell
 * contents, so each parse succeeds or fails cell by cell.
 */
using UnityEngine;

public class shopitem : csvDataParent
{
	
    /// <summary>
    /// Header order defines the column positions: "ID" is column 0, "Price" is column 17 and "ICON"
    /// is column 20. Every grid row, embedded or loaded, must have at least this many columns in
    /// the same order.
    /// </summary>
    private string[] _AllKey = new string[]{"ID", "BuyID", "BuyID2", "BuyID3", "BuyID4", "Name", "NameEN", "NameKO", "NameJA", "Leave", "FurnitureType", "Type", "Value", "Note", "NoteEN", "NoteKO", "NoteJA", "Price", "Cost", "ResourcesName", "ICON", };
    /// <summary>
    /// Not every cell is numeric. Some hold "#" or empty text, and Type and Value may hold
    /// pipe-joined pairs such as "1|8". BuyID2 values like 30000873120401 exceed int's range.
    /// getInt on any of these cells throws. Price and Cost are -1 in rows such as 1001.
    /// </summary>
    private string[,] _DataArray = new string[,]{{"1001", "#", "#", "#", "#", "老式电话", "Rotary Phone", "??? ??", "#", "0", "1", "1|8", "1|3", "#", "", "", "#", "-1", "-1", "dianhua1", "#", }, {"1002", "001", "30000873120401", "001", "001", "按键电话", "Touch-Tone Phone", "?? ??", "プッシュフォン", "1", "1", "1|8", "3|3", "可以同时购买3种材料", "Order 3 materials at a time", "3?? ??? ??? ??? ? ????.", "一回に三つ食料を買えます", "6000", "10", "dianhua2", "shangdian-anjiandianhua", }, {"1003", "002", "30000873120402", "002", "002", "携带电话", "Mobile Phone", "???", "携帯電話", "2", "1", "1|8", "3|0", "可以同时购买3种材料，并立即送达", "Order 3 materials at a time and be sent at once", "3?? ??? ??? ??? ? ????.?? ????", "一回に三つ食料を買えます，すぐに届け", "30000", "30", "dianhua3", "shangdian-xiedaidianhua", }, {"1004", "#", "#", "#", "#", "茶水", "Tea", "?", "#", "0", "2", "3", "20", "#", "", "", "#", "-1", "-1", "chadian1", "#", }, {"1005", "003", "30000873120403", "003", "003", "糕点", "Cake", "???", "お菓子", "1", "2", "3", "30", "安抚顾客，增加顾客耐心", "Comfort customers and enhance their patience", "?? ??? ?? ????? ???? ?????.", "不満なお客さんをやわらげ静める", "2000", "10", "chadian2", "shangdian-chadian", }, {"1006", "004", "30000873120404", "004", "004", "美味蛋糕", "Delicious Cake", "?? ???", "カステラ", "2", "2", "3", "40", "安抚顾客，更多的增加顾客耐心", "Comfort customers and enhance their patience better", "?? ??? ?? ????? ???? ?? ?????.", "不満なお客さんをやわらげ静める", "4000", "15", "chadian3", "shangdian-chadian2", }, {"1007", "018", "30000873120404", "#", "#", "至尊蛋糕", "Top Cake", "?? ???", "和菓子", "3", "2", "3", "50", "安抚顾客，更多的增加顾客耐心", "Comfort customers and enhance their patience quite a lot", "?? ??? ?? ????? ???? ?? ?????.", "不満なお客さんをやわらげ静める", "30000", "15", "chadian4", "shangdian-chadian3", }, {"1008", "019", "30000873120404", "005", "005", "限量蛋糕", "Limited Cake", "?? ???", "限定菓子", "4", "2", "3", "60", "安抚顾客，更多的增加顾客耐心", "Comfort customers and enhance their utmost patience", "?? ??? ?? ????? ???? ?? ?????.", "不満なお客さんをやわらげ静める", "100000", "15", "chadian5", "shangdian-chadian4", }, {"1009", "#", "#", "006", "006", "招财猫0", "Fortune Cat 0", "?????", "#", "0", "3", "6", "2", "#", "", "", "#", "-1", "-1", "#", "#", }, {"1010", "005", "30000873120405", "#", "#", "招财猫", "Fortune Cat", "?????", "招き猫", "1", "3", "6", "1", "减少面条制作时间1秒", "Noodle preparation -1 Sec.", "?? ?? ??? 1? ??????.", "料理をつくる時間が1秒に少なくなります", "6000", "15", "zhaocaimao1", "shangdian-zhaocaimao", }, {"1011", "006", "30000873120406", "007", "007", "大招财猫", "Grand Fortune Cat", "? ?????", "大きい招き猫", "2", "3", "6", "0", "减少面条制作时间2秒", "Noodle preparation -2 Sec.", "?? ?? ??? 2? ??????.", "料理をつくる時間が2秒に少なくなります", "30000", "18", "zhaocaimao2", "shangdian-dazhaocaimao", }, {"1012", "#", "#", "008", "008", "一般壁纸", "Common Wallpaper", "??", "#", "0", "4", "5", "0", "#", "", "", "#", "-1", "-1", "zhujiemian-changjing1", "shangdian-jingmeibizhi", }, {"1013", "007", "30000873120407", "#", "#", "绝美壁纸", "Gorgeous Wallpaper", "????", "キレイな壁紙", "1", "4", "5", "5", "赏心悦目的壁纸，增加收入", "Nice wallpaper， increase income", "??? ?? ??? ?? ?? ??. ??? ???? ? ????.", "美しい壁紙、収入が増えれます", "6000", "15", "zhujiemian-changjing2", "shangdian-jingmeibizhi2", }, {"1014", "008", "30000873120408", "009", "009", "唐人街", "China Town", "?????", "中華街の壁紙", "2", "4", "5", "10", "精美唐人街壁纸，增加收入", "Chinatown themed wallpaper， increase more income", "??? ????? ??. ??? ???? ? ????.", "中華街の壁紙、収入が増えれます", "15000", "18", "zhujiemian-changjing3", "shangdian-jingmeibizhi3", }, {"1015", "015", "30000873120408", "010", "010", "高级餐厅", "Fancy Restaurant ", "????", "レストランの壁紙", "3", "4", "5", "15", "高级餐厅主题，增加更多收入", "High-end wallpaper， greatly increase income", "?? ???? ??. ??? ?? ???? ? ????.", "高級レストランの壁紙、収入が増えれます", "100000", "30", "zhujiemian-changjing4", "shangdian-jingmeibizhi4", }, {"1016", "#", "#", "#", "#", "桌子", "Table", "???", "#", "0", "5", "4", "0", "#", "", "", "#", "-1", "-1", "zhujiemian-lvdaidi1", "shangdian-zhuozi1", }, {"1017", "009", "30000873120409", "011", "011", "红木桌子", "Redwood Table", "???? ???", "マホガニー食卓", "1", "5", "4", "1", "高档红木桌，可以自动回收金币", "Collects coins automatically", "?? ???? ???. ????? ??? ??? ? ????.", "高級のマホガニー食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "5000", "15", "zhujiemian-lvdaidi2", "shangdian-zhuozi2", }, {"1018", "010", "30000873120410", "012", "012", "特级红木桌", "Premium Redwood Table", "?????????", "特別な食卓", "2", "5", "2|4", "2|1", "特制的红木桌，能吸引顾客并自动回收金币", "Custom made. Attracts customers and collects coins. automatically", "?? ???? ???. ????? ??? ??? ? ?? ??? ?? ?? ? ????.", "特別なマホガニー食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "10000", "30", "zhujiemian-lvdaidi3", "shangdian-zhuozi3", }, {"1019", "020", "30000873120410", "013", "013", "华丽桌子", "Gorgeous Table", "?????", "華麗な食卓", "3", "5", "2|4", "3|1", "超级华丽的桌子，能吸引顾客并自动回收金币", "Super fancy. Attracts customers and collects coins. automatically", "???? ???. ????? ??? ??? ? ?? ??? ?? ?? ? ????.", "超華麗な食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "80000", "30", "zhujiemian-lvdaidi4", "shangdian-zhuozi4", }, {"1020", "021", "30000873120410", "#", "#", "黄金桌子", "Gold Table", "?????", "ゴールド食卓", "4", "5", "2|4", "4|1", "豪华贵重的桌子，能吸引顾客并自动回收金币", "Feel like a King. Attracts customers and collects coins. automatically", "???? ???. ????? ??? ??? ? ?? ??? ?? ????.", "デラックスな食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "200000", "30", "zhujiemian-lvdaidi5", "shangdian-zhuozi5", }, {"1021", "#", "#", "#", "#", "椅子", "Chair", "??", "#", "0", "6", "7", "0", "#", "", "", "#", "-1", "-1", "zhujiemian-yizi1", "shangdian-yizi", }, {"1022", "011", "30000873120411", "#", "#", "高级椅子", "Premium Chair", "????", "精品いす", "1", "6", "7", "6", "精美的椅子，延长客人等待时间", "Nice design， enhance customers' patience", "??? ??. ??? ?? ??? ??????.", "美品のいすです。お客さんのお待ち時間が延長できます。", "3000", "10", "zhujiemian-yizi2", "shangdian-yizi2", }, {"1023", "012", "30000873120412", "#", "#", "真皮椅子", "Leather Chair", "????", "皮革製いす", "2", "6", "7", "12", "高端座椅，延长客人等待时间", "Fashionable design， enhance customers' patience", "?? ??. ??? ?? ??? ??????.", "上等のいすです。お客さんのお待ち時間が延長できます。", "6000", "25", "zhujiemian-yizi3", "shangdian-yizi3", }, {"1024", "022", "30000873120412", "#", "#", "尊贵座椅", "Noble Chair", "??", "尊いいす", "3", "6", "7", "18", "高贵的座椅，延长客人等待时间", "Royal design， enhance customers' patience", "??? ??. ??? ?? ??? ??????.", "快適ないすです。お客さんのお待ち時間が延長できます。", "40000", "25", "zhujiemian-yizi4", "shangdian-yizi4", }, {"1025", "023", "30000873120412", "#", "#", "黄金椅子", "Gold Chair", "????", "ゴールドいす", "4", "6", "7", "24", "豪华座椅，延长客人等待时间", "King's choice， enhance customers' patience", "???? ??. ??? ?? ??? ??????.", "華麗ないすです。お客さんのお待ち時間が延長できます。", "150000", "25", "zhujiemian-yizi5", "shangdian-yizi5", }, };

	
	private shopitem(){
		// When loadCsv returns a grid, it replaces the embedded rows entirely and the change is
		// logged. A null result keeps the embedded 25 rows. The headers in _AllKey are not
		// reloaded.
		string[,] d = loadCsv ("Csv/shopitem");
		if(d != null)
		{
			_DataArray = d;
			Debug.Log ("shopitem _DataArray updated!");
		}
	}


	#region 单实例
	/// <summary>
	/// volatile makes the published reference visible to other threads once construction completes,
	/// and the unlocked first check in Instance relies on that.
	/// </summary>
	private static volatile shopitem _instance = null;
	private static readonly object lockHelper = new object ();
	public static shopitem Instance()
	{
		// The unlocked check skips the lock on every call after the first. The second check inside
		// the lock keeps two threads that both saw null from each building an instance, and so
		// from each calling loadCsv.
		if(_instance == null)
		{
			lock(lockHelper)
			{
				if(_instance ==null)
				{
					_instance = new shopitem();
				}
			}
		}

		return _instance;
	}
	#endregion

	public override void print()
	{
		// The dimensions come from the grid itself, so the size of a loaded CSV is reflected.
		int rownum = _DataArray.GetLength (0);
		int colnum = _DataArray.GetLength (1);
		for (int i = 0; i < rownum; i++) {
				
			// Each log line starts with the row index, for example "0row: 1001 # # # # ...", with
			// a trailing space after the last cell.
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

	/// <summary>
	/// Returns the live grid, not a copy, so changes a caller makes are seen by every later get.
	/// </summary>
	public override string[,] getDataArray()
	{
		return _DataArray;
	}
	public override int num()
	{
		// This is 25 for the embedded grid; otherwise it is the loaded grid's first dimension.
		return _DataArray.GetLength (0);
	}
	public override int keynum()
	{
		return _AllKey.Length;
	}

	private int getTypeNum(string typeName)
	{
		// Linear, case-sensitive exact match against the headers; the first match wins.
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
		// -1 signals an unknown header. It is logged with the row number and mapped to the text
		// "-1" rather than to an exception.
		int k = getTypeNum (typeName);
		if (k == -1) {
			Debug.Log(typeName +"   "+ num+"  error");
			return "-1";
		}

		// The row index is not checked here: a value below 0 or at least num() makes the array
		// access throw IndexOutOfRangeException.
		return _DataArray [num, getTypeNum (typeName)];
	}
	public override int getInt(int num,string typeName)
	{
		string s = get (num, typeName);
		// Worked example: getInt(1, "Price") resolves column 17, reads "6000" from row 1002 and
		// returns 6000. An unknown header returns -1 through the "-1" text.
		return int.Parse (s);
	}
	public override float getFloat(int num,string typeName)
	{
		string s = get (num, typeName);
		// float.Parse uses the current culture, so the decimal separators in a loaded CSV are read
		// according to the device settings.
		return float.Parse (s);
	}
	

	
}
