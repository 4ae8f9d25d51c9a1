/*
 * Controls one hero card button in battle. Init subscribes to mana updates, shows the cost and
 * sets an active or empty look from idHero. Mana updates gray out and lock the card while mana is
 * below its cost. A click asks the gameplay event manager for a spawn unless a cooldown is
 * running. DisableSpawnHeroes starts that cooldown, and Update counts it down while draining the
 * countdown image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElementCardBattle : MonoBehaviour {
	
	public int idHero = 50;

	public Image imgAvatar;
	public Image imgCountDownner;

	public Sprite spriteNoCardImg;

	public Button btSpawnHeroes;

	public Text   txtManaCost;

	[Header("FX")]
	[Space(10f)]
	public Material materialGray;

	[HideInInspector]
	public int manaCost;

	public	int		index;
	private float	alphaOffCard = 0.5f;
	private float	alphaOnCard  = 1f;

	private CanvasGroup canvasGroup;

	private float countDownTime;
	private float counter;

	private bool isInit;
	private bool isActive;

	// Update is called once per frame
	void Update () {
		UpdateDelaySpawnHeroes ();
	}

	public void Init(int currentMana, int manaCost, float timeCountDown) {
		EventGamePlayManager.instance.SendUpdateStateMana += UpdateStateMana;
		txtManaCost.text = manaCost + "";
		canvasGroup = GetComponent<CanvasGroup> ();
		imgCountDownner.fillAmount = 0;

		// This must follow the GetComponent call above, because it sets alpha and interactable on
		// canvasGroup.
		CheckActiveCard ();

		if(idHero != (int)IDHeroes.NONE) {
			countDownTime = timeCountDown;
			this.manaCost = manaCost;
		}
		// For an empty card isActive stays false, so this call and every later mana update return
		// at once.
		UpdateStateMana (currentMana);
		isInit = true;

		btSpawnHeroes.onClick.AddListener (() => {
			RequestSpawnHeroes();
		});
	}

	private void UpdateStateMana(int currentMana) {
		if(!isActive) {
			return;
		}
		if (currentMana >= manaCost) {
			SetBgGray(false);
			canvasGroup.interactable = true;
		} else {
			SetBgGray(true);
			canvasGroup.interactable = false;
		}
	}

	void RequestSpawnHeroes() {
		AudioAssistant.Shot (StringHelper.SOUND_BUTTON);
		// The button sound plays even when a running cooldown blocks the request.
		if(counter > 0) {
			return;
		}
		EventGamePlayManager.instance.SendRequestSpawnHeroes.Invoke(idHero, index);
	}

	void UpdateDelaySpawnHeroes() {
		if(counter <= 0) {
			counter = 0;
			return;
		}
		counter -= Time.deltaTime;
		// Fill falls from 1 to 0; with a 4 second cooldown and 1 second left it is 0.25.
		imgCountDownner.fillAmount = counter/countDownTime;
	}

	// Disable Heroes Until Count Done
	public void DisableSpawnHeroes() {
		counter = countDownTime;
	}

	void CheckActiveCard() {
		if(idHero != (int)IDHeroes.NONE) {
			canvasGroup.alpha = alphaOnCard;
			canvasGroup.interactable = true;
			var hashId = DataConfig.HASH_ID_HEORES [idHero];
			imgAvatar.sprite = DataController.Instance.dataResource.listIconHeroes [hashId];
			counter = 0;
			isActive = true;
		} else {
			canvasGroup.alpha = alphaOffCard;
			imgAvatar.sprite = spriteNoCardImg;
			canvasGroup.interactable = false;
		}
	}

	void SetBgGray(bool isGray) {
		if(isGray) {
			imgAvatar.material = materialGray;
		} else {
			imgAvatar.material = null;
		}
	}

	public void ResetCounter() {
		counter = 0;
		imgCountDownner.fillAmount = 0;
	}
}
