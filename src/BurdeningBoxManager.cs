using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ingredient boxes of a level: its BurdeningMaterial children, filled in order with the
/// level's starting materials.
/// </summary>
public class BurdeningBoxManager : MonoBehaviour {

	public static BurdeningBoxManager Instance;

	private List<BurdeningMaterial> burdeningMaterialList = new List<BurdeningMaterial>();

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Gives the boxes, in order, the current level's starting materials and counts, and hides
	/// the boxes left over.
	/// </summary>
	public void init () {
		BurdeningMaterial[] boxes = GetComponentsInChildren<BurdeningMaterial>(true);
		List<TaskInitMaterial> initMaterialList = GameManager.Instance.currentTasksMode.taskInitMaterialList;
		burdeningMaterialList.Clear();
		for (int i = 0; i < boxes.Length; i++) {
			BurdeningMaterial box = boxes[i];
			if (i >= initMaterialList.Count) {
				box.gameObject.SetActive(false);
				continue;
			}
			box.gameObject.SetActive(true);
			box.materialID = initMaterialList[i].materialID;
			box.materialMode = ModelManager.Instance.materialModelDictionary[box.materialID];
			box.setMaterialSpriteByCurrentCount(int.Parse(initMaterialList[i].materialCount));
			burdeningMaterialList.Add(box);
		}
	}

	public void setEnabled (bool isEnabled) {
		foreach (BurdeningMaterial box in burdeningMaterialList) {
			setBoxEnabled(box, isEnabled);
		}
	}

	public void SetEnabledByID (bool isEnabled, int id) {
		BurdeningMaterial box = getBoxByID(id);
		if (box != null) {
			setBoxEnabled(box, isEnabled);
		}
	}

	public int GetMtrlCountByID (int id) {
		BurdeningMaterial box = getBoxByID(id);
		return box == null ? 0 : box.GetCount();
	}

	public GameObject GetMaterialObjectByID (string id) {
		BurdeningMaterial box = getBoxByID(int.Parse(id));
		return box == null ? null : box.gameObject;
	}

	/// <summary>
	/// Adds one order (Gameconfig's PurchaseQuantity) to each material's box, up to the
	/// material's Toplimit, and shows its sprite and count again.
	/// </summary>
	public void buyMaterialToBurdening (List<int> ids) {
		int quantity = (int)ModelManager.Instance.gameconfigModelDictionary["PurchaseQuantity"].Value;
		foreach (int id in ids) {
			BurdeningMaterial box = getBoxByID(id);
			if (box == null) {
				continue;
			}
			int count = Mathf.Min(box.GetCount() + quantity, box.materialMode.Toplimit);
			box.materialSprite.gameObject.SetActive(true);
			box.materialCountLabel.gameObject.SetActive(true);
			box.setMaterialSpriteByCurrentCount(count);
		}
	}

	private BurdeningMaterial getBoxByID (int id) {
		foreach (BurdeningMaterial box in burdeningMaterialList) {
			if (box.materialID == id) {
				return box;
			}
		}
		return null;
	}

	private void setBoxEnabled (BurdeningMaterial box, bool isEnabled) {
		if (isEnabled) {
			box.EnableClick();
		} else {
			box.DisableClick();
		}
	}
}
