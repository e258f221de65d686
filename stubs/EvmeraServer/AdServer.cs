// Stand-in for the Evmera ad server (a service, not rebuilt): a plain HTTP server on 127.0.0.1
// that a test starts on a free port and points the SDK's hostUrl setting at. It answers the
// SDK's requests by their path (login, log, bid/{phase}, image, ad-request with its creatives,
// and the ad reports), keeps every request it got for tests to read and answers from the
// settings a test gives it. Ads fill unless a test sets NoFill.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvmeraServer
{
    public sealed class AdServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<(string Path, string Body)> requests = new List<(string, string)>();
        private int sessions;

        private AdServer(int port)
        {
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public string Url { get; }

        /// <summary>The settings fields the login answers with (the server's values).</summary>
        public JObject Settings { get; set; } = new JObject();

        /// <summary>Whether the login and log answers let the SDK upload its logs.</summary>
        public bool AllowLogs { get; set; }

        /// <summary>When true every request is answered 403 with an error.</summary>
        public bool Refuse { get; set; }

        /// <summary>The image the server hands out (a PNG), 4 x 2 pixels unless a test sets one.</summary>
        public byte[] Image { get; set; } = Png.Encode(4, 2);

        /// <summary>When true the ad request is answered with no ads.</summary>
        public bool NoFill { get; set; }

        /// <summary>Markup the ads are made of; null serves image ads (the Image at creative/{adId}.png).</summary>
        public string AdMarkup { get; set; }

        public static AdServer Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new AdServer(port);
        }

        /// <summary>Requests received so far: path (with query) and body.</summary>
        public List<(string Path, string Body)> Requests
        {
            get
            {
                lock (requests)
                {
                    return requests.ToList();
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = context.Request.Url.PathAndQuery;
            lock (requests)
            {
                requests.Add((path, body));
            }
            string name = context.Request.Url.AbsolutePath.Trim('/');
            HttpListenerResponse response = context.Response;
            if (Refuse)
            {
                Write(response, 403, "{\"errors\":[{\"code\":403,\"detail\":\"refused\"}]}");
                return;
            }
            switch (name)
            {
                case "login":
                    int session = ++sessions;
                    Write(response, 200, JsonConvert.SerializeObject(new
                    {
                        data = new
                        {
                            accessToken = "session-" + session,
                            localization = new { adWatermark = "Ad" },
                            settings = new { version = 1, fields = Settings },
                            logSettings = new { allowSendingLogs = AllowLogs, maxSizeBytes = 4096 }
                        }
                    }));
                    break;
                case "log":
                    Write(response, 200, JsonConvert.SerializeObject(new { data = new { allowSendingLogs = AllowLogs } }));
                    break;
                case "ad-request":
                    Write(response, 200, JsonConvert.SerializeObject(new { data = new { ads = NoFill ? new JArray() : Ads(JObject.Parse(body)) } }));
                    break;
                case "ad-rendered":
                case "ad-impression":
                case "stage-impression":
                case "stage-action":
                case "post-impression-summary":
                    Write(response, 200, "{\"data\":{}}");
                    break;
                case "image":
                case var creative when creative.StartsWith("creative/"):
                    response.ContentType = "image/png";
                    response.StatusCode = 200;
                    response.OutputStream.Write(Image, 0, Image.Length);
                    response.Close();
                    break;
                case "bid/info":
                case "bid/image":
                case "bid/video":
                    Write(response, 200, "{\"phase\":\"" + name.Substring(4) + "\",\"bids\":[]}");
                    break;
                default:
                    Write(response, 404, "{\"errors\":[{\"code\":404,\"detail\":\"unknown request " + name + "\"}]}");
                    break;
            }
        }

        // One ad for each unit asked for: an image ad of the unit's size, or a page of AdMarkup.
        private JArray Ads(JObject request)
        {
            var ads = new JArray();
            foreach (JToken unit in request["adUnits"])
            {
                string adId = "ad-" + unit["adUnitId"];
                var stage = new JObject { ["name"] = adId, ["width"] = unit["width"], ["height"] = unit["height"] };
                if (AdMarkup != null)
                {
                    stage["adm"] = AdMarkup;
                }
                else
                {
                    stage["url"] = Url + "/creative/" + adId + ".png";
                }
                ads.Add(new JObject { ["adUnitId"] = unit["adUnitId"], ["adId"] = adId, ["stages"] = new JArray(stage) });
            }
            return ads;
        }

        private static void Write(HttpListenerResponse response, int status, string json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
