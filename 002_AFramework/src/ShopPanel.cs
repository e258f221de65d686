using UnityEngine;

public class ShopPanel : MonoBehaviour
{
	public void ClosePanelAnim()
	{
		// "Hide" must match a trigger parameter in the Animator controller.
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

	public bool isShowPreviousPage;
}
