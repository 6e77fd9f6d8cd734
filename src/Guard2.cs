/*
 * Guard helpers that throw when a condition, null check or range check fails. Callers pass a
 * LazyException by reference to choose the exception. The exception it yields is thrown when there
 * is one; otherwise a default type is built, with the LazyException's ParamName text passed as its
 * message.
 */
using System;
using System.Runtime.CompilerServices;

public static class Guard2 {
	/// <summary>
	/// The generic return type lets a throw be written where an expression of type T is expected.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static T Rethrow<T> (Exception exception) {
		throw exception;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static void ThrowIfTrue (bool condition, in LazyException exception = default, string? paramName = null) {
		if (condition) {
			// A non-empty paramName gives an ArgumentException, and an empty or null one gives a
			// plain Exception. Both carry the LazyException's ParamName as their message.
			throw exception.Exception ?? ExceptionHelper.CreateArgumentException(paramName, exception.ParamName);
		}
	}

	public static void ThrowIfAnyNull (object? first, object? second, string? message = null) {
		if (first == null || second == null) {
			throw new NullReferenceException(message);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static void ThrowIfNull<T> (T value, in LazyException exception = default, string? paramName = null) {
		if (value is null) {
			throw exception.Exception ?? ExceptionHelper.CreateArgumentNullException(paramName, exception.ParamName);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static T ThrowIfBelow<T> (T value, T minimum, in LazyException exception = default, string? paramName = null)
		where T : IComparable<T> {
		// Returns the value when it is at or above the minimum. For example, 3 against a minimum
		// of 5 compares negative and throws ArgumentOutOfRangeException.
		if (value.CompareTo(minimum) >= 0)  return value;

		throw exception.Exception ?? new ArgumentOutOfRangeException(paramName, exception.ParamName);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static T ThrowIfAbove<T> (T value, T maximum, in LazyException exception = default, string? paramName = null)
		where T : IComparable<T> {
		if (value.CompareTo(maximum) <= 0)  return value;

		throw exception.Exception ?? new ArgumentOutOfRangeException(paramName, exception.ParamName);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static void ThrowIfNullable<T> (object? value) {
		// default(T) is non-null only for non-nullable value types, so the null check runs just
		// for those. Reference types and Nullable<T> pass any value.
		if (default(T) is not null) {
			ArgumentNullException.ThrowIfNull(value, "");
		}
	}

	public static void ThrowRange<T> (T? start = null, T? end = null, string? message = null, Exception? innerException = null)
		where T : class {
		throw new RangeException<T>(BindingOptions<T>.From(start), BindingOptions<T>.From(end), message, innerException);
	}

	public static void ThrowNotSupported (in LazyException exception = default) {
		throw exception.Exception ?? new NotSupportedException(exception.ParamName);
	}

	public static void ThrowArgument (string? message = null, string? paramName = null) {
		throw new ArgumentException(message, paramName);
	}

	public static void ThrowIndexOutOfRange (string? message = null) {
		throw new IndexOutOfRangeException(message);
	}

	public static void ThrowArgumentOutOfRange (string? message = null, string? paramName = null) {
		throw new ArgumentOutOfRangeException(paramName, message);
	}

	public static void ThrowInvalidOperation (string? message = null) {
		throw new InvalidOperationException(message);
	}
}
