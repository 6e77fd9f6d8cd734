public static partial class StringExtensions
{
  /// <summary>
  /// Whether <paramref name="value"/> starts with <paramref name="open"/> and ends with <paramref name="close"/>, as in "[name]".
  /// </summary>
  public static bool IsEnclosed(this string? value, char open, char close) =>
      value is { Length: >= 2 } && value[0] == open && value[^1] == close;
}
