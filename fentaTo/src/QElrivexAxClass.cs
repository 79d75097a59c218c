/*
 * Binds managed code to an ActiveX control's methods. Each member is an extern declaration with no
 * managed body, so a call marshals its arguments and goes straight to the COM object this class
 * creates, and the class holds no managed state of its own. Strings cross as BSTR, ints as 32-bit
 * values, and the two coordinates as 32-bit floats. Most editing calls find their target either by
 * an integer function index plus page index or by string ids, and the signature shows which form
 * each method takes. Any rule about call order or valid ranges is enforced by the control, not
 * here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fentaTo
{
    /// <summary>
    /// Runtime-callable wrapper for the registered ActiveX control. ComImport with extern
    /// InternalCall members means no managed bodies exist, and every call goes through the runtime
    /// to the COM object created from this Guid. The Guid must match the CLSID the control is
    /// registered under, or creation fails. ClassInterfaceType.None exposes no generated class
    /// interface, so callers bind through IQElrivexAx or QElrivexAx. Events come from
    /// IQElrivexAxEvents via IQElrivexAxEvents_Event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IQElrivexAxEvents))]
    [Guid("50477337-58FE-4898-8FFC-6F6199CEAE08")]
    [TypeLibType(
        TypeLibTypeFlags.FAppObject |
        TypeLibTypeFlags.FCanCreate |
        TypeLibTypeFlags.FPreDeclId |
        TypeLibTypeFlags.FControl |
        TypeLibTypeFlags.FAggregatable)]
    [ComImport]
    public class QElrivexAxClass : IQElrivexAx, QElrivexAx, IQElrivexAxEvents_Event
    {
        /// <summary>
        /// DispId 3 is the dispatch number that late-bound callers use, and it must match the
        /// control's own numbering; changing it or any DispId below breaks IDispatch calls to that
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void setText([In, MarshalAs(UnmanagedType.BStr)] string p_string_);

        /// <summary>
        /// p_themeIndex is passed as a plain 32-bit int, and nothing here checks its range, so any
        /// value, negative included, reaches the control unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void setTheme([In] int p_themeIndex);

        /// <summary>
        /// As with the theme index, no bounds check happens on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void setFunctionByIndex([In] int p_functIndex);

        /// <summary>
        /// The attribute and its value both travel as BSTR text, so a numeric or boolean property
        /// value has to be formatted as a string by the caller before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void setFunctionPropertyByIndex(
            [In] int p_functIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// Unlike setFunctionPropertyByIndex, the target here is named by the string p_functGuid
        /// rather than an int index; the attribute/value pair is passed the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void setFunctionPropertyByIndexNoMove(
            [In, MarshalAs(UnmanagedType.BStr)] string p_functGuid,
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// Both arguments are ints given in the order function index, then page index; swapping
        /// them still compiles but addresses a different target.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void setPageOfFunctionByIndex(
            [In] int p_functIndex,
            [In] int p_pageIndex);

        /// <summary>
        /// Two int indexes followed by two BSTRs; the same function-index/page-index pair recurs in
        /// the select, add, delete and send calls below.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void setPagePropertyByIndex(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// The only member here that returns a value: the control's BSTR result is marshaled into a
        /// managed string for the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getDllInfo();

        /// <summary>
        /// String-keyed counterpart of setPagePropertyByIndex, with function and page given as
        /// string ids instead of int indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void setPagePropertyByGuid(
            [In, MarshalAs(UnmanagedType.BStr)] string p_functId,
            [In, MarshalAs(UnmanagedType.BStr)] string p_pageId,
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// p_objId is a string id that the control looks up within the page picked by the two
        /// indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void selectObjectOfPage([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_objId);

        /// <summary>
        /// Same shape as selectObjectOfPage, with a group id string in place of the object id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void selectGroupOfPage([In] int p_functIndex, [In] int p_pageIndex, [In, MarshalAs(UnmanagedType.BStr)] string p_groupId);

        /// <summary>
        /// Takes only the index pair; unlike the two select calls above, no id string is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void selectAllObjectsOfPage([In] int p_functIndex, [In] int p_pageIndex);

        /// <summary>
        /// p_x and p_y are 32-bit floats, so a caller holding doubles must narrow them: 10.5 passes
        /// exactly, while 0.1 is rounded to the nearest float.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void setObjectOfPageToPosition(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objId,
            [In] float p_x,
            [In] float p_y);

        /// <summary>
        /// No function, page or object is passed, so the control decides from its own state which
        /// object is affected.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void setSelectedObjectProperty(
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// Identifies the object by string id alone, with no function or page index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void setObjectPropertyByGuid(
            [In, MarshalAs(UnmanagedType.BStr)] string p_objId,
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// Mixes a string object id with an int value, unlike the all-string property setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void setPortraitOrderForObject(
            [In, MarshalAs(UnmanagedType.BStr)] string p_objId,
            [In] int p_value);

        /// <summary>
        /// p_objXml is passed whole as one BSTR; any parsing or validation of its content happens
        /// in the control, not in this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void addObjectToPageInFunction(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        /// <summary>
        /// Same as addObjectToPageInFunction without the page index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void addPageToFunction(
            [In] int p_functIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        /// <summary>
        /// p_indexPos is declared as a string, although other positions in this class are ints, so
        /// the caller must pass it as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void addPageToFunctionAtPos(
            [In] int p_functIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objXml,
            [In, MarshalAs(UnmanagedType.BStr)] string p_indexPos);

        /// <summary>
        /// Parameterless, so which objects are affected is decided by the control's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void deleteSelectedObjects();

        /// <summary>
        /// The group is named only by its string id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void removeGroup([In, MarshalAs(UnmanagedType.BStr)] string p_groupId);

        /// <summary>
        /// p_objsIds is a single BSTR even though the name is plural; how several ids are separated
        /// inside it is set by the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void removeObjectsFromGroup(
            [In, MarshalAs(UnmanagedType.BStr)] string p_groupId,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objsIds);

        /// <summary>
        /// Same single-BSTR id list as removeObjectsFromGroup, scoped by the function and page
        /// index pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void deleteObjectsInPageInFunction(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objsIds);

        /// <summary>
        /// Both arguments are ints in function-then-page order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void deletePageInFunction(
            [In] int p_functIndex,
            [In] int p_pageIndex);

        /// <summary>
        /// Takes a string function id rather than the int index most function-level calls use.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void refreshPagesInFunction([In, MarshalAs(UnmanagedType.BStr)] string p_functId);

        /// <summary>
        /// The group id and the object ids are both strings, after the usual index pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void addGroupToPageInFunction(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_groupId,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objsIds);

        /// <summary>
        /// With no MarshalAs on the bool, COM interop marshals it as a VARIANT_BOOL, so false and
        /// true reach the control as 0 and -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void sendObjectInPageBackward(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objId,
            [In] bool p_allBack);

        /// <summary>
        /// The six send methods form backward/frontward pairs at object, page and function level,
        /// and each pair takes the same arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void sendPageInFunctionBackward(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In] bool p_allBack);

        /// <summary>
        /// Function-level backward call: one index and the bool flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void sendFunctionBackward(
            [In] int p_functIndex,
            [In] bool p_allBack);

        /// <summary>
        /// Frontward mirror of sendObjectInPageBackward, with p_allFront in place of p_allBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void sendObjectInPageFrontward(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In, MarshalAs(UnmanagedType.BStr)] string p_objId,
            [In] bool p_allFront);

        /// <summary>
        /// Frontward mirror of sendPageInFunctionBackward.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void sendPageInFunctionFrontward(
            [In] int p_functIndex,
            [In] int p_pageIndex,
            [In] bool p_allFront);

        /// <summary>
        /// Frontward mirror of sendFunctionBackward.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void sendFunctionFrontward(
            [In] int p_functIndex,
            [In] bool p_allFront);

        /// <summary>
        /// p_option is a raw int with no enum declared here, so the meaning of each value is set by
        /// the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void alignSelectedObjects([In] int p_option);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void reorderPortraitList();

        /// <summary>
        /// The file name is passed as text; the control resolves the path.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void addResourceToTable([In, MarshalAs(UnmanagedType.BStr)] string p_fileName);

        /// <summary>
        /// Width comes before height, both as ints; swapping them still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void setInterfaceScreenSize([In] int p_width, [In] int p_height);

        /// <summary>
        /// Same width-then-height int order as setInterfaceScreenSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void setProjectViewSize([In] int p_width, [In] int p_height);

        /// <summary>
        /// The target file name is passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void captureScreenToFile([In, MarshalAs(UnmanagedType.BStr)] string p_fileName);

        /// <summary>
        /// The bool marshals as VARIANT_BOOL like the send flags, followed by an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void setSnapGrid([In] bool p_snap, [In] int p_grid_size);

        /// <summary>
        /// Takes a path string together with an int theme index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void setProjectPath([In, MarshalAs(UnmanagedType.BStr)] string p_path, [In] int p_themeInd);

        /// <summary>
        /// Explicit interface implementation, so this member can only be called through an
        /// IQElrivexAx reference, not on the class. The DispId must stay 43 to match the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        extern void IQElrivexAx.set_value_2([In] int p_val);

        /// <summary>
        /// Takes no arguments and returns nothing, like reorderPortraitList.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void about();

        /// <summary>
        /// Has the same int parameter shape as the explicit set_value_2, but DispIds 45 and 43 make
        /// them separate dispatch members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void setValue([In] int p_i);

        /// <summary>
        /// The popup is named by a string id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern void setPopupByGuid([In, MarshalAs(UnmanagedType.BStr)] string p_guidPopup);

        /// <summary>
        /// The whole p_objXml string is passed as one BSTR, as in the add calls above.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void createNewPopup([In, MarshalAs(UnmanagedType.BStr)] string p_objXml);

        /// <summary>
        /// String-keyed setter shaped like setFunctionPropertyByIndexNoMove, with a popup id as the
        /// first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern void setPopupPropertyByGuid(
            [In, MarshalAs(UnmanagedType.BStr)] string p_popupGuid,
            [In, MarshalAs(UnmanagedType.BStr)] string p_attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string p_value);

        /// <summary>
        /// Removes by popup id; deleteAllPopups below takes no id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern void deletePopup([In, MarshalAs(UnmanagedType.BStr)] string p_popupGuid);

        /// <summary>
        /// Parameterless.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void deleteAllPopups();

        /// <summary>
        /// Parameterless, like deleteAllPopups, but a separate member with its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void closeAllPopup();

        /// <summary>
        /// The group id is a string, and the bool marshals as VARIANT_BOOL like the other flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void changeIsHiddenOfGroup(
            [In, MarshalAs(UnmanagedType.BStr)] string p_groupGuid,
            [In] bool p_isHidden);
    }
}
