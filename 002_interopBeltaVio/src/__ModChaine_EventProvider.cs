/*
 * Connects .NET delegates to the Complete and Progress events of a COM object through its
 * connection point. The constructor stores the object as a connection point container. The first
 * add call looks up the connection point by a fixed interface GUID. Each add then creates its own
 * sink helper, advises it and keeps it in a list with its cookie. Remove unadvises the first
 * helper holding an equal delegate, and releases the connection point once none are left. Dispose
 * unadvises every remaining helper. All of these steps lock on the instance.
 */
#pragma warning disable 1591

namespace interop.BeltaVio
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Classe d\'aide pour exposer les evenements d\'interface ModChaine aux implementeurs d\'evenement
    /// </summary>
    internal sealed partial class __ModChaine_EventProvider : __ModChaine_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init queries it whenever the connection point has to be
        /// found again.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per add call, shared by both events; null before the first add and after
        /// the last remove or Dispose, which the remove methods treat as zero entries.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; the add methods call Init when it is null, and Dispose then
        /// has nothing to clean up.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs only when the connection point is null, so it always pairs a freshly found point
        /// with a new empty list.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmp;
            Guid g = new Guid(new byte[] { 4, 175, 120, 132, 196, 216, 59, 73, 161, 225, 88, 74, 227, 172, 68, 88 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Methode proxy pour ajouter un delegue a l\'evenement Complete
        /// </summary>
        public void add_Complete(__ModChaine_CompleteEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each handler gets its own sink and its own Advise, so adding the same delegate
                // twice gives two advised sinks with two cookies.
                __ModChaine_SinkHelper helper = new __ModChaine_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is stored so that remove or Dispose can hand it back to Unadvise.
                helper.m_dwCookie = cookie;
                helper.m_CompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Methode proxy pour supprimer un delegue de l\'evenement Complete
        /// </summary>
        public void remove_Complete(__ModChaine_CompleteEventHandler handler)
        {
            lock (this)
            {
                // Count is read before any removal and also includes helpers registered for
                // Progress.
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < count); i = (i + 1))
                {
                    __ModChaine_SinkHelper helper = ((__ModChaine_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((helper.m_CompleteDelegate != null) 
                                && helper.m_CompleteDelegate.Equals(handler)))
                    {
                        // Only the first matching helper is removed, and the loop breaks right
                        // after, so the stale count is never used to index the shortened list.
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Count is the size before RemoveAt. With one Complete and one Progress
                        // helper, count is 2 and the point stays. With a single helper, count is
                        // 1, the list is now empty, and the point is released so the next add runs
                        // Init again.
                        if ((count <= 1))
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Methode proxy pour ajouter un delegue a l\'evenement Progress
        /// </summary>
        public void add_Progress(__ModChaine_ProgressEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __ModChaine_SinkHelper helper = new __ModChaine_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ProgressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Methode proxy pour supprimer un delegue de l\'evenement Progress
        /// </summary>
        public void remove_Progress(__ModChaine_ProgressEventHandler handler)
        {
            lock (this)
            {
                // Same search as for Complete, matched on the Progress delegate only.
                int count = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                for (int i = 0; (i < count); i = (i + 1))
                {
                    __ModChaine_SinkHelper helper = ((__ModChaine_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((helper.m_ProgressDelegate != null) 
                                && helper.m_ProgressDelegate.Equals(handler)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if ((count <= 1))
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// The argument must implement the connection point container interface, or the cast
        /// throws.
        /// </summary>
        public __ModChaine_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Designe pour supprimer les instances d\'interception d\'evenement
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint != null))
                {
                    // When the point is non-null the list is too, since Init sets both and every
                    // cleanup clears both.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        __ModChaine_SinkHelper helper = ((__ModChaine_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Called outside the lock, after every cookie has been unadvised.
            GC.SuppressFinalize(this);
        }
    }
}
