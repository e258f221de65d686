using System.Collections;
using UnityEngine;

public class openDoorIce : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
		openIce = false;
		this.anim = base.GetComponent<Animator>();
	}

	private void Start()
	{
		if (this.isRescueLevel())
		{
			base.StartCoroutine(this.WaitWin());
		}
	}

	/// <summary>
	/// A rescue level is one with a cage to open.
	/// </summary>
	private bool isRescueLevel()
	{
		return Cage.instance != null;
	}

	/// <summary>
	/// Once openIce is set the ice door opens and the level is won.
	/// </summary>
	private IEnumerator WaitWin()
	{
		yield return new WaitUntil(() => openIce);
		this.isOpen = true;
		this.anim.SetTrigger("Open");
		this.IceDoor.SetActive(false);
		GameManager.instance.win = true;
		GameManager.instance.CheckWin();
	}

	public Vector3 GetVictoryPos()
	{
		return base.transform.position;
	}

	private bool isOpen;

	public static openDoorIce Instance;

	/// <summary>
	/// Static, so one flag is shared by every door instance; the cage sets it when it opens and
	/// each level's door clears it when it wakes.
	/// </summary>
	public static bool openIce;

	public GameObject IceDoor;

	private Animator anim;
}
