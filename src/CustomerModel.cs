/*
 * Plain record for one customer row: an ID, a name and a resource string.
 */
using UnityEngine;

public class CustomerModel  {
	public int ID;
	public string Name;
	public string Resource;
}
