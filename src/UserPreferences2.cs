using Form = System.Windows.Forms.Form;
using PropertyGrid = System.Windows.Forms.PropertyGrid;
using DockStyle = System.Windows.Forms.DockStyle;
using FormStartPosition = System.Windows.Forms.FormStartPosition;

/// <summary>
/// The user's preferences window: each preference in a property grid; the program saves them when it closes.
/// </summary>
internal static class UserPreferences2
{
    internal static void Open(UserPreferences preferences)
    {
        using Form form = new Form
        {
            Text = AppSettings2.ProductInfo.Title,
            StartPosition = FormStartPosition.CenterParent,
            ClientSize = new System.Drawing.Size(480, 600),
            MinimizeBox = false,
            MaximizeBox = false,
            ShowInTaskbar = false,
        };
        form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = preferences });
        form.ShowDialog(MainForm.Instance);
    }

    /// <summary>The format the shared records are kept in (index of the export dialog's format list).</summary>
    internal static int saveFormatSharing { get; set; }

    /// <summary>Records are shared to the file <see cref="saveFolderSocialMedia"/> without asking.</summary>
    internal static bool autoReportSocialMedia { get; set; }

    /// <summary>The file the shared records are written to.</summary>
    internal static string saveFolderSocialMedia { get; set; } = "";

    /// <summary>
    /// Shares one record of the export dialog: appends its span, title and detail as a line to the sharing file;
    /// opens that file in its viewer when <paramref name="open"/> is set. Nothing is shared while no file is chosen.
    /// </summary>
    internal static void shareRecord(DateTimeRange range, string title, string detail, bool open)
    {
        if (string.IsNullOrWhiteSpace(saveFolderSocialMedia))
            return;
        string Clean(string text) => (text ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        System.IO.File.AppendAllText(saveFolderSocialMedia, string.Join("\t",
            range.Start.ToString("s", System.Globalization.CultureInfo.InvariantCulture),
            range.End.ToString("s", System.Globalization.CultureInfo.InvariantCulture),
            Clean(title), Clean(detail)) + System.Environment.NewLine);
        if (open)
            LevelParser.TryStart(saveFolderSocialMedia, out _, false);
    }
}
