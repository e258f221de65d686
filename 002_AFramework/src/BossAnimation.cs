using System;
using Spine.Unity;

/// <summary>
/// The animations of a boss's data: the enrage loop played over its moves at low health.
/// </summary>
[Serializable]
public class BossAnimation
{
	[SpineAnimation]
	public string Anim_Enrage;
}
