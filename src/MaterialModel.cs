/*
 * Holds one material row with price, Toplimit and resource name. Its Name getter has branches only
 * for zh, en and ja, so under ko or any other locale it always returns Localization.Get(_Name).
 */
using UnityEngine;

public class MaterialModel  {
	public int ID;
	public string _Name;
	public string NameEN;
	public string NoteKO;
	public string NameJA;
	public int Price;
	public int Toplimit;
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
			else if (I18N.Instance().Language==Locale.ja) {//ja
				str=NameJA;
			}
			
			if (str==null||str==string.Empty) {
				str=Localization.Get(_Name);
			}
			
			return str;
		}
		set { _Name = value; }
	}	
}
