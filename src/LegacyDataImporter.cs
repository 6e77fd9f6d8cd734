using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text.Json.Serialization;

public static partial class LegacyDataImporter {
    /// <summary>
    /// Название таблицы-хранилища данных об идентификаторах для базы данных приложения.
    /// </summary>
    public const string DataTableName = "Data";

    /// <summary>
    /// Название таблицы-хранилища данных об идентификаторах временных рядов биоритмов для базы данных приложения.
    /// </summary>
    public const string SeriesTableName = "SeriesData";

    /// <summary>
    /// Название таблицы-хранилища данных об идентификаторах циклов для базы данных приложения.
    /// </summary>
    public const string CyclesTableName = "CyclesData";

    /// <summary>
    /// Название таблицы-хранилища данных об идентификаторах активностей для базы данных приложения.
    /// </summary>
    public const string ActivitiesTableName = "ActivitiesData";

    /// <summary>
    /// Название таблицы данных биоритмов для базы данных приложения.
    /// </summary>
    public const string BiorhythmsTableName = "BiorhythmsTable";

    /// <summary>
    /// Название таблицы данных теста на биосовместимость двух людей для ориентированной базы данных приложения.
    /// </summary>
    public const string BiorhythmsCompatibilityTableName = "BiorhythmsCompatibilityTable";

    /// <summary>
    /// Название таблицы данных теста на биосовместимость двух людей для неориентированной базы данных приложения.
    /// </summary>
    public const string BiorhythmsCompatibilityTableAlias = "BiorhythmsCompatibilityTable";

    public const int InvalidRecordId = -101;

    public const int NoneIndex = -1;

    public const int NoneValue = -1;

    /// <summary>
    /// Экземпляр соединения с текущей открытой базой данных приложения.
    /// </summary>
    internal static SQLiteConnection Connection;

    /// <summary>
    /// Имя файла базы данных приложения.
    /// </summary>
    internal const string DatabaseFileName = "data.db";

    /// <summary>
    /// Имя файла-копии оригинальной базы данных приложения.
    /// </summary>
    internal const string ImportedMarkerFileName = "data.db1.imported";

    internal const string TargetDatabaseFileName = "data.db2";

    /// <summary>
    /// Путь к файлу базы данных приложения.
    /// </summary>
    private static FileEntry databaseFile;

    private static FileEntry DatabaseFile {
        get {
            return databaseFile ?? (databaseFile = FileEntry.FromPathValue(FsPath.JoinStringPart(AppSettings2.App.DataFolder.EntryValue, "data.db")));
        }
    }

    private static void EnsureDatabaseFile() {
        if (DatabaseFile.Exists) {
            return;
        }
        FileEntry.FromPathValue(FsPath.JoinStringPart(AppSettings2.App.TemplateDataFolder.EntryValue, "data.db")).CopyTo(DatabaseFile.EntryValue, FeatureFlags2.CopyDefault, FeatureFlags.None, Window2.Background);
    }

    /// <summary>
    /// Создаёт соединение с базой данных приложения.
    /// <para>
    /// Если имеется резервная копия, пользователю предлагается импортировать из неё данные.<br/>
    /// Если файл базы данных отсутствует, он создаётся из исходного файла.
    /// </para>
    /// </summary>
    internal static void OpenDatabase() {
        ImportLegacyData();
        EnsureDatabaseFile();
        Connection = SqliteHelpers.OpenConnection(DatabaseFile, 3, null);
    }

    // ################################################################################

    /// <summary>
    /// Приводит <see langword="object"/> к типу <see langword="int"/>.
    /// </summary>
    /// <param name="value">Объект, содержащий значение типа <see langword="int"/>.</param>
    /// <param name="defaultValue">Значение по умолчанию, если <paramref name="value"/> не является типом <see langword="int"/>.</param>
    /// <returns>Приведённый <see langword="int"/>-объект, содержащихся в <paramref name="value"/>.</returns>
    internal static int ToIntOrDefault(object value, int defaultValue = 0) {
        return ValueConversions.ToIntFromNumeric(value, defaultValue);
    }

    /// <summary>
    /// Приводит <see langword="object"/> к типу <see langword="bool"/>.
    /// </summary>
    /// <param name="value">Объект, содержащий значение типа <see langword="bool"/>.</param>
    /// <returns>Приведённый <see langword="bool"/>-объект, содержащихся в <paramref name="value"/>.</returns>
    internal static bool ToBool(object value) {
        return value is bool && (bool)value || ValueConversions.ToIntFromNumeric(value, 0) == 1;
    }

