/*
 * Drives the Entrance scene through TestBase's typed commands ("send" object and method, "key",
 * "wait", "show"). The tests check the menu's start-up state, the help and about panels, that
 * Escape quits, and the more-games button. They also check that music and sound switches survive a
 * scene reload and a fresh read of the saved settings. Sharing must write an icon file and show a
 * success box that closes by itself.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class EntranceTests : TestBase
{
    [Fact]
    public void StartWakesTheMenuAndItsPanelsOpenAndClose()
    {
        Load("Entrance");
        Assert.Equal("MM", Umeng.Analytics.ChannelId);
        // Assert.Same checks reference identity: the shop list is the APK shop list itself, not a
        // copy.
        Assert.Same(ModelManager.Instance.shopitem_APKModelList, ModelManager.Instance.shopitemModelList);
        Assert.True(SettingManager.PlayBGM);
        Assert.True(MusicCollection.Instance.bgAudioSource.isPlaying);
        Assert.False(Active("SelectTaskObject") || Active("ShopPanel"));

        // Type runs its commands in order and returns their combined output text.
        Type("send EntranceController FinishSplash", "send EntranceController OpenHelp");
        Assert.False(Active("splashPage"));
        Assert.True(Active("HelpPanel"));
        Type("send HelpCloseBtn OnClick", "send EntranceController OcAbout");
        Assert.False(Active("HelpPanel"));
        Assert.True(Active("About"));
        Assert.Contains("more games", Type("send MoreGameBtn OnClick"));

        Type("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicAndSoundSwitchesAreKeptAcrossRuns()
    {
        Load("Entrance");
        // soundOnButton turns the music off and soundEffectOnOffButtonClick turns sound effects
        // off; the music flag is saved as 0.
        Type("send SettingBtn OnClick", "send soundOnButton OnClick", "send SettingPanel soundEffectOnOffButtonClick");
        Assert.False(MusicCollection.Instance.bgAudioSource.isPlaying);
        Assert.Equal(0, SaveDataManager.IfPlayBgMusic);
        Assert.True(Active("soundOffButton") && Active("soundEffectOffButton"));
        Assert.False(Active("soundOnButton") || Active("soundEffectOnButton"));

        // Reloading the scene shows that the switches come from saved state, not from objects kept
        // in memory.
        Load("Entrance");
        Assert.False(MusicCollection.Instance.bgAudioSource.isPlaying);
        Type("send EntranceController OpenSetting");
        Assert.True(Active("soundOffButton") && Active("soundEffectOffButton"));
        Type("send soundOffButton OnClick", "send SettingCloseBtn OnClick");
        Assert.True(MusicCollection.Instance.bgAudioSource.isPlaying);
        Assert.False(Active("SettingPanel"));

        SettingManager.SetPlayBGM(false);
        SettingManager.SetPlaySoundEffect(false);
        SettingManager.SetShowNotice(false);
        Assert.Equal(0, MusicCollection.Instance.bgAudioSource.volume);
        Assert.Equal(0, NGUITools.soundVolume);
        // Turning the notice off saves the string "F" under the ShowNotice key.
        Assert.Equal("F", PlayerPrefs.GetString(StaticDataManager.ShowNotice));
        SettingManager.SetPlayBGM(true);
        SettingManager.SetPlaySoundEffect(true);
        // InitSetting reads the saved values back: music and sound return as on with volume 1, and
        // the notice stays off.
        SettingManager.InitSetting();
        Assert.True(SettingManager.PlayBGM && SettingManager.PlaySoundEffect && !SettingManager.ShowNotice);
        Assert.Equal(1, MusicCollection.Instance.bgAudioSource.volume);
        Assert.Equal(1, NGUITools.soundVolume);
    }

    [Fact]
    public void ShareWritesTheIconAndShowsSuccess()
    {
        Load("Entrance");
        // The one-second wait lets the share finish before "show" dumps the message box's labels.
        string output = Type("send shareBtn OnClick", "wait 1", "show ShowMessageBox");
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "icon.png")));
        Assert.Contains("SimpleMessageLabel: 分享成功~", output);
        // The message box is expected to close by itself within another 1.5 seconds.
        Type("wait 1.5");
        Assert.False(Active("SimpleMessageBox"));
    }
}
