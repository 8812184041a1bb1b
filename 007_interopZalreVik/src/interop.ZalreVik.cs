/*
 * Connects .NET delegates to a COM connection point for the Complete and Progress events. Each
 * handler that is added gets its own sink helper object, which is advised on the connection point
 * and kept in a list together with its cookie. The connection point is looked up on the first add
 * and released when the last sink is removed or on Dispose. A later add then looks it up again.
 * Every add, remove and Dispose locks on the instance, so one thread at a time changes the sink
 * list and the connection point.
 */
#pragma warning disable 1591

namespace interop.ZalreVik
{
    internal sealed partial class __FTPproc_EventProvider : __FTPproc_Event, System.IDisposable
    {
        /// <summary>
        /// Set by the constructor from the object passed in. Nothing else assigns it.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer
            m_ConnectionPointContainer;

        /// <summary>
        /// Holds the advised sinks in the order they were added. It is null before the first add,
        /// and again after the last sink is removed or Dispose runs; the remove methods treat null
        /// as zero sinks.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet looked up or already released. The add methods test this to decide
        /// whether to call Init first.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint ucomiconnectionPoint = null;
            // The connection point is found by this interface ID, which is built from a fixed
            // 16-byte array.
            System.Guid eventsGuid = new System.Guid(new byte[]
            {
                (byte)74, (byte)127, (byte)247, (byte)118, (byte)101, (byte)204, (byte)99, (byte)67,
                (byte)154, (byte)10, (byte)115, (byte)150, (byte)75, (byte)177, (byte)57, (byte)1
            });
            m_ConnectionPointContainer.FindConnectionPoint(
                ref eventsGuid,
                out ucomiconnectionPoint);
            m_ConnectionPoint = ucomiconnectionPoint;
            // Each newly obtained connection point starts with a fresh, empty sink list.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Complete(__FTPproc_CompleteEventHandler __FTPproc_CompleteEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                object get___FTPproc_SinkHelper = default(object);
                get___FTPproc_SinkHelper = new __FTPproc_SinkHelper();
                int num = 0;
                // Advise gives the new sink to the COM source and returns a cookie for this one
                // subscription. The cookie is stored on the sink so that remove_Complete and
                // Dispose can Unadvise it later. Adding the same delegate twice creates two sinks
                // with two cookies.
                m_ConnectionPoint.Advise(get___FTPproc_SinkHelper, out num);
                ((__FTPproc_SinkHelper)get___FTPproc_SinkHelper).m_dwCookie = num;
                ((__FTPproc_SinkHelper)get___FTPproc_SinkHelper).m_CompleteDelegate
                    = __FTPproc_CompleteEvent;
                m_aEventSinkHelpers.Add(get___FTPproc_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Complete(__FTPproc_CompleteEventHandler __FTPproc_CompleteEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list gives zero passes through the loop, so removing a handler that was
                // never added does nothing.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    __FTPproc_SinkHelper __FTPproc_SinkHelper
                        = (__FTPproc_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate equality compares target and method. Sinks created by add_Progress
                    // have no Complete delegate and are skipped. Only the first matching sink is
                    // removed on each call.
                    if (__FTPproc_SinkHelper.m_CompleteDelegate != null &&
                        __FTPproc_SinkHelper.m_CompleteDelegate.Equals(__FTPproc_CompleteEvent))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(__FTPproc_SinkHelper.m_dwCookie);
                        // count is the size before RemoveAt, so 1 means the sink just removed was
                        // the last one. The connection point is released and both fields are
                        // reset, so the next add calls Init again.
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        // Leaving here is needed as well because the list has shrunk while count
                        // still holds the old size.
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_Progress(__FTPproc_ProgressEventHandler __FTPproc_ProgressEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                object get___FTPproc_SinkHelper = default(object);
                get___FTPproc_SinkHelper = new __FTPproc_SinkHelper();
                int num = 0;
                // Same pattern as add_Complete: one sink and one cookie per call, with only the
                // Progress delegate set.
                m_ConnectionPoint.Advise(get___FTPproc_SinkHelper, out num);
                ((__FTPproc_SinkHelper)get___FTPproc_SinkHelper).m_dwCookie = num;
                ((__FTPproc_SinkHelper)get___FTPproc_SinkHelper).m_ProgressDelegate
                    = __FTPproc_ProgressEvent;
                m_aEventSinkHelpers.Add(get___FTPproc_SinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Progress(__FTPproc_ProgressEventHandler __FTPproc_ProgressEvent)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    __FTPproc_SinkHelper __FTPproc_SinkHelper
                        = (__FTPproc_SinkHelper)m_aEventSinkHelpers[i];
                    // Sinks created by add_Complete have a null Progress delegate and never match
                    // here.
                    if (__FTPproc_SinkHelper.m_ProgressDelegate != null &&
                        __FTPproc_SinkHelper.m_ProgressDelegate.Equals(
                            __FTPproc_ProgressEvent))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(__FTPproc_SinkHelper.m_dwCookie);
                        // Same last-sink rule as remove_Complete, counted over sinks for both
                        // events.
                        if (count == 1)
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }

                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container. No connection point is looked up until the first add.
        /// </summary>
        public __FTPproc_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer
                = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)pContainer;
        }

        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // With no connection point there is nothing advised, so a second Dispose, or one
                // before any add, only reaches SuppressFinalize.
                if (m_ConnectionPoint != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __FTPproc_SinkHelper __FTPproc_SinkHelper
                            = (__FTPproc_SinkHelper)m_aEventSinkHelpers[i];
                        // Every remaining sink, for either event, is unadvised by its stored
                        // cookie before the connection point is released.
                        m_ConnectionPoint.Unadvise(__FTPproc_SinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
