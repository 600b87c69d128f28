/*
 * Shows the start-of-level panel with the day's targets. When the level brings a new noodle, the
 * panel also shows its recipe as a row of material, plus, equals and noodle sprites. A single
 * instance is found or created on demand through GetInstance. ShowTaskAims pauses the game and
 * opens the panel; OnClickOK closes it, resumes play, starts the new-food guide and runs the
 * roll-up door tween. Level data comes from tasksModelDictionary, keyed by level number plus 9000.
 */
using UnityEngine;
public class TaskAimsController : MonoBehaviour
{

	#region open static flow

	private static TaskAimsController Instance = null;

	public static void ShowTaskAims()
	{
		TaskAimsController controller = GetInstance ();
		
		controller.ShowAimsToday();
	}
	
	public static TaskAimsController GetInstance()
	{
		// When no instance has registered, an existing controller is searched for first. Otherwise
		// the TaskAimsToday prefab is added under a UIRoot on layer 8, and the new object's Awake
		// sets Instance. Without such a root, null is returned.
		if (Instance == null) {
			TaskAimsController existController = FindObjectOfType<TaskAimsController> ();
			if (existController == null) {
				UIRoot[] uiRoots = GameObject.FindObjectsOfType<UIRoot>();
				foreach (UIRoot root in uiRoots) {
					if (root.gameObject.layer == 8) {
						GameObject newObj = NGUITools.AddChild(root.gameObject,
					                                       Resources.Load ("TaskAimsToday") as GameObject);
					
					existController = newObj.GetComponent<TaskAimsController> ();
					}
				}
			}
		}
		return Instance;
		
	}

	#endregion

	private int NewNoodleID = -1;
	private GameObject EverydayNewGoodsPrefab = null;

	void Awake()
	{
		// Awake overwrites Instance, so the most recently woken controller is the one GetInstance
		// returns.
		Instance = this;
		// Loaded once, so every material and operator sprite in the recipe row reuses the same
		// prefab.
		EverydayNewGoodsPrefab = Resources.Load ("EverydayAimNewGoods") as GameObject;
	}

	void Start()
	{
	}

	void Update()
	{
	}
	
	public static int GetNewNoodleID()
	{
		return GetInstance ().GetNewNoodleId ();
	}

	public int GetNewNoodleId()
	{
		int taskNum = TaskDataManager.GetInstance().GetSelectedTaskID();
		TasksModel currentTaskModel = ModelManager.Instance.tasksModelDictionary [taskNum + 9000];		
		
		TasksModel lastTaskModel;

		// Level 1 is compared with itself, so the difference check would find nothing; the taskNum
		// == 1 branch below covers that case.
		if (taskNum == 1) {
			lastTaskModel = ModelManager.Instance.tasksModelDictionary [taskNum + 9000];
		} else {
			lastTaskModel = ModelManager.Instance.tasksModelDictionary [taskNum - 1 + 9000];

		}
		// -1 marks the ID as not yet computed. Once set, the value is returned unchanged by later
		// calls, even if the selected level changes.
		if (NewNoodleID == -1) {

			string newNoodle;
			// A noodle counts as new only when it differs from the previous level's. Level 5 with
			// 12 after level 4 with 12 yields 0, while 12 after 10 yields 12. Level 1 always
			// yields its own value.
			if(lastTaskModel.NewNoodle != currentTaskModel.NewNoodle)
			{
				newNoodle = currentTaskModel.NewNoodle.ToString();
			}
			else
			{
				newNoodle = "";
			}
			if(taskNum == 1)
			{
				newNoodle = currentTaskModel.NewNoodle.ToString();
			}
			if(newNoodle == "")
			{
				NewNoodleID = 0;
			}
			else
			{
				NewNoodleID = int.Parse(newNoodle);
			}
		}
		return NewNoodleID;
	}

	
	public void ShowAimsToday()
	{
		GameManager.Instance.pauseGame ();
		Panel.SetActive (true);
		
		int taskNum = TaskDataManager.GetInstance().GetSelectedTaskID();
		
		TaskIDLabel.text = Localization.Get ("第{0}关").Replace ("{0}", taskNum.ToString ());
		
		TasksModel currentTaskModel = ModelManager.Instance.tasksModelDictionary [taskNum + 9000];		
		

		string newNoodle = "" + GetNewNoodleId();
		
		// A target whose Need flag is not 1 becomes -1, and the Show methods hide the label of any
		// negative target.
		int goldAim = currentTaskModel.TurnoverNeed==1?currentTaskModel.Turnover:-1;
		int goodAim = currentTaskModel.CustomerNeed==1?currentTaskModel.Customer:-1;
		int badAim = currentTaskModel.BadNeed==1?currentTaskModel.Bad:-1;
		
		// GetNewNoodleId returns 0 when no noodle is new, so "0" selects the plain targets view.
		if (newNoodle == "0") { //not new noodle
			ShowJustAims (goldAim, goodAim, badAim);
		} else {
			ShowWithNewGoods(goldAim,goodAim,badAim,newNoodle);
		}
		
	}
	
