/*
 * Contract for a mock server: canned responses per request name, an image URL and HTML can be set
 * up and cleared, and requests answer through a typed callback or an error callback taking an int
 * and two strings.
 */
using System;

namespace Evmera.Communication
{
    public interface IMockServer
    {
        bool IsMockServerEnabled { get; }
        void Initialize ();
        void GetRequest<T> (Action<T> callback, T request, string url, Action<int, string, string> onError);
        void SimulateRequest<T> (string url, byte[] inputData, Action<T> onResponse, Action<int, string, string> onError);
        void SetupResponse (string requestName, string responseBody);
        void SetupImageUrl (string imageUrl);
        void SetupHtmlData (string htmlData);
        void ClearAllCustomResponses ();
    }
}
