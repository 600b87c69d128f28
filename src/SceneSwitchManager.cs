/*
 * Switches between the Entrance and Game scenes and leaves hints for the next scene. StartGame
 * records the chosen task with TaskDataManager before loading Game. ComponentWaitingForOpen is set
 * before loading Entrance, for code there to read. Most paths reset Time.timeScale to 1, which
 * persists across scene loads otherwise; PlayAgain does not.
 */
using UnityEngine;

/// <summary>
/// 场景转换管理类
/// </summary>
public static class SceneSwitchManager
{
    public static ComponentFlage ComponentWaitingForOpen = ComponentFlage.Empty;
    public static int UnlockPagePlus;
    /// <summary>
    /// 开始游戏
    /// </summary>
    public static void StartGame(int TaskID)
    {
        TaskDataManager.GetInstance().SetSelectedTaskID(TaskID);
        Time.timeScale = 1;

        Application.LoadLevel("Game");
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public static void ReturnToMainMenu()
    {

        Application.LoadLevel("Entrance");
        Time.timeScale = 1;
    }

    public static void FouthTaskShopGuideFlow()
    {

        ComponentWaitingForOpen = ComponentFlage.FouthTaskShopGuide;
        Application.LoadLevel("Entrance");
        Time.timeScale = 1;
    }

    /// <summary>
    /// 返回选关界面
    /// </summary>
    public static void ReturnToSelectTask()
    {

        // The flag must be set before ReturnToMainMenu loads Entrance.
        ComponentWaitingForOpen = ComponentFlage.SelectTask;
        ReturnToMainMenu();
        

    }

    /// <summary>
    /// 重新游戏
    /// </summary>
    public static void PlayAgain()
    {
        Application.LoadLevel("Game");

    }
    /// <summary>
    /// 进入下一关
    /// </summary>
	public static bool PlayNextTask()
    {
        // There is no next task once the selected ID reaches the total; e.g. with 30 tasks, ID 30
        // returns false and ID 29 starts task 30.
        if (Tasks.Instance().num() <= TaskDataManager.GetInstance().GetSelectedTaskID())
        {
            return false;
        }
        else
        {
            StartGame(TaskDataManager.GetInstance().GetSelectedTaskID() + 1);
        }
        return true;
    }

    /// <summary>
    /// 到当前最新关卡
    /// </summary>
    public static void PlayDefaultTask()
    {
        // Starts the task numbered by the open count, e.g. 5 open entries start task 5, since task
        // IDs are 1-based.
        StartGame(SaveDataManager.Instance.GetLatestTaskID());
    }
}
