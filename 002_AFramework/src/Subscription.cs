using UnityEngine;

public class Subscription : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		// "Hide" must be a trigger parameter in the assigned Animator.
		this.animator.SetTrigger("Hide");
	}

	/// <summary>
	/// Called by the "Hide" animation's event at its end.
	/// </summary>
	public void Close()
	{
		gameObject.SetActive(false);
	}

	[Header("References")]
	[SerializeField]
	private Animator animator;
}
