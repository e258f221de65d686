using AFramework;
using UnityEngine;
using UnityEngine.UI;

public class TimeRewardUI : MonoBehaviour
{
	/// <summary>
	/// Assigned in the inspector; the null defaults only silence unassigned-field warnings.
	/// </summary>
	[SerializeField] private Button watchAdsBtn = null;
	[SerializeField] private Text timeCountDownText = null;
	[SerializeField] private Animator animatorBtn = null;
}
