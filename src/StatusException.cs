/*
 * Exception that boxes a two-state status code, with a timeout subtype that records a duration.
 */
using System;

public class StatusException : EnumBox<StatusException.StatusCode> {
	public StatusException (StatusCode code, object? value = null, string? message = null, Exception? innerException = null)
		: base(code, value, message, innerException) {
	}

	public enum StatusCode {
		Ok = 0,
		Failed = 1,
	}
}

/// <summary>
/// Declared in the global namespace, this type is found before System.TimeoutException in files
/// that use System. So LazyException.TimeoutFactory calls its parameterless constructor.
/// </summary>
public class TimeoutException : StatusException {
	readonly TimeSpan _duration;

	public TimeoutException () : base(StatusCode.Failed, null, null, null) {
	}

	public TimeoutException (TimeSpan duration, object? value = null, string? message = null, Exception? innerException = null)
		: base(StatusCode.Failed, value, message, innerException) {
		Duration = duration;
	}

	public TimeSpan Duration {
		init => _duration = value;
	}
}
