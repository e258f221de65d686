/*
 * Walks the object back and forth between two points at 13 units a second, flipping it at each end
 * and setting the Animator's Run flag while it moves.
 */
using UnityEngine;

public class SpiderMove : MonoBehaviour
{
    public Transform pos1;

    public Transform pos2;

    private Transform pos;

    private Animator anim;

    private void Start()
    {
        this.pos = this.pos1;
        this.anim = base.GetComponent<Animator>();
    }

    private void Update()
    {
        base.transform.position = Vector3.MoveTowards(base.transform.position, this.pos.position, 13f * Time.deltaTime);
        // Run is false only on the frame the object lands exactly on its target, because the
        // target switches in that same frame.
        this.anim.SetBool("Run", base.transform.position != this.pos.position);
        if (base.transform.position == this.pos2.position)
        {
            this.pos = this.pos1;
            this.flip();
        }
        else if (base.transform.position == this.pos1.position)
        {
            this.pos = this.pos2;
            this.flip();
        }
    }

    private void flip()
    {
        // The flip sets x scale to 1 or -1 and resets the other axes to 1, discarding any other
        // scale.
        if (base.transform.localScale.x < 0f)
        {
            base.transform.localScale = new Vector3(1f, 1f, 1f);
            return;
        }
        base.transform.localScale = new Vector3(-1f, 1f, 1f);
    }
}
