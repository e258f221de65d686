/*
 * Pools three kinds of pickup visuals and animates them flying from where they were collected to
 * the coin, heart or magnet bar. Awake fills one queue per kind with maxItems instances.
 * ShowItemsSprite and ShowItemsUI take the front instance, put it straight back at the end and
 * start AnimateAddItemToMainBar on it, so the pools rotate rather than empty. When a flight ends
 * the item is hidden and coin pickups are recorded with StatisticManager. OnUpdateCoinEvent then
 * fires for every item type, before the optional callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public partial class AddItemEffectManager : SingletonMonoBehaviour<AddItemEffectManager>
{
	[SerializeField]
	private Sprite[] itemSprites;

	[SerializeField]
	private GameObject itemSpritePrefab;

	[SerializeField]
	private Transform coinBarTarget;

	[SerializeField]
	private GameObject coinBarObject;

	[SerializeField]
	private Transform heartBarTarget;

	[SerializeField]
	private GameObject heartBarObject;

	[SerializeField]
	private Transform magnetBarTarget;

	[SerializeField]
	private GameObject magnetBarObject;

	[SerializeField]
	private GameObject rewardItemPanel;

	[SerializeField]
	private GameObject itemUIPrefab;

	[SerializeField]
	private GameObject itemRewardUIPrefab;

	[SerializeField]
	private RectTransform itemRewardUIRect;

	[SerializeField]
	private Canvas canvasForUI;

	public int countShowUI;

	/// <summary>
	/// Number of instances created for each of the three pools.
	/// </summary>
	[Space]
	[SerializeField]
	private int maxItems;

	/// <summary>
	/// Round-robin pools filled in PrepareItems; Queue.Dequeue throws on an empty queue, so the
	/// Show methods need maxItems of at least one.
	/// </summary>
	private Queue<GameObject> itemsSpriteQueue;

	private Queue<GameObject> itemsUIQueue;

	private Queue<GameObject> itemsRewardUIQueue;

	public event Action OnUpdateCoinEvent;

	/// <summary>
	/// Range for the random flight time, used only for items without a RectTransform.
	/// </summary>
	[Space]
	[SerializeField]
	private float minAnimDuration;

	[SerializeField]
	private float maxAnimDuration;

	[SerializeField]
	private Ease easeType;

	public override void Awake()
	{
		base.Awake();
		// The queues must exist before PrepareItems enqueues into them.
		this.itemsSpriteQueue = new Queue<GameObject>();
		this.itemsUIQueue = new Queue<GameObject>();
		this.itemsRewardUIQueue = new Queue<GameObject>();
		this.PrepareItems();
	}

	/// <summary>
	/// Creates maxItems of each prefab, hidden, unrotated and at unit scale, and queues them.
	/// </summary>
	private void PrepareItems()
	{
		for (int i = 0; i < this.maxItems; i++)
		{
			GameObject item = Object.Instantiate<GameObject>(this.itemSpritePrefab);
			// Sprite items go under the reward panel if it is active at this moment, otherwise
			// under the home screen; the choice is made once here and not revisited.
			if (this.rewardItemPanel.activeSelf)
			{
				item.transform.SetParent(this.rewardItemPanel.transform);
			}
			else
			{
				item.transform.SetParent(HomeScreen.instance.transform);
			}
			item.transform.localScale = Vector3.one;
			item.SetActive(false);
			item.transform.localEulerAngles = Vector3.zero;
			this.itemsSpriteQueue.Enqueue(item);
			GameObject uiItem = Object.Instantiate<GameObject>(this.itemUIPrefab);
			uiItem.transform.SetParent(HomeScreen.instance.transform);
			uiItem.transform.localScale = Vector3.one;
			uiItem.SetActive(false);
			uiItem.transform.localEulerAngles = Vector3.zero;
			this.itemsUIQueue.Enqueue(uiItem);
			GameObject uiRewardItem = Object.Instantiate<GameObject>(this.itemRewardUIPrefab);
			uiRewardItem.transform.SetParent(this.itemRewardUIRect);
			uiRewardItem.transform.localScale = Vector3.one;
			uiRewardItem.SetActive(false);
			uiRewardItem.GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 150f);
			uiRewardItem.transform.localEulerAngles = Vector3.zero;
			this.itemsRewardUIQueue.Enqueue(uiRewardItem);
		}
	}

	/// <summary>
	/// For each of amount pickups, refreshes the next reward UI entry for the type and launches the
	/// next sprite from collectedPos; each sprite counts as one item of value one. With amount 15,
	/// fifteen flights run and, for coins, fifteen changes of 1 are recorded. Above maxItems the
	/// same pooled objects come round again within one call.
	/// </summary>
	public void ShowItemsSprite(TypeItem itemType, Vector3 collectedPos, Vector3 targetPos, int amount)
	{
		for (int i = 0; i < amount; i++)
		{
			// Reward UI items and sprites rotate through their queues, so calls reuse them in turn.
			GameObject itemReward = this.itemsRewardUIQueue.Dequeue();
			itemReward.transform.localEulerAngles = Vector3.zero;
			// Moves the entry first in its parent's child order, so it is drawn behind its
			// siblings.
			itemReward.GetComponent<RectTransform>().SetAsFirstSibling();
			// Includes inactive children, so pooled entries that are hidden still get updated.
			BaseAttributeItemReward[] attributes = itemReward.GetComponentsInChildren<BaseAttributeItemReward>(true);
			for (int j = 0; j < attributes.Length; j++)
			{
				attributes[j].Show(itemType);
			}
			this.itemsRewardUIQueue.Enqueue(itemReward);
			GameObject item = this.itemsSpriteQueue.Dequeue();
			this.itemsSpriteQueue.Enqueue(item);
			item.transform.position = collectedPos;
			item.SetActive(true);
			base.StartCoroutine(this.AnimateAddItemToMainBar(itemType, item, collectedPos, 1, 1, null));
		}
	}

	/// <summary>
	/// Shows one UI item that grows to valueReward: with valueReward 2 it starts at (0, 400), 400
	/// wide and 200 high, and over one second slides to (0, 200) while scaling to 2. amountItem
	/// only affects the coin total recorded at the end, amountItem times valueReward.
	/// </summary>
	public void ShowItemsUI(TypeItem itemType, int amountItem, int valueReward, Action callBack = null)
	{
		GameObject item = this.itemsUIQueue.Dequeue();
		this.itemsUIQueue.Enqueue(item);
		item.SetActive(true);
		RectTransform rect = item.GetComponent<RectTransform>();
		rect.anchoredPosition = new Vector3(0f, 400f, 0f);
		rect.sizeDelta = new Vector2(200 * valueReward, 200f);
		rect.DOAnchorPos(new Vector3(0f, 200f, 0f), 1f, false);
		rect.DOScaleX(valueReward, 1f);
		rect.DOScaleY(valueReward, 1f);
		base.StartCoroutine(this.AnimateAddItemToMainBar(itemType, item, rect.anchoredPosition, amountItem, valueReward, callBack));
	}

	/// <summary>
	/// Waits 0.2 s, plays the pickup sound, then picks one of three flights. Items with a
	/// RectTransform follow a two-step anchored path that depends on whether the reward panel is
	/// active; others move in world space to the bar for the item type. Only the world-space flight
	/// uses targetPos, duration and easeType.
	/// </summary>
	private IEnumerator AnimateAddItemToMainBar(TypeItem itemType, GameObject item, Vector3 startPos, int amountItem, int valueOfOneItem, Action callback)
	{
		float duration = Random.Range(this.minAnimDuration, this.maxAnimDuration);
		yield return new WaitForSeconds(0.2f);
		SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_05_GET_GOLD_HEART_COIN, 0f);
		// Heart and magnet have their own bars; every other type flies to the coin bar.
		Vector3 targetPos = (itemType == TypeItem.HEART) ? this.heartBarTarget.position : ((itemType == TypeItem.MAGNET) ? this.magnetBarTarget.position : this.coinBarTarget.position);
		RectTransform start = item.GetComponent<RectTransform>();
		if (start != null)
		{
			if (this.rewardItemPanel.activeSelf)
			{
				// Short hop to (0, 20) in 0.3 s; the rescale and size reset then start together
				// with the long flight.
				start.DOAnchorPos(new Vector3(0f, 20f, 0f), 0.3f, false).OnComplete(delegate
				{
					start.DOScaleX(valueOfOneItem, 0.1f);
					start.DOScaleY(valueOfOneItem, 0.1f);
					start.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
					// Scales with value: 1 ends at (-1000, 350). Coin items take 0.5 s, others
					// 0.3 s.
					start.DOAnchorPos(new Vector3(-1000 * valueOfOneItem, 350 * valueOfOneItem, 0f), 0.5f - ((itemType == TypeItem.COIN) ? 0f : 0.2f), false).OnComplete(delegate
					{
						// The item is already back in its queue, so hiding it is all it takes to
						// make it reusable; the coin record and events come only after the flight.
						item.gameObject.SetActive(false);
						if (itemType == TypeItem.COIN)
						{
							SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_11_TARGET_FLY_TO, 0f);
							StatisticManager.WriteChangeCoin(amountItem * valueOfOneItem, Loc.Get("GET_GIFT"));
						}
						// Fires for every item type, not only coins.
						this.OnUpdateCoinEvent?.Invoke();
						if (callback != null)
						{
							callback();
						}
					});
				});
			}
			else
			{
				// Outside the reward panel the hop lands at a random point within 100 units. The
				// flight ends between (-100, 900) and (-1, 999), since integer Random.Range
				// excludes its upper bound, and the item is 100 by 100.
				start.DOAnchorPos(new Vector3(Random.Range(0f, 100f), Random.Range(0f, 100f), 0f), 0.3f, false).OnComplete(delegate
				{
					start.DOScaleX(valueOfOneItem, 0.1f);
					start.DOScaleY(valueOfOneItem, 0.1f);
					start.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
					start.DOAnchorPos(new Vector3(-100 + Random.Range(0, 100), 900 + Random.Range(0, 100), 0f), 0.5f - ((itemType == TypeItem.COIN) ? 0f : 0.2f), false).OnComplete(delegate
					{
						item.gameObject.SetActive(false);
						if (itemType == TypeItem.COIN)
						{
							SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_11_TARGET_FLY_TO, 0f);
							StatisticManager.WriteChangeCoin(amountItem * valueOfOneItem, Loc.Get("GET_GIFT"));
						}
						this.OnUpdateCoinEvent?.Invoke();
						if (callback != null)
						{
							callback();
						}
					});
				});
			}
		}
		else
		{
			item.transform.DOMove(targetPos, duration, false).SetEase(this.easeType).OnComplete(delegate
			{
				item.SetActive(false);
				if (itemType == TypeItem.COIN)
				{
					SoundManager.Instance.PlaySoundEffect(SoundManager.SoundEffect.SFX_11_TARGET_FLY_TO, 0f);
					StatisticManager.WriteChangeCoin(amountItem * valueOfOneItem, Loc.Get("GET_GIFT"));
				}
				this.OnUpdateCoinEvent?.Invoke();
				if (callback != null)
				{
					callback();
				}
			});
		}
	}
}
