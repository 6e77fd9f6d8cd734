using System.Data;

internal abstract partial class ProfileGridPanel
{
    /// <summary>The empty table of the grid, with a column per profile value.</summary>
    protected abstract DataTable CreateTable();

    /// <summary>Fills the table's rows for the session.</summary>
    protected abstract void FillRows();

    /// <summary>Sets the grid's columns once the table is bound.</summary>
    protected abstract void ConfigureColumns();
}
