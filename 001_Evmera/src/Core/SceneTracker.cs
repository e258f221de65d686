using System.Collections.Generic;
using UnityEngine.SceneManagement;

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

		/// <summary>
		/// Follows the active scene and names the fragment within it ("Scene/fragment"; the
		/// fragment alone with no named scene).
		/// </summary>
		public string Resolve(string uriFragment)
		{
			string scene = SceneManager.GetActiveScene().name;
			if (scene != currentScene)
			{
				previousScene = currentScene;
				currentScene = scene;
				knownScenes = knownScenes ?? new HashSet<string>();
				if (!string.IsNullOrEmpty(scene) && knownScenes.Add(scene))
				{
					loadedSceneCount++;
				}
			}
			return string.IsNullOrEmpty(currentScene) ? uriFragment : currentScene + "/" + uriFragment;
		}

		public void Reset()
		{
			currentScene = null;
			previousScene = null;
		}
	}
}
