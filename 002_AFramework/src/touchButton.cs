using UnityEngine;

/// <summary>
/// An on-screen button of the level's controls; the tutorial holds the swap button.
/// </summary>
public class touchButton : MonoBehaviour
{
}
