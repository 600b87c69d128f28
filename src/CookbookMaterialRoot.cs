using UnityEngine;

/// <summary>
/// References for one ingredient row in the cookbook.
/// </summary>
public class CookbookMaterialRoot : MonoBehaviour {

	public UISprite materialSprite;
	public UILabel materialLabel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
