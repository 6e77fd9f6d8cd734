/*
 * Keeps page and page-group records in a SQLite database in step with in-memory collections. Each
 * repository builds its statements through SqlBuilder and SqlFragments and runs them on the shared
 * LegacyDataImporter.Connection. An item's id comes from the scalar result of inserting its row,
 * and removing an item deletes by ID. PageGroup loads every stored group with its member ids,
 * writes Kind and PageIds back as they are set, and lazily turns ids into pages and durations.
 * SavePageIds writes a group's membership by deleting its rows and inserting them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Numerics.Tensors;
using System.Text.Json.Serialization;

public class PageRepository : IdKeyedCollection<Cycle2>
{
    /// <summary>
    /// Inserts one row built from the page's nine values and returns the scalar result as the
    /// item's id. Columns and values are matched by position, so adding or reordering one list
    /// without the other shifts every later value into the wrong column.
    /// </summary>
    protected override int AssignId(Cycle2 item)
    {
        SQLiteConnection Conn = LegacyDataImporter.Connection;
        TableName table = TableName.FromString(Strings.Lookup(""));
        SqlBuilder<IJoinSource, IDefaultEntity> insert = SqliteHelpers.SelectTableColumns(table, [
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup("")),
            ColumnName.FromString(Strings.Lookup(""))]);
        // Values are flattened for storage: Duration as total seconds (1 min 30 s becomes 90.0),
        // Kind and Color as ints (Color through ToArgb), Template by its Id2, and Tags and Labels
        // joined with commas (["a","b"] becomes "a,b").
        return SqliteHelpers.ExecuteScalarInt(Conn, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(insert, [
            ObjectValue.FromString(item.Name),
            ObjectValue.FromInt32((int)item.Kind),
            ObjectValue.FromDouble(item.Duration.TotalSeconds),
            ObjectValue.FromInt32(item.Template.Id2),
            ObjectValue.FromString(item.Label4),
            ObjectValue.FromBoolean(item.IsLocked),
            ObjectValue.FromString(StringJoiner.Join<string>(item.Tags, ",", null)),
            ObjectValue.FromString(StringJoiner.Join<string>(item.Labels, ",", null)),
            ObjectValue.FromInt32(item.Color.ToArgb())])));
    }

    /// <summary>
    /// Deletes the stored row whose ID equals the Id2 of the item read through this[i], so that
    /// item must still be at index i when this runs.
    /// </summary>
    protected override void DeleteRow(int i)
    {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))), ColumnName.FromString("ID"), ObjectValue.FromInt32(this[i].Id2))));
    }
}

public class PageGroup : ModelBase
{
    private Stage3 kind;
    private IReadOnlyList<int> pageIds;
    /// <summary>
    /// Cache of pages resolved from pageIds; null until first read and reset whenever PageIds is
    /// set.
    /// </summary>
    private Cycle2[] pages;
    /// <summary>
    /// Cache of each page's duration in seconds, in the same order as pages, and cleared together
    /// with it.
    /// </summary>
    private double[] pageSeconds;

    public static readonly PageGroupRepository Repository = new PageGroupRepository();

    /// <summary>
    /// Builds a new instance on every access, with no page ids and id 0.
    /// </summary>
    internal static PageGroup Empty => new PageGroup(default, Array.Empty<int>(), 0);

    protected override string EntityName => Strings.Lookup("");

    /// <summary>
    /// PersistEnabled is off while the object is set up, so setters that check it, such as Kind and
    /// PageIds, write nothing to the database during construction. pageIds is left null here.
    /// </summary>
    public PageGroup()
    {
        PersistEnabled = false;
        kind = default;
        Id2 = 0;
        PersistEnabled = true;
    }

    /// <summary>
    /// Same pattern as the default constructor. The given list is stored as the same reference, not
    /// copied.
    /// </summary>
    public PageGroup(Stage3 kind, IReadOnlyList<int> pageIds, int id)
    {
        PersistEnabled = false;
        this.kind = kind;
        this.pageIds = pageIds;
        Id2 = id;
        PersistEnabled = true;
    }

    /// <summary>
    /// Reads every group row, then runs one member query per group, filtered on that group's ID. It
    /// collects one page id per member row in returned order and adds the built group to
    /// Repository. 0 is passed as the fallback wherever an id or kind is read.
    /// </summary>
    internal static void LoadAll()
    {
        foreach (DataRow Row in SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup("")))).Rows)
        {
            List<int> page_ids = new List<int>();
            int id = LegacyDataImporter.ToIntOrDefault(Row["ID"], 0);
            using (DataTable members = SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IJoinedQuery, IDefaultEntity>(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(id)))))
            {
                foreach (DataRow Row2 in members.Rows)
                {
                    page_ids.Add(LegacyDataImporter.ToIntOrDefault(Row2[Strings.Lookup("")], 0));
                }
                // The group is added inside the using block, after its member rows are read, so
                // the member DataTable is disposed only once the group holds its own list of ids.
                Repository.AddItem(new PageGroup((Stage3)ValueConversions.ToIntFromNumeric(Row[Strings.Lookup("")], 0), page_ids, id));
            }
        }
    }

    [JsonPropertyName("")]
    public Stage3 Kind
    {
        get => kind;
        set
        {
            kind = value;
            // The field changes even when PersistEnabled is off; only the database update is
            // skipped. That update targets the row whose ID equals Id2 and stores the kind as an
            // int.
            if (PersistEnabled)
            {
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32((int)value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
            }
        }
    }

    [JsonPropertyName("")]
    public IReadOnlyList<int> PageIds
    {
        get => pageIds;
        set
        {
            pageIds = value;
            // Both caches are dropped so Pages and PageSeconds rebuild from the new ids on the
            // next read instead of returning the earlier pages.
            Pages = null;
            pageSeconds = null;
            if (PersistEnabled)
            {
                SavePageIds(Id2, value);
            }
        }
    }

    public Cycle2[] Pages
    {
        // Looks up each id in Cycle2.Registry in list order and keeps the array until PageIds is
        // reassigned; an id listed twice yields that page twice.
        get => pages ??= pageIds.Select(id => Cycle2.Registry[id]).ToArray();
        private set => pages = value;
    }

    internal ReadOnlyMemory<double> PageSeconds => pageSeconds ??= Pages.Select(page => page.Duration.TotalSeconds).ToArray();

    /// <summary>
    /// Zero for any kind other than Timed; for Timed groups it is PercentileDuration.
    /// </summary>
    internal TimeSpan Duration => Kind != Stage3.Timed ? TimeSpan.Zero : PercentileDuration;

    /// <summary>
    /// Applies MathUtil.Percentile to the cached seconds and turns the result back into a TimeSpan
    /// from seconds.
    /// </summary>
    internal TimeSpan PercentileDuration => TimeSpan.FromSeconds(MathUtil.Percentile<double>(0.001, PageSeconds.Span));

    /// <summary>
    /// Mean of the cached seconds: pages of 30 s and 90 s give 60 s, one minute.
    /// </summary>
    internal TimeSpan AverageDuration => TimeSpan.FromSeconds(TensorPrimitives.Average<double>(PageSeconds.Span));

    /// <summary>
    /// Replaces a group's stored membership. It first deletes the rows whose group column equals
    /// key, then inserts one (key, page id) row per list entry in order. Duplicates become separate
    /// rows, and an empty list leaves none.
    /// </summary>
    internal static void SavePageIds(int key, IReadOnlyList<int> page_ids)
    {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(key))));
        for (int i = 0; i < page_ids.Count; i++)
        {
            SQLiteConnection Conn = LegacyDataImporter.Connection;
            TableName table = TableName.FromString(Strings.Lookup(""));
            SqlBuilder<IJoinSource, IDefaultEntity> insert = SqliteHelpers.SelectTableColumns(table, [
                ColumnName.FromString(Strings.Lookup("")),
                ColumnName.FromString(Strings.Lookup(""))]);
            // Each pair is inserted as its own statement on the shared connection.
            SqliteHelpers.ExecuteNonQuery2(Conn, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(insert, [
                ObjectValue.FromInt32(key),
                ObjectValue.FromInt32(page_ids[i])])));
        }
    }
}

public class PageGroupRepository : IdKeyedCollection<PageGroup>
{
    public PageGroupRepository()
    {
        suppressNotifications = true;
    }

    /// <summary>
    /// The kind is inserted first to obtain the key, and only then are the member ids saved,
    /// because SavePageIds needs the key that the insert returns.
    /// </summary>
    protected override int AssignId(PageGroup item)
    {
        SQLiteConnection Conn = LegacyDataImporter.Connection;
        TableName table = TableName.FromString(Strings.Lookup(""));
        SqlBuilder<IJoinSource, IDefaultEntity> insert = SqliteHelpers.SelectTableColumns(table, [ColumnName.FromString(Strings.Lookup(""))]);
        int t = SqliteHelpers.ExecuteScalarInt(Conn, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(insert, [ObjectValue.FromInt32((int)item.Kind)])));
        PageGroup.SavePageIds(t, item.PageIds);
        return t;
    }

    /// <summary>
    /// Removes both the group row keyed by ID and its membership rows keyed by the group column,
    /// both using the Id2 of the item at index i.
    /// </summary>
    protected override void DeleteRow(int i)
    {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))), ColumnName.FromString("ID"), ObjectValue.FromInt32(this[i].Id2))));
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(this[i].Id2))));
    }
}
