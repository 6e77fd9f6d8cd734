using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Reading XML files and elements, and plain text out of HTML.
/// </summary>
public static partial class XmlHelper
{
    /// <summary>Loads <paramref name="file"/> as XML, read with <paramref name="encoding"/> unless the file starts with a byte order mark.</summary>
    public static XDocument LoadXmlDocument(FileEntry file, TextEncoding encoding, XmlReaderSettings settings, LoadOptions options)
    {
        using FileStream stream = file.OpenRead();
        using var reader = new StreamReader(stream, encoding.Inner, true);
        using var xml = XmlReader.Create(reader, settings ?? new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
        return XDocument.Load(xml, options);
    }

    public static string GetAttributeValue(XElement element, string name, string fallback)
        => element?.Attribute(name)?.Value ?? fallback;

    /// <summary>The first element below <paramref name="element"/> named <paramref name="name"/>, or null.</summary>
    public static XElement FindDescendant(XElement element, string name)
        => element?.Descendants(name).FirstOrDefault();

    /// <summary>The text of an HTML document: scripts and styles dropped, line breaks and block ends as new lines, tags removed, entities decoded.</summary>
    public static string StripHtml(string html)
    {
        if (string.IsNullOrEmpty(html))
            return "";
        string text = ScriptOrStyle().Replace(html, "");
        text = LineBreak().Replace(text, "\r\n");
        text = Tag().Replace(text, "");
        return WebUtility.HtmlDecode(text);
    }

    [GeneratedRegex(@"<(script|style)\b.*?</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex ScriptOrStyle();

    [GeneratedRegex(@"<br\s*/?>|</(p|div|tr|li|h[1-6])\s*>", RegexOptions.IgnoreCase)]
    private static partial Regex LineBreak();

    [GeneratedRegex(@"<[^>]*>")]
    private static partial Regex Tag();
}
