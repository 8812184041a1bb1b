/*
 * Bridges .NET event handlers to a COM connection point. The constructor stores the container, and
 * the first add_Complete or add_Progress call runs Init to look up the connection point. Each
 * subscription creates a sink helper, advises it, and keeps it in a list with its cookie. The
 * remove methods find the helper whose delegate equals the given one, unadvise it, and release the
 * connection point when no helpers remain; Dispose unadvises all remaining helpers. Every method
 * locks the instance, so calls take turns over the shared connection point and helper list.
 */
namespace interop.Papresd {
    internal sealed partial class __PresDon_EventProvider : __PresDon_Event, System.IDisposable {
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed delegate; null until Init runs, and null again
        /// after the last removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is active; the add methods test it to decide whether Init
        /// must run first.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null;
            // These 16 bytes form the interface ID that FindConnectionPoint looks up in the
            // container.
            System.Guid g = new System.Guid(new byte[] { 0xe7, 80, 0xd4, 0xda, 0x37, 0xc1, 0xd1, 0x43, 0x95, 90, 0xf2, 0x86, 80, 0x29, 0x55, 0x36 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Complete(__PresDon_CompleteEventHandler d) {
            lock(this) {
                // Connects lazily, so a provider that never gets a subscriber never queries the
                // container.
                if (m_ConnectionPoint == null) {
                    Init();
                }
                __PresDon_SinkHelper helper = new __PresDon_SinkHelper();
                int helperCookie = 0;
                // Advise registers the helper with the COM source and returns a cookie, stored so
                // remove and Dispose can later Unadvise exactly this helper.
                m_ConnectionPoint.Advise(helper, out helperCookie);
                helper.m_dwCookie = helperCookie;
                helper.m_CompleteDelegate = d;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        public void remove_Complete(__PresDon_CompleteEventHandler d) {
            lock(this) {
                // A null list, before any add or after full teardown, gives a count of zero, so
                // removal does nothing.
                int cnt = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++) {
                    __PresDon_SinkHelper helper = (__PresDon_SinkHelper)m_aEventSinkHelpers[index];
                    // Only the first matching helper is removed, so a delegate added twice needs
                    // two removals.
                    if ((helper.m_CompleteDelegate != null) && helper.m_CompleteDelegate.Equals(d)) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // cnt was read before RemoveAt, so a cnt of 1 means the removed helper was
                        // the last; both fields are reset, letting the next add call Init again.
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        return;
                    }
                }
            }
        }

        public void add_Progress(__PresDon_ProgressEventHandler d) {
            lock(this) {
                if (m_ConnectionPoint == null) {
                    Init();
                }
                __PresDon_SinkHelper helper = new __PresDon_SinkHelper();
                int helperCookie = 0;
                m_ConnectionPoint.Advise(helper, out helperCookie);
                helper.m_dwCookie = helperCookie;
                helper.m_ProgressDelegate = d;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Mirrors remove_Complete but matches on the progress delegate.
        /// </summary>
        public void remove_Progress(__PresDon_ProgressEventHandler d) {
            lock(this) {
                int cnt = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < cnt; index++) {
                    __PresDon_SinkHelper helper = (__PresDon_SinkHelper)m_aEventSinkHelpers[index];
                    if ((helper.m_ProgressDelegate != null) && helper.m_ProgressDelegate.Equals(d)) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (cnt <= 1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        return;
                    }
                }
            }
        }

        public __PresDon_EventProvider(object pContainer) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)pContainer;
        }

        public void Dispose() {
            lock(this) {
                if (m_ConnectionPoint != null) {
                    // Reached only while connected, when the helper list is non-null.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < cnt; index++) {
                        __PresDon_SinkHelper helper = (__PresDon_SinkHelper)m_aEventSinkHelpers[index];
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // A second Dispose finds the connection point null and skips the unadvise loop.
            System.GC.SuppressFinalize(this);
        }
    }
}
