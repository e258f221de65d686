/*
 * Keeps a BoxCollider2D set in the Inspector; Awake is empty.
 */
using UnityEngine;

public class RopeMoveCheckPlatform : MonoBehaviour
{
    [SerializeField] private BoxCollider2D boxCollider;
    private void Awake()
    {
    }
}