	static string GetNewNoodlePic()
	{
		int taskNum = TaskDataManager.GetInstance().GetSelectedTaskID();
		if(taskNum == 1)
		{
			TasksModel taskCurModel = ModelManager.Instance.tasksModelDictionary [taskNum + 9000];	
			return taskCurModel.NoodleID;
		}
		
		TasksModel taskCurModel2 = ModelManager.Instance.tasksModelDictionary [taskNum + 9000];	
		TasksModel taskPreModel = ModelManager.Instance.tasksModelDictionary [taskNum + 9000 - 1];	
		

		// Scans the current level's noodles from last to first and returns the first one missing
		// from the previous level. For example, "3|5|7" after "3|5" returns "7". If every noodle
		// is already present the result is empty; level 1 returns its whole NoodleID string.
		string[] newNoodles = taskCurModel2.NoodleID.Split ('|');
		string[] oldNoodles = taskPreModel.NoodleID.Split ('|');
		
		bool alreadyHaveNoodle;
		for (int i = newNoodles.Length - 1; i >= 0 ; --i) {
			alreadyHaveNoodle = false;
			for(int j = 0; j < oldNoodles.Length; ++j){
				if(newNoodles[i] == oldNoodles[j]){
					alreadyHaveNoodle = true;
					break;
				}				
			}
			if(!alreadyHaveNoodle){//new noodle
				return newNoodles[i];
			}
		}
		return "";
	}
	
	
	public void ShowWithNewGoods(int goldAim,int goodAim,int badAim,string NewNoodleID)
	{
		
		StartWithNewObject.SetActive (true);
		StartJustAimsObject.SetActive (false);		
		
		NoticeLabel.text = Localization.Get ("太棒了，一起看看今天的目标吧！");
		if (goldAim >= 0) {
			GoldWithNew.gameObject.SetActive(true);
			GoldWithNew.text = "" + goldAim;
		} else {
			GoldWithNew.gameObject.SetActive(false);
		}
		if (goodAim >= 0) {
			GoodWithNew.gameObject.SetActive(true);			
			GoodWithNew.text = "" + goodAim;
		} else {
			GoodWithNew.gameObject.SetActive(false);
		}
		if (badAim >= 0) {
			BadWithNew.gameObject.SetActive(true);			
			BadWithNew.text = "" + badAim;
		} else {
			BadWithNew.gameObject.SetActive(false);			
		}
		
		// Lays the grid out again after labels have been shown or hidden.
		AimGridWithNew.Reposition ();		
		
		NoodleModel newNoodle = ModelManager.Instance.noodleModelDictionary[int.Parse(NewNoodleID)];
		
		// MaterialIDs and HasNewFood are kept for OnClickOK, which passes the IDs to the new-food
		// guide.
		MaterialIDs = newNoodle.MaterialsID.Split('|');
		HasNewFood = true;
		// The row is built in order; for "4|9" it is material 4, plus, material 9, equals, then
		// the noodle.
		for(int i = 0;i < MaterialIDs.Length;++i){
			if(i!=0){
				AddNewGoodsSprite(PlusSpriteName);
			}
			AddNewGoodsSprite(GetMaterialSpriteNameByID(MaterialIDs[i]));
		}
		AddNewGoodsSprite(EqualSpriteName);
		AddNewNoodleSprite (newNoodle.ResourcesName);

		NewGoodsGrid.Reposition ();

	}
	
