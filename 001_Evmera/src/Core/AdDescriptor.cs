/*
 * Describes one ad creative: its kind, name, tag, priority, weight, size and content, given either
 * as a resource address or as markup. The getters are public and the setters private, so Name and
 * Kind are the internal way to write the label and kind. KindOf classifies content without storing
 * the result, so callers assign Kind themselves. GetActive reports whether there is any content to
 * show.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Evmera.Core;

internal class AdDescriptor
{
    [CompilerGenerated]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private AdCreative.AdType adKind;

    [CompilerGenerated]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string label;

    [CompilerGenerated]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string tag;

    [CompilerGenerated]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int priority;

    [CompilerGenerated]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int weight;

    [CompilerGenerated]
    public AdCreative.AdType GetAdKind()
    {
        return adKind;
    }

    [CompilerGenerated]
    private void SetAdKind(AdCreative.AdType value)
    {
        adKind = value;
    }

    [CompilerGenerated]
    public string GetLabel()
    {
        return label;
    }

    [CompilerGenerated]
    private void SetLabel(string value)
    {
        label = value;
    }

    [CompilerGenerated]
    public string GetTag()
    {
        return tag;
    }

    [CompilerGenerated]
    private void SetTag(string value)
    {
        tag = value;
    }

    [CompilerGenerated]
    public int GetPriority()
    {
        return priority;
    }

    [CompilerGenerated]
    private void SetPriority(int value)
    {
        priority = value;
    }

    [CompilerGenerated]
    public int GetWeight()
    {
        return weight;
    }

    [CompilerGenerated]
    private void SetWeight(int value)
    {
        weight = value;
    }

    /// <summary>
    /// The stage's content: an image's address or a page's address or markup.
    /// </summary>
    internal string ResourceUrl { get; set; }

    internal string Html { get; set; }

    /// <summary>
    /// Alias for the label field, read and written through GetLabel and SetLabel.
    /// </summary>
    internal string Name
    {
        get => GetLabel();
        set => SetLabel(value);
    }

    internal int Width { get; set; }

    internal int Height { get; set; }

    /// <summary>
    /// The kind is Html for markup, Image for an image address and WebPage for another address.
    /// </summary>
    internal AdCreative.AdType Kind
    {
        get => GetAdKind();
        set => SetAdKind(value);
    }

    internal static AdCreative.AdType KindOf(string url, string html)
    {
        // Non-empty markup wins regardless of the address.
        if (!string.IsNullOrEmpty(html))
        {
            return AdCreative.AdType.Html;
        }
        // A null address becomes empty, and the query string is dropped before a case-insensitive
        // extension check. For example, "a/b.JPG?x=1" becomes "a/b.jpg" and is an Image, while
        // "page.html", or no address at all, is a WebPage.
        string path = (url ?? string.Empty).Split('?')[0].ToLowerInvariant();
        return path.EndsWith(".png") || path.EndsWith(".jpg") || path.EndsWith(".jpeg") ? AdCreative.AdType.Image : AdCreative.AdType.WebPage;
    }

    /// <summary>
    /// Active when it has something to show.
    /// </summary>
    public bool GetActive()
    {
        // Either a non-empty address or non-empty markup is enough. Width and Height play no part.
        return !string.IsNullOrEmpty(ResourceUrl) || !string.IsNullOrEmpty(Html);
    }
}
