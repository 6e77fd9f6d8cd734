/*
 * Exception chain for values. ValueException passes its value to BaseException, ValuedException
 * unwraps a BindingOptions and adds a kind, and RangeException stores both bounds.
 */
using System;

public class ValueException : BaseException, IEquatableValue<object> {
	public ValueException (object? value, string? message = null, Exception? innerException = null)
		: base(value, message, innerException) {
	}

	public enum ValueKind {
		Null = 0,
		Value = 1,
	}
}

public abstract class ValuedException<T, TKind> : ValueException, IEnumHolder, IEquatableValue<BindingOptions<T>>
	where TKind : struct, Enum {
	readonly TKind _kind;

	public ValuedException (BindingOptions<T> value, TKind kind, string? message = null, Exception? innerException = null)
		: base(value.HasValue ? (object?)value.Value : null, message, innerException) {
		_kind = kind;
	}
}

public class RangeException<T> : ValuedException<T, ValueException.ValueKind> {
	readonly BindingOptions<T> _start;
	readonly BindingOptions<T> _end;

	public RangeException (BindingOptions<T> start = default, BindingOptions<T> end = default, string? message = null,
		Exception? innerException = null)
		: base(end, ValueKind.Value, message, innerException) {
		Start = start;
		End = end;
	}

	public BindingOptions<T> Start {
		init => _start = value;
	}

	public BindingOptions<T> End {
		init => _end = value;
	}
}
