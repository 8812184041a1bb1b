/*
 * Lets .NET handlers subscribe to the Complete and Progress events of a COM object that exposes
 * connection points. The constructor keeps the object's connection point container, and the first
 * add call runs Init to find the connection point for the event interface. Each add call advises a
 * new sink helper that carries the delegate and its cookie. Remove and Dispose use those cookies
 * to unadvise. All of this runs under a lock on the provider, and the Complete and Progress
 * subscriptions share one helper list and one connection point.
 */
#pragma warning disable 1591

namespace interop.PAdecp
{
    using System;
    using System.Runtime.InteropServices;

    internal sealed partial class __CompDecompF_EventProvider :
        __CompDecompF_Event,
        System.IDisposable
    {
        /// <summary>
        /// Called lazily from either add method whenever m_ConnectionPoint is null, so it also runs
        /// again after the last handler has been removed.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmp;

            Guid tmpGuid = new Guid(new byte[]
            {
                76,
                113,
                222,
                163,
                242,
                28,
                86,
                64,
                181,
                185,
                146,
                149,
                124,
                46,
                24,
                118
            });
            // The out value is cast on the next line, and a cast to the wrong type throws there.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = (UCOMIConnectionPoint) tmp;

            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises its own helper, so adding the same handler twice makes two
        /// subscriptions with distinct cookies.
        /// </summary>
        public void add_Complete(__CompDecompF_CompleteEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                __CompDecompF_SinkHelper tmpSinkHelper = new __CompDecompF_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // The cookie is kept on the helper so that remove and Dispose can Unadvise exactly
                // this subscription.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_CompleteDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        /// <summary>
        /// Removes only the first helper whose Complete delegate equals the handler. Progress-only
        /// helpers have a null Complete delegate and are skipped. If nothing matches or the list is
        /// null, nothing happens.
        /// </summary>
        public void remove_Complete(__CompDecompF_CompleteEventHandler handler)
        {
            lock (this)
            {
                int cnt = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0;
                if (0 < cnt)
                {
                    do
                    {
                        __CompDecompF_SinkHelper tmpSinkHelper = (__CompDecompF_SinkHelper) (m_aEventSinkHelpers[index]);
                        if (null != tmpSinkHelper.m_CompleteDelegate && tmpSinkHelper.m_CompleteDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

                            // cnt is the count before the removal and counts helpers of both
                            // kinds. With two handlers, cnt is 2 and the connection stays. With
                            // one, the connection point is released and both fields are nulled, so
                            // the next add calls Init again.
                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stopping here avoids walking a list whose indexes shifted after
                            // RemoveAt.
                            break;
                        }
                        index = index + 1;
                    } while (index < cnt);
                }
            }
        }

        public void add_Progress(__CompDecompF_ProgressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                __CompDecompF_SinkHelper tmpSinkHelper = new __CompDecompF_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ProgressDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        /// <summary>
        /// Mirrors remove_Complete but matches on the Progress delegate, using the same shared list
        /// and connection point.
        /// </summary>
        public void remove_Progress(__CompDecompF_ProgressEventHandler handler)
        {
            lock (this)
            {
                int cnt = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count, index = 0;
                if (0 < cnt)
                {
                    do
                    {
                        __CompDecompF_SinkHelper tmpSinkHelper = (__CompDecompF_SinkHelper) (m_aEventSinkHelpers[index]);
                        if (null != tmpSinkHelper.m_ProgressDelegate && tmpSinkHelper.m_ProgressDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

                            if (cnt <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index = index + 1;
                    } while (index < cnt);
                }
            }
        }

        /// <summary>
        /// Only the cast happens here, and it throws if the object is not a connection point
        /// container. The connection point is looked up at the first add.
        /// </summary>
        public __CompDecompF_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        /// <summary>
        /// Unadvises every remaining helper of either kind and then releases the connection point.
        /// A second call finds m_ConnectionPoint null and only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++)
                    {
                        __CompDecompF_SinkHelper tmpSinkHelper = (__CompDecompF_SinkHelper) (m_aEventSinkHelpers[index]);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }

        private UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper per add call. It is null before Init and again after the last
        /// removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private UCOMIConnectionPoint m_ConnectionPoint;
    }
}

#pragma warning restore 1591
