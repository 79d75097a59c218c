using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	/// <summary>
	/// Second version of the firewall rule object; the rule class the firewall creates answers to
	/// it, and it holds every member of the first version.
	/// </summary>
	[ComImport]
	[TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.INetFwRule2")]
	[Guid("9C27C8DA-189B-4DDE-89F7-8B39A316782C")]
	public interface INetFwRule2 : INetFwRule
	{
	}
}
