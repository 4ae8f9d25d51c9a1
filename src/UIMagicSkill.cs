/*
 * Shows a builder skill button whose fill and availability follow timer updates from the gameplay
 * event manager. A per-skill effect restarts when the skill becomes ready or is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMagicSkill : MonoBehaviour {
	public Sprite[]	listIconSkill;
	public Image	imgIcon;
	public Image	imgFill;
	public Button	btSkill;

	public GameObject[]	listFx = new GameObject[0];

	private bool isActive;
	private int idSkill;

	void Start () {
		btSkill.onClick.AddListener (ClickRequestActiveSkillBuilder);
		for(int i = 0; i < listFx.Length; i++) {
			listFx [i].SetActive (false);
		}
	}

	public void SetUISkillBuilder(int idSkill) {
		EventGamePlayManager.instance.SendUpdateUISkillBuilder 
		= UpdateTimerBuilderSkillBuilder;
		imgIcon.sprite = listIconSkill [idSkill];
		this.idSkill = idSkill;
	}

	public void UpdateTimerBuilderSkillBuilder(float timeCurrent, float totalTime) {
		// With timeCurrent 3 and totalTime 10, this gives 0.7. The button is enabled only when the
		// two values are equal.
		imgFill.fillAmount = ( totalTime - timeCurrent ) / totalTime;
		if(timeCurrent != totalTime) {
			btSkill.interactable = false;
			isActive = false;
		} else {
			btSkill.interactable = true;
			// isActive makes the ready effect play once per ready period. Deactivating first
			// restarts the effect object.
			if(!isActive) {
				isActive = true;
				listFx [idSkill].SetActive (false);
				listFx [idSkill].SetActive (true);
			}
		}
	}

	public void ClickRequestActiveSkillBuilder() {
		EventGamePlayManager.instance.SendRequestActiveSkillBuilder.Invoke();
		btSkill.interactable = false;
		listFx [idSkill].SetActive (false);
		listFx [idSkill].SetActive (true);
	}
}
