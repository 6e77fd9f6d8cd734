/*
 * Holds one page's reading as three numbers (previous, current and target) and derives everything
 * else from them. It works out a direction from target against current, a trend kind from all
 * three numbers, and text, symbols and a colour through TextFormatter and MarketFormatting. Fields
 * are readonly and set only by the constructors. Equality covers all three numbers and the page's
 * Id2, while hashing and ValueComparer use less. Every IConvertible member forwards to
 * CurrentValue.
 */
using System;

public struct PageValue : IEquatableValue<double>, ILabeledItem, IEditionTiered, IEquatable<PageValue>, IModelCollection<double>, IValueHolder2<double>, IHasThird<double>, ICursor<double>, IDirectional, IConvertible, ICacheable, IDefaultable2
{
    private readonly Cycle2 page;
    private readonly double previous;
    private readonly double current;
    private readonly double target;

    /// <summary>
    /// Orders by CurrentValue alone, so values from different pages, or with different targets,
    /// sort as ties when their current values match.
    /// </summary>
    internal static readonly DelegateComparer<PageValue> ValueComparer = new DelegateComparer<PageValue>((a, b) => a.CurrentValue.CompareTo(b.CurrentValue));

    /// <summary>
    /// All three numbers are equal, so Direction2 is None and TrendKind takes its magnitude-only
    /// branch.
    /// </summary>
    public PageValue(Cycle2 page, double value)
    {
        this.page = page;
        current = target = previous = value;
    }

    public PageValue(Cycle2 page, double current, double target, double previous)
    {
        this.page = page;
        this.current = current;
        this.target = target;
        this.previous = previous;
    }

    internal Cycle2 Page => page;

    public bool HasPage => Page != null;

    public double PreviousValue => previous;

    public double CurrentValue => current;

    double ICursor<double>.Current => CurrentValue;

    bool ICursor<double>.HasCurrent => true;

    public double TargetValue => target;

    internal Triple<double> Range => new Triple<double>(PreviousValue, CurrentValue, TargetValue);

    public string Label5 => (HasPage ? Page.Name + ": " : "") + Trend;

    string ILabeledItem.Label => Label5;

    /// <summary>
    /// Only the Neutral, Peak, Reversal and Trough kinds have their own text; Rising, Declining,
    /// Falling and Recovering fall through to FormattedValue.
    /// </summary>
    public string Trend
    {
        get
        {
            switch (TrendKind)
            {
                case ByteMask.Neutral:
                    return Strings.Lookup("");
                case ByteMask.Peak:
                    return Strings.Lookup("");
                case ByteMask.Reversal:
                    return Strings.Lookup("");
                case ByteMask.Trough:
                    return Strings.Lookup("");
                default:
                    return FormattedValue;
            }
        }
    }

    public string DisplayLabel => HasPage ? Label5 : "";

    public string FormattedPage => TextFormatter.FormatPage(Page, CurrentValue);

    /// <summary>
    /// Uses the configured decimal places, while PlainText formats the same value with 0 places.
    /// </summary>
    public string FormattedValue => TextFormatter.FormatValue(CurrentValue, AppSettings2.AppSettings.DecimalPlaces, Unit, false, false);

    /// <summary>
    /// A moving value gets a symbol chosen by its trend kind, and a steady one gets a symbol chosen
    /// by the sign of its current value.
    /// </summary>
    public string Unit => Direction2 != KeyGlyph.None ? MarketFormatting.GetFlagSymbol(TrendKind) : MarketFormatting.GetChangeSymbol(CurrentValue);

    public string Format => MarketFormatting.GetDirectionArrow(CurrentValue, Direction2);

    public string PlainText => TextFormatter.FormatValue(CurrentValue, 0, Unit, false, false);

    /// <summary>
    /// Compares target with current: current 40 and target 55 give Up. If either value is NaN, both
    /// comparisons are false and the result is None.
    /// </summary>
    internal KeyGlyph Direction2
    {
        get
        {
            if (TargetValue > CurrentValue)
            {
                return KeyGlyph.Up;
            }
            if (TargetValue < CurrentValue)
            {
                return KeyGlyph.Down;
            }
            return KeyGlyph.None;
        }
    }

    KeyGlyph IDirectional.Direction => Direction2;

    /// <summary>A value with a trend is exported only when the chosen phases hold its trend.</summary>
    internal bool IsRestricted => Direction2 != KeyGlyph.None;

    internal ByteMask ExportMask => TrendKind;

