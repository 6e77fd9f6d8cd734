/*
 * Represents one displayable entry made of a label, a body text and an optional icon, and computes
 * the pixel size needed to draw it. Setting Label splits the value into per-line labels and keeps
 * the first one as the label. Setting Text clears the cached lines, stripped text and rich-text
 * detection, so they are rebuilt lazily on next read. Normalize rewrites the raw text once before
 * display, and MeasureContent picks a layout from GetContentKind and combines the label, icon and
 * text sizes. Dispose releases the icon and fonts only when the owning flags are set.
 */
using QuaraRa;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using QuaraRa;
using Image = System.Drawing.Image;

public sealed partial class ContentItem : LocalizedText, IDisposable
{
  public bool IsVisible;
  public bool IsPrepared;
  /// <summary>
  /// Filled by the Label setter; GetLineLabel falls back to the first entry when an index has no
  /// label of its own.
  /// </summary>
  private string[] lineLabels;
  /// <summary>
  /// Shared fonts built once per type from the family of the default control font; every item
  /// points at them unless RegularFont and BoldFont are replaced.
  /// </summary>
  public static Font DefaultRegularFont = DrawingHelpers.CreateFont(FontDescriptor.Default, 9f, InlineStyle.Regular, FontDescriptor.FromName(System.Windows.Forms.Control.DefaultFont.FontFamily.Name), GenericFontFamilies.SansSerif, null);
  public static Font DefaultBoldFont = DrawingHelpers.CreateFont(FontDescriptor.Default, 9f, InlineStyle.Bold, FontDescriptor.FromName(System.Windows.Forms.Control.DefaultFont.FontFamily.Name), GenericFontFamilies.SansSerif, null);
  public Image Icon;
  public Color ForeColor = ColorTable.DefaultTextColor;
  public Color BorderColor = ColorTable.DefaultBorderColor;
  public Font RegularFont = ContentItem.DefaultRegularFont;
  public Font BoldFont = ContentItem.DefaultBoldFont;
  public Color HighlightColor = ColorTable.DefaultSelectedColor;
  public Rectangle Margin = Rectangle.Empty;
  public bool WordWrap = true;
  /// <summary>
  /// When true, Dispose disposes Icon, so leave it false for images that other items also use.
  /// </summary>
  public bool OwnsIcon;
  /// <summary>
  /// When true, Dispose disposes both BoldFont and RegularFont; setting it while they still refer
  /// to the shared static fonts would dispose those fonts for every item using them.
  /// </summary>
  public bool OwnsFonts;
  public Color? CustomBackColor;
  public Color? CustomBorderColor;
  public object Tag;
  public int MaxWidth;
  /// <summary>
  /// Above 50 it fixes the wrap width in MeasureContent; from 0 to 50 the maxWidth argument
  /// governs; below 0 plain text is never wrapped.
  /// </summary>
  public int WidthLimit;
  /// <summary>
  /// Cache behind Lines; null means not yet computed.
  /// </summary>
  private string[] lines;
  public static int DefaultWidthLimit = 400;
  public bool RichTextFlag;
  public Grade Layout;
  /// <summary>
  /// Makes IsRichText run its detection only once per text value.
  /// </summary>
  private bool richTextChecked;
  private string strippedText;
  /// <summary>
  /// Set by MeasureContent to the rich segment it is measuring, so the second, width-limited
  /// measurement reuses the same string.
  /// </summary>
  public string CurrentSegment;

  public ContentItem()
  {
    this.text = "";
  }

  public ContentItem(string label, string text, Image icon = null)
  {
    this.Label = label;
    this.text = text;
    this.Icon = icon;
  }

