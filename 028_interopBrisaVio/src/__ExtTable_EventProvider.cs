/*
 * Connects .NET event handlers to a COM connection point. The constructor only stores the
 * connection point container, and the first add_ call runs Init to look up the connection point
 * and create the sink list. Each subscription gets its own sink helper, which is advised
 * separately and keeps its cookie and delegate. A remove unadvises the first helper whose delegate
 * is equal to the one passed in, and removing the last helper releases the connection point, so a
 * later add runs Init again. Every public member locks on this instance.
 */
namespace interop.BrisaVio
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;

  sealed internal partial class __ExtTable_EventProvider : __ExtTable_Event, System.IDisposable
  { 
      System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
      /// <summary>
      /// Holds one sink helper per subscription, for both event kinds. It is null before Init and
      /// again after the last removal or after Dispose.
      /// </summary>
      ArrayList m_aEventSinkHelpers = null;
      /// <summary>
      /// Null means not connected, and the add methods run Init in that case.
      /// </summary>
      System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
      /// <summary>
      /// Must run before Advise. It asks the container for the connection point of the event
      /// interface named by the GUID and starts an empty helper list.
      /// </summary>
      private void Init()
      {
        UCOMIConnectionPoint tp = null;
        Guid tmp_Guid = new Guid(new byte[] { (byte)250, 
		(byte)146, 
		(byte)223, 
		(byte)196, 
		(byte)194, 
		(byte)237, 
		(byte)200, 
		(byte)68, 
		(byte)144, 
		(byte)110, 
		(byte)177, 
		(byte)217, 
		(byte)218, 
		(byte)63, 
		(byte)139, 
		(byte)174 });
        m_ConnectionPointContainer.FindConnectionPoint(ref tmp_Guid, out tp);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint) tp;
        m_aEventSinkHelpers = new ArrayList();
      }
      public void add_Complete (__ExtTable_CompleteEventHandler handler)
      {
		lock (this)
		{

          if (m_ConnectionPoint == null)
            Init();

		  __ExtTable_SinkHelper helper = new __ExtTable_SinkHelper();
		  int dwCookie = 0;
		  // Advise registers the helper as the sink and returns the cookie that Unadvise needs
		  // later.
		  m_ConnectionPoint.Advise(helper, out dwCookie);
          helper.m_dwCookie = dwCookie;
		  helper.m_CompleteDelegate = handler;
		  m_aEventSinkHelpers.Add(helper);
		}
      }
      public void remove_Complete (__ExtTable_CompleteEventHandler handler)
      {
	    lock (this)
		{
		  if (m_aEventSinkHelpers == null)
		    return;
		  // Cnt is the count before the removal, so Cnt <= 1 means the list is now empty. With two
		  // helpers, Cnt is 2 and the connection stays open. If no delegate matches, nothing
		  // changes.
		  int Cnt = m_aEventSinkHelpers.Count;
		  int n = 0;
		  while (n < Cnt)
		  {
		    __ExtTable_SinkHelper helper = (__ExtTable_SinkHelper)(m_aEventSinkHelpers[n]);
            if (helper.m_CompleteDelegate != null)
            {
              if (helper.m_CompleteDelegate.Equals(handler))
              {
			    m_aEventSinkHelpers.RemoveAt(n);
				m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                // Cnt counts helpers of both event kinds, so Progress subscribers keep the
                // connection alive.
                if (Cnt <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
				  m_ConnectionPoint = null;
				  m_aEventSinkHelpers = null;
                }
                break;
              }
            }
		    ++n;
		  }
		}
	  }
      public void add_Progress (__ExtTable_ProgressEventHandler handler)
      {
		lock (this)
		{

          if (m_ConnectionPoint == null)
            Init();

		  __ExtTable_SinkHelper helper = new __ExtTable_SinkHelper();
		  int dwCookie = 0;
		  m_ConnectionPoint.Advise(helper, out dwCookie);
          helper.m_dwCookie = dwCookie;
		  helper.m_ProgressDelegate = handler;
		  m_aEventSinkHelpers.Add(helper);
		}
      }
      /// <summary>
      /// Works like remove_Complete, but matches on the progress delegate.
      /// </summary>
      public void remove_Progress (__ExtTable_ProgressEventHandler handler)
      {
	    lock (this)
		{
		  if (m_aEventSinkHelpers == null)
		    return;
		  int Cnt = m_aEventSinkHelpers.Count;
		  int n = 0;
		  while (n < Cnt)
		  {
		    __ExtTable_SinkHelper helper = (__ExtTable_SinkHelper)(m_aEventSinkHelpers[n]);
            if (helper.m_ProgressDelegate != null)
            {
              if (helper.m_ProgressDelegate.Equals(handler))
              {
			    m_aEventSinkHelpers.RemoveAt(n);
				m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                if (Cnt <= 1)
                {
                  Marshal.ReleaseComObject(m_ConnectionPoint);
				  m_ConnectionPoint = null;
				  m_aEventSinkHelpers = null;
                }
                break;
              }
            }
		    ++n;
		  }
		}
	  }
      /// <summary>
      /// The cast throws InvalidCastException if the object is not a connection point container.
      /// </summary>
      public __ExtTable_EventProvider (object container)
      {
        m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
      }
      public void Dispose()
      {
        lock (this)
        {
          // Unadvises every remaining helper by its cookie before releasing the connection point.
          if (m_ConnectionPoint != null)
          {
            int Cnt = m_aEventSinkHelpers.Count;
            for (int n = 0; n < Cnt; ++n)
            {
              __ExtTable_SinkHelper helper = (__ExtTable_SinkHelper)(m_aEventSinkHelpers[n]);
              m_ConnectionPoint.Unadvise(helper.m_dwCookie);
            }
            Marshal.ReleaseComObject(m_ConnectionPoint);
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
          }
        }
        GC.SuppressFinalize(this);
      }
  }

}
