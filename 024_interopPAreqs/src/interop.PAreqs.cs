/*
 * Connects .NET delegates to a COM connection point so they receive a COM object's Complete and
 * Progress events. The constructor stores the container. The first add finds the connection point
 * and creates the helper list. Each add call Advises a fresh sink helper and keeps its cookie.
 * Each remove call Unadvises the matching helper, and Dispose releases every connection. A lock on
 * this instance guards all shared state.
 */
using System.Runtime.InteropServices;

namespace interop.PAreqs
{
	internal sealed partial class __ReqSQL_EventProvider : __ReqSQL_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per subscribed delegate, each with its own cookie; null before the
		/// first add and after teardown.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// A null value means not connected, so the add methods call Init lazily.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tmp;
			// Identifies the outgoing event interface requested from the container.
			System.Guid g = new System.Guid(new byte[] { 0x15, 0x2C, 0x49, 0x34, 0xAB, 0x25, 0x01, 0x45, 0x86, 0x52, 0x39, 0xC8, 0x9F, 0x70, 0x82, 0x39 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each call Advises a separate helper, so adding the same delegate twice creates two
		/// connections with distinct cookies.
		/// </summary>
		public void add_Complete(__ReqSQL_CompleteEventHandler newDelegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				__ReqSQL_SinkHelper helper = new __ReqSQL_SinkHelper();
				int cookie;
				m_ConnectionPoint.Advise(helper, out cookie);
				// The cookie is kept because Unadvise needs it to detach this helper.
				helper.m_dwCookie = cookie;
				helper.m_CompleteDelegate = newDelegate;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Complete(__ReqSQL_CompleteEventHandler oldDelegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null list means nothing is subscribed, so count is 0 and the loop is skipped.
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++)
				{
					__ReqSQL_SinkHelper h;
					h = (__ReqSQL_SinkHelper)(m_aEventSinkHelpers[index]);
					// Helpers made by add_Progress have a null Complete delegate and are skipped;
					// only the first match is removed.
					if ((null != h.m_CompleteDelegate) && h.m_CompleteDelegate.Equals(oldDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(h.m_dwCookie);
						// Count was read before RemoveAt, so 1 means the list is now empty; a
						// later add will run Init again.
						if (count == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Stops the loop, since RemoveAt shifted the indices and count is stale.
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void add_Progress(__ReqSQL_ProgressEventHandler newDelegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();
				__ReqSQL_SinkHelper helper = new __ReqSQL_SinkHelper();
				int cookie;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// Shares one list with the Complete helpers, so remove_Progress skips helpers
				// whose Progress delegate is null.
				helper.m_ProgressDelegate = newDelegate;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Progress(__ReqSQL_ProgressEventHandler oldDelegate)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++)
				{
					__ReqSQL_SinkHelper h;
					h = (__ReqSQL_SinkHelper)(m_aEventSinkHelpers[index]);
					if ((null != h.m_ProgressDelegate) && h.m_ProgressDelegate.Equals(oldDelegate))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(h.m_dwCookie);
						if (count == 1)
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public __ReqSQL_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
		}

		public void Dispose()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// If nothing is connected, only SuppressFinalize runs.
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++)
					{
						__ReqSQL_SinkHelper h = (__ReqSQL_SinkHelper)(m_aEventSinkHelpers[index]);
						m_ConnectionPoint.Unadvise(h.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
}
