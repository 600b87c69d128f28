// The Game scene: a level's shop, as its scene file would hold it. Positions are NGUI pixels
// under the UI root: the food rides from x 450 to x -440 at the guests' height (y -100).
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Places a new label at a fixed local position under parent. All HUD labels share the row y
    /// 290 and differ only in x, from -420 to 300.
    /// </summary>
    static UILabel HudLabel(string name, GameObject parent, float x, float y)
    {
        UILabel label = Label(name, parent);
        label.transform.localPosition = new Vector3(x, y, 0);
        return label;
    }

    /// <summary>
    /// Builds the Game scene from the bottom up: the camera and UI root come first, then the
    /// GameManager, whose public fields are filled in from objects made after it. Panels and
    /// overlays are created inactive and stay hidden until a script calls SetActive(true) on them.
    /// </summary>
    static void Game()
    {
        // The camera is a root object of its own, outside UIRoot, so it does not take the UI layer
        // that the root copies down to its children.
        Obj("Camera", null).AddComponent<Camera>();
        GameObject root = UIRootObject();
        GuestPool guestPool = Add<GuestPool>("GuestPool", root);
        // Only a SpawnPool component is added to this object, and none of its fields are set.
        Obj("Guest", root).AddComponent<PathologicalGames.SpawnPool>();
        GameManager game = Add<GameManager>("GameManager", root);

        game.WallPaper = Add<UITexture>("WallPaper", root);
        game.LevelLabel = HudLabel("LevelLabel", root, -420, 290);
        game.taskTimeLabel = HudLabel("taskTimeLabel", root, -300, 290);
        // The time scroll bar keeps its bar sprite, TimeBarForeGround, as a child. The gold scroll
        // bar below gets no child sprite.
        game.taskTimeScrollBar = Add<UIScrollBar>("taskTimeScrollBar", root);
        game.TimeBarForeGround = Sprite("TimeBarForeGround", game.taskTimeScrollBar.gameObject, "shijiantiao");
        game.currentGoldLabel = HudLabel("currentGoldLabel", root, -100, 290);
        game.taskGoldLabel = HudLabel("taskGoldLabel", root, 0, 290);
        game.taskGoldScrollBar = Add<UIScrollBar>("taskGoldScrollBar", root);
        game.MainPageGold = HudLabel("MainPageGold", root, 100, 290);
        game.ManiPageGoldTarget = HudLabel("ManiPageGoldTarget", root, 140, 290);
        game.satisfactionCountLabel = HudLabel("satisfactionCountLabel", root, 200, 290);
        game.satisfactionCountTargetLabel = HudLabel("satisfactionCountTargetLabel", root, 240, 290);
        game.dissatisfactionCountLabel = HudLabel("dissatisfactionCountLabel", root, 300, 290);

        // RootDown holds the chairs, their table tops, the counter table and the cakes, so moving
        // or hiding it moves or hides all of them together.
        game.RootDown = Obj("RootDown", root);
        game.TableFather = Obj("TableFather", game.RootDown);
        game.chairsGrid = Add<UIGrid>("chairsGrid", game.RootDown);
        // With a cellWidth of 150 and the grid at x -300, Reposition puts chair i at -300 + 150 *
        // (i - 1): chair 1 at -300 and chair 5 at 300.
        game.chairsGrid.cellWidth = 150;
        game.chairsGrid.transform.localPosition = new Vector3(-300, -100, 0);
        game.TableFather.transform.localPosition = new Vector3(-300, -160, 0);
        for (int i = 1; i <= 5; i++)
        {
            UIButton chair = Button("Chair" + i, game.chairsGrid.gameObject, "zhujiemian-yizi1", null, null);
            GameObject top = Sprite("TableTop" + i, game.TableFather, "zhujiemian-lvdaidi1").gameObject;
            // Table tops are placed by hand with the same 150 step under TableFather at x -300.
            // Top i therefore sits in chair i's column, 60 pixels lower (y -160 against -100).
            top.transform.localPosition = new Vector3(150 * (i - 1), 0, 0);
            // Each chair's ChairsTable keeps a reference to its own table top, so chair and top
            // are paired by their shared index i.
            chair.gameObject.AddComponent<ChairsTable>().Tables = top;
        }
        // Reposition lays out the grid's children now. Without this call all five chairs would
        // stay at the grid origin.
        game.chairsGrid.Reposition();
        game.Table = Sprite("Table", game.RootDown, "zhujiemian-lvdaidi1");
        game.cakeGrid = Add<UIGrid>("cakeGrid", game.RootDown);
        game.cakeGrid.cellWidth = 50;
        // A cellWidth of 50 starting at x -322 lays the cake buttons out at -322, -272 and -222.
        game.cakeGrid.transform.localPosition = new Vector3(-322, -112, 0);
        for (int i = 1; i <= 3; i++)
        {
            UIButton cakeButton = Button("Cake" + i, game.cakeGrid.gameObject, "chadian1", null, null);
            CakeAction cake = cakeButton.gameObject.AddComponent<CakeAction>();
            // PosX is 50 pixels right of the cake's own cell: cake 1 gets -272 and cake 3 gets
            // -172.
            cake.PosX = -272 + (i - 1) * 50;
            // Button was given a null target, so this delegate, bound to the cake's own
            // CakeAction.Click, is the button's only onClick handler.
            cakeButton.onClick.Add(new EventDelegate(cake, "Click"));
        }
        game.cakeGrid.Reposition();

        GameObject conveyor = Obj("Conveyor", root);
        game.conveyorSprite = Sprite("conveyorSprite", conveyor, "chuansongdai");
        // A width of 960 spans x -480 to 480 when the sprite is centred on the conveyor's origin.
        // The chain grid starts at that left end, x -480, with links 59 pixels apart.
        game.conveyorSprite.width = 960;
        game.chainGrid = Add<UIGrid>("chainGrid", conveyor);
        game.chainGrid.cellWidth = 59;
        game.chainGrid.transform.localPosition = new Vector3(-480, -130, 0);
        game.FoodCreatePosition = Obj("FoodCreatePosition", conveyor);
        // Food is created at x 450 and removed at x -800, past the conveyor's left end at -480.
        // Both points use y -112, the same height as the cake grid.
        game.FoodCreatePosition.transform.localPosition = new Vector3(450, -112, 0);
        game.FoodDeletePosition = Obj("FoodDeletePosition", conveyor);
        game.FoodDeletePosition.transform.localPosition = new Vector3(-800, -112, 0);

        game.markBoardGrid = Add<UIGrid>("markBoardGrid", root);
        game.markBoardGrid.cellWidth = 60;
        for (int i = 1; i <= 6; i++)
        {
            // Each of the six slots is a Board i object with a child named MarkBoardMaterial.
            // Reposition spaces the Board objects 60 pixels apart, and the component sits one
            // level down.
            MarkBoardMaterial slot = Add<MarkBoardMaterial>("MarkBoardMaterial", Obj("Board" + i, game.markBoardGrid.gameObject));
            slot.markBoardMaterialSprite = slot.gameObject.AddComponent<UISprite>();
            // Alpha 0 hides the slot's sprite until a script gives it a visible color. The show
            // command also prints nothing for the slot while its alpha stays at 0.
            slot.markBoardMaterialSprite.color = new Color(1, 1, 1, 0);
        }
        game.markBoardGrid.Reposition();
        game.markButton = Button("markButton", root, "zhizuo", game, "markFoodButtonClick");

        game.burdeningBoxManager = Add<BurdeningBoxManager>("BurdeningBoxManager", root);
        // The grid sits on the box manager's own object, so its twelve direct children, the boxes,
        // are laid out in one row 80 pixels apart. This spacing matches their 80 by 80 colliders.
        UIGrid boxGrid = game.burdeningBoxManager.gameObject.AddComponent<UIGrid>();
        boxGrid.cellWidth = 80;
        for (int i = 1; i <= 12; i++)
        {
            BurdeningMaterial box = Add<BurdeningMaterial>("Box" + i, game.burdeningBoxManager.gameObject);
            box.gameObject.AddComponent<BoxCollider>().size = new Vector3(80, 80, 1);
            box.burdeningSprite = Sprite("BoxBg", box.gameObject, "shicaihe");
            // The material sprite starts with an empty name, so the show command prints nothing
            // for it until a sprite name is assigned.
            box.materialSprite = Sprite("Material", box.gameObject, "");
            box.numBg = Sprite("NumBg", box.gameObject, "shuzidi");
            box.materialCountLabel = Label("Count", box.gameObject);
        }
        boxGrid.Reposition();

        // Button returns the UIButton, but the GameManager keeps the UISprite on the same object
        // instead.
        game.Phone = Button("Phone", root, "dianhua1", game, "phoneClick").GetComponent<UISprite>();
        game.PhoneDescribleLabel = Label("PhoneDescribleLabel", game.Phone.gameObject);
        game.Cat = Sprite("Cat", root, "");
        Button("CookbookBtn", root, "caipu", game, "cookbookClick");
        Button("PauseBtn", root, "zanting", game, "pauseButtonClick");

        // The door sprite is created inactive and its tween disabled, so nothing moves until a
        // script enables both. The tween's end point is (0, 640, 0).
        TweenPosition door = Sprite("RollUpDoor", root, "juanzhamen", false).gameObject.AddComponent<TweenPosition>();
        door.to = new Vector3(0, 640, 0);
        door.enabled = false;
        game.RollUpDoor = door.gameObject;

        // The note's OK and close buttons live under NoteText, which starts inactive. The return
        // button calls NoteTextController.Open rather than a GameManager method.
        NoteTextController note = Add<NoteTextController>("NoteTextController", root);
        note.NoteText = Sprite("NoteText", note.gameObject, "fanhui-tishi", false).gameObject;
        Button("NoteOK", note.NoteText, "queding", note, "OnClickOK");
        Button("NoteClose", note.NoteText, "quxiao", note, "OnClickClose");
        game.ReturnToMain = Button("ReturnToMain", root, "fanhui", note, "Open").gameObject;
        // FakeReturnToMain is a second, inactive sprite with the same image as ReturnToMain but no
        // collider or button.
        game.FakeReturnToMain = Sprite("FakeReturnToMain", root, "fanhui", false).gameObject;

        // A single SettingPanel is shared: the GameManager and the pause panel both hold this same
        // object.
        SettingPanel setting = SettingPanelObject(root);
        game.settingPanel = setting.gameObject;
        PausePanel pause = Add<PausePanel>("PausePanel", root, false);
        pause.settingPanel = setting.gameObject;
        Button("PauseSettingBtn", pause.gameObject, "shezhi-anniu", pause, "settingButtonClick");
        Button("PauseCloseBtn", pause.gameObject, "jixu", pause, "closeButtonClick");
        Button("PauseMenuBtn", pause.gameObject, "fanhui", pause, "ReturnBackToMainMenu");
        game.pausePanel = pause.gameObject;
        // MenuBtn has no target and uses a lambda instead, so it activates the pause panel
        // directly. PauseBtn, by contrast, goes through GameManager.pauseButtonClick.
        Button("MenuBtn", root, "caidan", null, null).onClick.Add(new EventDelegate(() => pause.gameObject.SetActive(true)));
        game.ShopPanel = Obj("ShopPanel", root, false);

        game.CommentPanel = Sprite("CommentPanel", root, "pinglun", false).gameObject;
        Button("CommentBtn", game.CommentPanel, "qupinglun", game, "CommentedAward");
        Button("CommentCloseBtn", game.CommentPanel, "guanbi", game, "CloseCommentPanel");
        game.FirstRechargeBox = Sprite("FirstRechargeBox", root, "shouchong", false).gameObject;
        Button("FirstBuyBtn", game.FirstRechargeBox, "goumai", game, "FirstBuy");
        // onClick runs its delegates in the order they were added, so CloseOpenFirstRechargeBox
        // runs before CloseOpenFirstRechargeExitTip.
        Button("FirstRechargeCloseBtn", game.FirstRechargeBox, "guanbi", game, "CloseOpenFirstRechargeBox")
            .onClick.Add(new EventDelegate(game, "CloseOpenFirstRechargeExitTip"));
        game.FirstRechargeExitTip = Sprite("FirstRechargeExitTip", root, "shouchong-tuichu", false).gameObject;
        // Same pattern here: GoOnGame runs first, then CloseOpenFirstRechargeExitTip.
        Button("GoOnGameBtn", game.FirstRechargeExitTip, "jixu", game, "GoOnGame")
            .onClick.Add(new EventDelegate(game, "CloseOpenFirstRechargeExitTip"));
        game.ShortMailRechargeBox = Sprite("ShortMailRechargeBox", root, "duanxin", false).gameObject;
        game.ItemDescribe = Label("ItemDescribe", game.ShortMailRechargeBox);
        game.ItemIcon = Sprite("ItemIcon", game.ShortMailRechargeBox, "");
        Button("ShortMailBuyBtn", game.ShortMailRechargeBox, "goumai", game, "ExcuteShortMailBuy");
        Button("ShortMailCancelBtn", game.ShortMailRechargeBox, "quxiao", game, "ExcuteShortMailCancel");
        game.ShortMailConfirmCancel = Sprite("ShortMailConfirmCancel", root, "duanxin-quxiao", false).gameObject;
        game.ConfirmCancelText = Label("ConfirmCancelText", game.ShortMailConfirmCancel);
        Button("ShortMailCancelOK", game.ShortMailConfirmCancel, "queding", game, "OpenCloseShortMailConfirmCancel");

        // PhonePanel also fills the GameManager's send-button fields, which is why the game is
        // passed in.
        game.phoneBuyGoodPanel = PhonePanel(root, game);
        game.cookbookPanel = CookbookPanelObject(root);

        ResultController result = Add<ResultController>("ResultController", root);
        // Four result panels are built, a win and a lose panel for each of two platforms. All of
        // them start inactive under the ResultController.
        result.WinPanelIphone = ResultPanel("WinPanelIphone", result, game, true);
        result.LosePanelIphone = ResultPanel("LosePanelIphone", result, game, false);
        result.WinPanelAndroid = ResultPanel("WinPanelAndroid", result, game, true);
        result.LosePanelAndroid = ResultPanel("LosePanelAndroid", result, game, false);
        result.FouthTaskGuide = Sprite("FouthTaskGuide", root, "yindao-shangdian", false).gameObject;
        Button("FouthTaskGuideBtn", result.FouthTaskGuide, "shangdian", result, "FouthTaskShopGuideFlow");
        ShopCloseNotice closeNotice = Add<ShopCloseNotice>("ShopCloseNotice", root);
        // The notice sprite is stored in the component's own Obj field, which is not the Obj
        // helper of this class.
        closeNotice.Obj = Sprite("ShopCloseNotic", closeNotice.gameObject, "dayang").gameObject;

        // Adds the music, order manager and message box objects, built the same way in the
        // Entrance scene.
        MusicAndMessages(root);
    }

    /// <summary>A result panel: it pops in, then asks GameManager for the comment panel.</summary>
    static ResultAction ResultPanel(string name, ResultController result, GameManager game, bool win)
    {
        // Every result panel starts inactive, whether it is a win or a lose panel.
        ResultAction panel = Add<ResultAction>(name, result.gameObject, false);
        Sprite(name + "Bg", panel.gameObject, win ? "shengli" : "shibai");
        // The pop-in scale starts from half size on x and y, keeps z at 1, and runs for 0.3
        // seconds. When it finishes, GameManager.OpenCommentPanel runs.
        TweenScale popIn = panel.gameObject.AddComponent<TweenScale>();
        popIn.from = new Vector3(0.5f, 0.5f, 1);
        popIn.duration = 0.3f;
        popIn.onFinished.Add(new EventDelegate(game, "OpenCommentPanel"));
        panel.TaskIDLabel = Label(name + "TaskID", panel.gameObject);
        panel.MoneyLabel = Label(name + "Money", panel.gameObject);
        panel.HappyLabel = Label(name + "Happy", panel.gameObject);
        panel.SadLabel = Label(name + "Sad", panel.gameObject);
        panel.ToldYouTabel = Label(name + "Note", panel.gameObject);
        panel.GoldTotal = Label(name + "GoldTotal", panel.gameObject);
        panel.Stars = new GameObject[3];
        // Three star sprites per panel, named from 1: Star1 to Star3 are stored at indices 0 to 2.
        for (int i = 0; i < 3; i++) panel.Stars[i] = Sprite(name + "Star" + (i + 1), panel.gameObject, "xingxing").gameObject;
        panel.HighScoreFlage = Sprite(name + "HighScore", panel.gameObject, "xinjilu", false).gameObject;
        panel.BtnGrid = Obj(name + "Buttons", panel.gameObject);
        // Only win panels get a Next button; on lose panels NextTask is left unassigned.
        if (win) panel.NextTask = Button(name + "Next", panel.BtnGrid, "xiayiguan", result, "OnClickNextTask").gameObject;
        // Replay, Select and Menu call methods on the ResultController, not on the panel's
        // ResultAction.
        Button(name + "Replay", panel.BtnGrid, "chongwan", result, "OnClickReplay");
        Button(name + "Select", panel.BtnGrid, "xuanguan", result, "OnClickSelectTask");
        Button(name + "Menu", panel.BtnGrid, "zhucaidan", result, "OnClickMainMenu");
        return panel;
    }

    static PhoneBuyGoodPanel PhonePanel(GameObject root, GameManager game)
    {
        PhoneBuyGoodPanel phone = Add<PhoneBuyGoodPanel>("PhoneBuyGoodPanel", root, false);
        phone.goodGrid = Add<UIGrid>("goodGrid", phone.gameObject);
        phone.goodGrid.cellWidth = 120;
        // With a cellWidth of 120 and maxPerLine of 4, Reposition arranges the twelve items in
        // three rows of four.
        phone.goodGrid.maxPerLine = 4;
        for (int i = 0; i < 12; i++)
        {
            GoodItem item = Add<GoodItem>("GoodItem" + (i + 1), phone.goodGrid.gameObject);
            // Background and select sprites are numbered from 2001: item index 0 gets GoodBg2001
            // and Select2001, and index 11 gets GoodBg2012.
            item.goodItemBackground = Button("GoodBg" + (2001 + i), item.gameObject, "", item, "ShowMsgWhenFull").GetComponent<UISprite>();
            item.goodItemIcon = Sprite("Icon", item.gameObject, "");
            item.goodItemNameLabel = Label("Name", item.gameObject);
            item.goodItemPriceLabel = Label("Price", item.gameObject);
            item.GoldIcon = Sprite("GoldIcon", item.gameObject, "jinbi").gameObject;
            item.goodSelectRootBackground = Sprite("Select" + (2001 + i), item.gameObject, "");
            item.goodSelectRootBoxCollider = item.goodSelectRootBackground.gameObject.AddComponent<BoxCollider>();
            // The toggle sits on the select sprite with its own collider, and it runs
            // selectBuyItem on every change of its state.
            item.isSelect = item.goodSelectRootBackground.gameObject.AddComponent<UIToggle>();
            item.isSelect.onChange.Add(new EventDelegate(item, "selectBuyItem"));
        }
        phone.goodGrid.Reposition();
        // The free-send label is a child of its button and starts with fixed text. The button
        // itself calls the phone panel's freeSendButtonClick.
        game.FreeSendLabel = Label("FreeSendLabel", Button("FreeSendBtn", phone.gameObject, "mianfeisong", phone, "freeSendButtonClick").gameObject, "免费送");
        game.FastSendButton = Button("FastSendBtn", phone.gameObject, "lijisong", phone, "paySendButtonClick").gameObject;
        game.FastSendCost = Label("FastSendCost", game.FastSendButton);
        Button("PhoneCloseBtn", phone.gameObject, "guanbi", phone, "closeButtonClick");
        return phone;
    }

    static CookbookPanel CookbookPanelObject(GameObject root)
    {
        CookbookPanel book = Add<CookbookPanel>("CookbookPanel", root, false);
        // All four arrays hold one entry per page: index 0 is LeftPage and index 1 is RightPage.
        book.foodName = new UILabel[2];
        book.foodSprite = new UISprite[2];
        book.materialGrid = new UIGrid[2];
        book.materialGameObject = new GameObject[2];
        for (int page = 0; page < 2; page++)
        {
            GameObject pageObject = Obj(page == 0 ? "LeftPage" : "RightPage", book.gameObject);
            book.materialGameObject[page] = pageObject;
            book.foodName[page] = Label("FoodName" + page, pageObject);
            book.foodSprite[page] = Sprite("FoodSprite" + page, pageObject, "");
            book.materialGrid[page] = Add<UIGrid>("MaterialGrid" + page, pageObject);
            for (int i = 0; i < 6; i++)
            {
                // Slot names join the page and slot digits: page 1, slot 3 gives Material13.
                CookbookMaterialRoot slot = Add<CookbookMaterialRoot>("Material" + page + i, book.materialGrid[page].gameObject);
                slot.materialSprite = slot.gameObject.AddComponent<UISprite>();
                slot.materialLabel = Label("Count", slot.gameObject);
            }
        }
        book.UpButton = Button("UpButton", book.gameObject, "shangyiye", book, "upPageButtonClick").gameObject;
        book.DownButton = Button("DownButton", book.gameObject, "xiayiye", book, "downPageButtonClick").gameObject;
        Button("CookbookCloseBtn", book.gameObject, "guanbi", book, "closeButtonClick");
        return book;
    }
}
