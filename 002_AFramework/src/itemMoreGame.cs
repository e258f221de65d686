using UnityEngine;
using UnityEngine.UI;

public class itemMoreGame : MonoBehaviour
{
	private void rung()
	{
	}

	private void callrung()
	{
	}

	public Image _img;

	public RectTransform _rect;

	public Animator _ani;
}
