/*
 * Wraps one chart or diary item of four kinds (activity, value, moment or quartet) with its time
 * range, owning diary entry and display label. Each constructor sets Kind and the fields that kind
 * reads, and builds a label from the item when none is passed. The text properties switch on Kind
 * to choose which fields to read. Caption and Label3 feed both Render, which also adds PrimaryText
 * and scope details to one report row, and ShowTip.
 */
using System;
using System.Text.Json.Serialization;

internal class MeasurementCell : ILabeledAlias, ILabeledItem, IEditionTiered, IDateSource, IComparable2<Stage2>, IEquatable2<Stage2>, IDefaultable2 {
  /// <summary>
  /// Leaves Kind at its initializer value of Value and everything else unset, so Unit is null and
  /// Record holds the default PageValue.
  /// </summary>
  internal MeasurementCell() {}

  internal MeasurementCell(Activity c, DateTimeRange e, DiaryEntry scope, string label = null) {
    Kind = Stage2.Activity;
    Source = c;
    Timestamp = e;
    Scope = scope;
    // With no label given, the activity renders its own summary for this range and entry.
    Label3 = label ?? c.RenderSummary(e, scope);
  }

  /// <summary>
  /// Builds a value cell from a cycle without requiring a page value, so Record stays at its
  /// default unless y is supplied.
  /// </summary>
  internal MeasurementCell(Cycle2 c, ByteMask e, DateTimeRange o, DiaryEntry p, PageValue? y = default, string z = null) {
    Kind = Stage2.Value;
    Unit = c;
    Format = e;
    Timestamp = o;
    Scope = p;
    if (y.HasValue) Record = y.Value;
    // An explicit label wins; otherwise the label comes from the cycle, the range start, the entry
    // and the page value's current and target values, and stays null when neither is given.
    Label3 = z ?? (y.HasValue ? TextFormatter.FormatCycleValue(c, o.Start, p, y.Value.CurrentValue, y.Value.TargetValue) : null);
  }

  internal MeasurementCell(LocalMoment moment, DateTimeRange? range = default, DiaryEntry scope = null, string label = null) {
    Kind = Stage2.Moment;
    Range = moment;
    // With no range, the cell covers only the moment's own instant.
    Timestamp = range ?? DateTimeRange.FromPoint(moment.Moment);
    Scope = scope;
    Label3 = label ?? EnumAttributes.GetGroupName<EntryCategory>(moment.Zone, null);
  }

  internal MeasurementCell(PageValue c, DateTime e, DiaryEntry scope, string label = null) {
    Kind = Stage2.Value;
    Timestamp = DateTimeRange.FromPoint(e);
    Unit = c.Page;
    Scope = scope;
    Record = c;
    // Format takes the value's TrendKind, so the text properties treat this cell's format as a
    // trend direction.
    Format = c.TrendKind;
    Label3 = label ?? c.FormattedPage;
  }

  internal MeasurementCell(Quartet quartet, DateTime e, DiaryEntry scope, string label = null) {
    Kind = Stage2.Quartet;
    Timestamp = DateTimeRange.FromPoint(e);
    Scope = scope;
    Group = quartet;
    Format = quartet.Rating;
    Label3 = label ?? TextFormatter.FormatQuartet(quartet, scope, true, true);
  }

  /// <summary>
  /// Builds a value cell from a series, with the series descriptor as the cycle and its owner as
  /// the scope.
  /// </summary>
  internal MeasurementCell(ValueSeries series, PageValue value, DateTime date) {
    Kind = Stage2.Value;
    Timestamp = DateTimeRange.FromPoint(date);
    Unit = series.Descriptor;
    Scope = series.Owner;
    Record = value;
    Format = value.TrendKind;
    // The label sets the current value against the descriptor's value one Step after the date, and
    // adds the value's unit only when ShowTrendNextToValue is on.
    Label3 = TextFormatter.FormatSeriesValue(
      series.Descriptor,
      date,
      series.Owner,
      value.CurrentValue,
      series.Descriptor.ValueAt(date + series.Step, series.Owner.Date),
      true,
      AppSettings2.AppSettings.ShowTrendNextToValue ? value.Unit : null
    );
  }

