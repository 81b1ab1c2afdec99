/*
 * Contract for looking up services by type, either generically or at runtime, with an optional
 * key.
 */
using System;

namespace Atlas
{
	public interface IServiceLocator
	{
	    T Resolve<T>(string key = null) where T : class;
	    object Resolve(Type type, string key = null);
	}
}
