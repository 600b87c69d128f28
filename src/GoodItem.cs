/*
 * One row in the phone shopping panel. Each frame, Update enables the toggle only when current
 * gold covers the price. selectBuyItem handles a toggle change. It counts selected rows in
 * PhoneBuyGoodPanel against a limit taken from the Phone furniture value, and locks the unselected
 * rows once the limit is reached. It adds or subtracts this item's price and ID in the panel's
 * running total and list. On deselect, it unlocks unselected rows unless their background is
 * "dianhuadinggou-caiban1".
 */
using UnityEngine;
using System.Collections.Generic;

public class GoodItem : MonoBehaviour {
	
	/// <summary>
	/// Its collider is on while the row is locked and off while unlocked, as toggled in
	/// selectBuyItem.
	/// </summary>
	public UISprite goodItemBackground;

	public UISprite goodItemIcon;

	public UILabel goodItemNameLabel;

	public UILabel goodItemPriceLabel;

	public BoxCollider goodSelectRootBoxCollider;

	public UISprite goodSelectRootBackground;

	public MaterialModel materialModel;

	public UIToggle isSelect;
	public GameObject GoldIcon;

	/// <summary>
	/// When this is true, ShowMsgWhenFull shows the "full" message. Nothing here sets it.
	/// </summary>
	public bool ifMtrFull = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rows with no model or toggle assigned are skipped.
		if (materialModel != null && isSelect != null) {
			if(GameManager.Instance.currentGold < materialModel.Price)
			{
				isSelect.enabled = false;
			}
			else
			{
				isSelect.enabled = true;
			}
		}
	}

	public void selectBuyItem()
	{
		if(GameManager.Instance.currentGold < materialModel.Price)
		{
			ShowMessageBox.Instance.SimpleMessage( Localization.Get("当前金钱不足"));
			return;
		}
		ShopitemModel currentPhone = SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Phone];
		
		// This counts every row whose toggle currently reads on, this row included.
		int currentSelectCount = 0;
		for (int i= 0; i < PhoneBuyGoodPanel.Instance.goodItemList.Count; i++) {
			if(PhoneBuyGoodPanel.Instance.goodItemList[i].isSelect.value)
			{
				currentSelectCount ++;
			}
		}
		int goodsNum = 0;
		// The Value is either "n" or "n|…", and only the first field is used. For example, "3|5"
		// gives a limit of 3.
		if(currentPhone.Value.Contains("|"))
		{
			string[] allGoodsNum =  currentPhone.Value.Split('|');
			goodsNum = int.Parse(allGoodsNum[0]);
		}else{
			goodsNum = int.Parse(currentPhone.Value); 
		}
		// At the limit, each unselected row has its select collider turned off and its background
		// collider turned on, and gets the "anniu1" sprite.
		if(goodsNum == currentSelectCount)
		{
			for (int i= 0; i < PhoneBuyGoodPanel.Instance.goodItemList.Count; i++) {
				if(PhoneBuyGoodPanel.Instance.goodItemList[i].isSelect.value == false)
				{
					GoodItem goodItem = PhoneBuyGoodPanel.Instance.goodItemList[i];				
					goodItem.goodSelectRootBoxCollider.enabled = false;
					goodItem.goodItemBackground.gameObject.GetComponent<BoxCollider>().enabled = true;
					goodItem.goodSelectRootBackground.spriteName = "dianhuadinggou-anniu1";			
				}
			}
		}
		// payGold and currentBuyMaterialIDList follow the toggle. List.Remove drops only one
		// occurrence of the ID.
		if (isSelect.value == true) {
			PhoneBuyGoodPanel.Instance.payGold += materialModel.Price;
			PhoneBuyGoodPanel.Instance.currentBuyMaterialIDList.Add(materialModel.ID);
		} else {
			PhoneBuyGoodPanel.Instance.payGold -= materialModel.Price;
			PhoneBuyGoodPanel.Instance.currentBuyMaterialIDList.Remove(materialModel.ID);
			
			for (int i= 0; i < PhoneBuyGoodPanel.Instance.goodItemList.Count; i++) {
				if (PhoneBuyGoodPanel.Instance.goodItemList [i].isSelect.value == false) {
					GoodItem goodItem = PhoneBuyGoodPanel.Instance.goodItemList [i];
					Debug.Log(goodItem.goodItemBackground.spriteName);
					// Rows showing "caiban1" stay locked when the others are unlocked.
					if(goodItem.goodItemBackground.spriteName != "dianhuadinggou-caiban1")
					{
						goodItem.goodSelectRootBoxCollider.enabled = true;
						goodItem.goodItemBackground.gameObject.GetComponent<BoxCollider>().enabled = false;
						goodItem.goodSelectRootBackground.spriteName = "dianhuadinggou-anniu3";	
					}					
				}
			}
		
		}
	}

	public void Pause()
	{
		// Sets timeScale to 0, which freezes scaled time. Nothing in this class restores it.
		Time.timeScale = 0.0f;
	}

	public void ShowMsgWhenFull()
	{
		if(ifMtrFull)
		{
			ShowMessageBox.Instance.SimpleMessage(Localization.Get("该食材已达上限~"));
		}
	}
}
