using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

public static class ExceptionHelper {

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static T ThrowIf<T> (T exception, bool condition) where T : Exception {
		if (!condition)  return exception;

		throw exception;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Exception CreateArgumentException (string? paramName, string? message = null) {
		if (!string.IsNullOrEmpty(paramName))  return new ArgumentException(message, paramName);

		return new Exception(message);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static Exception CreateArgumentNullException (string? paramName, string? message = null) {
		if (!string.IsNullOrEmpty(paramName))  return new ArgumentNullException(paramName, message);

		return new NullReferenceException(message);
	}

	public static NotImplementedException CreateNotImplemented (string? message = null) => new(message);
	
	/// <summary>
	/// Enumerates the exception, starting from the current instance and traversing the inner exception hierarchy.
	/// </summary>
	/// <returns>An enumerable source of <see cref="System.Exception"/> including the base and inner exceptions.</returns>
	public static IEnumerable<Exception> EnumerateInnerExceptions (this Exception? ex) {
		
		for (Exception? cause = ex; cause != null; cause = cause.InnerException) {
			yield return cause;
		}
	}

	/// <summary>
	/// Returns a string of the formatted exception and its inner exceptions.
	/// </summary>
	/// <param name="ex">An optional <see cref="System.Exception"/>.</param>
	/// <param name="formatter">A struct providing the projection of an exception and a string to delimit the results.</param>
	/// <param name="seperator">A delimiter to be used instead of the formatter's one.</param>
	/// <returns>A string consisting of the current exception plus any inner exceptions, separated by the delimiter,
	/// without a trailing delimiter; empty when <paramref name="ex"/> is <see langword="null"/>.
	/// </returns>
	public static string FormatException (Exception? ex, ExceptionFormatter formatter = default, string? seperator = default) {
		if (ex is null)  return "";

		var sep = seperator ?? formatter.Separator ?? "\r\n";

		return StringExtensions.TrimBuilderEnd(ex
		      .EnumerateInnerExceptions()
		      .Aggregate(new StringBuilder(), (builder, cause) => builder.Append(formatter.Format(cause)).Append(sep)), sep.Length)
		      .ToString();
	}


	public static T? TryInvoke<T> (Func<T>? func, T? fallback = default) {
		if (func is null)  return fallback;

		try {
			return func();
		}
		catch {
			return fallback;
		}
	}
}
