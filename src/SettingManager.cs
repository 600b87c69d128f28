/*
 * Holds three on/off settings, background music, sound effects and notices, as static flags
 * persisted in PlayerPrefs as "T" or "F". InitSetting must run before the flags are used. A
 * missing key defaults to on and is saved as "T", while a stored value applies the matching
 * volume. The setters act only when the value changes, updating the volume and the stored string
 * together.
 */
using UnityEngine;

public class SettingManager
{
    public static bool PlayBGM;
    public static bool PlaySoundEffect;
    public static bool ShowNotice;

    public static void InitSetting()
    {
        string savedSetting = PlayerPrefs.GetString(StaticDataManager.PlayBackGroundMusic);
        if (savedSetting == string.Empty)
        {
            // The first-run path sets no volume, so the current volumes stay as they are.
            PlayBGM = true;
            PlayerPrefs.SetString(StaticDataManager.PlayBackGroundMusic, "T");
            
        }
        else if (savedSetting == "T")
        {
            PlayBGM = true;

            AudioManager.SetBackgroundMusicVolume(1);
        }
        else
        {
            // Any stored value other than "T" counts as off.
            PlayBGM = false;

            AudioManager.SetBackgroundMusicVolume(0);
        }

        savedSetting = PlayerPrefs.GetString(StaticDataManager.PlaySoundEffect);
        if (savedSetting == string.Empty)
        {
            PlaySoundEffect = true;
            PlayerPrefs.SetString(StaticDataManager.PlaySoundEffect, "T");

        }
        else if (savedSetting == "T")
        {
            PlaySoundEffect = true;

            NGUITools.soundVolume = 1;
        }
        else
        {
            PlaySoundEffect = false;

            NGUITools.soundVolume = 0;
        }

        savedSetting = PlayerPrefs.GetString(StaticDataManager.ShowNotice);
        if (savedSetting == string.Empty)
        {
            ShowNotice = true;
            PlayerPrefs.SetString(StaticDataManager.ShowNotice, "T");

        }
        else if (savedSetting == "T")
        {
            ShowNotice = true;
        }
        else
        {
            ShowNotice = false;
            
        }
           
    }

    public static void SetPlayBGM(bool isPlay)
    {
        // Comparing with the cached flag skips redundant writes; this relies on InitSetting having
        // loaded the flag.
        if (PlayBGM != isPlay)
        {
            if (isPlay)
            {
                AudioManager.SetBackgroundMusicVolume(1);

                PlayerPrefs.SetString(StaticDataManager.PlayBackGroundMusic, "T");
            }
            else
            {
                AudioManager.SetBackgroundMusicVolume(0);

                PlayerPrefs.SetString(StaticDataManager.PlayBackGroundMusic, "F");
            }
            PlayBGM = isPlay;
        }
    }

    public static void SetPlaySoundEffect(bool isPlay)
    {
        if (PlaySoundEffect != isPlay)
        {
            if (isPlay)
            {
                NGUITools.soundVolume = 1;
                PlayerPrefs.SetString(StaticDataManager.PlaySoundEffect, "T");
            }
            else
            {
                NGUITools.soundVolume = 0;
                PlayerPrefs.SetString(StaticDataManager.PlaySoundEffect, "F");
            }
            PlaySoundEffect = isPlay;
        }
    }

    public static void SetShowNotice(bool isShow)
    {
        // Only the flag and the stored string change here; no volume is involved.
        if (ShowNotice != isShow)
        {
            if (isShow)
            {
                PlayerPrefs.SetString(StaticDataManager.ShowNotice, "T");
            }
            else
            {
                PlayerPrefs.SetString(StaticDataManager.ShowNotice, "F");
            }
            ShowNotice = isShow;
        }
    }

}
