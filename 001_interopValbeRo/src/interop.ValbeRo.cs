/*
 * Connects .NET handlers for the Complete and Progress events to a COM object's connection point.
 * The constructor keeps the object as a connection point container, and the first add call runs
 * Init, which finds the connection point by event interface ID and creates the sink helper list.
 * Each add advises a new sink helper that holds one delegate and its cookie. Each remove unadvises
 * the first helper holding an equal delegate and releases the connection point once no sinks
 * remain. Dispose unadvises all remaining sinks, and every method runs under a Monitor lock on the
 * instance.
 */
#pragma warning disable 1591


namespace interop.ValbeRo
{
	internal sealed class __ManipG_EventProvider : __ManipG_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per add call; it is null exactly when m_ConnectionPoint is null.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null before the first add and again after the last sink is removed or after Dispose, so
		/// null means uninitialised and is checked before every use.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
			System.Guid _EventIID;
			byte[] @__tempArray;
			@__tempArray = new byte[16];
			@__tempArray[0] = 0xBC;
			@__tempArray[1] = 0x56;
			@__tempArray[2] = 0xB7;
			@__tempArray[3] = 0x04;
			@__tempArray[4] = 0xED;
			@__tempArray[5] = 0x09;
			@__tempArray[6] = 0x4D;
			@__tempArray[7] = 0x49;
			@__tempArray[8] = 0x8C;
			@__tempArray[9] = 0xBD;
			@__tempArray[10] = 0x96;
			@__tempArray[11] = 0x71;
			@__tempArray[12] = 0xA2;
			@__tempArray[13] = 0x29;
			@__tempArray[14] = 0xC8;
			@__tempArray[15] = 0xC8;
			// These sixteen bytes make up the event interface ID that is passed to
			// FindConnectionPoint.
			_EventIID = new System.Guid(@__tempArray);

			// Find the connection point.
			m_ConnectionPointContainer.FindConnectionPoint(ref _EventIID, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)tmp;

			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		// 
		// add and remove functions for Complete event.
		// 

		public void add_Complete(__ManipG_CompleteEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// After a full removal or Dispose, the next add calls Init again on the same
				// container.
				if (m_ConnectionPoint == null)
					Init();

				__ManipG_SinkHelper helper = new __ManipG_SinkHelper();
				int cookie = 0;
				// If Advise throws, the helper is never added to the list, so the list only holds
				// helpers that have a cookie for Unadvise.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_CompleteDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Complete(__ManipG_CompleteEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Returns without action when no handler was ever added or all of them were
				// already removed.
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;
				__ManipG_SinkHelper helper;
				for (index = 0; index < count; index++)
				{
					helper = (__ManipG_SinkHelper)m_aEventSinkHelpers[index];
					// Helpers registered for Progress have a null Complete delegate and are
					// skipped; only the first equal match is removed, so a handler added twice
					// needs two removes.
					if (helper.m_CompleteDelegate != null && helper.m_CompleteDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);

						// Release the connection point when the last sink is removed.
						if (count >= 2)
							break;

						// count was read before RemoveAt, so reaching this point means count was 1
						// and the list is now empty; with count 3, the loop breaks and the
						// connection stays open.
						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		// 
		// add and remove functions for Progress event.
		// 

		public void add_Progress(__ManipG_ProgressEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__ManipG_SinkHelper helper = new __ManipG_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ProgressDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Progress(__ManipG_ProgressEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;

				int index = 0;
				int count = m_aEventSinkHelpers.Count;
				__ManipG_SinkHelper helper;
				for (index = 0; index < count; index++)
				{
					helper = (__ManipG_SinkHelper)m_aEventSinkHelpers[index];
					// Same matching and release rule as remove_Complete, applied to the Progress
					// delegate.
					if (helper.m_ProgressDelegate != null && helper.m_ProgressDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);

						// Release the connection point when the last sink is removed.
						if (count >= 2)
							break;

						System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		// 
		// constructor
		// 

		public __ManipG_EventProvider(object typedObjectToConvert)
		{
			// Throws InvalidCastException if the object does not implement the connection point
			// container interface.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)typedObjectToConvert;
		}

		public void Dispose()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A non-null m_ConnectionPoint guarantees that the helper list exists.
				if (m_ConnectionPoint != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++)
					{
						__ManipG_SinkHelper helper = (__ManipG_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

#pragma warning restore 1591
