/*
 * Handles the show-result event by scoring the finished task into zero to three stars and showing
 * the Android win or lose panel. Before that it may freeze play with Time.timeScale 0 to offer a
 * desk upgrade (win) or a wallpaper upgrade (loss), or to show a one-time shop guide. Wins are
 * recorded through SaveDataManager. The panel buttons switch scenes and set timeScale back to 1.
 * The fail note index is drawn once in Awake, so every loss while this object lives shows the same
 * text.
 */
using UnityEngine;

public class ResultController : MonoBehaviour {
    public ResultAction WinPanelIphone;
    public ResultAction LosePanelIphone;
    public ResultAction WinPanelAndroid;
    public ResultAction LosePanelAndroid;

	/// <summary>
	/// Note shown on the panel: fixed encouragement on a win, a fail table entry on a loss.
	/// </summary>
	private	string	NoteTexts;
	private int FailTextIndex;

	public GameObject FouthTaskGuide;

    void Awake()
    {
			// Random.Range with ints excludes the upper bound, so for n fail texts the index runs
			// from 0 to n-1.
			FailTextIndex = Random.Range(0, Fail.Instance().num());

    }

    void OnEnable()
    {
        // Subscribed while enabled and removed in OnDisable. An equal delegate for the same method
        // removes the handler, so a disabled controller gets no results.
        GameManager.ShowResultEvent += new GameManager.GameOverCallBack(OnGameOver);
    }

    void OnDisable()
    {
        GameManager.ShowResultEvent -= new GameManager.GameOverCallBack(OnGameOver);
    }
	
	void Start ()
    {
        // OnGameOver uses only the Android panels; the iPhone ones are just hidden here.
        WinPanelIphone.gameObject.SetActive(false);
        LosePanelIphone.gameObject.SetActive(false);
	
	}


	void OnGameOver(GameManager Caller)
    {
		//每局游戏后增加局数
		if (SaveDataManager.NumToRecordComment != -1)
		{
			// A value of -1 turns the per-game counter off; any other value counts up.
			SaveDataManager.NumToRecordComment ++ ;		
		}
		
        Debug.Log("结算界面相关~");
        // 判断是否过关
        bool isFinishCurTask = false;
        int taskId = TaskDataManager.GetInstance().GetSelectedTaskID();

        bool firstTaskMark = false;
        // First level played without the fortune cat: the game is frozen and upgrade offers
        // are suppressed below.
        if (SaveDataManager.IfPlayedFirstLevel == 0
            && SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Cat] == null)
        {
            GameManager.Instance.CloseOpenFirstRechargeBox();
            SaveDataManager.IfPlayedFirstLevel = 1;
            Debug.Log(SaveDataManager.IfPlayedFirstLevel + "SaveDataManager.IfPlayedFirstLevel");
            // firstTaskMark later blocks both upgrade offers.
            firstTaskMark = true;
            Time.timeScale = 0;
        }

        TasksModel taskModel = ModelManager.Instance.tasksModelDictionary[taskId + 9000];
        int numStar = 0;

        // A tier passes when each criterion is either switched off (Need 0) or met. Because &&
        // binds tighter than ||, each reads "(Need 1 and met) or Need 0". Example: TurnoverNeed 1,
        // Turnover 500, gold 600, CustomerNeed 0, BadNeed 1, Bad 3, two unhappy guests gives a
        // pass. This first tier alone decides pass or fail.
        if ((taskModel.TurnoverNeed == 1 && (Caller.taskGold >= taskModel.Turnover) || taskModel.TurnoverNeed == 0)
                && (taskModel.CustomerNeed == 1 && (Caller.SatisfactionCount >= taskModel.Customer) || taskModel.CustomerNeed == 0)
                && (taskModel.BadNeed == 1 && (Caller.DissatisfactionCount <= taskModel.Bad) || taskModel.BadNeed == 0))
        {
            isFinishCurTask = true;
            numStar++;
            // Tiers two and three are checked only after the one before passes, so the stars run 0
            // to 3 with no gaps.
            if (((taskModel.TurnoverNeed2 == 1 && Caller.taskGold >= taskModel.Turnover2) || taskModel.TurnoverNeed2 == 0)
            && ((taskModel.CustomerNeed2 == 1 && Caller.SatisfactionCount >= taskModel.Customer2) || taskModel.CustomerNeed2 == 0)
            && ((taskModel.BadNeed2 == 1 && Caller.DissatisfactionCount <= taskModel.Bad2) || taskModel.BadNeed2 == 0))
            {
                numStar++;
                if (((taskModel.TurnoverNeed3 == 1 && Caller.taskGold >= taskModel.Turnover3) || taskModel.TurnoverNeed3 == 0)
                && ((taskModel.CustomerNeed3 == 1 && Caller.SatisfactionCount >= taskModel.Customer3) || taskModel.CustomerNeed3 == 0)
                && ((taskModel.BadNeed3 == 1 && Caller.DissatisfactionCount <= taskModel.Bad3) || taskModel.BadNeed3 == 0))
                {
                    numStar++;
                }
            }
        }

