/*
 * Represents one row of the InterestGroupModel table, made of an integer ID and a Folder name, and
 * loads such rows through SqliteHelpers on LegacyDataImporter.Connection. FromRecord maps a data
 * record to an instance and serves as the row mapper for GetAll and FindByName. FindIdAndName
 * instead builds an instance from a scalar query. Equality, hashing, cloning and ToString follow a
 * record pattern, in which the virtual ItemType and AppendFields let derived classes take part.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

internal class TreeItem : IValueSource3<int>, INamedKey, IDefaultable2, IEquatable<TreeItem>
{
    private readonly int id;
    private readonly string name;
    internal const string FolderName = "Folder";

    public TreeItem(int id, string name)
    {
        Id = id;
        Name = name;
    }

    /// <summary>
    /// ItemType is part of equality and hashing, so instances whose ItemType differs are never
    /// equal, even with the same Id and Name.
    /// </summary>
    protected virtual Type ItemType => typeof(TreeItem);

    [JsonPropertyName("")]
    public int Id
    {
        get => id;
        init => id = value;
    }

    [JsonPropertyName("")]
    public string Name
    {
        get => name;
        init => name = value;
    }

    int IValueSource3<int>.Value => Id;

    string INamedKey.Key3 => Name;

    internal static TreeItem FromRecord(IDataRecord record)
    {
        // ID is read as a long with 0 as the fallback and then cast to int; a null Folder becomes
        // an empty string.
        return new TreeItem((int)ValueConversions.ToLong(record["ID"], 0L), record["Folder"]?.ToString() ?? "");
    }

    internal static TreeItem[] GetAll(bool typeN = true)
    {
        // With typeN true no filter fragment is added and every row is returned; with typeN false
        // the fragment "WHERE Type=1" is added. Rows are ordered by ID, and ToArray runs the whole
        // query before the method returns.
        string commandText = SqlBuilder<Filter, IDefaultEntity>.Render(SqlFragments.OrderByColumn<IFilteredQuery, IDefaultEntity>(SqlFragments.AndClause<IJoinedQuery, IDefaultEntity>(SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "InterestGroupModel"), typeN ? "" : "WHERE Type=1"), ColumnName.FromString("ID"), KeyGlyph.Normal));
        return SqliteHelpers.EnumerateQuery<TreeItem>(LegacyDataImporter.Connection, commandText, FromRecord, CommandBehavior.Default).ToArray();
    }

    internal static TreeItem? FindByName(string name)
    {
        // The name passes through SqlFragments.QuoteText before it is joined to the WHERE clause.
        // The first matching row is mapped, and null is returned when there is none.
        return SqliteHelpers.QueryFirstOrDefault<TreeItem>(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.AndClause<IJoinedQuery, IDefaultEntity>(SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "InterestGroupModel"), "WHERE Folder=" + SqlFragments.QuoteText(name, 0))), FromRecord, null);
    }

    internal static TreeItem? FindIdAndName(string name)
    {
        TableName table = TableName.FromString("InterestGroupModel");
        ColumnName column = ColumnName.FromString("Folder");
        SqlBuilder<IJoinSource, IDefaultEntity> select = SqliteHelpers.SelectTableColumns(table, new ReadOnlySpan<ColumnName>(ref column));
        ObjectValue value = ObjectValue.FromString(name);
        // Id is the integer scalar the query returns, while Name is the argument as given and is
        // not read back from the database.
        return new TreeItem(SqliteHelpers.ExecuteScalarInt(LegacyDataImporter.Connection, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(select, new ReadOnlySpan<ObjectValue>(ref value)))), name);
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("InterestGroupModel");
        stringBuilder.Append(" { ");
        if (AppendFields(stringBuilder))
            stringBuilder.Append(' ');

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected virtual bool AppendFields(StringBuilder builder)
    {
        // Throws InsufficientExecutionStackException when the stack is nearly exhausted, which
        // guards overrides that append nested values.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append("ID = ");
        builder.Append(Id);
        builder.Append(", ");
        builder.Append("Name = ");
        builder.Append(Name);
        return true;
    }

    public static bool IsNotEqual(TreeItem left, TreeItem right) { return !IsEqual(left, right); }

    /// <summary>
    /// True when both arguments are the same reference or both are null; a null left with a
    /// non-null right gives false.
    /// </summary>
    public static bool IsEqual(TreeItem? left, TreeItem? right) { return (object?)left == right || (left != null && left.Equals(right)); }

    public override int GetHashCode() { return (EqualityComparer<Type>.Default.GetHashCode(ItemType) * -1521134295 + EqualityComparer<int>.Default.GetHashCode(id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name); }

    /// <summary>
    /// Any object that is not a TreeItem becomes null through the as cast and so compares unequal.
    /// </summary>
    public override bool Equals(object? obj) { return Equals(obj as TreeItem); }

    public virtual bool Equals(TreeItem? other) { return this == other || (other != null && ItemType == other.ItemType && EqualityComparer<int>.Default.Equals(id, other.id) && EqualityComparer<string>.Default.Equals(name, other.name)); }

    /// <summary>
    /// Copies through the protected copy constructor, so a derived class that overrides Clone can
    /// reuse it for the base fields.
    /// </summary>
    public virtual TreeItem Clone() { return new TreeItem(this); }

    protected TreeItem(TreeItem original)
    {
        id = original.id;
        name = original.name;
    }

    public void Deconstruct(out int id, out string name)
    {
        id = Id;
        name = Name;
    }
}
