/*
 * Connects a COM object's connection point to the .NET events Complete and Progress. Each added
 * handler gets its own sink helper, which is registered with the connection point, and removing
 * the handler unregisters that helper by its cookie. The connection point is looked up lazily on
 * the first add, using the container passed to the constructor. It is released when the last
 * helper is removed or when Dispose runs. Every add, remove and Dispose locks on the instance, so
 * they never overlap while sharing the connection point and helper list.
 */
using System;

namespace interop.PAgenf
{
	internal sealed partial class __GenFichier_EventProvider : global::interop.PAgenf.__GenFichier_Event, IDisposable
	{
		/// <summary>
		/// Set only by the constructor and used by Init each time the connection point has to be
		/// acquired again.
		/// </summary>
		private global::System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per subscribed handler, in subscription order; it is null whenever
		/// m_ConnectionPoint is null.
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;

		private global::System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			global::System.Runtime.InteropServices.UCOMIConnectionPoint _ConnectionPoint = null;
			// Interface identifier given to FindConnectionPoint to pick which outgoing interface
			// of the container to subscribe to.
			Guid GUID = new Guid(new byte[]
			{
				241,
				158,
				59,
				157,
				61,
				108,
				192,
				70,
				188,
				105,
				230,
				44,
				26,
				219,
				83,
				216
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref GUID, out _ConnectionPoint);
			this.m_ConnectionPoint = _ConnectionPoint;
			// A fresh list is created with each new connection point, so subscribing again after
			// everything was removed starts from an empty list.
			this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		public event global::interop.PAgenf.__GenFichier_CompleteEventHandler Complete
		{
			add
			{
				global::System.Threading.Monitor.Enter(this);
				try
				{
					// The connection point is null before the first add and after the last remove
					// or Dispose, so Init runs again in each of those cases.
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					global::interop.PAgenf.__GenFichier_SinkHelper _GenFichier_SinkHelper = new global::interop.PAgenf.__GenFichier_SinkHelper();
					int dwCookie = 0;
					// Advise returns the cookie that Unadvise later needs; the helper keeps it so
					// removal can find the right registration.
					this.m_ConnectionPoint.Advise(_GenFichier_SinkHelper, out dwCookie);
					_GenFichier_SinkHelper.m_dwCookie = dwCookie;
					// Only the Complete field is set, so each helper carries one handler of one
					// event, and removal matches on that field.
					_GenFichier_SinkHelper.m_CompleteDelegate = value;
					this.m_aEventSinkHelpers.Add(_GenFichier_SinkHelper);
				}
				finally
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				global::System.Threading.Monitor.Enter(this);
				try
				{
					// A null list means nothing is subscribed or the point was released; a count
					// of zero skips the search.
					int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
					if (0 < count)
					{
						int num = 0;
						do
						{
							global::interop.PAgenf.__GenFichier_SinkHelper _GenFichier_SinkHelper = (global::interop.PAgenf.__GenFichier_SinkHelper)this.m_aEventSinkHelpers[num];
							// Delegate Equals compares target and method, so a handler added twice
							// has only its first matching helper removed, because of the break.
							if (_GenFichier_SinkHelper.m_CompleteDelegate != null && _GenFichier_SinkHelper.m_CompleteDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(_GenFichier_SinkHelper.m_dwCookie);
								// Count was read before RemoveAt, so a count of 1 means the list
								// is now empty; with two helpers, count is 2 and the point stays
								// open.
								if (count <= 1)
								{
									global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							num++;
						}
						while (num < count);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		public event global::interop.PAgenf.__GenFichier_ProgressEventHandler Progress
		{
			add
			{
				global::System.Threading.Monitor.Enter(this);
				try
				{
					if (this.m_ConnectionPoint == null)
					{
						this.Init();
					}
					global::interop.PAgenf.__GenFichier_SinkHelper _GenFichier_SinkHelper = new global::interop.PAgenf.__GenFichier_SinkHelper();
					int dwCookie = 0;
					this.m_ConnectionPoint.Advise(_GenFichier_SinkHelper, out dwCookie);
					_GenFichier_SinkHelper.m_dwCookie = dwCookie;
					_GenFichier_SinkHelper.m_ProgressDelegate = value;
					this.m_aEventSinkHelpers.Add(_GenFichier_SinkHelper);
				}
				finally
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
			remove
			{
				global::System.Threading.Monitor.Enter(this);
				try
				{
					int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
					if (0 < count)
					{
						int num = 0;
						do
						{
							global::interop.PAgenf.__GenFichier_SinkHelper _GenFichier_SinkHelper = (global::interop.PAgenf.__GenFichier_SinkHelper)this.m_aEventSinkHelpers[num];
							// Matches on the Progress field only, so helpers that carry a Complete
							// handler are passed over.
							if (_GenFichier_SinkHelper.m_ProgressDelegate != null && _GenFichier_SinkHelper.m_ProgressDelegate.Equals(value))
							{
								this.m_aEventSinkHelpers.RemoveAt(num);
								this.m_ConnectionPoint.Unadvise(_GenFichier_SinkHelper.m_dwCookie);
								if (count <= 1)
								{
									global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							num++;
						}
						while (num < count);
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		public __GenFichier_EventProvider(object container)
		{
			// The cast throws if the object does not implement the container interface; no
			// connection point is requested until a handler is added.
			this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
		}

		public void Dispose()
		{
			global::System.Threading.Monitor.Enter(this);
			try
			{
				// Skipped when nothing is subscribed, so a second Dispose leaves this block
				// untouched.
				if (this.m_ConnectionPoint != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int num = 0; num < count; num++)
					{
						global::interop.PAgenf.__GenFichier_SinkHelper _GenFichier_SinkHelper = (global::interop.PAgenf.__GenFichier_SinkHelper)this.m_aEventSinkHelpers[num];
						this.m_ConnectionPoint.Unadvise(_GenFichier_SinkHelper.m_dwCookie);
					}
					global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this);
			}
			typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).Invoke(this, null);
			global::System.GC.SuppressFinalize(this);
		}
	}
}
