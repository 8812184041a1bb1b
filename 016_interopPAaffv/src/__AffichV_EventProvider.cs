namespace interop.PAaffv {
	using System.Runtime.InteropServices;

using System;
	
	
	internal sealed partial class __AffichV_EventProvider : __AffichV_Event, IDisposable {
		
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		
		private System.Collections.ArrayList m_aEventSinkHelpers;
		
		private UCOMIConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Runs on the first add, so the sink list exists only while a connection point is held.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			System.Guid eventGuid = new System.Guid(new byte[] {
						((byte)(95)), ((byte)(215)), ((byte)(176)), ((byte)(73)),
						((byte)(67)), ((byte)(35)), ((byte)(134)), ((byte)(79)),
						((byte)(176)), ((byte)(71)), ((byte)(231)), ((byte)(149)),
						((byte)(91)), ((byte)(171)), ((byte)(175)), ((byte)(131))});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref eventGuid, out connectionPoint);
			this.m_ConnectionPoint = ((UCOMIConnectionPoint)(connectionPoint));
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		
		public void add_Complete(__AffichV_CompleteEventHandler handler) {
			// Both events share the sink list and connection point, so every add and remove locks
			// the same object.
			System.Threading.Monitor.Enter(this);
			try {
				if ((this.m_ConnectionPoint == null)) {
					this.Init();
				}
				__AffichV_SinkHelper sinkHelper = new __AffichV_SinkHelper();
				int cookie = 0;
				// Each handler gets its own sink and cookie, and Unadvise needs that cookie later.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_CompleteDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Complete(__AffichV_CompleteEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++) {
					__AffichV_SinkHelper sinkHelper = ((__AffichV_SinkHelper)(this.m_aEventSinkHelpers[index]));
					// Only the first matching sink is removed, so a handler added twice needs two
					// removals. Sinks made for the other event leave this delegate null.
					if (sinkHelper.m_CompleteDelegate != null && sinkHelper.m_CompleteDelegate.Equals(handler)) {
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// count was read before RemoveAt, so above 1 means sinks for either event
						// remain; only the last removal releases the connection point, and the
						// next add runs Init again.
						if (count > 1) {
							break;
						}
						Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
						this.m_ConnectionPoint = null;
						this.m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void add_Progress(__AffichV_ProgressEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				if ((this.m_ConnectionPoint == null)) {
					this.Init();
				}
				__AffichV_SinkHelper sinkHelper = new __AffichV_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ProgressDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Progress(__AffichV_ProgressEventHandler handler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
				for (int index = 0; index < count; index++) {
					__AffichV_SinkHelper sinkHelper = ((__AffichV_SinkHelper)(this.m_aEventSinkHelpers[index]));
					if (sinkHelper.m_ProgressDelegate != null && sinkHelper.m_ProgressDelegate.Equals(handler)) {
						this.m_aEventSinkHelpers.RemoveAt(index);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count > 1) {
							break;
						}
						Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
						this.m_ConnectionPoint = null;
						this.m_aEventSinkHelpers = null;
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public __AffichV_EventProvider(object container) {
			// The cast throws if container does not implement UCOMIConnectionPointContainer.
			this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
		}

        public void Dispose()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        __AffichV_SinkHelper sinkHelper = ((__AffichV_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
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
