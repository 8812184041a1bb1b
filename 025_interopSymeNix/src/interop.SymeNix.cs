/*
 * Connects .NET delegates to events raised by a COM object through its connection point. Each add
 * call creates a new sink helper, registers it with Advise, keeps the returned cookie, and stores
 * the helper in a shared list. Each remove call detaches the first helper whose delegate matches.
 * The connection point and the list are created on first use. All methods lock on this instance
 * before touching that shared state.
 */
namespace interop.SymeNix
{
	using System.Runtime.InteropServices;

	#pragma warning disable 108
	#region __DecInfoSyst_EventProvider
	internal sealed partial class __DecInfoSyst_EventProvider: __DecInfoSyst_Event, System.IDisposable
	{
		/// <summary>
		/// Finds the connection point for the interface named by the GUID, using the container from
		/// the constructor, and starts an empty helper list.
		/// </summary>
		void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint pCP;
			System.Guid g = new System.Guid(new byte[] {0xac,0x6a,0xc0,0xe,0x8,0xc0,0xa9,0x43,0xa9,0xa5,0xc5,0x7f,0x9f,0x39,0x24,0xb7});

			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = pCP;

			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_Complete(__DecInfoSyst_CompleteEventHandler theDelegate)
		{ 
			System.Threading.Monitor.Enter(this);
			try
			{
				// This also rebuilds the connection point and the list after the last removal or
				// Dispose has set them to null.
				if (m_ConnectionPoint == null)
					Init();

				__DecInfoSyst_SinkHelper sinkHelper = new __DecInfoSyst_SinkHelper();
				int dwCookie;
				// The cookie from Advise must be kept, because Unadvise needs it to detach exactly
				// this helper.
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_CompleteDelegate = theDelegate;
			
				m_aEventSinkHelpers.Add(sinkHelper);			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Complete(__DecInfoSyst_CompleteEventHandler theDelegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null list counts as zero, so a remove call before any add, or after teardown,
				// does nothing.
				int nCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < nCount)
				{
					do
					{
						__DecInfoSyst_SinkHelper sinkHelper = (__DecInfoSyst_SinkHelper)m_aEventSinkHelpers[index];
						// Helpers created by add_Progress have a null Complete delegate, so this
						// check passes over them.
						if (sinkHelper.m_CompleteDelegate != null && sinkHelper.m_CompleteDelegate.Equals(theDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							// nCount was taken before RemoveAt, so a value of 1 means the removed
							// helper was the only one. The connection point is then released and
							// both fields are nulled, so the next add call runs Init again.
							if (1 >= nCount)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index += 1;
					} while(index < nCount);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void add_Progress(__DecInfoSyst_ProgressEventHandler theDelegate)
		{ 
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__DecInfoSyst_SinkHelper sinkHelper = new __DecInfoSyst_SinkHelper();
				int dwCookie;
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_ProgressDelegate = theDelegate;
			
				m_aEventSinkHelpers.Add(sinkHelper);			
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Progress(__DecInfoSyst_ProgressEventHandler theDelegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int nCount = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < nCount)
				{
					do
					{
						__DecInfoSyst_SinkHelper sinkHelper = (__DecInfoSyst_SinkHelper)m_aEventSinkHelpers[index];
						// This mirrors remove_Complete but matches on the Progress delegate.
						if (sinkHelper.m_ProgressDelegate != null && sinkHelper.m_ProgressDelegate.Equals(theDelegate))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

							if (1 >= nCount)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index += 1;
					} while(index < nCount);
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// The argument must implement the connection point container interface, or this cast
		/// throws InvalidCastException.
		/// </summary>
		public __DecInfoSyst_EventProvider(object connectionPointContainer) 
		{ 
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)connectionPointContainer;
		}
		public void Dispose()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null connection point means no helper is registered, so there is nothing to
				// unadvise or release.
				if (m_ConnectionPoint != null)
				{
					int nCount = m_aEventSinkHelpers.Count;
					for (int index = 0; index < nCount; index++)
					{
						__DecInfoSyst_SinkHelper sinkHelper = (__DecInfoSyst_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion
}
#pragma warning restore 108
