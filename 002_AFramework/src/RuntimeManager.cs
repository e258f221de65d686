using UnityEngine;

/// <summary>
/// The game's sound runtime: an event of a bank is the clip at Resources "bank/event", played on
/// one shared source.
/// </summary>
public static class RuntimeManager
{
	private static AudioSource source;

	public static void Play(string bank, string eventName)
	{
		RuntimeManager.PlayOneShot(bank + "/" + eventName, Vector3.zero);
	}

	public static void PlayOneShot(string path, Vector3 position)
	{
		if (RuntimeManager.source == null)
		{
			RuntimeManager.source = new GameObject("RuntimeManager").AddComponent<AudioSource>();
		}
		RuntimeManager.source.transform.position = position;
		RuntimeManager.source.PlayOneShot(Resources.Load<AudioClip>(path));
	}
}
