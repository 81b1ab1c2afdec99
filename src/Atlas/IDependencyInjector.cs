/*
 * Contract for filling in an object's dependencies, given either a runtime type or a generic type.
 */
using System;

namespace Atlas
{
	public interface IDependencyInjector
	{
		object Inject(Type type, object obj);
		T Inject<T>(object obj);
	}
}
