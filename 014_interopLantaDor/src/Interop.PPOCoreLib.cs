/*
 * Lets .NET code subscribe handlers to two COM events, Complete and Progress, through a COM
 * connection point. The constructor keeps the source object. The first add call runs Init, which
 * finds the connection point and creates the helper list. Each add then advises a new sink helper
 * and records its cookie. Each remove unadvises the matching helper, and removing the last one
 * releases the connection point so a later add initialises again. Every add, remove and Dispose
 * body runs under a lock on this instance.
 */
namespace interop.LantaDor {
	using System;
	using System.Runtime.InteropServices;
	internal sealed class __PopCli_EventProvider : __PopCli_Event, IDisposable {
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per subscribed handler, in add order; it is null before the first
		/// add and after the last removal or Dispose.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Runs only under the lock while m_ConnectionPoint is null; the Guid built from the 16
		/// bytes below is the key passed to FindConnectionPoint.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
			System.Guid tmp2;
			byte[] guidBytes = new byte[16];
			guidBytes[0] = 118;
			guidBytes[1] = 70;
			guidBytes[2] = 188;
			guidBytes[3] = 250;
			guidBytes[4] = 132;
			guidBytes[5] = 30;
			guidBytes[6] = 227;
			guidBytes[7] = 76;
			guidBytes[8] = 146;
			guidBytes[9] = 30;
			guidBytes[10] = 38;
			guidBytes[11] = 88;
			guidBytes[12] = 176;
			guidBytes[13] = 182;
			guidBytes[14] = 231;
			guidBytes[15] = 190;
			tmp2 = new System.Guid(guidBytes);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
			m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)((object)(tmp)));
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public void add_Complete(__PopCli_CompleteEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null) {
					Init();
				}
				interop.LantaDor.__PopCli_SinkHelper sinkHelper = new interop.LantaDor.__PopCli_SinkHelper();
				int cookie = 0;
				// Advise registers the helper as the event sink; its cookie is stored so Unadvise
				// can later detach exactly this helper.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_CompleteDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_Complete(__PopCli_CompleteEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				// A null list means nothing is subscribed, so count becomes 0 and the loop is
				// skipped.
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count) {
					do {
						interop.LantaDor.__PopCli_SinkHelper sinkHelper = (interop.LantaDor.__PopCli_SinkHelper)m_aEventSinkHelpers[index];
						if ((sinkHelper.m_CompleteDelegate != null) && sinkHelper.m_CompleteDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count was read before RemoveAt: with two helpers, removing one keeps
							// the connection open; with one, the connection point is released and
							// both fields are reset, so the next add calls Init.
							if (count > 1) {
								break;
							}
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					} while (index < count);
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void add_Progress(__PopCli_ProgressEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null) {
					Init();
				}
				interop.LantaDor.__PopCli_SinkHelper sinkHelper = new interop.LantaDor.__PopCli_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ProgressDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		public void remove_Progress(__PopCli_ProgressEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count) {
					do {
						interop.LantaDor.__PopCli_SinkHelper sinkHelper = (interop.LantaDor.__PopCli_SinkHelper)m_aEventSinkHelpers[index];
						// Only the Progress delegate is compared, so helpers created for Complete,
						// whose Progress delegate is null, are skipped.
						if ((sinkHelper.m_ProgressDelegate != null) && sinkHelper.m_ProgressDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count > 1) {
								break;
							}
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					} while (index < count);
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// The cast runs here, so an object that is not a connection point container fails at
		/// construction rather than on the first add.
		/// </summary>
		public __PopCli_EventProvider(object container) : 
				base() {
			m_ConnectionPointContainer =
					 ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
		}
		public void Dispose() {
			System.Threading.Monitor.Enter(this);
			try {
				// Unadvises every remaining cookie before the release; a second Dispose finds
				// m_ConnectionPoint null and does nothing.
				if (m_ConnectionPoint != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int index = 0; index < count; index++) {
						interop.LantaDor.__PopCli_SinkHelper sinkHelper = (interop.LantaDor.__PopCli_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
			System.GC.SuppressFinalize(this);
		}
	}
}
