/*
 * Stores one dated pair of numbers plus text per diary entry and kind in a SQLite table, reached
 * through the shared LegacyDataImporter.Connection. Save first moves the given date to noon of its
 * local day in UTC. It then asks FindId whether a row already exists for that day, entry and kind,
 * and calls Update on the found ID or Insert for a new row. TryFind pairs FindId with Load to
 * return the full record. Across Save, Insert and Update the value -101 stands for no number, so
 * such a field is left out of the write.
 */
using System;
using System.Data.SQLite;

internal partial struct DataPoint : IIdentified, IKeyed<int>, IValueSource3<int>, IDateSource, IEquatableValue<double>, IEditionTiered
{
    private int id;

    /// <summary>
    /// Filled by Load from DiaryEntry.Entries, indexed by the stored number converted with
    /// ToIntOrDefault and 0 as its fallback.
    /// </summary>
    private DiaryEntry entry;

    /// <summary>
    /// Filled the same way from Cycle2.Registry.
    /// </summary>
    private Cycle2 kind;

    /// <summary>
    /// Rows written by Insert hold noon of the local day converted to UTC, the same point FindId
    /// uses to pick its day range.
    /// </summary>
    private DateTime timestamp;

    private double low;

    private double high;

    private string text;

    public int Id { get => id; private set => id = value; }

    int IValueSource3<int>.Value => Id;

    internal DiaryEntry Entry { get => entry; private set => entry = value; }

    internal Cycle2 Kind { get => kind; private set => kind = value; }

    internal DateTime Timestamp { get => timestamp; private set => timestamp = value; }

    DateTime IDateSource.GetDate() => Timestamp;

    public double Low { get => low; private set => low = value; }

    internal double High { get => high; private set => high = value; }

    public string Text { get => text; private set => text = value; }

    /// <summary>
    /// Bucketed value derived from <see cref="Low"/>.
    /// </summary>
    internal int LowRounded => LocaleEntry.ValueToBucket(Low, true);

    /// <summary>
    /// Bucketed value derived from <see cref="High"/>.
    /// </summary>
    internal int HighRounded => LocaleEntry.ValueToBucket(High, true);

    /// <summary>
    /// Try to find the stored record, otherwise returning <see langword="false"/> with the default value.
    /// </summary>
    internal static bool TryFind(DateTime date, int entryId, int kindId, out DataPoint point)
    {
        // The out parameter must be assigned before the early false return, so callers get a
        // default DataPoint when nothing is found.
        point = new();

        int found = FindId(date, entryId, kindId);

        // FindId reports no match as -1, which also covers a non-positive entry or kind ID.
        if (found <= -1)
        {
            return false;
        }
        // Load runs a second query by row ID to fill every field.
        point = Load(found);

        return true;
    }

