/*
 * Connects a COM object's outgoing event interface to .NET delegates for two events, Complete and
 * Progress. The provider treats the wrapped object as a connection point container. It finds the
 * event connection point on the first subscription and calls Advise once per added delegate
 * through its own sink helper, keeping the returned cookie on that helper. Removing a delegate
 * unadvises its helper by cookie. When the last helper goes, or on Dispose, the connection point
 * is released and the list cleared, so a later add starts again from Init.
 */
namespace interop.PAdecf
{
    using System.Runtime.InteropServices;
    using System;

    internal sealed class __DecFichier_EventProvider : __DecFichier_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed delegate of either event. It is null until Init and
        /// again after the last removal or after Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the lock when no connection point is held. It looks up the connection
        /// point for the fixed interface identifier and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            System.Guid tempRef_Guid = new System.Guid(new byte[]{(byte) (63), (byte) (172), (byte) (110), (byte) (227), (byte) (85), (byte) (43), (byte) (72), (byte) (79), (byte) (154), (byte) (3), (byte) (243), (byte) (8), (byte) (129), (byte) (153), (byte) (98), (byte) (51)});
            m_ConnectionPointContainer.FindConnectionPoint(ref tempRef_Guid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Complete(__DecFichier_CompleteEventHandler ptr)
        {
            lock(this) {
                if (m_ConnectionPoint == null) Init();
                int tempRef_dwCookie = 0;
                // Each added delegate gets its own helper and its own Advise call, so adding the
                // same delegate twice makes two subscriptions with two cookies.
                __DecFichier_SinkHelper newHelper = new __DecFichier_SinkHelper();
                m_ConnectionPoint.Advise(newHelper, out tempRef_dwCookie);
                // The cookie lets the matching remove, or Dispose, unadvise exactly this helper.
                newHelper.m_dwCookie = tempRef_dwCookie;
                newHelper.m_CompleteDelegate = ptr;
                m_aEventSinkHelpers.Add(newHelper);
            }
        }

        public void remove_Complete(__DecFichier_CompleteEventHandler ptr)
        {
            lock(this) {
                // A null list means nothing is subscribed, so count is zero and the loop is
                // skipped.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int Index = 0;
                if (0 < count) {
                    do  {
                        __DecFichier_SinkHelper CurElement = (__DecFichier_SinkHelper)m_aEventSinkHelpers[Index];
                        
                        if (CurElement.m_CompleteDelegate != null)
                        {
                            // Delegate equality compares target and method, so a newly built
                            // delegate for the same handler matches. The break means only the
                            // first match is removed.
                            if (((System.Delegate) CurElement.m_CompleteDelegate).Equals(ptr))
                            {
                                m_aEventSinkHelpers.RemoveAt(Index);
                                m_ConnectionPoint.Unadvise(CurElement.m_dwCookie);
                                // count was read before the removal, so count 1 means the list is
                                // now empty. Example: with a Complete and a Progress helper,
                                // removing Complete sees count 2 and keeps the connection point.
                                // Removing Progress then sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        Index++;
                    } while (Index < count);
                }
            }
        }

        public void add_Progress(__DecFichier_ProgressEventHandler ptr)
        {
            lock(this) {
                if (m_ConnectionPoint == null) Init();
                int tempRef_dwCookie2 = 0;
                __DecFichier_SinkHelper newHelper = new __DecFichier_SinkHelper();
                m_ConnectionPoint.Advise(newHelper, out tempRef_dwCookie2);
                newHelper.m_dwCookie = tempRef_dwCookie2;
                // Only the Progress delegate is set, so remove_Progress alone can match this
                // helper.
                newHelper.m_ProgressDelegate = ptr;
                m_aEventSinkHelpers.Add(newHelper);
            }
        }

        public void remove_Progress(__DecFichier_ProgressEventHandler ptr)
        {
            lock(this) {
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int Index = 0;
                if (0 < count) {
                    do  {
                        __DecFichier_SinkHelper CurElement = (__DecFichier_SinkHelper)m_aEventSinkHelpers[Index];
                        
                        if (CurElement.m_ProgressDelegate != null)
                        {
                            if (((System.Delegate) CurElement.m_ProgressDelegate).Equals(ptr))
                            {
                                m_aEventSinkHelpers.RemoveAt(Index);
                                m_ConnectionPoint.Unadvise(CurElement.m_dwCookie);
                                // As in remove_Complete, the connection point is released only
                                // when this was the sole remaining helper of either event.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                        Index++;
                    } while (Index < count);
                }
            }
        }

        public __DecFichier_EventProvider(System.Object container)
        {
            // An object that is not a connection point container fails this cast here. No
            // connection point is sought until the first add.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) container;
        }

        public void Dispose()
        {
            lock(this) {
                // A null connection point means there are no live subscriptions, so a repeated
                // Dispose skips the unadvising.
                if (m_ConnectionPoint != null) {
                    int count = m_aEventSinkHelpers.Count;
                    for (int Index = 0; Index < count; Index++) {
                        __DecFichier_SinkHelper CurElement = (__DecFichier_SinkHelper)m_aEventSinkHelpers[Index];
                        m_ConnectionPoint.Unadvise(CurElement.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
