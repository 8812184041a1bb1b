/*
 * Bridges COM connection-point events to .NET delegates for the container passed to the
 * constructor. The connection point is looked up lazily on the first add; each add then creates
 * its own sink helper, advises it and keeps it with its cookie and delegate. Each remove unadvises
 * and drops the first helper holding an equal delegate, and when the last one goes the connection
 * point is released so a later add looks it up again. Every method locks on this instance, and
 * Dispose unadvises every remaining helper and releases the connection point.
 */
using System;

namespace interop.PAaffvsql;

internal sealed partial class __AffectVarsSQL_EventProvider(object oContainer) : __AffectVarsSQL_Event, IDisposable
{
    /// <summary>
    /// The constructor argument must implement the connection-point container interface, or this
    /// initializer's cast throws when the object is built.
    /// </summary>
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer =
        (System.Runtime.InteropServices.UCOMIConnectionPointContainer)oContainer;
    /// <summary>
    /// Holds one sink helper per add call. It is null exactly when m_ConnectionPoint is null,
    /// because Init sets both and every release path clears both.
    /// </summary>
    private System.Collections.ArrayList? m_aEventSinkHelpers;
    private System.Runtime.InteropServices.UCOMIConnectionPoint? m_ConnectionPoint;

    /// <summary>
    /// Finds the connection point for the sink interface identified by the fixed GUID and starts an
    /// empty helper list.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.UCOMIConnectionPoint? pCP = null;
        var iidSink = new Guid([0x3a, 0xc7, 0x24, 0xd0, 0xce, 0xd3, 0x83, 0x42, 0xab, 0xee, 0x38, 0xcd, 0xb0, 0xc0, 0x61, 0x16]);
        m_ConnectionPointContainer.FindConnectionPoint(ref iidSink, out pCP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint?)pCP;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    public void add_Complete(__AffectVarsSQL_CompleteEventHandler handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            // A null connection point means nothing is advised yet, or everything was released, so
            // the lookup is done again here.
            if (m_ConnectionPoint is null) { Init(); }

            var pSinkHelper = new __AffectVarsSQL_SinkHelper();
            var pdwCookie = 0;
            // The cookie returned by Advise is the only handle Unadvise accepts later, so it is
            // stored on the helper.
            m_ConnectionPoint!.Advise(pSinkHelper, out pdwCookie);
            pSinkHelper.m_dwCookie = pdwCookie;
            pSinkHelper.m_CompleteDelegate = handler;
            m_aEventSinkHelpers!.Add(pSinkHelper);
        }
        finally { System.Threading.Monitor.Exit(this); }
    }

    public void remove_Complete(__AffectVarsSQL_CompleteEventHandler handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            // Nothing was ever added, or the last helper was already removed, so there is nothing
            // to unadvise.
            if (m_aEventSinkHelpers is null) { return; }
            var count = m_aEventSinkHelpers!.Count;
            for (var i = 0; i < count; i++)
            {
                var tmp = (__AffectVarsSQL_SinkHelper)m_aEventSinkHelpers[i]!;
                // Helpers added through the other event leave this delegate null and are skipped,
                // and only the first equal match is removed.
                if (tmp.m_CompleteDelegate is not null && (tmp.m_CompleteDelegate.Equals(handler) == true))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint!.Unadvise(tmp.m_dwCookie);
                    // count was taken before RemoveAt, so a value of 1 means the list is now
                    // empty, for example one helper added and then removed.
                    if (count <= 1)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }
        finally { System.Threading.Monitor.Exit(this); }
    }

    public void add_Progress(__AffectVarsSQL_ProgressEventHandler handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint is null) { Init(); }

            var pSinkHelper = new __AffectVarsSQL_SinkHelper();
            var pdwCookie = 0;
            m_ConnectionPoint!.Advise(pSinkHelper, out pdwCookie);
            pSinkHelper.m_dwCookie = pdwCookie;
            pSinkHelper.m_ProgressDelegate = handler;
            m_aEventSinkHelpers!.Add(pSinkHelper);
        }
        finally { System.Threading.Monitor.Exit(this); }
    }

    public void remove_Progress(__AffectVarsSQL_ProgressEventHandler handler)
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_aEventSinkHelpers is null) { return; }
            var count = m_aEventSinkHelpers!.Count;
            for (var i = 0; i < count; i++)
            {
                var tmp = (__AffectVarsSQL_SinkHelper)m_aEventSinkHelpers[i]!;
                // Complete-only helpers have no progress delegate and are skipped here.
                if (tmp.m_ProgressDelegate is not null && (tmp.m_ProgressDelegate.Equals(handler) == true))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint!.Unadvise(tmp.m_dwCookie);
                    if (count <= 1)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    break;
                }
            }
        }
        finally { System.Threading.Monitor.Exit(this); }
    }

    /// <summary>
    /// The same lock keeps this teardown from interleaving with add or remove calls on other
    /// threads.
    /// </summary>
    public void Dispose()
    {
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint is not null)
            {
                // A non-null connection point guarantees that Init created the list, so it can be
                // read without a check.
                var count = m_aEventSinkHelpers!.Count;
                for (var i = 0; i < count; i++)
                {
                    var tmp = (__AffectVarsSQL_SinkHelper)m_aEventSinkHelpers[i]!;
                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                }
                // Clearing both fields afterwards lets a second Dispose call do nothing.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
        finally { System.Threading.Monitor.Exit(this); }
        // Once disposed, the object need not be finalized by the garbage collector.
        GC.SuppressFinalize(this);
    }
}
