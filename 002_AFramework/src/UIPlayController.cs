using UnityEngine;

/// <summary>
/// The in-game UI of a boss level: the bosses' dialogs, the common in-game buttons and the banner
/// ad. A boss's death (posted through TimerEvent) hides the buttons, brings the banner back and
/// ends the level.
/// </summary>
public class UIPlayController : SingletonMono<UIPlayController>
{
	// One dialog per boss, the first for B1.
	[SerializeField]
	private GameObject[] dialogBoss;

	[SerializeField]
	private GameObject buttonsCommonInGame;

	// Whether the banner may show; a boss fight clears it.
	public bool activeStatusAdBanner = true;

	private void OnEnable()
	{
		TimerEvent.Current.addListener(EventGame.OnCodesShowHidButtonCommonInGame, this.OnBossDead);
	}

	private void OnDisable()
	{
		TimerEvent.Current.removeListener(EventGame.OnCodesShowHidButtonCommonInGame, this.OnBossDead);
	}

	public void ActiveAdsBanner(bool active)
	{
		if (ManagerAds.Instance == null)
		{
			return;
		}
		if (active && this.activeStatusAdBanner)
		{
			ManagerAds.Instance.ShowBanner(AdType.Bottom);
		}
		else
		{
			ManagerAds.Instance.HideBanner(AdType.Bottom);
		}
	}

	public void ShowDialogBoss(EnemyName enemyName)
	{
		int index = enemyName - EnemyName.B1;
		if (index >= 0 && index < this.dialogBoss.Length && this.dialogBoss[index] != null)
		{
			this.dialogBoss[index].SetActive(true);
		}
	}

	private void OnBossDead(object data)
	{
		if (this.buttonsCommonInGame != null)
		{
			this.buttonsCommonInGame.SetActive(false);
		}
		this.activeStatusAdBanner = true;
		this.ActiveAdsBanner(true);
		GameController.instance.OnWinLevel();
	}
}
