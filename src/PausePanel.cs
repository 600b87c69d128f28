/*
 * Pause menu that hides itself before opening settings, resuming the game, or opening the
 * return-to-menu prompt. The prompt comes from the NoteTextController that Start finds, so Start
 * must have run first.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{

    public GameObject settingPanel;
    public void settingButtonClick()
    {
        this.gameObject.SetActive(false);
        settingPanel.SetActive(!settingPanel.activeSelf);
    }

    public void closeButtonClick()
    {
        this.gameObject.SetActive(false);

        GameManager.Instance.returnGame();
    }

    NoteTextController NoteText;
    protected void Start()
    {
        NoteText = GameObject.FindObjectOfType<NoteTextController>();
    }

    public void ReturnBackToMainMenu()
    {
        NoteText.Open();
        this.gameObject.SetActive(false);

    }
}
