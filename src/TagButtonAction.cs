/*
 * Keeps a tab button's look in step with its selection. A selected tab loses its collider and
 * raises its label to y -2; an unselected tab stays clickable with its label at y -8.
 */
using UnityEngine;

public class TagButtonAction : MonoBehaviour {
	public GameObject TageLabel;
	public GameObject AnotherTag;
	public int state;
	void Start () {
		if (state == 1) {
			gameObject.GetComponent<BoxCollider>().enabled = false;
			TageLabel.transform.localPosition = new Vector3(0,-2,0);
		} else {
			TageLabel.transform.localPosition = new Vector3(0,-8,0);
		}
	}
	
	void Update () {
	}

	public void ChangeTagState () {
		foreach (UIToggle item in gameObject.GetComponents<UIToggle>()) {
			item.enabled = false;
			item.value = !item.value;
		}
		gameObject.GetComponent<BoxCollider>().enabled = false;
		TageLabel.transform.localPosition = new Vector3(0,-2,0);
	}
	
	/// <summary>
	/// Reverses ChangeTagState: it flips the toggles back, re-enables the collider and lowers the
	/// label.
	/// </summary>
	public void ChangedBy () {
		foreach (UIToggle item in gameObject.GetComponents<UIToggle>()) {
			item.enabled = false;
			item.value = !item.value;
		}
		gameObject.GetComponent<BoxCollider>().enabled = true;
		TageLabel.transform.localPosition = new Vector3(0,-8,0);
	}
}
