/*
 * Adds no members to FunctionBaseMultiSite; only its distinct type sets it apart.
 */
namespace sysComponents
{
	public class DeviceMultiSite : FunctionBaseMultiSite
	{
		public DeviceMultiSite()
		{
		}
	}
}
