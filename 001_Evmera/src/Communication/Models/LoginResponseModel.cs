/*
 * Describes a login reply: the inherited errors plus a data payload with the access token,
 * localization, settings and log settings.
 */
namespace Evmera.Communication.Models
{
	internal class LoginResponseModel : ResponseModel
	{
		public LoginResponseModel.Data data { get; set; }

		public struct Data
		{
			public string accessToken { get; set; }

			public LocalizationData localization { get; set; }

			public LoginResponseModel.SettingsModel settings { get; set; }

			public LogSettingsModel logSettings { get; set; }
		}

		/// <summary>
		/// Pairs the settings fields with an integer version.
		/// </summary>
		public struct SettingsModel
		{
			public int version { get; set; }

			public SettingsData fields { get; set; }
		}
	}
}
