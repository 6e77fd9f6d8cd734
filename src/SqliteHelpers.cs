/*
 * Runs SQL text on a SQLiteConnection and shapes the results into readers, filled DataTables,
 * lazily enumerated rows, a first-row mapping, scalars with conversion, affected-row counts and a
 * transaction wrapper. The builder shortcuts fix IDefaultEntity and ParameterFormatter.Instance
 * and forward to SqlFragments. The Format helpers turn dates and bytes into SQL literal text. SQL
 * strings are executed as given.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;


public static class SqliteHelpers {
    public static SQLiteDataReader ExecuteReader(SQLiteConnection connection, string sql, CommandBehavior behavior = CommandBehavior.Default) {
        // The command is disposed on return while the reader stays with the caller, who must close
        // it.
        using (SQLiteCommand command = new SQLiteCommand(sql, connection)) {
            return command.ExecuteReader(behavior);
        }
    }

    public static DataTable FillTable(SQLiteConnection connection, string sql) {
        // The adapter is disposed, but the filled table belongs to the caller.
        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, connection)) {
            DataTable table = new DataTable();
            adapter.Fill(table);
            return table;
        }
    }

    /// <summary>
    /// Nothing runs until enumeration starts, and the reader stays open between items. The
    /// connection therefore stays busy until enumeration ends or the enumerator is disposed, which
    /// disposes the reader through the using block.
    /// </summary>
    public static IEnumerable<T> EnumerateQuery<T>(SQLiteConnection connection, string sql, Func<IDataRecord, T> selector, CommandBehavior behavior = CommandBehavior.Default) {
        using (SQLiteDataReader reader = ExecuteReader(connection, sql, behavior)) {
            while (reader.Read()) {
                // selector receives the live reader, so it must copy what it needs before the next
                // Read.
                yield return selector(reader);
            }
            reader.Close();
        }
    }

    public static T QueryFirstOrDefault<T>(SQLiteConnection connection, string sql, Func<IDataRecord, T> selector, T defaultValue = default) {
        // Asks for a single row. selector runs on the first row only, and defaultValue is returned
        // when there is none.
        SQLiteDataReader reader = ExecuteReader(connection, sql, CommandBehavior.SingleResult | CommandBehavior.SingleRow);
        T result = defaultValue;
        if (reader.Read()) {
            result = selector(reader);
        }
        reader.Close();
        return result;
    }

    ///<summary>
    ///Вернет значение первого столбца из первой строки, ничего остального из запроса в базу данных возвращать не будет!
    ///</summary>
    public static object ExecuteScalar2(SQLiteConnection connection, string sql) {
        using (SQLiteCommand command = new SQLiteCommand(sql, connection)) {
            // ExecuteScalar gives null when there is no row and DBNull.Value for a SQL NULL cell.
            return command.ExecuteScalar(CommandBehavior.SingleResult | CommandBehavior.SingleRow);
        }
    }

    ///<summary>
    ///Вернет значение первого столбца из первой строки, ничего остального из запроса в базу данных возвращать не будет!
    ///</summary>
    public static T ExecuteScalarAs<T>(SQLiteConnection connection, string sql, Func<object, T> converter = null, T defaultValue = default) {
        object value = ExecuteScalar2(connection, sql);
        // Only a null result, meaning no row, falls back to defaultValue. A DBNull still reaches
        // converter or Convert.ChangeType.
        if (value != null) {
            // Precedence is converter first, then a direct type match, then Convert.ChangeType.
            // Example: a long 5 with T int is converted to 5, while with T long it is returned by
            // the pattern match.
            if (converter != null) {
                return converter(value);
            }
            if (value is T typed) {
                return typed;
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }
        return defaultValue;
    }

    public static SQLiteConnection OpenConnection(FileEntry file, int version = 3, SqliteConnectionSettings settings = null) {
        // Uses SqliteConnectionSettings.Instance when no settings are given. The connection is
        // opened before return and owned by the caller.
        return (settings ?? SqliteConnectionSettings.Instance).CreateConnection(file, version, false, null).OpenAndReturn();
    }

    ///<summary>
    ///Вернет количество измененных строк в результате запроса (affected rows)
    ///</summary>
    public static int ExecuteNonQuery2(SQLiteConnection connection, string sql) {
        using (SQLiteCommand command = new SQLiteCommand(sql, connection)) {
            return command.ExecuteNonQuery();
        }
    }

    ///<summary>
    ///Если выполняемый запрос вернет не число (например, по внутреннему запросу не найдется ни одно значение), вернет ноль. В остальном аналогично ExecuteScalar
    ///</summary>
    public static int ExecuteScalarInt(SQLiteConnection connection, string sql) {
        // Ensures a terminating ';' and joins looked-up text after it, so ExecuteScalar runs on
        // the combined text.
        sql = StringExtensions.JoinPair(StringExtensions.EnsureEndsWith(sql, ';'), Strings.Lookup(""));
        using (SQLiteCommand command = new SQLiteCommand(sql, connection)) {
            object value = command.ExecuteScalar();
            switch (value) {
                // The checked cast throws OverflowException above int.MaxValue, e.g. for
                // 3000000000, instead of wrapping. Null, DBNull, floating-point or text results
                // fall to the default case and give 0.
                case long longValue:
                    return checked((int)longValue);
                case int intValue:
                    return intValue;
                case short shortValue:
                    return shortValue;
                default:
                    return 0;
            }
        }
    }


    ///<summary>
    ///Вернет true, если транзакция была зафиксированa, иначе false
    ///</summary>
    public static bool InTransaction(SQLiteConnection connection, Action<SQLiteConnection> action, Route route = Route.Default) {
        using (SQLiteTransaction transaction = connection.BeginTransaction()) {
            try {
                action(connection);
            } catch {
                // Rollback happens only when the first route bit is clear, and the exception is
                // always rethrown either way.
                if (CoreUtilities.IsFirstBitClear(route)) {
                    transaction.Rollback();
                }
                throw;
            }
            // Commit happens only when the second route bit is clear. Otherwise false is returned
            // and the transaction is disposed uncommitted.
            if (CoreUtilities.IsSecondBitClear(route)) {
                transaction.Commit();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// These shortcuts fix the entity type to IDefaultEntity and the formatter to
    /// ParameterFormatter.Instance.
    /// </summary>
    public static SqlBuilder<ColumnList, IDefaultEntity> SelectAllColumns(string columns = "*") => SqlFragments.SelectAll<IDefaultEntity>(columns, ParameterFormatter.Instance);

    public static SqlBuilder<ColumnList, IDefaultEntity> SelectColumnNames(ReadOnlySpan<ColumnName> columns) => SqlFragments.SelectColumns<IDefaultEntity>(ParameterFormatter.Instance, null, columns);

    public static SqlBuilder<IJoinSource, IDefaultEntity> SelectTableColumns(TableName table, ReadOnlySpan<ColumnName> columns) =>

        SqlFragments.SelectFromTable<IDefaultEntity>(table, ParameterFormatter.Instance, columns);

    public static SqlBuilder<IConditionalQuery, IDefaultEntity> SelectWithConditions(TableName table, ReadOnlySpan<ColumnValue> values) =>

        SqlFragments.SelectFromTableWhere<IDefaultEntity>(table, ParameterFormatter.Instance, values);

    public static SqlBuilder<IWhereQuery, IDefaultEntity> SelectWhere(TableName table, ReadOnlySpan<ColumnValue> values) =>

        SqlFragments.WhereConditions<IDefaultEntity>(table, ParameterFormatter.Instance, values);

    public static SqlBuilder<IWhereQuery, IDefaultEntity> SelectWhereEquals(TableName table, ColumnName column, ObjectValue value) =>

        SqlFragments.WhereEquals<IDefaultEntity>(table, ParameterFormatter.Instance, column, value);

    /// <summary>
    /// Forwards to SqlFragments.DeleteFrom, so the result is typed DeleteQuery and tagged
    /// Gauge.Delete.
    /// </summary>
    public static SqlBuilder<DeleteQuery, IDefaultEntity> SelectFromTableOnly(TableName table) => SqlFragments.DeleteFrom<IDefaultEntity>(table, ParameterFormatter.Instance);

    public static SqlBuilder<ICountQuery, IDefaultEntity> CountQuery<TState, TEntity>(SqlBuilder<TState, TEntity> query, int count) where TState : IOrderable where TEntity : IDefaultEntity {
        // Appends looked-up text and count as decimal text. The result type is fixed to
        // IDefaultEntity whatever TEntity was.
        return new SqlBuilder<ICountQuery, IDefaultEntity>(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u).Append(count.ToString()), query.context, query.formatter);
    }

    public static string FormatDate(System.DateTime value, SuffixLevel level = SuffixLevel.None) =>
        DateFormatter.ToLongDateFormattedString(value, level, null, true);

    public static string FormatBytes(byte[] bytes, bool nullWhenEmpty = true) {
        // A non-empty array becomes a hex blob literal X'...', with two hex digits per byte. Null
        // or empty arrays return looked-up text instead.
        if (!ArrayHelpers.IsNullOrEmpty<byte>(bytes)) {
            return "X'" + ByteConverter.BytesToHex(bytes, false, "", false, default(IndexRange<int>)) + "'";
        }
        if (!nullWhenEmpty) {
            return Strings.Lookup("");
        }
        return Strings.Lookup("");
    }

    public static string FormatReadOnlyBytes(System.ReadOnlyMemory<byte> bytes, bool nullWhenEmpty = true) {
        // Same as FormatBytes, for ReadOnlyMemory; a default instance counts as empty.
        if (!bytes.IsEmpty) {
            return "X'" + ByteConverter.ReadOnlyMemoryToHex(bytes, false, "", false, default(IndexRange<int>)) + "'";
        }
        if (!nullWhenEmpty) {
            return Strings.Lookup("");
        }
        return Strings.Lookup("");
    }

    public static string FormatMemoryBytes(System.Memory<byte> bytes, bool nullWhenEmpty = true) {
        // Same as FormatBytes, for Memory; a default instance counts as empty.
        if (!bytes.IsEmpty) {
            return "X'" + ByteConverter.MemoryToHex(bytes, false, "", false, default(IndexRange<int>)) + "'";
        }
        if (!nullWhenEmpty) {
            return Strings.Lookup("");
        }
        return Strings.Lookup("");
    }
}
