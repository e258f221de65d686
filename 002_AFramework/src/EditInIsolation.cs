/*
 * Holds one enabled flag per entry, serialized but hidden from Unity's inspector.
 */
using UnityEngine;

public class EditInIsolation : MonoBehaviour
{
	[SerializeField]
	[HideInInspector]
	private bool[] _wasEnabled;
}
