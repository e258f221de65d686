/*
 * Adds a component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class ChongChong2Transform : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
