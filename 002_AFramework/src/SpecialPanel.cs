using UnityEngine;

public class SpecialPanel : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		// The trigger name "Hide" must exist in this Animator controller.
		this.animator.SetTrigger("Hide");
	}

	public void Close()
	{
	}

	[SerializeField]
	[Header("References")]
	private Animator animator;
}
