using UnityEngine;
using DG.Tweening;

public class PlatformMoveItem : MonoBehaviour
{
    [Header("Rope Move")]
    [SerializeField] private Transform ropeMove;
    [Header("Pos Move")]
    [SerializeField] private Transform posStart;
    [SerializeField] private Transform posEnd;
    private bool checkMoveToEnd = false;
    [SerializeField, Header("---Setting Push Button---")] private int numberButton;
    private int _countNumberButton = 0;

    private void Start()
    {
    }

    /// <summary>
    /// Each push button calls this once; the rope moves when numberButton of them have been
    /// pressed, and only once.
    /// </summary>
    public void MoveToEnd()
    {
        _countNumberButton++;
        if (_countNumberButton < numberButton || checkMoveToEnd)
        {
            return;
        }
        checkMoveToEnd = true;

        // posEnd's local position is applied in ropeMove's parent space, so they line up only
        // under the same parent. The move takes 0.5 s at constant speed.
        ropeMove.transform.DOLocalMove(posEnd.localPosition, 0.5f).
            SetEase(Ease.Linear);
    }

    public void MoveToStart()
    {
        // Same 0.5 s linear move, back to posStart.
        ropeMove.transform.DOLocalMove(posStart.localPosition, 0.5f).
            SetEase(Ease.Linear);
    }
}
