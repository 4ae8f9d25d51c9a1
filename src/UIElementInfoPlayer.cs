/*
 * Shows a player's icon and health bar, scaling the bar's x relative to the x scale read in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElementInfoPlayer : MonoBehaviour {
	public Image		imgIcon;
	public Transform	transHP;
	public Image		imgHP;

	private float scaleFirst;

	private Vector3 tempVector3 = new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
		scaleFirst = transHP.localScale.x;
	}

	public void SetIcon(Sprite spriteIcon) {
		imgIcon.sprite = spriteIcon;
	}

	public void SetImgHP(Sprite spriteHp) {
		imgHP.sprite = spriteHp;
	}

	public void SetHealth(float currentHealth, float maxHealth) {
		if(currentHealth <= 0) {
			currentHealth = 0;
		}
		tempVector3 = transHP.localScale;
		// With 30 of 120 health and a starting x scale of 2, this gives 0.5. Negative health was
		// clamped to 0 above.
		tempVector3.x = currentHealth / maxHealth * scaleFirst;
		transHP.localScale = tempVector3;
	}
}
