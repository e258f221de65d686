/*
 * Offers an inspector Create command beside a selectLevel prefab and start and end numbers.
 */
using UnityEngine;

public class CreateLevel : MonoBehaviour
{
	[ContextMenu("Create")]
	public void Create()
	{
	}

	[SerializeField]
	private selectLevel prefab;

	public int start;

	public int end;
}
