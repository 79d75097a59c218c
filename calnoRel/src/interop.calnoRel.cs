/*
 * Declares the managed side of a COM control's IDispatch interface so .NET code can drive the
 * control. Every member carries a DispId, and the runtime packs each call into IDispatch::Invoke
 * with that number, so the DispId, not the C# name or the order of declaration, picks the control
 * member that runs. Strings are marshalled as BSTRs, and getDllInfo is the only member that
 * returns a value. Members reach the control's content either by int function and page indexes or
 * by string ids, and several pass lists of ids or a p_objXml string whose format only the control
 * defines.
 */
namespace calnoRel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface for QElrivexAx Control
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("A5EC7D99-CEC9-4BD1-8336-ED15A579B186")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface IQElrivexAx
    {

        /// <summary>
        /// None of these methods has a managed body: with ComImport and InternalCall the runtime
        /// forwards the call to the control. A signature that disagrees with the control's type
        /// library therefore still compiles and fails only when it is called.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setText([MarshalAs(UnmanagedType.BStr), In()] string p_string_);

        /// <summary>
        /// The range of valid theme indexes lives in the control, and nothing on the managed side
        /// checks it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setTheme([In()] int p_themeIndex);

        /// <summary>
        /// The int is passed through without a bounds check, so an index outside the control's
        /// range reaches the control unchanged.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setFunctionByIndex([In()] int p_functIndex);

        /// <summary>
        /// The attribute and the value are both strings, so a number or flag must be turned into
        /// text by the caller before it is passed.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setFunctionPropertyByIndex([In()] int p_functIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        /// <summary>
        /// The function is given by the string p_functGuid, not an int. setFunctionPropertyByGuid
        /// has the same attribute/value shape plus an explicit p_moveToFunction flag.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setFunctionPropertyByIndexNoMove([MarshalAs(UnmanagedType.BStr), In()] string p_functGuid, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setFunctionPropertyByGuid([MarshalAs(UnmanagedType.BStr), In()] string p_functGuid, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value, [In()] bool p_moveToFunction);

        /// <summary>
        /// Every page-level member here takes the function index first and the page index second.
        /// Both are int, so swapped arguments still compile.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setPageOfFunctionByIndex([In()] int p_functIndex, [In()] int p_pageIndex);

        /// <summary>
        /// Uses the index pair of setPageOfFunctionByIndex plus a text attribute/value pair, as in
        /// the function-level setters.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setPagePropertyByIndex([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        /// <summary>
        /// The only member with a return value. The marshaller turns the returned BSTR into a
        /// managed string.
        /// </summary>
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        string getDllInfo();

        /// <summary>
        /// Through IDispatch the bool is carried in a VARIANT as VT_BOOL.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void updatePresenceOfWidget([In()] bool p_present);

        /// <summary>
        /// The by-string-id counterpart of setPagePropertyByIndex: the function and the page are
        /// both given as string ids, so no index pair is needed.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setPagePropertyByGuid([MarshalAs(UnmanagedType.BStr), In()] string p_functId, [MarshalAs(UnmanagedType.BStr), In()] string p_pageId, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        /// <summary>
        /// Takes the usual index pair, one object id string, and a p_multiOn flag.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void selectObjectOfPage([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objId, [In()] bool p_multiOn);

        /// <summary>
        /// This member and setShowGridEnable_1 have separate DispIds and so are separate entry
        /// points in the control. This one takes a bool.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setShowGridEnable([In()] bool p_enable);

        /// <summary>
        /// Same concept as setShowGridEnable, but the argument is a string, so the caller must
        /// format the flag as text.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setShowGridEnable_1([MarshalAs(UnmanagedType.BStr), In()] string p_enable);

        /// <summary>
        /// The group is named by string id inside the page given by the index pair.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void selectGroupOfPage([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_groupId);

        /// <summary>
        /// Needs only the index pair. No object ids are passed.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void selectAllObjectsOfPage([In()] int p_functIndex, [In()] int p_pageIndex);

        /// <summary>
        /// The coordinates are single-precision floats. Their units and origin are defined by the
        /// control.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setObjectOfPageToPosition([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objId, [In()] float p_x, [In()] float p_y);

        /// <summary>
        /// Carries no object, function or page argument, so the target is state held inside the
        /// control.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setSelectedObjectProperty([MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        /// <summary>
        /// Finds the object by its string id alone, with no function or page index.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setObjectPropertyByGuid([MarshalAs(UnmanagedType.BStr), In()] string p_objId, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        /// <summary>
        /// Pairs an object id with a plain int. The control decides what range is allowed.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setPortraitOrderForObject([MarshalAs(UnmanagedType.BStr), In()] string p_objId, [In()] int p_value);

        /// <summary>
        /// p_objXml is passed as one BSTR and is parsed by the control, not checked here.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void addObjectToPageInFunction([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objXml);

        /// <summary>
        /// Takes only the p_objXml string. There are no index arguments.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void addNewDevice([MarshalAs(UnmanagedType.BStr), In()] string p_objXml);

        /// <summary>
        /// Adds to the function chosen by index, using the same p_objXml string form as
        /// addObjectToPageInFunction.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void addPageToFunction([In()] int p_functIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objXml);

        /// <summary>
        /// The insertion position p_indexPos is a string, unlike the int indexes used elsewhere, so
        /// it must be formatted as text.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void addPageToFunctionAtPos([In()] int p_functIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objXml, [MarshalAs(UnmanagedType.BStr), In()] string p_indexPos);

        /// <summary>
        /// Takes no arguments, so what it deletes depends on state inside the control.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void deleteSelectedObjects();

        /// <summary>
        /// Needs only the group's string id.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void removeGroup([MarshalAs(UnmanagedType.BStr), In()] string p_groupId);

        /// <summary>
        /// p_objsIds holds every id in one string. The separator and format are set by the control.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void removeObjectsFromGroup([MarshalAs(UnmanagedType.BStr), In()] string p_groupId, [MarshalAs(UnmanagedType.BStr), In()] string p_objsIds);

        /// <summary>
        /// Uses the same multi-id string form as removeObjectsFromGroup, scoped by the index pair.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void deleteObjectsInPageInFunction([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objsIds);

        /// <summary>
        /// Uses the index pair only. No ids are passed.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void deletePageInFunction([In()] int p_functIndex, [In()] int p_pageIndex);

        /// <summary>
        /// Picks the function by string id, unlike most function-level members, which take an int
        /// index.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void refreshPagesInFunction([MarshalAs(UnmanagedType.BStr), In()] string p_functId);

        /// <summary>
        /// Both the new group id and its member ids are strings, the members packed into one string
        /// as in removeObjectsFromGroup.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void addGroupToPageInFunction([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_groupId, [MarshalAs(UnmanagedType.BStr), In()] string p_objsIds);

        /// <summary>
        /// The Backward and Frontward members come in pairs at three levels (object, page and
        /// function), each with a bool flag.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void sendObjectInPageBackward([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objId, [In()] bool p_allBack);

        /// <summary>
        /// The page is chosen by the index pair, and the bool flag is passed as VT_BOOL.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void sendPageInFunctionBackward([In()] int p_functIndex, [In()] int p_pageIndex, [In()] bool p_allBack);

        /// <summary>
        /// The function is chosen by its index alone.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void sendFunctionBackward([In()] int p_functIndex, [In()] bool p_allBack);

        /// <summary>
        /// Mirrors sendObjectInPageBackward, with the p_allFront flag in place of p_allBack.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void sendObjectInPageFrontward([In()] int p_functIndex, [In()] int p_pageIndex, [MarshalAs(UnmanagedType.BStr), In()] string p_objId, [In()] bool p_allFront);

        /// <summary>
        /// Mirrors sendPageInFunctionBackward at page level.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void sendPageInFunctionFrontward([In()] int p_functIndex, [In()] int p_pageIndex, [In()] bool p_allFront);

        /// <summary>
        /// Mirrors sendFunctionBackward at function level.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void sendFunctionFrontward([In()] int p_functIndex, [In()] bool p_allFront);

        /// <summary>
        /// p_option is a plain int whose accepted values are defined by the control.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void alignSelectedObjects([In()] int p_option);

        /// <summary>
        /// Takes no arguments and works on state inside the control.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void reorderPortraitList();

        /// <summary>
        /// The file name is passed as a BSTR, and path handling is up to the control.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void addResourceToTable([MarshalAs(UnmanagedType.BStr), In()] string p_fileName);

        /// <summary>
        /// Width and height are ints with no unit stated here. setProjectViewSize takes the same
        /// pair under a different DispId.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setInterfaceScreenSize([In()] int p_width, [In()] int p_height);

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setCurrentProjectClosed();

        /// <summary>
        /// Separate from setInterfaceScreenSize (DispId 43) although it has the same int
        /// width/height signature.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setProjectViewSize([In()] int p_width, [In()] int p_height);

        /// <summary>
        /// Takes a target file name plus a bool p_complete.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void captureScreenToFile([MarshalAs(UnmanagedType.BStr), In()] string p_fileName, [In()] bool p_complete);

        /// <summary>
        /// Passes the snap flag and the grid size together in one call.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setSnapGrid([In()] bool p_snap, [In()] int p_grid_size);

        /// <summary>
        /// Sends the path string along with a theme index, the same kind of int that setTheme
        /// takes.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setProjectPath([MarshalAs(UnmanagedType.BStr), In()] string p_path, [In()] int p_themeInd);

        /// <summary>
        /// Takes one int and has its own DispId, 49, apart from setValue (DispId 51).
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void set_value_2([In()] int p_val);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void about();

        /// <summary>
        /// Has its own DispId, 51, apart from set_value_2 (DispId 49).
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setValue([In()] int p_i);

        /// <summary>
        /// The popup members name popups by string GUID, except createNewPopup, which takes
        /// p_objXml.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setPopupByGuid([MarshalAs(UnmanagedType.BStr), In()] string p_guidPopup);

        /// <summary>
        /// The popup definition arrives as one p_objXml string for the control to parse.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void createNewPopup([MarshalAs(UnmanagedType.BStr), In()] string p_objXml);

        /// <summary>
        /// Takes a popup GUID plus a text attribute/value pair, the same shape as the other
        /// property setters.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void setPopupPropertyByGuid([MarshalAs(UnmanagedType.BStr), In()] string p_popupGuid, [MarshalAs(UnmanagedType.BStr), In()] string p_attribute, [MarshalAs(UnmanagedType.BStr), In()] string p_value);

        /// <summary>
        /// Removes one popup by its GUID, while deleteAllPopups takes no arguments.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void deletePopup([MarshalAs(UnmanagedType.BStr), In()] string p_popupGuid);

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void deleteAllPopups();

        /// <summary>
        /// Takes no arguments and is a separate DispId from deleteAllPopups.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void closeAllPopup();

        /// <summary>
        /// The group is named by GUID string, and the hidden state is passed as a bool.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void changeIsHiddenOfGroup([MarshalAs(UnmanagedType.BStr), In()] string p_groupGuid, [In()] bool p_isHidden);

        /// <summary>
        /// Both the line name and the device GUID are strings.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void changeProductLine([MarshalAs(UnmanagedType.BStr), In()] string p_lineName, [MarshalAs(UnmanagedType.BStr), In()] string p_devGuid);

        /// <summary>
        /// The device is named only by GUID string.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void removeDevice([MarshalAs(UnmanagedType.BStr), In()] string p_devGuid);

        /// <summary>
        /// One string argument, p_guidToCheck, is used for both a function and a device.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void selectFunctionOrDevByGuid([MarshalAs(UnmanagedType.BStr), In()] string p_guidToCheck);

        /// <summary>
        /// Takes a font file path, a font name and an int index.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void installNewFontTTF([MarshalAs(UnmanagedType.BStr), In()] string p_fontPath, [MarshalAs(UnmanagedType.BStr), In()] string p_fontName, [In()] int p_indexFont);

        /// <summary>
        /// A single bool flag, passed as VT_BOOL.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void changeSendMousePositionEnable([In()] bool p_option);

        /// <summary>
        /// The colour is passed as a string, and its format is defined by the control.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void changeAlertColorHeader([MarshalAs(UnmanagedType.BStr), In()] string p_newColor);

        /// <summary>
        /// A single bool, like showHeaderPro, which has its own DispId.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void changeAlertHeaderVisible([In()] bool p_statusVis);

        /// <summary>
        /// The last DispId in the interface. The ids here run without gaps from 3 to 66.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig()]
        void showHeaderPro([In()] bool p_statusVis);
    }
}
