/*
 * Observer contract that receives values, an error, or completion from an observable.
 */
using System;

namespace Atlas
{
	public interface IObserver<T>
	{
	    void OnCompleted();
	    void OnError(Exception error);
	    void OnNext(T value);
	}
}
