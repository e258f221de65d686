using UnityEngine;
using Spine.Unity;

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
    }

    void Update()
    {
    }

    /// <summary>
    /// Unity calls Update once per rendered frame and FixedUpdate on the fixed physics step, so the
    /// two can run a different number of times in one frame.
    /// </summary>
    private void FixedUpdate()
    {
    }
    void CheckMoveRandom()
    {
    }

    void CheckFlipsToPosX(float _posX)
    {
    }

    void Flip()
    {
    }


    void HidePets()
    {
    }


    public void SetLayerMoveDoor()
    {
    }

    public void SetPetMoveDoor()
    {
    }

    public void StartRevivePlayer()
    {
    }


    public void SetPetMove(bool _value)
    {
    }

    public void SetPetMoveRandom(bool _value)
    {
    }
}
