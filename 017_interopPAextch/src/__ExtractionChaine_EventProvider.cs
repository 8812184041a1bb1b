/*
 * Adapts a COM connection point to .NET event handlers for two events, Complete and Progress. The
 * constructor stores only the connection point container, and the first add call runs Init to look
 * up the connection point and create the sink list. Each handler added gets its own sink helper,
 * registered with Advise, and the returned cookie is kept on that sink. Remove calls find the
 * first sink whose delegate matches and unadvise it. When the last sink goes, or on Dispose, the
 * connection point is released and both fields are reset, so a later add starts again. Every
 * method that touches this shared state holds a Monitor lock on the instance.
 */
namespace interop.PAextch
{
    internal sealed partial class __ExtractionChaine_EventProvider : __ExtractionChaine_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and read by Init to look up the connection point for the
        /// event interface.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper per registered handler of either event. It is null before Init and
        /// after the last sink is removed or Dispose runs.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Doubles as the connected flag: the add methods run Init when it is null, and Dispose
        /// skips all work when it is null.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the instance lock by the add methods. It replaces both the connection
        /// point and the sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp;
            tmp = null;
            System.Guid eventInterfaceId;
            byte[] eventInterfaceIdBytes;
            // These bytes are passed to the Guid constructor to name the event interface whose
            // connection point is requested.
            eventInterfaceIdBytes = new byte[]{240, 210, 5, 111, 200, 32, 47, 75, 164, 87, 113, 29, 179, 206, 211, 232};
            eventInterfaceId = new System.Guid(eventInterfaceIdBytes);
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out tmp);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tmp));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink, even for a handler already added, so adding the same
        /// handler twice gives two sinks with two cookies.
        /// </summary>
        public void add_Complete(__ExtractionChaine_CompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __ExtractionChaine_SinkHelper sink;
                sink = new __ExtractionChaine_SinkHelper();
                int cookie_local;
                cookie_local = 0;
                this.m_ConnectionPoint.Advise(((object)(sink)), out cookie_local);
                // The cookie is kept on the sink because Unadvise needs it to detach exactly this
                // sink later.
                sink.m_dwCookie = cookie_local;
                sink.m_CompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sink)));
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Searches the shared list, which also holds Progress sinks. Those have a null Complete
        /// delegate and are passed over.
        /// </summary>
        public void remove_Complete(__ExtractionChaine_CompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null before any add and after the connection was torn down, so
                // removing then does nothing.
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int len;
                len = this.m_aEventSinkHelpers.Count;
                int i_local;
                i_local = 0;
                if ((0 < len))
                {
                    do
                    {
                        __ExtractionChaine_SinkHelper sink;
                        sink = ((__ExtractionChaine_SinkHelper)(this.m_aEventSinkHelpers[i_local]));
                        if (((sink.m_CompleteDelegate != null) 
                                    && ((sink.m_CompleteDelegate.Equals(handler) != false) 
                                    == true)))
                        {
                            // Only the first match is removed. For example, with [ProgressSink A,
                            // CompleteSink B], removing B skips index 0, removes index 1 and
                            // unadvises B's cookie.
                            this.m_aEventSinkHelpers.RemoveAt(i_local);
                            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // len is the count before removal. If other sinks remain, the
                            // connection stays open.
                            if ((len > 1))
                            {
                                break;
                            }
                            // Removing the only sink releases the connection point and nulls both
                            // fields, so the next add calls Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i_local = (i_local + 1);
                    }
                    while ((i_local < len));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like add_Complete but sets the Progress delegate, leaving the Complete delegate on
        /// this sink null.
        /// </summary>
        public void add_Progress(__ExtractionChaine_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __ExtractionChaine_SinkHelper sink;
                sink = new __ExtractionChaine_SinkHelper();
                int cookie_local;
                cookie_local = 0;
                this.m_ConnectionPoint.Advise(((object)(sink)), out cookie_local);
                sink.m_dwCookie = cookie_local;
                sink.m_ProgressDelegate = handler;
                this.m_aEventSinkHelpers.Add(((object)(sink)));
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like remove_Complete but matches on the Progress delegate. Sinks registered for
        /// Complete have a null Progress delegate and are skipped.
        /// </summary>
        public void remove_Progress(__ExtractionChaine_ProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int len;
                len = this.m_aEventSinkHelpers.Count;
                int i_local;
                i_local = 0;
                if ((0 < len))
                {
                    do
                    {
                        __ExtractionChaine_SinkHelper sink;
                        sink = ((__ExtractionChaine_SinkHelper)(this.m_aEventSinkHelpers[i_local]));
                        if (((sink.m_ProgressDelegate != null) 
                                    && ((sink.m_ProgressDelegate.Equals(handler) != false) 
                                    == true)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i_local);
                            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if ((len > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i_local = (i_local + 1);
                    }
                    while ((i_local < len));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Casts the argument to a connection point container. No connection point is looked up
        /// until the first add.
        /// </summary>
        public __ExtractionChaine_EventProvider(object pCp)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(pCp));
        }

        /// <summary>
        /// Unadvises every remaining sink by its stored cookie, then releases the connection point.
        /// If no handler is connected, none of this runs.
        /// </summary>
        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint != null))
                {
                    int len = this.m_aEventSinkHelpers.Count;
                    for (int i_local = 0; (i_local < len); i_local = (i_local + 1))
                    {
                        __ExtractionChaine_SinkHelper sink = ((__ExtractionChaine_SinkHelper)(this.m_aEventSinkHelpers[i_local]));
                        this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // After the lock is released, Object.Finalize is looked up as a non-public instance
            // method and invoked on this object through reflection.
            System.Reflection.MethodInfo finalizeMethod;
            finalizeMethod = typeof(object).GetMethod("Finalize", (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
            finalizeMethod.Invoke(this, null);
            // Tells the runtime not to run the finalizer for this object.
            System.GC.SuppressFinalize(this);
        }
    }
}
