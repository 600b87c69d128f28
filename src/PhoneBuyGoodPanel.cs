/*
 * Runs the phone order panel. Awake reads a delivery time from the current phone furniture, and
 * initGoodGrid fills the grid slots with the task's starting materials, leaving each slot buyable
 * or blocked. The send handlers charge gold and deliver every ID in currentBuyMaterialIDList to
 * the burdening box. They also disable each of those materials there and record it in
 * buyMaterialCooldownList. A repeating 0.1 s timer counts those entries down, then re-enables each
 * material and its buy button. The cooldown list is shared by initGoodGrid, the send handlers and
 * the timer, and it outlives closing the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhoneBuyGoodPanel : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened panel is the one reached through Instance.
	/// </summary>
	public static PhoneBuyGoodPanel Instance;
	public UIGrid goodGrid;

	public List<GoodItem> goodItemList = new List<GoodItem>();
	/// <summary>
	/// Materials waiting for delivery, with remaining seconds. While an ID is listed, initGoodGrid
	/// keeps its buy button off.
	/// </summary>
	public List<BuyMaterialCooldown> buyMaterialCooldownList = new List<BuyMaterialCooldown>();
	/// <summary>
	/// Gold to charge for the current order. Start resets it to 0.
	/// </summary>
	public int payGold;

	/// <summary>
	/// IDs in the current order. initGoodGrid clears it, and each send handler delivers every ID in
	/// it.
	/// </summary>
	public List<int> currentBuyMaterialIDList = new List<int>();

	/// <summary>
	/// Seconds a free send waits before the material comes back. It stays 0 unless the phone's Type
	/// list holds an entry "8".
	/// </summary>
	private	float	SendMaterialTimeLength ;
	/// <summary>
	/// Read only when SendMaterialTimeLength is above 0.01; otherwise it stays 0.
	/// </summary>
	private int SendImmediatelyCost;

	public class BuyMaterialCooldown
	{
		public int ID;
		public float cooldown;

		public BuyMaterialCooldown(int ID, float cooldown)
		{
			this.ID = ID;
			this.cooldown = cooldown;
		}
	}
	
	void Awake()
	{
		Instance = this;
		//获得 送达物品 时间缩短比例
		int PhoneID = SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Phone].ID;
		ShopitemModel PhoneModel = ModelManager.Instance.shopitemModelDictionary[PhoneID];
		// Type and Value are parallel '|' lists. For Type "3|8" and Value "1|2.5", i = 1 matches
		// and the time becomes 2.5. A Type with no '|' is not searched, leaving 0.
		if ( PhoneModel.Type.Contains("|") ) 
		{
			string[] Type = PhoneModel.Type.Split('|');
			string[] ValueArray = PhoneModel.Value.Split('|');
			for(int i = 0 ; i < Type.Length ; i++)
			{
				if(Type[i] == "8")
				{
					SendMaterialTimeLength = float.Parse(ValueArray[i]);
					break;
				}
			}
		}

		// The cost comes from the selected task's row, keyed by task ID plus 9000, like other task
		// lookups.
		if( SendMaterialTimeLength > 0.01f )
		{
			//获得 立刻送达 消费钱数
			SendImmediatelyCost = ModelManager.Instance.tasksModelDictionary[TaskDataManager.GetInstance().GetSelectedTaskID() + 9000].FastBuy;
		}

		Debug.Log("SendMaterialTimeLength = " + SendMaterialTimeLength +" PhoneID = "+ PhoneID);
	}

	// Use this for initialization
	void Start ()
	{
		payGold = 0;
		initGoodGrid();
	}

	//初始化物品
	public void initGoodGrid()
	{
		//***********临时代码 给物品随便分配ID***********
		goodItemList.Clear();
		// This first pass names one grid child per material model "2001", "2002", and so on. The
		// lookup below depends on it, matching a material ID by parsing the child's name.
		goodItemList.AddRange(goodGrid.GetComponentsInChildren<GoodItem>());
		int count = ModelManager.Instance.materialModelList.Count;
		for (int i = 0; i < count; i++)
		{
			goodItemList[i].name = "" + (i + 2001);
		}
		//***********临时代码***********

		goodItemList.Clear();
		goodItemList.AddRange(goodGrid.GetComponentsInChildren<GoodItem>());

		currentBuyMaterialIDList.Clear();

		//先全部设置为空
		for (int i = 0; i < goodItemList.Count; i++)
		{
			// Every slot starts blank and unclickable; only slots for the task's starting
			// materials are filled in next.
			GoodItem item = goodItemList[i];
			item.isSelect.value = false;
			item.materialModel = null;
			item.goodItemBackground.spriteName = "dianhuadinggou-caiban1";
			item.goodItemIcon.spriteName = "dianhuadinggou-shiwuban";
			item.goodItemIcon.MakePixelPerfect();
			item.goodSelectRootBackground.spriteName = "dianhuadinggou-anniu1";
			item.goodItemNameLabel.text = string.Empty;
			item.goodItemPriceLabel.text = string.Empty;
			item.GoldIcon.SetActive(false);
			item.goodSelectRootBoxCollider.enabled = false;
			item.goodItemBackground.gameObject.GetComponent<BoxCollider>().enabled = false;
		}

		count = GameManager.Instance.currentTasksMode.taskInitMaterialList.Count;
		for (int i = 0; i < count; i++)
		{
			int materialID = GameManager.Instance.currentTasksMode.taskInitMaterialList[i].materialID;
			MaterialModel materialModel = ModelManager.Instance.materialModelDictionary[materialID];

			// 查找对应ID的物品按钮
			GoodItem item = null;
			// Material 2003 finds the child named "2003".
			for (int j = 0; j < goodItemList.Count; j++)
			{
				if (materialID == int.Parse(goodItemList[j].name))
				{
					item = goodItemList[j];
					break;
				}
			}

			item.materialModel = materialModel;
			item.goodItemBackground.spriteName = "dianhuadinggou-ban";
			item.goodItemIcon.spriteName = "duo-" + materialModel.ResourcesName;
			item.goodItemNameLabel.text = materialModel.Name;
			item.goodItemPriceLabel.text = materialModel.Price.ToString();
			item.GoldIcon.SetActive(true);
			bool isCoolDown = false;
			// A material still counting down is handled like one at full stock.
			for (int j = 0; j < buyMaterialCooldownList.Count; j++)
			{
				if (buyMaterialCooldownList[j].ID == materialID)
				{
					isCoolDown = true;
					break;
				}
			}

			// A buyable slot gets its select collider on and background collider off. A blocked
			// slot gets the reverse, and ifMtrFull is set true for cooldown as well as full stock.
			if (!isCoolDown && IsMtrlBelowMax(materialModel.ID))
			{
				item.goodSelectRootBackground.spriteName = "dianhuadinggou-anniu3";
				item.goodSelectRootBoxCollider.enabled = true;
				item.goodItemBackground.gameObject.GetComponent<BoxCollider>().enabled = false;
				item.ifMtrFull = false;
			}
			else
			{
				item.goodSelectRootBoxCollider.enabled = false;
				item.goodItemBackground.gameObject.GetComponent<BoxCollider>().enabled = true;
				item.goodSelectRootBackground.spriteName = "dianhuadinggou-anniu1";
				item.ifMtrFull = true;
			}
		}
	}

	/// <summary>
	/// True while stock is below the cap, meaning more can still be ordered.
	/// </summary>
	bool IsMtrlBelowMax(int ID)
	{
		int count = BurdeningBoxManager.Instance.GetMtrlCountByID(ID);
		return count < StaticDataManager.MtrlMaxCountToCancelSend;
	}

	/// <summary>
	/// 设置现有钱
	/// </summary>
	protected bool setCurrentGold()
	{
		// The check adds currentTasksMode.FastBuy to payGold but deducts only payGold;
		// paySendButtonClick deducts SendImmediatelyCost afterwards. Example: payGold 30, FastBuy
		// 20, taskGold 45 fails because 50 > 45.
		if (payGold + GameManager.Instance.currentTasksMode.FastBuy > GameManager.Instance.taskGold)
		{
			/*调用提醒框*/
			ShowMessageBox.Instance.SimpleMessage(Localization.Get("当前金钱不足"));
			return false;
		}

		GameManager.Instance.SubCurrentGold(payGold);

		return true;
	}

	/// <summary>
	/// 免费设置现有钱 
	/// </summary>
	protected bool setCurrentGoldFree()
	{
		Debug.Log(payGold.ToString() + "jinbishu" + GameManager.Instance.taskGold.ToString());
		// A free send needs only payGold ≤ taskGold.
		if (payGold > GameManager.Instance.taskGold)
		{
			Debug.Log(payGold.ToString() + GameManager.Instance.currentTasksMode.FastBuy.ToString() + GameManager.Instance.taskGold);
			/*调用提醒框*/
			ShowMessageBox.Instance.SimpleMessage(Localization.Get("当前金钱不足"));
			return false;
		}

		GameManager.Instance.SubCurrentGold(payGold);

		return true;
	}

	/// <summary>
	/// 免费送达按钮点击
	/// </summary>
	public void freeSendButtonClick()
	{
		if (setCurrentGoldFree())
		{
			for (int i = 0; i < currentBuyMaterialIDList.Count; i++)
			{
				GameManager.Instance.burdeningBoxManager.buyMaterialToBurdening(new List<int>() { currentBuyMaterialIDList[i] });
				// The material stays disabled in the burdening box for SendMaterialTimeLength
				// seconds, until the countdown clears it.
				buyMaterialCooldownList.Add(new BuyMaterialCooldown(currentBuyMaterialIDList[i], SendMaterialTimeLength));
				BurdeningBoxManager.Instance.SetEnabledByID(false, currentBuyMaterialIDList[i]);
			}
			closeButtonClick();
			// The guard keeps a single timer. A second InvokeRepeating would tick twice per 0.1 s
			// and halve every wait.
			if (!IsInvoking("BuyMaterialCooldownCountdown"))
			{
				InvokeRepeating("BuyMaterialCooldownCountdown", 0.0f, 0.1f);
			}
		}
	}

	/// <summary>
	/// 直接送达按钮点击
	/// </summary>
	public void paySendButtonClick()
	{
		Debug.Log("Send Immediately");
		if (setCurrentGold())
		{
			for (int i = 0; i < currentBuyMaterialIDList.Count; i++)
			{
				GameManager.Instance.burdeningBoxManager.buyMaterialToBurdening(new List<int>() { currentBuyMaterialIDList[i] });
				// A cooldown of 0 expires on the first tick, so paid items come back at once.
				buyMaterialCooldownList.Add(new BuyMaterialCooldown(currentBuyMaterialIDList[i], 0));
				BurdeningBoxManager.Instance.SetEnabledByID(false, currentBuyMaterialIDList[i]);
			}
			closeButtonClick();
			// Charged after delivery and after the panel is hidden.
			GameManager.Instance.SubCurrentGold(SendImmediatelyCost);

			if (!IsInvoking("BuyMaterialCooldownCountdown"))
			{
				InvokeRepeating("BuyMaterialCooldownCountdown", 0.0f, 0.1f);
			}
		}
	}

	/// <summary>
	/// 关闭按钮点击
	/// </summary>
	public void closeButtonClick()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 购买物品冷却倒计时
	/// </summary>
	protected void BuyMaterialCooldownCountdown()
	{
		for (int i = 0; i < buyMaterialCooldownList.Count; i++)
		{
			BuyMaterialCooldown item = buyMaterialCooldownList[i];
			// Each call runs every 0.1 s and subtracts 0.1, so a 2.5 s cooldown lasts about 25
			// ticks.
			item.cooldown -= 0.1f;
			if (item.cooldown <= 0)
			{
				buyMaterialCooldownList.Remove(item);
				// Stepping i back after Remove keeps the next entry, now shifted into slot i, from
				// being skipped.
				i--;
				BurdeningBoxManager.Instance.SetEnabledByID(true, item.ID);
				for (int j = 0; j < goodItemList.Count; j++)
				{
					GoodItem goodItem = goodItemList[j];
					if (goodItem.materialModel != null)
					{
						// Only the first matching slot is restored, and only while stock is below
						// the cap; a full material's button stays off.
						if (goodItem.materialModel.ID == item.ID && IsMtrlBelowMax(item.ID))
						{
							goodItem.goodSelectRootBackground.spriteName = "dianhuadinggou-anniu3";
							goodItem.goodSelectRootBoxCollider.enabled = true;
							goodItem.goodItemBackground.gameObject.GetComponent<BoxCollider>().enabled = false;
							break;
						}
					}
				}
			}
		}

		// The timer stops once nothing is waiting; the send handlers restart it.
		if (buyMaterialCooldownList.Count == 0)
		{
			CancelInvoke("BuyMaterialCooldownCountdown");
		}
	}
}
