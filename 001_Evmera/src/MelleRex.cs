using Evmera.Bootstrap;

namespace Evmera
{
	public static class MelleRex
	{
		/// <summary>
		/// Starts the SDK with the API key kept in the EvmeraSettings asset.
		/// </summary>
		public static void Init(UserData userData, EvmeraLocalFeatures features = null)
		{
			SdkBootstrap.InitializeWithUserData(userData, features);
		}

		/// <summary>
		/// Applies the key, platform and user data to the settings, then starts the SDK; features
		/// may be omitted and defaults to null.
		/// </summary>
		public static void Init(string apiKey, EvmeraSettings.Mode platform, bool restrictUserData, UserData userData, EvmeraLocalFeatures features = null)
		{
			SdkBootstrap.InitializeWithApiKey(apiKey, platform, restrictUserData, userData, features);
		}

		/// <summary>
		/// Replaces the user data; a running session logs in again to send the new data.
		/// </summary>
		public static void UpdateUserData(UserData userData)
		{
			UserData current = EvmeraSettings.UserData;
			EvmeraSettings.UserData = userData;
			if (SdkBootstrap.IsSdkReady())
			{
				// The stored data took the device's consent values when the session began; the new
				// data takes them too, so that the two compare like with like.
				SdkBootstrap.CollectSessionState();
				if (current == null || !UserData.IsTheSame(current, userData))
				{
					SdkBootstrap.RestartSession();
				}
			}
		}

		public static void Terminate()
		{
			SdkBootstrap.StopSession();
		}
	}
}
