/*
 * Drives the daily popup: a seven-slot check-in bonus with a 24-hour countdown, and a mission tab
 * that shows quest progress and points. Progress lives in PlayerPrefsX (the Weekly slot counter,
 * the last claim time in ticks, per-slot point flags and quest counters) and in the PlayerPrefs
 * key "Tongtien". Start calls checkDailyBonus, which sets canGetBonus and timeFree from the last
 * claim, and FixedUpdate shows the time left to timeFree. DailyBounus spends canGetBonus, opens
 * the box for the current slot and calls checkBoxqua, then advances Weekly and stores the claim
 * time. Coin rewards are shown through AddItemEffectManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AppsFlyerSDK;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Stamina : MonoBehaviour
{
	[SerializeField]
	private Animator animatorBtn;

	/// <summary>
	/// Set in Awake; the last instance to wake is the one kept.
	/// </summary>
	public static Stamina Instance;

	public GameObject popDaily;

	public GameObject popOutStamina;

	public GameObject btnClam;

	public GameObject popDailyBonus;

	public GameObject popDailymission;

	public GameObject btndailymission;

	public GameObject btndailybonus;

	public GameObject imadailymission;

	public GameObject imadailybonus;

	/// <summary>
	/// box, imalock and day are indexed by the same slot number; checkAnimHopQua touches slots 0 to
	/// 6, so each needs at least seven entries.
	/// </summary>
	public GameObject[] box;

	public Image[] imalock;

	public Image[] day;

	public RectTransform partical;

	public Text textPoint;

	public Image line2;

	/// <summary>
	/// Indexed by Weekly in DailyBounus, which holds 0 to 7 as this class advances it.
	/// </summary>
	public Animator[] animbox;

	public string[] Quest;

	/// <summary>
	/// Slot being checked in, taken from Weekly; 7 wraps to 1.
	/// </summary>
	private int dayCount;

	private DateTime DayLate;

	private DateTime DayNext;

	public TimeSpan x;

	public Text textCDBonus;

	/// <summary>
	/// Set by checkDailyBonus once 24 hours have passed since the last claim and cleared by
	/// DailyBounus, so there is one claim per unlock.
	/// </summary>
	public bool canGetBonus;

	private TimeSpan timeLeft;

	/// <summary>
	/// Moment the next bonus unlocks: now while a bonus is waiting, otherwise the last claim plus
	/// 24 hours.
	/// </summary>
	private DateTime timeFree;

	/// <summary>
	/// The home popup; the daily bonus is checked only while it is open.
	/// </summary>
	public GameObject pophome;

	/// <summary>
	/// The quest the check-in boxes work on; 0 until a quest is taken.
	/// </summary>
	private int questIndex;

	private DateTime dayNow;

	public event Action OnUpdateCoinEvent;

	public event Action OnSpendCoinEvent;

	private void Awake()
	{
		Instance = this;
		if (this.animatorBtn != null)
		{
			this.animatorBtn.enabled = false;
		}
	}

	private void Start()
	{
		this.checkDailyBonus();
	}

	private void FixedUpdate()
	{
		this.DayNext = DateTime.Now;
		// Compares only the day of the month, so two dates a month apart on the same day count as
		// the same day.
		if (this.DayNext.Day != this.DayLate.Day)
		{
			this.DayLate = this.DayNext;
		}
		this.timeLeft = this.timeFree - this.DayNext;
		// Once the free time has passed the countdown stays at 0:0:0.
		if (this.timeLeft < TimeSpan.Zero)
		{
			this.timeLeft = TimeSpan.Zero;
		}
		// No padding and no days: 1 h 5 min 3 s reads "1:5:3".
		this.textCDBonus.text = string.Format("{0}:{1}:{2}", this.timeLeft.Hours, this.timeLeft.Minutes, this.timeLeft.Seconds);
	}

	/// <summary>
	/// Picks the offline amount before the ad runs: more than 12 hours since the stored time gives
	/// 7200, otherwise 3600. hour is the whole hours elapsed, so 13.5 hours gives 7200 and hour 13,
	/// and the popup then says 60 instead of 30. The stored time is reset only inside the callback
	/// passed to ShowRewardedAd.
	/// </summary>
	public void clam()
	{
		Config.addStamina = ((DateTime.Now.Ticks - PlayerPrefsX.GetClam() > 12 * TimeSpan.TicksPerHour) ? 7200 : 3600);
		int hour = (int)((DateTime.Now.Ticks - PlayerPrefsX.GetClam()) / TimeSpan.TicksPerHour);
		ManagerAds.Instance.ShowRewardedAd(delegate
		{
			PlayerPrefsX.SetClam(DateTime.Now.Ticks);
			AppsFlyer.sendEvent("Offline_Accumulated_Stamina", new Dictionary<string, string>
			{
				{
					"Hour",
					hour.ToString()
				}
			});
			PopupManager.instance.showPopupReceiveText(Loc.Get("RECEIVE_TEXT") + " " + ((Config.addStamina != 7200) ? 30 : 60), Loc.Get("WATCH_AD"), null);
		}, "");
	}

	/// <summary>
	/// With Weekly 3 it opens animbox[3], checkBoxqua flags slot 3, and Weekly becomes 4. With
	/// Weekly 7, checkBoxqua resets the slots and flags slot 1, then Weekly wraps to 0. The next
	/// claim flags slot 0 and moves Weekly to 1, and the claim at Weekly 1 hides every box first.
	/// Without canGetBonus only an error popup shows.
	/// </summary>
	public void DailyBounus()
	{
		if (this.canGetBonus)
		{
			this.canGetBonus = false;
			this.textCDBonus.text = Loc.Get("CAN_RECEIVE_BONUS");
			SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_SPINER_0108, 0f);
			if (PlayerPrefsX.GetWeekly() == 1)
			{
				foreach (GameObject boxObject in this.box)
				{
					boxObject.SetActive(false);
				}
			}
			this.animbox[PlayerPrefsX.GetWeekly()].gameObject.SetActive(true);
			this.animbox[PlayerPrefsX.GetWeekly()].SetTrigger("open");
			// Must run before Weekly is advanced below, because checkBoxqua takes the current
			// value as the slot to flag.
			this.checkBoxqua();
			// Restarts the countdown at 24 hours, when checkDailyBonus unlocks the next bonus.
			this.timeFree = DateTime.Now.AddHours(24.0);
			AppsFlyer.sendEvent("Daily_Check-in", new Dictionary<string, string>
			{
				{
					"StartDate",
					PlayerPrefsX.GetWeekly().ToString()
				}
			});
			if (PlayerPrefsX.GetWeekly() > 6)
			{
				PlayerPrefsX.SetWeekly(0);
			}
			else
			{
				int weekly = PlayerPrefsX.GetWeekly();
				PlayerPrefsX.SetWeekly(++weekly);
			}
			PlayerPrefsX.SetDailyBonus(DateTime.Now.Ticks);
		}
		else
		{
			PopupManager.instance.showPopupError(Loc.Get("POP_DAILY_BONUS"), "", null);
		}
	}

	/// <summary>
	/// Rebuilds quest text and counters, then, if the popup is open, switches the tab art so the
	/// mission tab is highlighted; sprites are loaded from Resources on each call.
	/// </summary>
	public void DailyMission()
	{
		SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_SPINER_0108, 0f);
		this.checkQuest();
		if (this.popDaily.activeSelf)
		{
			this.btndailymission.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIs/quest/daily_mission_001");
			this.btndailybonus.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIs/quest/daily_bonus_002");
			this.imadailymission.SetActive(true);
			this.imadailybonus.SetActive(false);
		}
	}

	/// <summary>
	/// Mirror of the tab switch in DailyMission, without rebuilding quests.
	/// </summary>
	public void btnDailybonus()
	{
		SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_SPINER_0108, 0f);
		if (this.popDaily.activeSelf)
		{
			this.btndailybonus.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIs/quest/daily_bonus_001");
			this.btndailymission.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIs/quest/daily_mission_002");
			this.imadailybonus.SetActive(true);
			this.imadailymission.SetActive(false);
		}
	}

	/// <summary>
	/// Slot markers are refreshed by checkPoint only when the panel opens.
	/// </summary>
	public void btnDailymission()
	{
		SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_SPINER_0108, 0f);
		if (!this.popDailymission.activeSelf)
		{
			this.checkPoint();
			this.popDailymission.SetActive(true);
		}
		else
		{
			this.popDailymission.SetActive(false);
		}
	}

	public void xdaily()
	{
		PopupManager.instance.hidePopupDaily();
	}

	public void BuyStamina()
	{
		PopupManager.instance.hidePopupDaily();
	}

	public void xOutStamina()
	{
		this.popOutStamina.SetActive(false);
	}

	public void okOutStamina()
	{
		this.popOutStamina.SetActive(false);
	}

	/// <summary>
	/// Adds 1500 straight to "Tongtien" and plays one coin flight. The flight itself records a
	/// change of 1 and raises AddItemEffectManager's event when it lands, apart from this class's
	/// two events, which fire at once. The skip event is sent only while the mission tab image is
	/// shown.
	/// </summary>
	public void buyGold()
	{
		if (this.imadailymission.activeSelf)
		{
			AppsFlyer.sendEvent("Daily_Mission_skip", new Dictionary<string, string>
			{
				{
					"StartDate",
					(this.questIndex + 1).ToString()
				}
			});
		}
		AddItemEffectManager.Instance.ShowItemsSprite(TypeItem.COIN, new Vector3(560f, 960f), new Vector3(-625f, 1145f), 1);
		PlayerPrefs.SetInt("Tongtien", PlayerPrefs.GetInt("Tongtien") + 1500);
		this.OnUpdateCoinEvent?.Invoke();
		this.OnSpendCoinEvent?.Invoke();
	}

	/// <summary>
	/// Sets, not adds, the pack count to 3 and the skip count to 10.
	/// </summary>
	public void buyItemSkip()
	{
		StatisticManager.WriteChangePackInGame(Loc.Get("NAME_PACKAGE_1"), "3", "coin_skip", "limie_pack", PlayerPrefsX.GetLevel().ToString(), "play_level", "10", "add");
		AppsFlyer.sendEvent("Popup_Limited_Item", new Dictionary<string, string>
		{
			{
				"Level",
				SceneManager.GetActiveScene().name
			}
		});
		Config.countPackItem1 = 3;
		Config.countItemSkip = 10;
		HomeScreen.instance.setTextSkip();
	}

	/// <summary>
	/// Rebuilds the eight quest strings, two of them embedding the limited level, and copies each
	/// stored progress into its display counter. Counter five is the unlock count plus "maxLevel"
	/// and has no cap.
	/// </summary>
	private void checkQuest()
	{
		this.Quest = new string[]
		{
			Loc.Get("QUEST_0"),
			Loc.Get("QUEST_1") + PlayerPrefsX.GetLimitedLevel() + Loc.Get("QUEST_2"),
			Loc.Get("QUEST_3"),
			Loc.Get("QUEST_4"),
			Loc.Get("QUEST_5") + PlayerPrefsX.GetLimitedLevel() + Loc.Get("QUEST_6"),
			Loc.Get("QUEST_7"),
			Loc.Get("QUEST_8"),
			Loc.Get("QUEST_9")
		};
		// Each counter is stored capped at its quest's target.
		if (PlayerPrefsX.GetVideoQuest() >= 15)
		{
			PlayerPrefsX.SetQuestCount1(15);
		}
		else
		{
			PlayerPrefsX.SetQuestCount1(PlayerPrefsX.GetVideoQuest());
		}
		if (PlayerPrefsX.GetRetryQuest() >= 30)
		{
			PlayerPrefsX.SetQuestCount3(30);
		}
		else
		{
			PlayerPrefsX.SetQuestCount3(PlayerPrefsX.GetRetryQuest());
		}
		if (PlayerPrefsX.GetWinQuest() >= 30)
		{
			PlayerPrefsX.SetQuestCount4(30);
		}
		else
		{
			PlayerPrefsX.SetQuestCount4(PlayerPrefsX.GetWinQuest());
		}
		int questCount = PlayerPrefsX.GetUnlockQuest() + PlayerPrefs.GetInt("maxLevel", 0);
		PlayerPrefsX.SetQuestCount5(questCount);
		if (PlayerPrefsX.GetL2Quest() >= 2)
		{
			PlayerPrefsX.SetQuestCount6(2);
		}
		else
		{
			PlayerPrefsX.SetQuestCount6(PlayerPrefsX.GetL2Quest());
		}
		if (PlayerPrefsX.GetL3Quest() >= 2)
		{
			PlayerPrefsX.SetQuestCount7(2);
		}
		else
		{
			PlayerPrefsX.SetQuestCount7(PlayerPrefsX.GetL3Quest());
		}
		this.textPoint.text = PlayerPrefsX.GetPointPrefs().ToString() + "/11";
		int pointPrefs = PlayerPrefsX.GetPointPrefs();
		this.line2.rectTransform.DOKill(false);
		// Points run 0 to 11 and the bar is 27 + 27 × points wide, so 5 points give 162; a full 11
		// snaps to 318 instead of 324, without a tween.
		if (pointPrefs == 11)
		{
			this.line2.rectTransform.sizeDelta = new Vector2(318f, 30f);
		}
		else
		{
			this.line2.rectTransform.DOSizeDelta(new Vector2(27 + 27 * pointPrefs, 30f), 0.1f, false);
		}
		// The particle follows the bar's end only while point flag 1 is 0 or 1.
		if (PlayerPrefsX.GetPointClampPrefs(1) == 0 || PlayerPrefsX.GetPointClampPrefs(1) == 1)
		{
			this.partical.DOKill(false);
			if (pointPrefs == 11)
			{
				this.partical.anchoredPosition = new Vector2(318f, 0f);
			}
			else
			{
				this.partical.DOAnchorPos(new Vector2(27 + 27 * pointPrefs, 0f), 0.1f, false);
			}
		}
	}

	/// <summary>
	/// Marks each slot whose point flag is 1 as claimed, with an opaque white day image, hidden box
	/// and shown lock; other slots are left as they are.
	/// </summary>
	public void checkPoint()
	{
		for (int i = 0; i < this.day.Length; i++)
		{
			if (PlayerPrefsX.GetPointClampPrefs(i) == 1)
			{
				this.day[i].color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
				this.box[i].SetActive(false);
				this.imalock[i].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Flags the current slot as claimed, then updates quest text and may pay out, depending on the
	/// day. Day 2 with questIndex 0 adds 75 to "Tongtien" and shows 15 coin flights; with any other
	/// questIndex it sets Config.addStamina to 15 instead. Days 0, 3 and above 9 match no branch,
	/// so only the flag is written.
	/// </summary>
	public void checkBoxqua()
	{
		this.dayCount = PlayerPrefsX.GetWeekly();
		// Day 7 closes the week: checkAnimHopQua clears the slots and the check-in restarts at
		// slot 1.
		if (this.dayCount == 7)
		{
			this.checkAnimHopQua();
			this.dayCount = 1;
		}
		PlayerPrefsX.SetPointClampPrefs(this.dayCount, 1);
		int streakDay = this.dayCount;
		if (streakDay != 1)
		{
			if (streakDay == 2)
			{
				// Quest must already hold at least Weekly entries and questIndex + 1 entries.
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				// Weekly minus one, incremented once, is the value just read, so this writes it
				// back and the streak is unchanged here.
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 0)
				{
					PlayerPrefs.SetInt("Tongtien", PlayerPrefs.GetInt("Tongtien") + 75);
					AddItemEffectManager.Instance.ShowItemsSprite(TypeItem.COIN, new Vector3(50f, 235f, 0f), default(Vector3), 15);
				}
				else
				{
					Config.addStamina = 15;
					SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_08_POINT, 0f);
					AddItemEffectManager.Instance.ShowItemsSprite(TypeItem.COIN, new Vector3(50f, 235f, 0f), new Vector3(-625f, -75f), 15);
				}
				if (this.questIndex >= 1)
				{
					this.Quest[this.questIndex] = this.Quest[this.questIndex].Replace(Loc.Get("QUEST_3"), Loc.Get("QUEST_10"));
				}
				else
				{
					if (this.questIndex == 0)
					{
						// Searching for the whole string replaces all of it, so the entry becomes
						// the QUEST_0 text.
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						this.Quest[this.questIndex] = this.Quest[this.questIndex].Replace(Loc.Get("QUEST_3"), Loc.Get("QUEST_10"));
					}
				}
				this.DayLate = DateTime.Now;
				return;
			}
			if (streakDay == 4)
			{
				// Days 4 to 9 share one pattern and pay nothing. Any nonzero questIndex marks that
				// quest with the QUEST_10 text; questIndex 0 resets the entry for slot Weekly - 1
				// to the QUEST_0 text.
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 1)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 0)
					{
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						if (this.questIndex >= 2)
						{
							this.Quest[this.questIndex] = Loc.Get("QUEST_10");
						}
						else
						{
							if (this.questIndex == 1)
							{
								this.Quest[this.questIndex] = Loc.Get("QUEST_10");
							}
						}
					}
				}
			}
			else if (streakDay == 5)
			{
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 2)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 0)
					{
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						if (this.questIndex >= 2)
						{
							this.Quest[this.questIndex] = Loc.Get("QUEST_10");
						}
						else
						{
							if (this.questIndex == 1)
							{
								this.Quest[this.questIndex] = Loc.Get("QUEST_10");
							}
						}
					}
				}
			}
			else if (streakDay == 6)
			{
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 3)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 0)
					{
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						if (this.questIndex >= 2)
						{
							this.Quest[this.questIndex] = Loc.Get("QUEST_10");
						}
						else
						{
							if (this.questIndex == 1)
							{
								this.Quest[this.questIndex] = Loc.Get("QUEST_10");
							}
						}
					}
				}
			}
			else if (streakDay == 7)
			{
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 4)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 0)
					{
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						if (this.questIndex >= 2)
						{
							this.Quest[this.questIndex] = Loc.Get("QUEST_10");
						}
						else
						{
							if (this.questIndex == 1)
							{
								this.Quest[this.questIndex] = Loc.Get("QUEST_10");
							}
						}
					}
				}
			}
			else if (streakDay == 8)
			{
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 5)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 0)
					{
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						if (this.questIndex >= 2)
						{
							this.Quest[this.questIndex] = Loc.Get("QUEST_10");
						}
						else
						{
							if (this.questIndex == 1)
							{
								this.Quest[this.questIndex] = Loc.Get("QUEST_10");
							}
						}
					}
				}
			}
			else if (streakDay == 9)
			{
				int dayIndex = PlayerPrefsX.GetWeekly() - 1;
				int weekly = PlayerPrefsX.GetWeekly() - 1;
				PlayerPrefsX.SetWeekly(++weekly);
				if (this.questIndex == 6)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 0)
					{
						this.Quest[dayIndex] = this.Quest[dayIndex].Replace(this.Quest[dayIndex], Loc.Get("QUEST_0"));
					}
					else
					{
						if (this.questIndex >= 2)
						{
							this.Quest[this.questIndex] = Loc.Get("QUEST_10");
						}
						else
						{
							if (this.questIndex == 1)
							{
								this.Quest[this.questIndex] = Loc.Get("QUEST_10");
							}
						}
					}
				}
			}
		}
		else
		{
			// Day 1 with questIndex 0 sets the entry for slot Weekly - 1 to the QUEST_10 text;
			// after a week wrap Weekly is still 7, so that is entry 6. Any other questIndex sets
			// Config.addStamina to 15, shows 15 coin flights and marks the current quest.
			int dayIndex = PlayerPrefsX.GetWeekly() - 1;
			int weekly = PlayerPrefsX.GetWeekly() - 1;
			PlayerPrefsX.SetWeekly(++weekly);
			if (this.questIndex == 0)
			{
				this.Quest[dayIndex] = Loc.Get("QUEST_10");
				this.questIndex = 0;
			}
			else
			{
				Config.addStamina = 15;
				SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_08_POINT, 0f);
				AddItemEffectManager.Instance.ShowItemsSprite(TypeItem.COIN, new Vector3(50f, 235f, 0f), new Vector3(-625f, -75f), 15);
				if (this.questIndex >= 2)
				{
					this.Quest[this.questIndex] = Loc.Get("QUEST_10");
				}
				else
				{
					if (this.questIndex == 1)
					{
						this.Quest[this.questIndex] = Loc.Get("QUEST_10");
					}
					else
					{
						this.Quest[this.questIndex] = Loc.Get("QUEST_10");
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs only while the home popup is open. A claim 30 hours old unlocks the bonus, keeps the
	/// streak and lights slot Weekly - 1; one 50 hours old also resets Weekly to 0. Unlocking
	/// clears every point flag through resetPoint and calls GameDataManager.RewardDailyBonus. While
	/// DailyLogin is 0, the block below also shows the bonus popup and calls it as well.
	/// </summary>
	public void checkDailyBonus()
	{
		this.dayNow = DateTime.Now;
		if (this.pophome.activeSelf)
		{
			this.dayNow = DateTime.Now;
			if (this.dayNow - new DateTime(PlayerPrefsX.GetDailyBonus()) >= TimeSpan.FromHours(24.0))
			{
				// Zero time left, so the countdown shows 0:0:0 while the bonus waits.
				this.timeFree = DateTime.Now;
				if (this.dayNow - new DateTime(PlayerPrefsX.GetDailyBonus()) >= TimeSpan.FromHours(48.0))
				{
					PlayerPrefsX.SetWeekly(0);
				}
				else
				{
					// The one-second wait lights the slot after resetPoint, called below in this
					// same pass, has cleared every slot color.
					this.StartCoroutine(this.colorPoint(PlayerPrefsX.GetWeekly() - 1, 1f));
				}
				this.imadailymission.SetActive(false);
				this.imadailybonus.SetActive(true);
				GameDataManager.RewardDailyBonus();
				this.btndailybonus.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIs/quest/daily_bonus_001");
				this.canGetBonus = true;
				this.resetPoint();
				if (PlayerPrefsX.GetDailyLogin() != 0)
				{
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					dictionary.Add("DailyBonus", PlayerPrefsX.GetWeekly().ToString());
					AppsFlyer.sendEvent("DayLogin", dictionary);
				}
			}
			else
			{
				// The countdown runs to 24 hours after the last claim.
				this.timeFree = new DateTime(PlayerPrefsX.GetDailyBonus()).AddHours(24.0);
			}
			if (PlayerPrefsX.GetDailyLogin() == 0)
			{
				this.popDailyBonus.SetActive(true);
				this.btndailybonus.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIs/quest/daily_bonus_001");
				GameDataManager.RewardDailyBonus();
			}
			else
			{
				this.popDailyBonus.SetActive(false);
			}
		}
	}

	/// <summary>
	/// After the delay, lights the slot of the given day as claimed; a day before the first has no
	/// slot.
	/// </summary>
	private IEnumerator colorPoint(int index, float delay)
	{
		yield return new WaitForSeconds(delay);
		if (index >= 0)
		{
			this.day[index].color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
		}
	}

	/// <summary>
	/// Resets the seven slots for a new week. Day images end transparent but active, and boxes and
	/// lock images end hidden.
	/// </summary>
	public void checkAnimHopQua()
	{
		for (int i = 0; i < 7; i++)
		{
			this.day[i].color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			this.imalock[i].gameObject.SetActive(false);
			this.day[i].gameObject.SetActive(false);
			this.day[i].gameObject.SetActive(true);
		}
		for (int j = 0; j < 7; j++)
		{
			this.day[j].color = new Color32(0, 0, 0, 0);
			this.box[j].SetActive(true);
			this.box[j].gameObject.SetActive(false);
			this.imalock[j].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows every box with a transparent day image and a hidden lock, then clears point flags 0 to
	/// 10. The first loop runs over imalock's length, so day and box need at least as many entries.
	/// </summary>
	public void resetPoint()
	{
		for (int i = 0; i < this.imalock.Length; i++)
		{
			this.day[i].color = new Color32(0, 0, 0, 0);
			this.box[i].SetActive(true);
			this.imalock[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < 11; j++)
		{
			if (PlayerPrefsX.GetPointClampPrefs(j) == 1)
			{
				PlayerPrefsX.SetPointClampPrefs(j, 0);
			}
		}
	}
}
