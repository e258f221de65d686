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
	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void SetPosLetterInGame(int id, Vector2 startPos, Sprite letterSprite)
	{
	}

	/// <summary>
	/// The IEnumerator signature lets this run as a coroutine through StartCoroutine.
	/// </summary>
	private IEnumerator DisableWordParent()
	{
		return null;
	}

	public void SpawnLetterSlot(List<LetterInGameInfo> listInfo)
	{
	}

	private IEnumerator CheckCompleteWord()
	{
		return null;
	}

	private void SetAnimCompleteLetter()
	{
	}

	private void SetLetterUI()
	{
	}

	private GameObject GetFakeObj(string name)
	{
		return null;
	}

	private void GetCurrentWordIngame()
	{
	}

	private void GetLetterInGameItem()
	{
	}

	public void CollectLetterInGame(LetterInGameInfo info)
	{
	}

	private LetterSlotController GetLetterSlotCollect(int id)
	{
		return null;
	}

	public void CheckWordVictory()
	{
	}

	public void SetWordNotVictoryYet()
	{
	}

	public bool IsWordComplete()
	{
		return false;
	}

	public bool IsIdLetterCollected(int id, char letter)
	{
		return false;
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
