/*
 * Serves the APK variant of the shop item table through its own singleton, separate from shopitem.
 * It has the same 21 headers and the same lookup code, but 19 embedded rows and a Csv/shopitem_APK
 * override. A caller chooses which class to query, and both can exist at once with independent
 * grids.
 */
using UnityEngine;

public class shopitem_APK : csvDataParent
{
	
    /// <summary>
    /// These positions decide what get returns: for example, "BuyID4" is column 4 and "Cost" is
    /// column 18. A loaded CSV has to follow this order, because only _DataArray is replaced.
    /// </summary>
    private string[] _AllKey = new string[]{"ID", "BuyID", "BuyID2", "BuyID3", "BuyID4", "Name", "NameEN", "NameKO", "NameJA", "Leave", "FurnitureType", "Type", "Value", "Note", "NoteEN", "NoteKO", "NoteJA", "Price", "Cost", "ResourcesName", "ICON", };
    /// <summary>
    /// BuyID4 holds seven-digit values such as 5131733 that fit in an int, whereas BuyID2 values
    /// like 30000873120401 overflow it. "#" or empty cells appear in several columns and make
    /// getInt throw.
    /// </summary>
    private string[,] _DataArray = new string[,]{{"1001", "#", "#", "#", "", "老式电话", "", "??? ??", "#", "0", "1", "1|8", "1|3", "#", "", "", "#", "-1", "-1", "dianhua1", "#", }, {"1002", "001", "30000873120401", "014", "5131733", "按键电话", "", "?? ??", "プッシュフォン", "1", "1", "1|8", "3|3", "可以同时购买3种材料", "Order 2 materials at a time", "2?? ??? ??? ??? ? ????.", "一回に二つ食料を買えます", "6000", "4", "dianhua2", "shangdian-anjiandianhua", }, {"1003", "002", "30000873120402", "015", "5131734", "携带电话", "", "???", "携帯電話", "2", "1", "1|8", "3|0", "可以同时购买3种材料，并立即送达", "Order 3 materials at a time", "3?? ??? ??? ??? ? ????.", "一回に三つ食料を買えます", "30000", "8", "dianhua3", "shangdian-xiedaidianhua", }, {"1004", "#", "#", "#", "", "茶水", "", "?", "#", "0", "2", "3", "20", "#", "", "", "#", "-1", "-1", "chadian1", "#", }, {"1005", "003", "30000873120403", "016", "5131735", "糕点", "", "???", "お菓子", "1", "2", "3", "40", "安抚顾客，增加顾客耐心", "Comfort customers and enhance their patience", "?? ??? ?? ????? ???? ?????.", "不満なお客さんをやわらげ静める", "2000", "3", "chadian2", "shangdian-chadian", }, {"1006", "004", "30000873120404", "017", "5131736", "美味蛋糕", "", "?? ???", "カステラ", "2", "2", "3", "60", "安抚顾客，更多的增加顾客耐心", "Comfort customers and enhance their patience better", "?? ??? ?? ????? ???? ?? ?????.", "不満なお客さんをやわらげ静める", "4000", "6", "chadian3", "shangdian-chadian2", }, {"1007", "#", "#", "#", "", "招财猫0", "", "?? ???", "和菓子", "0", "3", "6", "2", "#", "Comfort customers and enhance their patience quite a lot", "?? ??? ?? ????? ???? ?? ?????.", "不満なお客さんをやわらげ静める", "-1", "-1", "#", "#", }, {"1008", "005", "30000873120405", "018", "5131737", "招财猫", "", "?? ???", "限定菓子", "1", "3", "6", "1", "减少面条制作时间1秒", "Comfort customers and enhance their utmost patience", "?? ??? ?? ????? ???? ?? ?????.", "不満なお客さんをやわらげ静める", "6000", "12", "zhaocaimao1", "shangdian-zhaocaimao", }, {"1009", "006", "30000873120406", "019", "5131738", "大招财猫", "", "?????", "#", "2", "3", "6", "0", "减少面条制作时间2秒", "", "", "#", "30000", "18", "zhaocaimao2", "shangdian-dazhaocaimao", }, {"1010", "#", "#", "#", "", "一般壁纸", "", "?????", "招き猫", "0", "4", "5", "0", "#", "Noodle preparation -0.5 Sec.", "?? ?? ??? 0.5? ??????.", "料理をつくる時間が0.5秒に少なくなります", "-1", "-1", "zhujiemian-changjing1", "shangdian-jingmeibizhi", }, {"1011", "007", "30000873120407", "020", "5131739", "绝美壁纸", "", "? ?????", "大きい招き猫", "1", "4", "5", "5", "赏心悦目的壁纸，增加收入", "Noodle preparation -1 Sec.", "?? ?? ??? 1? ??????.", "料理をつくる時間が1秒に少なくなります", "6000", "6", "zhujiemian-changjing2", "shangdian-jingmeibizhi2", }, {"1012", "014", "30000873120408", "021", "5131740", "高级餐厅", "", "??", "#", "2", "4", "5", "15", "高级餐厅主题，增加更多收入", "", "", "#", "100000", "12", "zhujiemian-changjing4", "shangdian-jingmeibizhi4", }, {"1013", "#", "#", "#", "", "桌子", "", "????", "キレイな壁紙", "0", "5", "4", "0", "#", "Nice wallpaper， increase income", "??? ?? ??? ?? ?? ??. ??? ???? ? ????.", "美しい壁紙、収入が増えれます", "-1", "-1", "zhujiemian-lvdaidi1", "shangdian-zhuozi1", }, {"1014", "015", "30000873120410", "022", "5131741", "华丽桌子", "", "?????", "中華街の壁紙", "1", "5", "2|4", "1|1", "超级华丽的桌子，能吸引顾客并自动回收金币", "Chinatown themed wallpaper， increase more income", "??? ????? ??. ??? ???? ? ????.", "中華街の壁紙、収入が増えれます", "80000", "6", "zhujiemian-lvdaidi4", "shangdian-zhuozi4", }, {"1015", "016", "30000873120410", "023", "5131742", "黄金桌子", "", "????", "レストランの壁紙", "2", "5", "2|4", "2|1", "豪华贵重的桌子，能吸引顾客并自动回收金币", "High-end wallpaper， greatly increase income", "?? ???? ??. ??? ?? ???? ? ????.", "高級レストランの壁紙、収入が増えれます", "200000", "15", "zhujiemian-lvdaidi5", "shangdian-zhuozi5", }, {"1016", "#", "#", "#", "", "椅子", "", "???", "#", "0", "6", "7", "0", "#", "", "", "#", "-1", "-1", "zhujiemian-yizi1", "shangdian-yizi", }, {"1017", "011", "30000873120411", "024", "5131743", "高级椅子", "", "???? ???", "マホガニー食卓", "1", "6", "7", "6", "精美的椅子，延长客人等待时间", "Collects coins automatically", "?? ???? ???. ????? ??? ??? ? ????.", "高級のマホガニー食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "3000", "4", "zhujiemian-yizi2", "shangdian-yizi2", }, {"1018", "017", "30000873120412", "025", "5131744", "黄金椅子", "", "?????????", "特別な食卓", "2", "6", "7", "12", "豪华座椅，延长客人等待时间", "Custom made. Attracts customers and collects coins. automatically", "?? ???? ???. ????? ??? ??? ? ?? ??? ?? ?? ? ????.", "特別なマホガニー食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "150000", "8", "zhujiemian-yizi5", "shangdian-yizi5", }, {"1019", "013", "30000873120416", "027", "5131745", "购买关卡", "", "?????", "華麗な食卓", "1", "7", "0", "0", "购买后续关卡", "Super fancy. Attracts customers and collects coins. automatically", "???? ???. ????? ??? ??? ? ?? ??? ?? ?? ? ????.", "超華麗な食卓です。たくさんのお客さんを引きつけれてお金も自動にもらえます", "0", "18", "#", "#", }, };

	
	private shopitem_APK(){
		// A null result from loadCsv leaves the 19 embedded rows in place. A non-null grid
		// replaces them, and the change is logged.
		string[,] d = loadCsv ("Csv/shopitem_APK");
		if(d != null)
		{
			_DataArray = d;
			Debug.Log ("shopitem_APK _DataArray updated!");
		}
	}


