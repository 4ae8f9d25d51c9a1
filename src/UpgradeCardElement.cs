using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A hero card in the upgrade scroll. While enabled it listens to EventBuildUpManager events and
/// ignores any event whose id is not its own heroID.
/// </summary>
public class UpgradeCardElement : MonoBehaviour
{
	public int heroID { get; set; }

	/// <summary>
	/// The avatar
	/// </summary>
	[SerializeField] private Image avatar;
	/// <summary>
	/// The list should be gray scale
	/// </summary>
	[SerializeField] private Image[] listShouldBeGrayScale;
	/// <summary>
	/// The outter glow
	/// </summary>
	[SerializeField] private Image outterGlow;
	/// <summary>
	/// The outter glow mini
	/// </summary>
	[SerializeField] private Image outterGlowMini;
	/// <summary>
	/// The level
	/// </summary>
	[SerializeField] private Text level;
	/// <summary>
	/// The img role
	/// </summary>
	[SerializeField] private Image imgRole;
	/// <summary>
	/// The upgrade animation
	/// </summary>
	[SerializeField] private Animation upgradeAnimation;

	/// <summary>
	/// The child object
	/// </summary>
	[SerializeField] private Transform childObj;

	/// <summary>
	///Vector3 Original value
	/// </summary>
	private Vector3 originalVector;

	/// <summary>
	///Vector3 Max Value
	/// </summary>
	private Vector3 maxVector = new Vector3(1.1f, 1.1f, 1.1f);
	/// <summary>
	/// The index
	/// </summary>
	private int index;
	/// <summary>
	/// The faded color of a locked avatar
	/// </summary>
	private Color FadedColor = new Color(0.3f,0.3f,0.3f,1f);
	///<summary>
	///grayScale material 
	/// </summary>
	[SerializeField] private Material grayScaleMaterial;

	[SerializeField] private Image imgFillerAmount;

    private void Awake()
    {
		GetComponent<Button>().onClick.AddListener(OnClicked);
		// Captured before any scaling so OnPageChanged can restore the inspector scale after the
		// 1.1 focus scale.
		originalVector = childObj.localScale;


	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		// Subscribed on enable and removed on disable, so inactive cards are not updated.
		EventBuildUpManager.instance.delegateOnHeroLevelChange += OnLevelChange;
		EventBuildUpManager.instance.delegateChangeOutter += OnChangeOutterSprite;
		EventBuildUpManager.instance.delegateOnChangeRarity += OnChangeRarity;
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable()
    {
		EventBuildUpManager.instance.delegateOnHeroLevelChange -= OnLevelChange;
		EventBuildUpManager.instance.delegateChangeOutter -= OnChangeOutterSprite;
		EventBuildUpManager.instance.delegateOnChangeRarity -= OnChangeRarity;
	}

	/// <summary>
	/// Raises the level change event.
	/// </summary>
	private void OnLevelChange(int id,int level)
    {
		if (heroID != id)
			return;
		this.level.text = string.Format(StringHelper.LEVEL_SHOW_STRING,level);
    }

	/// <summary>
	/// Raises the change outter sprite event.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="outterNew">Outter new.</param>
	/// <param name="miniOuterNew">Mini outer new.</param>
	private void OnChangeOutterSprite(int id,Sprite outterNew, Sprite miniOuterNew)
    {
		if (heroID != id)
			return;
		outterGlow.sprite = outterNew;
		outterGlowMini.sprite = miniOuterNew;
	}

	/// <summary>
	/// Raises the change star number event.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="numberStar">Number star.</param>
	private void OnChangeStarNumber(int id, int numberStar)
    {
		if (heroID != id)
			return;
		
    }

	private void OnChangeRarity(int id, int theRarity)
	{
		if (heroID != id)
			return;

		int idCard = DataController.Instance.IdHeroToIdCard(heroID);
		int amount = DataController.Instance.userController.GetQuantityItem(idCard);
		int pieceRequire = DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(theRarity);
		// The ratio of owned pieces to required pieces, e.g. 3 of 10 gives 0.3. It passes 1 when
		// more pieces are owned than required.
		float percentFill = (float)amount / (float)pieceRequire;
		// This tweens over half a second, while SetChangableData sets the fill at once.
		imgFillerAmount.DOFillAmount(percentFill, 0.5f);

		// An upgrade is allowed when owned pieces are at least the requirement, so equal counts
		// qualify.
		UpgradeSolution(amount >= pieceRequire);

	}

	private void UpgradeSolution(bool isAllow)
    {
		upgradeAnimation.enabled = isAllow;
		imgFillerAmount.sprite = DataController.Instance.GetFillCardUpgradeImage(isAllow);
    }

	/// <summary>
	/// Raises the page changed event.
	/// </summary>
	/// <param name="pageNo">Page no.</param>
	public void OnPageChanged(int pageNo)
	{
		// index is the scroll position set in SetUnChangableData. Only the card on the current
		// page is enlarged and plays the snap sound. Every other card goes back to its original
		// scale.
		bool isTarget = pageNo == index;
		childObj.localScale = isTarget ? maxVector : originalVector;
		if (isTarget)
		{
			AudioAssistant.Shot(StringHelper.SOUND_SCROLL_SNAP);
		}
	}

	private void OnClicked()
	{
		EventBuildUpManager.instance.OnPageMove(index);
	}

	/// <summary>
	/// Must run before events arrive, because every handler compares against heroID, which is 0
	/// until set here.
	/// </summary>
	public void SetUnChangableData(int index,int id,Sprite roleImage)
    {
		this.index = index;
		this.heroID = id;
		imgRole.sprite = roleImage;
		this.avatar.sprite = DataController.Instance.GetAvatarHeroesByIDHeroes(heroID);
	}

	public void SetChangableData(bool isUnlocked,int inputLevel,int levelRarity)
    {
		// Locked heroes are measured against the cards needed to unlock. Unlocked heroes are
		// measured against the next evolution requirement.
		int amountCardReq = isUnlocked ? DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(levelRarity)
			: DataController.Instance.GetNumberCardToGetUnit(heroID);
		this.level.text = isUnlocked ? string.Format(StringHelper.LEVEL_SHOW_STRING, inputLevel) : "Locked";
        
		int idCard = DataController.Instance.IdHeroToIdCard(heroID);
		int amount = DataController.Instance.userController.GetQuantityItem(idCard);
		float percentFill = (float)amount / (float)amountCardReq;
		imgFillerAmount.fillAmount = percentFill;

        UpgradeSolution(amount >= amountCardReq);
		
		outterGlow.sprite = DataController.Instance.GetSpriteCardRarityLevel(levelRarity);
		outterGlowMini.sprite = DataController.Instance.GetSpriteCardRarityMiniOutterLevel(levelRarity);

		SetUnlocked(isUnlocked);
	}

	public void SetUnlocked(bool isUnlocked)
	{
		// Locked cards get a 0.3 grey tint and the grayscale material. Unlocking sets the material
		// to null so each Image falls back to its default.
		avatar.color = isUnlocked ? Color.white : FadedColor;

		if (isUnlocked)
		{
			for (int i = 0; i < listShouldBeGrayScale.Length; i++)
			{
				listShouldBeGrayScale[i].material = null;
			}
		}
		else
		{
			for (int i = 0; i < listShouldBeGrayScale.Length; i++)
			{
				listShouldBeGrayScale[i].material = grayScaleMaterial;
			}
		}	
	}

}
