using System.Collections;
using Spine.Unity;
using UnityEngine;

namespace AFramework.Anim
{
	public class AFSpineAutoAnim : MonoBehaviour
	{

		[SerializeField]
		public AutoAnimInfo[] AnimFlowData;

		/// <summary>
		/// Plays the entries one after another on this object's skeleton, each for its duration;
		/// the last one keeps playing.
		/// </summary>
		private IEnumerator Start()
		{
			SkeletonAnimation skeleton = GetComponent<SkeletonAnimation>();
			foreach (AutoAnimInfo info in AnimFlowData)
			{
				skeleton.AnimationState.SetAnimation(0, info.name, info.loop);
				yield return new WaitForSeconds(info.duration);
			}
		}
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
