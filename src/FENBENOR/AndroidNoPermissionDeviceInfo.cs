using UnityEngine;

namespace FENBENOR
{
	/// <summary>
	/// Device id that needs no extra Android permission: Unity's own unique device identifier.
	/// </summary>
	public class AndroidNoPermissionDeviceInfo : IDeviceInfo
	{
		public string DeviceId()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}
	}
}
