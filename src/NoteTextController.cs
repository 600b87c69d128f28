/*
 * Return-to-menu prompt: Open shows the note, pauses and stops the music. OK goes back to the main
 * menu and sets the time scale to 1, unless a GuideComponent(Clone) object has a UIPanel among its
 * children. Close hides the note, resumes the game and restarts the music if it is enabled.
 */
using UnityEngine;

public class NoteTextController : MonoBehaviour
{
    public GameObject NoteText;

    public void Open() {
        NoteText.SetActive(true);
        GameManager.Instance.pauseGame();
        MusicCollection.Instance.bgAudioSource.Stop();
    }

    public void OnClickOK() {
        SceneSwitchManager.ReturnToMainMenu();
       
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

    public void OnClickClose() {
        NoteText.SetActive(false);
        GameManager.Instance.returnGame();
        if (SaveDataManager.IfPlayBgMusic == 1)
        {
            MusicCollection.Instance.bgAudioSource.Play();
        }
    }
}