  /// <summary>
  /// Adds a counter only when GlobalSettings.ShowLineCount is on and Lines has more than one entry;
  /// for index 1 of 3 lines it yields the second label followed by " (2", a looked-up separator and
  /// "3)". An index past the last label reuses the first label.
  /// </summary>
  public string GetLineLabel(int index)
  {
    if (this.lineLabels == null || this.lineLabels.Length == 0)
      return "";
    int length = this.Lines.Length;
    string counter;
    if (!GlobalSettings.ShowLineCount || length <= 1)
      counter = "";
    else
      counter = $" ({(object) (index + 1)}{Strings.Lookup("")}{(object) length})";
    string suffix = counter;
    return this.lineLabels.Length > index ? $"{this.lineLabels[index]}{suffix}" : $"{this.lineLabels[0]}{suffix}";
  }

  [JsonPropertyName("")]
  public override string Label
  {
    get => this.label ?? "";
    set
    {
      // Empty input yields a single empty label; otherwise the value is split on a looked-up
      // separator with empty pieces dropped, and if every piece is empty the label becomes "".
      int isEmpty = StringExtensions.IsEmpty(value) ? 1 : 0;
      this.lineLabels = (string[]) null;
      string[] parts;
      if (isEmpty == 0)
        parts = value.Split(Strings.Lookup(""), StringSplitOptions.RemoveEmptyEntries);
      else
        parts = new string[1]{ "" };
      this.lineLabels = parts;
      this.label = this.lineLabels == null || this.lineLabels.Length == 0 ? "" : this.lineLabels[0];
    }
  }

  public override string Text
  {
    get => this.text ?? "";
    set
    {
      // RichTextFlag is cleared here too, so a flag forced to true before assigning Text is lost;
      // set it after the assignment.
      this.text = value;
      this.lines = (string[]) null;
      this.strippedText = (string) null;
      this.richTextChecked = this.RichTextFlag = false;
    }
  }

  public string[] Lines
  {
    get
    {
      // Lines is filled only when splitting gives more than one piece; single-line or empty text
      // yields an empty array, which makes GetSegment fall back to the whole text.
      if (this.lines == null)
      {
        if (!string.IsNullOrEmpty(this.text))
        {
          string[] parts = this.text.Split(Strings.Lookup(""), StringSplitOptions.RemoveEmptyEntries);
          if (parts.Length > 1)
          {
            // Rich text lines are stored with their markup stripped, so Lines never contains
            // markup.
            if (this.IsRichText)
            {
              this.lines = new string[parts.Length];
              for (int index = 0; index <= parts.Length - 1; ++index)
                this.lines[index] = this.StripMarkup(parts[index]);
            }
            else
              this.lines = parts;
          }
        }
        if (this.lines == null)
          this.lines = Array.Empty<string>();
      }
      return this.lines;
    }
  }

  private static Regex MarkupPattern => RegexPatterns.Markup;

  public bool IsRichText
  {
    get
    {
      // A flag already set to true is kept as is; otherwise text counts as rich when it matches
      // the markup pattern or contains a looked-up token, unless it ends with another looked-up
      // suffix, compared without case.
      if (this.richTextChecked)
        return this.RichTextFlag;
      this.richTextChecked = true;
      if (this.RichTextFlag)
        return this.RichTextFlag;
      bool matches = StringExtensions.HasValue(this.text) && ContentItem.MarkupPattern.IsMatch(this.text);
      this.RichTextFlag = (matches || this.text.Contains(Strings.Lookup(""), StringComparison.Ordinal)) && !this.text.EndsWith(Strings.Lookup(""), StringComparison.OrdinalIgnoreCase);
      return this.RichTextFlag;
    }
  }

  public string StrippedText
  {
    get
    {
      // Plain text returns null; for rich text the markup-free copy is built once and cached until
      // Text is set.
      if (!this.IsRichText)
        return (string) null;
      if (this.strippedText == null)
        this.strippedText = this.StripMarkup(this.text);
      return this.strippedText;
    }
  }

