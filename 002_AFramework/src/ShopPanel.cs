using UnityEngine;

public class ShopPanel : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		// "Hide" must match a trigger parameter in the Animator controller.
		this.animator.SetTrigger("Hide");
	}

	public void Close()
	{
	}

	[SerializeField]
	[Header("References")]
	private Animator animator;

	public bool isShowPreviousPage;
}
