/*
 * Firewall rule directions starting at 1: inbound 1, outbound 2, MAX 3.
 */
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	[TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_RULE_DIRECTION_")]
	public enum NET_FW_RULE_DIRECTION_
	{
		NET_FW_RULE_DIR_IN = 1,
		NET_FW_RULE_DIR_OUT,
		NET_FW_RULE_DIR_MAX
	}
}