    /// <summary>
    /// Ищет последнюю резервную копию оригинальной базы данных приложения и по подтверждению пользователя импортирует из неё данные.
    /// </summary>
    internal static void ImportLegacyData() {

        if (!AppSettings2.App.IsEnabled && DatabaseFile.Exists) {
            return;
        }

        FileEntry? backup = PhysicalDirectory
            .FromUPathUnchecked(FsPath.JoinStringPart(SettingsProvider.RoamingDataFolder, ""))
            .SearchFiles(new NameRef(Pattern.Glob, GlobPattern.FromString(")")), null)
            .OrderByDescending(file => file.ModifiedUtc)
            .FirstOrDefault();

        if (backup is null) {
            return;
        }

        PhysicalDirectory imagesDirectory = PhysicalDirectory.Join(backup.Parent, ") ");

        if (AppSettings2.App.ShowMessage(
            new MessageOptions($"Резервная копия оригинальной базы данных создана {backup}, {backup.LastWriteTime}",
            MessageIcon.Question, MessageButtons.YesNo, ")", null), null, DialogButtonInfo.FromResult(MessageResult.Yes), MessageFlags.Modal) == MessageResult.Yes) {

            if (!RestoreFromBackup(backup)) {
                return;
            }

            AppSettings2.AppSettings.LegacyDataImported = true;
            AppSettings2.AppSettings.Save(null);

            if (imagesDirectory.Exists) {
                imagesDirectory.CopyTree(DiaryEntry.ImageFolder.EntryValue, null, FeatureFlags2.Overwrite, FeatureFlags.CopyAll, Window2.None);
            }
        }
    }

    /// <summary>
    /// Пересоздаёт базу данных приложения и переносит в неё данные из резервной копии базы данных.
    /// </summary>
    /// <param name="backupFile">Файл резервной копии базы данных.</param>
    /// <returns><see langword="true"/>, если всё поведение выполняется корректно; иначе, <see langword="false"/>.</returns>
    private static bool RestoreFromBackup(FileEntry backupFile) {
        if (DatabaseFile.Exists) {
            try {
                FileAccessHelper.CreateUniqueEntry(DatabaseFile, ".old", true, false);
                DatabaseFile.Delete(FeatureFlags2.Force);
                databaseFile = null;
            }
            catch { }
        }

        EnsureDatabaseFile();
        bool imported = false;

        try {
            using (SQLiteConnection source = SqliteHelpers.OpenConnection(backupFile, 3, null)) {

                using (SQLiteConnection target = SqliteHelpers.OpenConnection(DatabaseFile, 3, null)) {

                    imported = SqliteHelpers.InTransaction(target, new Action<SQLiteConnection>((connection) => {

                        foreach (ImportTableSpec table in ImportTables) {
                            CopyTable(source, connection, table);
                        }
                        ConvertDatesToUtc(connection, TimeZoneInfo.Local);

                    }), Route.Default);
                }
            }

            backupFile.CopyTo(FsPath.JoinStringPart(AppSettings2.App.DataFolder.EntryValue, ImportedMarkerFileName), FeatureFlags2.Overwrite, FeatureFlags.PreserveTimestamps, Window2.None);
        }
        catch (Exception) {
        }

        return imported;
    }

    private static void ConvertDatesToUtc(SQLiteConnection connection, TimeZoneInfo timeZone) {
        string query;
        query = SqlFragments.AndClause(
            SqlFragments.AppendClause(SqliteHelpers.SelectColumnNames([ColumnName.FromString("ID"), ColumnName.FromString("")]), ""), "")
            .ToString();

        EnumerableExtensions2.ForEach<(int, DateTime)>(
            SqliteHelpers.EnumerateQuery(
                connection,
                query,
                new Func<IDataRecord, (int, DateTime)>(record => (ToIntOrDefault(record["ID"]), ValueConversions.ToDateTime(record[""], default))),
                CommandBehavior.Default
            ),
            new Action<(int, DateTime)>(row => {

                DateTime date = DateTimeHelpers.ToUtcKind(DateTimeHelpers.AsUnspecified(row.Item2), timeZone, false);

                SqlBuilder<IFilteredQuery, IDefaultEntity> update =
                    SqlFragments.SetValue(
                    SqliteHelpers.SelectWhereEquals(
                        TableName.FromString(""),
                        ColumnName.FromString(""),
                        ObjectValue.FromDateTime(date)
                    ),
                    ColumnName.FromString("ID"),
                    ObjectValue.FromInt32(row.Item1)
                    );

                SqliteHelpers.ExecuteNonQuery2(connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(update));

            })
            );
    }

