/*
 * Holds shared delegates per type argument. Each static field of the nested generic class is
 * created once for each closed T and then reused by every caller.
 */
using System;

public static class DelegateCache {
	/// <summary>
	/// Wraps the Func's Invoke method in a new Predicate, so each call allocates a delegate.
	/// </summary>
	public static Predicate<T> ToPredicate<T> (Func<T, bool> func) => new(func.Invoke);

	public static class DelegateCache2<T> {
		public static readonly Func<T, bool> AlwaysTrue = _ => true;

		public static readonly Func<T, bool> AlwaysFalse = _ => false;

		public static readonly Predicate<T> AlwaysTruePredicate = _ => true;

		public static readonly Predicate<T> AlwaysFalsePredicate = _ => false;

		public static readonly Func<T, T> Identity = value => value;

		public static readonly Converter<T, T> IdentityConverter = value => value;

		public static readonly Func<T, bool> IsNull = value => value is null;

		public static readonly Func<T, bool> IsNotNull = value => value is not null;

		public static readonly Action<T> NoOp = _ => { };

		public static readonly Func<T, string> ToText = value => value?.ToString() ?? "";
	}
}