  public void Normalize()
  {
    // IsPrepared makes repeated calls do nothing. The steps below write the text field directly
    // rather than going through Text, so Lines, StrippedText and IsRichText should not be read
    // before this runs, or they keep values computed from the raw text.
    if (this.IsPrepared)
      return;
    if (this.text == null)
      this.text = "";
    if (string.IsNullOrEmpty(this.Label))
    {
      int lineBreak = this.text.IndexOf("\r\n", StringComparison.Ordinal);
      // With no label, the first line becomes the label only when the rest is longer than that
      // line: "Title\r\nSome longer body" (break at 5, 16 characters left) is split, while "Long
      // heading\r\nok" (break at 12, 2 left) stays whole.
      if (lineBreak > -1 && this.text.Length - (lineBreak + 2) > lineBreak)
      {
        this.Label = this.text.Substring(0, lineBreak);
        this.text = this.text.Substring(lineBreak + 2);
      }
    }
    // Substring(1) keeps the space, so "- item" becomes "• item".
    if (this.text.StartsWith("- ", StringComparison.Ordinal))
      this.text = '•' + this.text.Substring(1);
    if (this.text.StartsWith(Strings.Lookup(""), StringComparison.Ordinal))
      this.text = '•' + this.text.Substring(2);
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace("\r\n", "", StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
    if (this.text.StartsWith("\r\n", StringComparison.Ordinal))
      this.text = this.text.Substring(2);
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
    this.text = StringExtensions.ReplaceSequenceWithChar(this.text, "•-", '•');
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
    // This check caches its result for the text as it stands at this step.
    if (this.IsRichText)
    {
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = $"{Strings.Lookup("")}{this.text.Replace("\r\n", Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), "", StringComparison.Ordinal)}{Strings.Lookup("")}";
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal);
      // The replacement color scales HighlightColor channels by 0.78, 0.86 and 0.92 with full
      // alpha; for the default selected color (241, 244, 251) that gives (188, 210, 231), written
      // as hex.
      this.text = this.text.Replace(Strings.Lookup(""), $"{Strings.Lookup("")}{ColorConversion.ToHex<RgbColor>(ColorConversions.ToRgb(Color.FromArgb((int) byte.MaxValue, (int) Math.Round((double) this.HighlightColor.R * 0.78), (int) Math.Round((double) this.HighlightColor.G * 0.86), (int) Math.Round((double) this.HighlightColor.B * 0.92))))}{Strings.Lookup("")}", StringComparison.Ordinal);
    }
    else
    {
      // When there are several rows, each non-empty row that does not already start with a bullet
      // gets a "• " prefix, and the rows are joined again with CRLF; a single row is left without
      // a bullet.
      string[] rows = Text2.SplitWhitespace(this.text, StringSplitOptions.None);
      if (rows.Length > 1)
      {
        StringBuilder stringBuilder = new StringBuilder();
        for (int index = 0; index <= rows.Length - 1; ++index)
        {
          string row = rows[index];
          if (row.Length > 0 && !row.StartsWith('•'))
            stringBuilder.Append("• ");
          stringBuilder.Append(row);
          if (index < rows.Length - 1)
            stringBuilder.Append("\r\n");
        }
        this.text = stringBuilder.ToString();
      }
    }
    this.text = this.text.Replace(Strings.Lookup(""), Strings.Lookup(""));
    if (StringExtensions.EndsWithOrdinal(this.text, Strings.Lookup("")))
    {
      string current = this.text;
      this.text = current.Substring(0, current.Length - 7);
    }
    // The hooks run last, on the prepared values; the name mapper goes through the Label setter,
    // so its result is split into line labels again.
    if (Hooks.NameMapper != null)
      this.Label = Hooks.NameMapper(this.Label);
    if (Hooks.ValueMapper != null)
      this.text = Hooks.ValueMapper(this.text);
    // Set only after every step; if a hook throws, the flag stays false and a later call repeats
    // all the steps on the already rewritten text.
    this.IsPrepared = true;
  }

  public bool HasContent() => !string.IsNullOrEmpty(this.Label) || !string.IsNullOrEmpty(this.text) || this.Icon != null;

