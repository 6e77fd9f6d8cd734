/*
 * InvalidOperationException that stores a StateKind and an optional value next to the message and
 * inner exception.
 */
using System;

public class StateException : InvalidOperationException, IEnumHolder {
	readonly StateKind _kind;
	readonly object? _value;

	public StateException (StateKind kind, object? value = null, string? message = null, Exception? innerException = null)
		: base(message, innerException) {
		_kind = kind;
		_value = value;
	}

	public enum StateKind {
		Unknown = 0,
		Invalid = 1,
		Closed = 2,
		Disposed = 3,
		Locked = 4,
		Expired = 5,
		Suspended = 6,
		Pending = 7,
		Faulted = 8,
		Aborted = 9,
		Unsupported = 10,
		EmptySequence = 11,
	}
}

public class UnavailableStateException : StateException {
	/// <summary>
	/// Fixes the kind to Invalid, so callers supply only the value, message and inner exception.
	/// </summary>
	public UnavailableStateException (object? value = null, string? message = null, Exception? innerException = null)
		: base(StateKind.Invalid, value, message, innerException) {
	}
}
