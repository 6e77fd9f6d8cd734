/*
 * Static helpers for the main window: most of them open a modal form, several only after an access
 * check passes, and one chain applies a picked zone to entries and then reloads the views. The
 * rest convert a time-zone editor value to UTC, load and size a user-picked image, and lay two
 * images over each other. The one shared state is a lazily created file dialog that stays alive
 * between calls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

static partial class DateTimeHelper {
  /// <summary> Ссылка на диалоговый компонент</summary>
  static OpenFileDialog dlgOpenFile;
  /// <summary>
  /// Creates the dialog on first use and then returns the same instance, so the filter, index and
  /// title are set once. Because RestoreDirectory is false, the folder the user browses to can stay
  /// as the process's current directory.
  /// </summary>
  static internal OpenFileDialog FileDialog {
    get {
      if (dlgOpenFile == null) {
        dlgOpenFile = new OpenFileDialog();
        dlgOpenFile.Filter = Strings.Lookup("");
        dlgOpenFile.FilterIndex = 1;
        dlgOpenFile.Multiselect = false;
        dlgOpenFile.Title = Strings.Lookup("");
        dlgOpenFile.RestoreDirectory = false;
      }
      return dlgOpenFile;
    }
  }

  static internal void ShowIndexedDialog(int iИД = -1) {
    using (DayListHost frm = new DayListHost()) {
      frm.SelectEntry(iИД);
      frm.ShowDialog(MainForm.Instance);
    }
  }

  /// <summary>
  /// Only a negative id, which is the default, runs the interval check, with a limit of one more
  /// than the entry count after the cutoff. If the check is refused, the method returns before the
  /// form is built.
  /// </summary>
  static internal void ShowItemDialog(int iИД = -1) {
    EntryEditorForm frm;
    if (iИД < 0) {
      ComparableSetting<int> setting = ProductCatalog.ProductDefinitions.IntervalSetting;
      int limit = DiaryEntry.All.CountAfterCutoff + 1;
      AccessOptions options = default(AccessOptions);
      options.Title = Strings.Lookup("");
      if (!AccessChecker.TryAsk(setting, limit, out Guard<int> guard, Priority.Normal, options, null, true)) return;
    }
    frm = new EntryEditorForm();
    try {
      frm.LoadEntry(iИД);
      frm.ShowDialog(MainForm.Instance);
    } finally {
      frm?.Dispose();
    }
  }

  static internal void ShowSelectionDialog(int iИД = -1) {
    using (EntryEditForm frm = new EntryEditForm()) {
      frm.LoadEntry(iИД);
      frm.ShowDialog(MainForm.Instance);
    }
  }

  static internal void ShowSimpleDialog() {
    AccessOptions options = default(AccessOptions);
    options.Owner = MainForm.Instance;
    // If the limit check is not granted, the method returns and the editor is never created.
    if (!Guard<bool>.IsGranted(AccessChecker.Check(ProductCatalog.ProductDefinitions.LimitSetting, Priority.Normal, options, null))) return;
    IconSetEditor frm = new IconSetEditor();
    try {
      frm.ShowDialog();
    } finally {
      frm?.Dispose();
    }
  }

  static internal void ShowOpaqueForm() {
    using (PageViewerForm frm = new PageViewerForm()) {
      frm.Opacity = 1d;
      frm.StartPosition = FormStartPosition.CenterScreen;
      frm.ShowDialog();
    }
  }

  static internal void ShowTopMostForm() {
    using (AppointmentDialog frm = new AppointmentDialog()) {
      frm.TopMost = true;
      frm.StartPosition = FormStartPosition.CenterScreen;
      frm.ShowDialog();
    }
  }

  /// <summary>
  /// The item groups are rebuilt before the try block. An exception in selection, reload or tab
  /// rebuild is caught there, so any step after the failing one is skipped.
  /// </summary>
  static internal void RefreshAfterUpdate() {
    IconPickerForm L = MainForm.Instance.IconPicker;
    L?.RebuildItemGroups();
    try {
      L?.ApplySelection(MainForm.Instance.ActiveView.Session.SelectedIds.ToArray());
      SetDockItemsPinned(true);
      MainForm.Instance.RebuildEntryTabs(null, null, true);
    }catch{}
  }

  /// <summary>
  /// Two gates run in order, the archive check and then the interval check with limit count plus
  /// one, and either one can stop the method. After OK, each chosen entry is moved to the id
  /// resolved from the selected zone. An empty selection returns without a refresh, though finally
  /// still disposes the dialog.
  /// </summary>
  static internal void ShowPickerAndApply() {
    AccessOptions options = default(AccessOptions);
    options.Owner = MainForm.Instance;
    if (!Guard<bool>.IsGranted(AccessChecker.Check(ProductCatalog.ProductDefinitions.ArchiveSetting, Priority.Normal, options, null))) return;
    ComparableSetting<int> setting = ProductCatalog.ProductDefinitions.IntervalSetting;
    int limit = DiaryEntry.All.CountAfterCutoff + 1;
    options = default(AccessOptions);
    options.Title = Strings.Lookup("");
    if (!AccessChecker.TryAsk(setting, limit, out Guard<int> guard, Priority.Normal, options, null, true)) return;
    ZoneSelectionDialog frm = new ZoneSelectionDialog();
    frm.StartPosition = FormStartPosition.CenterParent;
    try {
      if (frm.ShowDialog(MainForm.Instance) == DialogResult.OK) {
        TimelineEntry[] entries = frm.Entries;
        if (entries.Length == 0) return;
        int iИД = EntryCollection.ResolveId(frm.SelectedZone);
        foreach (TimelineEntry entry in entries)
          entry.ToItem(iИД);
        RefreshAfterUpdate();
      }
    } finally {
      frm?.Dispose();
    }
  }

  static internal void ShowLoading(int step, string text = "Loading") {
  }

  static internal MessageResult ShowMessage(IWin32Window owner = null) {
    return MessageBox.Show(owner, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Warning, MessageButtons.Ok, null), default(DialogButtonInfo), MessageFlags.None);
  }

  static internal void SetDockItemsPinned(bool bForce = false) {
    // Every view is reloaded with its first flag true, and bForce is passed on. The paired dock
    // tab is not used.
    foreach ((ExportableView view, DockContainerItem tab) in MainForm.Instance.ViewPairs)
      view.Reload(true, bForce);
  }

  /// <summary>Посчитать смещение времени из TimeZone</summary>
  static internal DateTime ReadTimeZoneDate(Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor te, DateTime dClr) {
    // If the zone's standard name is empty or has no system match, its fixed UtcOffset is
    // subtracted, so daylight saving is ignored; with +03:00, 12:00 becomes 09:00. If a match is
    // found, the system conversion is used and the difference stays zero. If that conversion
    // throws, the fixed offset is used instead. Any other failure leaves dClr as it was before it
    // is marked UTC.
    try {
      String _sTimeZoneODBC = ((Infragistics.Win.TimeZoneInfo)te.Value).StandardName;
      TimeSpan _dtDifference = TimeSpan.Zero;
      if (StringExtensions.IsEmpty(_sTimeZoneODBC) || !TimeZoneInfo.TryFindSystemTimeZoneById(_sTimeZoneODBC, out TimeZoneInfo _tzi))//Если нет для данного часового пояса не учитывается переход на зимнее-летнее время
        _dtDifference = ((Infragistics.Win.TimeZoneInfo)te.Value).UtcOffset;
      else
        try { dClr = TimeZoneInfo.ConvertTimeToUtc(dClr, _tzi); }
        catch { _dtDifference = ((Infragistics.Win.TimeZoneInfo)te.Value).UtcOffset; }//Если конвертация не удалась - коррекция смещения
      if (_dtDifference != TimeSpan.Zero)
        dClr -= _dtDifference;
    }
    catch {
    }
    return DateTimeHelpers.AsUtc(dClr);
  }

  static internal void OpenHelpForForm(Form E) {
    AccessOptions options = default(AccessOptions);
    options.Owner = E;
    // The form passed in becomes the owner of any prompt. If the check is not granted, nothing is
    // started.
    if (!Guard<bool>.IsGranted(AccessChecker.Check(ProductCatalog.ProductDefinitions.ChannelSetting, Priority.Normal, options, null))) return;
    LevelParser.TryStart(PathBuilder.Combine(AppSettings2.AppFolder, Strings.Lookup("")), out Process process, false);
  }

  static internal void OpenManualForForm(Form Ф) {
    AccessOptions options = default(AccessOptions);
    options.Owner = Ф;
    if (!Guard<bool>.IsGranted(AccessChecker.Check(ProductCatalog.ProductDefinitions.OverrideSetting, Priority.Normal, options, null))) return;
    LevelParser.TryStart(PathBuilder.Combine(AppSettings2.AppFolder, Strings.Lookup("")), out Process process, false);
  }

  //Откроет изображение или файл иконки (ico)
  static internal Bitmap LoadIconBitmap(Form M) {
    FileEntry file = FileDialogHelper.ShowOpen(FileDialog, false, Strings.Lookup(""), Environment.SpecialFolder.MyPictures, null, Strings.Lookup(""));
    if (file == null) return null;

    Bitmap result;
    // Icon files are loaded at 48x48 and are not resized. Every other file is read from a stream
    // and scaled to 54x54. A failure shows a message and returns null.
    if (PathNames.EndsWithSegment(file.PathText, Strings.Lookup(""), null)) {
      try {
        result = new Icon(file.PathText, new Size(48, 48)).ToBitmap();
      } catch {
        MessageBox.Show(M, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Warning, MessageButtons.Ok, null), default(DialogButtonInfo), MessageFlags.None);
        return null;
      }
    } else {
      //Работаем с файлом
      FileStream Ф = null;
      Bitmap Б;
      try {
        Ф = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read, FileOptions.None);
        // The stream-backed bitmap is copied into a new Bitmap, so the copy no longer needs the
        // stream. That is why the stream can be closed next.
        using (Bitmap loaded = new Bitmap(Ф)) Б = new Bitmap(loaded);
        Ф.Close();
      } catch (Exception ee) {
        MessageOptions di = new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Error, MessageButtons.Ok, null);
        di.Details = ee.Message;
        MessageBox.Show(M, di, default(DialogButtonInfo), MessageFlags.None);
        Ф?.Close();
        return null;
      }
      try {
        result = ImageOperations.ResizeToBitmap(Б, 54, 54, GraphicsSettings.FromInterpolationMode(InterpolationMode.HighQualityBicubic), default(ImageOptions), Mode2.HighQuality);
      } catch {
        MessageBox.Show(M, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Error, MessageButtons.Ok, null), default(DialogButtonInfo), MessageFlags.None);
        return null;
      }
    }
    return result;
  }

  /// <summary>
  /// Накладывает второе изображение на первое, выравнивая их по нижнему краю.
  /// </summary>
  static internal Image CombineImages(Image иИко, Image иИзоб) {
    // The canvas is 24x16 and both images are drawn at x=8. The second image's top is placed at
    // the height difference so the bottom edges match: a 16-high first image and a 10-high second
    // one put it at y=6.
    Bitmap Б = new Bitmap(24, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    using (Graphics gr = Graphics.FromImage(Б)) {
      gr.Clear(Color.Transparent);
      gr.DrawImage(иИко, 8, 0);
      gr.DrawImage(иИзоб, 8, иИко.Height - иИзоб.Height);
      gr.Flush();
    }
    return Б;
  }

  static internal eTooltipColor TooltipColor = (eTooltipColor)18;
}
