/*
 * BurdeningMaterial counts a board entry as occupied only when this sprite's alpha is exactly 1.
 */
using UnityEngine;

public class MarkBoardMaterial : MonoBehaviour {

	public UISprite markBoardMaterialSprite;

	public int materialID;
}
