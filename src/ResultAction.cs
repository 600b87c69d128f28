/*
 * Fills a result panel with the task number, gold, happy and sad guest counts, stars and a note.
 * It can also show a high score mark, which appears 0.3 s later.
 */
using UnityEngine;

public class ResultAction : MonoBehaviour {

    public UILabel MoneyLabel;
    public UILabel HappyLabel;
    public UILabel SadLabel;

    public GameObject[] Stars;
    public GameObject HighScoreFlage;

    public UILabel TaskIDLabel;
	public UILabel ToldYouTabel;
    public GameObject NextTask;
    public GameObject BtnGrid;
    public UILabel GoldTotal;

    public void SetResultData(int TaskID , int money , 
        int happyGuestCount , int sadGuestCount , int numStar , bool showHighScoreFlage , string TextNote)
    {
        TaskIDLabel.text = "第" + TaskID + "关";
        MoneyLabel.text = "" + money;
        HappyLabel.text = "" + happyGuestCount;
        SadLabel.text = "" + sadGuestCount;

        if (NextTask != null)
        {
            if (!ModelManager.Instance.tasksModelDictionary.ContainsKey(TaskID + 1 + 9000))
                NextTask.SetActive(false);

            // This check sets NextTask's final visibility either way. NextTask is hidden once the
            // selected task ID reaches Tasks.Instance().num(), and shown otherwise.
            if (TaskDataManager.GetInstance().GetSelectedTaskID() >= Tasks.Instance().num())
                NextTask.SetActive(false);
            else
                NextTask.SetActive(true); 
        }
         
        // All stars go off first, then the first numStar turn on. numStar must not exceed
        // Stars.Length.
        foreach (GameObject star in Stars)
            star.SetActive(false);
        for (int i = 0; i < numStar; i++)
            Stars[i].SetActive(true);


        if (showHighScoreFlage && HighScoreFlage != null)
            Invoke("ShowSignet", 0.3f);

		ToldYouTabel.text = TextNote;
    }

    void ShowSignet()
    {
        HighScoreFlage.SetActive(true);
    }

}
