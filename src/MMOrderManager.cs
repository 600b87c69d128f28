/*
 * Receives purchase results as string messages. On success it runs and clears the pending
 * AndroidManager.BuyOnSuc callback and shows a success box; on failure it clears the callback and
 * shows the order text.
 */
using UnityEngine;


public class MMOrderManager : MonoBehaviour {

    public static bool buyingPause = false;
	// Use this for initialization
	void Start () {
        Debug.Log("MMOrderManager + this.gameObject.Name" + gameObject.name);
	}

    public void AndroidBuySuc(string order)
    {
        if (AndroidManager.BuyOnSuc != null)
        {
            AndroidManager.BuyOnSuc();
        }
        // Clearing it after the call keeps a later result from running the same callback again.
        AndroidManager.BuyOnSuc = null;
        ShowMessageBox.Instance.SimpleMessage(Localization.Get("购买成功!"));
        Debug.Log("购买成功:" + order);
    }

    public void AndroidBuyFail(string order)
    {
        AndroidManager.BuyOnSuc = null;
        ShowMessageBox.Instance.SimpleMessage(order);
        Debug.Log("购买失败:" + order);
    }

    public void ContinnueGame()
    {

    }
}
