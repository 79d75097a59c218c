using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	/// <summary>
	/// The IP protocol numbers a firewall rule takes: TCP is 6, UDP is 17, ANY is 256.
	/// </summary>
	[TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
	public enum NET_FW_IP_PROTOCOL_
	{
		NET_FW_IP_PROTOCOL_TCP = 6,
		NET_FW_IP_PROTOCOL_UDP = 17,
		NET_FW_IP_PROTOCOL_ANY = 256
	}
}
