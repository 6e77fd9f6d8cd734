/*
 * Adds a trimmed name and description to ModelBase, serialized as "Name" and "Description". While
 * PersistEnabled is set, each assignment also runs a database write keyed by Id2 against the table
 * named by EntityName. The interface members read these same two values.
 */
using System.Text.Json.Serialization;

#nullable enable

public abstract class NamedModel : ModelBase, INamedAlias, INamedKey, IDefaultable2, ILabeledAlias, ILabeledItem, IEditionTiered, IMetadataHolder, IFallbackText
{
    [JsonPropertyName("Name")]
    public virtual string
    Name
    {
        get => nameValue;
        set
        {
            // A null value is stored as Strings.Lookup(""), and other values are trimmed.
            nameValue = value?.Trim() ?? Strings.Lookup("");
            if (PersistEnabled)
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(EntityName), ColumnName.FromString(Strings.Lookup("Name")), ObjectValue.FromString(value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    [JsonPropertyName("Description")]
    public string
    Label4
    {
        get => labelValue;
        set
        {
            // Null is stored as an empty string, and other values are trimmed.
            labelValue = value?.Trim() ?? "";
            if (PersistEnabled)
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(EntityName), ColumnName.FromString(Strings.Lookup("Description")), ObjectValue.FromString(value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    string INamedKey.Key3 => Name;

    string INamedAlias.Alias => Name;

    string ILabeledItem.Label => Label4;

    string ILabeledAlias.LabelAlias => Label4;

    public override string ToString() => nameValue;

    protected string nameValue;

    protected string labelValue;
}
