/*
 * Holds one shop item row, as filled by both shop loaders, and exposes Name and Note in the
 * current I18N language.
 */
using UnityEngine;

public class ShopitemModel  {
	public int ID;
	public string BuyID;
	public string BuyID2;
	public string BuyID3;
	public string BuyID4;
	public string _Name;
	public string NameEN;
	public string NameKO;
	public string NameJA;
	public int Leave;
	public int FurnitureType;
	public string Type;
	public string Value;
	public string _Note;
	public string NoteEN;
	public string NoteKO;
	public string NoteJA;
	public int Price;
	public int Cost;
    public string ResourcesName;
	public string ICON;

	/// <summary>
	/// zh returns _Name unchanged, and en, ja and ko use their own field. Any other locale, or a
	/// null or empty field, falls back to Localization.Get(_Name). Example: under ja with NameJA
	/// empty, the result is Localization.Get(_Name).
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

	/// <summary>
	/// Picks Note text by the same rules, falling back to Localization.Get(_Note).
	/// </summary>
	public string Note{
		get{
			string str=null;
			if (I18N.Instance().Language==Locale.zh) {//zh
				return _Note;
			}
			else if (I18N.Instance().Language==Locale.en) {//en
				str=NoteEN;
			}
			else if (I18N.Instance().Language==Locale.ja) {//ja
				str=NoteJA;
			}
			else if (I18N.Instance().Language==Locale.ko) {//ko
				str=NoteKO;
			}
			
			if (str==null||str==string.Empty) {
				str=Localization.Get(_Note);
			}
			
			return str;
		}
		set { _Note = value; }
	}	
}
