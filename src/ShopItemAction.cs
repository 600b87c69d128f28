/*
 * Drives one shop tile. The tile is either a furniture upgrade (ItemOrRecharge 1) or a diamond
 * recharge pack (ItemOrRecharge 0). ShopPanel fills its fields and, for furniture, calls Init and
 * then ChangeUI. A click goes through OpenConfirmBuyPanel, whose confirm button calls
 * OnClickAction, and that picks a billing route by AndroidManager.PF. Every success route ends in
 * ShortMailSucceedCallBack and BuySuc, which record the bought model, step to the next level's
 * model and redraw the tile. Init must run before a purchase completes, because BuySuc relies on
 * the MaxLevel that Init computes.
 */
using UnityEngine;


public class ShopItemAction : MonoBehaviour {
	public UILabel ItemTitle;
	public UILabel Level;
	public UILabel Price;
	public UISprite ItemIcon;
	public GameObject DiscountBg;
	public BoxCollider ItemCollider;
	public UISprite Arrow;
	public UILabel DiamondNum;
	public UISprite moneyIcon;
	
	public ShopitemModel ItemModelForThis;
	public CashshopModel CashModelForThis;
	public StaticDataManager.FurnitureType FurnitureType;
	public int ItemOrRecharge;
	private int MaxLevel;
	public bool IfMaxLevel;
	public int LevelNow;
	void Start () {
		if(moneyIcon != null){
			moneyIcon.spriteName = "RMB";
			moneyIcon.MakePixelPerfect();
			moneyIcon.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		}
		if(ItemOrRecharge == 0 && DiamondNum != null){
			DiamondNum.text = "X" + CashModelForThis.Amount;
		}
	}
	
	void Update () {
	}

	public void Init(){


		// Maps the numeric type 1 to 6 onto the enum that keys currentFurnitureDictionary. Any
		// other value leaves FurnitureType unchanged.
		switch (ItemModelForThis.FurnitureType) {
		case 1:
			FurnitureType = StaticDataManager.FurnitureType.Phone;
			break;
		case 2:
			FurnitureType = StaticDataManager.FurnitureType.Cake;
			break;
		case 3:
			FurnitureType = StaticDataManager.FurnitureType.Cat;
			break;
		case 4:
			FurnitureType = StaticDataManager.FurnitureType.Wallpaper;
			break;
		case 5:
			FurnitureType = StaticDataManager.FurnitureType.desk;
			break;
		case 6:
			FurnitureType = StaticDataManager.FurnitureType.chair;
			break;
		}



		// MaxLevel becomes the highest Leave among all models of the same type; levels 1, 2 and 3
		// give 3.
		for (int i = 0; i<ModelManager.Instance.shopitemModelList.Count; i++) {
			if(ModelManager.Instance.shopitemModelList[i].FurnitureType == ItemModelForThis.FurnitureType  && ModelManager.Instance.shopitemModelList[i].Leave > MaxLevel){
				MaxLevel = ModelManager.Instance.shopitemModelList[i].Leave;
			}
		}

	}

	public void OpenConfirmBuyPanel () {
		switch (ItemOrRecharge) {
		case 1:
			// The panel's buy button is wired to OnClickAction, so billing starts only after the
			// player confirms.
			ConfirmBuyPanel component = ShowMessageBox.Instance.ConfirmBuyPanel.GetComponent<ConfirmBuyPanel>();
			ShowMessageBox.Instance.ConfirmBuyPanel.SetActive(true );
			component.buyBtnEvent = OnClickAction;
			component.ItemIcon.spriteName = ItemModelForThis.ICON;
			component.ItemIcon.MakePixelPerfect();
			component.ItemPrice.text = ItemModelForThis.Cost.ToString() + "元";
			component.ItemDescribe.text = ItemModelForThis.Note;
			break;
		case 0:
			ShowMessageBox.Instance.OpenRechargeWaiting();
			IOSPay.BuyDiamond(CashModelForThis.ProductID);
			break;
		}
		
	}

