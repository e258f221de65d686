using UnityEngine;

public class Subscription : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		// "Hide" must be a trigger parameter in the assigned Animator.
		this.animator.SetTrigger("Hide");
	}

	public void Close()
	{
	}

	[Header("References")]
	[SerializeField]
	private Animator animator;
}
