/*
 * Bridges a COM connection point to .NET event handlers: each Complete or Progress handler gets
 * its own sink helper, which is advised on the connection point, and the returned cookie is stored
 * on that helper. The connection point is looked up lazily on the first add. Removing a handler
 * unadvises its matching helper, and the connection point is released once the last helper goes.
 * Dispose unadvises every remaining helper. All changes run under a lock on the instance, so the
 * helper list, the connection point and the cookies stay consistent across threads.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections;

namespace interop.TalsaTec
{
	internal sealed partial class __DecSvc_EventProvider:__DecSvc_Event,IDisposable
	{
		public __DecSvc_EventProvider(object container)
		{
			// The container is only stored here; the connection point is not looked up until a
			// handler is first added.
			m_ConnectionPointContainer=(UCOMIConnectionPointContainer)container;
		}

		private void Init()
		{
			UCOMIConnectionPoint cp=null;
			// The interface identifier is built from a fixed 16-byte array and passed by ref, as
			// FindConnectionPoint requires.
			Guid tmp=new Guid(new byte[]{41,67,26,119,139,47,171,65,152,23,179,121,235,130,223,99});
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp,out cp);
			m_ConnectionPoint=(UCOMIConnectionPoint)cp;

			m_aEventSinkHelpers=new ArrayList();
		}

		public void add_Complete(__DecSvc_CompleteEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null connection point means it was either never set up or torn down after the
				// last removal, so Init runs again and creates a fresh helper list.
				if(null==m_ConnectionPoint)
				{
					Init();
				}
				__DecSvc_SinkHelper helper=new __DecSvc_SinkHelper();
				Int32 cookie=0;
				// Advise has to run before the cookie is stored, because that cookie is what
				// Unadvise later needs to detach this helper.
				m_ConnectionPoint.Advise(helper,out cookie);
				helper.m_dwCookie=cookie;
				helper.m_CompleteDelegate=h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Complete(__DecSvc_CompleteEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// After the last helper is removed the list is null, so any later removal does
				// nothing.
				Int32 numHelpers=(null==m_aEventSinkHelpers)?0:m_aEventSinkHelpers.Count;
				Int32 index=0;
				if(0<numHelpers)
				{
					while(index<numHelpers)
					{
						__DecSvc_SinkHelper helper=(__DecSvc_SinkHelper)m_aEventSinkHelpers[index];
						if(null!=helper.m_CompleteDelegate && helper.m_CompleteDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// numHelpers is the count from before the removal, so a value above
							// one means other helpers remain and the connection point must stay;
							// with exactly one, the list is now empty and the point is released.
							if(numHelpers>1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							this.m_ConnectionPoint=null;
							this.m_aEventSinkHelpers=null;
							break;
						}
						index++;
					};
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		public void add_Progress(__DecSvc_ProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if(null==m_ConnectionPoint)
				{
					Init();
				}
				__DecSvc_SinkHelper helper=new __DecSvc_SinkHelper();
				Int32 cookie=0;
				m_ConnectionPoint.Advise(helper,out cookie);
				helper.m_dwCookie=cookie;
				helper.m_ProgressDelegate=h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Progress(__DecSvc_ProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				Int32 numHelpers=(null==m_aEventSinkHelpers)?0:m_aEventSinkHelpers.Count;
				Int32 index=0;
				if(0<numHelpers)
				{
					while(index<numHelpers)
					{
						__DecSvc_SinkHelper helper=(__DecSvc_SinkHelper)m_aEventSinkHelpers[index];
						if(null!=helper.m_ProgressDelegate && helper.m_ProgressDelegate.Equals(h))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if(numHelpers>1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							this.m_ConnectionPoint=null;
							this.m_aEventSinkHelpers=null;
							break;
						}
						index++;
					};
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		private UCOMIConnectionPointContainer m_ConnectionPointContainer=null;
		private ArrayList m_aEventSinkHelpers=null;
		private UCOMIConnectionPoint m_ConnectionPoint=null;

		public void Dispose()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if(null!=m_ConnectionPoint)
				{
					// This branch runs only when a connection point exists, and in that state the
					// helper list is never null.
					Int32 numHelpers=m_aEventSinkHelpers.Count;
					for(Int32 index=0;index<numHelpers;index++)
					{
						__DecSvc_SinkHelper helper=(__DecSvc_SinkHelper)m_aEventSinkHelpers[index];
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					this.m_ConnectionPoint=null;
					this.m_aEventSinkHelpers=null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
			GetType().GetMethod("Finalize",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(this,null);
			GC.SuppressFinalize(this);
		}
	};
}
