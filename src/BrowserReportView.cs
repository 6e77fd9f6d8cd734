/*
 * Shows a report in an embedded web browser: RefreshData writes the view's document through
 * WriteDocument into a cache file, then points the browser at that file. SaveCurrent exports to a
 * file the user picks, and the file's extension decides the form: the browser's HTML, a plain-text
 * copy of it, or a freshly written document. Printing and preview open the browser's own dialogs
 * instead of returning a PrintDocument. CreateXmlWriter, WriteReportHeader, WriteItemElement and
 * WriteDetailRows build the shared parts of the XML for derived views.
 */
#nullable disable
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

internal abstract class BrowserReportView : ExportableView
{
  /// <summary>
  /// One dialog is shared by every instance, so SaveDialog sets it up again on each read and
  /// settings from another view do not carry over.
  /// </summary>
  private static readonly SaveFileDialog saveDialog = ExportableView.CreateSaveDialog(Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""));

  protected SaveFileDialog SaveDialog
  {
    get
    {
      // The filter and default extension depend on whether ViewKind is Report. The title gets
      // StateText appended, and the file name goes back to DefaultFileName each time.
      saveDialog.Filter = this.ViewKind == ItemKind.Report ? Strings.Lookup("") : Strings.Lookup("");
      saveDialog.DefaultExt = this.ViewKind == ItemKind.Report ? Strings.Lookup("") : Strings.Lookup("");
      saveDialog.Title = Strings.Lookup("") + this.StateText;
      saveDialog.FileName = this.DefaultFileName;
      return saveDialog;
    }
  }

  internal override bool IsSaveEnabled => false;

  internal override void SaveCurrent()
  {
    // A null entry means no file was chosen, and nothing is written.
    FileEntry fileEntry = FileDialogHelper.ShowSaveDialog(this.SaveDialog, Strings.Lookup(""), new Environment.SpecialFolder?(Environment.SpecialFolder.MyDocuments), null, Strings.Lookup(""));
    if (fileEntry == null)
      return;
    // The extension is lowercased before it is compared with the looked-up names, so case variants
    // pick the same branch.
    string lowerInvariant = fileEntry.ExtensionWithoutDot.ToLowerInvariant();
    if (lowerInvariant == Strings.Lookup("") || lowerInvariant == Strings.Lookup(""))
    {
      // The first two extensions get the browser's current HTML, written unchanged as UTF-8.
      fileEntry.WriteText(this.Browser.DocumentText, false, TextEncoding.FromEncoding(TextEncoding.Utf8));
      return;
    }
    if (lowerInvariant == Strings.Lookup(""))
    {
      // This extension gets a text-only copy. One replacement runs on the HTML before the tags are
      // stripped and three run after it, two of which turn looked-up sequences into CRLF line
      // breaks.
      fileEntry.WriteText(XmlHelper.StripHtml(this.Browser.DocumentText.Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal)).Replace(Strings.Lookup(""), "\r\n", StringComparison.Ordinal).Replace(Strings.Lookup(""), Strings.Lookup(""), StringComparison.Ordinal).Replace(Strings.Lookup(""), "\r\n", StringComparison.Ordinal), false, TextEncoding.FromEncoding(TextEncoding.Utf8));
      return;
    }
    // Any other extension writes nothing. This last one writes a new document through
    // WriteDocument rather than the browser text, and FileMode.Create truncates an existing file.
    if (lowerInvariant != Strings.Lookup(""))
      return;
    using (FileStream file = fileEntry.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read, FileOptions.None))
      this.WriteDocument(file);
  }

  /// <summary>
  /// Becomes true only once the browser's ReadyState reaches Complete.
  /// </summary>
  internal bool IsBrowserReady => this.Browser.ReadyState == WebBrowserReadyState.Complete;

  internal override bool SupportsPrinting => false;

  internal override bool CanSave => true;

  internal override bool SupportsPreview => true;

  internal override bool HasOptionalAction => true;

  protected override void OnGetPrintDocument(out PrintDocument printDocument)
  {
    // The caller always receives null here, because the browser shows its own print dialog.
    printDocument = null;
    this.Browser.ShowPrintDialog();
  }

  protected override void OnGetPreviewDocument(out PrintDocument printDocument)
  {
    // The caller always receives null here, because the browser shows its own preview dialog.
    printDocument = null;
    this.Browser.ShowPrintPreviewDialog();
  }

  protected override void RefreshData()
  {
    // The order matters: the old cache file is deleted with errors ignored, a new one is written,
    // and the browser navigates to its path as a URI and reloads. Any exception is swallowed,
    // which leaves the browser showing whatever it had before.
    try
    {
      this.DocumentStorage.Delete(FeatureFlags2.IgnoreErrors);
      this.SaveDocumentFile();
      this.Browser.Navigate(UriString.FromResourcePath(FsPath.ToRawString(this.DocumentStorage.EntryValue)).ToString());
      this.Browser.Refresh();
    }
    catch
    {
    }
  }

  /// <summary>
  /// Both actions ignore type and only call FlushPending.
  /// </summary>
  protected override void OnRunAction(string type) => this.FlushPending();

  protected override void OnRunAlternateAction(string type) => this.FlushPending();

  protected XmlTextWriter CreateXmlWriter(Stream stream)
  {
    // Writes the XML declaration and a comment made of a looked-up prefix plus Caption with its
    // first letter uncapitalized. The caller must write the elements and dispose the writer.
    XmlTextWriter writer = new XmlTextWriter(stream, TextEncoding.Utf8);
    writer.WriteStartDocument();
    writer.WriteComment(Strings.Lookup("") + StringExtensions.Uncapitalize(this.Caption, Pip.FirstLetter, null));
    return writer;
  }

  protected void WriteReportHeader(
    XmlTextWriter writer,
    string stylesheetName,
    string dateTimeFormat)
  {
    // Leaves two elements open, the root and the period element started last, so the caller must
    // close both.
    DiaryEntry entry = this.Session.CurrentEntry;
    string name;
    string surname;
    string subject;
    string pronoun;
    string possessive;
    string suffix;
    string verb;
    // The returned flag picks one of two looked-up phrases near the end of the summary sentence.
    bool flag = TextFormatter.GetEntryTexts(entry, out name, out surname, out subject, out pronoun, out possessive, out suffix, out verb);
    // When the installation is not registered, "NA" is appended to the stylesheet name, so for
    // example "report" becomes "reportNA" and a different template file is loaded.
    writer.WriteProcessingInstruction(Strings.Lookup(""), Strings.Lookup("") + PhysicalDirectory.ToPathString(AppSettings2.Folders.ReportTemplates) + Strings.Lookup("") + stylesheetName + (AppSettings2.AppSettings.IsRegistered ? "" : "NA") + Strings.Lookup(""));
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteAttributeString(Strings.Lookup(""), Strings.Lookup(""));
    writer.WriteAttributeString(Strings.Lookup(""), Strings.Lookup("") + FsPath.JoinStringPart(AppSettings2.Folders.ReportTemplates.EntryValue, Strings.Lookup("")).ToString());
    writer.WriteAttributeString(Strings.Lookup(""), Strings.Lookup("") + PhysicalDirectory.ToPathString(AppSettings2.Folders.ReportTemplates) + "\\");
    // The configured report branding text is used when the access check passes; otherwise the user
    // name goes through BrandingText.Coalesce.
    writer.WriteAttributeString(Strings.Lookup(""), Guard<bool>.Unwrap(AccessChecker.Check(ProductCatalog.ProductDefinitions.ProfileSetting, Priority.Normal, default(AccessOptions), null)) ? AppSettings2.AppSettings.ReportBrandingText : BrandingText.Coalesce(AppSettings2.UserName, "", null, null));
    writer.WriteAttributeString(Strings.Lookup(""), this.BrandingUrl);
    writer.WriteAttributeString(Strings.Lookup(""), DateTime.Now.ToString(dateTimeFormat));
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteStartElement("ID");
    writer.WriteString(entry.Id2.ToString());
    (string title, string subtitle) = entry.GetTitlePair();
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(title);
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(subtitle);
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(subject);
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(MarketFormatting.FormatDate(entry.Date, dateTimeFormat));
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    // Only the whole days of ElapsedTime are written, so 2 days and 20 hours gives "2".
    writer.WriteString(entry.ElapsedTime.Days.ToString());
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    // Builds a sentence from subject, verb, the formatted date, suffix, the time elapsed since the
    // period start and the flag phrase, and ends it with a full stop.
    writer.WriteString($"{subject} {verb}" + Strings.Lookup("") + MarketFormatting.FormatDate(entry.Date, dateTimeFormat) + Strings.Lookup("") + suffix + " " + entry.FormatElapsed(this.Session.Period.Start) + " " + (flag ? Strings.Lookup("") : Strings.Lookup("")) + ".");
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(EnumAttributes.GetDisplayName<AppointmentType>(entry.Category, null));
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(entry.ZodiacSign.Name);
    writer.WriteEndElement();
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(this.Session.Interval.ToString());
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    // The period's start and end use the caller's dateTimeFormat, the same format used for the
    // entry date.
    writer.WriteString(this.Session.Period.Start.ToString(dateTimeFormat));
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(this.Session.Period.End.ToString(dateTimeFormat));
    writer.WriteEndElement();
  }

  protected void SaveDocumentFile()
  {
    // FileMode.Create overwrites the previous cache file, and FileShare.Read lets other readers
    // open it while it is being written.
    using (FileStream tempFile = this.DocumentStorage.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read, FileOptions.None))
      this.WriteDocument(tempFile);
  }

  protected void WriteItemElement(XmlTextWriter writer, Cycle2 cycle, PageValue page, bool useColors)
  {
    writer.WriteStartElement(Strings.Lookup(""));
    // With colours on, the bucket colour is mixed with white at 0.17 and written as lowercase hex
    // behind "#". With colours off, a looked-up fallback is written instead.
    writer.WriteString(useColors ? "#" + page.Bucket.Mix(ColorValue.White, 0.17f, true).Rgb.Format(NumberFormat2.HexByteLower, null) : Strings.Lookup(""));
    writer.WriteEndElement();
    writer.WriteStartElement(Strings.Lookup(""));
    writer.WriteString(useColors ? "#" + cycle.AdjustedColor.Format(NumberFormat2.HexByteLower, null) : Strings.Lookup(""));
    writer.WriteEndElement();
  }

  protected void WriteDetailRows(XmlTextWriter writer, SampleSet sampleSet)
  {
    // Non-customised sources are written first and customised ones second, each kind under its own
    // element name. Sources keeps its order within each group and is enumerated twice.
    foreach (Activity activity in sampleSet.Sources.Where<Activity>(item => !item.IsCustomised))
    {
      writer.WriteStartElement(Strings.Lookup(""));
      writer.WriteString(activity.Title);
      writer.WriteEndElement();
    }
    foreach (Activity activity in sampleSet.Sources.Where<Activity>(item => item.IsCustomised))
    {
      writer.WriteStartElement(Strings.Lookup(""));
      writer.WriteString(activity.Title);
      writer.WriteEndElement();
    }
  }

  /// <summary>
  /// The path is rebuilt under the cache folder on every access.
  /// </summary>
  protected FileEntry DocumentStorage => FileEntry.FromPathValue(FsPath.JoinStringPart(AppSettings2.Folders.Cache.EntryValue, Strings.Lookup("")));
}
