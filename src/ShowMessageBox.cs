/*
 * Holds the shared popups: a tweened toast, a confirm box with one or two buttons, the buy detail
 * panel and the recharge waiting box. The confirm box's sure button runs the MessageOnSure
 * delegate. Other scripts reach the popups through Instance.
 */
using UnityEngine;

public delegate void OnSureFun ();

public class ShowMessageBox : MonoBehaviour {
	public GameObject SimpleMessageBox;
	public GameObject ConfirmMessageBox;
	public GameObject MessageBoxImg;
	public GameObject FoodBoxMessage;
	public UILabel SimpleMessageLabel;
	public UILabel ConfirmMessageLabel;
	
	public static ShowMessageBox Instance;

	public OnSureFun MessageOnSure;
	public GameObject ConfirmBuyPanel;//购买时详细说明面板
	public GameObject ConfirmCancelBtn;
	public GameObject ConfirmSureBtn;
	public GameObject RechargeWaitingBox;//充值进度条
	Vector3 ConfirmSureBtnPosition;
	
	void Start () {
		// Instance is assigned in Start, so it stays null until this Start has run.
		if (Instance == null) {
			Instance = this;
		}
		// The two-button position is captured here so ConfirmMessage can restore the sure button
		// after the one-button overload has moved it.
		ConfirmSureBtnPosition = ConfirmSureBtn.transform.localPosition;
	}
	
	void Update () {
	}
	
	public void SimpleMessage (string _message) {
		SimpleMessageBox.SetActive(true );
		// Both tweens are reset before playing, so a new message restarts the animation even while
		// an earlier one is still showing.
		SimpleMessageBox.GetComponent<TweenScale>().ResetToBeginning();
		SimpleMessageBox.GetComponent<TweenAlpha>().ResetToBeginning();
		SimpleMessageBox.GetComponent<TweenScale>().PlayForward();
		SimpleMessageBox.GetComponent<TweenAlpha>().PlayForward();
		SimpleMessageLabel.text = _message;
	}
	
	public void CloseSimpleBox () {
		SimpleMessageBox.transform.localScale = new Vector3(1,1,1);
		SimpleMessageBox.GetComponent<UIPanel>().alpha = 1;
		SimpleMessageBox.SetActive(false );
	}
	
	public void CloseComfirmBox () {
		ConfirmMessageBox.SetActive(false );
	}
	
	public void ConfirmMessage (string _message) {
		ConfirmMessageBox.SetActive(true );
		ConfirmMessageLabel.text = _message;
		ConfirmCancelBtn.SetActive(true);
		ConfirmSureBtn.transform.localPosition = ConfirmSureBtnPosition;
	}
	
	public void ConfirmMessage (string _message, int ifOneSureBtn) {
		ConfirmMessageBox.SetActive(true );
		ConfirmMessageLabel.text = _message;
		ConfirmCancelBtn.SetActive(false);
		ConfirmSureBtn.transform.localPosition = new Vector3(0,-75,-21);
	}
	
	public void ExcuteConfirmMessage () {
		if (MessageOnSure != null) {
			MessageOnSure();
		}
		// The delegate is cleared after it runs, so a callback fires at most once and later boxes
		// start with no action.
		MessageOnSure = null ;
		ConfirmMessageBox.SetActive(false );
	}

	public void OpenRechargeWaiting () {
		RechargeWaitingBox.SetActive(true);
	}
	
	public void CloseRechargeWaiting () {
		RechargeWaitingBox.SetActive(false);
	}
}
