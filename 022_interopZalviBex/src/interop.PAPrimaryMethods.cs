/*
 * Routes COM connection-point events from a source object to .NET delegates for two events,
 * Complete and Progress. The constructor only stores the container, and the first add_ call looks
 * up the connection point and creates the helper list. Each add_ advises a new sink helper and
 * keeps its cookie. The matching remove_ unadvises the first helper holding an equal delegate, and
 * when that was the last helper it releases the connection point so a later add_ starts over.
 * Dispose unadvises every remaining helper, and all these methods lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.Versioning;

namespace interop.ZalviBex
{
    internal sealed partial class __DecDate_EventProvider : __DecDate_Event, IDisposable
    {
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per registered handler, each carrying its Advise cookie; null
        /// before the first add_ and after the last removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds the connection point for the event interface given by the GUID and starts an empty
        /// helper list; it is called only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint cp = null;
            Guid IID_Event = new Guid(new Byte[] { 0x16, 0x3e, 0xbf, 0x85, 0x10, 0xeb, 0xe2, 0x44, 0xb6, 0xba, 0xfd, 0xb2, 0x23, 0x4f, 0x16, 0xed });

            m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out cp);
            m_ConnectionPoint = (UCOMIConnectionPoint)cp;

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }


        public void add_Complete(__DecDate_CompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    this.Init();

                __DecDate_SinkHelper helper = new __DecDate_SinkHelper();
                int cookie = 0;

                // Advise runs before the helper is stored, so if it throws, nothing is added to
                // the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept so this same subscription can later be passed to Unadvise.
                helper.m_dwCookie = cookie;
                helper.m_CompleteDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }


        public void remove_Complete(__DecDate_CompleteEventHandler handler)
        {
            lock (this)
            {
                int index = 0;
                // A null list means nothing is subscribed, so count is 0 and the loop is skipped.
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    __DecDate_SinkHelper helper = (__DecDate_SinkHelper)m_aEventSinkHelpers[index];
                    // Only the first matching helper is removed, so a handler added twice needs
                    // two removals.
                    if (helper.m_CompleteDelegate != null && helper.m_CompleteDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                        // count is the size before RemoveAt, so 1 means the list is now empty:
                        // with one handler registered, removing it drops the connection point and
                        // list, and the next add_ calls Init again.
                        if (count == 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Stops the loop because RemoveAt shifted the remaining items while count
                        // still holds the old size.
                        break;
                    }
                }
            }
        }



        public void add_Progress(__DecDate_ProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    this.Init();

                __DecDate_SinkHelper helper = new __DecDate_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }


        public void remove_Progress(__DecDate_ProgressEventHandler handler)
        {
            lock (this)
            {
                int index = 0;
                int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
                for (index = 0; index < count; index++)
                {
                    __DecDate_SinkHelper helper = (__DecDate_SinkHelper)m_aEventSinkHelpers[index];
                    if (helper.m_ProgressDelegate != null && helper.m_ProgressDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);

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
        }


        /// <summary>
        /// container must implement UCOMIConnectionPointContainer or the cast throws; no connection
        /// point is looked up until the first add_.
        /// </summary>
        public __DecDate_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }


        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // A non-null connection point implies the list exists, since Init sets both
                    // and every release path clears both together.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        __DecDate_SinkHelper helper = (__DecDate_SinkHelper)m_aEventSinkHelpers[index];
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs whether or not anything was subscribed.
            System.GC.SuppressFinalize(this);
        }

    }
}
