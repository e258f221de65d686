/*
 * Moves a pair of spike columns back and forth with DOTween. SetUpStart snaps both columns to
 * their pos2 points, StartDelayMove waits, and MoveColumn then sends them out to the pos1 points
 * and back in an endless cycle. Each leg's duration is recomputed from the columns' current
 * positions into the shared timeMoveColumn and timeMoveBackColumn fields, so both columns of the
 * pair arrive together.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TwoColumnSpikeController : MonoBehaviour
{
    [SerializeField]
    private GameObject column1;
    [SerializeField]
    private GameObject column2;
    [SerializeField]
    private Transform pos1Column1;
    [SerializeField]
    private Transform pos2Column1;
    [SerializeField]
    private Transform pos1Column2;
    [SerializeField]
    private Transform pos2Column2;
    [Range(0.0f, 100.0f)]
    public float delayTimeStartMove;
    [Range(0.0f, 100.0f)]
    public float delayTimeMoveBack;
    [Range(0.0f,100.0f)]
    public float delayTimeNextMove;
    [Range(0, 400)]
    public float speedMove;
    [Range(0, 400)]
    public float speedMoveBack;

    private float timeMoveColumn;
    private float timeMoveBackColumn;
    private bool isMoveBack;
    public Ease easeMoveBack;

    /// <summary>
    /// A controller with its two columns and their points moves them; one without slides its
    /// children 0 and 2 to the local origin and back, and child 1 stays still.
    /// </summary>
    IEnumerator Start()
    {
        if (column1 != null && column2 != null)
        {
            SetUpStart();
            yield break;
        }
        yield return new WaitForSeconds(1.5f);
        // The fallback starts after 1.5 s, and each leg lasts 0.7 s with InOutQuad easing and
        // loops forever (-1), so the object needs at least three children.
        transform.GetChild(0).DOLocalMove(new Vector2(0f, 0f), 0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        transform.GetChild(2).DOLocalMove(new Vector2(0f, 0f), 0.7f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// Moves the column.
    /// </summary>
    IEnumerator MoveColumn()
    {
        CalculateTimeMove();
        column1.transform.DOMove(pos1Column1.position, timeMoveColumn);
        column2.transform.DOMove(pos1Column2.position, timeMoveColumn);
        // The wait covers the whole outward tween plus delayTimeNextMove before the return is
        // planned.
        yield return new WaitForSeconds(timeMoveColumn + delayTimeNextMove);
        // The way back is measured from the out points the columns have reached.
        CalculateTimeMove();
        column1.transform.DOMove(pos2Column1.position, timeMoveBackColumn).SetDelay(delayTimeMoveBack).SetEase(easeMoveBack);
        column2.transform.DOMove(pos2Column2.position, timeMoveBackColumn).SetDelay(delayTimeMoveBack).SetEase(easeMoveBack);
        // Waits for the delayed return tween plus the pause, e.g. delayTimeMoveBack 1, return time
        // 0.5 and delayTimeNextMove 2 give 3.5 s.
        yield return new WaitForSeconds(delayTimeMoveBack + timeMoveBackColumn + delayTimeNextMove);
        CalculateTimeMove();
        // Then the cycle repeats.
        StartCoroutine(MoveColumn());
    }

    private void SetUpStart() 
    {
        // Duration is the longer of the two distances divided by the speed, so both tweens take
        // the same time and the nearer column moves slower; e.g. distances 3 and 5 with speedMove
        // 10 give 0.5 s.
        timeMoveColumn = (Mathf.Max(Vector2.Distance(column1.transform.position, pos1Column1.position), Vector2.Distance(column2.transform.position, pos1Column2.position))) / speedMove;
        timeMoveBackColumn = (Mathf.Max(Vector2.Distance(column1.transform.position, pos2Column1.position), Vector2.Distance(column2.transform.position, pos2Column2.position))) / speedMoveBack;
        // The columns are snapped to pos2 after the times are measured; MoveColumn measures again
        // before each leg.
        column1.transform.position = pos2Column1.position;
        column2.transform.position = pos2Column2.position;
        isMoveBack = true;
        StartCoroutine(StartDelayMove());
    }

    private void CalculateTimeMove()
    {
        timeMoveColumn = (Mathf.Max(Vector2.Distance(column1.transform.position, pos1Column1.position), Vector2.Distance(column2.transform.position, pos1Column2.position))) / speedMove;
        timeMoveBackColumn = (Mathf.Max(Vector2.Distance(column1.transform.position, pos2Column1.position), Vector2.Distance(column2.transform.position, pos2Column2.position))) / speedMoveBack;
    }

    IEnumerator StartDelayMove()
    {
        // SetUpStart sets isMoveBack, so the columns start at the pos2 points.
        if (isMoveBack)
        {
            column1.transform.position = pos2Column1.position;
            column2.transform.position = pos2Column2.position;
        }
        else
        {
            column1.transform.position = pos1Column1.position;
            column2.transform.position = pos1Column2.position;
        }
        // The columns stay at their start points for delayTimeStartMove seconds before the first
        // cycle.
        yield return new WaitForSeconds(delayTimeStartMove);
        StartCoroutine(MoveColumn());
    }
}
