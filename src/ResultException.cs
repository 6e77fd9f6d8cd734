/// <summary>
/// Exception that boxes a result code. Fail&lt;T&gt; always throws, so it fits where an expression
/// is expected. Conflict and Collision share 4, and Timeout and Deadlock share 5, so those codes
/// cannot be told apart.
/// </summary>
public class ResultException : EnumBox<ResultException.ResultCode> {
	public ResultException (ResultCode code, string? message = null) : base(code, null, message, null) {
	}

	public static T Fail<T> (ResultCode code, string? message = null) {
		throw new ResultException(code, message);
	}

	public enum ResultCode {
		InvalidArgument = 6,
		InvalidOperation = 7,
		NotFound = 8,
		Duplicate = 9,
		Conflict = 4,
		Collision = 4,
		Empty = 2,
		None = 0,
		OutOfRange = 1,
		Overflow = 3,
		Timeout = 5,
		Deadlock = 5,
		NotSupported = 10,
		Unavailable = 11,
	}
}
