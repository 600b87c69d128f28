/*
 * Fills one page of the level-select screen with up to ten level buttons, laid out as two rows of
 * five. A paid-lock overlay is added over any row whose first level needs gold and is beyond the
 * newest paid level. The grid's BoxCollider is enabled only while the page is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
public class TaskPageAction : MonoBehaviour {
	
	public const int MAX_TASK_PERPAGE = 10;
	public GameObject TaskItem;
	public UIGrid Grid  = null;
	public List<TaskItemAction> _taskInPageList;

	void Awake()
	{
		if (Grid == null) {
			Grid = this.transform.GetComponentInChildren<UIGrid>();
		}
		// Falls back to the PayedLock resource when no lock prefab is assigned.
		if (PayedLock == null) {
			PayedLock = Resources.Load ("PayedLock") as GameObject;
		}
		boxCollider = Grid.GetComponent<BoxCollider>();
		boxCollider.enabled = false;
	}

	BoxCollider boxCollider;
	
	void Start () {
		boxCollider.enabled = false;
		boxCollider.enabled = true;
	}
	
	private int CurrentPageIndex = -1;
	public int GetPageIndex()
	{
		return CurrentPageIndex;
	}
	
	void OnEnable()
	{
		boxCollider.enabled = true;
	}
	
	void OnDisable()
	{
		boxCollider.enabled = false;
	}
	public GameObject PayedLock;
	public void InitTaskItem(int startID,int numTask,int pageIndex)
	{
		// Stored so GetPageIndex can report which page this is.
		CurrentPageIndex = pageIndex;
		int actualNum = numTask;
		if (actualNum > MAX_TASK_PERPAGE) {
			actualNum = MAX_TASK_PERPAGE;
		}
		GameObject newObj;
		TaskItemAction taskController;
		int taskId;
		TaskDataManager dataManager = TaskDataManager.GetInstance();
		
			
		TasksModel firstTaskModel = ModelManager.Instance.tasksModelDictionary [startID + 9000];		
		// Both rows' first levels are looked up, so key startID + 5 + 9000 must exist even on a
		// page of five or fewer levels; otherwise the dictionary lookup throws.
		TasksModel firstTaskModelInRow2 =  ModelManager.Instance.tasksModelDictionary [startID + 9000+5];
		
		
		// Row one's lock sits at y 25 and row two's at y -194. Each lock is added to
		// SelectTaskController's PayedLockActionList.
		if(firstTaskModel.NeedGold>0 && startID>SaveDataManager.Instance.NewestPayedTask){//老板时间用钻石解锁
			GameObject newLockObject = NGUITools.AddChild(this.gameObject, 
					                                       PayedLock);
			newLockObject.GetComponent<PayedLockAction>().theFirstTaskTolockInRow = startID;
			newLockObject.transform.localPosition = new Vector3(3,25,0);
			SelectTaskController.GetInstance().PayedLockActionList.Add(newLockObject.GetComponent<PayedLockAction>());		
		}
		if(firstTaskModelInRow2.NeedGold>0 && (startID+5)>SaveDataManager.Instance.NewestPayedTask){//老板时间用钻石解锁
			GameObject newLockObject = NGUITools.AddChild(this.gameObject, 
					                                       PayedLock);
			newLockObject.GetComponent<PayedLockAction>().theFirstTaskTolockInRow = startID+5;
			newLockObject.transform.localPosition = new Vector3(3,-194,0);
			
			SelectTaskController.GetInstance().PayedLockActionList.Add(newLockObject.GetComponent<PayedLockAction>());		
		}
		// With numTask capped at MAX_TASK_PERPAGE, 14 gives 10 buttons, for startID through
		// startID+9.
		for (int i = 0; i<actualNum; ++i) {
			taskId = startID + i;
			
			
			newObj = NGUITools.AddChild(Grid.gameObject, 
			                            TaskItem);
			ChangeName(newObj,taskId);
			
			taskController = newObj.GetComponent<TaskItemAction>();
			taskController.SetTaskData(taskId,dataManager.GetStarByTaskID(taskId));	
			
			_taskInPageList.Add(taskController);
		}
	}
	void ChangeName(GameObject go,int NameID)
	{
		go.name = "Task";
		// Single-digit IDs get a leading zero, so 7 becomes Task07 and 12 stays Task12.
		if(NameID<=9)
			go.name += 0;
		go.name += NameID;
	}

	void OnDragStart()
	{
	}
	void OnDragEnd()
	{
	}
	
}