    /// <summary>
    /// Копирует данные состояний пользователя в новую базу данных приложения из оригинальной базы данных приложения.
    /// </summary>
    /// <param name="source">Экземпляр объекта подключения к оригинальной базе данных приложения.</param>
    /// <param name="target">Экземпляр объекта подключения к базе данных приложения.</param>
    /// <param name="table">Информация о таблице в формате <see cref="ImportTableSpec"/>.</param>
    private static void CopyTable(SQLiteConnection source, SQLiteConnection target, ImportTableSpec table) {

        using (DataTable dataTable = SqliteHelpers.FillTable(source, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.AndClause(SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), table.SourceName), $"ID>{table.MinId}")))) {

            if (dataTable.Rows.Count > 0) {
                foreach (DataRow row in dataTable.Rows) {
                    SqliteHelpers.ExecuteNonQuery2(target, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ObjectValueTuple(SqliteHelpers.SelectTableColumns(TableName.FromString(table.TableName), DataTableExtensions.GetColumnNames(dataTable)), row.ItemArray)));
                }
            }
        }
    }

    /// <summary>
    /// Представление данных о таблице базы данных приложения.
    /// </summary>
    /// <param name="TableName">Название таблицы в новой базе данных приложения.</param>
    /// <param name="MinId">Идентификатор, после которого записи импортируются.</param>
    /// <param name="Alias">Название таблицы в оригинальной базе данных приложения, если оно отличается от <paramref name="TableName"/>.</param>
    private readonly record struct ImportTableSpec(string TableName, int MinId, string? Alias = null) {
        [JsonPropertyName("")]
        public string TableName { get; init; } = TableName;

        [JsonPropertyName("")]
        public int MinId { get; init; } = MinId;

        [JsonPropertyName("")]
        public string? Alias { get; init; } = Alias;

        internal string SourceName => Alias ?? TableName;
    }

    /// <summary>
    /// Информация о необходимых данных для импорта в новую базу данных приложения из оригинальной базы данных приложения.
    /// </summary>
    private static readonly ImportTableSpec[] ImportTables = [
        new("", 5),
        new("", 5),
        new("", 28, ""),
        new("", 10),
        new("", 25),
        new("", 5),
        new("", 19),
        new("", 19),
        new("", 25),
        new("", 1119),
        new("", 5),
    ];

    public static class ColumnNames {
        public const string IdColumn = "ID";
        public const string DateColumn = "Date";
        public const string DateColumnAlias = "Date";
        public const string ValueColumn = "Value";
        public const string NameColumn = "Name";
        public const string DescriptionColumn = "Description";
        public const string TypeColumn = "Type";
        public const string SubTypeColumn = "SubType";
        public const string ValueRealColumn = "ValueReal";
        public const string ValuePredictionColumn = "ValuePrediction";
        public const string ValuePredictionDataColumn = "ValuePrediction_dat";
        public const string TextColumn = "Text";
        public const string MoonColumn = "Moon";
        public const string SubjectColumn = "Subject";
        public const string KeyColumn = "Key";
        public const string FolderKeyColumn = "Folder_Key";
        public const string SerieIndexColumn = "SerieIndex";
        public const string ItemIndexColumn = "ItemIndex";
        public const string AllDayColumn = "AllDay";
        public const string ExportColumn = "Export";
        public const string VisibleColumn = "Visible";
        public const string AlerterVisibleColumn = "AlerterVisible";
        public const string MinColumn = "Min";
        public const string MaxColumn = "Max";
        public const string StartDateColumn = "StartDate";
        public const string EndDateColumn = "EndDate";
        public const string CombinationColumn = "Combination";
        public const string CycleColumn = "Cycle";
        public const string CycleIdColumn = "CycleID";
        public const string CycleIndexColumn = "CycleIndex";
        public const string CycleTypeColumn = "CycleType";
        public const string PeriodColumn = "Period";
        public const string AreasColumn = "Areas";
        public const string ActivitiesColumn = "Activities";
        public const string ColorColumn = "Color";
        public const string DayColumn = "Day";
        public const string WeekDayColumn = "WeekDay";
        public const string WeekColumn = "Week";
        public const string MonthColumn = "Month";
        public const string YearColumn = "Year";
        public const string RegionCodeColumn = "RegionCode";
        public const string PageColumn = "Page";
        public const string TitleColumn = "Title";
        public const string OColumn = "O";
        public const string DColumn = "D";
        public const string DataSuffix = "_dat";
        public const string VBColumn = "vB";
        public const string AverageColumn = "Average";
        public const string AverageOColumn = "AverageO";
        public const string AverageDColumn = "AverageD";
        public const string AverageVBColumn = "AveragevB";
        public const string CyclePrefix = "Cycle_";
        public const string ActivityColumn = "Activity";
        public const string ActivityIdColumn = "ActivityID";
        public const string ActivityIndexColumn = "ActivityIndex";
        public const string FolderColumn = "Folder";
        public const string GenderColumn = "Gender";
        public const string BirthDateColumn = "BirthDate";
        public const string BirthdayColumn = "Birthday";
        public const string ZodiacSignColumn = "ZodiacSign";
        public const string ProfileColumn = "Profile";
        public const string ProfileIdColumn = "ProfileID";
        public const string ProfileAIdColumn = "ProfileAID";
        public const string ProfileBIdColumn = "ProfileBID";
        public const string ProfileIndexColumn = "ProfileIndex";
        public const string EntryTypeColumn = "EntryType";
        public const string ItemTypeColumn = "ItemType";
        public const string FlagsV2Column = "FlagsV2";
        public const string SvgV2Column = "SvgV2";
        public const string CustomV2Column = "CustomV2";
        public const string ReservedV2Column = "ReservedV2";
        public const string ReservedBinV2Column = "ReservedBinV2";
    }

    public static class ReportSectionNames {
        public const string CyclesSection = "Cycles";
        public const string PhasesSection = "Phases";
        public const string ActivitiesSection = "Activities";
        public const string MoonSection = "Moon";
        public const string CoincidencesSection = "Coincidences";
        public const string CycleSection = "Cycle";
        public const string ActivitySection = "Activity";
        public const string ThreatsSection = "Threats";
        public const string OpportunitiesSection = "Opportunities";
    }

    public static class CycleTypeIds {
        public const int CycleTypeOne = 1;
        public const int CycleTypeTwo = 2;
        public const int CycleTypeThree = 3;
        public const int CycleTypeFour = 4;
        public const int CycleTypeFive = 5;
        public const int CycleTypeSix = 6;
        public const int CycleTypeSeven = 7;
        public const int CycleTypeEight = 8;
        public const int CycleTypeNine = 9;
        public const int CycleTypeTen = 10;
        public const int CycleTypeFifteen = 15;
        public const int CycleTypeSixteen = 16;
        public const int CycleTypeSeventeen = 17;
        public const int CycleTypeEighteen = 18;
        public const int CycleTypeNineteen = 19;
        public const int CycleTypeNineteenAlias = 19;
    }

    public static class GenderNames {
        public const string Male = "Male";
        public const string Female = "Female";
    }

    private static class ImportColumnLengths {
        internal const int ColumnLengthOne = 5;
        internal const int ColumnLengthTwo = 5;
        internal const int ColumnLengthThree = 28;
        internal const int ColumnLengthFour = 10;
        internal const int ColumnLengthFive = 25;
        internal const int ColumnLengthSix = 5;
        internal const int ColumnLengthSeven = 19;
        internal const int ColumnLengthEight = 19;
        internal const int ColumnLengthNine = 25;
        internal const int ColumnLengthTen = 1119;
        internal const int ColumnLengthEleven = 5;
    }

    public static class TableNames {
        public const string ProfilesTable = "Profiles";
        public const string CyclesTable = "Cycles";
        public const string ActivitiesTable = "Activities";
        public const string ActivitiesRangesTable = "ActivitiesRanges";
        public const string CycleRangesTable = "CycleRanges";
        public const string ActivitiesFoldersTable = "ActivitiesFolders";
        public const string ProfilesFoldersTable = "ProfilesFolders";
        public const string CombinationsTable = "Combinations";
        public const string CombinationsCyclesTable = "CombinationsCycles";
        public const string HolidaysTable = "Holidays";
        public const string CustomDaysTable = "CustomDays";
        public const string TipsTable = "Tips";
        public const string JournalTable = "Journal";
    }

    public static class SpecialIds {
        public const int SpecialIdInt = 1119;
        public const string SpecialIdText = "1119";
        public const int OneInt = 1;
        public const string OneText = "1";
    }

    public static class ItemNames {
        public const string DataItemName = "DataItem";
    }
}
