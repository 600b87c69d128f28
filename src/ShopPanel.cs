/*
 * Builds the shop window. It creates one furniture tile per entry in the saved current-furniture
 * dictionary, then one recharge tile per cash shop model, each instantiated from a prefab and
 * added to its UIGrid. Each furniture tile offers the level after the saved one, or shows the
 * saved level marked as maxed. ChangeShopPage swaps the two grids, and PageOnNum tracks which one
 * is showing.
 */
using UnityEngine;

public class ShopPanel : MonoBehaviour {
	
	public static ShopPanel Instance;
	public Object ShopItemPre;
	public Object CashItemPre;
	public GameObject ShopPanelGB;
	public GameObject ShopItemCollection;
	public GameObject RechargeCollection;
	public UILabel Diamond;
	private int ItemTypeNum = 1;
	public int PageOnNum;
	public UIButton RechargeTagBtn;
	public GameObject TopSprite;
	public GameObject CloseBtn;
	public GameObject TagButtonFather;
	public GameObject DiamondPricePart;
	
	/// <summary>
	/// Only the first instance becomes Instance; later ones leave it unchanged.
	/// </summary>
	void Awake () {
		if (Instance == null) {
			Instance = this;
			Debug.Log(Instance);
		}
	}
	
	void Start () {
		InitView();
	}
	
	void Update () {
		// The diamond label is rewritten every frame from SaveDataManager.Gold, so it follows
		// purchases.
		Diamond.text = SaveDataManager.Gold.ToString();
	}
	
	void InitView () {
		Debug.Log("初始商店商品，实例化商品预制");
		PageOnNum =1;
		foreach (ShopitemModel shopitemmodel in SaveDataManager.Instance.currentFurnitureDictionary.Values) {

			int MaxLevel = 0;
			int TypeNum = 0;
			int ReleLeave = 0;
			GameObject shopItemGB = Instantiate(ShopItemPre,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			ShopItemAction component = shopItemGB.GetComponent<ShopItemAction>();
			component.ItemOrRecharge = 1;
			// A null entry is treated as a Cat item at level 0, so the lookup below works from Cat
			// level 0.
			if(shopitemmodel == null){
				TypeNum = (int)StaticDataManager.FurnitureType.Cat;
				ReleLeave = 0;
			} else {
				TypeNum = shopitemmodel.FurnitureType;
				ReleLeave = shopitemmodel.Leave;
			}


			// MaxLevel is the highest Leave of this type in the list.
			for (int i = 0; i<ModelManager.Instance.shopitemModelList.Count; i++) {
				if(ModelManager.Instance.shopitemModelList[i].FurnitureType == TypeNum  && ModelManager.Instance.shopitemModelList[i].Leave > MaxLevel){
					MaxLevel = ModelManager.Instance.shopitemModelList[i].Leave;
				}
			}

			ShopitemModel thisItemModel = new ShopitemModel();
			for (int i = 0; i<ModelManager.Instance.shopitemModelList.Count; i++) {
				// Entry i+1 is taken as the next level, so each type's levels must sit in
				// ascending order in the list. Saved level 2 of max 3 offers the entry after level
				// 2, with LevelNow 2. Saved level 3 shows level 3 itself as maxed. If nothing
				// matches, the empty ShopitemModel created above is used.
				if(ModelManager.Instance.shopitemModelList[i].FurnitureType == TypeNum  && ModelManager.Instance.shopitemModelList[i].Leave == ReleLeave){
					if(ModelManager.Instance.shopitemModelList[i].Leave < MaxLevel){
						thisItemModel = ModelManager.Instance.shopitemModelList[i+1];
						component.LevelNow = ReleLeave;
						component.IfMaxLevel = false;
					} else {
						thisItemModel = ModelManager.Instance.shopitemModelList[i];
						component.IfMaxLevel = true;
						component.LevelNow = ReleLeave;
					}
				}
			}
				
				component.ItemModelForThis = thisItemModel;
				component.Init();
				component.ChangeUI();
				shopItemGB.name = "ShopItem" + thisItemModel.ID;
				shopItemGB.transform.parent = ShopItemCollection.transform;
				shopItemGB.transform.localScale = new Vector3(1,1,1);
				UIGrid simpleGrid = ShopItemCollection.GetComponent<UIGrid>();
				simpleGrid.AddChild(shopItemGB.transform);
				MaxLevel = 0;
				TypeNum = 0;
				ReleLeave = 0;
			
				// These lines run once per furniture tile and set the same layout each time. With
				// an empty dictionary they never run.
				TagButtonFather.SetActive(false);
				DiamondPricePart.SetActive(false);
				TopSprite.SetActive(true);
				CloseBtn.transform.localPosition = new Vector3(305,262,0);
		}



		int allItems = 0;
		foreach (CashshopModel model in ModelManager.Instance.cashShopModelList) {
			allItems ++;
			GameObject cashshopItemGB = Instantiate(CashItemPre,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			ShopItemAction component = cashshopItemGB.GetComponent<ShopItemAction>();
			component.ItemOrRecharge = 0;
			component.CashModelForThis = model;
			component.ItemIcon.spriteName = model.ICON;
			component.ItemIcon.MakePixelPerfect();
			component.Price.text = "￥" + model.Price.ToString() + "元";
			// allItems equals the list count only on the last model, so that model alone gets the
			// discount title and background.
			if(allItems == ModelManager.Instance.cashShopModelList.Count){
				component.ItemTitle.text = Localization.Get("超低折扣");
				component.DiscountBg.SetActive(true);
			}
			cashshopItemGB.name = model.ID.ToString();
			cashshopItemGB.transform.parent = RechargeCollection.transform;
			cashshopItemGB.transform.localScale = new Vector3(1,1,1);
			UIGrid simpleGrid = RechargeCollection.GetComponent<UIGrid>();
			simpleGrid.AddChild(cashshopItemGB.transform);
		}
		
	}
	
	public void ChangeShopPage () {
		// 1 means the furniture grid is showing and 0 means the recharge grid. Each case shows the
		// other grid and flips the value; any other value does nothing.
		switch (PageOnNum) {
		case 1:
			ShopItemCollection.SetActive(false);
			RechargeCollection.SetActive(true);
			PageOnNum = 0;
			break;
		case 0:
			ShopItemCollection.SetActive(true);
			RechargeCollection.SetActive(false);
			PageOnNum = 1;
			break;
			
		}
	}
	
	public void SimulateRechargeBtnClick () {
		// Runs every onClick delegate of the recharge tab button, so code can switch tabs as if
		// the player had tapped it.
		foreach (EventDelegate item in RechargeTagBtn.onClick) {
			item.Execute();
			Debug.Log(item.methodName);
		}
	}
}
