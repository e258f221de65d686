using UnityEngine;

public class Saw : MonoBehaviour
{
    public float speedRotate;

    public float speedMove;

    [SerializeField]
    private Transform pos1;

    [SerializeField]
    private Transform pos2;

    [SerializeField]
    private Transform saw;

    private float move;

    private float rotate;

    [SerializeField]
    private bool moveY;

    private void Awake()
    {
        this.saw = this.saw.transform;
    }

    /// <summary>
    /// moveY picks the axis on which the saw's arrival at pos1 or pos2 is read; move is the way it
    /// is heading (0 toward pos1, 1 toward pos2).
    /// </summary>
    private void FixedUpdate()
    {
        if (this.moveY)
        {
            this.MoveY();
        }
        else
        {
            this.MoveX();
        }
        this.Rotation();
    }

    /// <summary>
    /// The angle falls by speedRotate * 10 degrees per second; speedRotate 3 gives 30 degrees per
    /// second. When the read-back angle is exactly 0, rotate is reset to 360.
    /// </summary>
    private void Rotation()
    {
        this.saw.transform.eulerAngles = new Vector3(0f, 0f, this.rotate);
        if (this.saw.transform.eulerAngles.z != 0f)
        {
            this.rotate -= this.speedRotate * 10f * Time.deltaTime;
        }
        else
        {
            this.rotate = 360f;
        }
    }

    private void MoveX()
    {
        this.saw.transform.position = Vector3.MoveTowards(this.saw.transform.position, (this.move == 0f) ? this.pos1.position : this.pos2.position, this.speedMove * Time.deltaTime);
        // Requested on every physics step while moving.
        SoundManager.ShareInstance.PlaySFXe("SawProcesses");
        // Exact float comparisons, which hold when MoveTowards lands on the target: there the saw
        // turns back.
        if (this.saw.transform.position.x == this.pos1.position.x)
        {
            this.move = 1f;
        }
        if (this.saw.transform.position.x == this.pos2.position.x)
        {
            this.move = 0f;
        }
    }

    private void MoveY()
    {
        this.saw.transform.position = Vector3.MoveTowards(this.saw.transform.position, (this.move == 0f) ? this.pos1.position : this.pos2.position, this.speedMove * Time.deltaTime);
        SoundManager.ShareInstance.PlaySFXe("SawProcesses");
        if (this.saw.transform.position.y == this.pos1.position.y)
        {
            this.move = 1f;
        }
        if (this.saw.transform.position.y == this.pos2.position.y)
        {
            this.move = 0f;
        }
    }
}
