using UnityEngine;

/// <summary>
/// A sword lying in the level that the player runs to and picks up.
/// </summary>
public class SwordCollectionController : MonoBehaviour
{
}
