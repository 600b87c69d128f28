/*
 * Plain record for one row: an ID, a Time value and two string fields.
 */
using UnityEngine;

public class MianbaModel  {
	public int ID;
	public int Time;
    public string Noodle;
    public string MaterialID;
}
