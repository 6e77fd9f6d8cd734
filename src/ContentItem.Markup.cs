using System.Net;

public sealed partial class ContentItem
{
    /// <summary>The text of a rich (markup) tip without its tags, its entities decoded.</summary>
    private string StripMarkup(string text)
        => WebUtility.HtmlDecode(MarkupPattern.Replace(text ?? string.Empty, string.Empty));
}
