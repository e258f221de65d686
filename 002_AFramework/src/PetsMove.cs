using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class PetsMove : MonoBehaviour
{
    public FireController player;
    [SerializeField] private SkeletonAnimation spriteRenderer;
    private bool faceRight;
    public float speed;
    [SerializeField] private SkeletonDataAsset[] sprites;

    [SerializeField] private float timeDelayFollowToPlayer;
    private float timeCountDownDelay;
    [SerializeField] private float distance;
    [SerializeField] private GameObject petMagnet;
    [SerializeField] private MeshRenderer bodyMesh;
    private bool canMove;
    private bool movePosRandom;
    private Vector3 posRandom;


    void Start()
    {
        faceRight = transform.localScale.x > 0f;
    }

    /// <summary>
    /// The pet shows the magnet while the player has one, and now and then wanders near the
    /// player.
    /// </summary>
    void Update()
    {
        petMagnet.SetActive(player.Magnet.activeSelf);
        if (canMove && !movePosRandom)
        {
            CheckMoveRandom();
        }
    }

    /// <summary>
    /// Unity calls Update once per rendered frame and FixedUpdate on the fixed physics step, so the
    /// two can run a different number of times in one frame.
    /// </summary>
    private void FixedUpdate()
    {
        if (!canMove)
        {
            return;
        }
        Vector3 target = player.posPet.position;
        if (Vector2.Distance(transform.position, target) > distance)
        {
            // The pet sets off after the player only once it has been far for the delay.
            timeCountDownDelay += Time.fixedDeltaTime;
            if (timeCountDownDelay >= timeDelayFollowToPlayer)
            {
                movePosRandom = false;
                CheckFlipsToPosX(target.x);
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.fixedDeltaTime);
            }
        }
        else
        {
            timeCountDownDelay = 0f;
            if (movePosRandom)
            {
                CheckFlipsToPosX(posRandom.x);
                transform.position = Vector3.MoveTowards(transform.position, posRandom, speed * Time.fixedDeltaTime);
                if (transform.position == posRandom)
                {
                    movePosRandom = false;
                }
            }
        }
    }
    void CheckMoveRandom()
    {
        if (Random.Range(0, 100) == 0)
        {
            SetPetMoveRandom(true);
        }
    }

    void CheckFlipsToPosX(float _posX)
    {
        if ((_posX > transform.position.x && !faceRight) || (_posX < transform.position.x && faceRight))
        {
            Flip();
        }
    }

    void Flip()
    {
        faceRight = !faceRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1f;
        transform.localScale = scale;
    }


    void HidePets()
    {
        canMove = false;
        gameObject.SetActive(false);
    }


    public void SetLayerMoveDoor()
    {
        bodyMesh.sortingLayerName = "Lower";
    }

    /// <summary>
    /// The pet goes into the door with the player and hides there.
    /// </summary>
    public void SetPetMoveDoor()
    {
        canMove = false;
        SetLayerMoveDoor();
        CheckFlipsToPosX(player.transform.position.x);
        transform.DOMove(player.transform.position, 1f).OnComplete(HidePets);
    }

    /// <summary>
    /// The pet flies to the dead player, revives it and is used up.
    /// </summary>
    public void StartRevivePlayer()
    {
        canMove = false;
        CheckFlipsToPosX(player.transform.position.x);
        transform.DOMove(player.transform.position, 0.5f).OnComplete(() =>
        {
            player.Revive();
            HidePets();
        });
    }


    public void SetPetMove(bool _value)
    {
        canMove = _value;
    }

    /// <summary>
    /// Picks a spot within distance of the player to wander to.
    /// </summary>
    public void SetPetMoveRandom(bool _value)
    {
        movePosRandom = _value;
        if (_value)
        {
            posRandom = player.posPet.position + new Vector3(Random.Range(-distance, distance), Random.Range(0f, distance), 0f);
        }
    }
}
