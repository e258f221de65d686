using UnityEngine;
using UnityEngine.UI;

public class randomTip : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void RandomTip()
	{
	}

	/// <summary>
	/// Static, so the last instance to assign it is the one other scripts reach.
	/// </summary>
	public static randomTip Instance;

	public string[] tip;

	public Text textTip;
}
