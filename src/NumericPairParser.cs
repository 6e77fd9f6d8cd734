/*
 * Parses two values out of text such as "(3, 4)", or a value with a unit such as "12 px". TryParse
 * trims the text, lets Unwrap drop the brackets, splits at the first separator and parses each
 * trimmed half with T's own TryParse, and TryParsePair only forwards to it. TryParseWithUnit
 * splits at the first separator char instead, and uzn turns its failure into a FormatException
 * carrying the text.
 */
using System;

/// <summary>
/// Разбор пар значений из текста вида «первое&lt;разделитель&gt;второе», возможно в скобках.
/// </summary>
public static class NumericPairParser
{
    /// <summary>
    /// Разбирает пару и создаёт из неё <typeparamref name="TPair"/>. Скобки <paramref name="open"/>/<paramref name="close"/>
    /// (по умолчанию — любые из «[(» и «)]») необязательны. Без разделителя пара получается только при
    /// <paramref name="allowSingle"/>: (значение, <paramref name="missing"/>).
    /// </summary>
    public static bool TryParse<TPair, T>(ReadOnlySpan<char> text, out TPair result, string separator, IFormatProvider provider,
        string open = null, string close = null, bool allowSingle = false, T missing = default)
        where TPair : IOperationFactory<(T, T), TPair>
        where T : ISpanParsable<T>
    {
        result = default;
        // Brackets are removed before the empty check, so "()" and "[ ]" fail as empty.
        text = Unwrap(text.Trim(), open, close);

        if (text.IsEmpty)
            return false;

        // A null or empty separator gives -1, so such a call can only parse a single value. The
        // first ordinal match splits the text: with "," the text "3, 4" gives "3" and "4".
        int split = string.IsNullOrEmpty(separator) ? -1 : text.IndexOf(separator.AsSpan(), StringComparison.Ordinal);
        T first, second;

        if (split < 0)
        {
            // Example: "5" with allowSingle gives (5, missing). Without allowSingle, any text that
            // lacks the separator fails.
            if (!allowSingle || !T.TryParse(text.Trim(), provider, out first))
                return false;

            second = missing;
        }
        else if (!T.TryParse(text.Slice(0, split).Trim(), provider, out first)
                 || !T.TryParse(text.Slice(split + separator.Length).Trim(), provider, out second))
        {
            return false;
        }

        // The pair type builds itself from the tuple through its static Create.
        result = TPair.Create((first, second));
        return true;
    }

    /// <inheritdoc cref="TryParse"/>
    public static bool TryParsePair<TPair, T>(ReadOnlySpan<char> text, out TPair result, string separator, IFormatProvider provider,
        string open = null, string close = null, bool allowSingle = false, T missing = default)
        where TPair : IOperationFactory<(T, T), TPair>
        where T : ISpanParsable<T>
        => TryParse(text, out result, separator, provider, open, close, allowSingle, missing);

    /// <summary>
    /// Разбирает «значение&lt;разделитель&gt;единица». Без единицы берётся <paramref name="defaultUnit"/>, если он задан.
    /// </summary>
    public static bool TryParseWithUnit<TValue, TUnit>(ReadOnlySpan<char> text, char separator, out TValue value, out TUnit unit, IFormatProvider provider,
        TUnit? defaultUnit = null)
        where TValue : ISpanParsable<TValue>
        where TUnit : struct, ISpanParsable<TUnit>
    {
        unit = default;
        text = text.Trim();
        int split = text.IndexOf(separator);

        if (split < 0)
        {
            unit = defaultUnit.GetValueOrDefault();
            // The non-short-circuit & always runs the parse, so value is assigned even when the
            // lack of a default unit makes the result false.
            return defaultUnit.HasValue & TValue.TryParse(text, provider, out value);
        }

        // Only the first separator splits, so "12 px x" with a space separator gives the unit text
        // "px x". Both parses run either way.
        return TValue.TryParse(text.Slice(0, split).Trim(), provider, out value)
               & TUnit.TryParse(text.Slice(split + 1).Trim(), provider, out unit);
    }

    /// <summary>
    /// Как <see cref="TryParseWithUnit"/>, но при ошибке бросает <see cref="FormatException"/>.
    /// </summary>
    public static (TValue Value, TUnit Unit) uzn<TValue, TUnit>(ReadOnlySpan<char> text, char separator, IFormatProvider provider,
        TUnit? defaultUnit = null)
        where TValue : ISpanParsable<TValue>
        where TUnit : struct, ISpanParsable<TUnit>
    {
        if (!TryParseWithUnit(text, separator, out TValue value, out TUnit unit, provider, defaultUnit))
            throw new FormatException(text.ToString());

        return (value, unit);
    }

    private static ReadOnlySpan<char> Unwrap(ReadOnlySpan<char> text, string open, string close)
    {
        // Without explicit brackets, one leading '[' or '(' and one trailing ']' or ')' are each
        // dropped on their own, so the mismatched "(3,4]" also unwraps.
        if (open != null ? text.StartsWith(open.AsSpan(), StringComparison.Ordinal) : text.Length > 0 && text[0] is '[' or '(')
            text = text.Slice(open?.Length ?? 1);

        if (close != null ? text.EndsWith(close.AsSpan(), StringComparison.Ordinal) : text.Length > 0 && text[^1] is ']' or ')')
            text = text.Slice(0, text.Length - (close?.Length ?? 1));

        return text.Trim();
    }
}
