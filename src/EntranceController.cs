/*
 * Main menu controller. Awake starts the SDK and Android layers, switches the shop data to its APK
 * variant, registers the static instance and loads settings. Start plays music and opens any
 * component the scene switcher left pending. FouthGuideFlowOne, Two and Three must run in that
 * order: the first finds a level-1 chair and fills the shop entry, the second fills the confirm
 * dialog from the same chair, and the third marks a chair as bought. Buying the paid levels stores
 * UnlockAllPayedTask in shortMailSucCall, then orders through the current platform's billing path.
 * Each path ends in ShortMailSucceedCallBack or ShortMailFailCallBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EntranceController : MonoBehaviour
{
    public GameObject SelectTaskObject;
    public GameObject splashPage;
    public UITexture SplashPic;
    public GameObject shareBtn;
    public UISprite shareIcon;
    /// <summary>
    /// Set only when still null in Awake, so the first controller keeps the slot; PayedLockAction
    /// reaches the menu through it.
    /// </summary>
    public static EntranceController instance;

    public GameObject FouthTaskShopGuide;
    public GameObject FouthTaskShopGuide2;
    public GameObject FouthTaskShopGuide3;

    public GameObject ShopIcon;
    public GameObject FakeShopIcon;

    public GUIStyle _style;

    /// <summary>
    /// Filled by FouthGuideFlowOne and read by FouthGuideFlowTwo, so the flows must run in order.
    /// </summary>
    ShopitemModel _FirstChair = new ShopitemModel();

    public ShopItemAction FirsrChair;

    ConfirmBuyPanel _confirmBuyPanel = new ConfirmBuyPanel();

    private int shareGapTime = 10800;

    protected void Awake()
    {
        Debug.Log("初始化SDK入口");
        SDKManager.InitSDK();
        AndroidManager.InitAn();

        // After this, every lookup through shopitemModelList, including the chair and type 7
        // searches here, reads the APK data.
        ModelManager.Instance.shopitemModelList = ModelManager.Instance.shopitem_APKModelList;
        ModelManager.Instance.shopitemModelDictionary = ModelManager.Instance.shopitem_APKModelDictionary;

        if (instance == null)
        {
            instance = this;
        }
        SettingManager.InitSetting();

        SelectTaskObject.SetActive(false);
    }

    protected void Start()
    {
        //播放音乐
        if (SaveDataManager.IfPlayBgMusic == 1)
        {
            MusicCollection.Instance.bgAudioSource.Play();
        }

        if (AndroidManager.PF == AndroidPF.DX)
        {
            // The About button is shown only on the DX platform.
            AboutBtn.SetActive(true);
        }

        Time.timeScale = 1;
        // The pending component is used once and then reset to Noting, so a later visit to this
        // scene opens nothing extra.
        switch (SceneSwitchManager.ComponentWaitingForOpen)
        {
            case ComponentFlage.SelectTask:
                OnClickSelect();
                break;
            case ComponentFlage.FouthTaskShopGuide:
                FouthTaskShopGuide.SetActive(true);
                //can see shop icon, cant touch, use fake icon
                FakeShopIcon.transform.position = ShopIcon.transform.position;
                break;
        }
        SceneSwitchManager.ComponentWaitingForOpen = ComponentFlage.Noting;

        // The shop starts hidden; the shop guide and OnClickShop reopen it.
        ShopPanel.SetActive(false);
    }

    public GameObject ShopPanel;

    public void FouthGuideFlowOne()
    {
        ShopPanel.SetActive(true);

        FouthTaskShopGuide.SetActive(false);

        FouthTaskShopGuide2.SetActive(true);
        foreach (ShopitemModel tempModel in ModelManager.Instance.shopitemModelList)
        {
            // Takes the first level-1 chair; if none exists, _FirstChair stays the blank model
            // from its initializer.
            if (tempModel.Leave == 1 && tempModel.FurnitureType == (int)StaticDataManager.FurnitureType.chair)
            {
                _FirstChair = tempModel;
                break;
            }
        }
        FirsrChair.ItemIcon.spriteName = _FirstChair.ICON;
        FirsrChair.ItemIcon.MakePixelPerfect();
        FirsrChair.ItemTitle.text = _FirstChair.Name;
        FirsrChair.Level.text = _FirstChair.Leave.ToString();
        FirsrChair.Price.text = _FirstChair.Cost.ToString() + "元";

    }

    public void FouthGuideFlowTwo()
    {
        FouthTaskShopGuide2.SetActive(false);

        FouthTaskShopGuide3.SetActive(true);
        // The guide's confirm dialog must be the second child of FouthTaskShopGuide3.
        _confirmBuyPanel = FouthTaskShopGuide3.transform.GetChild(1).GetComponent<ConfirmBuyPanel>();
        _confirmBuyPanel.ItemIcon.spriteName = _FirstChair.ICON;
        _confirmBuyPanel.ItemIcon.MakePixelPerfect();
        _confirmBuyPanel.ItemDescribe.text = _FirstChair.Note;
        _confirmBuyPanel.ItemPrice.text = _FirstChair.Cost.ToString() + "元";

    }

    public void FouthGuideFlowThree()
    {
        FouthTaskShopGuide3.SetActive(false);
        ShowMessageBox.Instance.SimpleMessage("购买成功，已应用到场景！");
        // Marks the first chair-type entry found in the shop collection as bought; inactive
        // entries are skipped by GetComponentsInChildren.
        ShopItemAction[] temp = ShopPanel.GetComponent<ShopPanel>().ShopItemCollection.GetComponentsInChildren<ShopItemAction>();
        foreach (ShopItemAction action in temp)
        {
            if (action.FurnitureType == StaticDataManager.FurnitureType.chair)
            {
                action.BuySuc();
                break;
            }
        }
    }

    protected void Update()
    {
        // On Android the back key arrives as Escape, so back quits the game from the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidManager.GameQuit();
        }
    }

    public void TestEnter()
    {
        // Sets gold to 900000 and unlocks the first 40 tasks.
        SaveDataManager.Gold = 900000;
        SaveDataManager.Instance.UnLock40Task();
    }

    public void FinishSplash()
    {
        splashPage.SetActive(false);
        //如果选择不再查看，这个数表示以后不用显示开机画面
        SaveDataManager.Instance.splashShowed = 1;
        if (SaveDataManager.IfPlayBgMusic == 1)
        {
            MusicCollection.Instance.bgAudioSource.Play();
        }
    }

    public void OnClickEnter()
    {
        SceneSwitchManager.PlayDefaultTask();
    }

    public void OnClickHelp()
    {
        //显示帮助信息
    }

    public void OnClickSelect()
    {
        //关卡选择界面在此处呼出
        
        SelectTaskObject.SetActive(true);
    }
    public void OnCloseSelectTask()
    {
        SelectTaskObject.SetActive(false);
    }

    public void OnClickShop()
    {
        ShopPanel.SetActive(true);
    }

    public void CloseShopPanel()
    {
        ShopPanel.SetActive(false);
    }

    public GameObject HelpPanel;
    

    public void OpenHelp()
    {
        HelpPanel.SetActive(true);
    }

    public void CloseHelp()
    {
        HelpPanel.SetActive(false);
    }

    public GameObject SettingPanel;
    public void OpenSetting()
    {
        SettingPanel.SetActive(true);
    }

    public void CloseSetting()
    {
        SettingPanel.SetActive(false);
    }

    #region 分享相关
    public void Share()
    {
        Debug.Log("友盟分享");
        SDKManager.Share("中华拉面馆带领你成为一代厨神，小伙伴们快来玩吧~");
    }

    public void ShareSuc()
    {
        Debug.Log("分享成功");
        ShowMessageBox.Instance.SimpleMessage(Localization.Get("分享成功~"));
    }

    #endregion

    #region//关卡解锁
    public void BuylockedTask()
    {


        // The loop does not break, so the last shop item of type 7 is used; with none, the blank
        // model's IDs are ordered.
        ShopitemModel tempShopItemModel = new ShopitemModel();

        foreach (ShopitemModel temp in ModelManager.Instance.shopitemModelList)
        {
            if (temp.FurnitureType == 7)
            {
                tempShopItemModel = temp;
            }
        }

        // The success callback is set before ordering, so both the direct BuyOnSuc route and
        // OnBillingResult end in UnlockAllPayedTask.
        shortMailSucCall = UnlockAllPayedTask;

        // MM, WO and DX order through AndroidManager with BuyID2, BuyID3 and BuyID4. HE bills
        // through CmBillingAndroid with BuyID, passing this object's name and the result method's
        // name. Any other platform orders nothing.
        if(AndroidManager.PF==AndroidPF.MM)
        {
            Debug.Log(tempShopItemModel.BuyID2 + "计费点代码" + gameObject.name);
            AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
            AndroidManager.Order(tempShopItemModel.BuyID2, 1);
        }
        else if (AndroidManager.PF == AndroidPF.HE)
        {
            Debug.Log(tempShopItemModel.BuyID + "测试计费点代码" + gameObject.name);
            Billing(tempShopItemModel.BuyID, this.gameObject.name, "OnBillingResult");
        }
        else if (AndroidManager.PF == AndroidPF.WO)
        {
            Debug.Log(tempShopItemModel.BuyID3 + "计费点代码" + gameObject.name);
            AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
            AndroidManager.Order(tempShopItemModel.BuyID3, 1);
        }
        else if (AndroidManager.PF == AndroidPF.DX)//电信
        {
            Debug.Log(tempShopItemModel.BuyID4 + "计费点代码" + gameObject.name);
            AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
            AndroidManager.Order(tempShopItemModel.BuyID4, 1);
        }
    }
    #endregion
	
	public void Billing(string index, string gameObject, string onBillingResult)
    {
        // Billing is started only when the activate flag for that code is not already set.
        if (!CmBillingAndroid.Instance.GetActivateFlag(index))
        {
            CmBillingAndroid.Instance.DoBilling(true, false, index, string.Empty, gameObject, onBillingResult);
        }
    }


    private void OnBillingResult(string result) {
        Debug.Log("计费结果BillingResult=" + result);
        // The result is split on '|' and its second field is read: "1" means success and "2"
        // failure, other values do nothing. A string with no '|' throws on the index.
        string[] arrayStr = result.Split('|');
        if (arrayStr[1] == "1")
        {
            ShortMailSucceedCallBack();
        }
        if (arrayStr[1] == "2")
        {
            ShortMailFailCallBack();
        }
    }

    public delegate void ShortMailResultCall();

    public ShortMailResultCall shortMailSucCall;

    public void ShortMailSucceedCallBack()
    {
        if (shortMailSucCall != null)
        {
            shortMailSucCall();
        }
        else {
            Debug.Log("shortMailSucCall is null");
        }
    }
    public void ShortMailFailCallBack()
    {
        ShowMessageBox.Instance.SimpleMessage(Localization.Get("购买失败！"));
    }



    /// <summary>
    /// The row whose first task is 41 gets Unlock(0), which also unlocks that task and raises
    /// NewestPayedTask. Every other row gets Unlock(1), which only hides the lock. NewestPayedTask
    /// is then set to the total task count, replacing the value from Unlock(0).
    /// </summary>
    public void UnlockAllPayedTask() {
        List<PayedLockAction> actions = SelectTaskController.GetInstance().PayedLockActionList;
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].theFirstTaskTolockInRow == 41)
            {
                actions[i].Unlock(0);
            }
            else {
                actions[i].Unlock(1);
            }

        }

        SaveDataManager.Instance.NewestPayedTask = Tasks.Instance().num();
    }


    public GameObject AboutBtn;
    public GameObject About;
    public void OcAbout()
    {
        // Toggles About based on whether it is active in the hierarchy.
        About.SetActive(!About.activeInHierarchy);
    }

    public void MoreGame()
    {
        AndroidManager.MoreGame();
    }
}
