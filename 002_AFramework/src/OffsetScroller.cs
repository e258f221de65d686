using UnityEngine;

public class OffsetScroller : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// The Scene view camera also counts toward renderer visibility in the editor.
	/// </summary>
	private void OnBecameVisible()
	{
	}

	private void OnBecameInvisible()
	{
	}

	private void Update()
	{
	}

	private void OnDisable()
	{
	}

	public float scrollSpeed;

	private Vector2 savedOffset;

	public Renderer _renderer;

	private bool isVisible;
}
