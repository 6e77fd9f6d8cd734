/*
 * Builds read-only Avalonia property descriptors on first request and keeps each one in its own
 * static field, filled with ??= and no lock. Make wraps a typed getter: it casts the binding
 * target to the owner type, runs the getter and passes a null setter. The descriptors lead from
 * the page to its DiaryEntry (RecordInfo) and its selected day (StatusInfo). From the entry they
 * lead on to its IconItem and NumerologyCalculator, whose properties the later methods read.
 */
using System;
using Avalonia.Data.Core;

/// <summary>
/// The properties ItemListView binds to (its compiled bindings' steps), each made once. The list's data context is the
/// profile's chart page (ChartPageHost: DateRangeChart over ImageItem); "Record" is its profile (DiaryEntry), "Status" the
/// selected day (LocalMoment), "RecordTag" the profile's sign and "RecordMetrics" its numerology. Which page property
/// each cell of the list shows is inferred from the cells' layout (names, icons, tips, formats).
/// </summary>
internal static class PropertyInfoCache
{
    /// <summary>
    /// Field names need not match the property they hold: width holds LifePathNumber, owner holds
    /// VisibleRange and status holds DayKey.
    /// </summary>
    private static IPropertyInfo record, recordName, recordCode, recordKey, recordLabel, thumbnail, preview, summary,
        recordTag, tagText, notes, recordMetrics, width, height, depth, createdAt, owner, category, code, description,
        icon, region, status, remark, alias, nickname, rank, score;

    /// <summary>
    /// A target that is not a TOwner fails the cast with an InvalidCastException. The last argument
    /// makes TValue the reported property type.
    /// </summary>
    private static IPropertyInfo Make<TOwner, TValue>(string name, Func<TOwner, TValue> get)
        => new ClrPropertyInfo(name, target => get((TOwner)target), null, typeof(TValue));

    // The chart page of the profile.
    internal static IPropertyInfo RecordInfo() => record ??= Make<ImageItem, DiaryEntry>(nameof(ImageItem.Item), page => page.Item);

    /// <summary>
    /// Thumbnail and Preview are separate bitmap properties, and each gets its own descriptor.
    /// </summary>
    internal static IPropertyInfo ThumbnailInfo() => thumbnail ??= Make<ImageItem, Avalonia.Media.Imaging.Bitmap>(nameof(ImageItem.Thumbnail), page => page.Thumbnail);

    internal static IPropertyInfo PreviewInfo() => preview ??= Make<ImageItem, Avalonia.Media.Imaging.Bitmap>(nameof(ImageItem.Preview), page => page.Preview);

    internal static IPropertyInfo SummaryInfo() => summary ??= Make<ImageItem, string>(nameof(ImageItem.Title), page => page.Title);

    internal static IPropertyInfo NotesInfo() => notes ??= Make<ImageItem, string>(nameof(ImageItem.DisplayName), page => page.DisplayName);

    /// <summary>
    /// CreatedAtInfo reads SelectedDateLocal, which is typed DateTime.
    /// </summary>
    internal static IPropertyInfo CreatedAtInfo() => createdAt ??= Make<DateRangeChart, DateTime>(nameof(DateRangeChart.SelectedDateLocal), page => page.SelectedDateLocal);

    /// <summary>
    /// Typed DateTimeRange: the chart's visible span.
    /// </summary>
    internal static IPropertyInfo OwnerInfo() => owner ??= Make<DateRangeChart, DateTimeRange>(nameof(DateRangeChart.VisibleRange), page => page.VisibleRange);

    internal static IPropertyInfo CodeInfo() => code ??= Make<DateRangeChart, string>(nameof(DateRangeChart.StartLabel), page => page.StartLabel);

    internal static IPropertyInfo DescriptionInfo() => description ??= Make<DateRangeChart, string>(nameof(DateRangeChart.EndLabel), page => page.EndLabel);

    /// <summary>
    /// CategoryInfo and NicknameInfo both read DisplayRange but cache two separate descriptor
    /// objects.
    /// </summary>
    internal static IPropertyInfo CategoryInfo() => category ??= Make<DateRangeChart, string>(nameof(DateRangeChart.DisplayRange), page => page.DisplayRange);

