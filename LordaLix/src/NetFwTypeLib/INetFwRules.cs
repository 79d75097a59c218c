/*
 * Declares the firewall rule collection as a COM interface: enumerating it yields the rules, Add
 * registers a rule object, and Item looks up a rule by its name.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
	[ComImport]
	[TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.INetFwRules")]
	[Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009")]
	public interface INetFwRules : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] INetFwRule rule);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INetFwRule Item([In] [MarshalAs(UnmanagedType.BStr)] string Name);
	}
}
