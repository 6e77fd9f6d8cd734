/*
 * Models a dated diary record. Each record is loaded from a SQLite table into the shared static
 * Entries collection, and each edited field is written straight back to its row. LoadFromDatabase
 * builds one DiaryEntry per row and adds it to Entries. It then fills the static thumbnail
 * dictionary from PNG files in ImageFolder. Property setters issue a write keyed on Id2 only while
 * PersistEnabled is true, and the constructors turn that off while they assign fields. Entries
 * with Id2 at or below 1119 follow a separate time rule: storedDate keeps the loaded value while
 * date may move twelve hours, and DisplayDate, IsAfterNoon and the text properties read these two
 * fields differently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using Image = System.Drawing.Image;

public sealed partial class DiaryEntry : NamedModel, IEntity2<DiaryEntry>, IHasId, IIdentified, IKeyed<int>, IValueSource3<int>, ITimestamped, IDateSource
{
  /// <summary>
  /// Backing field for ConsumeFlag; volatile, so reads and writes on other threads see the latest
  /// value.
  /// </summary>
  private static volatile bool consumeFlag;
  internal static readonly EntryCollection Entries;
  // The entries under the names their callers use.
  internal static EntryCollection All => Entries;
  internal static EntryCollection ById => Entries;
  internal static EntryCollection Current => Entries;
  internal static EntryCollection Instances => Entries;
  internal static EntryCollection Tracker => Entries;
  private static PhysicalDirectory imageFolder;
  private static readonly DateTime defaultDate;
  private static readonly Dictionary<int, Image> thumbnails;

  private DateTime storedDate;
  private DateTime date;
  private AppointmentType category;
  private int level;
  private bool flagged;
  private string normalizedTitle;
  private string compareKey;

  /// <summary>
  /// Read-once flag: each get returns the current value and clears it, so a second read gives false
  /// unless something sets it again in between.
  /// </summary>
  internal static bool ConsumeFlag
  {
    get
    {
      bool value = consumeFlag;
      consumeFlag = false;
      return value;
    }
    set
    {
      consumeFlag = value;
    }
  }

  /// <summary>
  /// When includeAll is false, one extra clause is appended to the query. Each row is converted
  /// with its date made UTC, category and level defaulting to 0, and the label trimmed or "" when
  /// null. Thumbnails are reloaded last so the dictionary matches the freshly loaded ids.
  /// </summary>
  internal static void LoadFromDatabase(bool includeAll = true)
  {
    SqlBuilder<IJoinedQuery, IDefaultEntity> query = SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup(""));
    string text = (includeAll ? query.ToString() : SqlFragments.AndClause<IJoinedQuery, IDefaultEntity>(query, Strings.Lookup("")).ToString());
    foreach (DataRow row in SqliteHelpers.FillTable(LegacyDataImporter.Connection, text).Rows)
    {
      DiaryEntry value = new DiaryEntry(DateTimeHelpers.AsUtc(ValueConversions.ToDateTime(row[Strings.Lookup("")], default(DateTime))), (AppointmentType)ValueConversions.ToIntFromNumeric(row[Strings.Lookup("")], 0), row[Strings.Lookup("")]?.ToString(), row[Strings.Lookup("")]?.ToString()?.Trim() ?? "", LegacyDataImporter.ToIntOrDefault(row["ID"], 0), LegacyDataImporter.ToIntOrDefault(row[Strings.Lookup("")], 0), LegacyDataImporter.ToBool(row[Strings.Lookup("")]));
      DiaryEntry.Entries.AddItem(value);
    }
    DiaryEntry.LoadThumbnails();
  }

  /// <summary>
  /// Created on first access under the configured data folder and cached in imageFolder for later
  /// calls.
  /// </summary>
  public static PhysicalDirectory ImageFolder => DiaryEntry.imageFolder ?? (DiaryEntry.imageFolder = new PhysicalDirectory(FsPath.JoinStringPart(AppSettings2.Instance.DataFolder.EntryValue, Strings.Lookup("")), true));

  internal static DateTime DefaultDate => DiaryEntry.defaultDate;

  protected override string EntityName => Strings.Lookup("");

  /// <summary>
  /// Default entry: date is defaultDate, Id2 is 1 and level is 5. PersistEnabled stays false while
  /// the fields are assigned, so no write is issued, and it is switched on at the end.
  /// </summary>
  public DiaryEntry()
  {
    this.PersistEnabled = false;
    this.storedDate = this.date = DiaryEntry.defaultDate;
    this.category = AppointmentType.Birthday;
    this.nameValue = Strings.Lookup("");
    this.Id2 = 1;
    this.level = 5;
    this.labelValue = Strings.Lookup("");
    this.PersistEnabled = true;
  }

  /// <summary>
  /// When ShiftsToNoon holds, only date moves twelve hours later, while storedDate keeps the loaded
  /// value. IsAfterNoon reads storedDate, so it gives the same answer after the shift. Example: Id2
  /// 500 stored at 00:00 gets date 12:00, and IsAfterNoon stays false.
  /// </summary>
  public DiaryEntry(DateTime date, AppointmentType category, string name, string label, int id, int level, bool flagged)
  {
    this.PersistEnabled = false;
    this.storedDate = this.date = date;
    this.category = category;
    this.nameValue = name;
    this.labelValue = label;
    this.Id2 = id;
    this.level = level;
    this.flagged = flagged;
    this.PersistEnabled = true;
    if (this.ShiftsToNoon)
    {
      this.date = this.storedDate.AddHours(12.0);
    }
  }

  /// <summary>
  /// Raised by the Level setter only after a persisted change.
  /// </summary>
  internal event Action LevelChanged;

  /// <summary>
  /// True for ids up to and including 1119; EntryCollection.CountAfterCutoff counts the opposite
  /// set.
  /// </summary>
  public bool IsBeforeCutoff => this.Id2 <= 1119;

  [JsonPropertyName("")]
  public DateTime Date
  {
    get
    {
      return this.date;
    }
    // Setting Date also overwrites storedDate, so the constructor's twelve-hour shift is never
    // applied to a new value. The database write runs only when PersistEnabled is true.
    set
    {
      this.storedDate = (this.date = value);
      if (this.PersistEnabled)
      {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromDateTime(value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(this.Id2))));
      }
    }
  }

  /// <summary>
  /// Writes go through Date so they are persisted like any other date change.
  /// </summary>
  DateTime ITimestamped.Timestamp
  {
    get
    {
      return this.date;
    }
    set
    {
      this.Date = value;
    }
  }

  /// <summary>
  /// The raw date is returned only for an entry at or below the cutoff whose stored time is before
  /// DateTimeHelpers.Second. Every other entry is passed through MarketFormatting.ToLocalTime.
  /// </summary>
  public DateTime DisplayDate
  {
    get
    {
      if (!this.IsAfterNoon)
      {
        if (!this.IsBeforeCutoff)
        {
          return MarketFormatting.ToLocalTime(this.date);
        }
        return this.date;
      }
      return MarketFormatting.ToLocalTime(this.date);
    }
  }

  /// <summary>
  /// Entries above the cutoff always count as having a time. At or below it, a stored time of day
  /// of at least DateTimeHelpers.Second does.
  /// </summary>
  public bool IsAfterNoon
  {
    get
    {
      if (this.IsBeforeCutoff)
      {
        return this.storedDate.TimeOfDay >= DateTimeHelpers.Second;
      }
      return true;
    }
  }

  /// <summary>
  /// Only entries at or below the cutoff with no stored time shift; the constructor applies the
  /// shift.
  /// </summary>
  public bool ShiftsToNoon => this.IsBeforeCutoff && !this.IsAfterNoon;

  /// <summary>
  /// Uses the absolute distance between moment and date, so past and future moments give the same
  /// text. Example: 400 days gives years ≈ 1.0952, wholeYears 1 and a remainder ≈ 34.76 days. The
  /// day part appears only when the remainder exceeds one day, the year part only from one whole
  /// year, and a duration of the remainder only when IsAfterNoon.
  /// </summary>
  public string FormatElapsed(DateTime moment)
  {
    TimeSpan span = new TimeSpan(Math.Abs(moment.Ticks - this.date.Ticks));
    double years = span.TotalDays / 365.2425;
    double wholeYears = Math.Floor(years);
    TimeSpan remainder = TimeSpan.FromDays((years - wholeYears) * 365.2425);
    string daysText;
    if (!(remainder.TotalDays > 1.0))
    {
      daysText = "";
    }
    else
    {
      DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(6, 1);
      handler.AppendFormatted(remainder.TotalDays, Strings.Lookup(""));
      handler.AppendLiteral(Strings.Lookup(""));
      daysText = handler.ToStringAndClear();
    }
    string yearsText;
    if (!(wholeYears >= 1.0))
    {
      yearsText = "";
    }
    else
    {
      DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(7, 1);
      handler.AppendFormatted(wholeYears, "0.");
      handler.AppendLiteral(Strings.Lookup(""));
      yearsText = handler.ToStringAndClear();
    }
    return yearsText + daysText + (this.IsAfterNoon ? DateTimeHelpers.FormatDuration(remainder, true, false, true, " ", Flags8.HoursMinutes, false) : "");
  }

  /// <summary>
  /// The time text is appended only when the entry counts as having a time.
  /// </summary>
  public string DisplayTitle => this.DateText + (this.IsAfterNoon ? Strings.Lookup("") + this.TimeText : "");

  [JsonPropertyName("")]
  public AppointmentType Category
  {
    get
    {
      return this.category;
    }
    set
    {
      this.category = value;
      if (this.PersistEnabled)
      {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32((int)value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(this.Id2))));
      }
    }
  }

  [JsonPropertyName("")]
  public int Level
  {
    get
    {
      return this.level;
    }
    set
    {
      this.level = value;
      if (this.PersistEnabled)
      {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(this.Id2))));
        // Fires after the database write, so handlers see the stored value; it never fires while
        // persistence is off.
        this.LevelChanged?.Invoke();
      }
    }
  }

  [JsonPropertyName("")]
  public override string Name
  {
    get
    {
      return base.Name;
    }
    // Both cached title values are cleared before the name changes, so their next read recomputes
    // from the new nameValue.
    set
    {
      this.NormalizedTitle = (this.CompareKey = null);
      base.Name = value;
    }
  }

  /// <summary>
  /// Computed lazily from nameValue and cached until Name is set again. The constructors set
  /// nameValue directly, so the cache starts empty.
  /// </summary>
  public string NormalizedTitle
  {
    get
    {
      return this.normalizedTitle ?? (this.normalizedTitle = Text2.FindCharSegment(this.nameValue, ' ', default(Weight2), false, default(IndexRange<int>)).ToString());
    }
    private set
    {
      this.normalizedTitle = value;
    }
  }

  public string CompareKey
  {
    get
    {
      return this.compareKey ?? (this.compareKey = Text2.CutAtFlagged(this.nameValue, ' ', StringComparison.Ordinal, 0, default(IndexRange<int>), "", false));
    }
    private set
    {
      this.compareKey = value;
    }
  }

  /// <summary>
  /// Reading both properties here fills both caches.
  /// </summary>
  internal (string, string) GetTitlePair()
  {
    return (NormalizedTitle, CompareKey);
  }

  [JsonPropertyName("")]
  public bool Flagged
  {
    get
    {
      return this.flagged;
    }
    set
    {
      this.flagged = value;
      if (this.PersistEnabled)
      {
        SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromBoolean(value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(this.Id2))));
      }
    }
  }

  public TimeSpan ElapsedTime => DateTimeHelpers.ElapsedSince(this.date);

  public NumerologyCalculator Detail => new NumerologyCalculator(this);

  public IconItem ZodiacSign
  {
    get
    {
      // Bounds are tested in ascending order, so each branch covers the keys above the previous
      // bound, and keys outside 101–1231 give null. Example: key 305 passes 120 and 219 and stops
      // at 320, giving SecondSign. Keys above 1222 map to TwelfthSign, like those up to 120.
      int key = DateTimeHelpers.MonthDayKey(this.DisplayDate);
      if (key < 101 || key > 1231)
      {
        return null;
      }
      if (key <= 120)
      {
        return IconItem.TwelfthSign;
      }
      if (key <= 219)
      {
        return IconItem.FirstSign;
      }
      if (key <= 320)
      {
        return IconItem.SecondSign;
      }
      if (key <= 420)
      {
        return IconItem.ThirdSign;
      }
      if (key <= 521)
      {
        return IconItem.FourthSign;
      }
      if (key <= 621)
      {
        return IconItem.FifthSign;
      }
      if (key <= 722)
      {
        return IconItem.SixthSign;
      }
      if (key <= 821)
      {
        return IconItem.SeventhSign;
      }
      if (key <= 923)
      {
        return IconItem.EighthSign;
      }
      if (key <= 1023)
      {
        return IconItem.NinthSign;
      }
      if (key <= 1122)
      {
        return IconItem.TenthSign;
      }
      if (key <= 1222)
      {
        return IconItem.EleventhSign;
      }
      return IconItem.TwelfthSign;
    }
  }

  /// <summary>
  /// Zodiac and numerology lines are added only when the matching settings are on, and each
  /// numerology line builds a new NumerologyCalculator through Detail. FullText and BulletText
  /// differ only in the prefix placed before Label4.
  /// </summary>
  public string FullText
  {
    get
    {
      string zodiacLine = "";
      string numerologyLines = "";
      if (AppSettings2.AppSettings.ShowZodiac)
      {
        zodiacLine = Strings.Lookup("") + this.ZodiacSign.Key + "\r\n";
      }
      if (AppSettings2.AppSettings.ShowNumerology)
      {
        numerologyLines = Strings.Lookup("") + this.Detail.LifePathNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.BirthNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.ExpressionNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.SoulNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.PersonalityNumber + "\r\n";
      }
      return Strings.Lookup("") + this.DisplayTitle + "\r\n" + zodiacLine + numerologyLines + StringExtensions.PrependString(this.Label4, Strings.Lookup(""));
    }
  }

  /// <summary>
  /// Same lines as FullText, but Label4 is prefixed with a bullet.
  /// </summary>
  public string BulletText
  {
    get
    {
      string zodiacLine = "";
      string numerologyLines = "";
      if (AppSettings2.AppSettings.ShowZodiac)
      {
        zodiacLine = Strings.Lookup("") + this.ZodiacSign.Key + "\r\n";
      }
      if (AppSettings2.AppSettings.ShowNumerology)
      {
        numerologyLines = Strings.Lookup("") + this.Detail.LifePathNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.BirthNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.ExpressionNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.SoulNumber + "\r\n";
        numerologyLines = numerologyLines + Strings.Lookup("") + this.Detail.PersonalityNumber + "\r\n";
      }
      return Strings.Lookup("") + this.DisplayTitle + "\r\n" + zodiacLine + numerologyLines + StringExtensions.PrependString(this.Label4, "• ");
    }
  }

  /// <summary>
  /// Matches month and day in any year and keeps at most the first three entries in the
  /// collection's enumeration order.
  /// </summary>
  internal static string JoinTitlesForDay(DateTime day)
  {
    IEnumerable<DiaryEntry> matches = Enumerable.Take(Enumerable.Where(DiaryEntry.Entries.Values, (DiaryEntry c) => c.Date.Month == day.Month && c.Date.Day == day.Day), 3);
    return CollectionExtensions2.JoinText(matches, ", ", (DiaryEntry c) => c.Name, default(IndexRange<int>), true, Strings.Lookup(""));
  }

  /// <summary>
  /// Select is lazy, so each PNG file is opened and decoded only while AddPairs enumerates it. The
  /// dictionary key is the file name parsed as an integer.
  /// </summary>
  private static void LoadThumbnails()
  {
    DiaryEntry.thumbnails.Clear();
    IEnumerable<KeyValuePair<int, Image>> source = DiaryEntry.ImageFolder.SearchFiles(NameRef.FromString($"<{Strings.Lookup("")}{Strings.Lookup("")}{FileType.png}"), null).Select((FileEntry c) =>
    {
      using FileStream stream = c.OpenRead(FileShare.Read);
      using Image loaded = Image.FromStream(stream);
      // Copying into a new Bitmap lets the stream and decoded image be disposed while the copy
      // stays usable.
      return new KeyValuePair<int, Image>(MathUtil.ParseInt(c.NameWithoutExtension, 0, 10, false), new Bitmap(loaded));
    });
    CollectionExtensions2.AddPairs(DiaryEntry.thumbnails, source, default(Quadrant));
  }

  /// <summary>
  /// Read from the static dictionary filled by LoadThumbnails, keyed by Id2; an entry without an
  /// image returns null.
  /// </summary>
  [JsonPropertyName("")]
  public Image Thumbnail
  {
    get
    {
      if (!DiaryEntry.thumbnails.TryGetValue(this.Id2, out var value))
      {
        return null;
      }
      return value;
    }
    // The old file is deleted before any save, so assigning null also removes the image from disk.
    // Exceptions from the delete or save are caught and ignored, and the dictionary is updated
    // either way.
    set
    {
      FsPath path = FsPath.JoinStringPart(DiaryEntry.ImageFolder.EntryValue, $"{this.Id2}.{Strings.Lookup("")}");
      try
      {
        FileEntry.DeleteFile(FsPath.ToRawString(path), FeatureFlags2.SilentDelete);
        value?.Save(FsPath.ToRawString(path), ImageFormat.Png);
      }
      catch
      {
      }
      if (value == null)
      {
        DiaryEntry.thumbnails.Remove(this.Id2);
      }
      else
      {
        DiaryEntry.thumbnails[this.Id2] = value;
      }
    }
  }

  /// <summary>
  /// defaultDate is the UTC date forty DateTimeHelpers.Year spans before now, at midnight plus
  /// twelve hours.
  /// </summary>
  static DiaryEntry()
  {
    DiaryEntry.Entries = new EntryCollection();
    DateTime date = (DateTime.UtcNow - DateTimeHelpers.Year * 40.0).Date;
    DiaryEntry.defaultDate = date.AddHours(12.0);
    DiaryEntry.thumbnails = new Dictionary<int, Image>();
  }
}
