/*
 * Exposes an ActiveX control to managed code as a class. The runtime supplies the body of every
 * method and event here and routes each call to the registered component identified by the class
 * GUID. Callers create an instance with new and then drive it through calls. Functions and pages
 * are chosen by integer index or by string identifier. Objects, groups, popups and devices are
 * chosen by string identifier, and several calls pass XML or attribute/value text. The class
 * declares no fields, so all state lives in the component, and so does any required call order;
 * results come back through the events at the end rather than return values.
 */
namespace calnoRel {
    /// <summary>
    /// The attributes tie this class to a COM coclass whose CLSID is the GUID; new
    /// QElrivexAxClass() asks COM to create that registered class, and an unregistered class
    /// surfaces as a COMException. The TypeLibType flags mark it as a creatable, aggregatable
    /// ActiveX control. ClassInterfaceType.None means no extra class interface is generated, so COM
    /// sees only the interfaces listed on the declaration. ComSourceInterfaces names the outgoing
    /// event interface behind the events below; the list is terminated by the double null
    /// characters, so the string must keep them.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("50477337-58FE-4898-8FFC-6F6199CEAE09")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | (System.Runtime.InteropServices.TypeLibTypeFlags.FPreDeclId | (System.Runtime.InteropServices.TypeLibTypeFlags.FControl | (System.Runtime.InteropServices.TypeLibTypeFlags.FAggregatable | System.Runtime.InteropServices.TypeLibTypeFlags.FAppObject)))))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("calnoRel.IQElrivexAxEvents\0\0")]
    public class QElrivexAxClass : IQElrivexAx, QElrivexAx, IQElrivexAxEvents_Event {
        
        /// <summary>
        /// Like every extern member below, this has no managed body: InternalCall lets the runtime
        /// forward the call to the COM object. The DispId is the member's identifier for late-bound
        /// IDispatch callers and must stay equal to the component's own numbering, or those callers
        /// reach a different member. The string is copied into a newly allocated BSTR for the call
        /// and freed after it; a managed null travels as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void setText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_string_);
        
        /// <summary>
        /// The int is passed by value as a 32-bit integer and is not range-checked on the managed
        /// side, so an out-of-range theme index reaches the component unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void setTheme([System.Runtime.InteropServices.InAttribute()] int p_themeIndex);
        
        /// <summary>
        /// The functIndex parameter recurs in many page and object members below. The wrapper
        /// passes it through untouched, so its meaning and bounds are defined only by the
        /// component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void setFunctionByIndex([System.Runtime.InteropServices.InAttribute()] int p_functIndex);
        
        /// <summary>
        /// Both attribute and value travel as text. Any conversion of the value to a number, color
        /// or flag is the component's job; a caller setting a numeric attribute formats the number
        /// into a string first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void setFunctionPropertyByIndex([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// Despite the ByIndex in its name, this member identifies the function by the string
        /// p_functGuid, not by an int as DispId 6 does. It carries no move flag, unlike DispId 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void setFunctionPropertyByIndexNoMove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functGuid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// p_moveToFunction is a bool, which COM interop marshals as VARIANT_BOOL by default: true
        /// becomes -1 and false becomes 0 on the component side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void setFunctionPropertyByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functGuid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value, [System.Runtime.InteropServices.InAttribute()] bool p_moveToFunction);
        
        /// <summary>
        /// Both arguments are plain ints, function first and page second. Swapping them still
        /// compiles, so callers must keep this order by hand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void setPageOfFunctionByIndex([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex);
        
        /// <summary>
        /// Pairs the function index and page index of DispId 9 with an attribute/value text pair,
        /// as in DispId 6 but one level down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void setPagePropertyByIndex([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// This is the only member in the class that returns data. The component's BSTR result is
        /// converted to a managed string and the BSTR is freed by the marshaler; a null BSTR
        /// arrives as null, so callers should allow for that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string getDllInfo();
        
        /// <summary>
        /// This passes a single flag, marshaled as VARIANT_BOOL like the other bool parameters in
        /// this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void updatePresenceOfWidget([System.Runtime.InteropServices.InAttribute()] bool p_present);
        
