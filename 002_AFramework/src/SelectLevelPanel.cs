/*
 * Drives a paged level-select screen built on `SimpleScrollSnap`. Every enable unlocks the item of
 * each completed level and shows overall progress as a percentage of 60 levels. `Start` pulls the
 * scroller back two pages when it begins at page 2 or later. `CheckArrow` shows or hides the left
 * and right arrows for the current page and rewires them to step one page with an instant
 * automatic transition.
 */
using System;
using DanielLochner.Assets.SimpleScrollSnap;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelPanel : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		this.animator.SetTrigger("Hide");
	}

	private void Start()
	{
		this.CloseButtonClick();
	}

	private void OnEnable()
	{
		this.Init();
	}

	private void Init()
	{
		int completed = 0;
		// The loop runs over the item array and indexes `listLevelData` with the same `i`, so the
		// level data needs at least as many entries. Items are only unlocked here, never locked
		// again.
		for (int i = 0; i < this.itemSelectLevel.Length; i++)
		{
			if (DataGlobal.Instance.LevelData.listLevelData[i].Completed)
			{
				completed++;
				this.itemSelectLevel[i].UnLock();
			}
		}
		// The division is float, so 15 completed shows "Your Progress: 25%" and 7 shows about
		// 11.67%. The base stays 60 whatever the array length.
		this.levelProgressText.text = "Your Progress: " + completed / 60f * 100f + "%";
	}

	private void CloseButtonClick()
	{
		int horizontalPage = this.simple.HorizontalPage;
		// Page 3 becomes 1, while pages 0 and 1 stay where they are.
		this.simple.SetPage((horizontalPage >= 2) ? (horizontalPage - 2) : horizontalPage);
	}

	public void CheckArrow()
	{
		int horizontalPage = this.simple.HorizontalPage;
		// Both arrows are switched on first, then the edge checks below hide the one that has no
		// page to go to.
		this.arrowPageLeftButton.transform.parent.gameObject.SetActive(true);
		this.arrowPageRightButton.transform.parent.gameObject.SetActive(true);
		if (horizontalPage <= 0)
		{
			this.arrowPageLeftButton.onClick.RemoveAllListeners();
			this.arrowPageLeftButton.transform.parent.gameObject.SetActive(false);
			Debug.Log("CheckArrow Left");
		}
		else
		{
			// Listeners are cleared before adding, so repeated `CheckArrow` calls leave one
			// handler instead of stacking page steps.
			this.arrowPageLeftButton.onClick.RemoveAllListeners();
			this.arrowPageLeftButton.onClick.AddListener(delegate()
			{
				this.simple.SetPreviousPage(false);
				this.simple.SetAutomaticTransitionSpeed();
				this.simple.SetAutomaticTransitionDuration(0f);
				this.simple.StartAutomaticTransition();
			});
		}
		// Page 4 and above count as the last page, so the right arrow is hidden there.
		if (horizontalPage >= 4)
		{
			this.arrowPageRightButton.onClick.RemoveAllListeners();
			this.arrowPageRightButton.transform.parent.gameObject.SetActive(false);
			Debug.Log("CheckArrow 2");
			return;
		}
		this.arrowPageRightButton.onClick.RemoveAllListeners();
		this.arrowPageRightButton.onClick.AddListener(delegate()
		{
			this.simple.SetNextPage(false);
			this.simple.SetAutomaticTransitionSpeed();
			this.simple.SetAutomaticTransitionDuration(0f);
			this.simple.StartAutomaticTransition();
		});
	}

	[SerializeField]
	private ItemSelectLevelController[] itemSelectLevel;

	[SerializeField]
	private TextMeshProUGUI levelProgressText;

	[SerializeField]
	private Button closeButton;

	[SerializeField]
	private Button arrowPageLeftButton;

	[SerializeField]
	private Button arrowPageRightButton;

	public SimpleScrollSnap simple;

	[Header("References")]
	[SerializeField]
	private Animator animator;
}
