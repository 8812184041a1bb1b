/*
 * Connects .NET delegates to a COM object's outgoing event interface through its connection point.
 * The constructor keeps the container, and the first add_Complete or add_Progress call runs Init
 * to look up the connection point. Each subscription gets its own sink helper, which is advised to
 * obtain a cookie and then recorded in a list. Removal finds the first helper holding an equal
 * delegate, unadvises it by cookie, and releases the connection point when no helpers remain. All
 * public operations lock on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections;
using System.Threading;

namespace interop.GalvaRix
{   	
	internal sealed partial class __DecChaine_EventProvider 
			: __DecChaine_Event,
			IDisposable
	{
		private void Init()
		{
			UCOMIConnectionPoint connectionPoint = null;
// Interface ID of the event interface whose connection point is requested from the container.
Guid __DecChaine_EventProviderGuid = new Guid(new byte[] {
(byte)0x56, (byte)0xAA, (byte)0x9A, (byte)0x65, (byte)0x5F, (byte)0x69, (byte)0x50, (byte)0x4E, (byte)0x97, (byte)0xBA, (byte)0x4A, (byte)0x5C, (byte)0x48, (byte)0x33, (byte)0xB3, (byte)0xC8});
            m_ConnectionPointContainer.FindConnectionPoint(ref __DecChaine_EventProviderGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			// A new list is made on each Init because teardown sets the list to null.
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_Complete(__DecChaine_CompleteEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				__DecChaine_SinkHelper helper = new __DecChaine_SinkHelper();
				int cookie = 0;
				// Advise registers the helper with the COM object and returns a cookie, the only
				// key later used to unadvise it.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_CompleteDelegate = handler;

				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		public void remove_Complete(__DecChaine_CompleteEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int index = 0;
				// A null list means no connection was made or it was already torn down, so the
				// count is 0 and the loop is skipped.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (; index < count; index++)
				{
					__DecChaine_SinkHelper helper = (__DecChaine_SinkHelper)m_aEventSinkHelpers[index];
					if (helper.m_CompleteDelegate != null && helper.m_CompleteDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// count was read before RemoveAt, so a value of 1 means the list is now
						// empty; nulling the fields makes the next add call Init again.
						if (count == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						
						// Only the first matching helper is removed, so a handler added twice
						// needs two removals.
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_Progress(__DecChaine_ProgressEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}

				__DecChaine_SinkHelper helper = new __DecChaine_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ProgressDelegate = handler;

				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Mirrors remove_Complete, matching on the progress delegate instead.
		/// </summary>
		public void remove_Progress(__DecChaine_ProgressEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int index = 0;
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (; index < count; index++)
				{
					__DecChaine_SinkHelper helper = (__DecChaine_SinkHelper)m_aEventSinkHelpers[index];
					if (helper.m_ProgressDelegate != null && helper.m_ProgressDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (count == 1)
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
				Monitor.Exit(this);
			}
		}

		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;
	
		public __DecChaine_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void Dispose()
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					// Every remaining helper is unadvised before the connection point itself is
					// released.
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++)
					{
						__DecChaine_SinkHelper helper = (__DecChaine_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
			// Called outside the lock, after teardown has finished.
			GC.SuppressFinalize(this);
		}
	}
}
