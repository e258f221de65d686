using UnityEngine;

public class movexich : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public float scrollSpeed;

	private Renderer rend;
}
