/*
 * Reads a DataTable's column names into ColumnName values and tests a cell for null or DBNull.
 */
using System.Data;
using System.Linq;


public static class DataTableExtensions {
    public static ColumnName[] GetColumnNames(DataTable table) => table.Columns.Cast<DataColumn>().Select(column => new ColumnName(column.ColumnName)).ToArray();
    public static bool IsNullOrDBNull(object value) => value == null || System.DBNull.Value.Equals(value);
}
