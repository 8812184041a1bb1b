/*
 * Exposes the Complete and Progress events of a COM object by connecting managed handlers to that
 * object's connection point. The constructor keeps the parent as a connection point container. An
 * add finds the connection point through Init when none is held, and each add advises a new sink
 * helper and stores it. A remove unadvises the matching sink. Every method locks on the provider
 * itself, and the connection point is released when the last sink is removed or on Dispose.
 */
using System;

namespace interop.PAmodv
{
	#region event __ModifV_Event

	internal sealed partial class __ModifV_EventProvider : interop.PAmodv.__ModifV_Event, IDisposable
		{
		
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per subscribed handler. It is null until Init runs and again after
		/// release.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tmp;
			System.Guid eventGuid = new System.Guid(new byte[] { 107, 65, 72, 157, 8, 252, 13, 78, 161, 214, 4, 74, 147, 200, 158, 103 });
			// Looks up the connection point for the event interface that the GUID above
			// identifies.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventGuid, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_Complete(interop.PAmodv.__ModifV_CompleteEventHandler value)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Connects lazily, both on the first subscription and again after an earlier
				// release.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				interop.PAmodv.__ModifV_SinkHelper sinkHelper = new interop.PAmodv.__ModifV_SinkHelper();
				int cookie;
				// The cookie returned by Advise is the only handle that Unadvise accepts, so it is
				// stored on the sink.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_CompleteDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Complete(interop.PAmodv.__ModifV_CompleteEventHandler value)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int index;
				// A null list means nothing is connected, so the loop runs zero times and the call
				// does nothing.
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (index = 0; index < count; index++)
				{
					interop.PAmodv.__ModifV_SinkHelper sinkHelper = (interop.PAmodv.__ModifV_SinkHelper)m_aEventSinkHelpers[index];
					// Only the first sink with an equal delegate is removed. The break stops the
					// loop, which has just shifted the list.
					if ((sinkHelper.m_CompleteDelegate != null) && sinkHelper.m_CompleteDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// count is the size before the removal, so 1 means the list is now empty.
						// Releasing here makes the next add call Init again.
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
		
		public void add_Progress(interop.PAmodv.__ModifV_ProgressEventHandler value)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				interop.PAmodv.__ModifV_SinkHelper sinkHelper = new interop.PAmodv.__ModifV_SinkHelper();
				int cookie;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ProgressDelegate = value;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Progress(interop.PAmodv.__ModifV_ProgressEventHandler value)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int index;
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (index = 0; index < count; index++)
				{
					interop.PAmodv.__ModifV_SinkHelper sinkHelper = (interop.PAmodv.__ModifV_SinkHelper)m_aEventSinkHelpers[index];
					// Matches Progress handlers the same way Complete handlers are matched above.
					if ((sinkHelper.m_ProgressDelegate != null) && sinkHelper.m_ProgressDelegate.Equals(value))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
		
		public __ModifV_EventProvider(Object poParent) : base()
		{
			// A parent that does not implement the container interface makes this cast throw
			// InvalidCastException.
			m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)poParent);
		}

		public void Dispose()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					// Unadvises every remaining sink before the connection point is released.
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++)
					{
						interop.PAmodv.__ModifV_SinkHelper sinkHelper = (interop.PAmodv.__ModifV_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
			// Runs the Finalize method through reflection. SuppressFinalize then keeps the runtime
			// from calling the finalizer later.
			typeof(__ModifV_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
	#endregion
}
