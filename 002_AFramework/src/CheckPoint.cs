/*
 * Makes a checkpoint the scene's current one when any player tag enters its trigger. It plays a
 * sound and particles, turns on its text animator and publishes the checkpoint on the event bus.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	private void Awake()
	{
		this.boxCollider = base.GetComponent<BoxCollider2D>();
	}

	public void SetCheckPoint()
	{
		// Re-entering the current checkpoint does nothing, so the effects play once per change.
		if (SceneManage.instance.currentCheckpoint != this)
		{
			SoundManager.instance.PlaySoundEffect("audio_button_sound_8.ogg");
			EventBus.Publish<CheckPoint>(GameManager.checkPointEvent, this);
			SceneManage.instance.currentCheckpoint = this;
			this.displayTextAnimator.SetBool("active", true);
			ParticlesController.instance.StarFlashOne();
		}
	}

	public Vector3 GetCkeckPoint()
	{
		return base.transform.position;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player" || other.tag == "Player1" || other.tag == "Player2")
		{
			this.SetCheckPoint();
		}
	}

	[SerializeField]
	private GameObject fireVFX;

	[SerializeField]
	private Animator displayTextAnimator;

	private BoxCollider2D boxCollider;
}
