using UnityEngine;

/// <summary>
/// Holds the noodle model shown by a food sprite.
/// </summary>
public class ChainFood : MonoBehaviour {

	public int ID;
	public UISprite foodSprite;
	public NoodleModel noodleMode;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
