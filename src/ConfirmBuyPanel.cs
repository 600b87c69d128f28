/*
 * Purchase confirmation dialog: confirming hides the panel and then runs the assigned buy callback
 * if one is set, while Close only hides it.
 */
using UnityEngine;

public class ConfirmBuyPanel : MonoBehaviour {
    public delegate void BuyBtnEvent();
	
	public UIButton ConfirmBuyBtn;
	public UISprite ItemIcon;
	public UILabel ItemDescribe;
	public UILabel ItemPrice;
    public UISprite MoneyIcon;

    public BuyBtnEvent buyBtnEvent;

	// Use this for initialization
	void Start () {
        MoneyIcon.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	       
	}

    public void ClickConfirmBuy() {
        // The panel is hidden before the callback runs, so a callback that reopens it leaves it
        // visible.
        gameObject.SetActive(false);
        if (buyBtnEvent != null)
        {
            buyBtnEvent();
        }
    }

    public void Close() {
        gameObject.SetActive(false);
    }
}
