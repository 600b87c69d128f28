/*
 * Holds one failure-reason row and returns its note in the current language, returning _Note
 * directly for zh and falling back to Localization.Get(_Note) when the en, ja or ko field is null
 * or empty.
 */
using UnityEngine;

public class FailModel  {
	public int ID;
	public string _Note;
	public string NoteEN;
	public string NoteKO;
	public string NoteJA;


	public string Note {
		get {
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
