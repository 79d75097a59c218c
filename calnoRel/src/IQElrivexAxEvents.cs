namespace calnoRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event dispinterface of the control, implemented by the sink. The DispIds follow the order
    /// of the sink's callbacks.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IQElrivexAxEvents
    {
        [DispId(1)] void valueChanged();
        [DispId(2)] void fromUIConsoleMessage([In, MarshalAs(UnmanagedType.BStr)] string p_message);
        [DispId(3)] void fromUIProjectLoaded();
        [DispId(4)] void fromUICurrentSelectedFunctionChanged([In, MarshalAs(UnmanagedType.BStr)] string p_functId);
        [DispId(5)] void fromUICurrentSelectedPageChanged([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In, MarshalAs(UnmanagedType.BStr)] string p_page_guid);
        [DispId(6)] void fromUISelectedObjectChanged([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index, [In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] bool p_multi);
        [DispId(7)] void fromUIObjectDeselected([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index, [In, MarshalAs(UnmanagedType.BStr)] string p_objId);
        [DispId(8)] void fromUIObjectPositionChanged([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] int p_x, [In] int p_y, [In] int p_index, [In] int p_total_item);
        [DispId(9)] void fromUIObjectSizeChanged([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] int p_width, [In] int p_height);
        [DispId(10)] void fromUIRequestProjectPath();
        [DispId(11)] void allPopupsAreClosedAdvice();
        [DispId(12)] void fromUICaptureScreenEndStatus([In] bool p0);
        [DispId(13)] void fromUIAdvicePageReady([In] bool p_ready, [In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index);
        [DispId(14)] void changingLineEnded([In, MarshalAs(UnmanagedType.BStr)] string p0);
        [DispId(15)] void fromUIfuncDeleted([In] bool p_deleted, [In, MarshalAs(UnmanagedType.BStr)] string p_functId);
        [DispId(16)] void fromUIfuncCreated([In, MarshalAs(UnmanagedType.BStr)] string p_functId);
        [DispId(17)] void fromUImouseMoved([In] double p0, [In] double p1);
        [DispId(18)] void fromUIFontInstalledStatus([In] bool p0);
    }

    /// <summary>
    /// The control's events as .NET events, one per callback of IQElrivexAxEvents.
    /// </summary>
    [ComVisible(false)]
    public interface IQElrivexAxEvents_Event
    {
        event IQElrivexAxEvents_valueChangedEventHandler valueChanged;
        event IQElrivexAxEvents_fromUIConsoleMessageEventHandler fromUIConsoleMessage;
        event IQElrivexAxEvents_fromUIProjectLoadedEventHandler fromUIProjectLoaded;
        event IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler fromUICurrentSelectedFunctionChanged;
        event IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler fromUICurrentSelectedPageChanged;
        event IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler fromUISelectedObjectChanged;
        event IQElrivexAxEvents_fromUIObjectDeselectedEventHandler fromUIObjectDeselected;
        event IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler fromUIObjectPositionChanged;
        event IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler fromUIObjectSizeChanged;
        event IQElrivexAxEvents_fromUIRequestProjectPathEventHandler fromUIRequestProjectPath;
        event IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler allPopupsAreClosedAdvice;
        event IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler fromUICaptureScreenEndStatus;
        event IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler fromUIAdvicePageReady;
        event IQElrivexAxEvents_changingLineEndedEventHandler changingLineEnded;
        event IQElrivexAxEvents_fromUIfuncDeletedEventHandler fromUIfuncDeleted;
        event IQElrivexAxEvents_fromUIfuncCreatedEventHandler fromUIfuncCreated;
        event IQElrivexAxEvents_fromUImouseMovedEventHandler fromUImouseMoved;
        event IQElrivexAxEvents_fromUIFontInstalledStatusEventHandler fromUIFontInstalledStatus;
    }

    /// <summary>
    /// The control as its users see it: its methods and its events.
    /// </summary>
    [ComImport, Guid("A5EC7D99-CEC9-4BD1-8336-ED15A579B186"), CoClass(typeof(QElrivexAxClass))]
    public interface QElrivexAx : IQElrivexAx, IQElrivexAxEvents_Event
    {
    }

    public delegate void IQElrivexAxEvents_valueChangedEventHandler();

    public delegate void IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index, [In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] bool p_multi);

    public delegate void IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler([In] bool p_ready, [In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index);

    public delegate void IQElrivexAxEvents_fromUIfuncDeletedEventHandler([In] bool p_deleted, [In, MarshalAs(UnmanagedType.BStr)] string p_functId);

    public delegate void IQElrivexAxEvents_fromUIfuncCreatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId);

    /// <summary>
    /// Event handler delegates: their parameter lists and BSTR marshalling must mirror the
    /// control's event interface, or the sink will receive mismatched arguments.
    /// </summary>
    public delegate void IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler();

    public delegate void IQElrivexAxEvents_changingLineEndedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p0);

    public delegate void IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler([In] bool p0);

    public delegate void IQElrivexAxEvents_fromUIConsoleMessageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_message);

    public delegate void IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId);

    public delegate void IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In, MarshalAs(UnmanagedType.BStr)] string p_page_guid);

    public delegate void IQElrivexAxEvents_fromUIFontInstalledStatusEventHandler([In] bool p0);

    /// <summary>
    /// The function is identified by GUID string but the page by integer index here, unlike the
    /// page-changed event, which passes both as GUIDs.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUIObjectDeselectedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_functId, [In] int p_page_index, [In, MarshalAs(UnmanagedType.BStr)] string p_objId);

    /// <summary>
    /// Besides the new x and y coordinates, this reports the object's index and the total item
    /// count.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] int p_x, [In] int p_y, [In] int p_index, [In] int p_total_item);

    /// <summary>
    /// The object id arrives as a BSTR, and width and height are plain ints.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_objId, [In] int p_width, [In] int p_height);

    /// <summary>
    /// Takes no arguments, so it only signals that loading is complete.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUIProjectLoadedEventHandler();

    public delegate void IQElrivexAxEvents_fromUIRequestProjectPathEventHandler();

    /// <summary>
    /// Both coordinates arrive as doubles named only by position, so callers must keep the argument
    /// order.
    /// </summary>
    public delegate void IQElrivexAxEvents_fromUImouseMovedEventHandler([In] double p0, [In] double p1);
}
