/*
 * Connects .NET delegates to a COM object's event source through the connection-point protocol.
 * The constructor stores the object as a connection point container, and the first handler added
 * looks up one connection point by its interface id. Each added Complete or Progress handler gets
 * its own sink helper, advised separately, whose cookie is kept in a shared list. Removing a
 * handler unadvises the first helper holding an equal delegate, and removing the last helper, like
 * Dispose, releases the connection point so that a later add calls Init again. Every public method
 * locks on the provider itself, so these steps don't interleave across threads.
 */
namespace interop.PAsmtpcl
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// EventProvider implementation for SmtpCli
    /// </summary>
    internal sealed partial class __SmtpCli_EventProvider : __SmtpCli_Event, IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor; Init queries it each time the connection point has to be
        /// found again.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One entry per advised helper, in the order added; null before the first add and after
        /// the last removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not yet initialized or already released; the add methods test this to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point and starts an empty helper list; callers hold the lock and
        /// call it only while the connection point is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            // Interface id of the event source whose connection point is requested; it is passed
            // by ref as FindConnectionPoint requires.
            System.Guid g = new System.Guid(new byte[] {
                        193,
                        214,
                        200,
                        156,
                        156,
                        141,
                        175,
                        75,
                        181,
                        119,
                        221,
                        248,
                        223,
                        11,
                        31,
                        30});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tmp));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Complete(__SmtpCli_CompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // A fresh helper per handler, so adding the same delegate twice gives two
                // advisements with distinct cookies.
                interop.PAsmtpcl.__SmtpCli_SinkHelper helper = new interop.PAsmtpcl.__SmtpCli_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM object as a sink and returns the cookie that
                // Unadvise needs later.
                m_ConnectionPoint.Advise(((object)(helper)), out cookie);
                helper.m_dwCookie = cookie;
                // Only the Complete delegate is set, so remove_Progress never matches this helper.
                helper.m_CompleteDelegate = handler;
                m_aEventSinkHelpers.Add(((object)(helper)));
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Complete(__SmtpCli_CompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int i;
                // A null list, before any add or after release, gives n of 0, so removing an
                // unknown handler does nothing.
                int n = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (i = 0; (i < n); i = (i + 1))
                {
                    interop.PAsmtpcl.__SmtpCli_SinkHelper helper = ((interop.PAsmtpcl.__SmtpCli_SinkHelper)(m_aEventSinkHelpers[i]));
                    // Delegate equality compares target and method, so an equal but separate
                    // delegate instance still matches; only the first match is removed.
                    if (((helper.m_CompleteDelegate != null) 
                                && helper.m_CompleteDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // n counts the entries before RemoveAt, so n of 1 means the list is now
                        // empty; for example, one handler added and then removed releases the
                        // connection point and resets the list.
                        if ((n == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // The break is required: after RemoveAt the list is one shorter than n, so
                        // continuing would index past its end.
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Progress(__SmtpCli_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                interop.PAsmtpcl.__SmtpCli_SinkHelper helper;
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                helper = new interop.PAsmtpcl.__SmtpCli_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(((object)(helper)), out cookie);
                helper.m_dwCookie = cookie;
                // Only the Progress delegate is set, so remove_Complete never matches this helper.
                helper.m_ProgressDelegate = handler;
                m_aEventSinkHelpers.Add(((object)(helper)));
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Progress(__SmtpCli_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                int i;
                int n = ((m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count);
                for (i = 0; (i < n); i = (i + 1))
                {
                    interop.PAsmtpcl.__SmtpCli_SinkHelper helper = ((interop.PAsmtpcl.__SmtpCli_SinkHelper)(m_aEventSinkHelpers[i]));
                    if (((helper.m_ProgressDelegate != null) 
                                && helper.m_ProgressDelegate.Equals(handler)))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // As in remove_Complete, n of 1 means this removal emptied the list, so
                        // the connection point is released and Init runs again on the next add.
                        if ((n == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// The cast throws InvalidCastException here if the object doesn't expose the container
        /// interface.
        /// </summary>
        public __SmtpCli_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Skipped when nothing was added or the last handler was already removed, which
                // lets Dispose run more than once.
                if ((m_ConnectionPoint != null))
                {
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < n); i = (i + 1))
                    {
                        interop.PAsmtpcl.__SmtpCli_SinkHelper helper = ((interop.PAsmtpcl.__SmtpCli_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Every remaining helper, of either event kind, is unadvised before the
                        // connection point itself is released.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
            // Once disposed, the provider need not be finalized by the garbage collector.
            System.GC.SuppressFinalize(this);
        }
    }
}
