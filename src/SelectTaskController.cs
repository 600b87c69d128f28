/*
 * Builds the task selection pages in Awake, one page object per MAX_TASK_PERPAGE tasks, set
 * pageWidth apart, plus one page flag per page. Each time the object is enabled it scrolls to the
 * page holding the latest task, plus SceneSwitchManager.UnlockPagePlus.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectTaskController : MonoBehaviour
{
    /// <summary>
    /// Spacing between pages, and also the scroll step used in PageTo.
    /// </summary>
    private const int pageWidth = 775;
    public UIScrollView ScrollView;
    public TaskPageFlageAction TaskPageFlages;
    public GameObject Page;

    public UICenterOnChild CenterOn;

    private List<GameObject> PagesList = new List<GameObject>();

    public List<PayedLockAction> PayedLockActionList = new List<PayedLockAction>();

    static SelectTaskController instance = null;
    public static SelectTaskController GetInstance()
    {
        return SelectTaskController.instance;
    }

	void Awake ()
	{
        instance = this;
        if (Page == null)
            Page = Resources.Load("Page") as GameObject;
        InitSurface();
	}

	// Use this for initialization
	void Start () 
    {
       
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

	void OnEnable()
	{
		StartCoroutine(PageTo());
	}
	
	IEnumerator PageTo()
	{
		// Waits one frame before moving the view.
		yield return null;
		
		// Divides by a fixed 10 per page: latest task 23 gives floor(22 / 10) = 2, plus
		// UnlockPagePlus.
		int NumToPage = Mathf.FloorToInt((SaveDataManager.Instance.GetLatestTaskID() - 1) / 10.0F) + SceneSwitchManager.UnlockPagePlus;
		
		UIPanel uip = ScrollView.gameObject.GetComponent<UIPanel>();
		// Moving the scroll view left by N pages and the clip offset right by the same amount
		// keeps the clip window over page N.
		ScrollView.gameObject.transform.localPosition = new Vector3(-NumToPage * pageWidth , 0 ,0);
		uip.clipOffset = new Vector2(NumToPage * pageWidth ,0);
		
		ScrollView.gameObject.GetComponent<UICenterOnChild>().Recenter();
		TaskPageFlages.ResetFlage();
	}
    void InitSurface()
    {
        int taskCount = TaskDataManager.GetInstance().GetTaskCount();
        int taskPerPage = TaskPageAction.MAX_TASK_PERPAGE;
        int tmpTaskCount = taskCount;
        int taskID = 1;
        int iPage = 0;
        //生成Surface
        while (tmpTaskCount > 0)
        {
            // Example: 25 tasks at 10 per page give pages of 10, 10 and 5 tasks starting at IDs 1,
            // 11 and 21. iPage ends at 3, the count passed to InitPageFlage.
            GameObject newPage = NGUITools.AddChild(ScrollView.gameObject, Page);
			newPage.transform.localPosition = new Vector3(pageWidth * iPage, -10f, 0);
            PagesList.Add(newPage);
            ChangeName(newPage, iPage);

            TaskPageAction newPga = newPage.GetComponent<TaskPageAction>();
            if (tmpTaskCount > taskPerPage)
            {
                newPga.InitTaskItem(taskID, taskPerPage, iPage);
            }
            else
            {
                newPga.InitTaskItem(taskID, tmpTaskCount, iPage);
            }
            taskID += taskPerPage;
            iPage++;
            tmpTaskCount -= taskPerPage;
        }
        //生成页标
        TaskPageFlages.InitPageFlage(iPage);
    }
    //修改命名
    void ChangeName(GameObject go, int NameID)
    {
        go.name = "Page";
        // Pads to two digits: page 3 becomes "Page03", page 12 "Page12".
        if(NameID <= 9)
            go.name += 0;
        go.name += NameID;
    }

}
