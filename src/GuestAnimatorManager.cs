/*
 * Drives a guest's animator and reacts when its clips end. playAction sets the action number and
 * fires a trigger. Update polls layer 0 and, once a Come, Leave or Wait_3_Leave state has played
 * through outside a transition, calls ComeFinish or LeaveFinish. Choosing Eat schedules EatFinish
 * one second later, which counts a satisfied guest and starts Leave, so the leave finishes through
 * Update. LeaveFinish either pays out gold or may spawn a replacement guest, then removes and
 * despawns the guest and disables this component so Update stops.
 */
using UnityEngine;


public class GuestAnimatorManager : MonoBehaviour {

public enum PlayerAction
{
    ToWait1 = 0,
    ToWait2 = 1,
    ToWait3 = 2,
    Eat = 3,
    Come = 4,
    Leave = 5,
    AngryLeave = 6,
}

public Guest guest;

public Animator animator;
private const float defaultEatTimeLength = 1;

public void playAction(PlayerAction playerAction)
{
    // The animator reads the Action integer when Trigger fires, so the integer is set first; the
    // enum values double as those integers.
    animator.SetInteger("Action", (int)playerAction);
    animator.SetTrigger("Trigger");
    if (playerAction == PlayerAction.Eat)
    {
        // EatFinish runs by name after defaultEatTimeLength seconds, independent of the clip's own
        // length.
        Invoke("EatFinish", defaultEatTimeLength);
    }
}

public void ComeFinish()
{
    playAction(PlayerAction.ToWait1);
    guest.isWait = true;
    guest.guestState.gameObject.SetActive(true);
    guest.OnGuestEnter();
}

public void FinishCome()
{
    playAction(PlayerAction.ToWait1);
    guest.isWait = true;
    guest.guestState.gameObject.SetActive(true);
    guest.OnGuestEnter();
}

public void EatFinish()
{
    // Reached from the Invoke in playAction; it starts Leave, whose end Update detects to call
    // LeaveFinish.
    guest.isWait = false;
    GameManager.Instance.SatisfactionCount++;
    playAction(PlayerAction.Leave);
    guest.OnGuestBeginLeave();
}

void Update()
{
    AnimatorStateInfo currState = animator.GetCurrentAnimatorStateInfo(0);

    if (!animator.IsInTransition(0))
    {
        // normalizedTime reaches 1 once one full play of the state's clip has passed.
        if (currState.normalizedTime >= 1)
        {
            if (currState.nameHash == Animator.StringToHash("Base Layer.Leave") || currState.nameHash == Animator.StringToHash("Base Layer.Wait_3_Leave"))
            {
                LeaveFinish();
            }else if(currState.nameHash == Animator.StringToHash("Base Layer.Come"))
            {
                ComeFinish();
            }
        }
    }
}

public void LeaveFinish()
{
    // A guest whose patience ran out pays nothing; a new guest is created only while four or fewer
    // are in the list.
    if (guest.guestState.getPatienceCount() == 0)
    {
        // The count is read before RemoveGuest, so it still includes this guest.
        int remainGuestCount = GameManager.Instance.guestList.Count;
        if (remainGuestCount <= 4)
        {
            GameManager.Instance.randomCreateGuest();
        }
    }
    else
    {
        createSettlementGold();
    }

    GameManager.Instance.RemoveGuest(guest);
    GuestPool.instance.Despawn(guest.transform);
    Destroy(guest.guestState.gameObject);
    Destroy(guest);

    // Disabling the component stops Update from calling LeaveFinish again while the finished state
    // still reports normalizedTime of at least 1.
    this.enabled = false;
}

SettlementGold createSettlementGold()
{
    GameObject settlementGoldGo = Instantiate(Resources.Load("Prefabs/SettlementGoldRoot")) as GameObject;
    SettlementGold settlementGold = settlementGoldGo.GetComponent<SettlementGold>();
    settlementGold.transform.parent = guest.transform.parent;
    settlementGold.transform.localPosition = new Vector3(0, 32, 0);
    settlementGold.transform.localScale = Vector3.one;
    // Gold is the food price minus the Punish config value for each patience point below 6; e.g.
    // price 20, patience 4 and Punish 3 give 20 - 2*3 = 14.
    settlementGold.gold = guest.wantToEatFoodModel.Price - (6-guest.guestState.getPatienceCount())*(int)ModelManager.Instance.gameconfigModelDictionary["Punish"].Value;
    // The wallpaper's Value is an integer percent bonus, applied with integer division. For example, 14
    // coins with a Value of "10" gives 14 + 140/100 = 15.
    settlementGold.gold += settlementGold.gold * int.Parse(SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Wallpaper].Value)/100;
    // The cat slot may hold null, as the default furniture setup stores, so it is checked before its ID
    // is read.
    if (SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Cat]!=null && SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Cat].ID == 4008)
    {
        settlementGold.moveToCat();
    }
    return settlementGold;
}
}
