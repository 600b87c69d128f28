/*
 * A seated customer that counts down its patience once per second. Each tick lowers
 * currentWaitTime, refreshes the patience pips and switches the wait animation by thirds of the
 * full time. At zero the guest tells its table, adds to the dissatisfaction count and plays an
 * angry leave. The static flag set by LeaveNow makes every waiting guest leave calmly on its next
 * tick, and BeginToComeIn clears it. The WaitTime setter should run before ticking starts, and
 * SetTable before the enter and leave callbacks.
 */
using UnityEngine;

public class Guest : MonoBehaviour {

	public BoxCollider guestBoxCollider;
	public GuestAnimatorManager guestAnimatorManager;
	public bool isWait;
	public GuestState guestState;
	/// <summary>
	/// This is the full wait time. It is used for the animation thirds and for the pip count.
	/// </summary>
	protected int waitTime;
	public int currentWaitTime;
	public NoodleModel wantToEatFoodModel;	
	private ChairsTable Table;
	public bool isCalledToLeave;
	/// <summary>
	/// The flag is static, so it is shared by every Guest.
	/// </summary>
	static bool bLeaveNow = false;

	// Use this for initialization
	void Start () {

		// The first call comes after one second, then one per second. Ticks do nothing while
		// isWait is false.
		InvokeRepeating("waitCountdown", 1, 1);
	}

	public void SetTable(ChairsTable table)
	{
		Table = table;
	}
	public void OnGuestEnter()
	{
		Table.OnGuestEnter();
	}
	public void OnGuestBeginLeave()
	{
		Table.OnGuestBeginLeave();
	}

	void waitCountdown () { 
		if (isWait) {
			// This path leaves without raising DissatisfactionCount.
			if(bLeaveNow)
			{
				OnGuestBeginLeave();
				CancelInvoke("waitCountdown");
				isCalledToLeave = true;
				guestAnimatorManager.playAction(GuestAnimatorManager.PlayerAction.Leave);
				return;
			}			
			currentWaitTime -= 1;
			setGuestPatience ();
			if (currentWaitTime <= 0) {
				OnGuestBeginLeave();
				// Cancelling stops the ticks, so the leave logic runs only once.
				CancelInvoke("waitCountdown");
				GameManager.Instance.DissatisfactionCount++;
				guestAnimatorManager.playAction(GuestAnimatorManager.PlayerAction.AngryLeave);
			} else if (currentWaitTime <= waitTime / 3) {
				if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Wait_3")) {
					if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Eat")) {
						if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Leave")) {
							guestAnimatorManager.playAction(GuestAnimatorManager.PlayerAction.ToWait3);
						}
					}
				}
			} else if (currentWaitTime <= waitTime / 3 * 2) {
				if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Wait_2")) {
					if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Eat")) {
						if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Leave")) {
							guestAnimatorManager.playAction(GuestAnimatorManager.PlayerAction.ToWait2);
						}
					}
				}
			} else {
				if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Wait_1")) {

					if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Eat")) {
						if (!guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0).IsName ("Leave")) {
							guestAnimatorManager.playAction(GuestAnimatorManager.PlayerAction.ToWait1);
						}
					}
				}
			}
		}
	}


	public void setWantToEatFood()
	{
		int forcedNoodleID = -1;
		// Proportion is a percent chance. For example, 30 picks NewNoodle when Random.Range(0,
		// 100) returns 0 to 29.
		if(GameManager.Instance.currentTasksMode.Proportion > 0 && Random.Range(0, 100) < GameManager.Instance.currentTasksMode.Proportion)
		{
			forcedNoodleID = GameManager.Instance.currentTasksMode.NewNoodle;
		}
		if(forcedNoodleID < 0)
		{
			string tasksNoodleIDs = GameManager.Instance.currentTasksMode.NoodleID;
			string[] noodleIDs = tasksNoodleIDs.Split('|');
			// The integer Random.Range excludes its upper bound, so any entry of the '|' list can
			// be picked.
			int index = Random.Range(0, noodleIDs.Length);
			string currentID = noodleIDs[index];
			forcedNoodleID = int.Parse(currentID);
		}
		setWantToEatFood(forcedNoodleID);
	}

	public void setWantToEatFood(int NoodleID)
	{
		// The dictionary indexer throws if the ID is not present.
		wantToEatFoodModel = ModelManager.Instance.noodleModelDictionary[NoodleID];
		guestState.setWantToEatFoodSprite(wantToEatFoodModel.ResourcesName);
	}
	
	/// <summary>
	/// Shows patience as six pips, one hidden per sixth of waitTime spent; e.g. waitTime 60 hides a
	/// pip every 10 seconds.
	/// </summary>
	public void setGuestPatience()
	{
		// For example, waitTime 60 and currentWaitTime 35 give 25*6/60 = 2 pips spent.
		int currentPatienceCount = (waitTime - currentWaitTime) * 6 / waitTime;
		int activePatienceCount = 0;
		for (int i = 0; i < guestState.guestPatienceList.Count; i++) {
			if(guestState.guestPatienceList[i].gameObject.activeSelf)
			{
				activePatienceCount ++;
			}
		}
		// If more pips are spent than hidden, one pip at index 6 minus spent is hidden per call; 2
		// spent hides index 4. If fewer are spent, for example after a cake, the earliest hidden
		// pips are shown again until the counts match.
		if(currentPatienceCount > (6 - activePatienceCount))
		{
			guestState.guestPatienceList[6 - currentPatienceCount].gameObject.SetActive(false);
		}else if(currentPatienceCount < (6 - activePatienceCount)){
			int reactivateCount = 6 - activePatienceCount - currentPatienceCount;
			for (int i = 0; i < guestState.guestPatienceList.Count; i++)
			{
				if (!guestState.guestPatienceList [i].gameObject.activeSelf) {
					guestState.guestPatienceList [i].gameObject.SetActive (true);
					reactivateCount--;
					if(reactivateCount <= 0)
					{
						break;
					}
				}
			}
		}
	}



	public int WaitTime{
		set{
			waitTime = value;
			// Setting the full time also refills the current time.
			currentWaitTime = waitTime;
		}
	}

    public static void LeaveNow()
    {
        bLeaveNow = true;
    }

    public static void BeginToComeIn()
    {
        bLeaveNow = false;
    }
}
