/*
 * Abstract R3 observable whose subclasses must implement the IObserver-based Subscribe.
 */
using System;
using R3;

public abstract class ObservableBase<T> : Observable<T>, IObservable<T> {
	public abstract IDisposable Subscribe (IObserver<T> observer);
}
