/*
 * One level button on the level-select page. SetTaskData stores the ID and star count, showing a
 * lock for a negative count and otherwise up to three lit stars. A click on an unlocked button is
 * forwarded to TaskDataManager.
 */
using UnityEngine;

public class TaskItemAction : MonoBehaviour {
	public int TaskID;
	public UISprite LockSprite = null;
	public UILabel TaskIDLabel = null;
	public GameObject StarsObject = null;
	public GameObject[] Stars;
	private int Star = -1;
	
	public void SetTaskData(int taskID,int star)
	{
		TaskID = taskID;
		// Counts above 3 are clamped, so 5 lights three stars, and Stars needs at least three
		// entries.
		if (star > 3)
			star = 3;
		Star = star;
		TaskIDLabel.text = "" + TaskID;
		if (star < 0) {
			Lock();
		}else{
			UnLock ();
			
			SetStars();
		}
		
	}
	
	void Lock()
	{
		StarsObject.SetActive (false);
		LockSprite.gameObject.SetActive (true);
	}
	public void UnLock()
	{
		StarsObject.SetActive (true);
		LockSprite.gameObject.SetActive (false);
	}
	void SetStars()
	{
		foreach (GameObject obj in Stars) {
			obj.SetActive(false);
		}

		for (int i = 0; i<Star; ++i) {
			Stars[i].SetActive(true);
		}
	}
	
	//for input
	void OnClick()
	{
		// Star starts at -1, so the button ignores clicks until SetTaskData gives it a
		// non-negative count.
		if (Star >= 0) {
			
			TaskDataManager.GetInstance().OnClickTask(TaskID);	
		}
	}
}
