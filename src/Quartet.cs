using System.Collections;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

/// <summary>
/// A group of two to four values.
/// </summary>
public struct Quartet : IEquatableValue<double>, ICountable, IComposable, IReadOnlyList<PageValue>, IDefaultable2, ILabeledItem, IEditionTiered, IValidatable3, IDisplayable2<string>, ICacheable, IEquatable<Quartet>
{
    private readonly PageValue first;
    private readonly PageValue second;
    /// <summary>
    /// Creates a group from two mandatory and two optional values.
    /// </summary>
    public Quartet(PageValue first, PageValue second, PageValue third = default, PageValue fourth = default)
    {
        First = first;
        Second = second;
        Third = third;
        Fourth = fourth;
    }
    /// <summary>
    /// The first value.
    /// </summary>
    [JsonPropertyName("")]
    public PageValue First { init => first = value; get => first; }
    /// <summary>
    /// The second value.
    /// </summary>
    [JsonPropertyName("")]
    public PageValue Second { init => second = value; get => second; }
    /// <summary>
    /// The first of the two optional values.
    /// </summary>
    [JsonPropertyName("")]
    public PageValue Third { init => third = value; get => third; }
    private readonly PageValue third;
    /// <summary>
    /// The second of the two optional values.
    /// </summary>
    [JsonPropertyName("")]
    public PageValue Fourth { init => fourth = value; get => fourth; }
    private readonly PageValue fourth;
    /// <summary>
    /// The number of values, from 2 to 4.
    /// </summary>
    public int Count
    {
        get
        {
            if (Third.HasPage)
                if (Fourth.HasPage)
                    return 4;
                else
                    return 3;
            else
                return 2;
        }
    }
    /// <summary>
    /// Check if this group has the two main values.
    /// </summary>
    public bool HasLeadingPair => First.HasPage && Second.HasPage;
    /// <summary>
    /// The average of all the values.
    /// </summary>
    public double Average => (First.CurrentValue + Second.CurrentValue + Third.CurrentValue + Fourth.CurrentValue) / Count;
    /// <summary>
    /// Returns the UI string of the <see cref="Average"/>.
    /// </summary>
    public string FormattedAverage => TextFormatter.FormatNumber(Average, AppSettings2.AppSettings.Decimals, AverageLabel, false, false);
    /// <summary>
    /// Returns the UI string of the <see cref="Average"/> symbol.
    /// </summary>
    public string AverageLabel
    {
        get
        {
            KeyGlyph sign = CommonSign;
            if (sign != KeyGlyph.None)
                return MarketFormatting.GetFlagSymbol(ClassifyRating(Average, sign));
            else
                return MarketFormatting.GetChangeSymbol(Average);
        }
    }
    /// <summary>
    /// The direction shared by all values, or <see cref="KeyGlyph.None"/> when they differ.
    /// </summary>
    public KeyGlyph CommonSign
    {
        get
        {
            if (First.Direction2 != Second.Direction2)
                return KeyGlyph.None;
            if (!Third.HasPage)
                return First.Direction2;
            if (First.Direction2 != Third.Direction2)
                return KeyGlyph.None;
            if (!Fourth.HasPage)
                return First.Direction2;
            if (First.Direction2 != Fourth.Direction2)
                return KeyGlyph.None;

            return First.Direction2;
        }
    }
    /// <summary>
    /// Checks if the average is at most 5.
    /// </summary>
    public bool IsLow => Average <= 5;
    /// <summary>
    /// The rating of this group.
    /// </summary>
    public ByteMask Rating => ClassifyRating(Average, CommonSign);