  [JsonPropertyName("")]
  public Stage2 Kind { get; set; } = Stage2.Value;

  internal DateTimeRange Timestamp { get; set; }

  /// <summary>
  /// The cell's date is the start of its range, including for ranges built from a single point.
  /// </summary>
  internal DateTime Date => Timestamp.Start;

  DateTime IDateSource.Date => Date;

  internal PageValue Record { get; set; }

  internal Quartet Group { get; set; }

  internal Cycle2 Unit { get; set; }

  [JsonPropertyName("")]
  public ByteMask Format { get; set; }

  internal LocalMoment Range { get; set; }

  internal Activity Source { get; set; }

  internal DiaryEntry Scope { get; set; }

  /// <summary>
  /// Profile, Cycle and Stage are read-only aliases of Scope, Unit and Kind.
  /// </summary>
  internal DiaryEntry Profile => Scope;

  internal Cycle2 Cycle => Unit;

  internal Stage2 Stage => Kind;

  [JsonPropertyName("")]
  public string Label3 { get; set; }

  /// <summary>
  /// Both label interfaces read the same Label3, so changing it changes both.
  /// </summary>
  string ILabeledItem.Label => Label3;

  string ILabeledAlias.LabelAlias => Label3;

  /// <summary>
  /// True only for a value whose format is a combined flag, a moment in the Highlight zone, a
  /// customised activity (a missing Source counts as not customised) or a low quartet.
  /// </summary>
  public bool HasDetails =>
    (Kind == Stage2.Value && MarketFormatting.IsCombinedFlag(Format)) ||
    (Kind == Stage2.Moment && Range.Zone == EntryCategory.Highlight) ||
    (Kind == Stage2.Activity && (Source?.IsCustomised ?? false)) ||
    (Kind == Stage2.Quartet && Group.IsLow)
  ;

  public string PrimaryText {
    get {
      switch (Kind) {
        case Stage2.Value:
          // A page value with a nonzero Direction2 is described by its trend; with zero it falls
          // back to the format group text.
          if (Record.HasPage) return Record.Direction2 != 0 ? TrendText(Record.TrendKind) : GroupText(Format);
          // Without a page, a value cell has primary text only if a cycle is set.
          return Unit != null ? GroupText(Format) : null;
        case Stage2.Activity:
          // Source is read without a null check here, so an Activity cell needs a Source.
          return Source.IsCustomised ? Strings.Lookup("") : Strings.Lookup("");
        case Stage2.Moment:
          return Strings.Lookup("");
        case Stage2.Quartet:
          return Group.HeaderText;
        default:
          return null;
      }
    }
  }

  /// <summary>
  /// Quartets use their group summary; every other kind reuses DetailText.
  /// </summary>
  public string Caption => Kind == Stage2.Quartet ? Group.Summary : DetailText;

  public string DetailText {
    get {
      switch (Kind) {
        case Stage2.Value:
          if (Record.HasPage) {
            // A nonzero Direction2 takes precedence over the format, as in PrimaryText.
            if (Record.Direction2 != 0) return Record.Label5;
            // Only the four single directions add a suffix to the page name; any other format
            // shows the record's own label.
            switch (Format) {
              case ByteMask.North:
                return Record.Page.Name + Strings.Lookup("");
              case ByteMask.East:
                return Record.Page.Name + Strings.Lookup("");
              case ByteMask.South:
                return Record.Page.Name + Strings.Lookup("");
              case ByteMask.West:
                return Record.Page.Name + Strings.Lookup("");
              default:
                return Record.Label5;
            }
          }
          // A value with neither a page nor a cycle has no detail text.
          if (Unit == null) return null;
          // Only the three-bit fans, such as NorthEast|East|SouthEast, name the cycle; any other
          // mask returns an empty string rather than null.
          switch (Format) {
            case ByteMask.NorthEast | ByteMask.East | ByteMask.SouthEast:
              return Unit.Name + Strings.Lookup("");
            case ByteMask.SouthWest | ByteMask.West | ByteMask.NorthWest:
              return Unit.Name + Strings.Lookup("");
            case ByteMask.NorthWest | ByteMask.North | ByteMask.NorthEast:
              return Unit.Name + Strings.Lookup("");
            case ByteMask.SouthEast | ByteMask.South | ByteMask.SouthWest:
              return Unit.Name + Strings.Lookup("");
            default:
              return "";
          }
        case Stage2.Activity:
          return Source.FullTitle;
        case Stage2.Moment:
          return Range.ZoneName;
        case Stage2.Quartet:
          return Group.DetailText;
        default:
          return null;
      }
    }
  }