        bool isHighScore = false;
        if (isFinishCurTask)
        {
            #region 过关
			// One-time shop guide after task 9004 (task 4 plus the 9000 offset), shown when
			// the chair is at Leave 0.
			if(GameManager.Instance.currentTaskID == 9004 && SaveDataManager.Instance.ifFinishFouthTaskGuide == 0
			   && SaveDataManager.Instance.loadCurrentFurniture()[(int)StaticDataManager.FurnitureType.chair].Leave == 0)
			{
				FouthTaskGuide.SetActive(true);
                GameManager.Instance.FakeReturnToMain.transform.position = GameManager.Instance.ReturnToMain.transform.position;
				// The flag makes the guide show only once.
				SaveDataManager.Instance.ifFinishFouthTaskGuide = 1;
				Time.timeScale = 0;
			}

			ShopitemModel currentDesk = SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.desk];
			// The next desk is taken as ID + 1 in the shop table, looked up before checking
			// whether any upgrade exists.
			ShopitemModel nextDesk = ModelManager.Instance.shopitemModelDictionary[currentDesk.ID + 1];
			
			// Highest desk Leave in the shop table; the offer appears only while the current desk
			// is below it.
			int deskMaxLeave = 0;
			foreach (ShopitemModel item in ModelManager.Instance.shopitemModelList)
			{
				if (item.FurnitureType == (int)StaticDataManager.FurnitureType.desk)
				{
					if (item.Leave > deskMaxLeave)
					{
						deskMaxLeave = item.Leave;
					}
				}
			}

			if (currentDesk.Leave < deskMaxLeave && !firstTaskMark && !FouthTaskGuide.activeInHierarchy)
			{
				string buyID = string.Empty;
				// The purchase code field depends on AndroidManager.PF; any other platform leaves
				// buyID empty.
				switch (AndroidManager.PF)
				{
				case AndroidPF.HE: buyID = nextDesk.BuyID; break;
				case AndroidPF.MM: buyID = nextDesk.BuyID2; break;
				case AndroidPF.WO: buyID = nextDesk.BuyID3; break;
				case AndroidPF.DX: buyID = nextDesk.BuyID4; break;
				}
				//描述： 高级的桌子可以为您\n自动收取金币，\n不再手忙脚乱，是否购买？）
				Debug.Log("购买" + nextDesk.ID + nextDesk.Name + nextDesk.Leave);
				GameManager.Instance.ShortMailBuyInGame("高级的桌子可以为您\n自动收取金币，\n不再手忙脚乱，是否购买？", nextDesk.ICON, buyID, nextDesk.ID, StaticDataManager.FurnitureType.desk,
			                                        "取消购买更高级的桌子吗？\n高级物品让您更容易获得高评价");
				Time.timeScale = 0;
			}

			NoteTexts = "加油，继续努力！";

			// Compared with the stored score before OnFinishTask is called with this round's gold.
			if (SaveDataManager.Instance.GetTaskHighScoreByID(taskId) < Caller.taskGold)
			{
				isHighScore = true;
			}

			MusicCollection.Instance.bgAudioSource.Stop();