	public void OnClickAction(){
		if(AndroidManager.PF == AndroidPF.MM){
					Debug.Log(ItemModelForThis.BuyID2 + "测试计费点代码" + gameObject.name);
				AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
			AndroidManager.Order(ItemModelForThis.BuyID2,1);
		} else if(AndroidManager.PF == AndroidPF.HE){
					Debug.Log(ItemModelForThis.BuyID + "测试计费点代码" + gameObject.name);
			Billing(ItemModelForThis.BuyID,gameObject.name,"OnBillingResult");
		} else if (AndroidManager.PF == AndroidPF.WO) {
					Debug.Log(ItemModelForThis.BuyID3 + "测试计费点代码" + gameObject.name);
				AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
			AndroidManager.Order(ItemModelForThis.BuyID3,1);
		} else if(AndroidManager.PF == AndroidPF.DX){
					Debug.Log(ItemModelForThis.BuyID4 + "测试计费点代码" + gameObject.name);
			AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
			AndroidManager.Order(ItemModelForThis.BuyID4,1);
		}

	}

	public void Billing(string index,string gameObject,string onBillingResult) {
 
		// Billing starts only when the flag for this index is not already set. This object's name
		// and the handler name are passed so the result is routed to OnBillingResult.
		if (!CmBillingAndroid.Instance.GetActivateFlag(index)) {
			CmBillingAndroid.Instance.DoBilling(true , false , index , string.Empty , gameObject , onBillingResult);
		}
	}
	
	private void OnBillingResult(string result){
		Debug.Log("计费结果" + "BillingResult=" + result);
		// Only the second '|' field is checked: "1" runs the success path, "2" shows the failure
		// message, and anything else does nothing. For example, "x|1" counts as bought.
		string[] splitResult = result.Split('|');
		
		if(splitResult[1] == "1") {
			ShortMailSucceedCallBack();
		}
		
		if(splitResult[1] == "2") {
			ShortMailFailCallBack();
		}
	}
	 
	
	public void ShortMailSucceedCallBack(){
		SDKManager.BuyInfo(ItemModelForThis.Name, 1, ItemModelForThis.Cost);
		SDKManager.PayInfo(ItemModelForThis.Cost, ItemModelForThis.Cost);
		BuySuc();
	}

	public void BuySuc(){
		ShowMessageBox.Instance.SimpleMessage(Localization.Get("购买成功\n已应用到场景！"));
		SaveDataManager.Instance.currentFurnitureDictionary[(int)FurnitureType] = ItemModelForThis;
		LevelNow = LevelNow+1;
		// With MaxLevel 3, buying at LevelNow 1 gives 2, which is below 3, so the tile moves to
		// model ID+1. Buying at 2 gives 3, so the model stays and the tile is marked maxed.
		if(LevelNow < MaxLevel){
			ItemModelForThis = ModelManager.Instance.shopitemModelDictionary[ItemModelForThis.ID + 1];
			IfMaxLevel = false;
		} else {
			IfMaxLevel = true;
		}
		SaveDataManager.Instance.saveCurrentFurniture();
		ChangeUI();
	}
	

	public void ShortMailFailCallBack(){
		ShowMessageBox.Instance.SimpleMessage(Localization.Get("购买失败！"));
	}


	public void ChangeUI(){
		ItemTitle.text = ItemModelForThis.Name;
		Level.text = ItemModelForThis.Leave.ToString();
		Price.text = ItemModelForThis.Cost.ToString() + "元";
		ItemIcon.spriteName = ItemModelForThis.ICON;
		ItemIcon.MakePixelPerfect();
		// At max level the collider is turned off, so the tile can no longer be clicked.
		if(IfMaxLevel){
			ItemCollider.enabled = false;
			Arrow.alpha = 0;
			Price.text = "已购买";
		}
	}
}
