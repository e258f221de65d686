/*
 * Tracks two key flags on a singleton cage, ice and fire, and opens the cage once both are set, or
 * sooner through the OnlyFire and OnlyIce triggers depending on the player's skin. Start builds a
 * child Spine skeleton for the player skin. Opening plays the cage animation, a sound and
 * particles, then after a short wait plays the player's action animation and returns it to idle.
 * Touching a treasure wins the level once, guarded by hasWin.
 */
using Spine;
using Spine.Unity;
using System;
using UnityEngine;

public class Cage : SingletonMonoBehaviour<Cage>
{
	private void Start()
	{
		this.SetSkinPlayer();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "IceKey")
		{
			this.haveMoveKeyIce = true;
			Destroy(other.gameObject);
			if (this.haveMoveKeyFire)
			{
				this.SetCageOpenAnimation();
			}
		}
		else if (other.tag == "FireKey")
		{
			this.haveMoveKeyFire = true;
			Destroy(other.gameObject);
			if (this.haveMoveKeyIce)
			{
				this.SetCageOpenAnimation();
			}
		}
		else if (other.tag == "OnlyFire")
		{
			if (!this.hasWin)
			{
				// With skin 0, OnlyFire counts only as the fire key. Any other skin opens the cage
				// at once.
				if (this.skinID == 0)
				{
					this.haveMoveKeyFire = true;
					if (this.haveMoveKeyIce)
					{
						this.SetCageOpenAnimation();
						return;
					}
				}
				else
				{
					this.SetCageOpenAnimation();
				}
			}
		}
		else if (other.tag == "OnlyIce")
		{
			if (!this.hasWin)
			{
				// With skin 1, OnlyIce counts only as the ice key. Any other skin opens the cage
				// at once and also sets the ice flag.
				if (this.skinID == 1)
				{
					this.haveMoveKeyIce = true;
					if (this.haveMoveKeyFire)
					{
						this.SetCageOpenAnimation();
					}
				}
				else
				{
					this.SetCageOpenAnimation();
					this.haveMoveKeyIce = true;
				}
			}
		}
		else if ((other.tag == "TreasureBoss" || other.tag == "TreasureNormal") && !this.hasWin)
		{
			// hasWin stops a second treasure contact from adding another coin or showing the panel
			// again.
			this.hasWin = true;
			UIController.instance.coinInGame ++;
			UIController.instance.ShowWinPanel();
		}
	}

	private void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.tag == "IceKey" || collision.tag == "FireKey")
		{
			// Each key leaving the trigger spawns two copies of fireHead at the cage's position
			// and rotation.
			for (int i = 0; i < 2; i++)
			{
				UnityEngine.Object.Instantiate<GameObject>(this.fireHead, base.transform.position, base.transform.rotation);
			}
		}
	}

	private void SetSkinPlayer()
	{
		this.skinID = GameManager.instance.skinID;
		// Skin 0 loads playerSkin[0], and every other skin ID loads playerSkin[1]. Both branches
		// otherwise build the same child "Fire" skeleton.
		if (this.skinID == 0)
		{
			GameObject fire = new GameObject("Fire", new Type[]
			{
				typeof(SkeletonAnimation)
			});
			fire.transform.parent = base.transform;
			this.fireSkeleton = fire.GetComponent<SkeletonAnimation>();
			this.fireSkeleton.skeletonDataAsset = ListCharacterSkin.instance.playerSkin[0].skeletonData;
			this.fireSkeleton.timeScale = 0.65f;
			// Initialize creates the animation state, so it must run before the Complete handler
			// is attached to it.
			this.fireSkeleton.Initialize(true);
			this.fireSkeleton.state.Complete += this.AnimationState_Complete;
			this.fireSkeleton.AnimationName = "Key/Idle";
		}
		else
		{
			GameObject fire = new GameObject("Fire", new Type[]
			{
				typeof(SkeletonAnimation)
			});
			fire.transform.parent = base.transform;
			this.fireSkeleton = fire.GetComponent<SkeletonAnimation>();
			this.fireSkeleton.skeletonDataAsset = ListCharacterSkin.instance.playerSkin[1].skeletonData;
			this.fireSkeleton.timeScale = 0.65f;
			this.fireSkeleton.Initialize(true);
			this.fireSkeleton.state.Complete += this.AnimationState_Complete;
			this.fireSkeleton.AnimationName = "Key/Idle";
		}
	}

	public void SetPlayerAnimation()
	{
		Spine.Animation animation = this.fireSkeleton.Skeleton.Data.FindAnimation("Key/Acction1");
		int delay;
		if (animation != null)
		{
			// The duration in seconds is scaled to a whole number, for example 1.25 s gives 1250.
			// SceneManage.Delay then gets that value before idle is restored. A missing animation
			// gives 0.
			delay = Mathf.RoundToInt(animation.Duration * 1000f);
		}
		else
		{
			delay = 0;
		}
		this.fireSkeleton.state.SetAnimation(0, "Key/Acction1", false);
		SceneManage.Delay(delay, delegate
		{
			this.fireSkeleton.AnimationName = "Key/Idle";
		}, null);
	}

	private void AnimationState_Complete(TrackEntry trackEntry)
	{
		if (trackEntry.Animation.Name.Contains("Key/Acction1") || trackEntry.Animation.Name.Contains("Key/Acction2"))
		{
			this.fireSkeleton.AnimationName = "Key/Idle";
		}
	}

	public void SetCageOpenAnimation()
	{
		// haveOpen lets opening happen only once, even when both keys and a shortcut trigger it.
		if (!this.haveOpen)
		{
			this.haveOpen = true;
			// Invoke finds the method by its name, so renaming SetPlayerAnimation breaks this
			// call.
			base.Invoke("SetPlayerAnimation", 0.05f);
			this.cageAnimation.timeScale = 0.3f;
			this.cageAnimation.AnimationName = "Cage/Open_Cage";
			SoundManager.instance.PlaySoundEffect("audio_cage_open.ogg");
			ParticlesController.instance.StarFlashTres();
			openDoorIce.openIce = true;
		}
	}

	[SerializeField]
	private int skinID;

	[SerializeField]
	private GameObject fireKey;

	[SerializeField]
	private GameObject fireHead;

	public SkeletonAnimation fireSkeleton;

	public SkeletonAnimation cageAnimation;

	private bool haveMoveKeyFire;

	private bool haveMoveKeyIce;

	private bool hasWin;

	private bool haveOpen;
}
