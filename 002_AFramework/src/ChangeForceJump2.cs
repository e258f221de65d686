/*
 * Stores parsed input under ForceJumpPlayerTwo; unparsable text is ignored.
 */
using UnityEngine;

public class ChangeForceJump2 : MonoBehaviour
{
	public void EndEdit(string number)
	{
		try
		{
			PlayerPrefs.SetFloat("ForceJumpPlayerTwo", float.Parse(number));
		}
		catch
		{
		}
	}
}
