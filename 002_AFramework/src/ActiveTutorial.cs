/*
 * In the editor only, F11 toggles the object of tran between active and inactive.
 */
using UnityEngine;

public class ActiveTutorial : MonoBehaviour
{
	private void Update()
	{
		if (Application.isEditor && Input.GetKeyDown(KeyCode.F11))
		{
			this.tran.gameObject.SetActive(!this.tran.gameObject.activeInHierarchy);
		}
	}

	[SerializeField]
	private Transform tran;
}
