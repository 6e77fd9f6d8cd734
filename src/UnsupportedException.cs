/*
 * NotSupportedException that records a Cycle and an optional context object.
 */
using System;

public class UnsupportedException : NotSupportedException, IEnumHolder {
	readonly Cycle _cycle;
	readonly object? _context;

	public UnsupportedException (Cycle cycle, object? context = null, string? message = null, Exception? innerException = null)
		: base(message, innerException) {
		_cycle = cycle;
		Context = context;
	}

	public object? Context {
		init => _context = value;
	}

	/// <summary>
	/// Shortcut that always throws with Cycle.Runtime, leaving only the context, message and inner
	/// exception to the caller.
	/// </summary>
	public static void Throw (object? context = null, string? message = null, Exception? innerException = null) {
		throw new UnsupportedException(Cycle.Runtime, context, message, innerException);
	}
}
