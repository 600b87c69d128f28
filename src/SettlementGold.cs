using UnityEngine;

/// <summary>
/// The coins a served guest leaves on the table.
/// </summary>
public class SettlementGold : MonoBehaviour {

	public int gold;

	/// <summary>
	/// Adds the coins to the level's turnover and removes them.
	/// </summary>
	public void click () {
		GameManager.Instance.AddCurrentGold(gold);
		Destroy(gameObject);
	}

	/// <summary>
	/// Sends the coins to the fortune cat, where they are collected as by click().
	/// </summary>
	public void moveToCat () {
		Vector3 from = transform.localPosition;
		transform.position = GameManager.Instance.Cat.transform.position;
		TweenPosition tween = gameObject.AddComponent<TweenPosition>();
		tween.from = from;
		tween.to = transform.localPosition;
		tween.duration = 0.5f;
		tween.AddOnFinished(click);
		tween.ResetToBeginning();
		tween.PlayForward();
	}
}
