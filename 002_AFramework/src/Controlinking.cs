using UnityEngine;

/// <summary>
/// The level's control links, set on the HUD by the scene.
/// </summary>
public class Controlinking : MonoBehaviour
{
}
