/*
 * Wiggles the rect forever: callrung waits 2 s, then rung swings it and calls callrung again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class itemMoreGame : MonoBehaviour
{
	private void Start()
	{
		this.callrung();
	}

	private void rung()
	{
		// Four yoyo loops of 0.1 s swing it out and back twice.
		this._rect.DOLocalRotate(new Vector3(0f, 0f, 15f), 0.1f).SetLoops(4, LoopType.Yoyo).OnComplete(this.callrung);
	}

	private void callrung()
	{
		base.Invoke("rung", 2f);
	}

	public Image _img;

	public RectTransform _rect;

	public Animator _ani;
}
