/*
 * Keeps the player's save data in PlayerPrefs. The lazily built singleton loads level progress and
 * equipped furniture on first access. Level progress is two parallel lists, star levels and high
 * scores, indexed by task ID minus one and stored as JSON strings. Furniture maps each furniture
 * type to a shop item and is seeded on first run with the lowest ID of each type. Static
 * properties read and write single values such as diamonds, gold, sound flags and share data, most
 * writing a default on first read.
 */
using UnityEngine;
using fastJSON;
using System.Collections.Generic;


public class SaveDataManager
{
    #region fields
    public GameconfigModel gameconfigModel;

    private static SaveDataManager _instance;
    /// <summary>
    /// 已完成关卡列表
    /// </summary>
    public List<int> completeTasksList = new List<int>();
    /// <summary>
    /// Parallel to completeTasksList at the same index; every append to one list is paired with an
    /// append to the other.
    /// </summary>
    private List<int> completeTasksHighScore = new List<int>();
    /// <summary>
    /// Keyed by the int value of StaticDataManager.FurnitureType; the Cat entry may be null.
    /// </summary>
    public Dictionary<int,ShopitemModel> currentFurnitureDictionary = new Dictionary<int,ShopitemModel>();
    #endregion

    #region PlayerPrefsKey

    public const string NewestPayedTaskKey = "NewestPayedTask";


	public int splashShowed = 0;
    public const string _keyIfPlayBgMusic = "IfPlayBgMusic";
    public const string _keyIfPlayAudioEffect = "IfPlayAudioEffect";
    #endregion

    /// <summary>
    /// Caches of the last read or written sound flags; the getters still re-read PlayerPrefs on
    /// every call.
    /// </summary>
    private static int _ifPlayBgMusic;
    private static int _ifPlayAudioEffect;

