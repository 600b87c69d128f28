using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : TestBase
{
    [Fact]
    public void FurnitureIsBoughtOnlyThroughPaidBillingAndTheNextLevelUsesIt()
    {
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
        Load("Entrance");
        KeepingFurniture(() =>
        {
            Type("send ShopIcon OnClick", "wait 0.1");
            Assert.Equal("900000", GameObject.Find("Diamond").GetComponent<UILabel>().text);
            Assert.Contains("ShopItem1002/ItemTitle: 按键电话", Type("show ShopItemCollection"));
            Type("send ShopPanel ChangeShopPage", "wait 0.1");
            Assert.Equal(new[] { "5001", "5002", "5003" }, GameObject.Find("RechargeCollection").transform.Cast<Transform>().Select(t => t.name));
            Assert.Contains("5003/ItemTitle: 超低折扣", Type("show 5003"));
            Type("send 5001 OnClick");
            Assert.True(Active("RechargeWaitingBox"));
            Type("send ShowMessageBox CloseRechargeWaiting", "send ShopPanel ChangeShopPage");

            Assert.Contains("ItemPrice: 4元", Type("send ShopItem1002 OnClick", "show ConfirmBuyPanel"));
            Assert.Contains("购买失败！", Type("send ConfirmBuyPanelBtn OnClick", "wait 0.1", "show SimpleMessageBox"));
            Assert.Equal(1001, SaveDataManager.Instance.currentFurnitureDictionary[1].ID);

            AndroidManager.SetPaid(true);
            Umeng.GA.Events.Clear();
            Type("send ShopItem1002 OnClick", "send ConfirmBuyPanelBtn OnClick", "wait 0.1");
            Assert.Equal(1002, SaveDataManager.Instance.currentFurnitureDictionary[1].ID);
            Assert.Equal(new[] { "Buy 按键电话 1 4", "Pay 4 ChinaMobile 4" }, Umeng.GA.Events);
            Assert.Contains("ShopItem1002/ItemTitle: 携带电话", Type("show ShopItemCollection"));
            Type("send ShopItem1002 OnClick", "send ConfirmBuyPanelBtn OnClick", "wait 0.1");
            Assert.Contains("ShopItem1002/Price: 已购买", Type("show ShopItemCollection"));
            Assert.Contains("takes no taps", Type("send ShopItem1002 OnClick"));

            TaskDataManager.GetInstance().OnClickTask(1);
            Type("wait 0.2");
            Assert.False(GameManager.Instance.FastSendButton.activeSelf);
            Assert.Equal("立即送", GameManager.Instance.FreeSendLabel.text);
            Assert.Equal(1003, new SaveDataManager().loadCurrentFurniture()[1].ID);
        });
    }

    [Fact]
    public void LevelEndsOfferTheFirstCatAndTheNextTable()
    {
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
        Load("Entrance");
        KeepingFurniture(() =>
        {
            for (int game = 0; game < 3; game++)
            {
                TaskDataManager.GetInstance().OnClickTask(1);
                Type("wait 0.2", "send TaskAimsOK OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick");
                GameManager.Instance.AddCurrentGold(240);
                GameManager.Instance.gameOver();
                Type("wait 50");
                if (game == 0)
                {
                    Assert.True(Active("FirstRechargeBox") && !Active("ShortMailRechargeBox"));
                    Assert.Contains("购买失败！", Type("send FirstBuyBtn OnClick", "wait 0.1", "show SimpleMessageBox"));
                    Type("send FirstRechargeCloseBtn OnClick", "send GoOnGameBtn OnClick");
                    Assert.False(Active("FirstRechargeBox") || Active("FirstRechargeExitTip"));
                    Assert.Equal(1, Time.timeScale);
                }
                else if (game == 1)
                {
                    Assert.Contains("高级的桌子", GameManager.Instance.ItemDescribe.text);
                    Type("send ShortMailCancelBtn OnClick");
                    Assert.Contains("取消购买更高级的桌子吗？", Type("show ShortMailConfirmCancel"));
                    Assert.False(Active("ShortMailRechargeBox"));
                }
                else
                {
                    AndroidManager.PF = AndroidPF.HE;
                    CmBillingAndroid.SetPaid(true);
                    Type("send ShortMailBuyBtn OnClick", "wait 0.1");
                    Assert.Equal(1014, SaveDataManager.Instance.currentFurnitureDictionary[5].ID);
                    Assert.Equal(1, Time.timeScale);
                }
            }
            TaskDataManager.GetInstance().OnClickTask(1);
            Type("wait 0.2");
            Assert.Equal("zhujiemian-lvdaidi4", GameManager.Instance.Table.spriteName);
        });
    }
}
