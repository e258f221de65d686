/*
 * Shows a random tip in textTip when it starts; RandomTip can be called again to pick another.
 */
using UnityEngine;
using UnityEngine.UI;

public class randomTip : MonoBehaviour
{
	private void Awake()
	{
		randomTip.Instance = this;
	}

	private void Start()
	{
		this.RandomTip();
	}

	private void Update()
	{
	}

	public void RandomTip()
	{
		// The integer Random.Range excludes its top, so any index of tip can be picked.
		this.textTip.text = this.tip[Random.Range(0, this.tip.Length)];
	}

	public static randomTip Instance;

	public string[] tip;

	public Text textTip;
}
