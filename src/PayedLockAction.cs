/*
 * Lock overlay over a row of paid tasks. OpenConfirmUnlockPanel refuses purchase until the number
 * of completed tasks reaches NewestPayedTask. Otherwise it shows the price of the type 7 shop item
 * and wires the confirm button to EntranceController's billing. A successful purchase comes back
 * as Unlock, which hides the overlay. Unless it is called with 1, Unlock also advances
 * NewestPayedTask and unlocks the row's first task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PayedLockAction : MonoBehaviour
{
    /// <summary>
    /// 付费的任务中将要解锁的第一个任务，对应任务在tasksModelDictionary.xls中ID，
    /// </summary>
    public int theFirstTaskTolockInRow;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Unlock(int ifBuyAllTask)
    {
        gameObject.SetActive(false);
        if (ifBuyAllTask != 1)
        {
            // For a row starting at task 41, the next purchase threshold becomes 45.
            SaveDataManager.Instance.NewestPayedTask = theFirstTaskTolockInRow + 4;
            Debug.Log("SaveDataManager.Instance.NewestPayedTask" + SaveDataManager.Instance.NewestPayedTask);
            // The overlay's parent must carry a TaskPageAction whose task list holds the row's
            // tasks.
            List<TaskItemAction> taskItemActions = transform.parent.GetComponent<TaskPageAction>()._taskInPageList;

            //逐个检测关卡，如果跨页面有多个被锁的关卡也可以解锁
            foreach (TaskItemAction temp in taskItemActions)
            {
                // Only the task whose ID equals the row's first task is unlocked, and
                // UnLockNextTask runs once for it.
                if (theFirstTaskTolockInRow == temp.TaskID)
                {
                    temp.UnLock();
                    temp.SetTaskData(temp.TaskID, 0);
                    SaveDataManager.Instance.UnLockNextTask();
                }
            }
        }
    }

    public void OpenConfirmUnlockPanel()
    {
        int _firstPayedTaskInConfig = 0;
        foreach (TasksModel temp in ModelManager.Instance.tasksModelList)
        {
            if (temp.NeedGold > 0)
            {
                _firstPayedTaskInConfig = temp.ID - 9000 - 1;//这个减一是因为Corn type列表里的存储是从0开始的，比如corntypes[885]实际对应的是第41个任务
                Debug.Log("_firstPayedTaskInConfig" + _firstPayedTaskInConfig);
                break;
            }
        }

        //如果还没去通关钻石关，给出提示

        if (SaveDataManager.Instance.loadCompleteTasks().Count < SaveDataManager.Instance.NewestPayedTask)
        {
            string tempText = Localization.Get("通关{0}关后开放购买").Replace("{0}", SaveDataManager.Instance.NewestPayedTask.ToString());
            ShowMessageBox.Instance.SimpleMessage(tempText);
        }
        else
        {
            //弹出解锁面板
            string tempMoneyText = "";
            foreach (ShopitemModel temp in ModelManager.Instance.shopitemModelList)
            {
                // The last type 7 item's cost is shown; with none the price text stays empty.
                if (temp.FurnitureType == 7)
                {
                    tempMoneyText = temp.Cost.ToString();
                }

            }
            string tempText = Localization.Get("是否花费{0}人民币解锁所有关卡？").Replace("{0}", tempMoneyText);
            ShowMessageBox.Instance.ConfirmMessage(tempText);
            // The confirm handler is attached after the message is shown, and goes through the
            // static EntranceController instance set in its Awake.
            ShowMessageBox.Instance.MessageOnSure = ConfirmBuy;
        }


        
    }

    public void ConfirmBuy()
    {
        Debug.Log("EntranceController.instance" + EntranceController.instance);
        EntranceController.instance.BuylockedTask();
    }

    /// <summary>
    /// 金币不足
    /// </summary>
    public void GoldPromoteBox()
    {
        ShowMessageBox.Instance.ConfirmMessage(Localization.Get("金币不足，\n是否购买金币"), 1);

        ShowMessageBox.Instance.MessageOnSure = TurnToShop;
    }

    public void TurnToShop()
    {
        // Opens the menu's shop and closes task selection so the shop is not covered.
        EntranceController.instance.OnClickShop();
        EntranceController.instance.OnCloseSelectTask();
    }
}