    internal ByteMask TrendKind
    {
        get
        {
            // Steady values are classed by size alone: 0 and anything within 5 of zero is Neutral,
            // and a magnitude of 95 or more is Peak or Trough by sign. For example, 50 is Rising
            // and -97 is Trough.
            if (Direction2 == KeyGlyph.None)
            {
                double value = CurrentValue;
                if (value == 0d)
                {
                    return ByteMask.Neutral;
                }
                if (value < 0d)
                {
                    return double.Abs(CurrentValue) <= 5d ? ByteMask.Neutral : double.Abs(CurrentValue) >= 95d ? ByteMask.Trough : ByteMask.Declining;
                }
                return double.Abs(CurrentValue) <= 5d ? ByteMask.Neutral : double.Abs(CurrentValue) >= 95d ? ByteMask.Peak : ByteMask.Rising;
            }
            double before = PreviousValue;
            double now = CurrentValue;
            double goal = TargetValue;
            // A target on the opposite side of zero from the previous value decides first:
            // negative to positive is Neutral and positive to negative is Reversal.
            if (before < 0d && goal > 0d)
            {
                return ByteMask.Neutral;
            }
            if (before > 0d && goal < 0d)
            {
                return ByteMask.Reversal;
            }
            // Worked case: previous 10, current 20 and target 15 give direction Down. 20 is
            // neither below 15 nor below 10, so the result is Peak.
            if (now > 0d)
            {
                return CurrentValue < TargetValue ? ByteMask.Rising : CurrentValue < PreviousValue ? ByteMask.Falling : ByteMask.Peak;
            }
            // Worked case: previous -10, current -20 and target -5 give direction Up. -20 is below
            // both the target and the previous value, so the result is Trough.
            return CurrentValue < TargetValue ? (CurrentValue < PreviousValue ? ByteMask.Trough : ByteMask.Recovering) : (CurrentValue < PreviousValue ? ByteMask.Declining : ByteMask.Trough);
        }
    }

    /// <summary>
    /// Reads Page.Color, so this throws NullReferenceException for a value without a page.
    /// </summary>
    public ColorValue Bucket => MarketFormatting.CreateArrowShape(CurrentValue, Page.Color);

    /// <summary>
    /// Two page-less values with the same numbers are equal, because both null Id2 lookups compare
    /// equal. A page-less value never equals one that has a page.
    /// </summary>
    public bool Equals(PageValue other) => CurrentValue == other.CurrentValue && TargetValue == other.TargetValue && PreviousValue == other.PreviousValue && Page?.Id2 == other.Page?.Id2;

    /// <summary>
    /// Combines only CurrentValue and the page's Id2, which equal values always share, so the hash
    /// stays consistent with Equals.
    /// </summary>
    public override int GetHashCode() => CurrentValue.GetHashCode() ^ (Page?.Id2 ?? 0);

    public override bool Equals(object obj) => obj is PageValue other && Equals(other);

    public override string ToString() => PlainText;

    public static bool AreEqual(PageValue left, PageValue right) => left.Equals(right);

    public static bool AreNotEqual(PageValue left, PageValue right) => !left.Equals(right);

    /// <summary>
    /// Each conversion follows double's own rules. For example, ToInt32 on 2.5 rounds to the even
    /// 2.
    /// </summary>
    public TypeCode GetTypeCode() => CurrentValue.GetTypeCode();

    public bool ToBoolean(IFormatProvider provider) => ((IConvertible)CurrentValue).ToBoolean(provider);

    public byte ToByte(IFormatProvider provider) => ((IConvertible)CurrentValue).ToByte(provider);

    public char ToChar(IFormatProvider provider) => ((IConvertible)CurrentValue).ToChar(provider);

    public DateTime ToDateTime(IFormatProvider provider) => ((IConvertible)CurrentValue).ToDateTime(provider);

    public decimal ToDecimal(IFormatProvider provider) => ((IConvertible)CurrentValue).ToDecimal(provider);

    public double ToDouble(IFormatProvider provider) => ((IConvertible)CurrentValue).ToDouble(provider);

    public short ToInt16(IFormatProvider provider) => ((IConvertible)CurrentValue).ToInt16(provider);

    public int ToInt32(IFormatProvider provider) => ((IConvertible)CurrentValue).ToInt32(provider);

    public long ToInt64(IFormatProvider provider) => ((IConvertible)CurrentValue).ToInt64(provider);

    public sbyte ToSByte(IFormatProvider provider) => ((IConvertible)CurrentValue).ToSByte(provider);

    public float ToSingle(IFormatProvider provider) => ((IConvertible)CurrentValue).ToSingle(provider);

    /// <summary>
    /// Formats CurrentValue with the given provider, whereas the parameterless ToString returns
    /// PlainText.
    /// </summary>
    public string ToString(IFormatProvider provider) => CurrentValue.ToString(provider);

    public object ToType(Type conversionType, IFormatProvider provider) => ((IConvertible)CurrentValue).ToType(conversionType, provider);

    public ushort ToUInt16(IFormatProvider provider) => ((IConvertible)CurrentValue).ToUInt16(provider);

    public uint ToUInt32(IFormatProvider provider) => ((IConvertible)CurrentValue).ToUInt32(provider);

    public ulong ToUInt64(IFormatProvider provider) => ((IConvertible)CurrentValue).ToUInt64(provider);
}
