/*
 * Runs one level of a conveyor-belt noodle shop. Start loads the selected task and the applied
 * furniture, builds the belt, seats the first guest and starts the countdown. After that, Update
 * moves dishes and belt segments, serves guests whose order matches a passing dish, and ends the
 * level when the belt is jammed with failed dishes. Ingredients placed on the mark board are
 * cooked into a dish queued in FoodsWaitingOn, then released one at a time onto FoodsOnChain. When
 * the level ends, spawning stops, the remaining guests leave, gold is collected, the door rolls
 * down and ShowResultEvent fires; in-game purchases write the bought item into the saved
 * furniture.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Overwritten in Start with the selected task ID plus 9000 (selected 3 gives 9003), which is
    /// then the key into tasksModelDictionary.
    /// </summary>
    public int currentTaskID = 9001;
    public bool isGameOver = false;
    public delegate void GameOverCallBack(GameManager Caller);
    public delegate void ShortMailEvent();
    /// <summary>
    /// Raised by gameOver as soon as the shop closes, before the door animation; ShowResultEvent
    /// follows only after the door finishes. Both are static, so handlers stay attached until their
    /// owners remove them.
    /// </summary>
    public static event GameOverCallBack GameOverEvent;
    public static event GameOverCallBack ShowResultEvent;
    /// <summary>
    /// Assigned in Awake, so other components can reach it from their own Start; if two managers
    /// exist, the last one to wake wins.
    /// </summary>
    public static GameManager Instance;
    public BurdeningBoxManager burdeningBoxManager;
    public GameObject RootDown;
    public Camera camerAssistant;
    public GameObject RollUpDoor;
    public GameObject TopGoldIcon;
    public Object GoldEffect;
    public TasksModel currentTasksMode;
    /// <summary>
    /// Parsed in Start from the applied chair's Value and added to every new guest's WaitTime.
    /// </summary>
    private int WaitTimeChairEffect;
    public UILabel currentGoldLabel;
    public int currentGold;
    public int taskTime;
    public UILabel taskTimeLabel;
    public UIScrollBar taskTimeScrollBar;
    public UISprite TimeBarForeGround;
    public int taskGold;
    public UILabel taskGoldLabel;
    public UIScrollBar taskGoldScrollBar;
    /// <summary>
    /// Write through SatisfactionCount so the label and its tier colour refresh; assigning the
    /// field directly changes no UI.
    /// </summary>
    public int satisfactionCount;
    public UILabel satisfactionCountLabel;
    public UILabel satisfactionCountTargetLabel;
    public int dissatisfactionCount;
    public UILabel dissatisfactionCountLabel;
    /// <summary>
    /// Replaced in Start by chairsGrid's children. A chair counts as free only while it has no
    /// child transforms, because guests and their state bubbles are parented to it.
    /// </summary>
    public List<Transform> chairTransformList = new List<Transform>();
    public UIGrid chairsGrid;
    public List<Guest> guestList = new List<Guest>();
    public UIGrid markBoardGrid;
    public List<MarkBoardMaterial> markBoardMaterialList = new List<MarkBoardMaterial>();
    private GameObject ChainPrefab;
    private GameObject FoodOnChainPrefab;
    /// <summary>
    /// Set to 59, the same width Start divides by to size the belt. A recycled segment is placed
    /// this far to the right of the current last segment.
    /// </summary>
    private float chainLength;
    public UIGrid chainGrid;
    public UISprite conveyorSprite;
    /// <summary>
    /// While false, Update only checks the Escape key: no dishes are released, moved or served, and
    /// the belt stands still.
    /// </summary>
    public bool isMoveChain = true;
    protected List<GameObject> chainList = new List<GameObject>();
    /// <summary>
    /// Recomputed in Start from the screen width and the task's RunTime, so the inspector value
    /// never takes effect.
    /// </summary>
    public float chainMoveSpeed = 0.1f;
    /// <summary>
    /// The x of the leftmost segment after the grid is laid out. Any segment reaching it is moved
    /// to the right end of the belt.
    /// </summary>
    public float firstChainX;
    public GameObject FoodCreatePosition;
    public GameObject FoodDeletePosition;
    public UIGrid cakeGrid;
    protected List<Transform> cakeList = new List<Transform>();
    /// <summary>
    /// True from the cook button press until markFoodCountdown, after CookingTimeLength seconds.
    /// While true, further presses are ignored and the button and ingredient box are disabled.
    /// </summary>
    public bool isMarking;
    public UIButton markButton;
    /// <summary>
    /// IDs of the ingredients taken off the board for the current dish, sorted before markFood
    /// joins them into a recipe key.
    /// </summary>
    private List<int> markBoardMaterialIDList = new List<int>();
    /// <summary>
    /// RunTime divided by MaxFoodCount: the interval between dishes released onto the belt.
    /// </summary>
    private float CreateDeltaTime;
    /// <summary>
    /// Seconds the cook button stays locked after a dish is made. It comes from the cat furniture,
    /// the MakeTime config, or 3.
    /// </summary>
    private float CookingTimeLength;
    private float FoodOnChainDeltaTime;
    public UILabel FastSendCost;
    public GameObject FastSendButton;
    public UILabel FreeSendLabel;
    public UILabel PhoneDescribleLabel;
    public UISprite Cat;
    public UISprite Phone;
    public UITexture WallPaper;
    public GameObject TableFather;
    public UISprite Table;
    public GameObject settingPanel;
    public UILabel LevelLabel;
    /// <summary>
    /// Picks add (1) or subtract (otherwise) in the TaskGold setter, so it must be set before
    /// TaskGold is assigned.
    /// </summary>
    public int PlusOrSub;
    public UILabel MainPageGold;
    public UILabel ManiPageGoldTarget;
    public GameObject pausePanel;
    public PhoneBuyGoodPanel phoneBuyGoodPanel;
    public CookbookPanel cookbookPanel;
    public GameObject ShopPanel;
    public GameObject CommentPanel;
    /// <summary>
    /// Both chains are rebuilt on every ShortMailBuyInGame call. They run only through
    /// ExcuteShortMailBuy and ExcuteShortMailCancel.
    /// </summary>
    private ShortMailEvent PromoteSureEvent;
    private ShortMailEvent PromoteCancelEvent;
    public GameObject FakeReturnToMain;
    public GameObject ReturnToMain;

    /// <summary>
    /// After closing time each departing guest re-runs OnCloseShop, so the closing sequence starts
    /// when the last seated guest leaves.
    /// </summary>
    public void RemoveGuest(Guest guest) {
        guestList.Remove(guest);
        if (!isShopOpen) {
            OnCloseShop();
        }
    }
    /// <summary>
    /// Does nothing while any guest remains. It is reached from gameOver and, once the shop is
    /// closed, from every RemoveGuest, so only the call that finds the list empty proceeds.
    /// </summary>
    public void OnCloseShop() {
        if (guestList.Count == 0) {

            // Coin collection is delayed half a second while the door begins rolling down at once.
            Invoke("PickUpAllGolds", 0.5f);

            RollDownDoor();
        }
    }
    /// <summary>
    /// Clicks every SettlementGold left in the scene, as if the player had tapped each one.
    /// </summary>
    public void PickUpAllGolds() {
        //得到所有的金币  然后点击
        SettlementGold[] golds = FindObjectsOfType<SettlementGold>();
        for (int i = 0; i < golds.Length; i++) {
            golds[i].click();
        }
    }
    /// <summary>
    /// Unity runs every Awake in a loaded scene before any Start, so settings and Instance are
    /// ready before other scripts' Start methods use them.
    /// </summary>
    void Awake() {
        SettingManager.InitSetting();
        Instance = this;
    }
    // Use this for initialization
    void Start() {
        Debug.Log(SaveDataManager.IfPlayedFirstLevel + ("SaveDataManager.IfPlayedFirstLevel"));
        LevelLabel.text = "" + TaskDataManager.GetInstance().GetSelectedTaskID();
        currentTaskID = TaskDataManager.GetInstance().GetSelectedTaskID() + 9000;

        // Requires a chair entry with a numeric Value; a non-numeric Value makes int.Parse throw
        // and stops the rest of Start.
        WaitTimeChairEffect = int.Parse(SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.chair].Value);

        ShopitemModel makeTimeModel = SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Cat];
        // Without a cat, cooking time comes from the MakeTime config, falling back to 3 seconds.
        // With a cat, it comes from the cat's Value.
        if (makeTimeModel == null) {
            GameconfigModel makeTimeGameConfig = ModelManager.Instance.gameconfigModelDictionary["MakeTime"];
            if (makeTimeGameConfig != null) {
                Debug.Log("GameconfigModel制作时间值  =  " + makeTimeGameConfig.Value);
                CookingTimeLength = makeTimeGameConfig.Value;
            }
            else {
                Debug.Log("没有MakeTime值 默认时间 = 3");
                CookingTimeLength = 3;
            }
        }
        else {
            Debug.Log("招财猫增益制作时间 ： " + makeTimeModel.Value);
            CookingTimeLength = float.Parse(makeTimeModel.Value);
        }

        currentTasksMode = ModelManager.Instance.tasksModelDictionary[currentTaskID];
        currentTasksMode.parserTaskInitMaterial();

        //创建时间
        taskTime = currentTasksMode.TaskTime;
        taskTimeLabel.text = taskTime + "";
        // First tick after one second, then every second until taskTimeCountdown or gameOver
        // cancels it.
        InvokeRepeating("taskTimeCountdown", 1, 1);

        //创建出所有的链条 需要根据链条屏幕宽度计算
        int chainNumber = conveyorSprite.width / 59 + 3;
        ChainPrefab = Resources.Load("Prefabs/Chain") as GameObject;
        FoodOnChainPrefab = Resources.Load("ChainFood") as GameObject;
        chainLength = 59;

        for (int i = 0; i < chainNumber; i++) {
            GameTools.createPrefab(ChainPrefab, chainGrid.transform);
        }
        // Reposition must run before reading positions, or firstChainX would hold the prefab's
        // unarranged position.
        chainGrid.Reposition();

        //把链条放到链表中管理
        chainList.Clear();
        List<Transform> chainChildList = chainGrid.GetChildList();
        firstChainX = chainChildList[0].localPosition.x;

        for (int i = 0; i < chainChildList.Count; i++) {
            GameObject chain = chainChildList[i].gameObject;
            // Appending the index makes each segment's name unique.
            chain.name = chain.name + i;
            chainList.Add(chain);
        }

        List<Transform> markBoardChildList = markBoardGrid.GetChildList();
        for (int i = 0; i < markBoardChildList.Count; i++) {
            Transform tempMarkBoard = markBoardChildList[i];
            MarkBoardMaterial markMaterial = tempMarkBoard.GetComponentInChildren<MarkBoardMaterial>();
            // Only the sprite name is cleared. Every other method treats a slot as empty when its
            // colour is fully transparent, not when its name is empty.
            markMaterial.markBoardMaterialSprite.spriteName = string.Empty;
            markBoardMaterialList.Add(markMaterial);
        }

        chairTransformList.Clear();
        // The Clear above empties the old list object; this line swaps in the grid's child list.
        chairTransformList = chairsGrid.GetChildList();

        cakeList.Clear();
        cakeList = cakeGrid.GetChildList();

        // The first guest is seated immediately, with a visible bubble and the waiting animation;
        // later guests come through createGuest on a timer.
        CreateOneGuestWhenStart();

        RollUpDoor.SetActive(true);

        burdeningBoxManager.init();

        // Screen width in world units at mid height. Dividing it by RunTime makes a dish cross the
        // screen in RunTime seconds. For example, a width of 2.0 and a RunTime of 10 give 0.2 per
        // second, and dishes are released every 10 / 9 seconds.
        float screenSceneWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, 0f)).x - Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2, 0f)).x;
        float runTimeLength = currentTasksMode.RunTime;
        chainMoveSpeed = screenSceneWidth / runTimeLength;
        CreateDeltaTime = runTimeLength / MaxFoodCount;

        // Temporary text; setCurrentGold(0) below replaces it with the task's Turnover as target.
        currentGoldLabel.text = currentGold + "/" + taskGold;

        // Assigning through the properties resets the counts and refreshes their labels at the
        // same time.
        SatisfactionCount = 0;
        DissatisfactionCount = 0;
        taskGold = 0;
        taskGoldLabel.text = 0 + "/" + currentTasksMode.Turnover;
        taskGoldScrollBar.barSize = 0f;
        FastSendCost.text = "+" + currentTasksMode.FastBuy;

        Debug.Log("Count:" + SaveDataManager.Instance.currentFurnitureDictionary.Count);
        // Only keys 1 through Count are visited, and a missing key is skipped. An entry stored
        // under a key larger than Count is never applied.
        for (int i = 1; i <= SaveDataManager.Instance.currentFurnitureDictionary.Count; i++) {
            if (!SaveDataManager.Instance.currentFurnitureDictionary.ContainsKey(i)) {
                Debug.Log("Shop i:" + i);
                continue;
            }
            ShopitemModel furnitureModel = SaveDataManager.Instance.currentFurnitureDictionary[i];
            // Any null slot hides the cat; a Cat entry reached later in the loop makes it visible
            // again.
            if (furnitureModel == null) {
                Cat.alpha = 0;
                continue;
            }
            switch (furnitureModel.FurnitureType) {
                case (int)StaticDataManager.FurnitureType.Phone:
                    Phone.spriteName = furnitureModel.ResourcesName;
                    Phone.MakePixelPerfect();
                    Phone.gameObject.GetComponent<UIButton>().normalSprite = furnitureModel.ResourcesName;
                    // Level 1 only changes the description. Level 2 also hides the paid fast-send
                    // button and centres the free-send label's parent horizontally.
                    if (furnitureModel.Leave == 1) {
                        PhoneDescribleLabel.text = Localization.Get("一次可以订购三种食物");
                    }
                    if (furnitureModel.Leave == 2) {
                        Debug.Log("电话登记" + furnitureModel.Leave);
                        FastSendButton.SetActive(false);
                        FreeSendLabel.text = Localization.Get("立即送");
                        PhoneDescribleLabel.text = Localization.Get("一次可以订购三种食物并立即送达");
                        FreeSendLabel.transform.parent.transform.localPosition = new Vector3(0, FreeSendLabel.transform.parent.transform.localPosition.y, 0);
                    }
                    break;
                case (int)StaticDataManager.FurnitureType.Cake:
                    foreach (var item in cakeList) {
                        UISprite sprite = item.gameObject.GetComponent<UISprite>();
                        sprite.spriteName = furnitureModel.ResourcesName;
                        sprite.MakePixelPerfect();
                        item.gameObject.GetComponent<UIButton>().normalSprite = furnitureModel.ResourcesName;
                    }
                    break;
                case (int)StaticDataManager.FurnitureType.Cat:
                    Cat.alpha = 255;
                    Cat.spriteName = furnitureModel.ResourcesName;
                    Debug.Log("cat" + furnitureModel.ResourcesName + "__________________________________________>");
                    Cat.MakePixelPerfect();
                    Cat.transform.localScale = new Vector3(0.8f, 0.8f, 0);
                    break;
                case (int)StaticDataManager.FurnitureType.Wallpaper:
                    WallPaper.mainTexture = Resources.Load("BackGround/" + furnitureModel.ResourcesName) as Texture;
                    break;
                case (int)StaticDataManager.FurnitureType.desk:
                    UISprite[] tableLegs = TableFather.GetComponentsInChildren<UISprite>();
                    foreach (UISprite tableLeg in tableLegs) {
                        tableLeg.spriteName = furnitureModel.ResourcesName;
                    }
                    Table.spriteName = furnitureModel.ResourcesName;
                    break;
                case (int)StaticDataManager.FurnitureType.chair:
                    foreach (var chairTransform in chairTransformList) {
                        UISprite chairSprite = chairTransform.gameObject.GetComponent<UISprite>();
                        chairSprite.spriteName = furnitureModel.ResourcesName;
                        UIButton _chairButton = chairTransform.gameObject.GetComponent<UIButton>();

                        _chairButton.normalSprite = furnitureModel.ResourcesName;

                        // Deferred rather than run now. It is queued once per chair, but each call
                        // resizes every chair.
                        Invoke("SetChairSize", 0);
                    }
                    break;
            }
        }

        setCurrentGold(0);

        // Starts guest spawning and sets up the target labels, after the task, counts and gold are
        // initialised.
        startGame();

        Invoke("IfShowMtrGuide", 0.1f);
    }
    /// <summary>
    /// Removes each chair's anchor and aspect lock, then resizes it to its sprite's native size, so
    /// chair art of a different size is not stretched to the old layout.
    /// </summary>
    public void SetChairSize() {
        foreach (var chairTransform in chairTransformList) {
            UISprite chairSprite = chairTransform.gameObject.GetComponent<UISprite>();
            Transform tempAnchor = null;
            chairSprite.SetAnchor(tempAnchor);
            chairSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
            chairSprite.MakePixelPerfect();
        }
    }
    
    /// <summary>
    /// The task-aims popup appears only when FirstGuide returns false.
    /// </summary>
    void IfShowMtrGuide() {
        if (!NewPlayerGuideController.FirstGuide()) {
            TaskAimsController.ShowTaskAims();
        }
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            AndroidManager.GameQuit();
        }
        if (isMoveChain) {
            //controll the food create
            FoodOnChainDeltaTime += Time.deltaTime;
            if (FoodOnChainDeltaTime > CreateDeltaTime) {
                FoodOnChainDeltaTime -= CreateDeltaTime;
                PutFoodOnChain();
            }

            //move the food on chain
            for (int i = 0; i < FoodsOnChain.Count; i++) {
                FoodsOnChain[i].transform.Translate(-Time.deltaTime * chainMoveSpeed, 0, 0);

                for (int j = 0; j < guestList.Count; j++) {
                    Guest guest = guestList[j];
                    // A dish is served only inside a waiting guest's collider, and only if its ID
                    // matches the guest's order, it is still white (not yet eaten) and the guest
                    // is not in the Come state.
                    if (guest.guestBoxCollider.bounds.Contains(FoodsOnChain[i].transform.position) && guest.isWait) {
                        AnimatorStateInfo info = guest.guestAnimatorManager.animator.GetCurrentAnimatorStateInfo(0);
                        // A dish whose model was cleared has already been eaten; it is skipped for
                        // this guest and every other.
                        if (FoodsOnChain[i].noodleMode == null) {
                            continue;
                        }
                        if (FoodsOnChain[i].noodleMode.ID == guest.wantToEatFoodModel.ID && FoodsOnChain[i].foodSprite.color == Color.white
                            && !info.IsName("Come")) {
                            guest.isWait = false;
                            // Clearing the model and making the sprite transparent prevents a
                            // second guest from taking the same dish; the empty dish keeps moving
                            // until the delete point.
                            FoodsOnChain[i].noodleMode = null;
                            FoodsOnChain[i].foodSprite.color = new Color(1, 1, 1, 0);
                            guest.guestAnimatorManager.playAction(GuestAnimatorManager.PlayerAction.Eat);
                        }
                    }
                }



                // Past the delete point, an uneaten dish goes back to the front of the waiting
                // queue, while an eaten one is destroyed. The i-- keeps the loop from skipping the
                // element that shifted into slot i.
                if (FoodsOnChain[i].transform.localPosition.x <= FoodDeletePosition.transform.localPosition.x - 90) {
                    if (FoodsOnChain[i].foodSprite.color == Color.white) {
                        //回收食物
                        MoveFoodToBeginning(FoodsOnChain[i]);
                        FoodsOnChain.RemoveAt(i);
                        i--;
                    }
                    else {
                        Destroy(FoodsOnChain[i].gameObject);
                        FoodsOnChain.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Only consecutive failed dishes from the front of the list are counted. For example,
            // ten failed dishes followed by a good one give 10 and end the level while the shop is
            // open, but one good dish among the first ten stops the count.
            if (FoodsOnChain.Count >= 10) {
                int count = 0;
                for (int i = 0; i < FoodsOnChain.Count; i++) {
                    if (FoodsOnChain[i].ID != StaticDataManager.failFoodID) {
                        break;
                    }
                    count++;
                }
                if (count >= 10 && isShopOpen) {
                    gameOver();
                }
            }



            //move the chain
            float moveDistance = -Time.deltaTime * chainMoveSpeed;
            for (int i = 0; i < chainList.Count; i++) {
                GameObject tempChain = chainList[i];

                chainList[i].transform.Translate(moveDistance, 0, 0);

                // A segment reaching the left edge is taken out and appended after the rightmost
                // one, chainLength further on, so the list stays ordered left to right. The i--
                // revisits the slot the next segment shifted into.
                if (chainList[i].transform.localPosition.x <= firstChainX) {
                    chainList.Remove(tempChain);
                    GameObject lastChain = chainList[chainList.Count - 1];
                    tempChain.transform.localPosition = lastChain.transform.localPosition + new Vector3(chainLength, 0, 0);
                    chainList.Add(tempChain);
                    i--;
                }
            }
        }
    }
    /// <summary>
    /// 随机得到一个顾客
    /// </summary>
    public void CreateOneGuestWhenStart() {
        int chairIndex = getChairIndex();
        if (chairIndex == -1) {
            return;
        }

        int customerIndex = Random.Range(0, ModelManager.Instance.customerModelList.Count);
        CustomerModel customerModel = ModelManager.Instance.customerModelList[customerIndex];

        Guest guest = GuestManager.createGuest(customerModel.Resource);
        // Patience is the task's base wait time plus the chair bonus read in Start.
        guest.WaitTime = currentTasksMode.WaitTime + WaitTimeChairEffect;

        Transform chairTransform = chairTransformList[chairIndex];
        guest.SetTable(chairTransform.GetComponent<ChairsTable>());
       
        // Parenting the guest to the chair is what marks the chair as occupied for
        // getFreeChairIndexList.
        guest.transform.parent = chairTransform;
        guest.transform.localScale = Vector3.one;
        guest.transform.position = chairTransform.position;
        GuestAnimatorManager animatorManager = guest.GetComponentInChildren<GuestAnimatorManager>();
        animatorManager.playAction(GuestAnimatorManager.PlayerAction.ToWait1);
        guest.isWait = true;
        guest.OnGuestEnter();

        guest.guestState = GuestManager.createGuestState();
        guest.guestState.transform.parent = chairTransform;
        guest.guestState.transform.localScale = Vector3.one;
        guest.guestState.transform.localPosition = new Vector3(0,210,0);
        guest.guestState.gameObject.SetActive(true);

        // The first guest of the level always orders the task's NewNoodle; every later guest uses
        // the parameterless setWantToEatFood.
        if (IsFirstGuestCreated) {
            guest.setWantToEatFood();
        }
        else {
            guest.setWantToEatFood(ModelManager.Instance.tasksModelDictionary[currentTaskID].NewNoodle);
            IsFirstGuestCreated = true;
        }

        guestList.Add(guest);
    }
    /// <summary>
    /// Appends the dish, then swaps it with index 0, so PutFoodOnChain releases it next and the
    /// previous front moves to the end. For example, waiting [A,B] with C returned becomes [C,B,A].
    /// </summary>
    private void MoveFoodToBeginning(ChainFood food) {
        food.transform.localPosition = new Vector3(0, 12, 0);
        FoodsWaitingOn.Add(food);
        ChainFood firstFood = FoodsWaitingOn[0];
        FoodsWaitingOn[0] = FoodsWaitingOn[FoodsWaitingOn.Count - 1];
        FoodsWaitingOn[FoodsWaitingOn.Count - 1] = firstFood;
    }

    private bool IsFirstGuestCreated;

    /// <summary>
    /// Begins spawning, then formats the labels: when a customer or turnover target exists (the
    /// Need flag is 1), the count is shown right-aligned in red beside "/target"; otherwise it is
    /// shown centred without a target.
    /// </summary>
    protected void startGame() {
        Guest.BeginToComeIn();
        randomCreateGuest();
        if (currentTasksMode.CustomerNeed == 1) {
            satisfactionCountLabel.text = satisfactionCount.ToString();
            satisfactionCountLabel.color = Color.red;
            satisfactionCountLabel.alignment = NGUIText.Alignment.Right;
            satisfactionCountLabel.transform.localPosition = new Vector3(158,1,0);
            satisfactionCountTargetLabel.text =  "/" + currentTasksMode.Customer;
            satisfactionCountTargetLabel.alpha = 255;
        }
        else {
            satisfactionCountLabel.text = satisfactionCount.ToString();
            satisfactionCountLabel.transform.localPosition = new Vector3(180, 1, 0);
            satisfactionCountLabel.alignment = NGUIText.Alignment.Center;
            satisfactionCountTargetLabel.alpha = 0;
        }
        if (currentTasksMode.TurnoverNeed == 1)
        {
            MainPageGold.text = taskGold.ToString();
            MainPageGold.color = Color.red;
            MainPageGold.transform.localPosition = new Vector3(-26,2,0);
            MainPageGold.alignment = NGUIText.Alignment.Right;
            ManiPageGoldTarget.text = "/" + currentTasksMode.Turnover;
            ManiPageGoldTarget.alpha = 255;
        }
        else
        {
            MainPageGold.text = taskGold.ToString();
            MainPageGold.transform.localPosition = new Vector3(15, 2, 0);
            MainPageGold.alignment = NGUIText.Alignment.Center;
            ManiPageGoldTarget.alpha = 0;
        }
        // At start the dissatisfaction label shows the task's Bad limit in green, not the current
        // count; the first DissatisfactionCount write replaces it.
        dissatisfactionCountLabel.text = currentTasksMode.Bad.ToString();
        dissatisfactionCountLabel.color = Color.green;
    }
    /// <summary>
    /// 随机创建顾客
    /// </summary>
    public void randomCreateGuest() {
        // The IsInvoking guard stops a second timer from being stacked, and a closed shop
        // schedules nothing.
        if (!IsInvoking("createGuest") && isShopOpen) {
            // Both integer ranges exclude their upper bound. The inner call gives 1 to OrderTime;
            // the outer gives 1 up to one less than that, or exactly 1 when the inner result is 1,
            // so short delays are more likely. For example, with OrderTime 5 an inner 4 gives a
            // delay of 1 to 3 seconds.
            int delayTime = Random.Range(1, Random.Range(1, currentTasksMode.OrderTime + 1));
            Invoke("createGuest", delayTime);
        }
    }
    /// <summary>
    /// 创造一个顾客
    /// </summary>
    protected void createGuest() {
        int chairIndex = getChairIndex();
        if (chairIndex == -1) {
            return;
        }

        int customerIndex = Random.Range(0, ModelManager.Instance.customerModelList.Count);
        CustomerModel customerModel = ModelManager.Instance.customerModelList[customerIndex];

        Guest guest = GuestManager.createGuest(customerModel.Resource);
        guest.WaitTime = currentTasksMode.WaitTime + WaitTimeChairEffect;

        Transform chairTransform = chairTransformList[chairIndex];
        guest.SetTable( chairTransform.GetComponent<ChairsTable>());

        guest.transform.parent = chairTransform;
        guest.transform.localScale = Vector3.one;
        guest.transform.position = chairTransform.position;

        guest.guestState = GuestManager.createGuestState();
        guest.guestState.transform.parent = chairTransform;
        guest.guestState.transform.localScale = Vector3.one;
        guest.guestState.transform.localPosition = new Vector3(0,210,0);
        guest.guestState.gameObject.SetActive(false);

        if (IsFirstGuestCreated) {
            guest.setWantToEatFood();
        }
        else {
            guest.setWantToEatFood(ModelManager.Instance.tasksModelDictionary[currentTaskID].NewNoodle);
            IsFirstGuestCreated = true;
        }

        guestList.Add(guest);

        randomCreateGuest();
    }
    /// <summary>
    /// 随机得到一个空的椅子
    /// </summary>
    /// <returns></returns>
    protected int getChairIndex() {
        int chairIndex = -1;
        List<int> freeChairIndexList = getFreeChairIndexList();
        if (freeChairIndexList.Count != 0) {
            int i = Random.Range(0, freeChairIndexList.Count);
            chairIndex = freeChairIndexList[i];
        }
        return chairIndex;
    }
    public List<int> getFreeChairIndexList() {
        List<int> freeChairIndexList = new List<int>();
        for (int i = 0; i < chairTransformList.Count; i++) {
            if (chairTransformList[i].childCount == 0) {
                freeChairIndexList.Add(i);
            }
        }
        return freeChairIndexList;
    }

    //点击返回按钮
    public void BackToStartPage() {
        SceneSwitchManager.ReturnToMainMenu();
    }

    /// <summary>
    /// Tiers are checked in order and later ones overwrite earlier ones. Below Customer the count
    /// is red with Customer as target; from Customer it is green with Customer2; from Customer2 the
    /// target becomes Customer3. For example, with Customer 5 and Customer2 10, a count of 7 shows
    /// green "7/10".
    /// </summary>
    public int SatisfactionCount {
        get {
            return satisfactionCount;
        }
        set {
            satisfactionCount = value;
            if (currentTasksMode.CustomerNeed == 1)
            {
                if (satisfactionCount < currentTasksMode.Customer) {
                    satisfactionCountLabel.text = satisfactionCount.ToString();
                    satisfactionCountTargetLabel.text = "/" + currentTasksMode.Customer;
                    satisfactionCountLabel.color = Color.red;
                }
                if (satisfactionCount >= currentTasksMode.Customer)
                {
                    satisfactionCountLabel.text = satisfactionCount.ToString();
                    satisfactionCountTargetLabel.text = "/" + currentTasksMode.Customer2; 
                    satisfactionCountLabel.color = Color.green;
                }
                if (satisfactionCount >= currentTasksMode.Customer2)
                {
                    satisfactionCountLabel.text = satisfactionCount.ToString();
                    satisfactionCountTargetLabel.text = "/" + currentTasksMode.Customer3; 
                    satisfactionCountLabel.color = Color.green;
                }
            }
            else{
                satisfactionCountLabel.text = satisfactionCount.ToString();
            }
        }
    }
    /// <summary>
    /// When BadNeed is 0 the label always reads "0" and turns red only if it was already red.
    /// Otherwise it is green below Bad and red at or above it.
    /// </summary>
    public int DissatisfactionCount {
        get {
            return dissatisfactionCount;
        }
        set {
            dissatisfactionCount = value;
            dissatisfactionCountLabel.text = dissatisfactionCount.ToString();
            if (currentTasksMode.BadNeed == 0) {
                dissatisfactionCountLabel.text = "0";
            }

            if (dissatisfactionCount < currentTasksMode.Bad) {
                dissatisfactionCountLabel.color = Color.green;
            }
            else if (currentTasksMode.BadNeed != 0) {
                dissatisfactionCountLabel.color = Color.red;
            }
        }
    }
    /// <summary>
    /// The bar shows the remaining fraction, so 45 of 60 seconds gives 0.75, and the foreground is
    /// hidden at zero. Reaching zero ends the level and stops the repeat.
    /// </summary>
    public void taskTimeCountdown() {
        taskTime -= 1;
        taskTimeLabel.text = taskTime + "";
        taskTimeScrollBar.barSize = (float) taskTime / currentTasksMode.TaskTime;
        if (taskTimeScrollBar.barSize <= 0) {
            TimeBarForeGround.alpha = 0;
        }
        else {
            TimeBarForeGround.alpha = 1;
        }
        if (taskTime <= 0) {
            gameOver();
            CancelInvoke("taskTimeCountdown");
        }
    }

    /// <summary>
    /// Fills only the first transparent slot and does nothing when the board is full.
    /// </summary>
    public void addMaterialToMarkBoard(MaterialModel materialMode) {

        for (int i = 0; i < markBoardMaterialList.Count; i++) {
            MarkBoardMaterial markBoardMaterial = markBoardMaterialList[i];
            if (markBoardMaterial.markBoardMaterialSprite.color == new Color(1, 1, 1, 0)) {
                markBoardMaterial.materialID = materialMode.ID;
                markBoardMaterial.markBoardMaterialSprite.spriteName = "shicai-" + materialMode.ResourcesName;
                markBoardMaterial.markBoardMaterialSprite.color = Color.white;
                markBoardMaterial.markBoardMaterialSprite.MakePixelPerfect();
                break;
            }
        }
    }

    public void setCurrentGold(int gold) {
        currentGold = gold;
        currentGoldLabel.text = currentGold + "/" + currentTasksMode.Turnover;
    }

    /// <summary>
    /// Raises both currentGold and, through TaskGold, the level's turnover. SubCurrentGold lowers
    /// only the turnover.
    /// </summary>
    public void AddCurrentGold(int gold) {
        currentGold += gold;
        currentGoldLabel.text = currentGold + "/" + currentTasksMode.Turnover;
        PlusOrSub = 1;
        TaskGold = gold;
    }

    public void SubCurrentGold(int gold) {
        PlusOrSub = 0;
        TaskGold = gold;
    }

    /// <summary>
    /// The assigned value is a change, not a new total, and PlusOrSub gives its sign. For example,
    /// with taskGold 30, AddCurrentGold(20) makes it 50. The label tiers work like
    /// SatisfactionCount, using Turnover, Turnover2 and Turnover3.
    /// </summary>
    public int TaskGold {
        get {
            return taskGold;
        }
        set {
            if (PlusOrSub == 1) {
                taskGold+=value;
            }
            else {
                taskGold -= value;
            }
            float barSize = (float) taskGold / currentTasksMode.Turnover;
            if (currentTasksMode.TurnoverNeed == 1) {
                if (taskGold < currentTasksMode.Turnover) {
                    MainPageGold.text = taskGold.ToString();
                    ManiPageGoldTarget.text = "/" + currentTasksMode.Turnover;
                    MainPageGold.color = Color.red;
                }
                if (taskGold >= currentTasksMode.Turnover)
                {
                    MainPageGold.text = taskGold.ToString();
                    ManiPageGoldTarget.text = "/" + currentTasksMode.Turnover2;
                    MainPageGold.color = Color.green;
                }
                if (taskGold >= currentTasksMode.Turnover2)
                {
                    MainPageGold.text = taskGold.ToString();
                    ManiPageGoldTarget.text = "/" + currentTasksMode.Turnover3;
                    MainPageGold.color = Color.green;
                }
            }
            else
            {
                MainPageGold.text = taskGold.ToString();
            }
            taskGoldScrollBar.barSize =barSize;
        }
    }

    public int getMarkBoardFreeCount() {
        int count = 0;
        for (int i = 0; i < markBoardMaterialList.Count; i++) {
            MarkBoardMaterial markBoardMaterial = markBoardMaterialList[i];
            if (markBoardMaterial.markBoardMaterialSprite.color == new Color(1, 1, 1, 0)) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Refuses when the waiting and moving dishes already reach MaxFoodCount (9), while a dish is
    /// cooking, or when the board is empty. Otherwise it clears the board, cooks one dish from the
    /// taken IDs, and locks the button for CookingTimeLength.
    /// </summary>
    public void markFoodButtonClick() {
        //制作按钮
        Debug.Log(FoodsOnChain.Count.ToString() + FoodsWaitingOn.Count.ToString() + MaxFoodCount.ToString());

        if ((FoodsOnChain.Count + FoodsWaitingOn.Count) >= MaxFoodCount) {
            ShowMessageBox.Instance.SimpleMessage(Localization.Get("传送带已经满啦！"));
            return;
        }

        if (isMarking || getMarkBoardFreeCount() == markBoardMaterialList.Count) {
            return;
        }

        isMarking = true;
        markButton.isEnabled = !isMarking;
        burdeningBoxManager.setEnabled(!isMarking);
        markBoardMaterialIDList.Clear();

        for (int i = 0; i < markBoardMaterialList.Count; i++) {
            MarkBoardMaterial markBoardMaterial = markBoardMaterialList[i];
            if (markBoardMaterial.markBoardMaterialSprite.color != new Color(1, 1, 1, 0)) {
                // Slots are emptied by colour only; materialID keeps its old value until the slot
                // is refilled.
                markBoardMaterial.markBoardMaterialSprite.color = new Color(1, 1, 1, 0);
                markBoardMaterialIDList.Add(markBoardMaterial.materialID);
            }
        }

        // Sorting makes placement order irrelevant. Placing 12 then 3 builds "3|12", which matches
        // only a recipe whose MaterialsID is written in the same ascending order.
        markBoardMaterialIDList.Sort();
        markFood();
        Invoke("markFoodCountdown", CookingTimeLength);
    }

    /// <summary>
    /// Caps how many dishes can exist at once and divides RunTime into the release interval.
    /// </summary>
    private float MaxFoodCount = 9;
    private List<ChainFood> FoodsWaitingOn = new List<ChainFood>();
    private List<ChainFood> FoodsOnChain = new List<ChainFood>();
    protected List<NoodleModel> canMarkFoodList = new List<NoodleModel>();

    /// <summary>
    /// Joins the sorted IDs with "|" and looks for an exact MaterialsID match. A single ingredient
    /// gives just its ID, and no match yields the failFoodID dish.
    /// </summary>
    private void markFood() {
        string materialsString = string.Empty;
        for (int i = 0; i < markBoardMaterialIDList.Count; i++) {
            materialsString += markBoardMaterialIDList[i];

            if (i != (markBoardMaterialIDList.Count - 1)) {
                materialsString += "|";
            }
        }

        NoodleModel tempNoodle = null;
        for (int i = 0; i < ModelManager.Instance.noodleModelList.Count; i++) {
            NoodleModel noodleModel = ModelManager.Instance.noodleModelList[i];

            if (materialsString == noodleModel.MaterialsID) {
                tempNoodle = noodleModel;
                break;
            }
        }

        if (tempNoodle == null) {
            tempNoodle = ModelManager.Instance.noodleModelDictionary[StaticDataManager.failFoodID];
        }
        FillFood(tempNoodle);
    }

    /// <summary>
    /// Cleared by gameOver. A closed shop spawns no guests, skips the jam check and makes
    /// RemoveGuest start the closing sequence.
    /// </summary>
    private bool isShopOpen = true;
    private void markFoodCountdown() {
        isMarking = false;
        markButton.isEnabled = !isMarking;
        burdeningBoxManager.setEnabled(!isMarking);
    }

    /// <summary>
    /// The new dish is white to mark it uneaten. ID is stored separately from noodleMode so the jam
    /// check can still read it after eating clears the model.
    /// </summary>
    private void FillFood(NoodleModel noodleMode) {
        GameObject insGameObject = GameTools.createPrefab(FoodOnChainPrefab, FoodCreatePosition.transform, new Vector3(0, 12, 0));

        ChainFood food = insGameObject.GetComponent<ChainFood>();
        food.noodleMode = noodleMode;
        food.foodSprite.color = Color.white;
        food.foodSprite.spriteName = noodleMode.ResourcesName;
        food.foodSprite.MakePixelPerfect();

        food.ID = noodleMode.ID;
        FoodsWaitingOn.Add(food);

    }
    /// <summary>
    /// Releases the front of the waiting queue, which MoveFoodToBeginning may have refilled with a
    /// returned dish.
    /// </summary>
    private void PutFoodOnChain() {
        if (FoodsWaitingOn.Count > 0) {
            FoodsOnChain.Add(FoodsWaitingOn[0]);
            FoodsWaitingOn.RemoveAt(0);
        }
    }

    public void deleteMaterialFormMarkBoard() {
        for (int i = 0; i < markBoardMaterialList.Count; i++) {
            MarkBoardMaterial markBoardMaterial = markBoardMaterialList[i];
            if (markBoardMaterial.markBoardMaterialSprite.color != new Color(1, 1, 1, 0)) {
                markBoardMaterial.markBoardMaterialSprite.color = new Color(1, 1, 1, 0);
                markBoardMaterial.materialID = 0; //清零
            }
        }
    }

    /// <summary>
    /// Needs an active cake and at least one guest. It targets the guest with the smallest
    /// currentWaitTime (the first on ties), flies a copy of the first active cake above that
    /// guest's chair, and hides the real cake, so one click uses one cake.
    /// </summary>
    public void cakeClick() {
        int activeCakeCount = 0;
        foreach (var item in cakeList) {
            if (item.gameObject.activeInHierarchy) {
                activeCakeCount++;
            }
        }
        if (activeCakeCount == 0) {
            return;
        }

        Guest leastPatientGuest = null;
        if (guestList.Count == 0) {
            return;
        }
        int leastPatience = int.MaxValue;
        for (int i = 0; i < guestList.Count; i++) {
            Guest guest = guestList[i];
            if (guest.currentWaitTime < leastPatience) {
                leastPatience = guest.currentWaitTime;
                leastPatientGuest = guest;
            }
        }

        for (int i = 0; i < cakeList.Count; i++)
        {
            Transform cake = cakeList[i];
            if (cake.gameObject.activeSelf)
            {
                GameObject _cakeFly = Instantiate(cakeList[i].gameObject) as GameObject;
                _cakeFly.SetActive(true);
                _cakeFly.transform.parent = RootDown.transform;
                Debug.Log(_cakeFly.transform.position);
                _cakeFly.transform.localScale = new Vector3(1, 1, 1);
                TweenPosition twp = _cakeFly.AddComponent<TweenPosition>();
                twp.from = new Vector3(-272 + (i-1)*50, -112, 0);
                twp.to = new Vector3(leastPatientGuest.transform.parent.transform.localPosition.x, leastPatientGuest.transform.parent.transform.localPosition.y + 165, 0);
                twp.duration = 0.8f;
                twp.method = UITweener.Method.EaseInOut;
                twp.AddOnFinished(() =>
                {
                    Destroy(_cakeFly);
                    // The guest may be destroyed during the 0.8 second flight, in which case the
                    // check skips the patience bonus.
                    if (leastPatientGuest != null)
                    {
                        // Adds the cake's Value as a percentage of WaitTime, capped at WaitTime.
                        // For example, with WaitTime 60 and Value "50", a guest at 40 gets 30 more
                        // and is capped at 60.
                        leastPatientGuest.currentWaitTime += (int)(currentTasksMode.WaitTime * (float.Parse(SaveDataManager.Instance.currentFurnitureDictionary[(int)StaticDataManager.FurnitureType.Cake].Value)) / 100);
                        if (leastPatientGuest.currentWaitTime > currentTasksMode.WaitTime)
                        {
                            leastPatientGuest.currentWaitTime = currentTasksMode.WaitTime;
                        }
                        leastPatientGuest.setGuestPatience();
                    }
                });
                twp.PlayForward();
                cakeList[i].gameObject.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void pauseGame() {
        Time.timeScale = 0;
    }

    /// <summary>
    /// 返回游戏
    /// </summary>
    public void returnGame() {
        if (GameObject.Find("GuideComponent(Clone)") != null)
        {
            if (GameObject.Find("GuideComponent(Clone)").GetComponentInChildren<UIPanel>() == null)
            {
                Time.timeScale = 1;
            }
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// 点击打开设置面板
    /// </summary>
    public void pauseButtonClick() {
        pauseGame();
        settingPanel.SetActive(!settingPanel.activeSelf);
        MusicCollection.Instance.bgAudioSource.Stop();
    }
    //打开电话Panel
    public void phoneClick() {
        phoneBuyGoodPanel.payGold = 0;
        phoneBuyGoodPanel.gameObject.SetActive(!phoneBuyGoodPanel.gameObject.activeSelf);
        phoneBuyGoodPanel.initGoodGrid();

    }

    /// <summary>
    /// Order matters here: the shop is closed first, so OnCloseShop and later RemoveGuest calls can
    /// finish the sequence, and the countdown and pending spawn are cancelled so no new guests
    /// arrive.
    /// </summary>
    public void gameOver() {

        isShopOpen = false;
        CancelInvoke("taskTimeCountdown");
        if (IsInvoking("createGuest")) {
            CancelInvoke("createGuest");
        }
        OnCloseShop();


       
        if (GameOverEvent != null) {
            GameOverEvent.Invoke(this);
        }
    }

    public void ShowResult() {
        if (ShowResultEvent != null) {
            ShowResultEvent.Invoke(this);
        }
    }
    /// <summary>
    /// 打开菜谱面板
    /// </summary>
    public void cookbookClick() {
        cookbookPanel.startIndex = 1;
        cookbookPanel.gameObject.SetActive(true);
    }

    //打开商店面板
    public void OpenShopPanel() {
        ShopPanel.SetActive(true);
    }
    //关闭商店面板
    public void CloseShopPanel() {
        ShopPanel.SetActive(false);
    }
    //卷闸门向下滚动
    public void RollDownDoor() {
        EventDelegate onFinish = new EventDelegate();
        onFinish.oneShot = true;
        onFinish.Set(this,"RollDownFinish");
        RollUpDoor.GetComponent<TweenPosition>().AddOnFinished(onFinish);
        RollUpDoor.GetComponent<TweenPosition>().PlayReverse();
    }

    public void RollDownFinish() {
        Debug.Log("gameOver");
        RollUpDoor.GetComponent<TweenPosition>().onFinished.Clear();
        ShowResult();
    }
    /// <summary>
    /// 关闭开启背景音乐
    /// </summary>
    public void OnBgMusicClick() {
        // Switches between 1 and 0 and starts or stops the background source; any other stored
        // value is left unchanged.
        switch (SaveDataManager.IfPlayBgMusic) {
            case 1:
                SaveDataManager.IfPlayBgMusic = 0;
                MusicCollection.Instance.bgAudioSource.Stop();
                break;
            case 0:
                SaveDataManager.IfPlayBgMusic = 1;
                MusicCollection.Instance.bgAudioSource.Play();
                break;
            default:
                break;
        }
    }
    //关闭开启音效
    public void OnMusicEffectClick() {

        if (SaveDataManager.IfPlayAudioEffect == 1) {
            SaveDataManager.IfPlayAudioEffect = 0;
        }
        else {
            SaveDataManager.IfPlayAudioEffect = 1;
        }

    }
    //关闭评论提示按钮方法
    public void CloseCommentPanel() {
        CommentPanel.SetActive(false);
    }
    //开启评论提示按钮方法
    public void OpenCommentPanel() {
        // A counter of -1 marks the reward as already claimed. From 5 upward the panel opens once
        // and the counter restarts at 0.
        if (SaveDataManager.NumToRecordComment != -1 && SaveDataManager.NumToRecordComment >= 5) {

            CommentPanel.SetActive(true);
            SaveDataManager.NumToRecordComment = 0;

        }


    }

    //确认评论按钮方法
    public void CommentedAward() {

        // Grants 1000 gold and sets the counter to -1, so OpenCommentPanel never shows the panel
        // again.
        IOSPay.OpenEvaluation();
        CommentPanel.SetActive(false);
        Debug.Log("奖励之前" + SaveDataManager.Gold + SaveDataManager.NumToRecordComment);
        SaveDataManager.Gold = SaveDataManager.Gold + 1000;
        SaveDataManager.NumToRecordComment =-1;
        ShowMessageBox.Instance.ConfirmMessage(Localization.Get("您已获得评论奖励1000金币~"),1);
        ShowMessageBox.Instance.MessageOnSure += ShowMessageBox.Instance.CloseComfirmBox;

        Debug.Log("奖励之后" + SaveDataManager.Gold + SaveDataManager.NumToRecordComment);
    }
    //蛋糕购买入口
    public void CakePromoteEntrance() {
        CakeShortMailPromote();
    }

    #region 购买
    int _IdOfItemToBuy;//要购买的物品的ID,购买成功后将ID存到存档里
    /// <summary>
    /// Also sets TypeOfItemToBuy when the ID is in the shop table; an unknown ID keeps the previous
    /// type.
    /// </summary>
    public int IdOfItemToBuy
    {
        get { return _IdOfItemToBuy; }
        set
        {
            _IdOfItemToBuy = value;
            //根据IdOfItemToBuy给TypeOfItemToBuy赋值
            if (ModelManager.Instance.shopitemModelDictionary.ContainsKey(IdOfItemToBuy))
            {
                ShopitemModel tempModel = ModelManager.Instance.shopitemModelDictionary[IdOfItemToBuy];
                TypeOfItemToBuy = tempModel.FurnitureType;
                Debug.Log("TypeOfItemToBuy: " + TypeOfItemToBuy);
            }
            Debug.Log("IdOfItemToBuy: " + IdOfItemToBuy);
        }
    }
    public int TypeOfItemToBuy;//要购买的物品类型,购买成功后根据种类选择应用到场景中

    //首充触发的各种面板方法
    public GameObject FirstRechargeBox;
    public void CloseOpenFirstRechargeBox()//关闭开启首充面板
    {
        FirstRechargeBox.SetActive(!FirstRechargeBox.activeInHierarchy);
    }
    public GameObject FirstRechargeExitTip;
    public void CloseOpenFirstRechargeExitTip()//关闭开启退出首充提示
    {
        FirstRechargeExitTip.SetActive(!FirstRechargeExitTip.activeInHierarchy);
    }
    public void GoOnGame()//退出首充提示后继续游戏
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// 首充按钮
    /// </summary>
    public void FirstBuy()
    {
        // Uses the first shop item with Leave 1 and FurnitureType 3, or an empty model if none
        // exists. Each platform reads a different buy ID field: HE goes through Billing with a
        // named result callback, and the others register ShortMailSucceedCallBack before ordering.
        ShopitemModel tempFinalPayModel = new ShopitemModel();
        foreach (var item in ModelManager.Instance.shopitemModelList)
        {
            if (item.Leave == 1 && item.FurnitureType == 3)
            {
                tempFinalPayModel = item;
                break;
            }
        }
        if (AndroidManager.PF == AndroidPF.HE)
        {
            Debug.Log("HE-Buy" + 1008 + "招财猫1");
            Billing(tempFinalPayModel.BuyID, base.gameObject.name, "OnBillingResult", tempFinalPayModel.ID, StaticDataManager.FurnitureType.Cat);
        }
        else if (AndroidManager.PF == AndroidPF.MM)
        {
            Debug.Log(tempFinalPayModel.BuyID2 + "测试计费点代码" + base.gameObject.name);
            AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
            AndroidManager.Order(tempFinalPayModel.BuyID2, 1);
            IdOfItemToBuy = tempFinalPayModel.ID;
        }
        else if (AndroidManager.PF == AndroidPF.WO)
        {
            Debug.Log(tempFinalPayModel.BuyID3 + "计费点代码");
            AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
            AndroidManager.Order(tempFinalPayModel.BuyID3, 1);
            IdOfItemToBuy = tempFinalPayModel.ID;
        }
        else if (AndroidManager.PF == AndroidPF.DX)
        {
            Debug.Log(tempFinalPayModel.BuyID4 + "计费点代码");
            AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
            AndroidManager.Order(tempFinalPayModel.BuyID4, 1);
            IdOfItemToBuy = tempFinalPayModel.ID;
        }
    }

    public GameObject ShortMailRechargeBox;//购买短信触发面板
    public GameObject ShortMailConfirmCancel;//点击确认取消短信购买面板
    public UILabel ItemDescribe;//所购物品的名字（描述）
    public UISprite ItemIcon;//所购物品的图标
    
    public UILabel ConfirmCancelText;//点击取消提示短信购买面板中的  取消描述  提醒

    /// <summary>
    /// Opens the box and shows the item, then rebuilds both delegate chains so handlers from an
    /// earlier item cannot fire. The parameters are captured by the closures, so each button press
    /// uses this call's item.
    /// </summary>
    public void ShortMailBuyInGame(string _describe, string _iconName, string _index, int _IdOfItemToBuy, StaticDataManager.FurnitureType _type, string _cancelText)
    {
        OpenCloseShortMailRechargeBox();
        ItemDescribe.text = _describe;
        ItemIcon.spriteName = _iconName;
        ItemIcon.MakePixelPerfect();
        PromoteSureEvent = null;
        PromoteCancelEvent = null;//清空
        PromoteSureEvent += delegate
        {
            if (AndroidManager.PF == AndroidPF.HE)
            {
                Billing(_index, base.gameObject.name, "OnBillingResult", _IdOfItemToBuy, _type);
            }
            else if (AndroidManager.PF == AndroidPF.MM)
            {
                Debug.Log(_index + "计费点代码" + base.gameObject.name);
                AndroidManager.BuyOnSuc = Instance.ShortMailSucceedCallBack;
                AndroidManager.Order(_index, 1);
                Instance.IdOfItemToBuy = _IdOfItemToBuy;
            }
            else if (AndroidManager.PF == AndroidPF.WO)
            {
                Debug.Log(_index + "计费点代码");
                AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
                AndroidManager.Order(_index, 1);
                IdOfItemToBuy = _IdOfItemToBuy;
            }
            else if (AndroidManager.PF == AndroidPF.DX)
            {
                Debug.Log(_index + "计费点代码");
                AndroidManager.BuyOnSuc = ShortMailSucceedCallBack;
                AndroidManager.Order(_index, 1);
                IdOfItemToBuy = _IdOfItemToBuy;
            }
        };
        // After billing starts, confirming toggles the purchase box closed; cancelling closes it,
        // toggles the cancel-confirmation panel and sets its text.
        PromoteSureEvent += OpenCloseShortMailRechargeBox;
        PromoteCancelEvent += OpenCloseShortMailRechargeBox;
        PromoteCancelEvent += OpenCloseShortMailConfirmCancel;
        PromoteCancelEvent += delegate
        {
            ConfirmCancelText.text = _cancelText;
        };//由于哪个物品按了购买提示还会触发此方法  所以  此种提示文字只能写在委托中
    }
    /// <summary>
    /// 开启关闭短信购买面板
    /// </summary>
    public void OpenCloseShortMailRechargeBox()
    {
        ShortMailRechargeBox.SetActive(!ShortMailRechargeBox.activeInHierarchy);
    }
    /// <summary>
    /// 开启关闭点击购买取消面板
    /// </summary>
    public void OpenCloseShortMailConfirmCancel()
    {
        ShortMailConfirmCancel.SetActive(!ShortMailConfirmCancel.activeInHierarchy);
    }
    /// <summary>
    /// 点击短信购买的确认事件方法
    /// </summary>
    public void ExcuteShortMailBuy()
    {
        // Runs whatever ShortMailBuyInGame last set; it logs an error if that method was never
        // called.
        if (PromoteSureEvent != null)
        {
            PromoteSureEvent();
        }
        else
        {
            Debug.LogError("PromoteSureEvent is null");
        }
    }
    /// <summary>
    /// 点击短信购买的取消事件方法
    /// </summary>
    public void ExcuteShortMailCancel()
    {
        if (PromoteCancelEvent != null)
        {
            PromoteCancelEvent();
        }
    }
    /// <summary>
    /// 由于点击购买按钮leftbuy的点击事件执行OpenCloseShortMailRechargeBox方法之后又执行ShortMailBuyInGame方法则原先购买按钮附带的
    /// 单次购买委托事件就没有被置空所以要对包含ConfirmCancelTip()方法点击购买（leftbuy）的委托事件做单独的置空处理
    /// </summary>
    /// <param name="_text"></param>
    public void ConfirmCancelTip(string _text)
    {
        ConfirmCancelText.text = _text;
    }
    /// <summary>
    /// DoBilling runs only when GetActivateFlag returns false for this index, but the item ID is
    /// recorded in both cases for the success callback.
    /// </summary>
    public void Billing(string index, string gameObject, string onBillingResult, int _IdOfItemToBuy, StaticDataManager.FurnitureType _type)
    {
        if (!CmBillingAndroid.Instance.GetActivateFlag(index))
        {
            CmBillingAndroid.Instance.DoBilling(true, false, index, string.Empty, gameObject, onBillingResult);
        }
        IdOfItemToBuy = _IdOfItemToBuy;
    }

    /// <summary>
    /// Receives the result through the method name passed to Billing and restores time first. The
    /// second "|" field decides the outcome: "1" succeeds, "2" fails, and any other value does
    /// nothing; a result without a "|" makes the index lookup throw.
    /// </summary>
    private void OnBillingResult(string result)
    {
       Time.timeScale = 1;
        UnityEngine.Debug.Log("计费结果BillingResult=" + result);
        string[] array = result.Split(new char[] { '|' });
        if (array[1] == "1")
        {
            ShortMailSucceedCallBack();
        }
        if (array[1] == "2")
        {
            ShortMailFailCallBack();
        }
    }
    /// <summary>
    /// Uses the item chosen by the last IdOfItemToBuy assignment: it places the item in the saved
    /// furniture slot for TypeOfItemToBuy, reports name and cost to SDKManager, and saves.
    /// </summary>
    public void ShortMailSucceedCallBack()
    {
        Debug.Log("支付成功~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        ShowMessageBox.Instance.SimpleMessage(Localization.Get("购买成功\n已应用到场景！"));
        ShopitemModel tempModel = ModelManager.Instance.shopitemModelDictionary[IdOfItemToBuy];
        SaveDataManager.Instance.currentFurnitureDictionary[TypeOfItemToBuy] = tempModel;
        SDKManager.BuyInfo(tempModel.Name, 1, tempModel.Cost);
        SDKManager.PayInfo(tempModel.Cost, tempModel.Cost);
        SaveDataManager.Instance.saveCurrentFurniture();
    }
    public void ShortMailFailCallBack()
    {
        ShowMessageBox.Instance.SimpleMessage(Localization.Get("购买失败！"));
    }
    /// <summary>
    /// Freezes gameplay; returnGame or GoOnGame sets the time scale back to 1.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0f;
    }
    #endregion

    public void CakeShortMailPromote()
    {
    }

    /// <summary>
    /// 更多游戏方法
    /// </summary>
    public void MoreGame()
    {
        AndroidManager.MoreGame();
    }
}
