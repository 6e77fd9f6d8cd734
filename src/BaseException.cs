/*
 * Base exception that keeps an optional value alongside the message and inner exception.
 */
using System;

public class BaseException : System.Exception, IEnumHolder {
    private object? _value { get; }
    
    public BaseException (object? value = null, string? message = null, System.Exception? exception = null) : base(message, exception) {
        _value = value;
    }
}
