/*
 * Builds tutor tip groups from one SQLite table and shows them one group at a time. Load clears
 * the static groups dictionary and reads all rows through a query built with two columns and a
 * sort order. It starts a new group whenever a row's key differs from the previous row's, so rows
 * sharing a key must arrive next to each other. ShowNext opens a DocumentPreviewForm for the next
 * group that has tips. Each TutorTipItem builds its text and image paths under the resources
 * folder from its key and ordinal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

/// <summary>
/// Helper class, to construct <see cref="TutorTipItem"/> sequences and all <see cref="TutorTipGroup"/> objects in the database.
/// </summary>
internal class TutorTipGroup
{
    internal const string TutorTipPrefix = "TutorTip_";

    internal string Key { get => key; set => key = value; }
    internal List<TutorTipItem> Items { get => items; set => items = value; }

    /// <summary>
    /// All <see cref="TutorTipItem"/> and their respective <see cref="TutorTipGroup"/> objects for the application session.
    /// </summary>
    internal static readonly StringKeyDictionary<TutorTipGroup> groups = new(false);

    private string key;
    private List<TutorTipItem> items = new();

    internal TutorTipGroup()
    {
    }

    internal TutorTipGroup(string key) => Key = key;

    /// <summary>
    /// Counts calls to ShowNext. It is taken modulo the current number of groups with tips on each
    /// call, so the rotation keeps going if that number changes.
    /// </summary>
    private static int nextGroup;

    /// <summary>
    /// Shows the tips of the next group that has any, going round the groups in turn.
    /// </summary>
    internal static void ShowNext()
    {
        // Groups without tips are skipped, and nothing is shown when no group has any. Example:
        // with three such groups and nextGroup at 4, index 1 is shown and nextGroup becomes 5.
        var shown = groups.Values.Where(g => g.Items.Count > 0).ToArray();
        if (shown.Length == 0) return;
        var group = shown[nextGroup++ % shown.Length];
        new DocumentPreviewForm(group).Show(MainForm.Instance);
    }

    /// <summary>
    /// Construct the <see cref="TutorTipItem"/> entries and their owning <see cref="TutorTipGroup"/> objects.
    /// </summary>
    internal static void Load()
    {
        var connection = LegacyDataImporter.Connection;
        SqlBuilder<IJoinedQuery, IDefaultEntity> query = SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup(""));
        KeyGlyph sortOrder = KeyGlyph.After;

        ReadOnlySpan<ColumnName> columns =
        [
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
        ];

        var table = SqliteHelpers.FillTable(connection, SqlBuilder<Filter, IDefaultEntity>.Render(SqlFragments.GroupByColumns(query, sortOrder, columns)));

        // Clearing first lets Load run again without keeping groups from an earlier load.
        groups.Clear();

        string previousKey = "";
        TutorTipGroup? group = default;

        foreach (DataRow row in table.Rows)
        {
            string rowKey = row[Strings.Lookup("")]?.ToString()!;

            // A key change stores the finished group, if there is one, and starts a new group for
            // this key.
            if (rowKey != previousKey)
            {
                if (group != default)
                {
                    groups.Add(group.Key, group);
                }
                group = new TutorTipGroup(rowKey!);
            }

            var tip = new TutorTipItem
            {
                Id = LegacyDataImporter.ToIntOrDefault(row["ID"], 0),
                Key = rowKey!,
                Ordinal = ValueConversions.ToIntFromNumeric(row[Strings.Lookup("")], 0),
                Label = row[Strings.Lookup("")]?.ToString()!
            };

            var item = tip;

            group.Items.Add(item);

            previousKey = rowKey!;
        }

        // The last group is never followed by a key change, so it is stored here.
        if (group != default)
        {
            groups.Add(group.Key, group);
        }
    }
}

/// <summary>
/// A single tutor tip row together with the paths of its text and image resources.
/// </summary>
internal class TutorTipItem
{
    private int id;
    private string key;
    private int ordinal;
    private string label;

    internal TutorTipItem()
    {
    }

    internal TutorTipItem(int id, string key, int ordinal, string label)
    {
        Id = id;
        Key = key;
        Ordinal = ordinal;
        Label = label;
    }

    internal int Id { get => id; set => id = value; }
    internal string Key { get => key; set => key = value; }
    internal int Ordinal { get => ordinal; set => ordinal = value; }
    internal string Label { get => label; set => label = value; }
    /// <summary>
    /// Reads the file at TextPath anew on every access.
    /// </summary>
    internal string ReadText => File.ReadAllText(TextPath);
    /// <summary>
    /// Named from Key and Ordinal inside a subfolder of the resources folder. For example, key
    /// Intro with ordinal 2 gives Intro_2 followed by the looked-up extension.
    /// </summary>
    internal string ImagePath =>
        FsPath.ToRawString(
            FsPath.JoinStringPart(
                FsPath.JoinStringPart(AppSettings2.Directories.ResourcesFolder.EntryValue, Strings.Lookup("")),
                $"{Key}_{Ordinal}.{Strings.Lookup("")}"));

    internal string TextPath =>
        FsPath.ToRawString(
            FsPath.JoinStringPart(
                FsPath.JoinStringPart(AppSettings2.Directories.ResourcesFolder.EntryValue, Strings.Lookup("")),
                $"{Key}_{Ordinal}.{Strings.Lookup("")}"));

    /// <summary>
    /// Unlike ImagePath, this path depends only on Key, so every tip of one group shares it.
    /// </summary>
    internal string ImageFile =>
        FsPath.ToRawString(
            FsPath.JoinStringPart(
                FsPath.JoinStringPart(AppSettings2.Directories.ResourcesFolder.EntryValue, Strings.Lookup("")),
                $"{Key}{Strings.Lookup("")}"));

    /// <summary>
    /// Each access reopens the file and returns a new Bitmap.
    /// </summary>
    internal System.Drawing.Image Image
    {
        get
        {
            var stream = new System.IO.FileStream(ImageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // An Image made from a stream needs that stream open for its lifetime. The copy into a
            // new Bitmap does not, which lets the stream be closed and the loaded image be
            // disposed when the getter ends.
            using var loaded = System.Drawing.Image.FromStream(stream);
            var image = new System.Drawing.Bitmap(loaded);
            stream.Close();
            return image;
        }
    }
}