  /// <summary>
  /// Empty strings count as absent, so an item with a label of "", some text and an icon is classed
  /// as IconText.
  /// </summary>
  public SlotIndex GetContentKind()
  {
    if (!string.IsNullOrEmpty(this.Label) && !string.IsNullOrEmpty(this.text) && this.Icon != null)
      return SlotIndex.LabelTextIcon;
    if (!string.IsNullOrEmpty(this.Label))
    {
      if (this.Icon != null)
        return SlotIndex.LabelIcon;
      return string.IsNullOrEmpty(this.text) ? SlotIndex.LabelOnly : SlotIndex.LabelText;
    }
    if (this.Icon == null)
      return !string.IsNullOrEmpty(this.text) ? SlotIndex.TextOnly : SlotIndex.None;
    return string.IsNullOrEmpty(this.text) ? SlotIndex.IconOnly : SlotIndex.IconText;
  }

  public string GetSegment(int index)
  {
    string segment;
    // An index outside Lines returns the whole text, stripped of markup when rich; because Lines
    // is empty for single-line text, index 0 then also returns the whole text.
    if (index < 0 || index > this.Lines.Length - 1)
    {
      if (!this.IsRichText)
        segment = this.text;
      else
        segment = this.StrippedText;
    }
    else
      segment = this.Lines[index];
    return segment;
  }