	#region 单实例
	/// <summary>
	/// This field is separate from shopitem's, so creating this singleton never triggers shopitem's
	/// CSV load.
	/// </summary>
	private static volatile shopitem_APK _instance = null;
	private static readonly object lockHelper = new object ();
	public static shopitem_APK Instance()
	{
		// Double-checked creation: at most one instance is built, and the constructor, with its
		// loadCsv call, runs only on the first call.
		if(_instance == null)
		{
			lock(lockHelper)
			{
				if(_instance ==null)
				{
					_instance = new shopitem_APK();
				}
			}
		}

		return _instance;
	}
	#endregion

	public override void print()
	{
		// Writes one line per row with space-separated cells; the shape follows whichever grid is
		// current.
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

	/// <summary>
	/// Hands out the grid itself, so writes through it alter later lookups for all callers.
	/// </summary>
	public override string[,] getDataArray()
	{
		return _DataArray;
	}
	public override int num()
	{
		// This is 19 for the embedded grid.
		return _DataArray.GetLength (0);
	}
	public override int keynum()
	{
		return _AllKey.Length;
	}

	private int getTypeNum(string typeName)
	{
		// Headers are compared with ==, an ordinal, case-sensitive string comparison, so "price"
		// finds nothing and returns -1.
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
		// For an unknown header the row number is never checked, and "-1" comes back.
		int k = getTypeNum (typeName);
		if (k == -1) {
			Debug.Log(typeName +"   "+ num+"  error");
			return "-1";
		}

		// The row range is enforced only by the array: a num outside 0..num()-1 throws.
		return _DataArray [num, getTypeNum (typeName)];
	}
	public override int getInt(int num,string typeName)
	{
		// getInt(18, "BuyID3") reads "027" and returns 27, since int.Parse accepts leading zeros.
		string s = get (num, typeName);
		return int.Parse (s);
	}
	public override float getFloat(int num,string typeName)
	{
		// Parsing depends on the current culture; an integer-looking cell such as "6000" parses to
		// 6000.0.
		string s = get (num, typeName);
		return float.Parse (s);
	}
	

	
}
