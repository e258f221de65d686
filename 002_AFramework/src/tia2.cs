/*
 * Draws two rope lines, each a six-point LineRenderer path between fixed anchors and the movable
 * rope points posR1 to posR6. Every frame the rope points are first placed on the Rope and Rope2
 * objects, or on fixed fallback spots when any rope object is gone. They are then written into
 * both lines, and after that the move, move2 and move3 flags step them toward their targets.
 */
using UnityEngine;

public class tia2 : MonoBehaviour
{
    /// <summary>
    /// Taken from this object in Start; both it and lr2 need at least six positions, since indices
    /// 0 to 5 are set.
    /// </summary>
    LineRenderer lr;
    public LineRenderer lr2;
    public Transform pos1, pos2, pos3, pos4;
    /// <summary>
    /// posR1, posR2 and posR5 feed lr; posR4, posR3 and posR6 feed lr2.
    /// </summary>
    public Transform posR1, posR2, posR3, posR4, posR5,posR6;
    public GameObject Rope,Rope2,Rope3;

    private bool move;
    private bool move2;
    private bool move3;
    Vector2 pos;
    Vector2 pos02;
    bool ler2;

    // Start is called before the first frame update
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        move = false;
        move2 = false;
        move3 = false;
        ler2 = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rope3 only takes part in this null check, yet losing any one of the three moves every
        // rope point to the fallback spots below.
        if (Rope != null && Rope2 != null && Rope3 != null)
        {
            posR1.transform.position = Rope.transform.position;
            posR2.transform.position = Rope.transform.position;
            posR3.transform.position = Rope.transform.position;
            posR4.transform.position = Rope.transform.position;

            posR5.transform.position = Rope2.transform.position;
            posR6.transform.position = Rope2.transform.position;

        }
        else {
            // Fallback world positions: the first four points meet at (-0.25, 1.58) and the last
            // two at (0.2, 1.58).
            posR1.transform.position = new Vector3(-0.25f,1.58f,0);
            posR2.transform.position = new Vector3(-0.25f,1.58f,0);
            posR3.transform.position = new Vector3(-0.25f,1.58f,0);
            posR4.transform.position = new Vector3(-0.25f,1.58f,0);

            posR5.transform.position = new Vector3(0.2f,1.58f,0);
            posR6.transform.position = new Vector3(0.2f,1.58f,0);
        } 

        
            // lr runs pos1, posR1, posR2, pos2, posR5, pos3, while lr2 runs posR4, pos2, posR3,
            // pos1, posR6, pos4, so the two lines visit pos1 and pos2 in opposite order.
            lr.SetPosition(0, pos1.position);
            lr.SetPosition(1, posR1.position);
            lr2.SetPosition(0, posR4.position);
            lr2.SetPosition(1, pos2.position);

            lr.SetPosition(2, posR2.position); 
            lr.SetPosition(3, pos2.position);  
            
            lr2.SetPosition(2, posR3.position);
            lr2.SetPosition(3, pos1.position);


            lr.SetPosition(4,posR5.position);  
            lr.SetPosition(5, pos3.position);
            lr2.SetPosition(4, posR6.position);
            lr2.SetPosition(5, pos4.position);
            if (move == true)
            {
                // Each step moves at most speed times deltaTime; at 60 frames a second, a speed of
                // 10 gives about 0.17 units per frame.
                posR1.position = Vector2.MoveTowards(posR1.transform.position, pos, 10 * Time.deltaTime);
                posR2.position = Vector2.MoveTowards(posR2.transform.position, pos2.transform.position, 5 * Time.deltaTime);
                // move3 adds the remaining four points on top of whichever of move or move2 is
                // set.
                if (move3 == true)
                {
                    posR3.position = Vector2.MoveTowards(posR3.transform.position, pos, 3 * Time.deltaTime);
                    posR4.position = Vector2.MoveTowards(posR4.transform.position, pos1.transform.position, 5 * Time.deltaTime);

                    posR5.position = Vector2.MoveTowards(posR5.transform.position, pos02, 7 * Time.deltaTime);

                    posR6.position = Vector2.MoveTowards(posR6.transform.position, pos4.transform.position, 5 * Time.deltaTime);

                    // MoveTowards lands exactly on its target, and Vector2 == compares
                    // approximately, so this becomes true once posR3 arrives at pos (z ignored).
                    if ((Vector2)posR3.transform.position == pos)
                    {
                        ler2 = true;
                    }
                }



            }
        
        
        
        // Sends the points toward the opposite ends from the move block, posR1 toward pos2 and
        // posR2 toward pos1. It runs after that block, so with both flags set both steps apply in
        // the same frame.
        if (move2 == true)
        {
            posR1.position = Vector2.MoveTowards(posR1.transform.position, pos2.transform.position, 10 * Time.deltaTime);
            posR2.position = Vector2.MoveTowards(posR2.transform.position, pos1.transform.position, 5 * Time.deltaTime);
            if (move3 == true)
            {
                posR3.position = Vector2.MoveTowards(posR3.transform.position, pos1.transform.position, 3 * Time.deltaTime);
                posR4.position = Vector2.MoveTowards(posR4.transform.position, pos2.transform.position, 5 * Time.deltaTime);
                posR5.position = Vector2.MoveTowards(posR5.transform.position, pos4.transform.position, 5 * Time.deltaTime);
                posR6.position = Vector2.MoveTowards(posR6.transform.position, pos3.transform.position, 7 * Time.deltaTime);
            }
        }
    }
}
