using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace interop.PArelog
{
	/// <summary>
	/// EventProvider for __RlogProc_Event
	/// </summary>
	internal sealed class __RlogProc_EventProvider : __RlogProc_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint tmp;

			// ID of the event interface whose connection point is requested from the container.
			Guid tmpEventSourceID = new Guid( 0x74956C97, 0xB94F, 0x456F, 0x8E, 0xB7, 0x37, 0x5A, 0xFF, 0xA4, 0xFE, 0xD9 );
			m_ConnectionPointContainer.FindConnectionPoint( ref tmpEventSourceID, out tmp );
			m_ConnectionPoint = (UCOMIConnectionPoint) tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Adds an user delegate to the Complete event.
		/// If this was the first user delegate, the event sink gets instantiated and
		/// connected.
		/// E.g. two user delegates result in two sinks
		/// being instantiated and connected to the eventsource.
		/// </summary>
		/// <param name="value">delegate to add</param>
		/// <seealso cref="remove_Complete"/>
		public void add_Complete(__RlogProc_CompleteEventHandler value)
		{
			// Serializes adds and removes so the sink list and connection point change together.
			lock(this)
			{
				// The connection point is null before the first subscription and after the last
				// unsubscription. Either way it is looked up again.
				if( m_ConnectionPoint == null )
				{
					Init();
				}

				__RlogProc_SinkHelper tmpSink = new __RlogProc_SinkHelper();
				int tmpCookie;
				// Each subscriber gets its own sink and cookie. The cookie is kept because
				// Unadvise needs it to disconnect that sink alone.
				m_ConnectionPoint.Advise( tmpSink, out tmpCookie );
				tmpSink.m_dwCookie = tmpCookie;
				tmpSink.m_CompleteDelegate = value;

				m_aEventSinkHelpers.Add( tmpSink );
			}
		}

		/// <summary>
		/// Removes an user delegate from the Complete event.
		/// If no more user delegates are connected, all event sinks are disconnected and
		/// released.
		/// </summary>
		/// <param name="value">delegate to remove</param>
		/// <seealso cref="add_Complete"/>
		public void remove_Complete(__RlogProc_CompleteEventHandler value)
		{
			lock(this)
			{
				if( null == m_aEventSinkHelpers )
				{
					return;
				}
				int tmpCount = m_aEventSinkHelpers.Count;
				for ( int i=0; i<tmpCount; ++i )
				{
					__RlogProc_SinkHelper tmpSink = (__RlogProc_SinkHelper) m_aEventSinkHelpers[i];
					// Each sink holds one delegate and the other stays null. The null check skips
					// sinks that belong to the other event.
					if( (null != tmpSink.m_CompleteDelegate) &&
						(true == tmpSink.m_CompleteDelegate.Equals(value)) )
					{
						m_aEventSinkHelpers.RemoveAt( i );
						m_ConnectionPoint.Unadvise( tmpSink.m_dwCookie );
						// tmpCount was read before RemoveAt, so 1 means the list is now empty. The
						// connection point is then released and nulled, so the next add calls Init
						// again.
						if( 1 == tmpCount )
						{
							Marshal.ReleaseComObject( m_ConnectionPoint );
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}

						// After RemoveAt the index and tmpCount are stale. Only the first matching
						// sink is removed, so a delegate added twice needs two removes.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adds an user delegate to the Progress event.
		/// If this was the first user delegate, the event sink gets instantiated and
		/// connected.
		/// E.g. two user delegates result in two sinks
		/// being instantiated and connected to the eventsource.
		/// </summary>
		/// <param name="value">delegate to add</param>
		/// <seealso cref="remove_Progress"/>
		public void add_Progress(__RlogProc_ProgressEventHandler value)
		{
			lock(this)
			{
				if( m_ConnectionPoint == null )
				{
					Init();
				}

				__RlogProc_SinkHelper tmpSink = new __RlogProc_SinkHelper();
				int tmpCookie;
				m_ConnectionPoint.Advise( tmpSink, out tmpCookie );
				tmpSink.m_dwCookie = tmpCookie;
				tmpSink.m_ProgressDelegate = value;

				m_aEventSinkHelpers.Add( tmpSink );
			}
		}

		/// <summary>
		/// Removes an user delegate from the Progress event.
		/// If no more user delegates are connected, all event sinks are disconnected and
		/// released.
		/// </summary>
		/// <param name="value">delegate to remove</param>
		/// <seealso cref="add_Progress"/>
		public void remove_Progress(__RlogProc_ProgressEventHandler value)
		{
			lock(this)
			{
				if( null == m_aEventSinkHelpers )
				{
					return;
				}
				int tmpCount = m_aEventSinkHelpers.Count;
				for ( int i=0; i<tmpCount; ++i )
				{
					__RlogProc_SinkHelper tmpSink = (__RlogProc_SinkHelper) m_aEventSinkHelpers[i];
					if( (null != tmpSink.m_ProgressDelegate) &&
						(true == tmpSink.m_ProgressDelegate.Equals(value)) )
					{
						m_aEventSinkHelpers.RemoveAt( i );
						m_ConnectionPoint.Unadvise( tmpSink.m_dwCookie );
						if( 1 == tmpCount )
						{
							Marshal.ReleaseComObject( m_ConnectionPoint );
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// Constructor. Pass the COM object that implements __RlogProc
		/// to get EventSource events.
		/// </summary>
		/// <param name="pEventSource">Reference to COM object that implements __RlogProc</param>
		public __RlogProc_EventProvider(object pEventSource)
		{
			 m_ConnectionPointContainer = (UCOMIConnectionPointContainer) pEventSource;
		}

		public void Dispose()
		{
			lock(this)
			{
				if( m_ConnectionPoint != null )
				{
					int tmpCount = m_aEventSinkHelpers.Count;
					for ( int i=0; i<tmpCount; ++i )
					{
						__RlogProc_SinkHelper tmpSink = (__RlogProc_SinkHelper) m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise( tmpSink.m_dwCookie );
					}
					Marshal.ReleaseComObject( m_ConnectionPoint );
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GC.SuppressFinalize( this );
		}
	}
}
