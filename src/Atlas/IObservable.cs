/*
 * Atlas's own observable contract: subscribing an observer returns an IDisposable handle.
 */
using System;

namespace Atlas
{
	public interface IObservable<T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }
}
