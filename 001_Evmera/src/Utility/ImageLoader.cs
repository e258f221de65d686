/*
 * Fetches the image endpoint with the current session's token and decodes the reply into a texture
 * for onLoaded; a failed decode or a transport error ends in onError instead.
 */
using System;
using Evmera.Bootstrap;
using Evmera.Networking;
using UnityEngine;

namespace Evmera.Utility
{
    /// <summary>
    /// Downloads the session's ad image from the ad server and makes a texture of it.
    /// </summary>
    internal class ImageLoader
    {
        public void SendAsync(Action<Texture2D> onLoaded, Action onError)
        {
            SessionHolder session = SdkBootstrap.GetCurrentSession();
            // No session gives a null token, which is sent as an empty escaped value.
            string token = session != null ? session.GetSessionInfo().Token : null;
            new Transmitter().Get("image?accessToken=" + Uri.EscapeDataString(token ?? string.Empty), Transmitter.DefaultTimeout, bytes =>
            {
                var texture = new Texture2D(2, 2);
                if (texture.LoadImage(bytes))
                {
                    onLoaded(texture);
                }
                else
                {
                    onError();
                }
            }, (code, detail) => onError());
        }
    }
}
