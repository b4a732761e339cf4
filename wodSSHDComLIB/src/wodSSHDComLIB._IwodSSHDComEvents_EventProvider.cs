/*
 * Exposes the events of a COM connection-point source as .NET events. Each add accessor wraps one
 * handler in a new sink helper, advises that helper on a single shared connection point, and
 * records it with its cookie. Each remove accessor finds the first helper holding an equal handler
 * for the same event, unadvises it by its cookie, and drops it. The connection point is looked up
 * lazily through the container given to the constructor, on the first add or the first add after
 * the list has emptied. All accessors lock on the instance and share two fields, which Init
 * creates together and the last removal clears together.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
namespace wodSSHDComLIB
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    internal sealed partial class _IwodSSHDComEvents_EventProvider : global::wodSSHDComLIB._IwodSSHDComEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor's cast and read only by Init to find the connection point.
        /// It is never released or cleared here, so the class can look up the connection point
        /// again after a full release.
        /// </summary>
        global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every advised sink helper for every event, in the order the helpers were added. It
        /// is null before the first add and again after the last helper is removed. While it is
        /// null, each remove accessor returns at once.
        /// </summary>
        global::System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared by all events in this class. Null means either not looked up yet or released by
        /// the last removal, and the add accessors take that null as the signal to call Init.
        /// </summary>
        global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// It is called only from the add accessors, inside the lock, and only while
        /// m_ConnectionPoint is null.
        /// </summary>
        void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The GUID of the event interface type is the IID passed to the container. The
            // connection point found is therefore the one that calls that interface on its sinks.
            global::System.Guid g = typeof(global::wodSSHDComLIB._IwodSSHDComEvents).GUID;
            // FindConnectionPoint in System.Runtime.InteropServices.ComTypes is declared without
            // PreserveSig, so a failing HRESULT comes back as an exception. Both fields are
            // assigned only after it returns, so a failed lookup leaves m_ConnectionPoint null and
            // the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            // Init runs only when the list was never created or was nulled together with the
            // connection point. A new empty list therefore never drops an advised helper.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        // Adds a new event sink to listen to events.
        public void add_Connecting(global::wodSSHDComLIB._IwodSSHDComEvents_ConnectingEventHandler handler)
        {
            // A single lock on the instance covers every add and remove accessor, because all
            // events share one connection point and one helper list. The lock keeps an add from
            // advising on a connection point that a concurrent final removal is releasing.
            lock (this)
            {
                // The first handler added for any event performs the connection point lookup. So
                // does the first handler added after every helper has been removed.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each added handler gets its own Advise, so two Connecting handlers put two sinks
                // on the source, each with a distinct cookie. If Advise throws, nothing has been
                // stored yet: the helper is not listed and there is no cookie to undo.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is stored on the helper because the matching remove accessor must
                // pass exactly this value to Unadvise.
                helper.m_dwCookie = cookie;
                helper.m_ConnectingDelegate = handler;
                // Duplicates are not checked. Adding the same handler twice advises two helpers,
                // and each remove call takes out only one of them.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_Connecting(global::wodSSHDComLIB._IwodSSHDComEvents_ConnectingEventHandler handler)
        {
            lock (this)
            {
                // Removing when nothing has been added, or after the last helper is gone, does
                // nothing. The same holds when no helper matches the handler.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Count is read once before the loop. That is enough because the loop stops right
                // after its single RemoveAt. The same pre-removal value later tells whether the
                // removed helper was the only one left.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Delegate Equals compares target and method, so a new delegate built from the
                    // same method on the same object matches. The null check skips helpers without
                    // a Connecting handler, since the add accessors here set only one delegate
                    // field on each new helper.
                    if ((helper.m_ConnectingDelegate != null) && (helper.m_ConnectingDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // The cookie stored at add time detaches only this helper's sink. Sinks
                        // advised for other handlers and other events stay connected.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // count is the size before RemoveAt, so 1 means the list is now empty.
                        // Example: one Connecting handler is added and then removed, so count is
                        // 1, the connection point is released, both fields are reset, and the next
                        // add of any event calls Init. With two handlers, count is 2 and nothing
                        // is released.
                        if (count == 1)
                        {
                            // Decrements the runtime wrapper's reference count on the connection
                            // point. The field is nulled next so no accessor calls through the
                            // released wrapper.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // The list is nulled together with the connection point, so the null
                            // check at the top of every remove accessor and the null check in
                            // every add accessor agree.
                            m_aEventSinkHelpers = null;
                        }
                        // Only the first matching helper is removed on each call, even if the same
                        // handler was added more than once.
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_LoginPassword(global::wodSSHDComLIB._IwodSSHDComEvents_LoginPasswordEventHandler handler)
        {
            // Uses the same instance lock as every other accessor, so LoginPassword subscriptions
            // are ordered against changes to the other events on the shared list.
            lock (this)
            {
                // This null check may be false even for the first LoginPassword handler, if a
                // handler for another event already set up the connection point. In that case the
                // existing point is reused.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advise is called once per LoginPassword handler, on the shared connection point
                // that every other event also uses.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the LoginPassword field is set on this helper. That is what lets the remove
                // accessors for other events skip it.
                helper.m_LoginPasswordDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_LoginPassword(global::wodSSHDComLIB._IwodSSHDComEvents_LoginPasswordEventHandler handler)
        {
            lock (this)
            {
                // The list is null if no handler for any event is registered. A LoginPassword
                // remove then changes nothing.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // The pre-removal size is captured here. For example, with a Connecting helper and
                // a LoginPassword helper listed, count is 2, so removing the LoginPassword one
                // keeps the connection point open.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Helpers belonging to other events have a null LoginPassword field and fail
                    // the first test, so only LoginPassword handlers are compared.
                    if ((helper.m_LoginPasswordDelegate != null) && (helper.m_LoginPasswordDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise comes after RemoveAt and uses the cookie saved by
                        // add_LoginPassword for this particular helper.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Only when this helper was the sole entry, whatever event it served, is
                        // the connection point released.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_Disconnected(global::wodSSHDComLIB._IwodSSHDComEvents_DisconnectedEventHandler handler)
        {
            // Disconnected handlers share the lock, the connection point and the list with every
            // other event in this class.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // A separate sink is advised for each Disconnected handler. Subscribing three
                // handlers yields three cookies and three helpers.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The handler is stored after Advise has succeeded. If Advise throws, the helper
                // is discarded and no list entry is made.
                helper.m_DisconnectedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_Disconnected(global::wodSSHDComLIB._IwodSSHDComEvents_DisconnectedEventHandler handler)
        {
            lock (this)
            {
                // Returns early in the released state, where the connection point is also null, so
                // Unadvise is never reached on a null point.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Example: with three Disconnected helpers listed, removing the second finds it at
                // index 1 with count 3. The loop removes it and breaks, and the point stays open
                // because count is not 1.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Matching uses delegate equality, not reference identity. A handler written
                    // as a new delegate over the same method and target still finds its helper.
                    if ((helper.m_DisconnectedDelegate != null) && (helper.m_DisconnectedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // The cookie identifies this helper's advise on the source. It detaches
                        // that one sink without affecting the cookies of other helpers.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count == 1)
                        {
                            // Uses the size from before removal, so the test means this removal
                            // emptied the list.
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_StateChanged(global::wodSSHDComLIB._IwodSSHDComEvents_StateChangedEventHandler handler)
        {
            lock (this)
            {
                // The connection point is fetched on demand here if no handler for any event is
                // currently registered.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // One Advise per StateChanged handler. The out cookie is unique to this advise on
                // this connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper carries only the StateChanged delegate, so it is ignored by the
                // removal loops of the other events.
                helper.m_StateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_StateChanged(global::wodSSHDComLIB._IwodSSHDComEvents_StateChangedEventHandler handler)
        {
            lock (this)
            {
                // After the final removal of any event's handler, the list is null, and a
                // StateChanged removal simply returns.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Reading Count before iterating is sound here because the list is modified at
                // most once, immediately followed by break.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The non-null test keeps this loop from comparing against helpers set up by
                    // other add accessors.
                    if ((helper.m_StateChangedDelegate != null) && (helper.m_StateChangedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: the only registered handler is a StateChanged handler, so count
                        // is 1. Removing it releases the connection point and nulls both fields,
                        // returning the object to its state after construction.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_Received(global::wodSSHDComLIB._IwodSSHDComEvents_ReceivedEventHandler handler)
        {
            lock (this)
            {
                // Takes the lazy setup path only when no helper is currently advised for any
                // event.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advise hands the helper to the source as a sink. The cookie it returns is the
                // only key later accepted by Unadvise for this helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Storing the Received delegate on its own helper lets each handler be unadvised
                // independently of the others.
                helper.m_ReceivedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_Received(global::wodSSHDComLIB._IwodSSHDComEvents_ReceivedEventHandler handler)
        {
            lock (this)
            {
                // A Received remove with nothing registered is a no-op, not an error.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal size, reused below to decide whether to release the shared
                // connection point.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Only helpers whose Received delegate equals the handler qualify. The first
                    // such helper in list order is the one removed.
                    if ((helper.m_ReceivedDelegate != null) && (helper.m_ReceivedDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches the sink advised by add_Received, using the cookie recorded on
                        // the helper at that time.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Helpers from other events count too: if any remain, count exceeds 1 and
                        // the connection point is kept.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_ServiceRequest(global::wodSSHDComLIB._IwodSSHDComEvents_ServiceRequestEventHandler handler)
        {
            // Shares the per-instance lock, so concurrent ServiceRequest subscriptions are
            // serialized with all other accessors.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // A fresh helper and a fresh Advise are used for every ServiceRequest handler,
                // even if an equal handler is already registered.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The ServiceRequest delegate is the only handler this helper holds.
                helper.m_ServiceRequestDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_ServiceRequest(global::wodSSHDComLIB._IwodSSHDComEvents_ServiceRequestEventHandler handler)
        {
            lock (this)
            {
                // Returns if the shared list has been released or never created.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Example: two ServiceRequest handlers A and B are listed in that order. Removing
                // B gives count 2 and a match at index 1. B is removed and unadvised, and A stays
                // advised on the same connection point.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Equality on the delegate decides the match. A multicast delegate matches
                    // only a helper holding an equal invocation list.
                    if ((helper.m_ServiceRequestDelegate != null) && (helper.m_ServiceRequestDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise with this helper's cookie leaves all remaining sinks in place.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // True only when this helper was the sole remaining entry.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_ServiceStart(global::wodSSHDComLIB._IwodSSHDComEvents_ServiceStartEventHandler handler)
        {
            lock (this)
            {
                // If handlers for other events already exist, this reuses their connection point
                // instead of looking it up again.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each ServiceStart handler is advised separately, and its cookie is stored next.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The ServiceStart delegate is set on this helper only.
                helper.m_ServiceStartDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_ServiceStart(global::wodSSHDComLIB._IwodSSHDComEvents_ServiceStartEventHandler handler)
        {
            lock (this)
            {
                // A null list means no helpers are advised, so there is nothing to unadvise.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Captured once. The loop either ends without a match or removes exactly one entry
                // and breaks.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Helpers for other events leave this field unset by the shown add accessors,
                    // so they fail the null test.
                    if ((helper.m_ServiceStartDelegate != null) && (helper.m_ServiceStartDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches the sink for this ServiceStart handler only, by its recorded
                        // cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // A pre-removal size of 1 means this call emptied the list, which triggers
                        // the release below.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpListDir(global::wodSSHDComLIB._IwodSSHDComEvents_SftpListDirEventHandler handler)
        {
            lock (this)
            {
                // The first subscription of any kind sets up the connection point. Later ones,
                // including SftpListDir, reuse it.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advise attaches this helper as a sink. An exception here leaves the list
                // unchanged.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Keeps the SftpListDir delegate on its own helper, so its removal can locate it
                // later.
                helper.m_SftpListDirDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpListDir(global::wodSSHDComLIB._IwodSSHDComEvents_SftpListDirEventHandler handler)
        {
            lock (this)
            {
                // No-op while the list is null.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Example: with one SftpListDir helper and one SftpListDirData helper, count is 2.
                // Removing the SftpListDir handler leaves the SftpListDirData helper advised.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Separate from the SftpListDirData field. Removing an SftpListDir handler
                    // never matches a helper created by add_SftpListDirData.
                    if ((helper.m_SftpListDirDelegate != null) && (helper.m_SftpListDirDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise uses the cookie from add_SftpListDir for this helper.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Releases the shared point only if the list had exactly one entry before
                        // removal.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpDownloadFile(global::wodSSHDComLIB._IwodSSHDComEvents_SftpDownloadFileEventHandler handler)
        {
            lock (this)
            {
                // Lazy connection point lookup, shared by all events, done only while no helpers
                // exist.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // One sink per SftpDownloadFile handler, each with its own cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the SftpDownloadFile slot is filled on this helper.
                helper.m_SftpDownloadFileDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpDownloadFile(global::wodSSHDComLIB._IwodSSHDComEvents_SftpDownloadFileEventHandler handler)
        {
            lock (this)
            {
                // Returns quietly when nothing is registered.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal count drives both the loop bound and the release test.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The first helper whose SftpDownloadFile delegate equals the handler is the
                    // one removed.
                    if ((helper.m_SftpDownloadFileDelegate != null) && (helper.m_SftpDownloadFileDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // The stored cookie detaches exactly the sink advised for this handler.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: two SftpDownloadFile helpers give count 2, so after removing
                        // one the point stays. A second remove then sees count 1 and releases it.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpUploadFile(global::wodSSHDComLIB._IwodSSHDComEvents_SftpUploadFileEventHandler handler)
        {
            lock (this)
            {
                // Sets up the connection point here only if no helper for any event exists.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advise is made for this SftpUploadFile handler alone and yields its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Records the SftpUploadFile delegate on the new helper.
                helper.m_SftpUploadFileDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpUploadFile(global::wodSSHDComLIB._IwodSSHDComEvents_SftpUploadFileEventHandler handler)
        {
            lock (this)
            {
                // Nothing to remove if the list was never created or has been released.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Count before removal, reused for the release check.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Other events' helpers have no SftpUploadFile delegate from the shown add
                    // accessors and are skipped.
                    if ((helper.m_SftpUploadFileDelegate != null) && (helper.m_SftpUploadFileDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises this helper's sink by its own cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // 1 before RemoveAt means this was the last helper of any event.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpRemoveDir(global::wodSSHDComLIB._IwodSSHDComEvents_SftpRemoveDirEventHandler handler)
        {
            lock (this)
            {
                // Lazy lookup of the shared connection point when no helpers are present.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each SftpRemoveDir handler is advised on its own and receives its own cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The SftpRemoveDir delegate is the only one stored on this helper.
                helper.m_SftpRemoveDirDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpRemoveDir(global::wodSSHDComLIB._IwodSSHDComEvents_SftpRemoveDirEventHandler handler)
        {
            lock (this)
            {
                // Early return while the list is null.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Read before the loop. Safe because at most one element is removed, followed by
                // break.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Delegate equality: the same method on the same target matches even when
                    // passed as a new delegate instance.
                    if ((helper.m_SftpRemoveDirDelegate != null) && (helper.m_SftpRemoveDirDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches the sink advised for this SftpRemoveDir handler.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: if the only helpers were this one and a Connecting helper,
                        // count is 2 and the point stays open for the Connecting handler.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpDeleteFile(global::wodSSHDComLIB._IwodSSHDComEvents_SftpDeleteFileEventHandler handler)
        {
            lock (this)
            {
                // Shares the connection point with all other events, and looks it up only if it is
                // null.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // A new Advise is made for each SftpDeleteFile handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The SftpDeleteFile delegate is stored on its own helper.
                helper.m_SftpDeleteFileDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpDeleteFile(global::wodSSHDComLIB._IwodSSHDComEvents_SftpDeleteFileEventHandler handler)
        {
            lock (this)
            {
                // No helpers registered, so return without touching the connection point.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Size before removal, for both the loop bound and the release test.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Only helpers holding an equal SftpDeleteFile delegate are candidates, and
                    // the earliest one in the list wins.
                    if ((helper.m_SftpDeleteFileDelegate != null) && (helper.m_SftpDeleteFileDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise uses the cookie saved when this helper was advised.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Release happens only when this removal leaves the list empty.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpMakeDir(global::wodSSHDComLIB._IwodSSHDComEvents_SftpMakeDirEventHandler handler)
        {
            lock (this)
            {
                // Looks up the connection point on demand if no helper for any event is present.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advise for this SftpMakeDir handler returns a cookie specific to this helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper holds just the SftpMakeDir delegate.
                helper.m_SftpMakeDirDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpMakeDir(global::wodSSHDComLIB._IwodSSHDComEvents_SftpMakeDirEventHandler handler)
        {
            lock (this)
            {
                // A remove with nothing registered returns immediately.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Count captured once; the loop removes at most one entry.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The null guard makes helpers for other events fail the test before Equals is
                    // called.
                    if ((helper.m_SftpMakeDirDelegate != null) && (helper.m_SftpMakeDirDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises just this sink by its cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: a lone SftpMakeDir handler gives count 1, so removing it resets
                        // both fields. A later add of any event performs Init again.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpRename(global::wodSSHDComLIB._IwodSSHDComEvents_SftpRenameEventHandler handler)
        {
            lock (this)
            {
                // First subscription after construction or after a full release triggers Init
                // here.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each SftpRename handler is its own sink with its own cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the SftpRename delegate on this helper only.
                helper.m_SftpRenameDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpRename(global::wodSSHDComLIB._IwodSSHDComEvents_SftpRenameEventHandler handler)
        {
            lock (this)
            {
                // Returns early when the shared list is null.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal size used for the release check.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The first helper with an equal SftpRename delegate is selected.
                    if ((helper.m_SftpRenameDelegate != null) && (helper.m_SftpRenameDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches this helper's sink by the cookie from add_SftpRename.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Release only if this was the sole helper across all events.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_PortBindRequest(global::wodSSHDComLIB._IwodSSHDComEvents_PortBindRequestEventHandler handler)
        {
            lock (this)
            {
                // Reuses an existing connection point or looks one up if none is held.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advise is made once per PortBindRequest handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The PortBindRequest delegate occupies this helper's only set slot.
                helper.m_PortBindRequestDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_PortBindRequest(global::wodSSHDComLIB._IwodSSHDComEvents_PortBindRequestEventHandler handler)
        {
            lock (this)
            {
                // Nothing registered means nothing to do.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Example: handlers for PortBindRequest, PortForwardRequest and PortForwardConnect
                // give count 3. Removing the PortBindRequest one keeps the point for the other
                // two.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Skips helpers without a PortBindRequest delegate before comparing.
                    if ((helper.m_PortBindRequestDelegate != null) && (helper.m_PortBindRequestDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises by this helper's own cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Uses the pre-removal size, so 1 means the list is now empty.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_PortForwardRequest(global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardRequestEventHandler handler)
        {
            lock (this)
            {
                // Lazy setup of the connection point shared by every event.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // A separate advise per PortForwardRequest handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this event's delegate is stored on the helper.
                helper.m_PortForwardRequestDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_PortForwardRequest(global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardRequestEventHandler handler)
        {
            lock (this)
            {
                // No-op when no helper list exists.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Captured once before scanning.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Matches the first helper with an equal PortForwardRequest delegate.
                    if ((helper.m_PortForwardRequestDelegate != null) && (helper.m_PortForwardRequestDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches the matched sink using its cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Releases the connection point only when this removal emptied the list.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_PortForwardConnect(global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardConnectEventHandler handler)
        {
            lock (this)
            {
                // Calls Init only while no connection point is held.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each PortForwardConnect handler gets its own advise and cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper carries just the PortForwardConnect delegate.
                helper.m_PortForwardConnectDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_PortForwardConnect(global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardConnectEventHandler handler)
        {
            lock (this)
            {
                // Returns if nothing is registered.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal size for the release decision.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Helpers from other events have this field unset by the shown add accessors
                    // and are passed over.
                    if ((helper.m_PortForwardConnectDelegate != null) && (helper.m_PortForwardConnectDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises by the stored cookie, touching no other sink.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: when this helper was the last entry, count is 1, and the
                        // connection point and list are both dropped.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_LoginPubkey(global::wodSSHDComLIB._IwodSSHDComEvents_LoginPubkeyEventHandler handler)
        {
            lock (this)
            {
                // The connection point is looked up here if no helper currently exists.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // One advise per LoginPubkey handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the LoginPubkey delegate alone on this helper.
                helper.m_LoginPubkeyDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_LoginPubkey(global::wodSSHDComLIB._IwodSSHDComEvents_LoginPubkeyEventHandler handler)
        {
            lock (this)
            {
                // Early return when the list is null.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Size before any removal.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Separate from LoginPassword and LoginGSSAPI: only helpers with a LoginPubkey
                    // delegate are compared.
                    if ((helper.m_LoginPubkeyDelegate != null) && (helper.m_LoginPubkeyDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches this helper's sink by its cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Release only if no other helper of any event remains.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_CryptoInformation(global::wodSSHDComLIB._IwodSSHDComEvents_CryptoInformationEventHandler handler)
        {
            lock (this)
            {
                // Reuses the shared connection point when one is held.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each CryptoInformation handler is advised independently.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The CryptoInformation delegate is this helper's only handler.
                helper.m_CryptoInformationDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_CryptoInformation(global::wodSSHDComLIB._IwodSSHDComEvents_CryptoInformationEventHandler handler)
        {
            lock (this)
            {
                // Nothing to remove when the list is null.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Captured before the scan, so RemoveAt inside the loop cannot shift the bound
                // used before break.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The first equal CryptoInformation delegate in list order is the one removed.
                    if ((helper.m_CryptoInformationDelegate != null) && (helper.m_CryptoInformationDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises the matched helper's sink.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // 1 before removal means the list is empty now.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_PortForwardDisconnect(global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardDisconnectEventHandler handler)
        {
            lock (this)
            {
                // Performs the lazy lookup when no connection point is held.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each PortForwardDisconnect handler gets a distinct advise cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the PortForwardDisconnect delegate on this helper.
                helper.m_PortForwardDisconnectDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_PortForwardDisconnect(global::wodSSHDComLIB._IwodSSHDComEvents_PortForwardDisconnectEventHandler handler)
        {
            lock (this)
            {
                // Return when nothing is registered.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal size.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Only helpers with an equal PortForwardDisconnect delegate match.
                    if ((helper.m_PortForwardDisconnectDelegate != null) && (helper.m_PortForwardDisconnectDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches this sink by its cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: if PortForwardConnect and PortForwardDisconnect handlers were
                        // both added, count is 2 and removing either keeps the point open.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpListDirData(global::wodSSHDComLIB._IwodSSHDComEvents_SftpListDirDataEventHandler handler)
        {
            lock (this)
            {
                // Shared connection point, looked up only while null.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Advises a sink for this SftpListDirData handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The SftpListDirData delegate is the helper's only handler.
                helper.m_SftpListDirDataDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpListDirData(global::wodSSHDComLIB._IwodSSHDComEvents_SftpListDirDataEventHandler handler)
        {
            lock (this)
            {
                // No-op while no helpers exist.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Size captured before the loop.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Distinct from the SftpListDir field, so the two events' handlers are never
                    // confused during removal.
                    if ((helper.m_SftpListDirDataDelegate != null) && (helper.m_SftpListDirDataDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises by this helper's cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Release happens only when this was the last entry.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpFileTransferData(global::wodSSHDComLIB._IwodSSHDComEvents_SftpFileTransferDataEventHandler handler)
        {
            lock (this)
            {
                // Init runs here only if no helper for any event is registered.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // One advise per SftpFileTransferData handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores only the SftpFileTransferData delegate.
                helper.m_SftpFileTransferDataDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpFileTransferData(global::wodSSHDComLIB._IwodSSHDComEvents_SftpFileTransferDataEventHandler handler)
        {
            lock (this)
            {
                // Return early when the list is null.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal count.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Earliest helper with an equal SftpFileTransferData delegate is chosen.
                    if ((helper.m_SftpFileTransferDataDelegate != null) && (helper.m_SftpFileTransferDataDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches its sink by cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Frees the connection point when the list has just become empty.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_LoginGSSAPI(global::wodSSHDComLIB._IwodSSHDComEvents_LoginGSSAPIEventHandler handler)
        {
            lock (this)
            {
                // Looks up the connection point on demand.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // A separate advise per LoginGSSAPI handler.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The helper holds only the LoginGSSAPI delegate.
                helper.m_LoginGSSAPIDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_LoginGSSAPI(global::wodSSHDComLIB._IwodSSHDComEvents_LoginGSSAPIEventHandler handler)
        {
            lock (this)
            {
                // Nothing registered, so return.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Size before removal.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Compares only helpers that carry a LoginGSSAPI delegate.
                    if ((helper.m_LoginGSSAPIDelegate != null) && (helper.m_LoginGSSAPIDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvises this sink by its cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Release when this was the sole helper.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Adds a new event sink to listen to events.
        public void add_SftpProgress(global::wodSSHDComLIB._IwodSSHDComEvents_SftpProgressEventHandler handler)
        {
            lock (this)
            {
                // Lazy setup, the same as for every other event here.
                if (m_ConnectionPoint == null)
                    Init();

                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = new global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper();
                int cookie;
                // Each SftpProgress handler is advised with its own cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Stores the SftpProgress delegate on the new helper.
                helper.m_SftpProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        // Removes a new event sink from the event listeners list.
        public void remove_SftpProgress(global::wodSSHDComLIB._IwodSSHDComEvents_SftpProgressEventHandler handler)
        {
            lock (this)
            {
                // A remove with no helpers returns at once.
                if (m_aEventSinkHelpers == null)
                    return;

                // Look for the helper object that handles this delegate.
                int index = 0;
                // Pre-removal size for the loop and release test.
                int count = m_aEventSinkHelpers.Count;
                global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper helper = null;
                while (index < count)
                {
                    helper = ((global::wodSSHDComLIB._IwodSSHDComEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    // The first helper holding an equal SftpProgress delegate is removed.
                    if ((helper.m_SftpProgressDelegate != null) && (helper.m_SftpProgressDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Detaches the matched sink using its stored cookie.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Example: removing the only remaining handler, of any event, gives count
                        // 1 here, and both shared fields are reset.
                        if (count == 1)
                        {
                            global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        // Constructor
        public _IwodSSHDComEvents_EventProvider(object objToWrap)
        {
            // A plain cast. An object that does not implement IConnectionPointContainer throws
            // InvalidCastException here. Null passes the cast and fails only at the first add,
            // when Init calls through the null container. No COM call is made until a handler is
            // added.
            m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objToWrap));
        }

        // IDisposable.Dispose
        public void Dispose()
        {
            // Runs Finalize directly.
            Finalize();
            // Tells the garbage collector not to finalize this object later, since Finalize has
            // already been run by Dispose.
            global::System.GC.SuppressFinalize(this);
        }
    }
}