	string GetMaterialSpriteNameByID(string id)
	{
		MaterialModel material = ModelManager.Instance.materialModelDictionary[int.Parse(id)];
		return "shicai-"+material.ResourcesName;
	}
	void AddNewGoodsSprite(string spriteName)
	{
		GameObject newObj = NGUITools.AddChild(NewGoodsGrid.gameObject, 
		                                       EverydayNewGoodsPrefab);
		UISprite newSprite = newObj.GetComponent<UISprite>();
		newSprite.spriteName = spriteName;
		newSprite.MakePixelPerfect ();
		
		newObj.name = "NewGoods";
		// Names get a two-digit index, such as NewGoods03 and NewGoods10, so a name sort keeps
		// insertion order up to 99. SortIndex keeps counting across both helper methods.
		if(SortIndex<10)
			newObj.name += "0";
		newObj.name += SortIndex;
		SortIndex ++;

	}
	UISprite AddNewNoodleSprite(string spriteName)
	{
		GameObject newObj = NGUITools.AddChild(NewGoodsGrid.gameObject, 
		                                       Resources.Load ("NewNoodles") as GameObject);
		UISprite newSprite = newObj.GetComponentInChildren<UISprite>();
		newSprite.spriteName = spriteName;
		newSprite.MakePixelPerfect ();
		
		newObj.name = "NewGoods";
		if(SortIndex<10)
			newObj.name += "0";
		newObj.name += SortIndex;
		SortIndex ++;

		return newSprite;
	}

	public void ShowJustAims(int goldAim,int goodAim,int badAim)
	{
		StartWithNewObject.SetActive (false);
		StartJustAimsObject.SetActive (true);
		
		NoticeLabel.text = Localization.Get ("老板，今天也要加油哟！");
		if (goldAim >= 0) {
			GoldJustAims.gameObject.SetActive(true);
			GoldJustAims.text = "" + goldAim;
		} else {
			GoldJustAims.gameObject.SetActive(false);
		}
		if (goodAim >= 0) {
			GoodJustAims.gameObject.SetActive(true);
			GoodJustAims.text = "" + goodAim;
		} else {
			GoodJustAims.gameObject.SetActive(false);
		}
		if (badAim >= 0) {
			BadJustAim.gameObject.SetActive(true);
			BadJustAim.text = "" + badAim;
		} else {
			BadJustAim.gameObject.SetActive(false);
		}
		
		AimGridJustAims.Reposition ();
	}
	string[] MaterialIDs;
	bool HasNewFood;
	public GameObject Panel;
	
	
	public UILabel TaskIDLabel;
	public UILabel NoticeLabel;
	
	public GameObject StartWithNewObject;
	
	//new goods
	public UIGrid AimGridWithNew;
	public UILabel GoldWithNew;
	public UILabel GoodWithNew;
	public UILabel BadWithNew;
	public UIGrid NewGoodsGrid;
	private int SortIndex = 0;
	
	public GameObject StartJustAimsObject;
	
	//just aims
	public UIGrid AimGridJustAims;
	public UILabel GoldJustAims;
	public UILabel GoodJustAims;
	public UILabel BadJustAim;

	
	//sprite names
	string PlusSpriteName = "renwu-jiahao";
	string EqualSpriteName = "renwu-dengyu";
	public void OnClickOK()
	{
		Panel.SetActive (false);
		GameManager.Instance.returnGame ();
		
		if (HasNewFood) {
			NewPlayerGuideController.NewFoodGuide (MaterialIDs);
		}
		
		GameManager.Instance.RollUpDoor.GetComponent<TweenPosition> ().PlayForward ();
		// The guide arrow appears only once the door tween has finished.
		GameManager.Instance.RollUpDoor.GetComponent<TweenPosition> ().AddOnFinished (delegate {
			GuideManager.GetInstance ().arrowPic.gameObject.SetActive (true);
		}
		);		
	}
}
