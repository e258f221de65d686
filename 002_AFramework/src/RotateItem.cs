/*
 * Drives an object through a staged path each frame and plays saw sounds. Update handles movement,
 * and the trigger callbacks handle a separate sound gate for objects tagged Spider. Update tests
 * the flags from the last stage back to the first, so if several are set the later stage wins and
 * only one stage moves per frame. Nothing in this class sets down to true, so movement starts only
 * when something outside sets it.
 */
using UnityEngine;

/// <summary>
/// Moves mainObj along a one-way path in four stages, started by setting down. Each stage hands
/// over to the next when its axis test fails: down (toward pos2nut while y &gt; its y), down1 (x
/// &gt; pos2nut.x), down2 (toward pos1nut while y &lt; its y), then down3 (x &lt; pos1nut.x).
/// After down3 clears, nothing moves.
/// </summary>
public class RotateItem : MonoBehaviour
{
    /// <summary>
    /// Gates the SawTing sound while a Spider stays in the trigger. It starts false, so no ting
    /// plays on stay until the Spider has been seen above pos2nut or has exited once.
    /// </summary>
    private bool canSound;

    public GameObject mainObj;

    public Transform pos1nut;

    public Transform pos2nut;

    public GameObject nutbam;

    public bool down;

    public bool down1;

    public bool down2;

    public bool down3;

    /// <summary>
    /// Units per second for every stage, set to 3 in Start.
    /// </summary>
    private float speed;

    private void Start()
    {
        this.speed = 3f;
    }

    private void Update()
    {
        if (this.down3)
        {
            // MoveTowards heads for the whole pos1nut point and never overshoots it, so x can
            // reach pos1nut.x but not pass it.
            if (this.mainObj.transform.position.x < this.pos1nut.position.x)
            {
                this.mainObj.transform.position = Vector3.MoveTowards(this.mainObj.transform.position, this.pos1nut.position, this.speed * Time.deltaTime);
            }
            else
            {
                this.down3 = false;
            }
        }
        else if (this.down2)
        {
            if (this.mainObj.transform.position.y < this.pos1nut.position.y)
            {
                this.mainObj.transform.position = Vector3.MoveTowards(this.mainObj.transform.position, this.pos1nut.position, this.speed * Time.deltaTime);
            }
            else
            {
                this.down2 = false;
                this.down3 = true;
            }
        }
        else if (this.down1)
        {
            if (this.mainObj.transform.position.x > this.pos2nut.position.x)
            {
                this.mainObj.transform.position = Vector3.MoveTowards(this.mainObj.transform.position, this.pos2nut.position, this.speed * Time.deltaTime);
            }
            else
            {
                this.down1 = false;
                this.down2 = true;
            }
        }
        else if (this.down)
        {
            if (this.mainObj.transform.position.y > this.pos2nut.position.y)
            {
                this.mainObj.transform.position = Vector3.MoveTowards(this.mainObj.transform.position, this.pos2nut.position, this.speed * Time.deltaTime);
                // The saw sound is requested on every frame of the first stage only. The later
                // stages move silently.
                SoundManager.ShareInstance.PlaySFXe("SawProcesses");
            }
            else
            {
                this.down = false;
                this.down1 = true;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Spider"))
        {
            // Plays the ting once when the Spider is at or below pos2nut's height. It re-arms only
            // after the Spider is seen above that height or exits.
            if (this.pos2nut.position.y >= other.transform.position.y)
            {
                if (this.canSound)
                {
                    this.canSound = false;
                    SoundManager.ShareInstance.PlaySFXe("SawTing");
                }
            }
            else
            {
                this.canSound = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Spider"))
        {
            this.canSound = true;
            // Exiting both re-arms the gate and plays a ting straight away.
            SoundManager.ShareInstance.PlaySFXe("SawTing");
        }
    }
}
