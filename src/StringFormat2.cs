public static class StringFormat2 {

    /// <summary>
    ///     Pluralizes the provided input considering the quantity
    /// </summary>
    public static string? Pluralize (this string? noun, double quantity) {

        if (StringExtensions.IsEmpty(noun))  return "";
        if (MathUtil.AreClose(quantity, 1d, 1e-05)) return noun;

        return noun[^1] switch {
            's' or 'x' or 'z' => $"{noun}es",
            'y' => ((noun.Length > 1) &&
                    (noun[noun.Length - 2] 
	                    is 'a' or 'e' or 'i' or 'o' or 'u'))
	            ? noun + "s"
	            : noun[..^1] + "ies",
            
            _ when StringExtensions.EndsWithAnyIgnoreCase(noun, ["sh", "ch"]) =>
	            noun + "es",
            
            _ => noun + "s"
        };
    }

    /// <summary>
    ///     Truncates a string to a specified maximum length and appends an ellipsis ("…").
    /// </summary>
    public static string? Truncate (this string? input, int maximumLength) {
        if (!string.IsNullOrEmpty(input) && input.Length > maximumLength) {
            return $"{input[..maximumLength]}…";
        }

        return input;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static string Slugify (string input, Signature options = Signature.Linear | Signature.Word) {
        return string.IsNullOrEmpty(input) ? "" : StringExtensions.EncloseWithPair($"" + input, options, true);
    }

    /// <summary>
    ///     Formats a quantity with the format for one, or with <paramref name="pluralFormat"/> (when given) for any other quantity
    /// </summary>
    public static string Format (double quantity, string format, string? pluralFormat, System.IFormatProvider? provider) {
        string chosen = pluralFormat != null && !MathUtil.AreClose(quantity, 1d, 1e-05) ? pluralFormat : format;
        return string.Format(provider, chosen ?? "", quantity);
    }

}
