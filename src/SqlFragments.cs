/*
 * Turns .NET values into SQL literal text and builds statements as SqlBuilder values whose first
 * type argument records which step may follow. Entry methods create a StringBuilder and append
 * keywords from Strings.Lookup along with bracketed table and column names. They then wrap it with
 * a Gauge tag and a formatter, which defaults to ValueFormatter.Instance. Chaining methods append
 * to the incoming builder and return a new SqlBuilder with the same context and formatter under a
 * new state type. The generic constraints on TState therefore decide which calls can follow which.
 */
using System;
using System.Numerics;

public static partial class SqlFragments {
    /// <summary>
    /// Null and empty input are handled separately. When the matching flag is off, each yields the
    /// quoted empty literal ''; otherwise each yields looked-up text. Any other value is quoted by
    /// QuoteText.
    /// </summary>
    public static string QuoteString(string value, int maxLength = 0, bool emptyAsNull = true, bool nullAsNull = true) {
        if (value == null) {
            if (!nullAsNull) {
                return "''";
            }
            return Strings.Lookup("");
        }
        if (value.Length == 0) {
            if (!emptyAsNull) {
                return "''";
            }
            return Strings.Lookup("");
        }
        return QuoteText(value, maxLength);
    }
    /// <summary>
    /// QuoteText does not check for null itself; QuoteString filters out null and empty before
    /// calling it.
    /// </summary>
    public static string QuoteText(string text, int maxLength = 0) {
        if (maxLength <= 0) {
            // Every embedded quote is doubled so the value stays one SQL string literal. Example:
            // O'Brien becomes 'O''Brien'.
            return "'" + text.Replace("'", "''", System.StringComparison.Ordinal) + "'";
        }
        // Escaping runs after StringExtensions.Left has cut the text, so the doubled quotes are
        // not counted against maxLength.
        return "'" + StringExtensions.Left(text, maxLength, "").Replace("'", "''", System.StringComparison.Ordinal) + "'";
    }
    public static string FormatDecimal(decimal value, bool zeroAsNull = false, int decimals = 2) {
        // Abs(value) <= 0 holds only for zero, so looked-up text is returned only when zeroAsNull
        // is set and value is zero. Math.Round rounds midpoints to even, so with decimals 2,
        // 3.14159 becomes 3.14 and 2.345 becomes 2.34.
        if (!zeroAsNull || !(System.Math.Abs(value) <= decimal.Zero)) {
            return DateFormatter.FormattedString(System.Math.Round(value, decimals), decimals, null);
        }
        return Strings.Lookup("");
    }
    public static string FormatBoolean(bool value) {
        if (!value) {
            return Strings.Lookup("");
        }
        return Strings.Lookup("");
    }
    public static string FormatTimeSpan(System.TimeSpan span, bool zeroAsNull = false) {
        // The cast to long drops the fractional part of TotalMilliseconds. For example, 1.5
        // seconds gives 1500 and 0.4 ms gives 0. zeroAsNull is passed on to FormatInteger.
        return FormatInteger<long>((long)span.TotalMilliseconds, zeroAsNull);
    }
    public static string FormatDateTime(System.DateTime value, SuffixLevel level = SuffixLevel.Seconds) {
        return DateFormatter.ToLongDateFormattedString(value, level, null, true);
    }
    public static string FormatDateRange(DateTimeRange range, ColumnName column, SuffixLevel level = SuffixLevel.None, bool skipOpenBounds = true) {
        // An empty range yields a single comparison on FirstPoint only. Interpolating column calls
        // ColumnName.ToString, which brackets the name.
        if (range.IsEmpty) {
            return $"{column}{Strings.Lookup("")}{DateFormatter.ToLongDateFormattedString(range.FirstPoint, level, null, true)}";
        }
        // When skipOpenBounds is on, a lower bound of DateTime.MinValue counts as open and is left
        // out.
        string from = !skipOpenBounds || range.FirstPoint != System.DateTime.MinValue
            ? $"{column}{Strings.Lookup("")}{DateFormatter.ToLongDateFormattedString(range.FirstPoint, level, null, true)}"
            : null;
        // Likewise, an upper bound of DateTime.MaxValue is left out when skipOpenBounds is on.
        string to = !skipOpenBounds || range.SecondPoint != System.DateTime.MaxValue
            ? $"{column}{Strings.Lookup("")}{DateFormatter.ToLongDateFormattedString(range.SecondPoint, level, null, true)}"
            : null;
        // Two kept bounds are joined by looked-up text inside parentheses. A single kept bound is
        // returned alone, and if both are dropped the result is an empty string.
        if (from != null && to != null) {
            return $"({from} {Strings.Lookup("")} {to})";
        }
        return from ?? to ?? "";
    }
    public static SqlBuilder<ColumnList, TEntity> SelectAll<TEntity>(string columns = "*", IValueFormatter formatter = null, System.Text.StringBuilder builder = null) where TEntity : IEntity {
        // The space count passed with columns is 1 when columns is non-empty and 0 otherwise, so a
        // null or empty columns string adds nothing after the keyword. A caller's builder is
        // handed to StringBuilderHelper.CreateBuilder.
        return new SqlBuilder<ColumnList, TEntity>(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringBuilderHelper.CreateBuilder(builder, null), Strings.Lookup(""), 1u), columns, (uint)(!string.IsNullOrEmpty(columns) ? 1 : 0)), Gauge.Select, formatter ?? ValueFormatter.Instance);
    }
    public static SqlBuilder<ColumnList, TEntity> SelectColumns<TEntity>(IValueFormatter formatter, string prefix, System.ReadOnlySpan<ColumnName> columns) where TEntity : IEntity {
        // prefix is appended straight after the keyword; appending a null string to a
        // StringBuilder adds nothing.
        System.Text.StringBuilder sb = StringExtensions.AppendSpaces(StringBuilderHelper.CreateBuilder(null, null), Strings.Lookup(""), 1u).Append(prefix);
        // With no columns the list falls back to "* ". Otherwise names are bracketed through
        // ColumnName.ToString, comma-separated and followed by a space.
        if (columns.IsEmpty) {
            sb.Append("* ");
        } else {
            StringExtensions.AppendMappedCharSeparated<ColumnName>(sb, ',', columns, column => column.ToString(), false).Append(' ');
        }
        return new SqlBuilder<ColumnList, TEntity>(sb, Gauge.Select, formatter ?? ValueFormatter.Instance);
    }
    public static SqlBuilder<IJoinSource, TDb> SelectFromTable<TDb>(TableName table, IValueFormatter formatter, System.ReadOnlySpan<ColumnName> columns) where TDb : IEntity {
        // Two looked-up words come first, then the bracketed table name. The result is tagged
        // Gauge.Insert and typed IJoinSource, which is the state ValueTuple and ObjectValueTuple
        // accept.
        System.Text.StringBuilder sb = StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringBuilderHelper.CreateBuilder(null, null), Strings.Lookup(""), 1u), Strings.Lookup(""), 1u), TableName.FormatName(table), 1u);
        if (!columns.IsEmpty) {
            StringExtensions.AppendMappedCharSeparated<ColumnName>(sb.Append('('), ',', columns, column => column.ToString(), false).Append(") ");
        }
        return new SqlBuilder<IJoinSource, TDb>(sb, Gauge.Insert, formatter ?? ValueFormatter.Instance);
    }
    public static SqlBuilder<IConditionalQuery, TDb> SelectFromTableWhere<TDb>(TableName table, IValueFormatter formatter, System.ReadOnlySpan<ColumnValue> values) where TDb : IEntity {
        System.Text.StringBuilder sb = StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringBuilderHelper.CreateBuilder(null, null), Strings.Lookup(""), 1u), Strings.Lookup(""), 1u), TableName.FormatName(table), 1u);
        // The formatter is defaulted before the lists are built, because its FormatKey and
        // FormatValueOnly methods render them.
        if (formatter == null) {
            formatter = ValueFormatter.Instance;
        }
        if (!values.IsEmpty) {
            // Both lists walk the same span in the same order, so the nth key lines up with the
            // nth value, e.g. (a,b), then looked-up text, then (1,2). An empty span writes only
            // the prefix and table name.
            StringExtensions.AppendMappedCharSeparated<ColumnValue>(sb.Append('('), ',', values, new System.Func<ColumnValue, string>(formatter.FormatKey), true).Append(") ");
            StringExtensions.AppendSpaces(sb, Strings.Lookup(""), 1u);
            StringExtensions.AppendMappedCharSeparated<ColumnValue>(sb.Append('('), ',', values, new System.Func<ColumnValue, string>(formatter.FormatValueOnly), true).Append(") ");
        }
        return new SqlBuilder<IConditionalQuery, TDb>(sb, Gauge.Insert, formatter);
    }
    public static SqlBuilder<IWhereQuery, TEntity> StartWhere<TEntity>(TableName table, IValueFormatter formatter, string assignments) where TEntity : IEntity {
        // Writes a keyword, the bracketed table and another keyword, and tags the result
        // Gauge.Update. WhereEquals and WhereConditions start here with null assignments.
        System.Text.StringBuilder sb = StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringBuilderHelper.CreateBuilder(null, null), Strings.Lookup(""), 1u), TableName.FormatName(table), 1u), Strings.Lookup(""), 1u);
        // Assignments are appended only when StringExtensions.HasValue accepts them.
        if (StringExtensions.HasValue(assignments)) {
            StringExtensions.AppendSpaces(sb, assignments, 1u);
        }
        if (formatter == null) {
            formatter = ValueFormatter.Instance;
        }
        return new SqlBuilder<IWhereQuery, TEntity>(sb, Gauge.Update, formatter);
    }
    public static SqlBuilder<IWhereQuery, TEntity> WhereEquals<TEntity>(TableName table, IValueFormatter formatter, ColumnName column, ObjectValue value) where TEntity : IEntity {
        // The formatter is defaulted here as well because this method calls it directly, not only
        // through StartWhere.
        if (formatter == null) {
            formatter = ValueFormatter.Instance;
        }
        SqlBuilder<IWhereQuery, TEntity> query = StartWhere<TEntity>(table, formatter, null);
        // Writes the formatted column, '=', then the formatted value right after the StartWhere
        // prefix.
        StringExtensions.AppendSpaces(query.builder.Append(formatter.FormatName(column)).Append('='), formatter.FormatValue(value), 1u);
        return query;
    }
    public static SqlBuilder<IWhereQuery, TEntity> WhereConditions<TEntity>(TableName table, IValueFormatter formatter, System.ReadOnlySpan<ColumnValue> values) where TEntity : IEntity {
        if (formatter == null) {
            formatter = ValueFormatter.Instance;
        }
        SqlBuilder<IWhereQuery, TEntity> query = StartWhere<TEntity>(table, formatter, null);
        // Each pair is rendered by FormatPair into a comma list. An empty span leaves just the
        // prefix.
        if (!values.IsEmpty) {
            StringExtensions.AppendMappedCharSeparated<ColumnValue>(query.builder, ',', values, new System.Func<ColumnValue, string>(formatter.FormatPair), true).Append(' ');
        }
        return query;
    }
    public static SqlBuilder<DeleteQuery, TEntity> DeleteFrom<TEntity>(TableName table, IValueFormatter formatter) where TEntity : IEntity {
        System.Text.StringBuilder sb = StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(StringBuilderHelper.CreateBuilder(null, null), Strings.Lookup(""), 1u), Strings.Lookup(""), 1u);
        // The table name is appended with no trailing space, and the result is tagged
        // Gauge.Delete.
        sb.Append(TableName.FormatName(table));
        return new SqlBuilder<DeleteQuery, TEntity>(sb, Gauge.Delete, formatter ?? ValueFormatter.Instance);
    }
    public static SqlBuilder<IJoinedQuery, TEntity> AppendClause<TState, TEntity>(SqlBuilder<TState, TEntity> query, string clause) where TState : IJoinable where TEntity : IEntity {
        // Appends looked-up text and the clause, moving the state to IJoinedQuery while keeping
        // context and formatter.
        return new SqlBuilder<IJoinedQuery, TEntity>(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u), clause, 1u), query.context, query.formatter);
    }
    public static SqlBuilder<IFilteredQuery, TEntity> AndClause<TState, TEntity>(SqlBuilder<TState, TEntity> query, string clause) where TState : IWhereable where TEntity : IEntity {
        // A clause that StringExtensions.IsEmpty treats as empty adds no text. The state still
        // moves to IFilteredQuery, so CombineClause remains allowed afterwards.
        return new SqlBuilder<IFilteredQuery, TEntity>(StringExtensions.IsEmpty(clause) ? query.builder : StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u), clause, 1u), query.context, query.formatter);
    }
    public static SqlBuilder<IFilteredQuery, TEntity> CombineClause<TState, TEntity>(SqlBuilder<TState, TEntity> query, LogicGate gate, string clause) where TState : IFilteredQuery where TEntity : IEntity {
        // LogicGate.Or writes the literal OR, and any other gate uses looked-up text. An empty
        // clause is skipped as in AndClause.
        return new SqlBuilder<IFilteredQuery, TEntity>(StringExtensions.IsEmpty(clause) ? query.builder : StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(query.builder, gate == LogicGate.Or ? "OR" : Strings.Lookup(""), 1u), clause, 1u), query.context, query.formatter);
    }
    public static SqlBuilder<IFilteredQuery, TEntity> SetValue<TState, TEntity>(SqlBuilder<TState, TEntity> query, ColumnName column, ObjectValue value) where TState : IWhereable where TEntity : IEntity {
        // Writes looked-up text, a space, the formatted column, '=', then the formatted value.
        return new SqlBuilder<IFilteredQuery, TEntity>(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u).Append(' ').Append(query.formatter.FormatName(column)).Append('='), query.formatter.FormatValue(value), 1u), query.context, query.formatter);
    }
    public static SqlBuilder<IFilteredQuery, TEntity> OrderByList<TState, TEntity>(SqlBuilder<TState, TEntity> query, System.ReadOnlySpan<ColumnValue> conditions) where TState : IWhereable where TEntity : IEntity {
        // Each ColumnValue is rendered by the builder's FormatCondition, and the items are joined
        // by looked-up separator text.
        return new SqlBuilder<IFilteredQuery, TEntity>(StringExtensions.AppendMappedSpan<ColumnValue>(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u), Strings.Lookup(""), conditions, new System.Func<ColumnValue, string>(query.formatter.FormatCondition), true).Append(' '), query.context, query.formatter);
    }
    public static SqlBuilder<IFilteredQuery, TEntity> WhereInValues<TState, TEntity, TValue>(SqlBuilder<TState, TEntity> query, ColumnName column, System.ReadOnlySpan<TValue> values) where TState : IWhereable where TEntity : IEntity where TValue : struct, System.Numerics.IBinaryInteger<TValue> {
        // The IBinaryInteger constraint admits only integer types. Each value is written with
        // ToString rather than the formatter, so 1, 2, 3 give IN (1,2,3) after the formatted
        // column.
        return new SqlBuilder<IFilteredQuery, TEntity>(StringExtensions.AppendMappedCharSeparated<TValue>(StringExtensions.AppendSpaces(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u).Append(' '), query.formatter.FormatName(column), 1u).Append("IN").Append(" ("), ',', values, value => value.ToString(), false).Append(") "), query.context, query.formatter);
    }
    public static SqlBuilder<Filter, TEntity> GroupByColumns<TState, TEntity>(SqlBuilder<TState, TEntity> query, KeyGlyph direction, System.ReadOnlySpan<ColumnName> columns) where TState : IGroupable where TEntity : IEntity {
        // The Filter state is returned only by this method, OrderByWithDirection and
        // OrderByColumn. A builder already in that state gets ", " instead of the keyword, so
        // repeated calls extend one list, with the direction from FormatSortDirection after each
        // group.
        return new SqlBuilder<Filter, TEntity>(StringExtensions.AppendSpaces(StringExtensions.AppendJoinedSpan<ColumnName>(typeof(TState) == typeof(Filter) ? query.builder.Append(", ") : StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u), ", ", columns, null).Append(' '), FormatSortDirection(direction), 1u), query.context, query.formatter);
    }
    public static SqlBuilder<Filter, TEntity> OrderByWithDirection<TState, TEntity>(SqlBuilder<TState, TEntity> query, ColumnName first, ColumnName second, KeyGlyph direction) where TState : IGroupable where TEntity : IEntity {
        // first is bracketed through ColumnName.FormatName and second is added by AppendWrapped
        // with ", ". Continuation works as in GroupByColumns.
        return new SqlBuilder<Filter, TEntity>(StringExtensions.AppendSpaces(StringExtensions.AppendWrapped((typeof(TState) == typeof(Filter) ? query.builder.Append(", ") : StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u)).Append(ColumnName.FormatName(first)), ColumnName.FormatName(second), ", ", null).Append(' '), FormatSortDirection(direction), 1u), query.context, query.formatter);
    }
    public static SqlBuilder<Filter, TEntity> OrderByColumn<TState, TEntity>(SqlBuilder<TState, TEntity> query, ColumnName column, KeyGlyph direction) where TState : IGroupable where TEntity : IEntity {
        // Passes default(ColumnName), whose Value is null, as the second column.
        return OrderByWithDirection<TState, TEntity>(query, column, default(ColumnName), direction);
    }
    public static SqlBuilder<IValuedQuery, TEntity> ValueTuple<TState, TEntity>(SqlBuilder<TState, TEntity> query, System.ReadOnlySpan<ObjectValue> values) where TState : IJoinSource where TEntity : IEntity {
        // Each ObjectValue is formatted into a comma list inside "(...) ". The formatter comes in
        // as the lambda's state argument, so the lambda captures nothing.
        return new SqlBuilder<IValuedQuery, TEntity>(StringExtensions.AppendJoined<ObjectValue, IValueFormatter>(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u).Append('('), ",", values, (ObjectValue item, IValueFormatter formatter) => {
            return formatter.FormatValue(item);
        }, query.formatter, false).Append(") "), query.context, query.formatter);
    }
    public static SqlBuilder<IValuedQuery, TEntity> ObjectValueTuple<TState, TEntity>(SqlBuilder<TState, TEntity> query, System.ReadOnlySpan<object> values) where TState : IJoinSource where TEntity : IEntity {
        // Raw objects are wrapped with ObjectValue.FromObject first and then formatted as in
        // ValueTuple.
        return new SqlBuilder<IValuedQuery, TEntity>(StringExtensions.AppendJoined<object, IValueFormatter>(StringExtensions.AppendSpaces(query.builder, Strings.Lookup(""), 1u).Append('('), ",", values, (object item, IValueFormatter formatter) => {
            return formatter.FormatValue(ObjectValue.FromObject(item));
        }, query.formatter, false).Append(") "), query.context, query.formatter);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static string FormatSortDirection(KeyGlyph direction) {
        // Only KeyGlyph.Descending takes the second lookup. Every other value, including any
        // unnamed one, takes the first.
        if (direction != KeyGlyph.Descending) {
            return Strings.Lookup("");
        }
        return Strings.Lookup("");
    }
}
