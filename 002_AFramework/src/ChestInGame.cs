/*
 * Shows a treasure chest whose Spine data comes from the current map, or from a fixed entry for an
 * egg, scaled up on boss levels. A player touching a non-egg chest publishes takeDameEvent with
 * this chest. TakeDameByPlayer then pays out, opens the chest and schedules item and particle
 * effects through timed Invoke calls. The skill helpers build a list of skill IDs unlocked by
 * level index and check the saved skill against it to choose among the skill notice, win panel,
 * home screen and egg panel.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChestInGame : MonoBehaviour
{
	private void Start()
	{
		this.skeleton = base.GetComponent<SkeletonAnimation>();
		// The scale is stored before Init, so the boss factor of 1.3 always applies to the
		// original scale. For example, (1,1,1) becomes (1.3,1.3,1.3) and never compounds.
		this.startLocalScale = this.skeleton.transform.localScale;
		this.Init();
		this.SetAnimation("Treasure/Normal/Close", true, 0f, null);
	}

	private void Init()
	{
		if (this.isEgg)
		{
			// Egg chests always use chest data index 2, whatever the map.
			this.skeleton.skeletonDataAsset = ListCharacterSkin.instance.GetSkeletonDataChest(2);
			this.skeleton.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.skeleton.transform.localScale = this.startLocalScale;
		}
		else
		{
			this.skeleton.skeletonDataAsset = ListCharacterSkin.instance.GetSkeletonDataChest(SceneManage.instance.GetMapIndex());
			this.skeleton.transform.localPosition = new Vector3(0f, 0f, 0f);
			if (SceneManage.instance.IsBossLevel())
			{
				this.skeleton.transform.localScale = new Vector3(this.startLocalScale.x * 1.3f, this.startLocalScale.y * 1.3f, this.startLocalScale.z * 1.3f);
			}
			else
			{
				this.skeleton.transform.localScale = this.startLocalScale;
			}
		}
		this.skeleton.skeleton.SetSkin("Normal");
	}

	/// <summary>
	/// A boss level always leads to the win panel. On level index 1, the spawn-egg panel replaces
	/// the coin and win panel, but only when the map has both a background and unbox art. The
	/// chest's collider goes off, so it opens and pays once.
	/// </summary>
	public void TakeDameByPlayer()
	{
		this.myColiider.enabled = false;
		int mapIndex = SceneManage.instance.GetMapIndex();
		if (SceneManage.instance.IsBossLevel())
		{
			UIController.instance.coinInGame ++;
			UIController.instance.ShowWinPanel();
		}
		else
		{
			if (SceneManage.instance.GetLevelIndex() + 1 == 2 && ListBackground.instance.GetBackground(mapIndex) != null && UnboxArt.instance.GetUnbox(mapIndex) != null)
			{
				UIController.instance.eggObject = ListBackground.instance.GetBackground(mapIndex);
				UIController.instance.artObject = UnboxArt.instance.GetUnbox(mapIndex);
				UIController.instance.ShowSpawnEggPanel();
			}
			else
			{
				UIController.instance.coinInGame ++;
				UIController.instance.ShowWinPanel();
			}
		}
		this.SetAnimation("Treasure/Normal/Open", false, 0f, null);
		// ShowItem runs at 0.7 s and, for a normal chest, ShowVFX runs 0.15 s later at 0.85 s. The
		// circle effect follows at 2.5 s. Invoke uses method names, so renaming these methods
		// breaks the calls.
		base.Invoke("ShowItem", 0.7f);
		base.Invoke("ShowVFXOpen", 2.5f);
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if ((collision.tag == "Player" || collision.tag == "Player1" || collision.tag == "Player2") && !this.isEgg)
		{
			EventBus.Publish<ChestInGame>(GameManager.takeDameEvent, this);
		}
	}

	private void ShowItem()
	{
		if (this.isEgg)
		{
			UIController.instance.HideWinPanel();
			UIController.instance.ShowSpawnEggPanel();
		}
		else
		{
			base.Invoke("ShowVFX", 0.15f);
		}
	}

	private void ShowVFX()
	{
		if (this.isEgg)
		{
			UIController.instance.ShowSpawnEggPanel();
		}
		else
		{
			// Maps 0 to 5 each use their own win particles. Any other map, for example 7, falls
			// back to map 0.
			switch (SceneManage.instance.currentMap)
			{
			case 0:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(0));
				break;
			case 1:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(1));
				break;
			case 2:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(2));
				break;
			case 3:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(3));
				break;
			case 4:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(4));
				break;
			case 5:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(5));
				break;
			default:
				ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWin(0));
				break;
			}
		}
	}

	private void ShowVFXOpen()
	{
		ParticlesController.instance.PlayVFXAnimationTwo(base.transform.position, SceneManage.instance.ParticlesWinCircle());
	}

	public void SetAnimation(string name, bool loop, float time = 0.9f, Action _callBack = null)
	{
		// The callback is attached to this track entry only. For a looping animation, Spine raises
		// Complete at the end of each loop, so the callback can run more than once.
		TrackEntry trackEntry = this.skeleton.state.SetAnimation(0, name, loop);
		if (_callBack != null)
		{
			trackEntry.Complete += delegate(TrackEntry entry)
			{
				_callBack();
			};
		}
	}

	private void CheckShowSwordSkill()
	{
		// Below level index 15 the skill panel decides on its own. From 15 on, the saved skill is
		// checked against the unlocked list.
		if (SceneManage.instance.GetLevelIndex() < 15)
		{
			ShowSkillPanel.instance.LoadSkillAvaiableWhenOpenChest();
		}
		else
		{
			this.isEgg = false;
			this.CheckListIDSkillAvailable();
			bool skillAvailable = false;
			// A match means the saved idSkillCanShow is among the IDs built by
			// CheckListIDSkillAvailable.
			foreach (int id in this.listIdSkillAvailable)
			{
				if (DataSaveController.instance.GetDataInGameDefault().idSkillCanShow == id)
				{
					skillAvailable = true;
					break;
				}
			}
			if (skillAvailable)
			{
				UIController.instance.coinInGame ++;
				Action action = null;
				// From level index 21, the return home and the five gems are wrapped in a callback
				// for the skill notice. Below that, the win panel is shown right away.
				if (SceneManage.instance.GetLevelIndex() >= 21)
				{
					action = delegate()
					{
						UIController.instance.HomeButton();
						ComboButtonController.instance.gemInGame.Add(5);
					};
				}
				else
				{
					UIController.instance.ShowWinPanel();
				}
				NotificationController.instance.PanelNoti.ShowGetSkill(UIController.instance.skillPlayer.actualId, UIController.instance.skillPlayer, action);
				// isEgg set here makes ShowItem later swap the win panel for the spawn-egg panel.
				if (ComboButtonController.instance.ShowRewardInGame())
				{
					this.isEgg = true;
				}
				else if (SceneManage.instance.GetLevelIndex() >= 21)
				{
					UIController.instance.HomeButton();
					ComboButtonController.instance.gemInGame.Add(5);
				}
				else
				{
					this.isEgg = false;
				}
			}
			else
			{
				ShowSkillPanel.instance.LoadSkillAvaiableWhenOpenChest();
				if (this.isEgg)
				{
					UIController.instance.HideWinPanel();
					UIController.instance.ShowSpawnEggPanel();
				}
			}
		}
	}

	private void CheckListIDSkillAvailable()
	{
		// The list is rebuilt on each call. It starts with the current skill, then adds every ID
		// from 1 up to a level-based cap except that skill, so no ID repeats.
		this.listIdSkillAvailable.Clear();
		this.listIdSkillAvailable.Add(SceneManage.instance.currentSkillPlayer);
		int levelIndex = SceneManage.instance.GetLevelIndex();
		// The caps are 3 below 15, 6 for 15 to 19, 7 for 21 to 23, 13 for 24 to 29, and 15
		// otherwise, which includes index 20. For example, level 10 with current skill 2 gives [2,
		// 1, 3].
		if (levelIndex < 15)
		{
			for (int i = 1; i <= 3; i++)
			{
				if (i != SceneManage.instance.currentSkillPlayer)
				{
					this.listIdSkillAvailable.Add(i);
				}
			}
		}
		else if (levelIndex >= 15 && levelIndex < 20)
		{
			for (int i = 1; i <= 6; i++)
			{
				if (i != SceneManage.instance.currentSkillPlayer)
				{
					this.listIdSkillAvailable.Add(i);
				}
			}
		}
		else if (levelIndex >= 21 && levelIndex < 24)
		{
			for (int i = 1; i <= 7; i++)
			{
				if (i != SceneManage.instance.currentSkillPlayer)
				{
					this.listIdSkillAvailable.Add(i);
				}
			}
		}
		else if (levelIndex >= 24 && levelIndex < 30)
		{
			for (int i = 1; i <= 13; i++)
			{
				if (i != SceneManage.instance.currentSkillPlayer)
				{
					this.listIdSkillAvailable.Add(i);
				}
			}
		}
		else
		{
			for (int i = 1; i <= 15; i++)
			{
				if (i != SceneManage.instance.currentSkillPlayer)
				{
					this.listIdSkillAvailable.Add(i);
				}
			}
		}
	}

	[SerializeField]
	private SkeletonAnimation skeleton;

	[SerializeField]
	private Collider2D myColiider;

	private Vector3 startLocalScale;

	private List<int> listIdSkillAvailable = new List<int>();

	[SerializeField]
	private bool isEgg;
}
