/*
 * Declares a late-bound COM automation interface for driving an external component, plus delegate
 * types whose signatures match callbacks from it. Each interface call goes through IDispatch, so
 * the runtime finds a method by its DispId number rather than by its name or position. Strings
 * cross as BSTRs. Commands pick content either by integer index (theme, function, page) or by
 * string identifier (objects, groups, popups, devices), and XML strings carry new objects and
 * pages. The delegates carry notifications such as selection changes, object positions and
 * completion flags.
 */
namespace calnoRel
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID means the runtime supplies no implementation. An instance must come
    /// from COM and answer QueryInterface for this IID. Because the interface is IDispatch-only,
    /// changing a DispId breaks that call, while renaming or reordering methods does not.
    /// </summary>
    [ComImport, Guid("A5EC7D99-CEC9-4BD1-8336-ED15A579B186"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IQElrivexAx
    {
        [DispId(4)]
        void setTheme([In] int p_themeIndex);

        [DispId(5)]
        void setFunctionByIndex([In] int p_functIndex);

        [DispId(6)]
        void setFunctionPropertyByIndex([In] int p_functIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_attribute, [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// Despite ByIndex in its name, this method picks the function by a string identifier,
        /// whereas DispId 6 takes an integer index.
        /// </summary>
        [DispId(7)]
        void setFunctionPropertyByIndexNoMove([In, MarshalAs(UnmanagedType.BStr)] string p_functGuid, [In, MarshalAs(UnmanagedType.BStr)] string p_attribute, [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        [DispId(9)]
        void setPageOfFunctionByIndex([In] int p_functIndex, [In] int p_pageIndex);

        [DispId(10)]
        void setPagePropertyByIndex([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_attribute, [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and frees the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(11)]
        string getDllInfo();

        [DispId(13)]
        void setPagePropertyByGuid([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In, MarshalAs(UnmanagedType.BStr)] string p_pageId, [In, MarshalAs(UnmanagedType.BStr)] string p_attribute, [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        [DispId(14)]
        void selectObjectOfPage([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] bool p_multiOn);

        [DispId(15)]
        void setShowGridEnable([In] bool p_enable);

        [DispId(17)]
        void selectGroupOfPage([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_groupId);

        [DispId(18)]
        void selectAllObjectsOfPage([In] int p_functIndex, [In] int p_pageIndex);

        /// <summary>
        /// Ids switch to hexadecimal from here. 0x15 is 21 and 0x16 is 22, and the decimal ids 30
        /// and 38 further down fit the same run between 0x1d (29) and 0x27 (39).
        /// </summary>
        [DispId(0x15)]
        void setObjectPropertyByGuid([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In, MarshalAs(UnmanagedType.BStr)] string p_attribute, [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        [DispId(0x16)]
        void setPortraitOrderForObject([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] int p_value);

        /// <summary>
        /// The new object is described by the XML text in p_objXml. It lands on the page found by
        /// function index, then page index within that function.
        /// </summary>
        [DispId(0x17)]
        void addObjectToPageInFunction([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        [DispId(0x18)]
        void addNewDevice([In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        [DispId(0x19)]
        void addPageToFunction([In] int p_functIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        /// <summary>
        /// The insert position is passed as a string rather than an int, so callers must format the
        /// index as text.
        /// </summary>
        [DispId(0x1a)]
        void addPageToFunctionAtPos([In] int p_functIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objXml, [In, MarshalAs(UnmanagedType.BStr)] string p_indexPos);

        [DispId(0x1b)]
        void deleteSelectedObjects();

        [DispId(0x1c)]
        void removeGroup([In, MarshalAs(UnmanagedType.BStr)] string p_groupId);

        /// <summary>
        /// p_objsIds packs several object identifiers into one string; this declaration does not
        /// fix how they are separated.
        /// </summary>
        [DispId(0x1d)]
        void removeObjectsFromGroup([In, MarshalAs(UnmanagedType.BStr)] string p_groupId, [In, MarshalAs(UnmanagedType.BStr)] string p_objsIds);

        [DispId(30)]
        void deleteObjectsInPageInFunction([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objsIds);

        [DispId(0x1f)]
        void deletePageInFunction([In] int p_functIndex, [In] int p_pageIndex);

        /// <summary>
        /// The group is created with the identifier the caller supplies, so p_groupId is the value
        /// later passed to removeGroup or removeObjectsFromGroup.
        /// </summary>
        [DispId(0x21)]
        void addGroupToPageInFunction([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_groupId, [In, MarshalAs(UnmanagedType.BStr)] string p_objsIds);

        [DispId(0x23)]
        void sendPageInFunctionBackward([In] int p_functIndex, [In] int p_pageIndex, [In] bool p_allBack);

        [DispId(0x24)]
        void sendFunctionBackward([In] int p_functIndex, [In] bool p_allBack);

        [DispId(0x25)]
        void sendObjectInPageFrontward([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] bool p_allFront);

        [DispId(38)]
        void sendPageInFunctionFrontward([In] int p_functIndex, [In] int p_pageIndex, [In] bool p_allFront);

        [DispId(0x27)]
        void sendFunctionFrontward([In] int p_functIndex, [In] bool p_allFront);

        [DispId(40)]
        void alignSelectedObjects([In] int p_option);

        [DispId(0x29)]
        void reorderPortraitList();

        [DispId(0x2a)]
        void addResourceToTable([In, MarshalAs(UnmanagedType.BStr)] string p_fileName);

        /// <summary>
        /// Width and height are plain ints; nothing here checks their range or sign before they are
        /// sent.
        /// </summary>
        [DispId(0x2b)]
        void setInterfaceScreenSize([In] int p_width, [In] int p_height);

        [DispId(0x2c)]
        void setCurrentProjectClosed();

        [DispId(0x2d)]
        void setProjectViewSize([In] int p_width, [In] int p_height);

        [DispId(0x2e)]
        void captureScreenToFile([In, MarshalAs(UnmanagedType.BStr)] string p_fileName, [In] bool p_complete);

        /// <summary>
        /// p_grid_size is sent alongside the snap flag even when p_snap is false.
        /// </summary>
        [DispId(0x2f)]
        void setSnapGrid([In] bool p_snap, [In] int p_grid_size);

        /// <summary>
        /// The theme index travels with the path in one call, separately from setTheme at DispId 4.
        /// </summary>
        [DispId(0x30)]
        void setProjectPath([In, MarshalAs(UnmanagedType.BStr)] string p_path, [In] int p_themeInd);

        [DispId(0x34)]
        void setPopupByGuid([In, MarshalAs(UnmanagedType.BStr)] string p_guidPopup);

        [DispId(0x35)]
        void createNewPopup([In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        [DispId(0x36)]
        void setPopupPropertyByGuid([In, MarshalAs(UnmanagedType.BStr)] string p_popupGuid, [In, MarshalAs(UnmanagedType.BStr)] string p_attribute, [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        [DispId(0x37)]
        void deletePopup([In, MarshalAs(UnmanagedType.BStr)] string p_popupGuid);

        [DispId(0x38)]
        void deleteAllPopups();

        [DispId(0x39)]
        void closeAllPopup();

        [DispId(0x3a)]
        void changeIsHiddenOfGroup([In, MarshalAs(UnmanagedType.BStr)] string p_groupGuid, [In] bool p_isHidden);

        [DispId(0x3b)]
        void changeProductLine([In, MarshalAs(UnmanagedType.BStr)] string p_lineName, [In, MarshalAs(UnmanagedType.BStr)] string p_devGuid);

        [DispId(60)]
        void removeDevice([In, MarshalAs(UnmanagedType.BStr)] string p_devGuid);

        [DispId(0x3d)]
        void selectFunctionOrDevByGuid([In, MarshalAs(UnmanagedType.BStr)] string p_guidToCheck);

        /// <summary>
        /// Both the font file path and the font name are passed, along with an integer slot in
        /// p_indexFont.
        /// </summary>
        [DispId(0x3e)]
        void installNewFontTTF([In, MarshalAs(UnmanagedType.BStr)] string p_fontPath, [In, MarshalAs(UnmanagedType.BStr)] string p_fontName, [In] int p_indexFont);

        [DispId(0x3f)]
        void changeSendMousePositionEnable([In] bool p_option);

        [DispId(0x40)]
        void changeAlertColorHeader([In, MarshalAs(UnmanagedType.BStr)] string p_newColor);

        [DispId(0x41)]
        void changeAlertHeaderVisible([In] bool p_statusVis);

        [DispId(0x42)]
        void showHeaderPro([In] bool p_statusVis);
    }

    /// <summary>
    /// The [In] and BStr attributes on these delegates tell the marshaler how to convert native
    /// arguments when unmanaged code invokes them. This first one takes no arguments.
    /// </summary>
    public delegate void IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler();

    public delegate void IQElrivexAxEvents_changingLineEndedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p0);

    public delegate void IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler([In] bool p0);

    public delegate void IQElrivexAxEvents_fromUIConsoleMessageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_message);

    public delegate void IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId);

    /// <summary>
    /// The function and page arrive here as string identifiers, while the commands above address
    /// pages by integer indexes, so handlers cannot pass these values straight back to index-based
    /// calls.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In, MarshalAs(UnmanagedType.BStr)] string p_page_guid);

    public delegate void IQElrivexAxEvents_fromUIFontInstalledStatusEventHandler([In] bool p0);

    /// <summary>
    /// This callback mixes identifier kinds: the function is a string, the page an int index, and
    /// the object a string.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUIObjectDeselectedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index, [In, MarshalAs(UnmanagedType.BStr)] string p_objId);

    /// <summary>
    /// Besides the x and y coordinates, the handler receives p_index and p_total_item, which
    /// together place this object within a larger set.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] int p_x, [In] int p_y, [In] int p_index, [In] int p_total_item);
}
