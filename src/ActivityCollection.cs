/*
 * Holds activities keyed by id and maps changes onto the database. AssignId inserts the activity
 * row and then its band rows and returns the activity's new id as the key. DeleteRow removes the
 * activity row and then its band rows. The suppressNotifications flag stays set except while
 * RemoveOrder removes items.
 */
#nullable enable
using System.Data.SQLite;

internal class ActivityCollection : IdKeyedCollection<Activity>
{
    public ActivityCollection()
    {
        suppressNotifications = true;
    }

    /// <summary>
    /// Null when the collection is empty; otherwise the first value in the collection's enumeration
    /// order.
    /// </summary>
    internal Activity Default => Values.FirstOrDefault();

    /// <summary>
    /// Colour is stored as packed ARGB and flags as a long. The activity row is inserted first
    /// because each band insert needs the id it returns, and each band's Id2 is then set from its
    /// own insert.
    /// </summary>
    protected override int AssignId(Activity activity)
    {
        int id = SqliteHelpers.ExecuteScalarInt(LegacyDataImporter.Connection,
            SqlBuilder<IValuedQuery, IDefaultEntity>.Render(
                SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(
                    SqliteHelpers.SelectTableColumns(TableName.FromString(Strings.Lookup("")),
                        [
                            ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                            ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                            ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                            ColumnName.FromString(Strings.Lookup(""))
                        ]),
                    [
                        ObjectValue.FromString(activity.Name), ObjectValue.FromString(activity.Label4),
                        ObjectValue.FromInt32(activity.SortOrder), ObjectValue.FromBoolean(activity.IsEnabled),
                        ObjectValue.FromBoolean(activity.IsRecurring), ObjectValue.FromInt32(activity.Color.ToPackedArgb()),
                        ObjectValue.FromInt64((long) activity.Flags)
                    ])));

        foreach (PageBand band in activity.Criteria) {
            band.Id2 = SqliteHelpers.ExecuteScalarInt(LegacyDataImporter.Connection,
                SqlBuilder<IValuedQuery, IDefaultEntity>.Render(
                    SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(
                        SqliteHelpers.SelectTableColumns(TableName.FromString(Strings.Lookup("")),
                            [
                                ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                                ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                                ColumnName.FromString(Strings.Lookup(""))
                            ]),
                        [
                            ObjectValue.FromInt32(id), ObjectValue.FromInt32(band.Page.Id2),
                            ObjectValue.FromDouble(band.Band.Min), ObjectValue.FromDouble(band.Band.Max),
                            ObjectValue.FromInt64((long) band.Flags)
                        ])));
        }

        return id;
    }

    /// <summary>
    /// Both statements read this[key].Id2, so the item must still be in the collection when this
    /// runs; the first deletes by the ID column, the second deletes rows whose other key column
    /// holds the same id.
    /// </summary>
    protected override void DeleteRow(int key)
    {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
            SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(
                    SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))),
                    ColumnName.FromString("ID"), ObjectValue.FromInt32(this[key].Id2))));
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
            SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(
                    SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))),
                    ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(this[key].Id2))));
    }

    /// <summary>
    /// Keys are copied to a list first so that RemoveItem does not change the collection while it
    /// is being enumerated; every item with the given sort order is removed, which may be none or
    /// several.
    /// </summary>
    internal void RemoveOrder(int sortOrder)
    {
        int target = sortOrder;
        suppressNotifications = false;
        List<int> keys = this.Where(pair => pair.Value.SortOrder == target)
                             .Select(pair => pair.Key).ToList();
        for (int index = 0, last = keys.Count - 1; index <= last; index++)
            RemoveItem(keys[index]);

        suppressNotifications = true;
    }

    /// <summary>
    /// Runs one query with the name as its only value and returns the integer scalar it yields.
    /// </summary>
    internal static int CountMatching(string name) =>
        SqliteHelpers.ExecuteScalarInt(LegacyDataImporter.Connection,
            SqlBuilder<IValuedQuery, IDefaultEntity>.Render(
                SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(
                    SqliteHelpers.SelectTableColumns(TableName.FromString(Strings.Lookup("")),
                        [ColumnName.FromString(Strings.Lookup(""))]),
                    [ObjectValue.FromString(name)])));

    /// <summary>
    /// Builds a new list on each access, holding only enabled activities in enumeration order.
    /// </summary>
    internal List<Activity> EnabledItems
    {
        get
        {
            List<Activity> items = [];
            foreach (KeyValuePair<int, Activity> pair in this)
                if (pair.Value.IsEnabled) items.Add(pair.Value);

            return items;
        }
    }
}
#nullable restore
