/*
 * Connects managed Complete and Progress handlers to a COM object's connection point. The
 * constructor only stores the container, and the first add_ call runs Init, which looks up the
 * connection point and creates the helper list. Each add_ call advises a new sink helper that
 * holds one delegate and its cookie. Each remove_ call unadvises the first matching helper. When
 * the last helper goes, or on Dispose, the connection point is released and both fields are
 * nulled, so a later add_ starts again with Init.
 */
#pragma warning disable 1591

namespace interop.JalneZa
{
    using System.Runtime.InteropServices;
    
    internal sealed partial class __ExtrLignFichier_EventProvider : __ExtrLignFichier_Event, System.IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor. Init uses it to look up the connection point on every fresh
        /// start.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per successful add_ call, in add order. It is null before the
        /// first Init and again after the last removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Non-null exactly while subscriptions are active. add_ checks it to decide whether Init
        /// must run first.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            UCOMIConnectionPoint tmp = null;
            System.Guid g = new System.Guid(new byte[] {
                        251,
                        10,
                        19,
                        115,
                        23,
                        98,
                        14,
                        67,
                        174,
                        4,
                        198,
                        30,
                        121,
                        115,
                        211,
                        167});
            // The GUID passed by ref names the outgoing interface whose connection point is
            // wanted.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = ((UCOMIConnectionPoint)(tmp));
            // The list is created only after the lookup, so a failed lookup leaves no empty list
            // behind.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Complete(__ExtrLignFichier_CompleteEventHandler handler)
        {
            // Locks on the instance, so add_, remove_ and Dispose never change the shared fields
            // at the same time.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __ExtrLignFichier_SinkHelper helper = new __ExtrLignFichier_SinkHelper();
                int cookie = 0;
                // Advise is called before the helper is added to the list. If Advise throws, the
                // list never holds a helper without a valid cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is stored so that remove_ and Dispose can later pass it to Unadvise
                // for this helper.
                helper.m_dwCookie = cookie;
                helper.m_CompleteDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Complete(__ExtrLignFichier_CompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, or everything was already torn down, so
                // the loop is skipped.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count))
                {
                    do
                    {
                        __ExtrLignFichier_SinkHelper helper = ((__ExtrLignFichier_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Only the first helper whose delegate equals the handler is removed. If
                        // the same handler was added twice, a second remove_ call is needed to
                        // detach the other helper.
                        if (((helper.m_CompleteDelegate != null) 
                                    && helper.m_CompleteDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before RemoveAt. For example, with two helpers
                            // count is 2, one helper stays advised, and the connection point is
                            // kept.
                            if ((count > 1))
                            {
                                break;
                            }
                            // Reached only when count was 1, meaning the removed helper was the
                            // last one. The COM reference is released, and the next add_ will call
                            // Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Progress(__ExtrLignFichier_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __ExtrLignFichier_SinkHelper helper = new __ExtrLignFichier_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Progress(__ExtrLignFichier_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Same lookup as remove_Complete, but it matches on the Progress delegate. Helpers
                // created by add_Complete have a null Progress delegate and are skipped.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if ((0 < count))
                {
                    do
                    {
                        __ExtrLignFichier_SinkHelper helper = ((__ExtrLignFichier_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((helper.m_ProgressDelegate != null) 
                                    && helper.m_ProgressDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < count));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public __ExtrLignFichier_EventProvider(object container)
        {
            // The cast throws if the object does not implement the connection point container
            // interface. No COM call is made until the first add_.
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // If nothing is subscribed, or the last handler was already removed, there is
                // nothing to unadvise or release.
                if ((m_ConnectionPoint != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < count); index = (index + 1))
                    {
                        __ExtrLignFichier_SinkHelper helper = ((__ExtrLignFichier_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Every remaining helper is unadvised by its cookie before the connection
                        // point itself is released.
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
            // Called outside the lock, after teardown. It runs even when there was nothing to tear
            // down.
            System.GC.SuppressFinalize(this);
        }
    }
}