        /// <summary>
        /// This is the string-identifier counterpart of DispId 10. Both function and page are named
        /// by text here, so it can be used where only identifiers, not positions, are known.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void setPagePropertyByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_pageId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// The object is named by string within an indexed function and page. p_multiOn is a
        /// separate flag whose effect on any existing selection is decided by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void selectObjectOfPage([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] bool p_multiOn);
        
        /// <summary>
        /// This one and DispId 16 are distinct dispatch members that C# tells apart only by name.
        /// This one sends the setting as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void setShowGridEnable([System.Runtime.InteropServices.InAttribute()] bool p_enable);
        
        /// <summary>
        /// This one carries the same setting as text in a BSTR instead of a bool. The accepted
        /// spellings are defined by the component, since nothing here converts the string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void setShowGridEnable_1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_enable);
        
        /// <summary>
        /// Selects by group identifier within an indexed function and page, with the same argument
        /// order as DispId 14 but without the multi-select flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void selectGroupOfPage([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId);
        
        /// <summary>
        /// Takes only the function and page indexes, with no identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void selectAllObjectsOfPage([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex);
        
        /// <summary>
        /// The coordinates are 32-bit floats, so a double must be cast explicitly and loses
        /// precision beyond about seven significant digits. The coordinate units and origin are
        /// defined by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void setObjectOfPageToPosition([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] float p_x, [System.Runtime.InteropServices.InAttribute()] float p_y);
        
        /// <summary>
        /// This member takes no object identifier, so the object it affects is decided entirely by
        /// selection state held inside the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void setSelectedObjectProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// This is the identifier-based counterpart of DispId 20: the object is named explicitly,
        /// so the result does not depend on the current selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void setObjectPropertyByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// The order is an int passed straight through, so any renumbering of other objects is done
        /// by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void setPortraitOrderForObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] int p_value);
        
        /// <summary>
        /// The object description is passed as an XML string that the managed side neither parses
        /// nor validates. Malformed XML is detected, if at all, by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void addObjectToPageInFunction([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// Takes only the XML text, with no function or page index, unlike DispId 23.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void addNewDevice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// The page's XML is passed as text together with the function index, as in DispId 23.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void addPageToFunction([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// The position is a string, p_indexPos, not an int, so a caller holding a number formats
        /// it into text first. The wrapper performs no conversion or bounds check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern void addPageToFunctionAtPos([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_indexPos);
        
        /// <summary>
        /// Like DispId 20, this has no parameters and acts on whatever selection the component
        /// holds at the time of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void deleteSelectedObjects();
        
        /// <summary>
        /// Takes only the group identifier, with no function or page index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void removeGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId);
        
        /// <summary>
        /// Several object identifiers travel in the single string p_objsIds. The separator and
        /// format of that list are defined by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void removeObjectsFromGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objsIds);
        
        /// <summary>
        /// Uses the same multi-identifier string as DispId 29, scoped to an indexed function and
        /// page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern void deleteObjectsInPageInFunction([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objsIds);
        
        /// <summary>
        /// Takes only the two indexes, in function-then-page order as elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void deletePageInFunction([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex);
        
        /// <summary>
        /// Unlike most function-level members, the function is named here by the string p_functId
        /// rather than by an index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern void refreshPagesInFunction([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functId);
        
        /// <summary>
        /// Combines a new group identifier with a multi-identifier string of members, scoped by
        /// function and page index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void addGroupToPageInFunction([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objsIds);
        
        /// <summary>
        /// DispIds 34 to 36 step the z-order back for an object, a page and a function, in that
        /// order. p_allBack chooses, per its name, between one step and the far end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern void sendObjectInPageBackward([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] bool p_allBack);
        
        /// <summary>
        /// This is the page-level variant, addressed by function and page index with the same flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void sendPageInFunctionBackward([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] bool p_allBack);
        
        /// <summary>
        /// This is the function-level variant, taking only the function index and the flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void sendFunctionBackward([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] bool p_allBack);
        
        /// <summary>
        /// DispIds 37 to 39 mirror 34 to 36 in the same order (object, page, function), with
        /// p_allFront in place of p_allBack.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void sendObjectInPageFrontward([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [System.Runtime.InteropServices.InAttribute()] bool p_allFront);
        
