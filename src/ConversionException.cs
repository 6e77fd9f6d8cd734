using System;

/// <summary>
/// A value (a pixel format, a colour type) has no counterpart in the type it is converted to.
/// </summary>
public class ConversionException : InvalidCastException, IEnumHolder {
	readonly ConversionErrorKind _kind;

	public ConversionException (ConversionErrorKind kind, string? message = null, Exception? innerException = null)
		: base(message, innerException) {
		_kind = kind;
	}

	public ConversionErrorKind Kind => _kind;

	public enum ConversionErrorKind {
		Unknown = 0,
		NotSupported = 1,
		UnsupportedFormat = 2,
	}
}
