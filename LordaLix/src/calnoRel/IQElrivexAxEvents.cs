/*
 * Declares delegate types for events from a COM event interface, each tagged with a type
 * identifier so the runtime treats it as equivalent to any type declared elsewhere with the same
 * scope GUID and identifier.
 */
namespace calnoRel {
    
    
    /// <summary>
    /// Handlers get an object id marshalled from a COM BSTR, plus an integer width and height.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("E544E321-EF8B-4CD4-91F6-DB55A59DBADB", "calnoRel.IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler")]
    public delegate void IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] int p_width, [System.Runtime.InteropServices.InAttribute()] int p_height);
    
    
    /// <summary>
    /// Changing the scope GUID or the identifier string on any of these delegates breaks type
    /// equivalence.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("E544E321-EF8B-4CD4-91F6-DB55A59DBADB", "calnoRel.IQElrivexAxEvents_fromUIProjectLoadedEventHandler")]
    public delegate void IQElrivexAxEvents_fromUIProjectLoadedEventHandler();
    
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("E544E321-EF8B-4CD4-91F6-DB55A59DBADB", "calnoRel.IQElrivexAxEvents_fromUIRequestProjectPathEventHandler")]
    public delegate void IQElrivexAxEvents_fromUIRequestProjectPathEventHandler();
    
    /// <summary>
    /// Parameter order is part of the COM signature, so swapping the two doubles changes what each
    /// handler receives.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("E544E321-EF8B-4CD4-91F6-DB55A59DBADB", "calnoRel.IQElrivexAxEvents_fromUImouseMovedEventHandler")]
    public delegate void IQElrivexAxEvents_fromUImouseMovedEventHandler([System.Runtime.InteropServices.InAttribute()] double p0, [System.Runtime.InteropServices.InAttribute()] double p1);
}