        /// <summary>
        /// This is the page-level forward move, the counterpart of DispId 35.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern void sendPageInFunctionFrontward([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [System.Runtime.InteropServices.InAttribute()] bool p_allFront);
        
        /// <summary>
        /// This is the function-level forward move, the counterpart of DispId 36.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void sendFunctionFrontward([System.Runtime.InteropServices.InAttribute()] int p_functIndex, [System.Runtime.InteropServices.InAttribute()] bool p_allFront);
        
        /// <summary>
        /// The alignment choice is an int code whose meaning is defined by the component. Nothing
        /// here limits it to valid values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void alignSelectedObjects([System.Runtime.InteropServices.InAttribute()] int p_option);
        
        /// <summary>
        /// Takes no arguments, so the list it works on comes from component state, such as orders
        /// set through DispId 22.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void reorderPortraitList();
        
        /// <summary>
        /// Only the file name is passed as text. Opening and reading the file happen inside the
        /// component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void addResourceToTable([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_fileName);
        
        /// <summary>
        /// Width comes before height. Both are ints passed unchanged, so zero or negative values
        /// reach the component unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern void setInterfaceScreenSize([System.Runtime.InteropServices.InAttribute()] int p_width, [System.Runtime.InteropServices.InAttribute()] int p_height);
        
        /// <summary>
        /// Has no parameters and returns nothing, so the component's reaction is visible to callers
        /// only through its events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern void setCurrentProjectClosed();
        
        /// <summary>
        /// Takes the same width-then-height order as DispId 43, as a separate dispatch member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern void setProjectViewSize([System.Runtime.InteropServices.InAttribute()] int p_width, [System.Runtime.InteropServices.InAttribute()] int p_height);
        
        /// <summary>
        /// The call returns nothing, so success or failure of the capture can only be reported back
        /// through an event; the event list below includes fromUICaptureScreenEndStatus. p_complete
        /// is a VARIANT_BOOL flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void captureScreenToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_fileName, [System.Runtime.InteropServices.InAttribute()] bool p_complete);
        
        /// <summary>
        /// Carries a snap flag and an integer grid size together, so both must be supplied even
        /// when only one changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern void setSnapGrid([System.Runtime.InteropServices.InAttribute()] bool p_snap, [System.Runtime.InteropServices.InAttribute()] int p_grid_size);
        
        /// <summary>
        /// Passes the path as text along with a theme index; the events include
        /// fromUIRequestProjectPath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern void setProjectPath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_path, [System.Runtime.InteropServices.InAttribute()] int p_themeInd);
        
        /// <summary>
        /// This is an explicit interface implementation, so it is callable only through an
        /// IQElrivexAx reference, not on the class itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        extern void calnoRel.IQElrivexAx.set_value_2([System.Runtime.InteropServices.InAttribute()] int p_val);
        
        /// <summary>
        /// Has no parameters or result; any output it produces stays inside the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern void about();
        
        /// <summary>
        /// This is a public member with DispId 51, distinct from set_value_2 at DispId 49, which is
        /// reachable only through an IQElrivexAx reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern void setValue([System.Runtime.InteropServices.InAttribute()] int p_i);
        
        /// <summary>
        /// Selects a popup by string identifier alone, with no function or page scope.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern void setPopupByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_guidPopup);
        
        /// <summary>
        /// The popup's XML is passed as unvalidated text, like the other XML-taking members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void createNewPopup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// Uses the same attribute/value text pair as the other property setters, keyed by popup
        /// identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void setPopupPropertyByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_popupGuid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// Takes only the popup identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void deletePopup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_popupGuid);
        
        /// <summary>
        /// DispIds 56 and 57 are separate members with different names. The events include
        /// allPopupsAreClosedAdvice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern void deleteAllPopups();
        
        /// <summary>
        /// Has no arguments, and its effect is reported only through component events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void closeAllPopup();
        
        /// <summary>
        /// Sets the hidden state by group identifier with a VARIANT_BOOL flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void changeIsHiddenOfGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupGuid, [System.Runtime.InteropServices.InAttribute()] bool p_isHidden);
        
