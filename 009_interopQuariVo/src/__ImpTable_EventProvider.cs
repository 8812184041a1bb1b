/*
 * Exposes a COM connection point's events as .NET add and remove methods for the Complete and
 * Progress handlers. The constructor stores a connection-point container. The first add calls
 * Init, which finds the connection point for a fixed interface ID and creates the list of sink
 * helpers. Each added handler gets its own sink helper, advised on that point, and keeps the
 * returned cookie for a later Unadvise. Removing the last helper, or calling Dispose, releases the
 * point, so the next add runs Init again; all changes happen under a lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace interop.QuariVo
{
	internal sealed partial class __ImpTable_EventProvider : __ImpTable_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init reads it again each time the connection point has been
		/// released.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer	m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null before the first add and after teardown; the add methods take null as the cue to
		/// call Init.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint			m_ConnectionPoint = null;

		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
			System.Guid tmp2 = (new System.Guid(new byte[] {0xfa, 0x4, 0x89, 0x0, 0x68, 0x36, 0xda, 0x46, 0xb2, 0x2d, 0x45, 0x2e, 0xb6, 0xd, 0x4c, 0x5d}));
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_Complete(__ImpTable_CompleteEventHandler handler)
		{
			lock(this)
			{
				if (null == m_ConnectionPoint)
					Init();
				__ImpTable_SinkHelper helper = new __ImpTable_SinkHelper();
				int dwCookie = 0;
				// Advise registers the helper as an event sink and returns the cookie that
				// Unadvise needs later.
				m_ConnectionPoint.Advise(helper, out dwCookie);
				helper.m_dwCookie = dwCookie;
				helper.m_CompleteDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_Complete(__ImpTable_CompleteEventHandler handler)
		{
			lock(this)
			{
				int index = 0;
				// The list is null before any add and after teardown, so a count of 0 skips the
				// loop.
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for(index = 0; index < count; index++)
				{
					__ImpTable_SinkHelper helper = (__ImpTable_SinkHelper)m_aEventSinkHelpers[index];
					// Only the first matching helper is removed, so a handler added twice needs
					// two removes.
					if (helper.m_CompleteDelegate != null && helper.m_CompleteDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// count was read before RemoveAt, so 1 means the list is now empty: with
						// count 1, index 0 is removed and the point is released.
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
		}

		public void add_Progress(__ImpTable_ProgressEventHandler handler)
		{
			lock(this)
			{
				if (null == m_ConnectionPoint)
					Init();
				__ImpTable_SinkHelper helper = new __ImpTable_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(helper, out dwCookie);
				helper.m_dwCookie = dwCookie;
				helper.m_ProgressDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_Progress(__ImpTable_ProgressEventHandler handler)
		{
			lock(this)
			{
				int index = 0;
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for(index = 0; index < count; index++)
				{
					__ImpTable_SinkHelper helper = (__ImpTable_SinkHelper)m_aEventSinkHelpers[index];
					if (helper.m_ProgressDelegate != null && helper.m_ProgressDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
		}

		public __ImpTable_EventProvider (object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
		}

		public void Dispose()
		{
			lock(this)
			{
				if (null != m_ConnectionPoint)
				{
					// Unadvises every helper still registered before the point is released.
					int count = m_aEventSinkHelpers.Count;
					for(int index = 0; index < count; index++)
					{
						__ImpTable_SinkHelper helper = (__ImpTable_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
