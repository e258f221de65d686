using UnityEngine;

/// <summary>
/// The on-screen joystick that drives IceController: while it runs, the horizontal input moves
/// the player and Space jumps; while the player auto-runs into the door it moves right alone.
/// </summary>
public class JoyStickMove : SingletonMonoBehaviour<JoyStickMove>
{
    public Transform player;

    public bool joyStickRunning = true;

    public bool autoRunToDoor;

    [SerializeField] private AudioSource jumpAudio;

    private void Update()
    {
        if (autoRunToDoor)
        {
            IceController.Instance.Move(1f, false);
        }
        else if (joyStickRunning)
        {
            IceController.Instance.Move(Input.GetAxisRaw("Horizontal"), Input.GetKeyDown(KeyCode.Space));
        }
    }

    public void JumpAudio()
    {
        jumpAudio.Play();
    }

    /// <summary>
    /// The joystick lets go while the player runs into the door by itself.
    /// </summary>
    public void PlayerAutoRunIntoDoor()
    {
        joyStickRunning = false;
    }
}