    #region Properties
    public static SaveDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // initSaveData runs once, right after construction, so every caller sees progress
                // and furniture already loaded.
                _instance = new SaveDataManager();
                _instance.initSaveData();
            }
            return _instance;
        }

    }
    //钻石数量
    private static int _Diamonds = -1;



    #endregion



    /// <summary>
    /// Tasks load first, then furniture; the furniture step reads ModelManager shop data, which
    /// must be ready before the first Instance access.
    /// </summary>
    protected void initSaveData()
    {
        loadCompleteTasks();
        loadCurrentFurniture();
    }

    public int GetLatestTaskID()
    {
        // Up to the task total, the open count is returned, e.g. 5 entries with 30 tasks gives 5;
        // past the total, the total is returned.
        if (completeTasksList.Count <= Tasks.Instance().num())
        {
            return completeTasksList.Count;
        }
        //已打完所有关卡，开放最后一关给玩家刷分用
        return Tasks.Instance().num();
    }

    public int NewestPayedTask
    {
        get
        {
            // On first read the stored value becomes the first task needing gold, as its ID minus
            // 9000 minus 1, e.g. ID 9011 gives 10; it stays 0 if no task needs gold.
            if (!PlayerPrefs.HasKey(NewestPayedTaskKey))
            {
                //找出配表中第一个需要钻石解锁的关卡
                int _firstPayedTaskInConfig =  0;
                foreach (var tempTaskModel in ModelManager.Instance.tasksModelList)
                {
                    if (tempTaskModel.NeedGold > 0)
                    {
                        _firstPayedTaskInConfig = tempTaskModel.ID - 9000 - 1;
                        Debug.Log("_firstPayedTaskInConfig" + _firstPayedTaskInConfig);
                        break;
                    }
                }
                PlayerPrefs.SetInt(NewestPayedTaskKey, _firstPayedTaskInConfig);
            }

            return PlayerPrefs.GetInt(NewestPayedTaskKey);
        }
        set
        {
            PlayerPrefs.SetInt(NewestPayedTaskKey, value);
        }
    }


    /// <summary>
    /// 加载已完成关卡列表
    /// </summary>
    /// <returns></returns>
    public List<int> loadCompleteTasks()
    {
        // hs is parsed only when ss is non-empty, so both keys are expected to be written
        // together, as saveCompleteTasks does.
        string ss = PlayerPrefs.GetString(StaticDataManager.CompleteTasksKey);
        string hs = PlayerPrefs.GetString(StaticDataManager.CompleteTaskHighestScore);
        if (ss == string.Empty)
        {
            // A fresh save opens the first task with one 0 star entry and one 0 score, and saves
            // at once.
            completeTasksList.Add(0);
            completeTasksHighScore.Add(0);
            saveCompleteTasks();
        }
        else
        {
            completeTasksList = JSON.Instance.ToObject<List<int>>(ss);
            completeTasksHighScore = JSON.Instance.ToObject<List<int>>(hs);
        }
        return completeTasksList;
    }


    /// <summary>
    /// 解锁下一关
    /// </summary>
    public void UnLockNextTask()
    {
        Debug.Log(completeTasksList.Count + "completeTasksList.Count" + NewestPayedTask + NewestPayedTaskKey);
        // A task opens only while the count is below both the task total and NewestPayedTask, so
        // unlocking stops at the first paid task until NewestPayedTask is raised.
        if (completeTasksList.Count < Tasks.Instance().num())
        {
            if (completeTasksList.Count < NewestPayedTask)
            {
                Debug.Log("解锁一关~");
                completeTasksList.Add(0);
                completeTasksHighScore.Add(0);
                saveCompleteTasks();
            }
        }
    }

    /// <summary>
    /// // 开启所有关卡
    /// </summary>

    public void UnLockAllTask()
    {
        Debug.Log("开启所有关卡");

        // Raising NewestPayedTask to the total lets UnLockNextTask keep unlocking afterward.
        NewestPayedTask = Tasks.Instance().num();
        while (completeTasksList.Count < Tasks.Instance().num())
        {
            completeTasksList.Add(0);
            completeTasksHighScore.Add(0);
        }
        saveCompleteTasks();

        // Also marks the first guide as finished.
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
    }

    public void UnLock40Task()
    {
        Debug.Log("测试开启并完成40关，并写入存档");

        // Pads both lists to 40 zero entries; a list already at 40 or more is left as is, and
        // NewestPayedTask is not changed.
        while (completeTasksList.Count < 40)
        {
            completeTasksList.Add(0);
            completeTasksHighScore.Add(0);
        }
        saveCompleteTasks();

        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
    }

    /// <summary>
    /// 完成一关写入
    /// </summary>
    /// <param name="taskID"></param>
    /// <param name="StarLevel"></param>
    /// <param name="Score"></param>
    /// <returns></returns>
    public bool OnFinishTask(int taskID, int StarLevel, int Score)
    {
        // taskID is 1-based and must already be unlocked, since the list indexer below throws
        // outside the list.
        int rightIndex = taskID - 1;
        bool returnValue = false;

        // A new best counts only when at least one star is earned; true is returned only then.
        if (StarLevel > 0 && GetTaskHighScoreByID(taskID) < Score)
        {
            SetTaskHighScoreByID(taskID, Score);
            returnValue = true;

        }

        //保存完成度
        if (completeTasksList[rightIndex] < StarLevel)
        {
            // Reached only when StarLevel beats the stored value, so stars never go down and a
            // weaker replay unlocks nothing.
            completeTasksList[rightIndex] = StarLevel;
            Debug.Log("taskID" + taskID + NewestPayedTaskKey + NewestPayedTask);
            // The next task opens only when the last open task has stars and this task is at or
            // before NewestPayedTask; e.g. with 5 entries, finishing task 5 with 2 stars can add a
            // sixth.
            if (completeTasksList[completeTasksList.Count - 1] > 0 && taskID <= NewestPayedTask)
            {
                UnLockNextTask();
            }
        }
        // Saved on every call, since the high score may have changed even when stars did not.
        saveCompleteTasks();
        return returnValue;
    }

    /// <summary>
    /// 读取关卡最高分
    /// </summary>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public int GetTaskHighScoreByID(int taskID)
    {
        int rightIndex = taskID - 1;
        // Out-of-range IDs read as 0, and the setter below ignores them.
        if (rightIndex >= 0 && rightIndex < completeTasksHighScore.Count)
        {
            return completeTasksHighScore[rightIndex];
        }
        return 0;
    }

    //设置关卡最高分
    public void SetTaskHighScoreByID(int taskID, int Score)
    {
        int rightIndex = taskID - 1;
        if (rightIndex >= 0 && rightIndex < completeTasksHighScore.Count)
        {
            completeTasksHighScore[rightIndex] = Score;
        }
    }

    /// <summary>
    /// 把已完成关卡列表保存到本地
    /// </summary>
    public void saveCompleteTasks()
    {

        // Both lists are written as JSON arrays, e.g. [3,2,0].
        string ss = JSON.Instance.ToJSON(completeTasksList);
        PlayerPrefs.SetString(StaticDataManager.CompleteTasksKey, ss);
        string hs = JSON.Instance.ToJSON(completeTasksHighScore);
        PlayerPrefs.SetString(StaticDataManager.CompleteTaskHighestScore, hs);

    }

    /// <summary>
    /// 从文件夹加载当前设定
    /// </summary>
    /// <returns></returns>
    public Dictionary<int,ShopitemModel> loadCurrentFurniture()
    {
        // 2000 is the starting bound for each minimum search; any item of that type with a lower
        // ID replaces it.
        int phoneId = 2000;
        int cakeId = 2000;
        int catId = 2000;
        int wallpaperId = 2000;
        int deskId = 2000;
        int chairId = 2000;


        string currentFurnitureStr = PlayerPrefs.GetString(StaticDataManager.CurrentFurnitureKey);
        // An empty string means nothing is saved yet, so defaults are built from the shop table
        // and saved.
        if (currentFurnitureStr == string.Empty)
        {
            foreach (ShopitemModel stm in ModelManager.Instance.shopitemModelDictionary.Values)
            {
                switch (stm.FurnitureType)
                {
                    case (int)StaticDataManager.FurnitureType.Phone:
                        if (stm.ID < phoneId)
                        {
                            phoneId = stm.ID;
                        }
                        break;
                    case (int)StaticDataManager.FurnitureType.Cake:
                        if (stm.ID < cakeId)
                        {
                            cakeId = stm.ID;
                        }
                        break;
                    case (int)StaticDataManager.FurnitureType.Cat:
                        if (stm.ID < catId)
                        {
                        }
                        break;
                    case (int)StaticDataManager.FurnitureType.Wallpaper:
                        if (stm.ID < wallpaperId)
                        {
                            wallpaperId = stm.ID;
                        }
                        break;
                    case (int)StaticDataManager.FurnitureType.desk:
                        if (stm.ID < deskId)
                        {
                            deskId = stm.ID;
                        }
                        break;
                    case (int)StaticDataManager.FurnitureType.chair:
                        if (stm.ID < chairId)
                        {
                            chairId = stm.ID;
                        }
                        break;
                    default:
                        break;
                }

            }
            this.currentFurnitureDictionary.Add((int)StaticDataManager.FurnitureType.Phone, ModelManager.Instance.shopitemModelDictionary[phoneId]);
            this.currentFurnitureDictionary.Add((int)StaticDataManager.FurnitureType.Cake, ModelManager.Instance.shopitemModelDictionary[cakeId]);
            this.currentFurnitureDictionary.Add((int)StaticDataManager.FurnitureType.Cat, null);
            this.currentFurnitureDictionary.Add((int)StaticDataManager.FurnitureType.Wallpaper, ModelManager.Instance.shopitemModelDictionary[wallpaperId]);
            this.currentFurnitureDictionary.Add((int)StaticDataManager.FurnitureType.desk, ModelManager.Instance.shopitemModelDictionary[deskId]);
            this.currentFurnitureDictionary.Add((int)StaticDataManager.FurnitureType.chair, ModelManager.Instance.shopitemModelDictionary[chairId]);
            saveCurrentFurniture();
        }
        else
        {
            // Saved data replaces the whole dictionary.
            this.currentFurnitureDictionary = JSON.Instance.ToObject<Dictionary<int, ShopitemModel>>(currentFurnitureStr);
        }
        return currentFurnitureDictionary;
    }
    /// <summary>
    /// 保存当前所选道具到本地
    /// </summary>
    public void saveCurrentFurniture()
    {
        string currentF = JSON.Instance.ToJSON(currentFurnitureDictionary);

        PlayerPrefs.SetString(StaticDataManager.CurrentFurnitureKey, currentF);
    }


    public static int Diamonds
    {
        get
        {
            // Only the first read touches PlayerPrefs; after that the static cache answers.
            if (_Diamonds == -1)
            {
                if (PlayerPrefs.HasKey(StaticDataManager.Diamond))
                {
                    _Diamonds = PlayerPrefs.GetInt(StaticDataManager.Diamond);
                }
                else
                {
                    _Diamonds = 0;
                    PlayerPrefs.SetInt(StaticDataManager.Diamond, _Diamonds);
                }
            }
            return _Diamonds;
        }
        set
        {
            _Diamonds = value;
            if (_Diamonds < 0) _Diamonds = 0;
            PlayerPrefs.SetInt(StaticDataManager.Diamond, _Diamonds);
        }
    }


    public static int Gold
    {
        get
        {
            // A missing Gold key is seeded with 900000 before the read.
            if (!PlayerPrefs.HasKey(StaticDataManager.Gold))
            {
                PlayerPrefs.SetInt(StaticDataManager.Gold, 900000);
            }
            return PlayerPrefs.GetInt(StaticDataManager.Gold);
        }
        set
        {
            PlayerPrefs.SetInt(StaticDataManager.Gold, value);
        }
    }

    public static int NumToRecordComment
    {
        get
        {
            if (!PlayerPrefs.HasKey(StaticDataManager.NumToRecordComment))
            {
                PlayerPrefs.SetInt(StaticDataManager.NumToRecordComment, 0);
            }
            return PlayerPrefs.GetInt(StaticDataManager.NumToRecordComment);
        }
        set
        {
            PlayerPrefs.SetInt(StaticDataManager.NumToRecordComment, value);
        }
    }
    public static int IfShareToday
    {
        get
        {
            if (!PlayerPrefs.HasKey(StaticDataManager.IfShareToday))
            {
                PlayerPrefs.SetInt(StaticDataManager.IfShareToday, 0);
            }
            return PlayerPrefs.GetInt(StaticDataManager.IfShareToday);
        }
        set
        {
            PlayerPrefs.SetInt(StaticDataManager.IfShareToday, value);
        }
    }
    public static string LastShareTime
    {
        get
        {
            if (!PlayerPrefs.HasKey(StaticDataManager.LastShareTime))
            {
                PlayerPrefs.SetString(StaticDataManager.LastShareTime, "00010101010101");
            }
            return PlayerPrefs.GetString(StaticDataManager.LastShareTime);
        }
        set
        {
            PlayerPrefs.SetString(StaticDataManager.LastShareTime, value);
            Debug.Log("LastShareTime" + PlayerPrefs.GetString(StaticDataManager.LastShareTime));
        }
    }
    public static int IosRootTime
    {
        get
        {
            if (!PlayerPrefs.HasKey(StaticDataManager.IosRootTime))
            {
                PlayerPrefs.SetInt(StaticDataManager.IosRootTime, 0);
            }
            return PlayerPrefs.GetInt(StaticDataManager.IosRootTime);
        }
        set
        {
            PlayerPrefs.SetInt(StaticDataManager.IosRootTime, value);
            Debug.Log("IosRootTime" + PlayerPrefs.GetInt(StaticDataManager.IosRootTime));
        }
    }

    public static int IfPlayBgMusic
    {
        get
        {
            // This getter re-reads PlayerPrefs on every call; a missing key is stored as 1.
            if (PlayerPrefs.HasKey(_keyIfPlayBgMusic))
            {
                _ifPlayBgMusic = PlayerPrefs.GetInt(_keyIfPlayBgMusic);
            }
            else
            {
                _ifPlayBgMusic = 1;
                PlayerPrefs.SetInt(_keyIfPlayBgMusic, _ifPlayBgMusic);
            }
            return _ifPlayBgMusic;
        }
        set
        {
            _ifPlayBgMusic = value;
            PlayerPrefs.SetInt(_keyIfPlayBgMusic, _ifPlayBgMusic);
        }
    }

    public static int IfPlayAudioEffect
    {
        get
        {
            if (PlayerPrefs.HasKey(_keyIfPlayAudioEffect))
            {
                _ifPlayAudioEffect = PlayerPrefs.GetInt(_keyIfPlayAudioEffect);
            }
            else
            {
                _ifPlayAudioEffect = 1;
                PlayerPrefs.SetInt(_keyIfPlayAudioEffect, _ifPlayAudioEffect);
            }
            return _ifPlayAudioEffect;
        }
        set
        {
            _ifPlayAudioEffect = value;
            PlayerPrefs.SetInt(_keyIfPlayAudioEffect, _ifPlayAudioEffect);
        }
    }

    /// <summary>
    /// 是否当前设备玩过第一关的新手教程
    /// </summary>
    public static int IfPlayedFirstLevel
    {
        get
        {
            if (!PlayerPrefs.HasKey(StaticDataManager.IfPlayedFirstTask))
            {
                PlayerPrefs.SetInt(StaticDataManager.IfPlayedFirstTask, 0);
            }
            return PlayerPrefs.GetInt(StaticDataManager.IfPlayedFirstTask);
        }
        set
        {
            PlayerPrefs.SetInt(StaticDataManager.IfPlayedFirstTask, value);
        }
    }

    public int ifFinishFouthTaskGuide
    {
        get
        {
            // An instance property with a literal key; a missing key is stored and read as 0.
            if (!PlayerPrefs.HasKey("ifFinishFouthTaskGuide"))
            {
                PlayerPrefs.SetInt("ifFinishFouthTaskGuide", 0);
            }
            return PlayerPrefs.GetInt("ifFinishFouthTaskGuide");
        }
        set
        {
            PlayerPrefs.SetInt("ifFinishFouthTaskGuide", value);
        }
    }

}