    internal ByteMask ExportMask => Rating;
    /// <summary>
    /// Classifies an average and a common sign into a <see cref="ByteMask"/> rating.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static ByteMask ClassifyRating(double average, KeyGlyph sign)
    {
        if (average <= 100)
        {
            if (average >= 95)
                return ByteMask.Ceiling;
            if (!(average >= -100))
                return FallingOf(sign);
            if (average <= -95)
                return ByteMask.Floor;
            if (average > 5)
                return RisingOf(sign);
            if (average < -5)
                return FallingOf(sign);
            return FlatOf(sign);
        }
        return average > 5 ? RisingOf(sign) : FlatOf(sign);

        static ByteMask RisingOf(KeyGlyph sign) => sign switch
        {
            KeyGlyph.Negative => ByteMask.RisingNegative,
            KeyGlyph.Positive => ByteMask.RisingPositive,
            _ => ByteMask.Rising,
        };

        static ByteMask FallingOf(KeyGlyph sign) => sign switch
        {
            KeyGlyph.Negative => ByteMask.FallingNegative,
            KeyGlyph.Positive => ByteMask.FallingPositive,
            _ => ByteMask.Falling,
        };

        static ByteMask FlatOf(KeyGlyph sign) => sign switch
        {
            KeyGlyph.Negative => ByteMask.FlatNegative,
            KeyGlyph.Positive => ByteMask.FlatPositive,
            _ => ByteMask.Flat,
        };
    }
    /// <summary>
    /// Checks that the rating has no rising or falling flags.
    /// </summary>
    public bool IsUnflagged => (ClassifyRating(Average, CommonSign) & (ByteMask.Rising | ByteMask.Falling)) == 0;
    /// <summary>
    /// The UI string version of this group.
    /// </summary>
    public string Summary => HeaderText + ": " + (IsUnflagged ? JoinValues() : DetailText);
    /// <summary>
    /// The UI string version of this group, including the average.
    /// </summary>
    public string DetailText => FormatDetail();
    public string FormatDetail(int width = 4, bool showSign = true) => FormatAverage(null, showSign) + " (" + JoinValues(", ", width, showSign ? null : false) + ")";
    /// <summary>
    /// The UI string version of this group, including the flags.
    /// </summary>
    public string FormatDetailed(int width = 4, bool showSign = true, int? decimals = null)
    {
        KeyGlyph sign = CommonSign;
        ByteMask rating = ClassifyRating(Average, sign);
        bool flat = (rating & (ByteMask.Flat | ByteMask.Ceiling | ByteMask.Floor)) != 0;
        return $"{StringExtensions.Repeat(MarketFormatting.GetFlagSignSymbol(rating), Count)}{(flat ? "" : TextFormatter.FormatNumber(Average, decimals ?? AppSettings2.AppSettings.Decimals, !showSign || sign == KeyGlyph.None ? null : MarketFormatting.GetFlagSymbol(rating), false, true))} ({JoinValues(", ", width, showSign ? null : false)})";
    }
    /// <summary>
    /// The UI string of the average, or of the flags when the rating is flat or at a limit.
    /// </summary>
    public string FormatAverage(int? decimals = null, bool showSign = true)
    {
        KeyGlyph sign = CommonSign;
        ByteMask rating = ClassifyRating(Average, sign);

        if ((rating & (ByteMask.Flat | ByteMask.Ceiling | ByteMask.Floor)) == 0)
            return TextFormatter.FormatNumber(Average, decimals ?? AppSettings2.AppSettings.Decimals, !showSign || sign == KeyGlyph.None ? null : MarketFormatting.GetFlagSymbol(ClassifyRating(Average, sign)), false, true);
        else
            return StringExtensions.Repeat(MarketFormatting.GetFlagSymbol(rating), Count);
    }
    /// <summary>
    /// Joins the names of the values of this group.
    /// </summary>
    public string JoinValues(string separator = ", ", int width = 4, bool? showFormat = null, bool markCount = false)
    {
        if (!HasLeadingPair)
            return "";

        ByteMask rating = ClassifyRating(Average, CommonSign);
        bool unflagged = (rating & (ByteMask.Rising | ByteMask.Falling)) == 0;
        bool showFormats = showFormat.GetValueOrDefault(true) && (!unflagged || rating == ByteMask.Flat);

        Span<char> buffer = stackalloc char[100];
        int count = Count;

        SpanWriter writer = new(buffer);
        try
        {
            writer.Append(StringExtensions.Left(First.Page.Name, width, "")); if (showFormats) writer.Append(First.Format);
            writer.Append(separator); if (markCount && count == 2) writer.Append(Strings.Lookup("⁙"));
            writer.Append(StringExtensions.Left(Second.Page.Name, width, "")); if (showFormats) writer.Append(Second.Format);
            if (Third.HasPage)
            {
                writer.Append(separator); if (markCount && count == 3) writer.Append(Strings.Lookup("⁙"));
                writer.Append(StringExtensions.Left(Third.Page.Name, width, "")); if (showFormats) writer.Append(Third.Format);
            }
            if (Fourth.HasPage)
            {
                writer.Append(separator); if (markCount) writer.Append(Strings.Lookup("⁙"));
                writer.Append(StringExtensions.Left(Fourth.Page.Name, width, "")); if (showFormats) writer.Append(Fourth.Format);
            }

            return writer.ToString();
        }
        finally
        {
            writer.Dispose();
        }
    }
    /// <summary>
    /// The UI symbol for the number of values in this group.
    /// </summary>
    public string CountLabel => Count switch
    {
        2 => Strings.Lookup("⁙"),
        3 => Strings.Lookup("⁝"),
        4 => Strings.Lookup("⁞"),
        _ => "",
    };
    /// <summary>
    /// The UI symbol for the rating of this group.
    /// </summary>
    public string RatingLabel => Rating switch
    {
        ByteMask.Ceiling => Strings.Lookup("!"),
        ByteMask.Floor => Strings.Lookup("!"),
        ByteMask.RisingPositive or ByteMask.RisingNegative or ByteMask.Rising => Strings.Lookup("⁘"),
        ByteMask.FallingNegative or ByteMask.FallingPositive or ByteMask.Falling => Strings.Lookup("⁖"),
        ByteMask.FlatPositive => Strings.Lookup("∅"),
        ByteMask.FlatNegative => Strings.Lookup("∅"),
        ByteMask.Flat => Strings.Lookup("⁘"),
        _ => "",
    };
    /// <summary>
    /// The UI semantic string for the rating of this group.
    /// </summary>
    public string RatingDescription => Rating switch
    {
        ByteMask.Ceiling => Strings.Lookup("error"),
        ByteMask.Floor => Strings.Lookup("error"),
        ByteMask.RisingPositive or ByteMask.RisingNegative or ByteMask.Rising => Strings.Lookup("warning"),
        ByteMask.FallingNegative or ByteMask.FallingPositive or ByteMask.Falling => Strings.Lookup("neutral"),
        ByteMask.FlatPositive => Strings.Lookup("error"),
        ByteMask.FlatNegative => Strings.Lookup("error"),
        ByteMask.Flat => Strings.Lookup("dim"),
        _ => "",
    };
    /// <summary>
    /// The index of the rating of this group, used for sorting.
    /// </summary>
    public int RatingOrder => Rating switch
    {
        ByteMask.Ceiling => 3,
        ByteMask.Floor => 4,
        ByteMask.RisingPositive or ByteMask.RisingNegative or ByteMask.Rising => 5,
        ByteMask.FallingNegative or ByteMask.FallingPositive or ByteMask.Falling => 6,
        ByteMask.FlatPositive => 0,
        ByteMask.FlatNegative => 1,
        ByteMask.Flat => 2,
        _ => 1000,
    };
    /// <summary>
    /// The rating of this group, with the rising and falling variants merged.
    /// </summary>
    public ByteMask NormalizedRating
    {
        get
        {
            ByteMask rating = Rating;
            return rating switch
            {
                ByteMask.RisingPositive or ByteMask.RisingNegative or ByteMask.Rising => ByteMask.Rising,
                ByteMask.FallingNegative or ByteMask.FallingPositive or ByteMask.Falling => ByteMask.Falling,
                _ => rating,
            };
        }
    }
    /// <summary>
    /// The UI header of this group.
    /// </summary>
    public string HeaderText => CountLabel + " " + RatingLabel;
    /// <summary>
    /// A debug representation of this group.
    /// </summary>
    public string DebugDump => TextFormatter.Dump(this, null, true, true);
    /// <summary>
    /// The values in this group.
    /// </summary>
    /// <exception cref="IndexOutOfRangeException"></exception>
    public PageValue this[int index] => index switch
    {
        0 => First,
        1 => Second,
        2 => Third,
        3 => Fourth,
        _ => throw new IndexOutOfRangeException(),
    };
    /// <summary>
    /// The pages of the values in this group.
    /// </summary>
    public IEnumerable<Cycle2> Pairs
    {
        get
        {
            if (!HasLeadingPair)
                yield break;
            yield return First.Page;
            yield return Second.Page;
            if (Third.HasPage)
                yield return Third.Page;
            if (Fourth.HasPage)
                yield return Fourth.Page;
        }
    }
    /// <summary>
    /// Gives all the values in this group.
    /// </summary>
    public IEnumerator<PageValue> GetEnumerator()
    {
        yield return First;
        yield return Second;
        if (Third.HasPage)
            yield return Third;
        if (Fourth.HasPage)
            yield return Fourth;
    }
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    public override string ToString() => Summary;

    string ILabeledItem.Label => Summary;

    public static bool IsNotEqual(Quartet left, Quartet right) => !IsEqual(left, right);
    public static bool IsEqual(Quartet left, Quartet right) => left.Equals(right);
    public override int GetHashCode()
    {
        int hashCode = EqualityComparer<PageValue>.Default.GetHashCode(first);
        hashCode = hashCode * -1521134295 + EqualityComparer<PageValue>.Default.GetHashCode(second);
        hashCode = hashCode * -1521134295 + EqualityComparer<PageValue>.Default.GetHashCode(third);
        hashCode = hashCode * -1521134295 + EqualityComparer<PageValue>.Default.GetHashCode(fourth);
        return hashCode;
    }
    public override bool Equals(object? obj) => obj is Quartet other && Equals(other);
    public bool Equals(Quartet other) =>
        EqualityComparer<PageValue>.Default.Equals(first, other.first) &&
        EqualityComparer<PageValue>.Default.Equals(second, other.second) &&
        EqualityComparer<PageValue>.Default.Equals(third, other.third) &&
        EqualityComparer<PageValue>.Default.Equals(fourth, other.fourth);
}
