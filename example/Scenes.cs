// What Unity would load from the scene and prefab files: the named objects, their components,
// their wired fields and the buttons' onClick wiring. Only what the game's scripts read.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Only the factories are registered here. Program loads Entrance after this returns, so the
    /// prefabs registered below exist by the time any scene builder asks Resources for them.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Entrance", Entrance);
        Engine.RegisterScene("Game", Game);
        RegisterPrefabs();
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the new object's local position at zero under its parent instead
            // of preserving a world position.
            go.transform.SetParent(parent.transform, false);
            // The layer is copied only at creation, so a child takes whatever layer its parent has
            // at that moment.
            go.layer = parent.layer;
        }
        // Deactivating after parenting leaves the object in place in the tree but hidden. Children
        // added under it later stay active themselves yet are hidden along with it.
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Every component helper goes through Obj, so each component gets a fresh object of its own.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component =>
        Obj(name, parent, active).AddComponent<T>();

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Add<UILabel>(name, parent);
        // With the default empty text, the label prints nothing in show until a script sets it.
        label.text = text;
        return label;
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName, bool active = true)
    {
        UISprite sprite = Add<UISprite>(name, parent, active);
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>A sprite with a collider and a UIButton whose onClick runs target's method.</summary>
    static UIButton Button(string name, GameObject parent, string spriteName, MonoBehaviour target, string method, bool active = true)
    {
        UISprite sprite = Sprite(name, parent, spriteName, active);
        // The collider makes the object tappable, and it is also what the send command checks
        // before delivering a message.
        sprite.gameObject.AddComponent<BoxCollider>();
        UIButton button = sprite.gameObject.AddComponent<UIButton>();
        // Setting normalSprite to the drawn sprite makes the button's idle look the same image.
        button.normalSprite = spriteName;
        // With a null target no handler is added, and callers add their own delegate, as the cake,
        // menu and lock buttons do.
        if (target != null) button.onClick.Add(new EventDelegate(target, method));
        return button;
    }

    static GameObject UIRootObject()
    {
        GameObject root = Obj("UIRoot", null);
        // The layer is set to 8 before any child exists, so Obj copies layer 8 down through the
        // whole UI tree. Objects made without a parent, such as the Game camera, keep the default
        // layer.
        root.layer = 8;
        root.AddComponent<UIRoot>();
        return root;
    }

    /// <summary>
    /// Both scenes end with this call, so each one gets its own music, order manager and message
    /// box objects.
    /// </summary>
    static void MusicAndMessages(GameObject root)
    {
        Add<MusicCollection>("MusicCollection", root);
        Add<MMOrderManager>("MMOrderManager", root);

        ShowMessageBox box = Add<ShowMessageBox>("ShowMessageBox", root);
        box.SimpleMessageBox = Obj("SimpleMessageBox", box.gameObject, false);
        box.SimpleMessageBox.AddComponent<UIPanel>();
        // The simple box starts inactive with both tweens disabled. Once enabled, the fade takes
        // alpha to 0 over 2 seconds and then calls CloseSimpleBox.
        box.SimpleMessageBox.AddComponent<TweenScale>().enabled = false;
        TweenAlpha fade = box.SimpleMessageBox.AddComponent<TweenAlpha>();
        fade.enabled = false;
        fade.to = 0;
        fade.duration = 2;
        fade.onFinished.Add(new EventDelegate(box, "CloseSimpleBox"));
        box.SimpleMessageLabel = Label("SimpleMessageLabel", box.SimpleMessageBox);

        box.ConfirmMessageBox = Obj("ConfirmMessageBox", box.gameObject, false);
        box.ConfirmMessageLabel = Label("ConfirmMessageLabel", box.ConfirmMessageBox);
        // The sure and cancel buttons both call methods on ShowMessageBox: ExcuteConfirmMessage
        // and CloseComfirmBox.
        box.ConfirmSureBtn = Button("ConfirmSureBtn", box.ConfirmMessageBox, "queding", box, "ExcuteConfirmMessage").gameObject;
        box.ConfirmCancelBtn = Button("ConfirmCancelBtn", box.ConfirmMessageBox, "quxiao", box, "CloseComfirmBox").gameObject;
        box.MessageBoxImg = Obj("MessageBoxImg", box.gameObject, false);
        box.FoodBoxMessage = Obj("FoodBoxMessage", box.gameObject, false);
        box.RechargeWaitingBox = Sprite("RechargeWaitingBox", box.gameObject, "chongzhi-dengdai", false).gameObject;

        // A null target makes the buy button call the panel's own ClickConfirmBuy.
        ConfirmBuyPanel confirm = ConfirmBuyPanelObject("ConfirmBuyPanel", box.gameObject, null, "ClickConfirmBuy");
        box.ConfirmBuyPanel = confirm.gameObject;
    }

    /// <summary>The confirm button runs target's method, or the panel's own when target is null.</summary>
    static ConfirmBuyPanel ConfirmBuyPanelObject(string name, GameObject parent, MonoBehaviour target, string method)
    {
        ConfirmBuyPanel confirm = Add<ConfirmBuyPanel>(name, parent, false);
        // If a target is given it takes the buy call; otherwise the panel itself does. The close
        // button always goes to the panel's Close.
        confirm.ConfirmBuyBtn = Button(name + "Btn", confirm.gameObject, "goumai", target ?? confirm, method);
        Button("CloseConfirmBuy", confirm.gameObject, "guanbi", confirm, "Close");
        confirm.ItemIcon = Sprite("ItemIcon", confirm.gameObject, "");
        confirm.ItemDescribe = Label("ItemDescribe", confirm.gameObject);
        confirm.ItemPrice = Label("ItemPrice", confirm.gameObject);
        confirm.MoneyIcon = Sprite("MoneyIcon", confirm.gameObject, "RMB");
        return confirm;
    }

    static SettingPanel SettingPanelObject(GameObject parent)
    {
        SettingPanel panel = Add<SettingPanel>("SettingPanel", parent, false);
        Sprite("SettingBg", panel.gameObject, "shezhi");
        // Each sound pair has two buttons wired to one handler, so the same method runs whichever
        // button of the pair is tapped.
        panel.soundOnButton = Button("soundOnButton", panel.gameObject, "yinyue-kai", panel, "soundOnOffButtonClick").gameObject;
        panel.soundOffButton = Button("soundOffButton", panel.gameObject, "yinyue-guan", panel, "soundOnOffButtonClick").gameObject;
        panel.soundEffectOnButton = Button("soundEffectOnButton", panel.gameObject, "yinxiao-kai", panel, "soundEffectOnOffButtonClick").gameObject;
        panel.soundEffectOffButton = Button("soundEffectOffButton", panel.gameObject, "yinxiao-guan", panel, "soundEffectOnOffButtonClick").gameObject;
        Button("SettingCloseBtn", panel.gameObject, "guanbi", panel, "closeButtonClick");
        return panel;
    }

    static void Entrance()
    {
        GameObject root = UIRootObject();
        EntranceController menu = Add<EntranceController>("EntranceController", root);
        Sprite("Background", root, "zhujiemian");
        Button("EnterBtn", root, "kaishi", menu, "OnClickEnter");
        Button("SelectBtn", root, "xuanguan", menu, "OnClickSelect");
        Button("HelpBtn", root, "bangzhu", menu, "OpenHelp");
        Button("SettingBtn", root, "shezhi-anniu", menu, "OpenSetting");
        Button("MoreGameBtn", root, "gengduo", menu, "MoreGame");
        menu.ShopIcon = Button("ShopIcon", root, "shangdian", menu, "OnClickShop").gameObject;
        menu.FakeShopIcon = Sprite("FakeShopIcon", root, "shangdian", false).gameObject;
        menu.shareBtn = Button("shareBtn", root, "fenxiang", menu, "Share").gameObject;
        menu.shareIcon = Sprite("shareIcon", menu.shareBtn, "fenxiang-tubiao");
        // AboutBtn starts inactive, unlike the other menu buttons.
        menu.AboutBtn = Button("AboutBtn", root, "guanyu", menu, "OcAbout", false).gameObject;
        menu.About = Sprite("About", root, "guanyu-neirong", false).gameObject;

        menu.HelpPanel = Sprite("HelpPanel", root, "bangzhu-neirong", false).gameObject;
        Button("HelpCloseBtn", menu.HelpPanel, "guanbi", menu, "CloseHelp");
        menu.SettingPanel = SettingPanelObject(root).gameObject;
        menu.SelectTaskObject = SelectTaskObject(root, menu);
        menu.ShopPanel = ShopPanelObject(root, menu);

        menu.FouthTaskShopGuide = Sprite("FouthTaskShopGuide", root, "yindao-shangdian", false).gameObject;
        // The fourth-task guide is three inactive overlays, and each one's button calls the next
        // step on the EntranceController, from FouthGuideFlowOne to FouthGuideFlowThree.
        Button("FouthGuideShopBtn", menu.FouthTaskShopGuide, "shangdian", menu, "FouthGuideFlowOne");
        menu.FouthTaskShopGuide2 = Sprite("FouthTaskShopGuide2", root, "yindao-yizi", false).gameObject;
        menu.FirsrChair = ShopItem("FirsrChair", menu.FouthTaskShopGuide2, menu, "FouthGuideFlowTwo");
        // ItemOrRecharge is set to 1 on this guide item only.
        menu.FirsrChair.ItemOrRecharge = 1;
        menu.FouthTaskShopGuide3 = Sprite("FouthTaskShopGuide3", root, "yindao-goumai", false).gameObject;
        Sprite("FouthGuideMask", menu.FouthTaskShopGuide3, "zhezhao");
        // The guide's confirm panel is switched active at once, but it stays hidden while its
        // parent FouthTaskShopGuide3 is inactive.
        ConfirmBuyPanelObject("FouthGuideConfirm", menu.FouthTaskShopGuide3, menu, "FouthGuideFlowThree").gameObject.SetActive(true);

        // The splash page starts active, and its close button runs FinishSplash.
        menu.splashPage = Sprite("splashPage", root, "splash").gameObject;
        menu.SplashPic = Add<UITexture>("SplashPic", menu.splashPage);
        Button("SplashCloseBtn", menu.splashPage, "guanbi", menu, "FinishSplash");

        MusicAndMessages(root);
    }

    static GameObject SelectTaskObject(GameObject root, EntranceController menu)
    {
        // The select object starts active. The scroll view's object carries the UIPanel and the
        // centring component together.
        SelectTaskController select = Add<SelectTaskController>("SelectTaskObject", root);
        select.ScrollView = Add<UIScrollView>("ScrollView", select.gameObject);
        select.ScrollView.gameObject.AddComponent<UIPanel>();
        select.CenterOn = select.ScrollView.gameObject.AddComponent<UICenterOnChild>();
        select.TaskPageFlages = Add<TaskPageFlageAction>("TaskPageFlages", select.gameObject);
        // Resources.Load returns a plain object, which is cast here to GameObject. The
        // TaskPageFlage factory it builds from is registered in RegisterPrefabs.
        select.TaskPageFlages.Flage = (GameObject)Resources.Load("TaskPageFlage");
        Button("SelectCloseBtn", select.gameObject, "guanbi", menu, "OnCloseSelectTask");
        return select.gameObject;
    }

    /// <summary>A shop item: title, level, price, icon and the rest; a tap runs target's method.</summary>
    static ShopItemAction ShopItem(string name, GameObject parent, MonoBehaviour target, string method)
    {
        ShopItemAction item = Add<ShopItemAction>(name, parent);
        // The item's root carries its own background sprite, collider and button, so the whole
        // item is the tap target.
        item.gameObject.AddComponent<UISprite>().spriteName = "shangdian-ban";
        item.ItemCollider = item.gameObject.AddComponent<BoxCollider>();
        // With a null target, as in the ShopItemPre and CashItemPre prefabs, a tap runs the item's
        // own method, which there is OpenConfirmBuyPanel.
        item.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(target ?? item, method));
        item.ItemTitle = Label("ItemTitle", item.gameObject);
        item.Level = Label("Level", item.gameObject);
        item.Price = Label("Price", item.gameObject);
        item.ItemIcon = Sprite("ItemIcon", item.gameObject, "");
        item.DiscountBg = Sprite("DiscountBg", item.gameObject, "zhekou", false).gameObject;
        item.Arrow = Sprite("Arrow", item.gameObject, "jiantou-shengji");
        item.DiamondNum = Label("DiamondNum", item.gameObject);
        item.moneyIcon = Sprite("MoneyIcon", item.gameObject, "");
        return item;
    }

    static GameObject ShopPanelObject(GameObject root, EntranceController menu)
    {
        ShopPanel shop = Add<ShopPanel>("ShopPanel", root);
        shop.ShopPanelGB = shop.gameObject;
        // Both item prefabs are stored as loaded, without a cast.
        shop.ShopItemPre = Resources.Load("ShopItemPre");
        shop.CashItemPre = Resources.Load("CashItemPre");
        shop.TopSprite = Sprite("TopSprite", shop.gameObject, "shangdian-biaoti", false).gameObject;
        shop.Diamond = Label("Diamond", shop.gameObject);
        shop.ShopItemCollection = Add<UIGrid>("ShopItemCollection", shop.gameObject).gameObject;
        // The recharge grid starts inactive while the item grid starts active.
        shop.RechargeCollection = Add<UIGrid>("RechargeCollection", shop.gameObject, false).gameObject;
        shop.DiamondPricePart = Obj("DiamondPricePart", shop.gameObject);
        shop.TagButtonFather = Obj("TagButtonFather", shop.gameObject);
        TagButtonAction furnitureTag = Tag("FurnitureTag", shop, 1);
        TagButtonAction goldTag = Tag("GoldTag", shop, 0);
        // The two tags point at each other through AnotherTag, which must be set before the loop
        // below reads it.
        furnitureTag.AnotherTag = goldTag.gameObject;
        goldTag.AnotherTag = furnitureTag.gameObject;
        foreach (TagButtonAction tag in new[] { furnitureTag, goldTag })
        {
            UIButton button = tag.GetComponent<UIButton>();
            // Each tag's onClick now runs three delegates in order: the shop's ChangeShopPage
            // (added by Tag), then its own ChangeTagState, then ChangedBy on the other tag.
            button.onClick.Add(new EventDelegate(tag, "ChangeTagState"));
            button.onClick.Add(new EventDelegate(tag.AnotherTag.GetComponent<TagButtonAction>(), "ChangedBy"));
        }
        shop.RechargeTagBtn = goldTag.GetComponent<UIButton>();
        shop.CloseBtn = Button("ShopCloseBtn", shop.gameObject, "guanbi", menu, "CloseShopPanel").gameObject;
        return shop.gameObject;
    }

    static TagButtonAction Tag(string name, ShopPanel shop, int state)
    {
        // The sprite and the label text depend only on whether the name is exactly GoldTag; any
        // other name gets the furniture look.
        UIButton button = Button(name, shop.TagButtonFather, name == "GoldTag" ? "jinbi-biaoqian" : "jiaju-biaoqian", shop, "ChangeShopPage");
        TagButtonAction tag = button.gameObject.AddComponent<TagButtonAction>();
        tag.state = state;
        button.gameObject.AddComponent<UIToggle>();
        tag.TageLabel = Label(name + "Label", button.gameObject, name == "GoldTag" ? "金币" : "家具").gameObject;
        return tag;
    }

    static void RegisterPrefabs()
    {
        // Prefab factories build root objects with no parent, and each call builds a new object
        // tree.
        Engine.RegisterPrefab("ShopItemPre", () => ShopItem("ShopItemPre", null, null, "OpenConfirmBuyPanel").gameObject);
        Engine.RegisterPrefab("CashItemPre", () => ShopItem("CashItemPre", null, null, "OpenConfirmBuyPanel").gameObject);
        Engine.RegisterPrefab("TaskPageFlage", () =>
        {
            GameObject flag = Sprite("TaskPageFlage", null, "yebiao").gameObject;
            flag.AddComponent<UIToggle>();
            return flag;
        });
        Engine.RegisterPrefab("TaskItem", () =>
        {
            TaskItemAction item = Add<TaskItemAction>("TaskItem", null);
            item.gameObject.AddComponent<UISprite>().spriteName = "guanka";
            item.gameObject.AddComponent<BoxCollider>();
            item.LockSprite = Sprite("LockSprite", item.gameObject, "suo");
            item.TaskIDLabel = Label("TaskIDLabel", item.gameObject);
            item.StarsObject = Obj("StarsObject", item.gameObject);
            item.Stars = new GameObject[3];
            for (int i = 0; i < 3; i++) item.Stars[i] = Sprite("Star" + (i + 1), item.StarsObject, "xingxing").gameObject;
            return item.gameObject;
        });
        Engine.RegisterPrefab("Page", () =>
        {
            TaskPageAction page = Add<TaskPageAction>("Page", null);
            UIGrid grid = Add<UIGrid>("Grid", page.gameObject);
            grid.cellWidth = 140;
            grid.maxPerLine = 5;
            grid.gameObject.AddComponent<BoxCollider>();
            // TaskItem is loaded inside the factory, so every Page built holds the TaskItem prefab
            // reference from that moment.
            page.TaskItem = (GameObject)Resources.Load("TaskItem");
            return page.gameObject;
        });
        Engine.RegisterPrefab("PayedLock", () =>
        {
            UIButton button = Button("PayedLock", null, "fufei-suo", null, null);
            // A tap on the lock runs OpenConfirmUnlockPanel on a PayedLockAction added to the
            // button's own object.
            button.onClick.Add(new EventDelegate(button.gameObject.AddComponent<PayedLockAction>(), "OpenConfirmUnlockPanel"));
            return button.gameObject;
        });
        Engine.RegisterPrefab("Prefabs/Chain", () => Sprite("Chain", null, "lianzi").gameObject);
        Engine.RegisterPrefab("ChainFood", () =>
        {
            ChainFood food = Add<ChainFood>("ChainFood", null);
            food.foodSprite = food.gameObject.AddComponent<UISprite>();
            return food.gameObject;
        });
        Engine.RegisterPrefab("Prefabs/SettlementGoldRoot", () =>
        {
            UIButton button = Button("SettlementGoldRoot", null, "jinbi", null, null);
            button.onClick.Add(new EventDelegate(button.gameObject.AddComponent<SettlementGold>(), "click"));
            return button.gameObject;
        });
        Engine.RegisterPrefab("Prefabs/GuestStateRoot", () =>
        {
            GuestState state = Add<GuestState>("GuestStateRoot", null);
            state.guestPatienceGrid = Add<UIGrid>("PatienceGrid", state.gameObject);
            state.guestPatienceGrid.cellWidth = 12;
            // Six patience sprites go under a grid with 12-pixel cells; no Reposition is called
            // for this grid here.
            for (int i = 1; i <= 6; i++) Sprite("Patience" + i, state.guestPatienceGrid.gameObject, "xin");
            state.wantToEatFoodSprite = Sprite("WantToEat", state.gameObject, "");
            return state.gameObject;
        });
        // The Animator's Action integer indexes this array: 0 gives Wait_1, 3 gives Eat and 6
        // gives Wait_3_Leave.
        string[] states = { "Wait_1", "Wait_2", "Wait_3", "Eat", "Come", "Leave", "Wait_3_Leave" };
        // One controller is shared by all six guest prefabs. Any trigger picks its state from
        // Action, not from the trigger's name.
        var controller = new RuntimeAnimatorController
        {
            defaultState = "Come",
            onTrigger = (animator, trigger) => states[animator.GetInteger("Action")],
        };
        for (int i = 1; i <= 6; i++)
        {
            // body is declared inside the loop, so each factory closure keeps its own value.
            // Substring(5) drops the "Body_" prefix, so Body_3 builds the sprite guest3.
            string body = "Body_" + i;
            Engine.RegisterPrefab("Prefabs/Guest/" + body, () =>
            {
                GameObject guest = Obj(body, null);
                // The figure sits two levels down, at guest/Body/Figure, and carries both the
                // manager and its Animator.
                GameObject girl = Sprite("Figure", Obj("Body", guest), "guest" + body.Substring(5)).gameObject;
                GuestAnimatorManager manager = girl.AddComponent<GuestAnimatorManager>();
                manager.animator = girl.AddComponent<Animator>();
                manager.animator.runtimeAnimatorController = controller;
                return guest;
            });
        }
        TutorialPrefabs();
    }
}
