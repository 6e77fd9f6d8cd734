using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

public partial class ZoneSelectionDialog
{
    /// <summary>The grid's table: name, date, kind and the imported entry (hidden), checked row by row as it is drawn and edited.</summary>
    void InitTimeline ()
    {
        table = new DataTable ();
        table.Columns.Add (new DataColumn { DataType = typeof (string) });
        table.Columns.Add (new DataColumn { DataType = typeof (DateTime) });
        table.Columns.Add (new DataColumn { DataType = typeof (string) });
        table.Columns.Add (new DataColumn { DataType = typeof (object) });
        grid.DataSource = table;
        grid.RetrieveStructure ();
        grid.RootTable.Columns [3].Visible = false;
        grid.FormattingRow += timeline_RowLoaded;
        grid.UpdatingCell += timeline_UpdatingCell;
    }

    /// <summary>A new empty row, made current for typing in.</summary>
    void AddProcess ()
    {
        table.Rows.Add (table.NewRow ());
        grid.Row = grid.RowCount - 1;
        grid.Focus ();
    }

    /// <summary>The current row is edited in place.</summary>
    void EditProcess ()
    {
        if (grid.CurrentRow == null)
            return;
        grid.Focus ();
    }

    /// <summary>Writes the complete rows one a line (name, date, m/f, tab-separated), as the open button reads them back.</summary>
    void Save (FileEntry file)
    {
        var format = GetPost () ?? "yyyy-MM-dd HH:mm";
        File.WriteAllLines (FsPath.ToRawString (file.EntryValue), GetCompleted (false).Select (e =>
            $"{e.Name}\t{e.Date.ToString (format, CultureInfo.InvariantCulture)}\t{(e.Type == AppointmentType.Female ? "f" : "m")}"));
    }
}
