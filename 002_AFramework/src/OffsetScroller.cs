/*
 * Scrolls a renderer's shared material texture sideways while any camera sees the object, keeping
 * the vertical offset saved at Start and restoring it when disabled.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour
{
	private void Start()
	{
		this.savedOffset = this._renderer.sharedMaterial.mainTextureOffset;
	}

	private void OnBecameVisible()
	{
		this.isVisible = true;
	}

	private void OnBecameInvisible()
	{
		this.isVisible = false;
	}

	/// <summary>
	/// While seen, the texture runs across at scrollSpeed a second.
	/// </summary>
	private void Update()
	{
		if (!this.isVisible)
		{
			return;
		}
		// Repeat wraps the offset into 0 to 1; for example, time 2.5 at speed 0.6 gives 1.5, shown
		// as 0.5.
		float x = Mathf.Repeat(Time.time * this.scrollSpeed, 1f);
		this._renderer.sharedMaterial.mainTextureOffset = new Vector2(x, this.savedOffset.y);
	}

	private void OnDisable()
	{
		this._renderer.sharedMaterial.mainTextureOffset = this.savedOffset;
	}

	public float scrollSpeed;

	private Vector2 savedOffset;

	public Renderer _renderer;

	private bool isVisible;
}
