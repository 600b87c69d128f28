/*
 * Lazily created singleton that holds the selected task ID, starts a task through the scene
 * switcher, and reads each task's stars from the saved completion list.
 */
using UnityEngine;

public class TaskDataManager
{
    #region 单实例
    private static TaskDataManager instance = null;

    public static TaskDataManager GetInstance()
    {
        if (instance == null) 
        {
            instance = new TaskDataManager();
        }
        return instance;
    }
    #endregion

    /// <summary>
    /// Starts at 1; CookbookPanel adds 9000 to it to find the task model.
    /// </summary>
    private int SelectedTaskID = 1;

    public void OnClickTask(int taskID) {
        SceneSwitchManager.StartGame(taskID);
    }



    public int GetStarByTaskID(int taskID) {
        // Task IDs are 1-based, so task 3 reads entry 2; -1 means the task has no recorded result
        // yet.
        int index = taskID - 1;
        if (SaveDataManager.Instance.completeTasksList.Count > index)
        {
            return SaveDataManager.Instance.completeTasksList[index];
        }
        else {
            return -1;
        }
    }

    public int GetTaskCount()
    {
        return Tasks.Instance().num();
    }

    public void SetSelectedTaskID(int taskID) {
        this.SelectedTaskID = taskID;
    }

    public int GetSelectedTaskID()
    {
        return this.SelectedTaskID;
    }

}
