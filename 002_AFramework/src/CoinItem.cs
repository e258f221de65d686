/*
 * A coin that counts once on player contact, plays a sound if sound is enabled, then flies toward
 * the player while shrinking and destroys itself on arrival. When shown from a question block, it
 * instead shows its text and hides itself shortly after.
 */
using UnityEngine;

public class CoinItem : MonoBehaviour
{
	private void Start()
	{
		this.SetUpStart();
	}

	private void SetUpStart()
	{
		// The target offset above the player is 5.9 in GM mode and 2.6 otherwise.
		if (SceneManage.instance.currentGMMode == GMMode.GM)
		{
			this.offset = new Vector3(0f, 5.9f, 0f);
		}
		else
		{
			this.offset = new Vector3(0f, 2.6f, 0f);
		}
		this.isMove = false;
	}

	public void ShowWithQuestionBlock()
	{
		this.SetUpStart();
		this.collider.enabled = true;
		this.animator.enabled = false;
		// The text appears at 0.4 s and the object deactivates at 0.9 s.
		base.Invoke("ShowText", 0.4f);
		base.Invoke("DisableObject", 0.9f);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player" || other.tag == "Player1" || other.tag == "Player2")
		{
			this.isMove = true;
			this.targetMove = other.transform;
			// Disabling the collider stops a second player contact from counting the coin again.
			this.collider.enabled = false;
			this.animator.enabled = false;
			if (GameManager.instance.soundEffect)
			{
				SoundManager.instance.PlaySoundEffect("audio_coin_get.ogg");
			}
			UIController.instance.TotalMoneyCollect ++;
			GameManager.instance.CollectCoin(1);
		}
	}

	private void Update()
	{
		if (this.isMove)
		{
			base.transform.localScale = Vector3.MoveTowards(base.transform.localScale, new Vector3(0f, 0f, 0f), 15f * Time.deltaTime);
			// The target is read each frame, so the coin follows a moving player. MoveTowards
			// lands exactly on the target, which lets the equality check below end the flight.
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.targetMove.position + this.offset, 150f * Time.deltaTime);
			if (base.transform.position == this.targetMove.position + this.offset)
			{
				Destroy(base.gameObject);
			}
		}
	}

	private void ShowText()
	{
		this.textObject.SetActive(true);
	}

	private void DisableObject()
	{
		base.gameObject.SetActive(false);
	}

	private bool isMove;

	[SerializeField]
	private Animator animator;

	[SerializeField]
	private Collider2D collider;

	[SerializeField]
	private GameObject textObject;

	private Transform targetMove;

	private Vector3 offset;
}