  /// <summary>
  /// Measures the chosen segment unwrapped, decides a wrap width, measures again at that width,
  /// then lays out label, icon and text for the content kind. Text is measured with BoldFont and
  /// labels with RegularFont. Any exception is swallowed and the size built so far, possibly empty,
  /// is returned.
  /// </summary>
  public Size MeasureContent(int padding = 4, int maxWidth = 400, bool forceWrap = false, int segmentIndex = 0)
  {
    Size size = new Size();
    try
    {
      SizeF measured = new SizeF(0.0f, 0.0f);
      SizeF naturalSize;
      SizeF textSize = new SizeF();
      string segment = this.GetSegment(segmentIndex);
      int maxTextWidth = GlobalSettings.MaxTextWidth;
      if (!string.IsNullOrEmpty(segment))
      {
        int width = this.Icon == null ? 0 : this.Icon.Width + padding;
        // Horizontal space taken before the text: with a 16 px icon and padding 4 this is 20 + 8 =
        // 28, and without an icon it is 8.
        int offset = width + padding * 2;
        naturalSize = this.IsRichText ? HtmlTextHelper.MeasureHtmlSize(this.CurrentSegment = segment, 0) : DrawingHelpers.MeasureText(segment, this.BoldFont, int.MaxValue);
        // Plain text that fits is left unwrapped, while rich text always gets a width. With
        // WidthLimit 0, maxWidth 400 and no icon, plain text 300 wide gives 0, meaning no wrap. At
        // 500 wide with MaxTextWidth 300, the width is max(392, min(500, 300)) = 392. The width
        // never drops below the available width minus the offset.
        int targetWidth = this.WidthLimit <= 50 ? (this.WidthLimit <= -1 || !forceWrap && (float) offset + naturalSize.Width <= (float) maxWidth) && !this.IsRichText ? 0 : (int) Math.Round((double) Math.Max((float) (maxWidth - offset), Math.Min(naturalSize.Width, (float) maxTextWidth))) : (int) Math.Round((double) Math.Max((float) (this.WidthLimit - offset), Math.Min(naturalSize.Width, (float) maxTextWidth)));
        if (targetWidth == 0)
        {
          textSize = naturalSize;
        }
        else
        {
          textSize = this.IsRichText ? HtmlTextHelper.MeasureHtmlSize(this.CurrentSegment, targetWidth) : DrawingHelpers.MeasureText(segment, this.BoldFont, targetWidth);
          // Widening to the target keeps a wrapped block at the chosen width even when its wrapped
          // lines come out narrower.
          if ((double) textSize.Width < (double) targetWidth)
            textSize.Width = (float) targetWidth;
        }
      }
      switch (this.GetContentKind())
      {
        // The label spans the top and the icon sits below it, with the text starting at the label
        // height plus three paddings and left of it the icon width plus two paddings; the box
        // grows to fit whichever part reaches further.
        case SlotIndex.LabelTextIcon:
          measured = DrawingHelpers.MeasureText(this.Label, this.RegularFont, int.MaxValue);
          size.Width = (int) Math.Round((double) measured.Width + (double) padding * 2.0);
          size.Height = (int) Math.Round((double) measured.Height + (double) padding * 4.0 + (double) this.Icon.Height);
          int textTop = (int) Math.Round((double) measured.Height + (double) padding * 3.0);
          int textLeft = this.Icon.Width + padding * 2;
          measured = textSize;
          if ((float) size.Height < (float) textTop + measured.Height + (float) padding)
            size.Height = (int) Math.Round((double) textTop + (double) measured.Height + (double) padding);
          if ((float) size.Width < (float) textLeft + measured.Width + (float) padding)
            size.Width = (int) Math.Round((double) textLeft + (double) measured.Width + (double) padding);
          break;
        case SlotIndex.LabelIcon:
          // Width is the wider of the icon and the label, each with two paddings; the height
          // stacks four paddings, the icon, two extra pixels and the label.
          size.Width = padding * 2 + this.Icon.Width;
          measured = DrawingHelpers.MeasureText(this.Label, this.RegularFont, int.MaxValue);
          if ((float) size.Width < measured.Width + (float) (padding * 2))
            size.Width = (int) Math.Round((double) measured.Width + (double) padding * 2.0);
          size.Height = (int) Math.Round((double) (padding * 4 + this.Icon.Height + 2) + (double) measured.Height);
          break;
        case SlotIndex.LabelText:
          measured = DrawingHelpers.MeasureText(this.Label, this.RegularFont, int.MaxValue);
          size.Height = (int) Math.Round((double) measured.Height + (double) padding * 3.0);
          size.Width = (int) Math.Round((double) measured.Width + (double) padding * 2.0);
          // The text starts below the label plus three paddings and has one padding under it; the
          // width takes the wider of the label and the text.
          int labelBottom = (int) Math.Round((double) measured.Height + (double) padding * 3.0);
          measured = textSize;
          if ((float) size.Width < measured.Width + (float) (padding * 2))
            size.Width = (int) Math.Round((double) measured.Width + (double) padding * 2.0);
          size.Height = (int) Math.Round((double) labelBottom + (double) measured.Height + (double) padding);
          break;
        case SlotIndex.LabelOnly:
          measured = DrawingHelpers.MeasureText(this.Label, this.RegularFont, int.MaxValue);
          size.Height = (int) Math.Round((double) measured.Height + (double) padding * 2.0);
          size.Width = (int) Math.Round((double) measured.Width + (double) padding * 2.0);
          break;
        case SlotIndex.IconText:
          // The icon sits left of the text: the height is the taller of the two plus two paddings,
          // and the width is three paddings plus both widths.
          size.Height = this.Icon.Height + padding * 2;
          measured = textSize;
          if ((float) size.Height < measured.Height + (float) (padding * 2))
            size.Height = (int) Math.Round((double) measured.Height + (double) padding * 2.0);
          size.Width = (int) Math.Round((double) padding * 3.0 + (double) this.Icon.Width + (double) measured.Width);
          break;
        case SlotIndex.IconOnly:
          size.Width = this.Icon.Width + padding * 2;
          size.Height = this.Icon.Height + padding * 2;
          break;
        case SlotIndex.TextOnly:
          measured = textSize;
          size.Height = (int) Math.Round((double) measured.Height + (double) padding * 2.0);
          size.Width = (int) Math.Round((double) measured.Width + (double) padding * 2.0);
          break;
      }
    }
    catch
    {
    }
    return size;
  }

  public void Dispose()
  {
    // Each disposal has its own try, so a failure with one object does not stop the others from
    // being released.
    if (this.OwnsIcon && this.Icon != null)
    {
      try
      {
        this.Icon.Dispose();
      }
      catch
      {
      }
    }
    if (!this.OwnsFonts)
      return;
    try
    {
      if (this.BoldFont != null)
        this.BoldFont.Dispose();
    }
    catch
    {
    }
    try
    {
      if (this.RegularFont == null)
        return;
      this.RegularFont.Dispose();
    }
    catch
    {
    }
  }
}
