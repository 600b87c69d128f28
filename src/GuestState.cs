/*
 * Holds a guest's patience pips and wanted-food sprite. The pip list is rebuilt in Start from the
 * grid's children. Guest reads and toggles those pips, and getPatienceCount counts the active
 * ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuestState : MonoBehaviour {

	public UIGrid guestPatienceGrid;
	public List<Transform> guestPatienceList;
	public UISprite wantToEatFoodSprite;

	// Use this for initialization
	void Start () {
		// This replaces any list assigned in the inspector. Guest.setGuestPatience indexes it from
		// 0 to 5.
		guestPatienceList = guestPatienceGrid.GetChildList ();
	}

	public void setWantToEatFoodSprite(string spriteName)
	{
		wantToEatFoodSprite.spriteName = spriteName;
	}

	public int getPatienceCount()
	{
		int activePatienceCount = 0;
		for (int i = 0; i < guestPatienceList.Count; i++) {
			if(guestPatienceList[i].gameObject.activeSelf)
			{
				activePatienceCount ++;
			}
		}
		return activePatienceCount;
	}
}
