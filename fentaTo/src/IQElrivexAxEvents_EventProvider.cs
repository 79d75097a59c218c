/*
 * Bridges a COM connection point to strongly typed .NET handlers. Each add_ method finds the
 * connection point on the source if none is held, advises a new sink helper that carries one
 * handler and its cookie, and records that helper in a list. Each remove_ method detaches the
 * first helper whose matching delegate equals the handler. When that helper was the last one in
 * the list, it releases the connection point and drops the list, so the next add_ goes through
 * Init again. All events share the one connection point, the one helper list and a lock on the
 * instance, and the source is held only weakly.
 */
using System;
using System.Runtime.InteropServices;

namespace fentaTo
{
    /// <summary>
    /// Implements the logic necessary to provide strongly typed events
    ///  for the IQElrivexAxEvents interface provided by the coclass IQElrivexAx.
    ///  The connection point is obtained from the object passed into the constructor.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class IQElrivexAxEvents_EventProvider : IQElrivexAxEvents_Event, IDisposable
    {
        #region Private Vars

        /// <summary> 
        /// weakreference connPointContainer object
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        /// <summary> 
        /// Helper Classes
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// connectionPoint to the server object
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        #endregion

        /// <summary>
        /// Looks up the connection point for the event interface named by the GUID below on the
        /// weakly held source, and starts an empty helper list. Every add_ method calls this
        /// whenever no connection point is held, both before the first subscription and after the
        /// last handler was removed, so the source must still be reachable through the weak
        /// reference at that moment.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;

            // Interface ID of the outgoing event interface whose connection point is requested;
            // FindConnectionPoint takes it by reference.
            Guid tmpGuid = new Guid(
               new byte[] { 0xFD, 0xBC, 0xBF, 0x5B, 0xFD, 0x20, 0xA3, 0x48, 0x96, 0xC7, 0x1F, 0x66, 0x49, 0xCD, 0x1F, 0x52 });

            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)
             (m_wkConnectionPointContainer.Target))
                                          .FindConnectionPoint(ref tmpGuid, out tmp);


            // Storing a non-null connection point is what add_ methods test to decide whether Init
            // must run again.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            // Created together with the connection point because remove_ methods clear both at
            // once; add_ methods rely on the list existing whenever the connection point does.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        #region Event Specific Code
        /// <summary>
        /// Add/Remove functions for valueChanged
        /// </summary>
        public void add_valueChanged(IQElrivexAxEvents_valueChangedEventHandler h)
        {
            // Every add_ and remove_ locks this same instance, so the null check, Init, Advise and
            // the list update happen as one step relative to other subscriptions.
            lock (this)
            {
                // Null before the first subscription and again after the last handler of any event
                // was removed, so connecting happens on demand.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // Each subscription gets its own sink and its own Advise, so one handler added
                // twice yields two helpers with two cookies.
                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                // The cookie is kept on the helper because Unadvise in the matching remove_ method
                // needs it to detach exactly this sink.
                tmp.m_dwCookie = cookie;
                // Only the valueChanged delegate is assigned on this helper, which is how
                // remove_valueChanged later tells its helpers apart from those of other events.
                tmp.m_valueChangedDelegate = h;

                // Reached only after Advise returned, so the list holds only sinks the source has
                // accepted.
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Detaches the first helper whose valueChanged delegate equals h; a handler that was never
        /// added, or a call while nothing is connected, changes nothing. Example: with three
        /// helpers listed, removing the second unadvises its cookie and leaves two, still
        /// connected.
        /// </summary>
        public void remove_valueChanged(IQElrivexAxEvents_valueChangedEventHandler h)
        {
            lock (this)
            {
                // Null before any add_ and after the last remove, in which case there is nothing
                // to detach.
                if (m_aEventSinkHelpers != null)
                {
                    // Count taken before any removal; since the loop stops at the first match,
                    // shrinking the list inside it causes no skipped or out-of-range reads.
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        // The null test skips helpers created for other events; Delegate equality
                        // compares target and method, so a newly built delegate for the same
                        // method and object matches the one that was added.
                        if ((helper.m_valueChangedDelegate != null) &&
                            (helper.m_valueChangedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            // Unadvise with the stored cookie stops the source from calling this
                            // particular sink.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // maxIndex is the count before removal, so 1 means the list is now
                            // empty. Example: one helper at index 0 is removed, count drops to 0
                            // and the connection is released; with two helpers, one of any event,
                            // the connection stays.
                            if (maxIndex <= 1)
                            {
                                // Releasing the runtime wrapper and then nulling both fields
                                // returns the provider to its state before Init, so a later add_
                                // for any event reconnects.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one helper is detached per call, so a handler added twice needs
                            // two removes.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIConsoleMessage
        /// </summary>
        public void add_fromUIConsoleMessage(IQElrivexAxEvents_fromUIConsoleMessageEventHandler h)
        {
            // Same lock as every other subscription method, so this event's helpers and those of
            // other events are never modified concurrently.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Runs only when nothing is connected; an existing connection point is shared
                    // with all other events.
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Only the console message delegate is set, so this helper is found solely by
                // remove_fromUIConsoleMessage.
                tmp.m_fromUIConsoleMessageDelegate = h;

                // Joins the one list that holds helpers for all events, so its presence keeps the
                // shared connection alive.
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Detaches the first helper holding an equal console message delegate and leaves helpers
        /// for other events untouched.
        /// </summary>
        public void remove_fromUIConsoleMessage(IQElrivexAxEvents_fromUIConsoleMessageEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIConsoleMessageDelegate != null) &&
                            (helper.m_fromUIConsoleMessageDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // The count covers helpers of every event. Example: one valueChanged
                            // helper plus one console message helper gives maxIndex 2, so removing
                            // the console message one keeps the connection for valueChanged.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIProjectLoaded
        /// </summary>
        public void add_fromUIProjectLoaded(IQElrivexAxEvents_fromUIProjectLoadedEventHandler h)
        {
            // Subscribing follows the same lock, lazy Init, Advise and record sequence as the
            // other events.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                // Stored so remove_fromUIProjectLoaded can pass this exact cookie to Unadvise.
                tmp.m_dwCookie = cookie;
                tmp.m_fromUIProjectLoadedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Finds the first helper with an equal project-loaded delegate; helpers whose field is
        /// null belong to other events and are skipped.
        /// </summary>
        public void remove_fromUIProjectLoaded(IQElrivexAxEvents_fromUIProjectLoadedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIProjectLoadedDelegate != null) &&
                            (helper.m_fromUIProjectLoadedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Releases the shared connection only when this removal emptied the
                            // list of all events' helpers.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUICurrentSelectedFunctionChanged
        /// </summary>
        public void add_fromUICurrentSelectedFunctionChanged(IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler h)
        {
            // Serialized with every other add_ and remove_ through the instance lock.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                // Cookie and delegate are assigned only after Advise returns them, so a failed
                // Advise leaves no half-built helper in the list.
                tmp.m_dwCookie = cookie;
                tmp.m_fromUICurrentSelectedFunctionChangedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Removes one matching subscription; if h was never added, the loop finishes without any
        /// Unadvise.
        /// </summary>
        public void remove_fromUICurrentSelectedFunctionChanged(IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUICurrentSelectedFunctionChangedDelegate != null) &&
                            (helper.m_fromUICurrentSelectedFunctionChangedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // maxIndex of 1 or less means no helper of any event remains after
                            // this removal.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUICurrentSelectedPageChanged
        /// </summary>
        public void add_fromUICurrentSelectedPageChanged(IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler h)
        {
            // Same lazy connect and advise sequence as the other events, under the shared lock.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Only this delegate is assigned on the new helper, tying it to this event's
                // remove_ method.
                tmp.m_fromUICurrentSelectedPageChangedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Matches by delegate equality on the page-changed field; only the first match is
        /// detached.
        /// </summary>
        public void remove_fromUICurrentSelectedPageChanged(IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUICurrentSelectedPageChangedDelegate != null) &&
                            (helper.m_fromUICurrentSelectedPageChangedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Once the list is empty the connection point is released and both
                            // fields cleared, so the next add_ of any event reconnects via Init.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUISelectedObjectChanged
        /// </summary>
        public void add_fromUISelectedObjectChanged(IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler h)
        {
            // Serialized with all other subscriptions through the lock on this instance.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // The selected-object delegate is the only one set here, so other remove_ methods
                // never match this helper.
                tmp.m_fromUISelectedObjectChangedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Detaches the first helper whose selected-object delegate equals h; a second equal
        /// subscription stays until another call.
        /// </summary>
        public void remove_fromUISelectedObjectChanged(IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUISelectedObjectChangedDelegate != null) &&
                            (helper.m_fromUISelectedObjectChangedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Test uses the pre-removal count, so the connection is released only
                            // when this was the very last helper.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIObjectDeselected
        /// </summary>
        public void add_fromUIObjectDeselected(IQElrivexAxEvents_fromUIObjectDeselectedEventHandler h)
        {
            // Connects on demand, then advises a dedicated sink for this handler.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Sets only the deselected delegate, which is the field
                // remove_fromUIObjectDeselected inspects.
                tmp.m_fromUIObjectDeselectedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// No-op when nothing is connected or no helper holds an equal deselected delegate.
        /// </summary>
        public void remove_fromUIObjectDeselected(IQElrivexAxEvents_fromUIObjectDeselectedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIObjectDeselectedDelegate != null) &&
                            (helper.m_fromUIObjectDeselectedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Example: two helpers before removal gives maxIndex 2, so the
                            // connection stays for the remaining one.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIObjectPositionChanged
        /// </summary>
        public void add_fromUIObjectPositionChanged(IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler h)
        {
            // Same lock, Init-if-null, Advise and list insertion as every other add_ method.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // The position delegate alone is set, marking this helper as belonging to the
                // position event.
                tmp.m_fromUIObjectPositionChangedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Unadvises only the first helper holding an equal position delegate.
        /// </summary>
        public void remove_fromUIObjectPositionChanged(IQElrivexAxEvents_fromUIObjectPositionChangedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIObjectPositionChangedDelegate != null) &&
                            (helper.m_fromUIObjectPositionChangedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Releasing happens only when the list held a single helper before
                            // this removal.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIObjectSizeChanged
        /// </summary>
        public void add_fromUIObjectSizeChanged(IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler h)
        {
            // Connects on demand and advises a separate sink per added handler.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Only the size delegate is assigned, which remove_fromUIObjectSizeChanged uses to
                // find this helper.
                tmp.m_fromUIObjectSizeChangedDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Removes one size-changed subscription; others with equal delegates need further calls.
        /// </summary>
        public void remove_fromUIObjectSizeChanged(IQElrivexAxEvents_fromUIObjectSizeChangedEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIObjectSizeChangedDelegate != null) &&
                            (helper.m_fromUIObjectSizeChangedDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Clearing both fields after the last helper makes later remove_ calls
                            // no-ops until the next add_.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIRequestProjectPath
        /// </summary>
        public void add_fromUIRequestProjectPath(IQElrivexAxEvents_fromUIRequestProjectPathEventHandler h)
        {
            // Same subscription sequence as the other events, guarded by the shared lock.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Only the project-path delegate is set, so this helper is detached solely by its
                // own remove_ method.
                tmp.m_fromUIRequestProjectPathDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Detaches the first helper whose project-path delegate equals h; nothing happens when
        /// none matches.
        /// </summary>
        public void remove_fromUIRequestProjectPath(IQElrivexAxEvents_fromUIRequestProjectPathEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIRequestProjectPathDelegate != null) &&
                            (helper.m_fromUIRequestProjectPathDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Connection released only once no helper of any event is left in the
                            // list.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for allPopupsAreClosedAdvice
        /// </summary>
        public void add_allPopupsAreClosedAdvice(IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler h)
        {
            // Connects on demand and advises a fresh sink for this handler under the shared lock.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Sets only the popups-closed delegate, linking this helper to
                // remove_allPopupsAreClosedAdvice.
                tmp.m_allPopupsAreClosedAdviceDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Unadvises the first helper holding an equal popups-closed delegate; other events'
        /// helpers are skipped by the null test.
        /// </summary>
        public void remove_allPopupsAreClosedAdvice(IQElrivexAxEvents_allPopupsAreClosedAdviceEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_allPopupsAreClosedAdviceDelegate != null) &&
                            (helper.m_allPopupsAreClosedAdviceDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // With maxIndex 1 the list is now empty, so the connection point is
                            // released and the state reset.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUICaptureScreenEndStatus
        /// </summary>
        public void add_fromUICaptureScreenEndStatus(IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler h)
        {
            // Same lazy connect, advise and record sequence, serialized by the instance lock.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // The capture-status delegate alone is assigned, so only
                // remove_fromUICaptureScreenEndStatus finds this helper.
                tmp.m_fromUICaptureScreenEndStatusDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Removes one capture-status subscription by delegate equality and stops at the first
        /// match.
        /// </summary>
        public void remove_fromUICaptureScreenEndStatus(IQElrivexAxEvents_fromUICaptureScreenEndStatusEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUICaptureScreenEndStatusDelegate != null) &&
                            (helper.m_fromUICaptureScreenEndStatusDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // Releases the shared connection only if this removal left no helpers
                            // for any event.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Add/Remove functions for fromUIAdvicePageReady
        /// </summary>
        public void add_fromUIAdvicePageReady(IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler h)
        {
            // Connects if needed, then advises one new sink dedicated to this handler.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                IQElrivexAxEvents_SinkHelper tmp = new IQElrivexAxEvents_SinkHelper();
                int cookie = 0;

                // this line can throw but none of our data structures have been destroyed.
                // otherwise we would have to put individualized error handling all over.

                m_ConnectionPoint.Advise(tmp, out cookie);

                tmp.m_dwCookie = cookie;
                // Only the page-ready delegate is set, identifying this helper for
                // remove_fromUIAdvicePageReady.
                tmp.m_fromUIAdvicePageReadyDelegate = h;

                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Detaches the first helper with an equal page-ready delegate; unknown handlers change
        /// nothing.
        /// </summary>
        public void remove_fromUIAdvicePageReady(IQElrivexAxEvents_fromUIAdvicePageReadyEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int maxIndex = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < maxIndex; index++)
                    {
                        IQElrivexAxEvents_SinkHelper helper = (IQElrivexAxEvents_SinkHelper)m_aEventSinkHelpers[index];

                        if ((helper.m_fromUIAdvicePageReadyDelegate != null) &&
                            (helper.m_fromUIAdvicePageReadyDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // When this was the last helper of any event, releasing and clearing
                            // both fields lets a later add_ start over through Init.
                            if (maxIndex <= 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Keeps the source only as a weak reference without resurrection tracking, so the provider
        /// does not keep it alive. The cast fails here if the source is not a connection point
        /// container; no connection point is looked up until the first add_.
        /// </summary>
        public IQElrivexAxEvents_EventProvider(object pNotificationSource)
        {
            m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pNotificationSource, false);
        }


        /// <summary>
        /// Runs Finalize directly, then suppresses finalization so the garbage collector does not
        /// repeat the same cleanup.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }

}
