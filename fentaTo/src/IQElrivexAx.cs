#pragma warning disable 1591

namespace fentaTo
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    

    
    /// <summary>
    /// ComImport marks the interface as defined by COM, so no managed class implements it and calls
    /// go to the wrapped COM object. The GUID is the interface identifier the runtime asks the
    /// component for when a COM wrapper is cast to this type, so it must match the component's own
    /// identifier. FDispatchable and InterfaceIsIDispatch together make every call late-bound
    /// through IDispatch, so the DispId on each method decides which member of the component runs.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A5EC7D99-CEC9-4BD1-8336-ED15A579B185")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IQElrivexAx
    {
        /// <summary>
        /// DispId 3, the lowest number used here; DispIds then rise by one per method down to 52.
        /// The string is marshaled as a BSTR, and a null managed string is passed as a null BSTR,
        /// not an empty one. Renaming this method does not affect the call, but changing its DispId
        /// number binds it to a different member of the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setText([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_string_);
        
        /// <summary>
        /// DispId 4. The theme index is sent as a 32-bit integer exactly as given; nothing on the
        /// managed side checks its range, so any value, including negative ones, reaches the
        /// component unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setTheme([global::System.Runtime.InteropServices.InAttribute()] int p_themeIndex);
        
        /// <summary>
        /// DispId 5. Takes an integer function index; the same kind of index is the first argument
        /// of most page- and object-level members below, which address a page as function index
        /// plus page index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setFunctionByIndex([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex);
        
        /// <summary>
        /// DispId 6. Both the attribute name and the value travel as BSTR strings, so every
        /// property value, numeric or not, must be turned into text by the caller before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setFunctionPropertyByIndex([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 7. Unlike DispId 6, this member identifies the function by a GUID string instead
        /// of an index. The string is passed through as text and is never parsed into a System.Guid
        /// here, so its format is whatever the component accepts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setFunctionPropertyByIndexNoMove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functGuid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 8. Takes two integers, function index first and page index second; because both
        /// are int, swapping them still compiles and would address the wrong page.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setPageOfFunctionByIndex([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex);
        
        /// <summary>
        /// DispId 9. Four arguments: function index, page index, attribute, value. IDispatch
        /// arguments are matched by position, not by parameter name, so this order must stay the
        /// same as the component's member; renaming the parameters is harmless.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setPagePropertyByIndex([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 10, the only member here that returns a value. The return MarshalAs declares a
        /// BSTR, which the marshaler copies into a managed string and then frees; a null BSTR comes
        /// back as a null string, so callers should allow for null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string getDllInfo();
        
        /// <summary>
        /// DispId 11. This is the all-string counterpart of setPagePropertyByIndex (DispId 9): the
        /// function and page are named by id strings instead of integer indexes, followed by the
        /// same attribute and value strings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setPagePropertyByGuid([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_pageId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 12. The page is addressed by function and page index, and the object inside it by
        /// a string id, so mixing index and id addressing in one call is expected here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void selectObjectOfPage([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId);
        
        /// <summary>
        /// DispId 13. Same addressing as DispId 12, but the third argument is a group id instead of
        /// an object id; both are plain strings, so passing one where the other belongs is not
        /// caught at compile time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void selectGroupOfPage([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId);
        
        /// <summary>
        /// DispId 14. Takes only the function and page indexes, with no id string; it is the
        /// page-wide form of the single-object and group selections above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void selectAllObjectsOfPage([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex);
        
        /// <summary>
        /// DispId 15. The coordinates are single-precision floats sent as 4-byte values. C# has no
        /// implicit conversion from double to float, so callers holding doubles must cast and keep
        /// about seven significant digits.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setObjectOfPageToPosition([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [global::System.Runtime.InteropServices.InAttribute()] float p_x, [global::System.Runtime.InteropServices.InAttribute()] float p_y);
        
        /// <summary>
        /// DispId 16. Takes no function, page or object identifier, only attribute and value
        /// strings, so which object is changed is decided inside the component, not by these
        /// arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setSelectedObjectProperty([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 17. Addresses the object by its id string alone, without function or page index,
        /// then sets one attribute to one text value, as in the other property setters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setObjectPropertyByGuid([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 18. Pairs an object id string with one 32-bit integer value; unlike the property
        /// setters, the value is numeric and needs no text formatting.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setPortraitOrderForObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [global::System.Runtime.InteropServices.InAttribute()] int p_value);
        
        /// <summary>
        /// DispId 19. The new object is described by a single XML string passed as a BSTR; nothing
        /// on the managed side parses or validates it, so malformed XML reaches the component
        /// unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addObjectToPageInFunction([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// DispId 20. Takes a function index and an XML string describing the page; the parameter
        /// keeps the name p_objXml used by addObjectToPageInFunction, and only its position matters
        /// to the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addPageToFunction([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// DispId 21. The insert position is the third argument and a string, not an int like the
        /// other indexes, so the caller converts it to text first. Argument order is function
        /// index, XML, position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addPageToFunctionAtPos([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_indexPos);
        
        /// <summary>
        /// DispId 22. Takes no arguments and returns nothing, so the call itself carries no
        /// information about which objects are meant.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void deleteSelectedObjects();
        
        /// <summary>
        /// DispId 23. The group is named by a single id string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeGroup([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId);
        
        /// <summary>
        /// DispId 24. Several object ids travel together in one string. This declaration fixes no
        /// separator or format for that list; the caller must build it in the form the component
        /// expects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeObjectsFromGroup([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objsIds);
        
        /// <summary>
        /// DispId 25. Uses the same single-string id list as DispId 24, but scoped to the page
        /// addressed by function and page index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void deleteObjectsInPageInFunction([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objsIds);
        
        /// <summary>
        /// DispId 26. The page is addressed by function index and page index only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void deletePageInFunction([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex);
        
        /// <summary>
        /// DispId 27. Unlike most page members, the function here is named by a string id rather
        /// than an integer index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void refreshPagesInFunction([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_functId);
        
        /// <summary>
        /// DispId 28. Combines index addressing for the page with a group id string and a single
        /// string holding the ids of the objects to place in the group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addGroupToPageInFunction([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objsIds);
        
        /// <summary>
        /// DispId 29. In a late-bound IDispatch call a bool is carried as VARIANT_BOOL, where true
        /// is -1 and false is 0, so the flag reaches the component as that pair of values, not as 1
        /// and 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void sendObjectInPageBackward([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [global::System.Runtime.InteropServices.InAttribute()] bool p_allBack);
        
        /// <summary>
        /// DispId 30. Same boolean flag pattern as DispId 29, applied at page level with function
        /// and page indexes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void sendPageInFunctionBackward([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] bool p_allBack);
        
        /// <summary>
        /// DispId 31. The function-level member of the backward family, taking only the function
        /// index and the flag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void sendFunctionBackward([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] bool p_allBack);
        
        /// <summary>
        /// DispId 32. Mirror of DispId 29 with the p_allFront flag; argument order and marshaling
        /// are identical.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void sendObjectInPageFrontward([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objId, [global::System.Runtime.InteropServices.InAttribute()] bool p_allFront);
        
        /// <summary>
        /// DispId 33. Page-level mirror of DispId 30.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void sendPageInFunctionFrontward([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] int p_pageIndex, [global::System.Runtime.InteropServices.InAttribute()] bool p_allFront);
        
        /// <summary>
        /// DispId 34. Function-level mirror of DispId 31.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void sendFunctionFrontward([global::System.Runtime.InteropServices.InAttribute()] int p_functIndex, [global::System.Runtime.InteropServices.InAttribute()] bool p_allFront);
        
        /// <summary>
        /// DispId 35. The option is a plain integer with no enum on the managed side, so the
        /// meaning of each value is defined only by the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void alignSelectedObjects([global::System.Runtime.InteropServices.InAttribute()] int p_option);
        
        /// <summary>
        /// DispId 36. Takes no arguments and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void reorderPortraitList();
        
        /// <summary>
        /// DispId 37. Passes a file name as a BSTR; no path check or normalization happens on the
        /// managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addResourceToTable([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_fileName);
        
        /// <summary>
        /// DispId 38. Width comes before height, both as 32-bit integers; swapping them still
        /// compiles.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setInterfaceScreenSize([global::System.Runtime.InteropServices.InAttribute()] int p_width, [global::System.Runtime.InteropServices.InAttribute()] int p_height);
        
        /// <summary>
        /// DispId 39. Same width-then-height order and types as DispId 38, sent to a different
        /// member of the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setProjectViewSize([global::System.Runtime.InteropServices.InAttribute()] int p_width, [global::System.Runtime.InteropServices.InAttribute()] int p_height);
        
        /// <summary>
        /// DispId 40. The target file name is passed as a BSTR; any file handling happens inside
        /// the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void captureScreenToFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_fileName);
        
        /// <summary>
        /// DispId 41. A bool, carried as VARIANT_BOOL, followed by an integer size.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setSnapGrid([global::System.Runtime.InteropServices.InAttribute()] bool p_snap, [global::System.Runtime.InteropServices.InAttribute()] int p_grid_size);
        
        /// <summary>
        /// DispId 42. Sends a path string together with an integer theme index in one call, in that
        /// order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setProjectPath([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_path, [global::System.Runtime.InteropServices.InAttribute()] int p_themeInd);
        
        /// <summary>
        /// DispId 43. Takes a single 32-bit integer argument; the method name is matched to
        /// nothing, only DispId 43 binds the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_value_2([global::System.Runtime.InteropServices.InAttribute()] int p_val);
        
        /// <summary>
        /// DispId 44. Takes no arguments and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void about();
        
        /// <summary>
        /// DispId 45. Takes a single 32-bit integer, distinct from set_value_2 only by its DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setValue([global::System.Runtime.InteropServices.InAttribute()] int p_i);
        
        /// <summary>
        /// DispId 46. Names the popup by a GUID string, passed as text without any managed parsing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setPopupByGuid([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_guidPopup);
        
        /// <summary>
        /// DispId 47. The popup is described by one XML string sent unvalidated, as in the other
        /// add members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void createNewPopup([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_objXml);
        
        /// <summary>
        /// DispId 48. Three strings in order: popup GUID, attribute, value; the value must already
        /// be text.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setPopupPropertyByGuid([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_popupGuid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_attribute, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_value);
        
        /// <summary>
        /// DispId 49. Names the popup by its GUID string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void deletePopup([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_popupGuid);
        
        /// <summary>
        /// DispId 50. Takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void deleteAllPopups();
        
        /// <summary>
        /// DispId 51. Takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void closeAllPopup();
        
        /// <summary>
        /// DispId 52, the highest number here. The group is named by a GUID string and the flag
        /// travels as VARIANT_BOOL. Any new member needs a DispId that the component actually
        /// exposes, or the invoke fails at run time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void changeIsHiddenOfGroup([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_groupGuid, [global::System.Runtime.InteropServices.InAttribute()] bool p_isHidden);
    }
}
#pragma warning restore 1591
