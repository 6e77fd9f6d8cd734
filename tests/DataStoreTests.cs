/*
 * Checks the SQL text built by the query helpers by finding fragments in the rendered string and
 * comparing their ordinal positions, so spacing between clauses can change without failing a test.
 * Each test chains fragment builders, renders the chain with ToString or Render, and asserts
 * quoting, value formatting and clause order. The last test opens a temporary copy of the template
 * database that ships beside the tests, so the shipped file itself is never opened.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

public class DataStoreTests
{
    [Fact]
    public void UpdateSetsQuotedValueThenItsIdCondition()
    {
        // The string value carries a single quote, which must come out doubled as 'O''Brien'
        // inside the SET part.
        string sql = SqlFragments.SetValue(
            SqliteHelpers.SelectWhereEquals(TableName.FromString("Cycles"), ColumnName.FromString("Name"), ObjectValue.FromString("O'Brien")),
            ColumnName.FromString("ID"), ObjectValue.FromInt32(7)).ToString();
        int table = sql.IndexOf("[Cycles]", StringComparison.Ordinal);
        int set = sql.IndexOf("[Name]='O''Brien'", StringComparison.Ordinal);
        int where = sql.IndexOf("[ID]=7", StringComparison.Ordinal);
        // The positions must rise from table to set to where. A missing fragment gives -1 and
        // fails, because table must be at least 0 and each later position must be greater.
        Assert.True(table >= 0 && set > table && where > set, sql);
    }

    [Fact]
    public void WhereInListsTheValues()
    {
        // The int values are joined by commas with no spaces inside the parentheses, and the IN
        // list must come after the table.
        string sql = SqlFragments.WhereInValues<IJoinedQuery, IDefaultEntity, int>(
            SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "[Cycles]"), ColumnName.FromString("Type"), new[] { 1, 3, 4 }).ToString();
        Assert.True(sql.IndexOf("[Cycles]", StringComparison.Ordinal) < sql.IndexOf("[Type] IN (1,3,4)", StringComparison.Ordinal), sql);
    }

    [Fact]
    public void FurtherOrderColumnsFollowAfterAComma()
    {
        // The second OrderByColumn must join its column with ", " after the first column, not open
        // another ORDER BY clause.
        string sql = SqlBuilder<Filter, IDefaultEntity>.Render(SqlFragments.OrderByColumn(SqlFragments.OrderByColumn(
            SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "[Tips]"), ColumnName.FromString("Key"), KeyGlyph.Ascending),
            ColumnName.FromString("ItemIndex"), KeyGlyph.Descending));
        int first = sql.IndexOf("[Key]", StringComparison.Ordinal);
        int second = sql.IndexOf(", [ItemIndex]", StringComparison.Ordinal);
        Assert.True(first > sql.IndexOf("[Tips]", StringComparison.Ordinal) && second > first, sql);
    }

    [Fact]
    public void InsertListsColumnsThenFormattedValues()
    {
        // The double 1987200 is written with two decimals as 1987200.00, and the string is quoted;
        // the value tuple must follow the column list.
        string sql = SqlFragments.ValueTuple(
            SqliteHelpers.SelectTableColumns(TableName.FromString("Cycles"), [ColumnName.FromString("Name"), ColumnName.FromString("Period")]),
            [ObjectValue.FromString("Physical"), ObjectValue.FromDouble(1987200)]).ToString();
        int columns = sql.IndexOf("([Name],[Period])", StringComparison.Ordinal);
        Assert.True(columns >= 0 && sql.IndexOf("('Physical',1987200.00)", StringComparison.Ordinal) > columns, sql);
    }

    [Fact]
    public void EmptyConditionLeavesTheQueryAsItIs()
    {
        var query = SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "[Journal]");
        string before = query.ToString();
        // An empty condition adds nothing, not even a dangling AND, so the text matches the query
        // before the call.
        Assert.Equal(before, SqlFragments.AndClause(query, "").ToString());
    }

    [Fact]
    public void BytesBecomeAHexBlobLiteral()
    {
        // The bytes 1, 2 and 255 become lowercase hex pairs 01, 02 and ff inside X'...'.
        Assert.Equal("X'0102ff'", ParameterFormatter.Instance.FormatRaw(new byte[] { 1, 2, 255 }));
    }

    [Fact]
    public void TemplateStoreShipsWithTheBuiltInCycles()
    {
        // The "N" format gives the Guid as 32 hex digits with no hyphens, so each run gets its own
        // file name.
        string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Template", "data.db"), copy);
        using (var connection = SqliteHelpers.OpenConnection(FileEntry.FromPathValue(FsPath.FromString(copy))))
        {
            DataTable cycles = SqliteHelpers.FillTable(connection, "SELECT ID, Type, Period FROM Cycles ORDER BY ID");
            Assert.Equal(3, cycles.Rows.Count);
            // The expected value is boxed as a long, so the cell must hold a long and not an int
            // for the objects to be equal.
            Assert.Equal(1L, cycles.Rows[0]["ID"]);
            Assert.Equal(0, SqliteHelpers.ExecuteScalarInt(connection, "SELECT COUNT(*) FROM Journal"));
        }
    }
}
