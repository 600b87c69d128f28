/*
 * Plays inside level 1 after the shared set-up from LevelTests. The tests cover ordering by phone
 * and its limits, and a cake restoring the guest with the least wait time left. They also page
 * through the recipe book and use the pause, settings and return-to-menu prompts. Box finds a
 * material box by object name and reads its count label. Every test drives the scene with typed
 * commands and short waits, so the waits decide which timed effects have happened.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InLevelTests : TestBase
{
    /// <summary>Level 1 after today's goals and the walkthrough, with coins worth 50 collected.</summary>
    static GameManager PlayingLevelOne()
    {
        GameManager game = LevelTests.StartLevelOne();
        // TaskAimsOK closes today's goals and the three ButtonSprite taps step through the new
        // noodle's walkthrough.
        Type("send TaskAimsOK OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick", "send ButtonSprite OnClick");
        game.AddCurrentGold(50);
        return game;
    }

    static BurdeningMaterial Box(string name) => GameObject.Find(name).GetComponent<BurdeningMaterial>();

    [Fact]
    public void PhoneOrdersWithinItsLimitAndDelivers()
    {
        GameManager game = PlayingLevelOne();
        Type("send Phone OnClick");
        GoodItem scallion = GameObject.Find("2005").GetComponent<GoodItem>();
        Assert.Equal("6", scallion.goodItemPriceLabel.text);
        // The 2002 slot has no material model, so this phone does not offer that material.
        Assert.Null(GameObject.Find("2002").GetComponent<GoodItem>().materialModel);

        // The first phone takes one material at a time.
        Assert.Contains("takes no taps", Type("send Select2005 OnClick", "send Select2001 OnClick"));
        // A free send charges only the price, 50 - 6 = 44, and afterwards Box2 still reads 19.
        Type("send FreeSendBtn OnClick");
        Assert.Equal(44, game.taskGold);
        Assert.Equal("19", Box("Box2").materialCountLabel.text);
        Assert.False(Active("PhoneBuyGoodPanel"));
        Type("send Box2 OnClick");
        // The board stays at six free spaces after this tap; only after the 3.2 second wait does a
        // Box2 tap take a space.
        Assert.Equal(6, game.getMarkBoardFreeCount());
        Assert.Contains("该食材已达上限~", Type("send Phone OnClick", "send GoodBg2005 OnClick", "show SimpleMessageBox"));

        Type("send PhoneCloseBtn OnClick", "wait 3.2", "send Box2 OnClick");
        Assert.Equal(5, game.getMarkBoardFreeCount());
        Type("send Phone OnClick", "send Select2005 OnClick", "send FastSendBtn OnClick");
        // A fast send costs the price plus 10, 44 - 6 - 10 = 28, and Box2 reads 20 with no wait.
        Assert.Equal(44 - 6 - 10, game.taskGold);
        Assert.Equal("20", Box("Box2").materialCountLabel.text);

        // Gold below a price keeps its toggle shut.
        game.SubCurrentGold(0);
        game.currentGold = 5;
        Type("send Phone OnClick", "wait 0.1");
        // With 5 gold the 2001 toggle is disabled once the phone panel has had 0.1 seconds to
        // update.
        Assert.False(GameObject.Find("Select2001").GetComponent<UIToggle>().enabled);
    }

    [Fact]
    public void CakeRestoresTheLeastPatientGuest()
    {
        GameManager game = PlayingLevelOne();
        // The one noodle cooked so far has been eaten, and its guest gone.
        Type("wait 16");
        // Picks the waiting guest with the lowest currentWaitTime, which is the one the cake is
        // checked against.
        Guest guest = game.guestList.OrderBy(g => g.currentWaitTime).First();
        Assert.True(guest.isWait);
        int before = guest.currentWaitTime;
        Type("send Cake1 OnClick", "wait 0.9");
        Assert.False(Active("Cake1"));
        // The cake adds 20% of 42, which is 8 in integer maths, capped at 42; for example 30
        // becomes 38. The range allows one tick lost during the 0.9 second wait.
        int restored = System.Math.Min(42, before + 42 * 20 / 100);
        Assert.InRange(guest.currentWaitTime, restored - 1, restored);
        // One pip is lost per 7 units below 42; at 38, (42 - 38) / 7 = 0, so all 6 pips remain.
        Assert.Equal(6 - (42 - guest.currentWaitTime) / 7, guest.guestState.getPatienceCount());
    }

    [Fact]
    public void RecipeBookOpensAtTheNewestNoodleAndPages()
    {
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
        Load("Entrance");
        // Opening level 12 directly means the book starts on the two newest noodles, 1011 and
        // 1012, with no Down button.
        TaskDataManager.GetInstance().OnClickTask(12);
        Type("wait 0.2", "send CookbookBtn OnClick");
        CookbookPanel book = GameManager.Instance.cookbookPanel;
        Assert.Equal(new[] { ModelManager.Instance.noodleModelDictionary[1011].Name, ModelManager.Instance.noodleModelDictionary[1012].Name },
            book.foodName.Select(l => l.text));
        Assert.True(Active("UpButton"));
        Assert.False(Active("DownButton"));
        // Six Up clicks reach the first page, where the Up button is hidden.
        for (int i = 0; i < 6; i++) Type("send UpButton OnClick");
        Assert.Equal("阳春面", book.foodName[0].text);
        Assert.False(Active("UpButton"));
        Type("send DownButton OnClick");
        Assert.Equal(3, book.startIndex);
        Type("send CookbookCloseBtn OnClick");
        Assert.False(Active("CookbookPanel"));
    }

    [Fact]
    public void PauseSettingsAndReturnPrompt()
    {
        PlayingLevelOne();
        AudioSource music = MusicCollection.Instance.bgAudioSource;
        Type("send PauseBtn OnClick");
        // Pausing sets timeScale to 0 and stops the music; closing settings restores both.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("SettingPanel") && !music.isPlaying);
        Type("send SettingCloseBtn OnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);

        Type("send MenuBtn OnClick", "send PauseSettingBtn OnClick");
        Assert.True(Active("SettingPanel") && !Active("PausePanel"));
        Type("send SettingCloseBtn OnClick", "send MenuBtn OnClick", "send PauseMenuBtn OnClick");
        // Asking to go back to the menu opens a confirmation note and pauses again; NoteClose
        // resumes.
        Assert.True(Active("NoteText") && !music.isPlaying);
        Assert.Equal(0, Time.timeScale);
        Type("send NoteClose OnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);

        // Both toggles on GameManager save 0 for their flags.
        Type("send GameManager OnBgMusicClick", "send GameManager OnMusicEffectClick");
        Assert.Equal(0, SaveDataManager.IfPlayBgMusic);
        Assert.Equal(0, SaveDataManager.IfPlayAudioEffect);
        Assert.False(music.isPlaying);
        // NoteOK confirms the return, and the 0.1 second wait lets the Entrance scene load.
        Type("send ReturnToMain OnClick", "send NoteOK OnClick", "wait 0.1");
        Assert.Equal("Entrance", Application.loadedLevelName);
    }
}
