using UnityEngine;

public class SpecialPanel : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		// The trigger name "Hide" must exist in this Animator controller.
		this.animator.SetTrigger("Hide");
	}

	/// <summary>
	/// Called by the "Hide" animation's event at its end.
	/// </summary>
	public void Close()
	{
		gameObject.SetActive(false);
	}

	[SerializeField]
	[Header("References")]
	private Animator animator;
}
