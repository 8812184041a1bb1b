/*
 * Bridges COM connection-point events to .NET delegates for two events, Complete and Progress. The
 * first add call runs Init, which finds the connection point and creates the sink list. Each add
 * then advises a new sink helper that holds one delegate and its cookie. Remove unadvises the
 * first sink whose delegate matches, and when it was the last sink it releases the connection
 * point so a later add runs Init again. Dispose unadvises every sink and releases the point, and
 * every member locks on this instance.
 */
namespace interop.PAprocst
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;
	/// <summary>Event provider class for __ProcSt.</summary>
	internal sealed partial class __ProcSt_EventProvider : __ProcSt_Event,  IDisposable
	{
		public __ProcSt_EventProvider ( object container ) 
		{
			// The cast throws if the object lacks the interface; the connection point is not
			// looked up until the first add.
			m_ConnectionPointContainer = ( UCOMIConnectionPointContainer  ) container ;
		}

		public void Dispose() 
		{
			System.Threading.Monitor.Enter (this) ;
			try
			{
				// Null means no handler is connected, so there is nothing to unadvise or release.
				if ( m_ConnectionPoint != null )
				{
					int nCount = m_aEventSinkHelpers.Count ;
					for ( int i = 0 ; i < nCount ; i++ )
					{
						__ProcSt_SinkHelper pSink = (__ProcSt_SinkHelper)m_aEventSinkHelpers [i];
						m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this) ;
			}
			System.GC.SuppressFinalize (this) ;
		}
    
		public void add_Complete ( __ProcSt_CompleteEventHandler pHandler )
		{
			System.Threading.Monitor.Enter (this) ;
			try
			{
				// Connects on the first subscription, and again after the last removal cleared the
				// state.
				if ( m_ConnectionPoint == null )
				{
					Init () ;
				}
				__ProcSt_SinkHelper pSink = new __ProcSt_SinkHelper () ;
				int nCookie ;
				// The cookie Advise returns is the only handle Unadvise accepts later, so it is
				// kept on the sink.
				m_ConnectionPoint.Advise ( pSink, out nCookie ) ;
				pSink.m_dwCookie = nCookie ;
				pSink.m_CompleteDelegate = pHandler ;
				m_aEventSinkHelpers.Add ( pSink ) ;
			}
			finally
			{
				System.Threading.Monitor.Exit (this) ;
			}
		}

		public void remove_Complete ( __ProcSt_CompleteEventHandler pHandler )
		{
			System.Threading.Monitor.Enter (this) ;
			try
			{
				// A null list, before any add or after the last removal or Dispose, gives a count
				// of zero and skips the loop.
				int nCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
				for ( int i = 0 ; i < nCount ; i++ )
				{
					__ProcSt_SinkHelper pSink = (__ProcSt_SinkHelper)m_aEventSinkHelpers [i];
					// Only the first matching sink is removed, so a handler added twice needs two
					// removes.
					if ( pSink.m_CompleteDelegate != null && pSink.m_CompleteDelegate.Equals(pHandler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
						// nCount was taken before RemoveAt, so a value of 1 means the list is now
						// empty.
						if (nCount == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Stops at once because RemoveAt shifted the later entries and nCount is
						// stale.
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this) ;
			}
		}
		public void add_Progress ( __ProcSt_ProgressEventHandler pHandler )
		{
			System.Threading.Monitor.Enter (this) ;
			try
			{
				if ( m_ConnectionPoint == null )
				{
					Init () ;
				}
				__ProcSt_SinkHelper pSink = new __ProcSt_SinkHelper () ;
				int nCookie ;
				m_ConnectionPoint.Advise ( pSink, out nCookie ) ;
				pSink.m_dwCookie = nCookie ;
				pSink.m_ProgressDelegate = pHandler ;
				m_aEventSinkHelpers.Add ( pSink ) ;
			}
			finally
			{
				System.Threading.Monitor.Exit (this) ;
			}
		}

		public void remove_Progress ( __ProcSt_ProgressEventHandler pHandler )
		{
			System.Threading.Monitor.Enter (this) ;
			try
			{
				int nCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
				for ( int i = 0 ; i < nCount ; i++ )
				{
					__ProcSt_SinkHelper pSink = (__ProcSt_SinkHelper)m_aEventSinkHelpers [i];
					// Sinks added for Complete have a null progress delegate and are skipped here.
					if ( pSink.m_ProgressDelegate != null && pSink.m_ProgressDelegate.Equals(pHandler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
						if (nCount == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit (this) ;
			}
		}

		private void Init()
		{
			UCOMIConnectionPoint pConnectionPoint = null ;
			// Interface ID of the event interface whose connection point is requested.
			Guid iid = new Guid(new byte[] { 0x4d, 0x28, 0x54, 0xed, 0xb5, 0x71, 0x68, 0x41, 0x8c, 0, 0xd6, 0x49, 0xbb, 0xf7, 0xad, 0x27 } );
			m_ConnectionPointContainer.FindConnectionPoint ( ref	iid , out pConnectionPoint);
			this.m_ConnectionPoint = (UCOMIConnectionPoint)pConnectionPoint ;
			m_aEventSinkHelpers = new ArrayList () ;
		}

		private UCOMIConnectionPointContainer m_ConnectionPointContainer ;
		/// <summary>
		/// One sink helper per added handler; null whenever no connection point is held.
		/// </summary>
		private ArrayList	m_aEventSinkHelpers ;
		private UCOMIConnectionPoint m_ConnectionPoint ;
	}
}
