/*
 * Moves a saw through a list of waypoint transforms while spinning it, in one of two modes chosen
 * once in Start. With isMoveLerp, DOTween yoyos the saw between the first two points forever, so
 * that mode needs at least two points. Otherwise a DOTween spin runs while Update steps the saw
 * toward each point in turn, pausing timeDelayMoveOfTurn at every point and wrapping to point 0
 * after the last. isMove is set by the two coroutines and cleared on each arrival, and it is what
 * lets Move step.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class SawMoveItemController : MonoBehaviour
{
    public float speedRotate;

    public int directionRotate;

    public float speedMove;

    public float timeStartDelayMove;

    public float timeDelayMoveOfTurn;

    [SerializeField]
    private Transform[] listPosMove;

    [SerializeField]
    private Transform sawTransform;

    /// <summary>
    /// Index of the point being moved toward. It starts at 0, where Start places the saw, so in
    /// stepping mode the first arrival is immediate and the first real leg begins only after
    /// timeDelayMoveOfTurn.
    /// </summary>
    private int indexTransformMove;

    private bool isMove;

    /// <summary>
    /// Seconds for the current leg. Only the DOMove in SetUpStart reads it.
    /// </summary>
    private float timeMove;

    public bool isMoveLerp;

    public Ease moveLerpEase;

    private void Start()
    {
        this.SetUpStart();
    }

    private void Update()
    {
        if (!this.isMoveLerp)
        {
            this.Move();
        }
    }

    private void SetUpStart()
    {
        this.sawTransform.position = this.listPosMove[0].position;
        if (this.isMoveLerp)
        {
            this.indexTransformMove = 1;
            this.CalculateTimeMove();
            // Loops of -1 with Yoyo run the saw back and forth between points 0 and 1 forever. Any
            // further points are ignored in this mode.
            this.sawTransform.DOMove(this.listPosMove[1].position, this.timeMove, false).SetEase(this.moveLerpEase).SetLoops(-1, LoopType.Yoyo);
            // Here speedRotate is the duration of one turn in seconds, and directionRotate scales
            // the target angle.
            this.sawTransform.DORotate(new Vector3(0f, 0f, this.directionRotate * 360f), this.speedRotate, RotateMode.FastBeyond360).SetLoops(-1);
            this.sawTransform.DOPlay();
        }
        else
        {
            this.sawTransform.DORotate(new Vector3(0f, 0f, this.directionRotate * 360f), this.speedRotate, RotateMode.FastBeyond360).SetLoops(-1);
            this.sawTransform.DOPlay();
            // Stepping stays off until this coroutine has waited timeStartDelayMove and set
            // isMove.
            base.StartCoroutine(this.SetStartDelayMove());
        }
    }

    /// <summary>
    /// Snaps the saw onto the first point within 0.1 units, then sets its angle from time since
    /// level load. At speedRotate 1 and directionRotate 1, each second adds 360 degrees.
    /// </summary>
    private void Rotate()
    {
        for (int i = 0; i < this.listPosMove.Length; i++)
        {
            if (Vector3.Distance(this.sawTransform.position, this.listPosMove[i].position) <= 0.1f)
            {
                this.sawTransform.position = this.listPosMove[i].position;
                break;
            }
        }
        this.sawTransform.eulerAngles = new Vector3(0f, 0f, this.directionRotate * 360f * Time.timeSinceLevelLoad * this.speedRotate);
    }

    private void Move()
    {
        // Both the level-time check and isMove must pass. isMove is false until SetStartDelayMove
        // finishes, and during each pause at a point.
        if (Time.timeSinceLevelLoad < this.timeStartDelayMove || !this.isMove)
        {
            return;
        }
        // speedMove is in units per second.
        this.sawTransform.position = Vector3.MoveTowards(this.sawTransform.position, this.listPosMove[this.indexTransformMove].position, this.speedMove * Time.deltaTime);
        // Within 0.1 units the saw snaps onto the point, so float steps cannot skip past it. The
        // pause coroutine then keeps isMove false while CheckIndexMove advances the target, and
        // CalculateTimeMove later uses the new index.
        if (Vector3.Distance(this.sawTransform.position, this.listPosMove[this.indexTransformMove].position) <= 0.1f)
        {
            this.isMove = false;
            this.sawTransform.position = this.listPosMove[this.indexTransformMove].position;
            base.StartCoroutine(this.SetDelayMoveOfTurn());
            this.CheckIndexMove();
        }
    }

    private void CheckIndexMove()
    {
        // Wraps after the last point. With 3 points, index 2 goes back to 0, so the saw loops the
        // list rather than reversing along it.
        if (this.indexTransformMove + 1 > this.listPosMove.Length - 1)
        {
            this.indexTransformMove = 0;
            return;
        }
        this.indexTransformMove++;
    }

    private IEnumerator SetStartDelayMove()
    {
        yield return new WaitForSeconds(this.timeStartDelayMove);
        this.isMove = true;
        this.CalculateTimeMove();
    }

    private IEnumerator SetDelayMoveOfTurn()
    {
        this.isMove = false;
        yield return new WaitForSeconds(this.timeDelayMoveOfTurn);
        this.isMove = true;
        this.CalculateTimeMove();
    }

    private void CalculateTimeMove()
    {
        // Uses the same speed as Move: distance 6 at speedMove 2 gives 3 seconds. speedMove 0
        // yields float infinity.
        this.timeMove = Vector3.Distance(this.sawTransform.position, this.listPosMove[this.indexTransformMove].position) / this.speedMove;
    }
}
