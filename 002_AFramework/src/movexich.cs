using UnityEngine;

public class movexich : MonoBehaviour
{
	private void Start()
	{
		this.rend = base.GetComponent<Renderer>();
	}

	/// <summary>
	/// The chain's texture runs along it at scrollSpeed a second.
	/// </summary>
	private void Update()
	{
		this.rend.material.mainTextureOffset = new Vector2(0f, Mathf.Repeat(Time.time * this.scrollSpeed, 1f));
	}

	public float scrollSpeed;

	private Renderer rend;
}
