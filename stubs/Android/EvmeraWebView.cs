// Stand-in for the SDK's Java class com.evmera.android.webviewtexture.EvmeraWebView (reached
// through the Java bridge stand-in): an off-screen web view drawn into a GL texture. It keeps
// what it is given (size, page, draws, updates, touches); a touch answers the link of the page
// it lands on (the page's first href), as a tap on an ad's link does.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Android
{
    [JavaClass("com.evmera.android.webviewtexture.EvmeraWebView")]
    public class EvmeraWebView
    {
        private static int lastTextureId;

        public EvmeraWebView()
        {
            Last = this;
        }

        /// <summary>The web view made last.</summary>
        public static EvmeraWebView Last { get; private set; }

        public object Context { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int TextureId { get; private set; }

        public string Url { get; private set; }

        public string Html { get; private set; }

        public int Draws { get; private set; }

        public int Updates { get; private set; }

        public bool Destroyed { get; private set; }

        public List<Vector2> Touches { get; } = new List<Vector2>();

        public void Initialize(object context, int width, int height)
        {
            Context = context;
            Width = width;
            Height = height;
            TextureId = context != null && width > 0 && height > 0 ? ++lastTextureId : 0;
            Destroyed = false;
        }

        public int getTextureId() => TextureId;

        public void loadUrl(string url)
        {
            Url = url;
            Html = null;
        }

        public void loadHtml(string html)
        {
            Html = html;
            Url = null;
        }

        public void draw() => Draws++;

        public void update() => Updates++;

        public void destroy()
        {
            Destroyed = true;
            TextureId = 0;
        }

        public string touch(float x, float y)
        {
            Touches.Add(new Vector2(x, y));
            Match link = Regex.Match(Html ?? string.Empty, "href=\"([^\"]+)\"");
            return link.Success ? link.Groups[1].Value : null;
        }

        internal static void Reset()
        {
            Last = null;
        }
    }
}
