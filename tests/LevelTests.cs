/*
 * Plays level 1 from the menu. StartLevelOne marks the guide as seen, enters the level and stops
 * at today's goals, which leave time paused. The tests cover placing materials on the six-space
 * board, serving a guest and collecting payment, and patience running out. They also cover a
 * recipe nobody knows cooking dark food, and the win and loss panels. Star and score saving, the
 * comment reward, and having no next level after the last one are checked as well. InLevelTests
 * reuses StartLevelOne.
 */
using UnityEngine;
using Xunit;

public class LevelTests : TestBase
{
    /// <summary>Starts level 1 from the menu with the first-play guide seen, up to today's goals.</summary>
    internal static GameManager StartLevelOne()
    {
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
        Load("Entrance");
        Type("send EntranceController OnClickEnter", "wait 0.2");
        // The level label must show the latest task ID from the save data.
        Assert.Equal("" + SaveDataManager.Instance.GetLatestTaskID(), GameManager.Instance.LevelLabel.text);
        TaskDataManager.GetInstance().OnClickTask(1);
        Type("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("TaskIDLabel: 第1关", Type("show TaskAimsToday(Clone)"));
        return GameManager.Instance;
    }

    [Fact]
    public void GuestsAreServedTheirNoodleAndPay()
    {
        GameManager game = StartLevelOne();
        // Today's goals, then the new noodle's walkthrough cooks the first plain noodle.
        Type("send TaskAimsOK OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick");
        // Closing today's goals and the walkthrough restores timeScale to 1.
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.markButton.isEnabled);
        // After the walkthrough Box1 holds 19, so one tap leaves 18 and two taps leave 6 - 2 = 4
        // free spaces.
        Type("wait 2.1", "send Box1 OnClick", "send Box2 OnClick");
        Assert.Equal("18", GameObject.Find("Box1").GetComponent<BurdeningMaterial>().materialCountLabel.text);
        Assert.Equal(4, game.getMarkBoardFreeCount());
        Type("send markButton OnClick");
        Assert.Equal(6, game.getMarkBoardFreeCount());
        Type("send Box1 OnClick");
        // While cooking is under way, a Box1 tap does not take a board space.
        Assert.Equal(6, game.getMarkBoardFreeCount());

        Type("wait 14");
        Assert.True(game.SatisfactionCount >= 1);
        // Payment only reaches taskGold when the settlement coin is clicked, and it is then
        // between 1 and 25.
        Assert.Equal(0, game.taskGold);
        Type("send SettlementGoldRoot(Clone) OnClick");
        Assert.InRange(game.taskGold, 1, 25);
        Assert.Equal(game.taskGold.ToString(), game.MainPageGold.text);

        // A wait time that six does not divide still takes the pips down one by one.
        Guest guest = game.guestList.Find(g => g.isWait);
        // A wait time of 10 does not divide into six pips; after 10.1 seconds all pips must be
        // gone and one guest counted as dissatisfied.
        guest.WaitTime = 10;
        Type("wait 10.1");
        Assert.Equal(0, guest.guestState.getPatienceCount());
        Assert.Equal(1, game.DissatisfactionCount);
    }

    [Fact]
    public void BoardTakesSixAndAnUnknownRecipeCooksDarkFood()
    {
        GameManager game = StartLevelOne();
        Type("send TaskAimsOK OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick", "wait 2.1");
        for (int i = 0; i < 6; i++) Type("send Box2 OnClick");
        Assert.Equal(0, game.getMarkBoardFreeCount());
        // A seventh tap is refused with the board-full message, and Box1 keeps its 19.
        Assert.Contains("菜板已达上限！", Type("send Box1 OnClick", "show SimpleMessageBox"));
        Assert.Equal("19", GameObject.Find("Box1").GetComponent<BurdeningMaterial>().materialCountLabel.text);
        // Six scallions match no recipe, so cooking them yields the fail food ID.
        Type("send markButton OnClick", "wait 3");
        Assert.Contains(Object.FindObjectsOfType<ChainFood>(), food => food.ID == StaticDataManager.failFoodID);
    }

    [Fact]
    public void ResultCountsStarsSavesAWinAndTipsALoss()
    {
        GameManager game = StartLevelOne();
        SaveDataManager.NumToRecordComment = 4;
        Type("send TaskAimsOK OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick");
        // With 240 gold added, the win is stored as 3 stars at completeTasksList[0]; taskTime does
        // not change over the 50 second wait after gameOver.
        game.AddCurrentGold(240);
        game.gameOver();
        Assert.True(Active("ShopCloseNotic"));
        int timeLeft = game.taskTime;
        Type("wait 50");
        Assert.Equal(timeLeft, game.taskTime);
        Assert.True(Active("FirstRechargeBox") && Active("WinPanelAndroid"));
        Assert.Equal(3, SaveDataManager.Instance.completeTasksList[0]);
        Assert.True(SaveDataManager.Instance.completeTasksList.Count >= 2);
        Assert.Equal(game.taskGold, SaveDataManager.Instance.GetTaskHighScoreByID(1));
        Assert.True(Active("WinPanelAndroidStar3") && Active("CommentPanel"));
        int gold = SaveDataManager.Gold;
        Type("send CommentBtn OnClick");
        // Tapping the comment button adds 1000 gold.
        Assert.Equal(gold + 1000, SaveDataManager.Gold);

        Type("send WinPanelAndroidReplay OnClick", "wait 0.2", "send TaskAimsOK OnClick",
            "send ButtonSprite OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick");
        GameManager.Instance.gameOver();
        Type("wait 50");
        Assert.True(Active("LosePanelAndroid"));
        // The tip shown on the loss panel must be one of the fail model notes.
        Assert.Contains(ModelManager.Instance.failModelList, tip => tip.Note == GameObject.Find("LosePanelAndroidNote").GetComponent<UILabel>().text);
        // The loss does not lower the three stars saved for the win.
        Assert.Equal(3, SaveDataManager.Instance.completeTasksList[0]);

        Type("send LosePanelAndroidMenu OnClick");
        Assert.Equal("Entrance", Application.loadedLevelName);

        // After the last level there is no next one to start.
        TaskDataManager.GetInstance().SetSelectedTaskID(Tasks.Instance().num());
        Assert.False(SceneSwitchManager.PlayNextTask());
    }
}
