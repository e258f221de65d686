using UnityEngine;

public class ControllRope3 : MonoBehaviour
{
	public GameObject Rope;

	public Transform pos1;

	public Transform pos2;

	public GameObject Rope2;

	public Transform pos1_2;

	public Transform pos2_2;

	public Transform pos1nut;

	public Transform pos2nut;

	public GameObject nutbam;

	public static bool down;

	public static bool down1;

	public static bool down2;

	public static bool down3;

	private float t;
}
