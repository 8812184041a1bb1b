/*
 * Connects COM connection-point events to .NET delegates. The constructor keeps the source's
 * connection-point container, and the first add_Complete or add_Progress call uses Init to find
 * the connection point by interface GUID. Each added handler gets its own sink helper, advised
 * separately, and the helper's cookie is stored so the matching remove can unadvise it. Add,
 * remove and Dispose all run under lock(this). The connection point and helper list are released
 * and nulled together, so a later add starts again through Init.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace interop.DalbeRia
{
    internal sealed partial class __WordXl_EventProvider : __WordXl_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and kept so Init can find the connection point again after a
        /// full teardown.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per advised handler, in the order they were added; null before the first
        /// add and after the last remove or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; every add, remove and Dispose method checks this.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint = null;

        private void Init()
        {
            UCOMIConnectionPoint tmp = null;
            // Identifier of the event interface whose connection point is requested from the
            // container.
            Guid tmp2 = new Guid(new Byte[] {199, 26, 91, 111, 138, 124, 220, 73, 191, 119, 9, 26, 115, 38, 190, 49});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
            
            m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Complete(__WordXl_CompleteEventHandler h)
        {
            lock(this)
            {
                // Runs Init on the first add, and again after a teardown has nulled the connection
                // point.
                if (null == m_ConnectionPoint) Init();

                __WordXl_SinkHelper tmp = new __WordXl_SinkHelper();
                int tmp2 = 0;
                // Advise hands the sink to the COM source and returns the cookie that Unadvise
                // needs later.
                m_ConnectionPoint.Advise(tmp, out tmp2);

                tmp.m_dwCookie = tmp2;
                tmp.m_CompleteDelegate = h;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        public void remove_Complete(__WordXl_CompleteEventHandler h)
        {
            lock(this)
            {
                // A null list counts as empty, so a remove before any add, or after teardown, does
                // nothing.
                int n = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; i++)
                {
                    __WordXl_SinkHelper tmp = (__WordXl_SinkHelper)m_aEventSinkHelpers[i];
                    // Only the first helper whose delegate equals h is removed, so a handler added
                    // twice needs two removes.
                    if (null != tmp.m_CompleteDelegate &&
                        tmp.m_CompleteDelegate.Equals(h) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        
                        // n is the count from before RemoveAt, so when n is 1 the list is now
                        // empty and the connection point is released.
                        if (1 == n)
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

        public void add_Progress(__WordXl_ProgressEventHandler h)
        {
            lock(this)
            {
                if (null == m_ConnectionPoint) Init();

                __WordXl_SinkHelper tmp = new __WordXl_SinkHelper();
                int tmp2 = 0;
                m_ConnectionPoint.Advise(tmp, out tmp2);

                tmp.m_dwCookie = tmp2;
                tmp.m_ProgressDelegate = h;
                m_aEventSinkHelpers.Add(tmp);
            }
        }

        /// <summary>
        /// Matches and tears down the same way as remove_Complete, but compares the progress
        /// delegate.
        /// </summary>
        public void remove_Progress(__WordXl_ProgressEventHandler h)
        {
            lock(this)
            {
                int n = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                for (int i = 0; i < n; i++)
                {
                    __WordXl_SinkHelper tmp = (__WordXl_SinkHelper)m_aEventSinkHelpers[i];
                    if (null != tmp.m_ProgressDelegate &&
                        tmp.m_ProgressDelegate.Equals(h) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                        
                        if (1 == n)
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

        public __WordXl_EventProvider(Object container)
        {
            // The cast throws InvalidCastException if the object does not implement the container
            // interface.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        public void Dispose()
        {
            lock(this)
            {
                if (null != m_ConnectionPoint)
                {
                    // Unadvises each remaining cookie before the connection point is released.
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        __WordXl_SinkHelper tmp = (__WordXl_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            typeof(Object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Stops the runtime from running the finalizer later for this object.
            System.GC.SuppressFinalize(this);
        }
    }
}