  /// <summary>
  /// Maps each of the eight single directions to its own text; a combined mask gives null.
  /// </summary>
  private static string TrendText(ByteMask trend) =>
    trend switch {
      ByteMask.North => Strings.Lookup(""),
      ByteMask.NorthEast => Strings.Lookup(""),
      ByteMask.East => Strings.Lookup(""),
      ByteMask.SouthEast => Strings.Lookup(""),
      ByteMask.South => Strings.Lookup(""),
      ByteMask.SouthWest => Strings.Lookup(""),
      ByteMask.West => Strings.Lookup(""),
      ByteMask.NorthWest => Strings.Lookup(""),
      _ => null
    }
  ;

  /// <summary>
  /// Recognises the same four three-bit fans as DetailText; every other mask, single directions
  /// included, gives an empty string.
  /// </summary>
  private static string GroupText(ByteMask format) {
    switch (format) {
      case ByteMask.NorthEast | ByteMask.East | ByteMask.SouthEast:
        return Strings.Lookup("");
      case ByteMask.SouthWest | ByteMask.West | ByteMask.NorthWest:
        return Strings.Lookup("");
      case ByteMask.NorthWest | ByteMask.North | ByteMask.NorthEast:
        return Strings.Lookup("");
      case ByteMask.SouthEast | ByteMask.South | ByteMask.SouthWest:
        return Strings.Lookup("");
      default:
        return "";
    }
  }

  internal void Render(ReportBuilder builder) {
    string caption = Caption;
    // Cells without a caption add no row at all.
    if (StringExtensions.IsBlank(caption)) return;
    string label = StringExtensions.NullIfEmpty(Label3);
    DateTime start = Timestamp.Start;
    // An empty range passes no end, so the row carries only its start.
    DateTime? end = Timestamp.IsEmpty ? null : Timestamp.End;
    string primary = PrimaryText;
    string id = null, name = null;
    // The id is a looked-up prefix followed by the entry's Id2; without a scope both id and name
    // stay null.
    if (Scope != null) {
      id = $"{Strings.Lookup("")}{Scope.Id2}";
      name = Scope.Name;
    }

    builder.AddRow(caption, label, start, end, id, name, primary);
  }

  /// <summary>Shows the cell's tip at a screen point: a value with its page as a value tip, anything else with its caption and label (a moment with its icon).</summary>
  internal void ShowTip(ChartHost2<int> position, LocaleEntry valueFormat) {
    if (Kind == Stage2.Value && Record.HasPage) {
      // Value tips take the range start as their date, and the return keeps the plain tip from
      // also showing.
      TipsHost.ShowValueTip(Record, Date, Scope, position, valueFormat, Slot.Tip, FlagSet.TipIcon, false, false);
      return;
    }
    // Only moments get an icon, looked up from the moment's slot; the chart position is converted
    // to a point first.
    TipsHost.ShowTip(Caption, Label3, null, Kind == Stage2.Moment ? BitmapLoader.GetBitmap(Range.Slot, FlagSet.TipIcon) : null, PointConverter.ToPoint(position), default(bool?), default(RgbColor?), true);
  }
}
