/*
 * Fills the quest panel's three difficulty rows, indexes 0, 1 and 2, from the dailyMission
 * singleton's quest texts and toggles each row's go, claim and cleared objects. The text shown
 * comes from a step saved per index in PlayerPrefs. Go opens the level-select scene, and claim
 * hands the row index to dailyMission. Awake publishes this instance as Instance before Start
 * fills the rows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIQuest : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		this.UpdateQuestE();
		this.UpdateQuestN();
		this.UpdateQuestH();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Go plays: the level select opens.
	/// </summary>
	public void BtnGo(int index)
	{
		SceneManager.LoadScene(SceneName.SELECT_LEVEL);
	}

	public void BtnClaim(int index)
	{
		dailyMission.Instance.ClaimQuest(index, 1);
	}

	public void UpdateQuestE()
	{
		this.UpdateQuest(0, this.textQuestE, this.textDetailQuestE, dailyMission.Instance.textQuestE, dailyMission.Instance.textDetailE);
	}

	public void UpdateQuestN()
	{
		this.UpdateQuest(1, this.textQuestN, this.textDetailQuestN, dailyMission.Instance.textQuestN, dailyMission.Instance.textDetailN);
	}

	public void UpdateQuestH()
	{
		this.UpdateQuest(2, this.textQuestH, this.textDetailQuestH, dailyMission.Instance.textQuestH, dailyMission.Instance.textDetailH);
	}

	/// <summary>
	/// Shows the day's quest of one difficulty and its one button: go while not done, claim once
	/// done, the cleared mark once claimed.
	/// </summary>
	private void UpdateQuest(int index, Text text, Text detail, string[] quests, string[] details)
	{
		// The step defaults to 0 and indexes both text arrays, so it must stay below their
		// lengths.
		int step = PlayerPrefs.GetInt("QuestStep_" + index, 0);
		text.text = quests[step];
		detail.text = details[step];
		bool done = dailyMission.Instance.IsQuestDone(index);
		bool claimed = dailyMission.Instance.IsQuestClaimed(index);
		// For example, a quest that is done but unclaimed shows only the claim button, and
		// claiming swaps that button for the cleared mark.
		this.btnGo[index].SetActive(!done);
		this.btnClaim[index].SetActive(done && !claimed);
		this.textClear[index].SetActive(claimed);
	}

	private void HandleUnityVideoResult(bool success)
	{
	}

	private void ShowUnityAds()
	{
	}

	public static UIQuest Instance;

	public Text textQuestE;

	public Text textDetailQuestE;

	public Text textQuestN;

	public Text textDetailQuestN;

	public Text textQuestH;

	public Text textDetailQuestH;

	public GameObject[] btnGo;

	public GameObject[] btnClaim;

	public GameObject[] textClear;
}
