/*
 * Keeps DiaryEntry objects keyed by id on top of IdKeyedCollection and maps its storage hooks onto
 * a SQLite table. AssignId inserts a new row and returns its id, and DeleteRow removes the row of
 * an entry being removed. The suppressNotifications flag is set from construction and lifted only
 * around the bulk removal in RemoveByLevel.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

public class EntryCollection : IdKeyedCollection<DiaryEntry>
{
  /// <summary>
  /// Counts entries with Id2 above 1119, the complement of DiaryEntry.IsBeforeCutoff.
  /// </summary>
  public int CountAfterCutoff => this.Count<KeyValuePair<int, DiaryEntry>>(p => p.Value.Id2 > 1119);

  public EntryCollection()
  {
    this.suppressNotifications = true;
  }

  /// <summary>
  /// Inserts the entry's name, date, category, level, label and flag in one statement and takes the
  /// integer scalar it returns as the new key.
  /// </summary>
  protected override int AssignId(DiaryEntry entry)
  {
    SqlBuilder<IJoinSource, IDefaultEntity> insert = SqliteHelpers.SelectTableColumns(TableName.FromString(Strings.Lookup("")), [ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup(""))]);
    return SqliteHelpers.ExecuteScalarInt(LegacyDataImporter.Connection, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(insert, [ObjectValue.FromString(entry.Name), ObjectValue.FromDateTime(entry.Date), ObjectValue.FromInt32((int)entry.Category), ObjectValue.FromInt32(entry.Level), ObjectValue.FromString(entry.Label4), ObjectValue.FromBoolean(entry.Flagged)])));
  }

  // An entry made outside the store (an imported record) is stored and takes its id.
  internal int Track(DiaryEntry entry) => this.Insert(entry);

  /// <summary>
  /// Looks up the entry under key and deletes the row whose ID equals its Id2, so the entry must
  /// still be in the collection when this runs.
  /// </summary>
  protected override void DeleteRow(int key)
  {
    SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))), ColumnName.FromString("ID"), ObjectValue.FromInt32(this[key].Id2))));
  }

  /// <summary>
  /// Keys are collected first and removed afterwards, since removing while enumerating this
  /// collection would change it mid-loop. Notifications are switched on for the removals and off
  /// again at the end.
  /// </summary>
  internal void RemoveByLevel(int level)
  {
    this.suppressNotifications = false;
    List<int> list = new List<int>();
    foreach (KeyValuePair<int, DiaryEntry> item in this)
    {
      if (item.Value.Level == level)
      {
        list.Add(item.Key);
      }
    }
    for (int i = 0; i < list.Count; i++)
    {
      this.RemoveItem(list[i]);
    }
    this.suppressNotifications = true;
  }

  /// <summary>
  /// An empty name is replaced by a lookup value before searching. When no TreeItem has that name,
  /// FindIdAndName supplies the id instead.
  /// </summary>
  internal static int ResolveId(string name)
  {
    if (StringExtensions.IsEmpty(name))
    {
      name = Strings.Lookup("");
    }
    TreeItem item = TreeItem.FindByName(name);
    if (item == null)
    {
      return TreeItem.FindIdAndName(name).Id;
    }
    return item.Id;
  }
}
