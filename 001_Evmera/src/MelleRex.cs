namespace Evmera
{
	public static class MelleRex
	{
		public static void Init(UserData userData, EvmeraLocalFeatures features = null)
		{
		}

		/// <summary>
		/// Both overloads have empty bodies, so calling them has no effect; features may be omitted
		/// and defaults to null.
		/// </summary>
		public static void Init(string apiKey, EvmeraSettings.Mode platform, bool restrictUserData, UserData userData, EvmeraLocalFeatures features = null)
		{
		}

		public static void UpdateUserData(UserData userData)
		{
		}

		public static void Terminate()
		{
		}
	}
}
