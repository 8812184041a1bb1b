/*
 * Bridges COM connection-point events to .NET events for two event sources. Each provider class
 * keeps the container object given to its constructor. The first handler added looks up one
 * connection point on that container and creates a list of sink helpers. Every add registers a new
 * helper with Advise and stores its cookie. Remove finds the helper holding an equal delegate and
 * unadvises it, and if that was the last helper it releases the connection point so a later add
 * starts over. Dispose unadvises whatever helpers remain.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Runtime.CompilerServices;

namespace interop.SyraTra
{
    [ComVisible(false)]
    [SuppressUnmanagedCodeSecurity]
    internal sealed partial class __cFTP_EventProvider : __cFTP_Event, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and read only by Init to find the connection point.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers for the current subscriptions, in the order they were added; null before
        /// the first add and again after the last remove or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is active, and add uses that to decide whether Init must run.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        public event __cFTP_FileTransferProgressEventHandler FileTransferProgress
        {
            // Synchronized locks on this instance, so add, remove and Dispose calls on different
            // threads cannot interleave over the shared list and connection point.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                checked
                {
                    // Runs on the first add and again after the last handler was removed, because
                    // remove clears both fields.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    __cFTP_SinkHelper sinkHelper = new __cFTP_SinkHelper();
                    int Cookie;
                    // Advise registers the helper as a sink and returns a cookie that Unadvise
                    // needs later. If Advise throws, the helper is never added to the list.
                    m_ConnectionPoint.Advise(sinkHelper, out Cookie);
                    sinkHelper.m_dwCookie = Cookie;
                    sinkHelper.m_FileTransferProgressDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                checked
                {
                    // A null list means nothing is subscribed, so count is 0 and removing an
                    // unknown handler does nothing.
                    int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __cFTP_SinkHelper sinkHelper = (__cFTP_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegates are matched with Equals, and only the first matching
                            // helper is removed, so a handler added twice must be removed twice.
                            if (sinkHelper.m_FileTransferProgressDelegate != null && sinkHelper.m_FileTransferProgressDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count was read before RemoveAt, so a count of 1 means the list
                                // is now empty. The connection point is released and both fields
                                // are cleared, so the next add calls Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            // Only this counter is exempt from the checked block.
                            index = unchecked(index + 1);
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Needs the container from the constructor. FindConnectionPoint asks it for the connection
        /// point matching riid, and the helper list starts empty.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            // These bytes form the interface id whose connection point the container must supply.
            Guid riid = new Guid(new byte[] { 72, 171, 162, 254, 169, 172, 161, 78, 165, 250, 161, 181, 36, 21, 213, 149 });
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            m_ConnectionPoint = (UCOMIConnectionPoint)ppCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException during construction if the object does not
        /// implement the container interface.
        /// </summary>
        public __cFTP_EventProvider(object container)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Dispose()
        {
            // Skipped when nothing is subscribed, so Dispose then makes no COM calls.
            if (m_ConnectionPoint != null)
            {
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    __cFTP_SinkHelper sinkHelper = (__cFTP_SinkHelper)m_aEventSinkHelpers[index];
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
            // Calls Object's Finalize through reflection, then tells the runtime not to finalize
            // this instance later.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    [SuppressUnmanagedCodeSecurity]
    [ComVisible(false)]
    internal sealed partial class __FTPproc_EventProvider : __FTPproc_Event, IDisposable
    {
        /// <summary>
        /// Serves the same role as in the file-transfer provider: it is kept from the constructor
        /// for Init.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list holds the helpers for both Complete and Progress subscriptions, and each helper
        /// carries only the delegate it was created for.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        public event __FTPproc_CompleteEventHandler Complete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                checked
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    __FTPproc_SinkHelper sinkHelper = new __FTPproc_SinkHelper();
                    int Cookie;
                    m_ConnectionPoint.Advise(sinkHelper, out Cookie);
                    sinkHelper.m_dwCookie = Cookie;
                    sinkHelper.m_CompleteDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                checked
                {
                    int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __FTPproc_SinkHelper sinkHelper = (__FTPproc_SinkHelper)m_aEventSinkHelpers[index];
                            // Only helpers whose Complete delegate is set can match. Helpers
                            // created for Progress have it null and are skipped.
                            if (sinkHelper.m_CompleteDelegate != null && sinkHelper.m_CompleteDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count covers the helpers of both events. With one Complete and
                                // one Progress helper, count is 2, so removing the Complete
                                // handler only unadvises its cookie and the connection point stays
                                // alive for Progress.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = unchecked(index + 1);
                        }
                        while (index < count);
                    }
                }
            }
        }

        public event __FTPproc_ProgressEventHandler Progress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                checked
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    __FTPproc_SinkHelper sinkHelper = new __FTPproc_SinkHelper();
                    int Cookie;
                    // Each Progress subscription gets its own helper and cookie, separate from any
                    // Complete helpers on the same connection point.
                    m_ConnectionPoint.Advise(sinkHelper, out Cookie);
                    sinkHelper.m_dwCookie = Cookie;
                    sinkHelper.m_ProgressDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                checked
                {
                    int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            __FTPproc_SinkHelper sinkHelper = (__FTPproc_SinkHelper)m_aEventSinkHelpers[index];
                            // Helpers created for Complete leave this delegate null, so they never
                            // match here.
                            if (sinkHelper.m_ProgressDelegate != null && sinkHelper.m_ProgressDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // This is the same test over the shared list: the point is
                                // released only when this was the last helper of either event.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = unchecked(index + 1);
                        }
                        while (index < count);
                    }
                }
            }
        }

        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            // These bytes form the interface id whose connection point serves both Complete and
            // Progress.
            Guid riid = new Guid(new byte[] { 117, 233, 174, 136, 81, 129, 159, 65, 150, 9, 225, 255, 176, 185, 121, 172 });
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            m_ConnectionPoint = (UCOMIConnectionPoint)ppCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public __FTPproc_EventProvider(object container)
        {
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Dispose()
        {
            if (m_ConnectionPoint != null)
            {
                // Unadvises every remaining helper of either event with its own cookie before the
                // single release.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    __FTPproc_SinkHelper sinkHelper = (__FTPproc_SinkHelper)m_aEventSinkHelpers[index];
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
            // Calls Object's Finalize through reflection, then suppresses later finalization, as
            // in the other provider.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