    /// <summary>
    /// Get the ID of the matching record, otherwise returning <see langword="-1"/>.
    /// </summary>
    internal static int FindId(DateTime date, int entryId, int kindId)
    {
        // Non-positive IDs never match a row, so the query is skipped and -1 is returned.
        if (entryId > 0 && kindId > 0)
        {
            SQLiteConnection connection = LegacyDataImporter.Connection;

            SqlBuilder<IJoinedQuery, IDefaultEntity> query = SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("ID"), Strings.Lookup(""));

            ReadOnlySpan<ColumnValue> values =
            [
                ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), entryId)),
                ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), kindId)),
            ];

            // The entry and kind conditions are joined with And to a day range. The range comes
            // from the date converted to local time, cut to its day and moved to noon, so any time
            // on the same local day, such as 00:10 and 23:30, finds the same row.
            SqlBuilder<IFilteredQuery, IDefaultEntity> filtered = SqlFragments.CombineClause(SqlFragments.OrderByList(query, values), LogicGate.And,
                SqlFragments.FormatDateRange(MarketFormatting.GetDayRange(MarketFormatting.GetDate(MarketFormatting.ToLocalTime(date)).Add(TimeUnits.OneDay / 2d)), ColumnName.FromString(Strings.Lookup("")), default, true));

            // A missing or unconvertible result falls back to -1, both through the converter and
            // through the default argument.
            return SqliteHelpers.ExecuteScalarAs<int>(connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(filtered),
                value =>
                {
                    return LegacyDataImporter.ToIntOrDefault(value, -1);
                },
                -1);
        }
        return -1;
    }

    /// <summary>
    /// Retrieves the record stored by the unique ID column.
    /// </summary>
    internal static DataPoint Load(int id)
    {
        // The Id comes from the parameter, not the row, and a null text column becomes an empty
        // string. When no row has the ID, the fallback new() is returned, whose Id is 0.
        return SqliteHelpers.QueryFirstOrDefault<DataPoint>(LegacyDataImporter.Connection,
                SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue(SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup("")), ColumnName.FromString("ID"), ObjectValue.FromInt32(id))),
                record => new()
                {
                    Id = id,
                    Entry = DiaryEntry.Entries[LegacyDataImporter.ToIntOrDefault(record[Strings.Lookup("")], 0)],
                    Kind = Cycle2.Registry[LegacyDataImporter.ToIntOrDefault(record[Strings.Lookup("")], 0)],
                    Timestamp = ValueConversions.ToDateTime(record[Strings.Lookup("")], default),
                    Low = ValueConversions.ToDouble(record[Strings.Lookup("")], 0d),
                    High = ValueConversions.ToDouble(record[Strings.Lookup("")], 0d),
                    Text = record[Strings.Lookup("")]?.ToString() ?? "",
                },
                new());
    }

    /// <summary>
    /// Store a value for the given day, updating the existing record or inserting a new one.
    /// </summary>
    internal static void Save(DateTime date, int entryId, int kindId, double value = -101d, string text = "")
    {
        // Non-positive IDs are ignored without writing, the same rule FindId uses.
        if (entryId <= 0 || kindId <= 0)
        {
            return;
        }

        // The write also stops when this check yields false.
        if (!Guard<bool>.ogu(AccessChecker.ofj(ProductCatalog.ProductDefinitions.ThresholdSetting, Priority.Normal, default(AccessOptions), null)))
        {
            return;
        }

        int found;

        // Example: 02:00 local on a day becomes that day's date, then 12:00 local, then the
        // matching UTC time. Passing this normalized date to both FindId and Insert keeps lookup
        // and storage on the same point.
        DateTime day = MarketFormatting.GetDate(MarketFormatting.ToLocalTime(date));

        date = MarketFormatting.ToUtcTime(day.Add(TimeUnits.OneDay / 2d));

        found = FindId(date, entryId, kindId);

        // An existing row for the day is updated in place instead of adding a second row.
        if (found > -1)
        {
            // -101 is value's default and means no number, so null goes to Update and only text is
            // written. Save never writes High.
            if (value == -101d)
            {
                Update(found, default, default, text);
            }
            else
            {
                Update(found, value, default, text);
            }
            return;
        }

        // The same choice applies to a new row. Insert normalizes the date again in the same way.
        if (value == -101d)
        {
            Insert(date, entryId, kindId, default, default, text);
        }
        else
        {
            Insert(date, entryId, kindId, value, default, text);
        }
    }

    /// <summary>
    /// Insert a record into the database; values left unset or at -101 are not written.
    /// </summary>
    internal static void Insert(DateTime date, int entryId, int kindId, double? low = default, double? high = default, string? text = default)
    {
        // Nothing is written when neither number is set (null or -101) and text is null. Save
        // always passes a non-null text, which is empty by default, so its calls reach the
        // database even without a number.
        if ((low ?? -101d) == -101d && (high ?? -101d) == -101d && text == default)
        {
            return;
        }

        TableName table = TableName.FromString(Strings.Lookup(""));

        // The timestamp is normalized to local-day noon in UTC. The column name for each optional
        // value depends on whether that value is set. An unset number is passed as 0 and a null
        // text as an empty string.
        ReadOnlySpan<ColumnValue> values =
        [
            ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), MarketFormatting.ToUtcTime(MarketFormatting.GetDate(MarketFormatting.ToLocalTime(date)).Add(TimeUnits.OneDay / 2d)))),
            ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), entryId)),
            ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), kindId)),
            ColumnValue.FromTuple((ColumnName.FromString((low ?? -101d) != -101d ? Strings.Lookup("") : ""), low ?? 0)),
            ColumnValue.FromTuple((ColumnName.FromString((high ?? -101d) != -101d ? Strings.Lookup("") : ""), high ?? 0)),
            ColumnValue.FromTuple((ColumnName.FromString(text != null ? Strings.Lookup("") : ""), text ?? "")),
        ];

        // The statement is built from the table and column list and run without reading any
        // result.
        string sql = SqliteHelpers.SelectWithConditions(table, values).ToString();
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, sql);
    }

    /// <summary>
    /// Update an existing record with the row ID; values left unset or at -101 are not written.
    /// </summary>
    internal static void Update(int id, double? low = default, double? high = default, string? text = default)
    {
        // Uses the same skip rule as Insert.
        if ((low ?? -101d) == -101d && (high ?? -101d) == -101d && text == default)
        {
            return;
        }

        TableName table = TableName.FromString(Strings.Lookup(""));

        // Each column is chosen as in Insert. Timestamp, entry and kind are never changed by an
        // update.
        ReadOnlySpan<ColumnValue> values =
        [
            ColumnValue.FromTuple((ColumnName.FromString((low ?? -101d) != -101d ? Strings.Lookup("") : ""), low ?? 0)),
            ColumnValue.FromTuple((ColumnName.FromString((high ?? -101d) != -101d ? Strings.Lookup("") : ""), high ?? 0)),
            ColumnValue.FromTuple((ColumnName.FromString(text != null ? Strings.Lookup("") : ""), text ?? "")),
        ];

        // The row to change is chosen by its ID column.
        string sql = SqlFragments.SetValue(SqliteHelpers.SelectWhere(table, values), ColumnName.FromString("ID"), ObjectValue.FromInt32(id)).ToString();
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, sql);
    }
}
