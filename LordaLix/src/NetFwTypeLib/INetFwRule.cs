/*
 * Declares a Windows Firewall rule as a COM interface whose properties read and set its name,
 * program, protocol, local ports, direction, interface types, enabled state, profiles and action.
 * The COM object carries out every accessor, found through the DispId on it, so a rule is
 * described by setting these properties on an object, which can then be given to INetFwRules.Add.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	[ComImport]
	[TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.INetFwRule")]
	[Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2")]
	public interface INetFwRule
	{
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Path of the program the rule applies to.
		/// </summary>
		[DispId(3)]
		string ApplicationName
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// IANA protocol number, for example 6 for TCP or 17 for UDP.
		/// </summary>
		[DispId(5)]
		int Protocol
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// Ports as text, for example a comma-separated list such as "80,443".
		/// </summary>
		[DispId(6)]
		string LocalPorts
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Takes NET_FW_RULE_DIRECTION_ values, where inbound is 1 and outbound is 2.
		/// </summary>
		[DispId(11)]
		NET_FW_RULE_DIRECTION_ Direction
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(11)]
			[param: In]
			set;
		}

		/// <summary>
		/// Interface kinds the rule applies to, given as a text list.
		/// </summary>
		[DispId(13)]
		string InterfaceTypes
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(14)]
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(14)]
			[param: In]
			set;
		}

		/// <summary>
		/// Bitmask of the profiles the rule covers, using the same bits as
		/// INetFwPolicy2.CurrentProfileTypes.
		/// </summary>
		[DispId(16)]
		int Profiles
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(16)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(16)]
			[param: In]
			set;
		}

		/// <summary>
		/// Takes NET_FW_ACTION_ values, where block is 0 and allow is 1.
		/// </summary>
		[DispId(18)]
		NET_FW_ACTION_ Action
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(18)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(18)]
			[param: In]
			set;
		}
	}
}
