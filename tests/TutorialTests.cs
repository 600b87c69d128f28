using UnityEngine;
using Xunit;

public class TutorialTests : TestBase
{
    [Fact]
    public void FirstPlayRunsThePagesGoalsWalkthroughAndBookHint()
    {
        Load("Entrance");
        TaskDataManager.GetInstance().OnClickTask(1);
        Type("wait 0.2");
        Assert.True(Active("GuidePage1"));
        Assert.Equal(0, Time.timeScale);
        Type("send GuideNext1 OnClick");
        Assert.True(Active("GuidePage2"));
        Type("send GuideMask OnClick");
        Assert.True(Active("GuidePage2"));
        Type("send GuideNext2 OnClick", "send GuideNext3 OnClick", "send GuideNext4 OnClick", "send GuideNext5 OnClick", "send GuideMask OnClick");
        Assert.False(Active("FirstGuidePanel"));
        Assert.Contains("第1关", Type("show TaskIDLabel"));

        Type("send TaskAimsOK OnClick");
        GameObject firstBox = BurdeningBoxManager.Instance.GetMaterialObjectByID("2001");
        Assert.Equal(firstBox.transform.position, GameObject.Find("ButtonSprite").transform.position);
        Type("send ButtonSprite OnClick", "send ButtonSprite OnClick");
        Assert.Equal(4, GameManager.Instance.getMarkBoardFreeCount());
        Type("send ButtonSprite OnClick");
        Assert.True(GameManager.Instance.isMarking);
        Assert.True(Active("ClickBookPage"));
        Assert.Equal("", PlayerPrefs.GetString(StaticDataManager.FirstGuideShowed));

        Type("send ClickBookBtn OnClick");
        Assert.Equal("End", PlayerPrefs.GetString(StaticDataManager.FirstGuideShowed));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("FirstGuidePanel"));

        // A second walkthrough in the same scene starts again at the first ingredient.
        NewPlayerGuideController.NewFoodGuide(new[] { "2001", "2005" });
        Assert.Equal(firstBox.transform.position, GameObject.Find("ButtonSprite").transform.position);

        Type("send PauseBtn OnClick", "send SettingCloseBtn OnClick");
        TaskDataManager.GetInstance().OnClickTask(2);
        Type("wait 0.2");
        Assert.False(Active("FirstGuidePanel"));
        Assert.True(Active("TaskAimsPanel"));
    }

    [Fact]
    public void FourthLevelWinLeadsToTheChairInTheShop()
    {
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
        Load("Entrance");
        KeepingFurniture(() =>
        {
            SaveDataManager.Instance.saveCurrentFurniture();
            SaveDataManager.Instance.completeTasksList.Clear();
            SaveDataManager.Instance.completeTasksList.AddRange(new[] { 3, 3, 3, 0 });
            TaskDataManager.GetInstance().OnClickTask(4);
            Type("wait 0.2", "send TaskAimsOK OnClick");
            for (int i = 0; i < 4; i++) Type("send ButtonSprite OnClick");
            GameManager.Instance.AddCurrentGold(300);
            GameManager.Instance.gameOver();
            Type("wait 50");
            Assert.True(Active("FouthTaskGuide"));
            Assert.False(Active("ShortMailRechargeBox"));
            Assert.Equal(1, SaveDataManager.Instance.ifFinishFouthTaskGuide);

            Type("send FouthTaskGuideBtn OnClick", "wait 0.1");
            Assert.True(Active("FouthTaskShopGuide"));
            Type("send FouthGuideShopBtn OnClick", "wait 0.1");
            Assert.True(Active("ShopPanel"));
            Assert.Contains("FirsrChair/ItemTitle: 高级椅子", Type("show FouthTaskShopGuide2"));
            Type("send FirsrChair OnClick");
            Assert.Contains("FouthGuideConfirm/ItemPrice: 4元", Type("show FouthTaskShopGuide3"));
            Type("send FouthGuideConfirmBtn OnClick");
            Assert.Equal(1017, SaveDataManager.Instance.currentFurnitureDictionary[6].ID);
            Assert.Equal(1017, new SaveDataManager().loadCurrentFurniture()[6].ID);
            Assert.Contains("ShopItem1017/ItemTitle: 黄金椅子", Type("show ShopItemCollection"));
        });
    }
}
