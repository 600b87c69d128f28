using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The page flags of level select: one toggle per page, the centred page's flag on.
/// </summary>
public class TaskPageFlageAction : MonoBehaviour {

	public GameObject Flage;

	private List<UIToggle> flageList = new List<UIToggle>();

	public void InitPageFlage (int pages) {
		for (int i = 0; i < pages; i++) {
			GameObject newFlage = NGUITools.AddChild(gameObject, Flage);
			newFlage.name = "Flage" + i;
			flageList.Add(newFlage.GetComponent<UIToggle>());
		}
	}

	/// <summary>
	/// Turns on the flag of the page that level select is centred on, and the others off.
	/// </summary>
	public void ResetFlage () {
		GameObject centeredPage = SelectTaskController.GetInstance().CenterOn.centeredObject;
		int pageIndex = centeredPage == null ? -1 : centeredPage.GetComponent<TaskPageAction>().GetPageIndex();
		for (int i = 0; i < flageList.Count; i++) {
			flageList[i].value = (i == pageIndex);
		}
	}
}
