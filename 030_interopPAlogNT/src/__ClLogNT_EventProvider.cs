/*
 * Connects .NET handlers for the Complete and Progress events to a COM connection point. The
 * constructor keeps the source object as a connection-point container, and the first add_ call
 * runs Init to find the connection point and create the sink list. Each add_ advises one new sink
 * helper holding one delegate and its cookie. Each remove_ unadvises the first helper whose
 * delegate matches, and releases the connection point once no helpers remain. Dispose unadvises
 * every remaining helper. All members lock on the instance itself.
 */
namespace interop.PAlogNT
{
    using System;
    using System.Threading;
    using System.Collections;
    using System.Runtime.InteropServices;

    internal sealed partial class __ClLogNT_EventProvider : __ClLogNT_Event, IDisposable
    {
        /// <summary>
        /// Runs only under the lock while m_ConnectionPoint is null, so it also recreates the sink
        /// list that the last removal or Dispose set to null.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmp_cp = null;
            // Interface ID of the outgoing event interface, given as raw bytes.
            Guid day7ifname_iid = new Guid(new byte[] { 0xbc, 0x99, 0xfd, 0x49, 0x4f, 0x41, 0x00, 0x4a, 0xa4, 0xe6, 0x3d, 0xb2, 0xc8, 0x57, 0x2b, 0xce });
            m_ConnectionPointContainer.FindConnectionPoint(ref day7ifname_iid, out tmp_cp);
            m_ConnectionPoint = tmp_cp;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Complete(__ClLogNT_CompleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each call advises its own sink, so adding the same handler twice gives two
                // subscriptions and two callbacks, and each remove_ call takes out only one of
                // them.
                __ClLogNT_SinkHelper sinkHelper = new __ClLogNT_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                // The cookie is kept so remove_ and Dispose can unadvise exactly this sink.
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_CompleteDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_Complete(__ClLogNT_CompleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null before the first add_ and after the last removal, so count is 0
                // and the loop does nothing.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    __ClLogNT_SinkHelper sinkHelper = (__ClLogNT_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sinkHelper.m_CompleteDelegate != null) && 
                    	(sinkHelper.m_CompleteDelegate.Equals(handler) == true))
                    {
                        // The loop breaks right after RemoveAt, so the shifted indexes are never
                        // read.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count was read before RemoveAt, so 1 means the list is now empty. With
                        // two handlers, count is 2 and the point stays connected; removing the
                        // last one sees count 1 and releases it.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_Progress(__ClLogNT_ProgressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __ClLogNT_SinkHelper sinkHelper = new __ClLogNT_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_ProgressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_Progress(__ClLogNT_ProgressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Complete and Progress helpers share one list, so the last-removal check here
                // counts helpers of both kinds.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    __ClLogNT_SinkHelper sinkHelper = (__ClLogNT_SinkHelper)m_aEventSinkHelpers[index];
                    if ((sinkHelper.m_ProgressDelegate != null) && 
                    	(sinkHelper.m_ProgressDelegate.Equals(handler) == true))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public __ClLogNT_EventProvider(object pContainer)
        {
            // The cast fails with InvalidCastException if the object does not implement the
            // container interface.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pContainer;
        }

        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
        public void Dispose()
        {
            Monitor.Enter(this);
            try
            {
                // m_ConnectionPoint is null when nothing is advised, and Init always creates the
                // list when it sets the point, so Count is safe here.
                if (m_ConnectionPoint != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        __ClLogNT_SinkHelper sinkHelper = (__ClLogNT_SinkHelper)m_aEventSinkHelpers[index];
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // After this, a later add_ call finds the field null and connects again
                    // through Init.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
