/*
 * Binding for the Google Play services API result type, which exposes a status.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result 
	{
		Status getStatus ();
	}
}
