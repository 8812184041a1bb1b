/*
 * Bridges a COM connection point to .NET delegates for Complete and Progress events. The
 * connection point is looked up lazily on the first subscription. Each subscription then gets its
 * own sink helper, registered with Advise and kept with its cookie in a shared list. Removing the
 * last subscription, or disposing, unadvises the sinks and releases the connection point, so a
 * later add repeats the lookup.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
namespace interop.PAracc
{
	internal sealed partial class __Raccourci_EventProvider : __Raccourci_Event , IDisposable
	{
		/// <summary>
		/// Set by the constructor and kept, so Init can run again after the connection point has
		/// been released.
		/// </summary>
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per subscription of either event; null before the first add and
		/// after the last removal.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
			// Identifier of the event interface whose connection point is requested.
			System.Guid iid = new System.Guid(new byte[]
			{
				135,
				213,
				36,
				163,
				42,
				28,
				6,
				70,
				139,
				42,
				237,
				179,
				113,
				16,
				66,
				47
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tempConnectionPoint);
			this.m_ConnectionPoint = tempConnectionPoint;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public void add_Complete(__Raccourci_CompleteEventHandler handler)
		{
			// Locks the instance, shared with the remove methods and Dispose, so lazy setup and
			// list changes do not interleave.
			lock (this)
			{
				if (null == this.m_ConnectionPoint)
				{
					this.Init();
				}
				interop.PAracc.__Raccourci_SinkHelper sinkHelper = new interop.PAracc.__Raccourci_SinkHelper();
				int cookie = 0;
				// Advise returns the cookie that Unadvise later needs to detach this sink.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_CompleteDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_Complete(__Raccourci_CompleteEventHandler handler)
		{
			lock (this)
			{
				// The count is read before removal. With count 1 and a match, the list empties and
				// the connection point is released. With count 2, only the matching helper is
				// removed and the loop stops.
				int count = null == this.m_aEventSinkHelpers ? 0 : this.m_aEventSinkHelpers.Count;
				int i = 0;
				if (0 < count)
				{
					do
					{
						interop.PAracc.__Raccourci_SinkHelper sinkHelper = (interop.PAracc.__Raccourci_SinkHelper)this.m_aEventSinkHelpers[i];
						// Progress helpers have a null Complete delegate and are skipped; only the
						// first equal delegate is removed.
						if (null != sinkHelper.m_CompleteDelegate && true == sinkHelper.m_CompleteDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (1 < count)
							{
								break;
							}
							System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							// Nulling both fields makes the next add run Init again.
							this.m_aEventSinkHelpers = null;
							break;
						}
						else
						{
							i++;
						}
					}
					while (i < count);
				}
			}
		}
		public void add_Progress(__Raccourci_ProgressEventHandler handler)
		{
			lock (this)
			{
				if (null == this.m_ConnectionPoint)
				{
					this.Init();
				}
				interop.PAracc.__Raccourci_SinkHelper sinkHelper = new interop.PAracc.__Raccourci_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ProgressDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}
		public void remove_Progress(__Raccourci_ProgressEventHandler handler)
		{
			lock (this)
			{
				// Same matching and release rules as remove_Complete, applied to Progress
				// delegates.
				int count = null == this.m_aEventSinkHelpers ? 0 : this.m_aEventSinkHelpers.Count;
				int i = 0;
				if (0 < count)
				{
					do
					{
						interop.PAracc.__Raccourci_SinkHelper sinkHelper = (interop.PAracc.__Raccourci_SinkHelper)this.m_aEventSinkHelpers[i];
						if (null != sinkHelper.m_ProgressDelegate && true == sinkHelper.m_ProgressDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (1 < count)
							{
								break;
							}
							System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
							break;
						}
						else
						{
							i++;
						}
					}
					while (i < count);
				}
			}
		}
		public __Raccourci_EventProvider(object pointContainer)
		{
			// The cast throws InvalidCastException if the object lacks the container interface.
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)pointContainer;
		}
		public void Dispose()
		{
			lock (this)
			{
				if (null != this.m_ConnectionPoint)
				{
					// Every sink is unadvised, whichever event it carries, before the connection
					// point is released.
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						interop.PAracc.__Raccourci_SinkHelper sinkHelper = (interop.PAracc.__Raccourci_SinkHelper)this.m_aEventSinkHelpers[i];
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
