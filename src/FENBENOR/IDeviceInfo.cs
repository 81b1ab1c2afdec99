/*
 * Contract that supplies a device identifier as a string.
 */
namespace FENBENOR
{
	public interface IDeviceInfo
	{
		string DeviceId();
	}
}
