/*
 * Shows the recipes unlocked by the selected task as two facing pages, each with a dish name, a
 * picture and its list of material icons. Awake takes the last noodle ID in the task's NoodleID
 * list as the newest recipe. It derives the recipe count and an odd start index from that ID, so
 * pages always pair as 1-2, 3-4 and so on. The page buttons move the start index by two.
 * OperatePageButton and setContent must run after every change, to keep the arrows and both pages
 * in step with startIndex. OnEnable jumps back to the newest pair each time the panel opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CookbookPanel : MonoBehaviour {
	
	/// <summary>
	/// 当前操作的两个菜名
	/// </summary>
	public UILabel[] foodName;
	
	/// <summary>
	///  当前操作的两个菜名
	/// </summary>
	public UISprite[] foodSprite;
	
	/// <summary>
	/// 及两个的Grid
	/// </summary>
	public UIGrid[] materialGrid;
	
	/// <summary>
	/// 食物菜谱
	/// </summary>
	public GameObject[] materialGameObject;
		
	/// <summary>
	/// 起始的菜谱index
	/// </summary>
	public int startIndex = 1;
	
	
	/// <summary>
	/// Numeric ID of the newest recipe, taken from the last entry of the task's NoodleID list.
	/// </summary>
	private int LatestNoodle;
	
	/// <summary>
	/// 每一页的材料Object的列表
	/// </summary>
	public List<List<CookbookMaterialRoot>> cookbookMaterialRootList = new List<List<CookbookMaterialRoot>>();
	
	/// <summary>
	/// 下一页的翻页按钮
	/// </summary>
	public GameObject DownButton;
	
	/// <summary>
	/// 上一页的翻页按钮
	/// </summary>
	public GameObject UpButton;
	
	/// <summary>
	/// Odd, 1-based index of the page pair that holds the newest recipe, restored on every
	/// OnEnable.
	/// </summary>
	private int NewNoodleIndex;
	
	private int IndexMax = 1;
	
	/// <summary>
	/// Number of recipes unlocked, equal to the newest ID minus 1000; both page limits and
	/// setContent compare against it.
	/// </summary>
	private int NoodleMaxCount = 1;	

	// Use this for initialization
	void Awake () {
        // Task model keys are the selected task ID plus 9000.
        int taskID = TaskDataManager.GetInstance().GetSelectedTaskID() + 9000;
        TasksModel tasksModel = ModelManager.Instance.tasksModelDictionary[taskID];

        string[] noodleIdArray = tasksModel.NoodleID.Split('|');
		LatestNoodle= int.Parse( noodleIdArray[noodleIdArray.Length-1]);
		int remainder = LatestNoodle%2;
		// For example, a newest ID of 1006 gives a count of 6 and an index of 6, which the parity
		// check lowers to 5, so pages 5 and 6 show. An ID of 1005 keeps index 5, and page 6 is
		// hidden.
		NoodleMaxCount = LatestNoodle -1001+1; 
		NewNoodleIndex = LatestNoodle-1000;
		if(remainder == 0){		//为偶数
			NewNoodleIndex --;
		}
		startIndex = NewNoodleIndex;
		
		
		// Slot 0 and slot 1 of cookbookMaterialRootList pair with materialGrid and
		// materialGameObject by the same index. The rows are gathered before setContent hides any
		// of them, because GetComponentsInChildren without arguments skips inactive objects.
		List<CookbookMaterialRoot> cookbookMaterialRoot1 = new List<CookbookMaterialRoot>();
		cookbookMaterialRoot1.AddRange(materialGrid[0].GetComponentsInChildren<CookbookMaterialRoot>());
		cookbookMaterialRootList.Add(cookbookMaterialRoot1);
		
		List<CookbookMaterialRoot> cookbookMaterialRoot2 = new List<CookbookMaterialRoot>();
		cookbookMaterialRoot2.AddRange(materialGrid[1].GetComponentsInChildren<CookbookMaterialRoot>());
		cookbookMaterialRootList.Add(cookbookMaterialRoot2);
		
		OperatePageButton();
		setContent();
		materialGameObject[0].transform.localScale = new Vector3(1,1,1);
		// The second page is mirrored horizontally by a negative x scale.
		materialGameObject[1].transform.localScale = new Vector3(-1,1,1);
	}
	
	void OnEnable(){
		startIndex = NewNoodleIndex;
		OperatePageButton();
		setContent();
	}
	
	
	public void upPageButtonClick () {
        // Index 1 is the first pair, so there is nothing before it.
        if (startIndex == 1)
        {
            return ;
        }
        else
        {
            startIndex -= 2;
        }
		OperatePageButton();
		setContent();
	}
	
	public void downPageButtonClick () {
		// Moving on needs a recipe past the current pair. With 5 recipes, start 3 advances to 5,
		// and start 5 stops because 6 >= 5. With 6 recipes, start 3 advances to 5, and start 5
		// stops because 7 >= 6.
		if(NoodleMaxCount %2 == 1)		//最大食谱数目是奇数
		{
			if(startIndex >= NoodleMaxCount || startIndex + 1 >= NoodleMaxCount)
			{
				return;
			}
		}
		else
		{
			if(startIndex >= NoodleMaxCount || startIndex + 2>= NoodleMaxCount)
			{
				return;
			}
		}
		
		startIndex += 2;
		OperatePageButton();
		setContent();
	}
	
	private void OperatePageButton()
	{		

		
		if(startIndex > 1)
		{
			UpButton.SetActive(true);
		}
		else
		{
			UpButton.SetActive(false);		
		}
		Debug.Log(startIndex.ToString() + NoodleMaxCount.ToString() + "翻页测试");
		// Uses the same limits as downPageButtonClick, so the down arrow is shown exactly when a
		// click would advance.
		if(NoodleMaxCount %2 == 1)		//最大食谱数目是奇数
		{
			if(startIndex >= NoodleMaxCount || startIndex + 1 >= NoodleMaxCount)
			{
				DownButton.SetActive(false);
			}
			else
			{
				DownButton.SetActive(true);
			}
		}
		else
		{
			if(startIndex >= NoodleMaxCount || startIndex + 2>= NoodleMaxCount)
			{
				DownButton.SetActive(false);
			}
			else
			{
				DownButton.SetActive(true);
			}
		}
	}
	
	
	public void setContent(){
		int localStartIndex = startIndex;
		for (int i = 0; i < 2; i++) {
			// A slot whose index passes the recipe count is hidden, which covers the right page
			// when the count is odd.
			if(localStartIndex > NoodleMaxCount){
				if(materialGameObject[i].activeSelf){
					materialGameObject[i].SetActive(false);
				}
				continue;
			}
			if(!materialGameObject[i].activeSelf){
					materialGameObject[i].SetActive(true);
				}
			// noodleModelList is indexed directly by the 1-based recipe number.
			NoodleModel noodleModel = ModelManager.Instance.noodleModelList[localStartIndex];
			
			foodName[i].text = noodleModel.Name;
			foodSprite[i].spriteName = noodleModel.ResourcesName;
			
			
			List<CookbookMaterialRoot> tempMaterialRootList = cookbookMaterialRootList[i];
			
			CookbookMaterialRoot[] currentMaterialRootArray = tempMaterialRootList.ToArray();
			
			string[] currentMaterialIDArray = noodleModel.MaterialsID.Split('|');
			
			for (int j = 0; j < currentMaterialRootArray.Length; j++) {			
				CookbookMaterialRoot currentMaterialRoot = currentMaterialRootArray[j];
				// Material rows beyond the recipe's material count are hidden, so each page shows
				// only as many icons as the recipe has IDs.
				if(j >= currentMaterialIDArray.Length){
					if(currentMaterialRoot.gameObject.activeSelf){
                        currentMaterialRoot.gameObject.SetActive(false);
                    }
					

					continue;
				}
				else{
					
					if(!currentMaterialRoot.gameObject.activeSelf){
						currentMaterialRoot.gameObject.SetActive(true);
					}
				}
				// Each material ID is parsed and looked up in materialModelDictionary; its
				// resource name with a "shicai-" prefix picks the sprite.
				currentMaterialRoot.materialSprite.spriteName =  "shicai-" +ModelManager.Instance.materialModelDictionary[int.Parse(currentMaterialIDArray[j])].ResourcesName;
				currentMaterialRoot.materialLabel.text = "1";
			}
			localStartIndex ++;
			
		}
	}
	
	public void closeButtonClick (){
		gameObject.SetActive(false);
	}
	
}
