using System;
using Evmera.Communication.Models;
using Evmera.Networking;
using Evmera.Utility;

namespace Evmera.Bootstrap
{
    /// <summary>
    /// One session with the ad server: logs in and keeps what the login gave (token, settings,
    /// localization) until it is reset.
    /// </summary>
    internal class SessionHolder : ISessionManager
    {
        private SessionInfo sessionInfo;

        public SessionInfo GetSessionInfo()
        {
            return sessionInfo;
        }

        public void UpdateSessionInfo(SessionInfo sessionInfo)
        {
            this.sessionInfo = sessionInfo;
        }

        public void Reset()
        {
            sessionInfo = default(SessionInfo);
        }

        /// <summary>
        /// Sends the login request; a reply with an access token starts the session and applies
        /// the server's log settings, anything else fails it.
        /// </summary>
        internal void Login(Action onStarted, Action onFailed)
        {
            new Transmitter().Post<LoginResponseModel>(new LoginRequestModel(), Transmitter.DefaultTimeout, response =>
            {
                LoginResponseModel.Data data = response.data;
                if (string.IsNullOrEmpty(data.accessToken))
                {
                    onFailed();
                    return;
                }
                UpdateSessionInfo(new SessionInfo
                {
                    Token = data.accessToken,
                    Settings = data.settings.fields,
                    Localization = data.localization,
                    IsValid = true
                });
                AdDebug.Debug.Instance.SetLogSettings(data.logSettings);
                onStarted();
                AdDebug.Debug.Instance.SendLogs(data.accessToken);
            }, (code, detail) =>
            {
                new Logger(GetType().Name).Error(detail);
                onFailed();
            });
        }
    }
}