    internal static IPropertyInfo NicknameInfo() => nickname ??= Make<DateRangeChart, string>(nameof(DateRangeChart.DisplayRange), page => page.DisplayRange);

    internal static IPropertyInfo IconInfo() => icon ??= Make<DateRangeChart, Avalonia.Media.Imaging.Bitmap>(nameof(DateRangeChart.DayIcon), page => page.DayIcon);

    internal static IPropertyInfo RegionInfo() => region ??= Make<DateRangeChart, string>(nameof(DateRangeChart.TooltipText), page => page.TooltipText);

    /// <summary>
    /// Yields the LocalMoment whose ZoneName and OffsetText RemarkInfo and AliasInfo read.
    /// </summary>
    internal static IPropertyInfo StatusInfo() => status ??= Make<DateRangeChart, LocalMoment>(nameof(DateRangeChart.DayKey), page => page.DayKey);

    /// <summary>
    /// StartIndex and EndIndex are ints, so they are boxed when the getter returns them.
    /// </summary>
    internal static IPropertyInfo RankInfo() => rank ??= Make<DateRangeChart, int>(nameof(DateRangeChart.StartIndex), page => page.StartIndex);

    internal static IPropertyInfo ScoreInfo() => score ??= Make<DateRangeChart, int>(nameof(DateRangeChart.EndIndex), page => page.EndIndex);

    // The profile.
    internal static IPropertyInfo RecordNameInfo() => recordName ??= Make<DiaryEntry, string>(nameof(DiaryEntry.Name), entry => entry.Name);

    /// <summary>
    /// RecordCodeInfo reads FullText, and RecordKeyInfo reads DisplayTitle.
    /// </summary>
    internal static IPropertyInfo RecordCodeInfo() => recordCode ??= Make<DiaryEntry, string>(nameof(DiaryEntry.FullText), entry => entry.FullText);

    internal static IPropertyInfo RecordKeyInfo() => recordKey ??= Make<DiaryEntry, string>(nameof(DiaryEntry.DisplayTitle), entry => entry.DisplayTitle);

    /// <summary>
    /// Turns the Category enum into display text through EnumAttributes.GetDisplayName, so the
    /// descriptor reports string rather than the enum type.
    /// </summary>
    internal static IPropertyInfo RecordLabelInfo() => recordLabel ??= Make<DiaryEntry, string>(nameof(DiaryEntry.Category), entry => EnumAttributes.GetDisplayName(entry.Category, null));

    /// <summary>
    /// Its IconItem is the object TagTextInfo reads Name from.
    /// </summary>
    internal static IPropertyInfo RecordTagInfo() => recordTag ??= Make<DiaryEntry, IconItem>(nameof(DiaryEntry.ZodiacSign), entry => entry.ZodiacSign);

    /// <summary>
    /// Its NumerologyCalculator feeds WidthInfo, HeightInfo and DepthInfo.
    /// </summary>
    internal static IPropertyInfo RecordMetricsInfo() => recordMetrics ??= Make<DiaryEntry, NumerologyCalculator>(nameof(DiaryEntry.Detail), entry => entry.Detail);

    // The profile's sign and numerology.
    internal static IPropertyInfo TagTextInfo() => tagText ??= Make<IconItem, string>(nameof(IconItem.Name), sign => sign.Name);

    /// <summary>
    /// Width, height and depth here are the life path, expression and soul numbers.
    /// </summary>
    internal static IPropertyInfo WidthInfo() => width ??= Make<NumerologyCalculator, int>(nameof(NumerologyCalculator.LifePathNumber), numbers => numbers.LifePathNumber);

    internal static IPropertyInfo HeightInfo() => height ??= Make<NumerologyCalculator, int>(nameof(NumerologyCalculator.ExpressionNumber), numbers => numbers.ExpressionNumber);

    internal static IPropertyInfo DepthInfo() => depth ??= Make<NumerologyCalculator, int>(nameof(NumerologyCalculator.SoulNumber), numbers => numbers.SoulNumber);

    // The selected day.
    internal static IPropertyInfo RemarkInfo() => remark ??= Make<LocalMoment, string>(nameof(LocalMoment.ZoneName), day => day.ZoneName);

    internal static IPropertyInfo AliasInfo() => alias ??= Make<LocalMoment, string>(nameof(LocalMoment.OffsetText), day => day.OffsetText);
}
