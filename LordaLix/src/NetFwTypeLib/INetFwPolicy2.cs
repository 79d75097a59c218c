/*
 * Declares the part of the Windows Firewall policy COM interface used here: the active profile
 * bitmask and the rule collection, each bound to the type library through its DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	[ComImport]
	[TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.INetFwPolicy2")]
	[Guid("98325047-C671-4174-8D81-DEFCD3F03186")]
	public interface INetFwPolicy2
	{
		[DispId(1)]
		int CurrentProfileTypes
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1)]
			get;
		}

		[DispId(7)]
		INetFwRules Rules
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
