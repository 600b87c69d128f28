/*
 * Forwards a guide click to its creator, then to the previous material if one is set, and destroys
 * its own object so it reacts only once.
 */
using UnityEngine;

public class GuideClickAction : MonoBehaviour
{
    public NewPlayerGuideController Creater;
    public BurdeningMaterial Previous;

    void OnClick()
    {
        Creater.OnClicked();
        if (Previous != null)
        {

            Previous.OnClick();
        }
        Destroy(gameObject);
    }
}
