using UnityEngine;
using UnityEngine.UI;

public class UIQuest : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	/// <summary>
	/// Update runs every frame while enabled.
	/// </summary>
	private void Update()
	{
	}

	public void BtnGo(int index)
	{
	}

	public void BtnClaim(int index)
	{
	}

	public void UpdateQuestE()
	{
	}

	public void UpdateQuestN()
	{
	}

	public void UpdateQuestH()
	{
	}

	private void HandleUnityVideoResult(bool success)
	{
	}

	private void ShowUnityAds()
	{
	}

	/// <summary>
	/// This field is static, so one reference is shared by every UIQuest and outlives scene loads.
	/// </summary>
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
