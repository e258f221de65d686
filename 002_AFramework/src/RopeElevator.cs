/*
 * Drives a weight-driven pair of linked elevators. Contact with a PlayerController or another
 * RopeElevator adds or removes its IWeight weight. When the total reaches 1.5 on enter, this side
 * steps up; when it falls below 1.5 on exit, this side steps down. Each step is speed times
 * Time.deltaTime, and the sibling moves the opposite way. A box cast checks for a barrier before
 * each step, and the chain sprite is resized every frame to follow the height.
 */
using System;
using UnityEngine;

public class RopeElevator : MonoBehaviour, IWeight
{
    [SerializeField] private RopeElevator siblingRopeElevator;
    [SerializeField] private float speed;
    /// <summary>
    /// How far the box cast reaches ahead of the collider.
    /// </summary>
    [SerializeField] private float skinWidth;
    [SerializeField] private LayerMask collisionMask;
    private BoxCollider2D col2D;
    private Rigidbody2D rigi;
    [field: SerializeField] public float weight { get; set; }
    [SerializeField] public SpriteRenderer chains;
    private float sumWeight;
    [Range(-3.5f, -1.5f), SerializeField] public float offsetDistanceY;
    private Transform parentTrans;
    /// <summary>
    /// Raised with each step this side takes, for the wheels and chains that follow it.
    /// </summary>
    public Action<Vector2> OnElevatorMovement;



    // Start is called before the first frame update
    void Start()
    {
        col2D = GetComponent<BoxCollider2D>();
        rigi = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        UpdateChain();
    }

    private void UpdateChain()
    {
        if (chains)
        {
            // Chain height is local y minus offsetDistanceY; at local y 0 with offset -2.5 it is
            // 2.5 units.
            chains.size = new Vector2(chains.size.x, transform.localPosition.y - offsetDistanceY);
        }
    }

    void Moving(Vector2 dir)
    {
        transform.Translate(dir);

        if (siblingRopeElevator)
        {
            siblingRopeElevator.transform.Translate(-dir);
        }

        // Listeners get this side's step; the sibling's step is its negation.
        OnElevatorMovement?.Invoke(dir);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<PlayerController>() || collision.gameObject.GetComponent<RopeElevator>())
        {
            // A PlayerController and a RopeElevator are both an IWeight. Weight is added on enter
            // and removed on exit.
            sumWeight += collision.gameObject.GetComponent<IWeight>().weight;
            if (sumWeight >= 1.5f)
            {
                if (CanMoveUpwards())
                {
                    // One step per contact event, not per frame: speed 2 with a delta of 0.02 s
                    // moves 0.04 units.
                    Moving(new Vector2(0, speed * Time.deltaTime));
                }
            }

        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<PlayerController>() || collision.gameObject.GetComponent<RopeElevator>())
        {
            sumWeight -= collision.gameObject.GetComponent<IWeight>().weight;

            if (sumWeight < 1.5f)
            {
                if (CanMoveDownwards())
                {
                    Moving(new Vector2(0, -speed * Time.deltaTime));
                }
            }

        }
    }

    bool CanMoveUpwards()
    {
        float currentYPos = transform.localPosition.y;
        // The cast for the upward step points down, and the cast for the downward step points up.
        return NoBarrier(new Vector2(0, -1), currentYPos);
    }

    bool CanMoveDownwards()
    {
        float currentYPos = transform.localPosition.y;
        return NoBarrier(new Vector2(0, 1), currentYPos);
    }




    bool NoBarrier(Vector2 dir, float yPos)
    {
        // Casts the collider's box skinWidth units along dir, against collisionMask layers only;
        // any hit blocks the step.
        RaycastHit2D rayCast2D = Physics2D.BoxCast(col2D.bounds.center, col2D.bounds.size, 0, dir, skinWidth, collisionMask);

        if (!rayCast2D.collider)
        {
            if (parentTrans == null)
            {
                parentTrans = transform.parent;
            }

            // With no hit, the parent moves by how far local y differs from yPos. Local y is then
            // set to yPos, and the sibling shifts by the opposite amount.
            parentTrans.position = new Vector2(parentTrans.position.x, parentTrans.position.y + (transform.localPosition.y - yPos));

            transform.localPosition = new Vector2(transform.localPosition.x, yPos);

            if (siblingRopeElevator)
            {
                siblingRopeElevator.transform.localPosition = new Vector2(
                    siblingRopeElevator.transform.localPosition.x,
                    siblingRopeElevator.transform.localPosition.y + (yPos - transform.localPosition.y)
                );
            }

            return true;
        }
        return false;
    }
}
