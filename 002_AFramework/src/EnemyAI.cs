using UnityEngine;

/// <summary>
/// The enemy side of a boss's object, as its boss finds it.
/// </summary>
public class EnemyAI : MonoBehaviour
{
}