        /// <summary>
        /// The line name and device identifier are both strings, and the line name comes first. The
        /// events include changingLineEnded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void changeProductLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_lineName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_devGuid);
        
        /// <summary>
        /// Takes only the device identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern void removeDevice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_devGuid);
        
        /// <summary>
        /// One string identifier is checked against both functions and devices, so the component
        /// decides which kind it names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern void selectFunctionOrDevByGuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_guidToCheck);
        
        /// <summary>
        /// Passes the font path, the font name and an int index. The outcome can only come back
        /// through an event; the list includes fromUIFontInstalledStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void installNewFontTTF([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_fontPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_fontName, [System.Runtime.InteropServices.InAttribute()] int p_indexFont);
        
        /// <summary>
        /// The events include fromUImouseMoved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void changeSendMousePositionEnable([System.Runtime.InteropServices.InAttribute()] bool p_option);
        
        /// <summary>
        /// The color travels as text, so its format is whatever the component parses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern void changeAlertColorHeader([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_newColor);
        
        /// <summary>
        /// Passes a VARIANT_BOOL visibility flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern void changeAlertHeaderVisible([System.Runtime.InteropServices.InAttribute()] bool p_statusVis);
        
        /// <summary>
        /// Uses the same single-flag pattern as DispId 65, as a separate dispatch member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern void showHeaderPro([System.Runtime.InteropServices.InAttribute()] bool p_statusVis);

        /// <summary>
        /// Each event's add and remove accessors are supplied by the runtime, which subscribes
        /// through the component's connection point for the source interface named on the class. A
        /// handler runs when the component fires the matching member, and removing it with -= ends
        /// that subscription.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_valueChangedEventHandler valueChanged;

        /// <summary>
        /// The handler's parameters are fixed by its delegate type, not by this declaration.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUIConsoleMessageEventHandler fromUIConsoleMessage;

        /// <summary>
        /// This is raised by the component, not by any managed code in this class.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUIProjectLoadedEventHandler fromUIProjectLoaded;

        /// <summary>
        /// Like the selection events that follow, this reports changes made inside the component,
        /// which can include changes caused by the calls above.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler fromUICurrentSelectedFunctionChanged;

        public virtual extern event IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler fromUICurrentSelectedPageChanged;

        /// <summary>
        /// Declared with its own delegate type, like every event here, so handlers are not
        /// interchangeable between events.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler fromUISelectedObjectChanged;

        public virtual extern event IQElrivexAxEvents_fromUIObjectDeselectedEventHandler fromUIObjectDeselected;

        /// <summary>
        /// The component fires this and fromUIObjectSizeChanged separately, so handlers tracking
        /// geometry need both.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler fromUIObjectPositionChanged;

        public virtual extern event IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler fromUIObjectSizeChanged;

        /// <summary>
        /// The events include this one alongside setProjectPath above; the class itself does not
        /// link them.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUIRequestProjectPathEventHandler fromUIRequestProjectPath;

        /// <summary>
        /// This is the only event here whose name ends in Advice besides fromUIAdvicePageReady.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler allPopupsAreClosedAdvice;

        /// <summary>
        /// This is the reporting path available for captureScreenToFile, which returns nothing
        /// itself.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler fromUICaptureScreenEndStatus;

        public virtual extern event IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler fromUIAdvicePageReady;

        /// <summary>
        /// Shares its topic with changeProductLine by name; the class does not link them.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_changingLineEndedEventHandler changingLineEnded;

        public virtual extern event IQElrivexAxEvents_fromUIfuncDeletedEventHandler fromUIfuncDeleted;

        public virtual extern event IQElrivexAxEvents_fromUIfuncCreatedEventHandler fromUIfuncCreated;

        /// <summary>
        /// The events include this one alongside changeSendMousePositionEnable above.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUImouseMovedEventHandler fromUImouseMoved;

        /// <summary>
        /// The events include this one alongside installNewFontTTF, whose call returns nothing
        /// itself.
        /// </summary>
        public virtual extern event IQElrivexAxEvents_fromUIFontInstalledStatusEventHandler fromUIFontInstalledStatus;
    }
}
