using System.Collections.Generic;

namespace Evmera.Core
{
	internal class SceneTracker
	{
		/// <summary>
		/// Static counters are shared by all trackers, while the current and previous scene belong
		/// to each instance.
		/// </summary>
		private static int loadedSceneCount;
		private static HashSet<string> knownScenes;
		private string currentScene;
		private string previousScene;

		public string Resolve(string uriFragment)
		{
			return null;
		}

		public void Reset()
		{
		}
	}
}
