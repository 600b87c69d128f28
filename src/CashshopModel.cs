/*
 * Holds one row of the cash shop table, with amount, price, icon and per-region product ID fields,
 * and exposes Name and Description in the current I18N language.
 */
using UnityEngine;

public class CashshopModel  {
	public int ID;
	public string _Name;
	public string NameEN;
	public string NameJA;
	public string NameKO;
	public string ICON;
	public int Amount;
	public int Price;
	public string _Description;
	public string DescriptionEN;
	public string DescriptionJA;
	public string DescriptionKO;
	public string ProductID;
	public string ProductIDJa;
	public string ProductIDEn;
	public string ProductIDKo;

	/// <summary>
	/// For zh the raw _Name is returned as is, even if null; en, ja and ko read their own field,
	/// and any other locale leaves str null. A null or empty result falls back to
	/// Localization.Get(_Name), so under en with NameEN empty the value comes from
	/// Localization.Get(_Name).
	/// </summary>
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
			else if (I18N.Instance().Language==Locale.ko) {//ko
				str=NameKO;
			}
			
			if (str==null||str==string.Empty) {
				str=Localization.Get(_Name);
			}
			
			return str;
		}
		set { _Name = value; }
	}	
	
	public string Description{
		get{
			string str=null;
			
			if (I18N.Instance().Language==Locale.zh) {
				return _Description;
			}
			else if (I18N.Instance().Language==Locale.en) {
				str=DescriptionEN;
			}
			else if (I18N.Instance().Language==Locale.ja) {
				str=DescriptionJA;
			}
			else if (I18N.Instance().Language==Locale.ko) {
				str=DescriptionKO;
			}
			
			if (str==null||str==string.Empty) {
				str=Localization.Get(_Description);
			}
			
			return str;
		}
		set { _Description = value; }
	}	
}