			//修正关卡音效播放	
			if(SaveDataManager.IfPlayAudioEffect == 1)
				MusicCollection.Instance.PlayAudioEffect("Complete");
            #endregion
        }
        else
        {
            #region 失败

			ShopitemModel currentWallPaper = SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Wallpaper];
			ShopitemModel nextWallPaper = ModelManager.Instance.shopitemModelDictionary[currentWallPaper.ID + 1];
			
			int wallPaperMaxLeave = 0;
			foreach (ShopitemModel item in ModelManager.Instance.shopitemModelList)
			{
				if (item.FurnitureType == (int)StaticDataManager.FurnitureType.Wallpaper)
				{
					if (item.Leave > wallPaperMaxLeave)
					{
						wallPaperMaxLeave = item.Leave;
					}
				}
			}
			// Same rule as the desk offer, but the guide does not block it.
			if (currentWallPaper.Leave < wallPaperMaxLeave && !firstTaskMark)
			{
				string buyID = string.Empty;
				switch (AndroidManager.PF)
				{
				case AndroidPF.HE: buyID = nextWallPaper.BuyID; break;
				case AndroidPF.MM: buyID = nextWallPaper.BuyID2; break;
				case AndroidPF.WO: buyID = nextWallPaper.BuyID3; break;
				case AndroidPF.DX: buyID = nextWallPaper.BuyID4; break;
				}
				//描述： 高级壁纸能增加收入，\n是否购买？）
				Debug.Log("购买" + nextWallPaper.ID + nextWallPaper.Name + nextWallPaper.Leave);
				GameManager.Instance.ShortMailBuyInGame("高级壁纸能增加收入，\n是否购买？", nextWallPaper.ICON, buyID, nextWallPaper.ID, StaticDataManager.FurnitureType.Wallpaper,
				                                        "高级壁纸能增加收入，\n让您更容易获得高评价");
				Time.timeScale = 0;
			}

			Debug.Log("desk "+currentWallPaper.Leave);

			// Uses the index drawn in Awake from Fail.Instance().num().
			FailModel failModel = ModelManager.Instance.failModelList[FailTextIndex];
			NoteTexts = failModel.Note;
			
			
			MusicCollection.Instance.bgAudioSource.Stop();

			//修正关卡音效播放
			if(SaveDataManager.IfPlayAudioEffect == 1)
				MusicCollection.Instance.PlayAudioEffect("Fail");
			
            #endregion
        }

        ResultAction resultPanel;
        resultPanel = isFinishCurTask ? WinPanelAndroid : LosePanelAndroid;
        resultPanel.gameObject.SetActive(true);
        resultPanel.SetResultData(taskId, Caller.taskGold, Caller.SatisfactionCount, Caller.DissatisfactionCount, numStar, isHighScore , NoteTexts);
        if (isFinishCurTask)
        {
            // Only wins are passed to the save data.
            SaveDataManager.Instance.OnFinishTask(taskId, numStar, Caller.taskGold);
        }
	

    }

    public void OnClickMainMenu()
    {
        SceneSwitchManager.ReturnToMainMenu();
		// Restores normal speed, since the result screen may have frozen it.
		Time.timeScale = 1;
    }

    public void OnClickSelectTask()
    {
        SceneSwitchManager.ReturnToSelectTask();
		Time.timeScale = 1;
    }

    public void OnClickReplay()
    {
        SceneSwitchManager.PlayAgain();
		Time.timeScale = 1;
    }

    public void OnClickNextTask()
    {
        int currTask = TaskDataManager.GetInstance().GetSelectedTaskID();
        // On the newest paid task, the game goes to the selection screen instead of the next task.
        // UnlockPagePlus is 1 when the task ends a page, such as task 20 with 10 per page, so
        // PageTo scrolls one page further.
        if (currTask == SaveDataManager.Instance.NewestPayedTask)
        {
            if (currTask % TaskPageAction.MAX_TASK_PERPAGE == 0)
                SceneSwitchManager.UnlockPagePlus = 1;
            else
                SceneSwitchManager.UnlockPagePlus = 0;
            OnClickSelectTask();
        }
        else
        {
            SceneSwitchManager.PlayNextTask();
        }
        Time.timeScale = 1;
    }

	public void FouthTaskShopGuideFlow()
	{
        SceneSwitchManager.FouthTaskShopGuideFlow();
	}

}
