/*
 * Drives one ingredient button. It shows the remaining count in a label and picks a sprite variant
 * from that count. A click moves one unit onto the shared mark board through GameManager, as long
 * as fewer than six board entries are visible and the board reports a free slot. The label text is
 * the only place the count is stored: GetCount parses it and setMaterialSpriteByCurrentCount
 * rewrites it. A nesting counter greys the button out and blocks clicks.
 */
using UnityEngine;

public class BurdeningMaterial : MonoBehaviour {
	
	public UISprite materialSprite;
	public UISprite numBg;
	public UILabel materialCountLabel;
	public UISprite burdeningSprite;
	public MaterialModel materialMode;
	public int materialID;

	/// <summary>
	/// Each DisableClick adds one and each EnableClick removes one. OnClick does nothing while this
	/// is above zero.
	/// </summary>
	int CalledToDisable;
	
	public void setMaterialSpriteByCurrentCount (int NewCount)
	{		
		materialCountLabel.text = "" + NewCount;
		// The tiers are 16 or more for "duo-", 8 to 15 for "zhong-" and 1 to 7 for "shao-". For
		// example, 9 gives "zhong-" plus the resource name. At zero the sprite and label are
		// hidden, so the checks in OnClick reject later clicks.
		if (NewCount >= 16) {
			materialSprite.spriteName = "duo-" + materialMode.ResourcesName;
			materialSprite.MakePixelPerfect();
		}else if(NewCount >= 8){
			materialSprite.spriteName = "zhong-" + materialMode.ResourcesName;
			materialSprite.MakePixelPerfect();
		}else if(NewCount > 0){
			materialSprite.spriteName = "shao-" + materialMode.ResourcesName;
			materialSprite.MakePixelPerfect();
		}else{
			materialSprite.gameObject.SetActive(false);
			materialCountLabel.text = "0";
			materialCountLabel.gameObject.SetActive(false);
		}
	}

	public int GetCount()
	{
		// int.Parse throws if the label holds non-numeric text.
		return int.Parse (materialCountLabel.text);
	}

	public void Pause()
	{
		Time.timeScale = 0.0f;
	}

	public void OnClick()
	{
		// Six opaque board entries is the cap, checked before any other guard.
		if(GetMaterialNumOnBoard() >= 6)
		{
			ShowMessageBox.Instance.SimpleMessage(Localization.Get("菜板已达上限！"));
			return;
		}

		if(GameManager.Instance.isMarking || CalledToDisable > 0)
		{
			return;
		}


		if (materialCountLabel.text != string.Empty 
		    && materialCountLabel.text != "0" 
		    && materialSprite.gameObject.activeSelf
		    && GameManager.Instance.getMarkBoardFreeCount() != 0
		    ) {
			GameManager.Instance.addMaterialToMarkBoard(materialMode);
			// Decrementing re-runs the tier choice, so going from 8 to 7 switches the sprite from
			// "zhong-" to "shao-".
			setMaterialSpriteByCurrentCount(GetCount() - 1);
		}
	}

	private int GetMaterialNumOnBoard()
	{
		int ret = 0;
		for(int i = 0; i < GameManager.Instance.markBoardMaterialList.Count; ++i)
		{
			MarkBoardMaterial mbmat = GameManager.Instance.markBoardMaterialList[i];
			// Only entries whose alpha is exactly 1 count as occupied, so partly faded entries are
			// not counted.
			if(mbmat.markBoardMaterialSprite.color.a == 1.0f)
			{
				ret = ret + 1;
			}
		}
		return ret;
	}

	public void DisableClick()
	{
		CalledToDisable = CalledToDisable + 1;
		materialSprite.color = Color.gray;
		numBg.color = Color.gray;
	}
	public void EnableClick()
	{
		CalledToDisable = CalledToDisable - 1;
		// The colours return to white only once the counter drops to zero or below.
		if(CalledToDisable <= 0)
		{
			materialSprite.color = Color.white;
			numBg.color = Color.white;
		}
	}
}
