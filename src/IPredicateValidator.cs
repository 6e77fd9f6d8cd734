/*
 * Rejects values that CanHandle refuses and accepts everything when there is no predicate. Null
 * values get AllowNullInput; any other value gets the predicate's result.
 */
using System;

public interface IPredicateValidator<T> : IValueHandler, IInputPolicy, IContextHandler, IValidator<T, bool> {
	Func<T, bool> Predicate { get; }

	bool IValidator<T, bool>.Validate (T value) {
		if (((IValueHandler)this).CanHandle<T>(value)) {
			if (Predicate is not null) {
				if (value is not null)  return Predicate(value);

				return this.AllowNullInput;
			}

			return true;
		}

		return false;
	}
}
