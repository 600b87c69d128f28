/*
 * Tells the guide manager that its overlay button was clicked, then plays the button sound. While
 * paused, the sound call runs with the time scale briefly at 1, which is then set back to 0.
 */
using UnityEngine;

public class GuideButtonClickAction : MonoBehaviour
{
    void OnClick() {
        GuideManager.GetInstance().UnRealButtonClicked();
       
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            MusicCollection.Instance.PlayAudioEffect("Button");
            Time.timeScale = 0;
        }
        else {
            MusicCollection.Instance.PlayAudioEffect("Button");
        }
        
    }
}
