/*
 * Holds one noodle row with its materials string, price and resource name. Name has branches only
 * for zh and en, so under ja, ko and other locales it always returns Localization.Get(_Name).
 */
using UnityEngine;

public class NoodleModel  {
	public int ID;
	public string _Name;
	public string NameEN;
	public string NoteKO;
	public string NoteJA;
    //材料列表
	public string MaterialsID;
	public int Price;
    public string ResourcesName;      
    
    public string Name{
		get{
			string str=null;
			if (I18N.Instance().Language==Locale.zh) {//zh
				return _Name;
			}
			else if (I18N.Instance().Language==Locale.en) {//en
				str=NameEN;
			}
			
			if (str==null||str==string.Empty) {
				str=Localization.Get(_Name);
			}
			return str;
		}
		set { _Name = value; }
	}	
}
