/*
 * Moves a rock through listPosMove in order and loops back to the first point. Each leg takes
 * distance divided by speedMove seconds, as an eased tween or an instant jump. The next leg starts
 * from a coroutine after that travel time plus timeStartDelayMove.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class RockSpikeMoveItemController : MonoBehaviour
{
    [Range(0.1f, 3f)] public float speedMove = 1f;

    [Range(0.1f, 5f)] public float timeStartDelayMove = 1f;

    [SerializeField] private Transform[] listPosMove;
    [SerializeField] private Transform rockTransform;
    private int indexTransformMove = 0;
    private bool isMove = false;
    private float timeMove = 0;
    public bool isMoveLerp;
    public DG.Tweening.Ease moveEase;

    private void Start()
    {
        SetUpStart();
    }

    private void SetUpStart()
    {
        // With fewer than two points the error is only logged, and setup still goes on.
        if (listPosMove.Length < 2)
        {
            GameHandler.LogError("[LocationRockController] Invalid list pos move");
        }

        isMove = true;
        rockTransform.transform.position = listPosMove[0].position;
        indexTransformMove = 1;
        CalculateTimeMove();
        Move();
    }

    private void Move()
    {
        if (isMove)
        {
            Vector3 pos = listPosMove[indexTransformMove].position;
            if (isMoveLerp)
            {
                rockTransform.DOMove(pos, timeMove).SetEase(moveEase).
                    OnComplete(() =>
                    {
                        Move();
                    });
            }
            else
            {
                // In jump mode the wait that follows still includes the computed travel time.
                rockTransform.transform.position = pos;
            }
            // isMove is cleared as soon as a leg starts, so Move does nothing until
            // SetStartDelayMove sets it again.
            isMove = false;
            StartCoroutine(SetStartDelayMove());
        }
    }

    private void CheckIndexMove()
    {
        // Wraps to 0 after the last point; with three points the index runs 1, 2, 0, 1.
        if (indexTransformMove >= listPosMove.Length - 1)
        {
            indexTransformMove = 0;
        }
        else
        {
            indexTransformMove++;
        }
    }

    private void CalculateTimeMove()
    {
        Vector2 start;
        Vector2 end;
        // Index 0 is the leg back from the last point, so it is measured from where the rock is
        // now. For example, 3 units at speedMove 1.5 gives 2 s.
        if (indexTransformMove == 0)
        {
            start = rockTransform.transform.position;
            end = listPosMove[0].position;
        }
        else
        {
            start = listPosMove[indexTransformMove - 1].position;
            end = listPosMove[indexTransformMove].position;
        }
        var distance = Vector2.Distance(start, end);
        timeMove = distance / speedMove;
    }

    private IEnumerator SetStartDelayMove()
    {
        yield return new WaitForSeconds(timeStartDelayMove + timeMove);
        CheckIndexMove();
        CalculateTimeMove();
        isMove = true;
        Move();
    }
}
