/*
 * Satisfies the static members of IDefaultable and ISpanParsable by forwarding to the struct's
 * GetZero, ParseSpan and TryParseSpan, passing arguments unchanged.
 */
using System;

namespace QuaraRa.Shared;

public readonly partial struct Measurement
{
    static Measurement IDefaultable<Measurement>.Default => GetZero();

    static Measurement ISpanParsable<Measurement>.Parse(ReadOnlySpan<char> s, IFormatProvider provider) => ParseSpan(s, provider);

    static bool ISpanParsable<Measurement>.TryParse(ReadOnlySpan<char> s, IFormatProvider provider, out Measurement result) => TryParseSpan(s, provider, out result);
}
