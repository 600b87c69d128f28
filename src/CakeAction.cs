/*
 * Sends a cake to the guest with the least time left. It clones this object, tweens the clone from
 * a fixed point to above that guest, then hides the original. When the tween finishes, the clone
 * is destroyed. The guest's wait time is then raised by a percentage of the task's full wait time,
 * taken from the Cake furniture value, and capped at that full time.
 */
using UnityEngine;

public class CakeAction : MonoBehaviour {

	/// <summary>
	/// This is the X of the tween start. Y is fixed at -112 in RootDown's local space.
	/// </summary>
	public int PosX;



	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Click()
	{
		Guest patienceLeastGuest = null;
		if(GameManager.Instance.guestList.Count == 0)
		{
			return;
		}
		// The strict comparison keeps the earliest guest in the list when several are tied.
		int leastPatience = int.MaxValue;
		for(int i = 0; i < GameManager.Instance.guestList.Count; ++i)
		{
			Guest guest = GameManager.Instance.guestList[i];
			if(guest.currentWaitTime < leastPatience)
			{
				leastPatience = guest.currentWaitTime;
				patienceLeastGuest = guest;
			}
		}
		GameObject _cakeFly = Instantiate(this.gameObject) as GameObject;
		_cakeFly.SetActive(true);
		_cakeFly.transform.parent = GameManager.Instance.RootDown.transform;
		_cakeFly.transform.localScale = new Vector3(1, 1, 1);

		Debug.Log(_cakeFly.transform.position);
		Debug.Log(_cakeFly.transform.localPosition);
		TweenPosition _tween = _cakeFly.AddComponent<TweenPosition>();
		_tween.from = new Vector3(PosX, -112, 0);
		// The target is the guest's parent position shifted up by 165.
		_tween.to = new Vector3(patienceLeastGuest.transform.parent.transform.localPosition.x, patienceLeastGuest.transform.parent.transform.localPosition.y + 165, 0);
		_tween.duration = 0.8f;
		_tween.method = UITweener.Method.EaseInOut;
		_tween.AddOnFinished(() => {
			Destroy(_cakeFly);
			if(patienceLeastGuest != null)
			{
				// For example, WaitTime 60 and a Cake value of "25" give 60*25/100 = 15 seconds
				// added. The int cast truncates any fraction.
				patienceLeastGuest.currentWaitTime += (int)(GameManager.Instance.currentTasksMode.WaitTime * float.Parse(SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Cake].Value) / 100f);
				// This keeps the topped-up time from exceeding the task's full wait time.
				if(patienceLeastGuest.currentWaitTime > GameManager.Instance.currentTasksMode.WaitTime)
				{
					patienceLeastGuest.currentWaitTime = GameManager.Instance.currentTasksMode.WaitTime;
				}
				patienceLeastGuest.setGuestPatience();
			}
		});
		_tween.PlayForward();
		this.gameObject.SetActive(false);
	}
	
}
