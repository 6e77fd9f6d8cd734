/*
 * Builds a text report with a header, a summary block, one tab-separated line per AddRow call and
 * a closing footer. The constructor validates the class name and writes the header and summary
 * immediately. Rows are then appended in call order. ToString adds the footer at most once before
 * returning the text.
 */
using System.Text;

public sealed partial class ReportBuilder
{
    readonly string _className;
    readonly string _input;
    readonly DateTime _created = DateTime.UtcNow;
    readonly StringBuilder _builder = new StringBuilder();

    #region Constructors

    public ReportBuilder(string className, string input)
    {
        if (string.IsNullOrWhiteSpace(className))
            throw new ArgumentException($@"{nameof(className)} Must not be Null or Empty!", nameof(className));

        _className = className;
        _input = input;

        LoadHeader();
    }

    #endregion

    #region Append

    public override string ToString()
    {
        // Checking for the footer plus a newline keeps repeated ToString calls from adding a
        // second footer. Rows added after a call land below the old footer, so the next call
        // appends another.
        if (!_builder.ToString().EndsWith(Footer + Environment.NewLine, StringComparison.Ordinal))
        {
            _builder.AppendLine(Footer);
        }

        return _builder.ToString();
    }

    void LoadHeader()
    {
        _builder.AppendLine(Header);

        _builder.AppendLine("/// <summary>");
        _builder.AppendLine(TextHelper.WrapText("/// " + _className, 75, ' '));
        _builder.AppendLine("/// </summary>");
    }

    #endregion

    #region Methods

    /// <summary>
    /// Falls back to the class name only when input is null; an empty input string is kept as it
    /// is.
    /// </summary>
    string Header => "// " + (_input ?? _className) + " " + _created.ToString("yyyyMMdd'T'HHmmss'Z'", System.Globalization.CultureInfo.InvariantCulture);

    const string Footer = "// end";

    public void AddRow(string caption, string label, DateTime start, DateTime? end, string id, string name, string primary)
    {
        Validate(caption, nameof(caption));
        var fields = new[] { caption, label, start.ToString("s", System.Globalization.CultureInfo.InvariantCulture), end?.ToString("s", System.Globalization.CultureInfo.InvariantCulture), id, name, primary };
        // Nulls become empty strings, and tabs and line breaks become spaces, so each row stays
        // one line with seven columns. A null end leaves an empty column.
        _builder.AppendLine(string.Join("\t", fields.Select(f => (f ?? "").Replace("\t", " ").Replace("\r", " ").Replace("\n", " "))));
    }

    #region Validation

    /// <summary>
    /// Rejects null, empty and whitespace-only values; AddRow checks only the caption this way.
    /// </summary>
    static void Validate(string value, string name)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ArgumentException(name + " must not be Null or Empty.", name);
    }

    #endregion

    #endregion
}
