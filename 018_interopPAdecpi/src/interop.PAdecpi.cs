/*
 * Wires .NET event handlers to a COM object's outgoing event interface through connection points.
 * The connection point is looked up lazily on the first subscription to either event. Each
 * subscription gets its own sink helper, registered with Advise and remembered by its cookie.
 * Removing the last subscription, or calling Dispose, unadvises the remaining sinks, releases the
 * connection point and resets the state, so a later subscription starts over with a new lookup.
 * Every step runs under a lock on the provider.
 */
namespace interop.PAdecpi
{
    internal sealed partial class __DecPing_EventProvider : __DecPing_Event, System.IDisposable
    {
        /// <summary>
        /// Cast in the constructor, so a container object that does not implement the interface
        /// throws InvalidCastException there rather than on first subscription.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per subscription, in subscription order. This list is non-null exactly
        /// when m_ConnectionPoint is non-null, because Init sets both and every teardown nulls
        /// both.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        public __DecPing_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)connectionPointContainer;
        }

        /// <summary>
        /// Called only under the lock, when m_ConnectionPoint is null. It asks the container for
        /// the connection point of the event interface identified by the GUID below and starts an
        /// empty sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
            System.Guid eventInterfaceId = new System.Guid("39873C83-6022-4FE1-B94D-35C748388E77");
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event __DecPing_CompleteEventHandler Complete
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // A new sink and a new Advise cookie for every handler, even one already
                    // added. So adding the same handler twice gives two sinks, and it must be
                    // removed twice.
                    __DecPing_SinkHelper sinkHelper = new __DecPing_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    // The cookie is kept so that remove and Dispose can pass it to Unadvise for
                    // this sink alone.
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_CompleteDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    // No list means nothing is subscribed. Removing then does nothing.
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        __DecPing_SinkHelper sinkHelper = (__DecPing_SinkHelper)m_aEventSinkHelpers[index];
                        // Only the first sink whose Complete delegate equals the handler is
                        // removed. Sinks that carry only a Progress delegate are skipped.
                        if (sinkHelper.m_CompleteDelegate != null && sinkHelper.m_CompleteDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before RemoveAt. A value of 1 means the list is
                            // now empty. For example, with two Complete handlers, the first
                            // removal sees count 2 and keeps the connection, and the second sees 1
                            // and releases it.
                            if (count <= 1)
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
        /// Works like Complete but matches on the Progress delegate. Both events share one sink
        /// list and one connection point, so the last removal from either event tears down the
        /// shared state.
        /// </summary>
        public event __DecPing_ProgressEventHandler Progress
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    __DecPing_SinkHelper sinkHelper = new __DecPing_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_ProgressDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }

            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        __DecPing_SinkHelper sinkHelper = (__DecPing_SinkHelper)m_aEventSinkHelpers[index];
                        if (sinkHelper.m_ProgressDelegate != null && sinkHelper.m_ProgressDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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

        public void Dispose()
        {
            lock (this)
            {
                // A null connection point means nothing is subscribed or the provider was already
                // torn down, so there is nothing to unadvise.
                if (m_ConnectionPoint != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        __DecPing_SinkHelper sinkHelper = (__DecPing_SinkHelper)m_aEventSinkHelpers[index];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Looks up the parameterless non-public instance Finalize by reflection and invokes it
            // on this object. After that, the garbage collector is told to skip finalization.
            typeof(__DecPing_EventProvider)
                .GetMethod("Finalize",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                    null, System.Type.EmptyTypes, null)
                .Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
