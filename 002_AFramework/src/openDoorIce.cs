using System.Collections;
using UnityEngine;

public class openDoorIce : MonoBehaviour
{
	private void Awake()
	{
	}

	private bool isRescueLevel()
	{
		return default(bool);
	}

	private IEnumerator WaitWin()
	{
		return null;
	}

	public Vector3 GetVictoryPos()
	{
		return default(Vector3);
	}

	private bool isOpen;

	public static openDoorIce Instance;

	/// <summary>
	/// Static, so one flag is shared by every door instance and keeps its value across scene loads
	/// until code resets it.
	/// </summary>
	public static bool openIce;

	public GameObject IceDoor;

	private Animator anim;
}
