/*
 * Callback contract that receives a result of type R when one is delivered.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R> where R : Result 
	{
		void onResult (R arg_Result_1);
	}
}
