/*
 * Contract for switching locale with a completion callback, and for fetching strings by id,
 * optionally with format parameters.
 */
using System;

namespace FENBENOR
{
	public interface ILocalizer
	{
		void SetLocale(string locale, Action<string> done);
		string GetLocale();
		string Get(string id);
		string Get(string id, params string[] formatParams);
	}
}
