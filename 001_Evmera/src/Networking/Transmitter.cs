using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Evmera.Communication.Models;
using Evmera.Utility;
using Newtonsoft.Json;

namespace Evmera.Networking
{
    /// <summary>
    /// The SDK's HTTP transport to the ad server at the settings' host address. Requests run off
    /// the main thread; their callbacks come back on it through the scheduler. A reply that is not
    /// a success reports the server's first error (or the status) with its code; a request that
    /// outlasts its timeout reports code 0.
    /// </summary>
    internal class Transmitter
    {
        internal const uint DefaultTimeout = 10000U;

        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Posts the request as JSON to host/tag and reads the reply as TResponse.
        /// </summary>
        internal void Post<TResponse>(RequestModel request, uint timeout, Action<TResponse> onResponse, Action<int, string> onError)
        {
            var message = new HttpRequestMessage(HttpMethod.Post, GetUrl(request.tag))
            {
                Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json")
            };
            Send(message, timeout, bytes => onResponse(JsonConvert.DeserializeObject<TResponse>(Encoding.UTF8.GetString(bytes))), onError);
        }

        /// <summary>
        /// Gets host/path (or a full address) and hands over the reply's bytes.
        /// </summary>
        internal void Get(string path, uint timeout, Action<byte[]> onResponse, Action<int, string> onError)
        {
            Send(new HttpRequestMessage(HttpMethod.Get, GetUrl(path)), timeout, onResponse, onError);
        }

        /// <summary>
        /// A path on the ad server; a full address (an ad's resource) is taken as it is.
        /// </summary>
        internal static string GetUrl(string path)
        {
            if (Uri.IsWellFormedUriString(path, UriKind.Absolute))
            {
                return path;
            }
            return (EvmeraSettings.HostUrl ?? string.Empty).TrimEnd('/') + "/" + path;
        }

        private static void Send(HttpRequestMessage message, uint timeout, Action<byte[]> onResponse, Action<int, string> onError)
        {
            UtilityUnityScheduler scheduler = UtilityUnityScheduler.Instance;
            Task.Run(async () =>
            {
                using (var cancel = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout)))
                {
                    try
                    {
                        HttpResponseMessage response = await Client.SendAsync(message, cancel.Token);
                        byte[] body = await response.Content.ReadAsByteArrayAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            scheduler.Post(() => onResponse(body));
                        }
                        else
                        {
                            string detail = GetError(body) ?? response.ReasonPhrase;
                            scheduler.Post(() => onError((int)response.StatusCode, detail));
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        scheduler.Post(() => onError(0, "Request timed out: " + message.RequestUri));
                    }
                    catch (Exception exception)
                    {
                        scheduler.Post(() => onError(-1, exception.Message));
                    }
                }
            });
        }

        private static string GetError(byte[] body)
        {
            try
            {
                ErrorMessageModel[] errors = JsonConvert.DeserializeObject<DefaultResponseModel>(Encoding.UTF8.GetString(body))?.errors;
                return errors != null && errors.Length > 0 ? errors.First().ToString() : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
