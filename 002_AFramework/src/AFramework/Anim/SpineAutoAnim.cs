using UnityEngine;

namespace AFramework.Anim
{
	public class AFSpineAutoAnim : MonoBehaviour
	{

		[SerializeField]
		public AutoAnimInfo[] AnimFlowData;
	}
	/// <summary>
	/// Struct, so array entries are copied by value when read into locals.
	/// </summary>
	[System.Serializable]
	public struct AutoAnimInfo
	{
		public string name;
		public bool loop;
		public float duration;
	}
}
