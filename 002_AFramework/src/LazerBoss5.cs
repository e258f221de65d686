using UnityEngine;

/// <summary>
/// Boss 5's laser: its object is on while the laser fires.
/// </summary>
public class LazerBoss5 : MonoBehaviour
{
}
