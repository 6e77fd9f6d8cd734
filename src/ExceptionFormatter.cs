/*
 * Pairs a projection from exception to text with the separator that
 * ExceptionHelper.FormatException puts between chained exceptions.
 */
using System;

public readonly struct ExceptionFormatter {
	readonly Func<Exception, string?>? _format;
	readonly string _separator;

	public ExceptionFormatter (Func<Exception, string?>? format, string separator = "\r\n") {
		_format = format;
		_separator = separator;
	}

	public string Separator => _separator;

	/// <summary>
	/// When no projection is set, or it returns null, the exception's ToString is used.
	/// </summary>
	public string Format (Exception exception) => _format?.Invoke(exception) ?? exception.ToString();

	/// <summary>
	/// Both fields stay null here, so Format falls back to ToString and FormatException supplies
	/// its own line-break separator.
	/// </summary>
	public static readonly ExceptionFormatter Default = default;

	public static readonly ExceptionFormatter MessageOnly = new(exception => exception.Message, " ");

	public static readonly ExceptionFormatter StackTraceOnly = new(exception => exception.StackTrace, "\r\n");

	public static readonly ExceptionFormatter FullDetails = new(
		exception => $"{exception.GetType().FullName}\r\n{exception.Message}\r\n{exception.StackTrace}", "");

	public static readonly ExceptionFormatter DetailedReport = new(
		exception => $"{exception.GetType().FullName}{exception.Message}{exception.Source}{exception.TargetSite?.ToString()}{exception.StackTrace}",
		"");
}
