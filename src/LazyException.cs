/*
 * Describes the exception a guard should throw without creating it up front. It can hold an
 * instance, a factory, a type to construct, or only a parameter name. As a ref struct it stays on
 * the stack, and Guard2 takes it by in reference. The default value holds nothing, so both
 * Exception and ParamName are null.
 */
using System;
using System.IO;

public ref struct LazyException {
	readonly Exception? _exception;
	readonly Func<Exception>? _factory;
	readonly Type? _type;
	readonly string? _paramName;

	public string? ParamName => _paramName;

	public LazyException (Exception exception) {
		_exception = exception;
		_factory = null;
		_paramName = null;
		_type = null;
	}

	public LazyException (Func<Exception> factory) {
		_factory = factory;
		_exception = null;
		_paramName = null;
		_type = null;
	}

	public LazyException (string paramName) {
		_factory = null;
		_exception = null;
		// With only ParamName set, Exception stays null, so guards build their default exception
		// and use this text as its message.
		_paramName = paramName;
		_type = null;
	}

	public LazyException (Type type) {
		_factory = null;
		_exception = null;
		_paramName = null;
		_type = type;
	}

	public Exception? Exception {
		get {
			// Checked in a fixed order: factory, then type, then instance. The factory and the
			// type produce a new exception on each read, and a type that does not derive from
			// Exception gives null.
			if (_factory is not null)  return _factory();

			if (_type is not null)  return Activator.CreateInstance(_type) as Exception;

			return _exception;
		}
	}

	public static Exception? GetException (LazyException lazy) => lazy.Exception;

	public static LazyException FromException (Exception exception) => new(exception);

	public static LazyException FromFactory (Func<Exception> factory) => new(factory);

	public static LazyException FromParamName (string paramName) => new(paramName);

	public static LazyException FromType (Type type) => new(type);

	public static readonly Func<ArgumentException> ArgumentFactory = () => new ArgumentException();
	public static readonly Func<NullReferenceException> NullReferenceFactory = () => new NullReferenceException();
	public static readonly Func<ArgumentOutOfRangeException> ArgumentOutOfRangeFactory = () => new ArgumentOutOfRangeException();
	public static readonly Func<IndexOutOfRangeException> IndexOutOfRangeFactory = () => new IndexOutOfRangeException();
	public static readonly Func<TimeoutException> TimeoutFactory = () => new TimeoutException();
	public static readonly Func<OverflowException> OverflowFactory = () => new OverflowException();
	public static readonly Func<InvalidOperationException> InvalidOperationFactory = () => new InvalidOperationException();
	public static readonly Func<FileNotFoundException> FileNotFoundFactory = () => new FileNotFoundException();
}
