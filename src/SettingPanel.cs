/*
 * Toggles background music and sound effects by flipping SaveDataManager flags. Each time the
 * panel is enabled it shows the on or off button that matches the saved state.
 */
using UnityEngine;

public class SettingPanel : MonoBehaviour
{
	public GameObject soundOnButton;
	public GameObject soundOffButton;

	public static SettingPanel instance;
	public GameObject soundEffectOnButton;
	public GameObject soundEffectOffButton;

	void Awake ()
	{
		instance = this;
	}

	void OnEnable ()
	{
		if (SaveDataManager.IfPlayBgMusic == 1)
		{
			soundOnButton.SetActive(true);
			soundOffButton.SetActive(false);
		}
		else
		{
			soundOnButton.SetActive(false);
			soundOffButton.SetActive(true);
		}
		
		if (SaveDataManager.IfPlayAudioEffect == 1)
		{
			soundEffectOnButton.SetActive(true);
			soundEffectOffButton.SetActive(false);
		}
		else
		{
			soundEffectOnButton.SetActive(false);
			soundEffectOffButton.SetActive(true);
		}
	}

	public void soundOnOffButtonClick ()
	{
		// A flag other than 0 or 1 is left unchanged here, yet the buttons below still swap.
		switch (SaveDataManager.IfPlayBgMusic)
		{
			case 1:
				SaveDataManager.IfPlayBgMusic = 0;
				MusicCollection.Instance.bgAudioSource.Stop();
				break;
			case 0:
				SaveDataManager.IfPlayBgMusic = 1;
				// Music turned on resumes only in the "Entrance" scene; in "Game" it resumes when
				// the panel closes.
				if (Application.loadedLevelName == "Entrance")
				{
					MusicCollection.Instance.bgAudioSource.Play();
				}
				break;
		}
		// The on button copies the off button's state, then the off button takes the opposite. On
		// shown and off hidden becomes on hidden and off shown.
		soundOnButton.SetActive(soundOffButton.activeSelf);
		soundOffButton.SetActive(!soundOnButton.activeSelf);
	}

	public void soundEffectOnOffButtonClick ()
	{
		switch (SaveDataManager.IfPlayAudioEffect)
		{
			case 1:
				SaveDataManager.IfPlayAudioEffect = 0;
				break;
			case 0:
				SaveDataManager.IfPlayAudioEffect = 1;
				break;
		}
		soundEffectOnButton.SetActive(soundEffectOffButton.activeSelf);
		soundEffectOffButton.SetActive(!soundEffectOnButton.activeSelf);
	}

	/// <summary>
	/// 关闭按钮点击
	/// </summary>
	public void closeButtonClick()
	{
		gameObject.SetActive(false);
		//游戏内判断
		if (Application.loadedLevelName == "Game")
		{
			// Closing in the Game scene hands control back to the game.
			GameManager.Instance.returnGame();
		}
		//背景音乐设置
		if (SaveDataManager.IfPlayBgMusic == 1 && Application.loadedLevelName == "Game")
		{
			MusicCollection.Instance.bgAudioSource.Play();
		}
	}
}
