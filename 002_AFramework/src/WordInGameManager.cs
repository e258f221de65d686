using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Private [SerializeField] lists below are saved with the scene and loaded before Awake runs.
/// </summary>
public class WordInGameManager : SingletonMonoBehaviour<WordInGameManager>
{
	public override void Awake()
	{
		base.Awake();
		this.listLetterSlotController = new List<LetterSlotController>();
		this.listObjFake = new List<GameObject>();
	}

	/// <summary>
	/// The word shows its slots, the letters collected before revealed, and the level holds the
	/// letters still to collect.
	/// </summary>
	private void Start()
	{
		this.GetCurrentWordIngame();
		this.SpawnLetterSlot(this.letterWordInGame);
		this.SetLetterUI();
		this.GetLetterInGameItem();
	}

	public void SetPosLetterInGame(int id, Vector2 startPos, Sprite letterSprite)
	{
	}

	/// <summary>
	/// The IEnumerator signature lets this run as a coroutine through StartCoroutine.
	/// </summary>
	private IEnumerator DisableWordParent()
	{
		yield return new WaitForSeconds(2f);
		this.wordParentRect.gameObject.SetActive(false);
	}

	public void SpawnLetterSlot(List<LetterInGameInfo> listInfo)
	{
		foreach (LetterInGameInfo info in listInfo)
		{
			LetterSlotController slot = Instantiate(this.letterSlotPrefab, this.wordParentRect).GetComponent<LetterSlotController>();
			slot.SetData(info);
			this.listLetterSlotController.Add(slot);
		}
	}

	/// <summary>
	/// Once the collected letter is revealed, the word is checked for its victory.
	/// </summary>
	private IEnumerator CheckCompleteWord()
	{
		yield return new WaitForSeconds(1f);
		this.CheckWordVictory();
	}

	/// <summary>
	/// The slots play their reveal once more, one after the other within maxTimeDelayOfAnim, and
	/// their letters are spent.
	/// </summary>
	private void SetAnimCompleteLetter()
	{
		int count = this.listLetterSlotController.Count;
		for (int i = 0; i < count; i++)
		{
			LetterSlotController slot = this.listLetterSlotController[i];
			slot.SetDelayTimeDotweenAnim(slot.maxTimeDelayOfAnim * i / count);
			slot.ShowTextCollected();
			slot.CompleteLetter();
		}
	}

	private void SetLetterUI()
	{
		foreach (LetterSlotController slot in this.listLetterSlotController)
		{
			if (this.IsIdLetterCollected(slot.GetID(), slot.GetLetter()))
			{
				slot.CheckCollected();
			}
		}
	}

	private GameObject GetFakeObj(string name)
	{
		return null;
	}

	/// <summary>
	/// Each letter of the word takes its green sprite and is sorted by whether it was collected.
	/// </summary>
	private void GetCurrentWordIngame()
	{
		this.letterCurrentCollected = new List<LetterInGameInfo>();
		this.letterCurrentNotCollected = new List<LetterInGameInfo>();
		foreach (LetterInGameInfo info in this.letterWordInGame)
		{
			info.letterSprite = System.Array.Find(this.alphabetSprite, a => a.letter == info.letter).letterSpriteGreen;
			if (this.IsIdLetterCollected(info.id, info.letter))
			{
				this.letterCurrentCollected.Add(info);
			}
			else
			{
				this.letterCurrentNotCollected.Add(info);
			}
		}
	}

	/// <summary>
	/// The level's letter items take the letters not collected yet; items left over are hidden.
	/// </summary>
	private void GetLetterInGameItem()
	{
		for (int i = 0; i < this.listLetterInGameController.Length; i++)
		{
			bool hasLetter = i < this.letterCurrentNotCollected.Count;
			this.listLetterInGameController[i].gameObject.SetActive(hasLetter);
			if (hasLetter)
			{
				this.listLetterInGameController[i].SetLetter(this.letterCurrentNotCollected[i]);
			}
		}
	}

	public void CollectLetterInGame(LetterInGameInfo info)
	{
		this.letterCurrentNotCollected.RemoveAll(l => l.id == info.id);
		this.letterCurrentCollected.Add(info);
		this.GetLetterSlotCollect(info.id).ShowTextCollected();
		StartCoroutine(this.CheckCompleteWord());
	}

	private LetterSlotController GetLetterSlotCollect(int id)
	{
		return this.listLetterSlotController.Find(slot => slot.GetID() == id);
	}

	/// <summary>
	/// A complete word wins: the home shows its reward box, its slots play and the word hides.
	/// </summary>
	public void CheckWordVictory()
	{
		if (this.IsWordComplete())
		{
			MainMenuManager.isWordComplete = true;
			AchievementInfo.Count(TypeAchievement.CompleteTheWord);
			this.SetAnimCompleteLetter();
			StartCoroutine(this.DisableWordParent());
		}
	}

	public void SetWordNotVictoryYet()
	{
		MainMenuManager.isWordComplete = false;
	}

	public bool IsWordComplete()
	{
		return this.letterCurrentNotCollected.Count == 0;
	}

	public bool IsIdLetterCollected(int id, char letter)
	{
		return LetterInGameData.IsCollected(id, letter);
	}

	/// <summary>
	/// Header only labels fields in the Inspector and does not change what is serialized.
	/// </summary>
	[Header("Prefabs")]
	public GameObject letterSlotPrefab;

	public GameObject letterIngameUITextFakePrefab;

	[SerializeField]
	private RectTransform wordParentRect;

	[SerializeField]
	private List<LetterInGameInfo> letterWordInGame;

	[SerializeField]
	private List<LetterInGameInfo> letterCurrentCollected;

	[SerializeField]
	private List<LetterInGameInfo> letterCurrentNotCollected;

	[SerializeField]
	private LetterIngameController[] listLetterInGameController;

	/// <summary>
	/// This field is not serialized, so it is null after load unless code assigns it.
	/// </summary>
	private List<LetterSlotController> listLetterSlotController;

	[Header("Fake Objects")]
	private List<GameObject> listObjFake;

	[Header("Sprites")]
	public AlphabetSprite[] alphabetSprite;
}
