/*
 * Connects .NET event subscriptions for __CalculVar_Event to a COM object's connection point. The
 * constructor only stores the object as an IConnectionPointContainer, and Init looks up the
 * connection point on the first add_ call. Each add_ method advises a new sink helper and keeps
 * it, with its cookie, in a shared list. Each remove_ method unadvises and drops the first helper
 * holding an equal delegate. Removing the last helper, or calling Dispose, releases the connection
 * point and resets both fields to null, so a later add_ runs Init again; every step runs under a
 * lock on the instance.
 */
namespace interop.TelneVan
{
   internal sealed partial class __CalculVar_EventProvider : __CalculVar_Event, System.IDisposable
   {
      #region Member Variables
      /// <summary>
      /// Set only by the constructor and never cleared; Init asks it for the connection point each
      /// time it reconnects.
      /// </summary>
      private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
      /// <summary>
      /// Holds one advised helper per added handler; it is null before the first add and after the
      /// last removal or Dispose.
      /// </summary>
      private System.Collections.ArrayList m_aEventSinkHelpers;
      /// <summary>
      /// A null value means nothing is advised, and the add_ methods test it to decide whether Init
      /// must run.
      /// </summary>
      private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
      #endregion

      #region Construction
      /// <summary>
      /// Init replaces any existing helper list, so it must only run while m_ConnectionPoint is
      /// null, as the add_ methods ensure.
      /// </summary>
      private void Init()
      {
         System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
         System.Guid mIID = new System.Guid(new byte[] { 146, 189, 222, 238, 221, 203, 237, 77, 159, 157, 103, 196, 117, 17, 182, 146 });
         m_ConnectionPointContainer.FindConnectionPoint(ref mIID, out cp);
         m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) cp;
         m_aEventSinkHelpers = new System.Collections.ArrayList();            
      }
      #endregion

      #region __CalculVar_Event Members
      /// <summary>
      /// Every call advises a separate helper, so a handler added twice is invoked twice per event
      /// and must be removed twice.
      /// </summary>
      public void add_Progress(__CalculVar_ProgressEventHandler handler)
      {
         lock (this)
         {
            if (m_ConnectionPoint == null)
               Init();
            __CalculVar_SinkHelper helper = new __CalculVar_SinkHelper();
            helper.m_dwCookie = 0;
            // The cookie returned by Advise is kept in the helper because Unadvise needs it in the
            // remove_ methods and in Dispose.
            m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
            helper.m_ProgressDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_Progress(__CalculVar_ProgressEventHandler handler)
      {
         lock (this)
         {
            // Returns quietly when nothing was ever added or everything is already disconnected.
            if (m_aEventSinkHelpers == null)
               return;
            // The count is read before removal, so count == 1 means this helper was the only one.
            // For example, with two helpers the first removal keeps the connection open, and the
            // second releases it.
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++)
            {
               __CalculVar_SinkHelper helper = (__CalculVar_SinkHelper) m_aEventSinkHelpers[index];
               if (helper.m_ProgressDelegate != null && helper.m_ProgressDelegate.Equals(handler))
               {
                  // The break right after RemoveAt means the shifted list is never indexed with
                  // the stale count.
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
      }
      /// <summary>
      /// Same sequence as add_Progress, except that the delegate is stored in m_CompleteDelegate.
      /// </summary>
      public void add_Complete(__CalculVar_CompleteEventHandler handler)
      {
         lock (this)
         {
            if (m_ConnectionPoint == null)
               Init();
            __CalculVar_SinkHelper helper = new __CalculVar_SinkHelper();
            helper.m_dwCookie = 0;
            m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
            helper.m_CompleteDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      /// <summary>
      /// Matches helpers only on m_CompleteDelegate, so helpers created for other events are
      /// skipped.
      /// </summary>
      public void remove_Complete(__CalculVar_CompleteEventHandler handler)
      {
         lock (this)
         {
            if (m_aEventSinkHelpers == null)
               return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++)
            {
               __CalculVar_SinkHelper helper = (__CalculVar_SinkHelper) m_aEventSinkHelpers[index];
               if (helper.m_CompleteDelegate != null && helper.m_CompleteDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
      }
      /// <summary>
      /// Same sequence as add_Progress, except that the delegate is stored in
      /// m_ReportLineWrittenDelegate.
      /// </summary>
      public void add_ReportLineWritten(__CalculVar_ReportLineWrittenEventHandler handler)
      {
         lock (this)
         {
            if (m_ConnectionPoint == null)
               Init();
            __CalculVar_SinkHelper helper = new __CalculVar_SinkHelper();
            helper.m_dwCookie = 0;
            m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
            helper.m_ReportLineWrittenDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      /// <summary>
      /// Matches only on m_ReportLineWrittenDelegate and releases the connection once the list
      /// becomes empty.
      /// </summary>
      public void remove_ReportLineWritten(__CalculVar_ReportLineWrittenEventHandler handler)
      {
         lock (this)
         {
            if (m_aEventSinkHelpers == null)
               return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++)
            {
               __CalculVar_SinkHelper helper = (__CalculVar_SinkHelper) m_aEventSinkHelpers[index];
               if (helper.m_ReportLineWrittenDelegate != null && helper.m_ReportLineWrittenDelegate.Equals(handler))
               {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
      }
      #endregion

      #region Construction

      /// <summary>
      /// The cast fails immediately if obj is not an IConnectionPointContainer, but no connection
      /// point is requested until the first add_ call.
      /// </summary>
      public __CalculVar_EventProvider(object obj)
      {
         m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
      }
      #endregion

      #region IDisposable
      public void Dispose()
      {
         lock (this)
         {
            // The unadvise and release steps are skipped when nothing is connected, so a second
            // Dispose call does not repeat them.
            if (m_ConnectionPoint != null)
            {
               int count = m_aEventSinkHelpers.Count;
               for (int index = 0; index < count; index++)
               {
                  __CalculVar_SinkHelper helper = (__CalculVar_SinkHelper) m_aEventSinkHelpers[index];
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
               }
               System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
               m_ConnectionPoint = null;
               m_aEventSinkHelpers = null;
            }
         }
         // Runs this instance's non-public Finalize through reflection. SuppressFinalize then
         // stops the garbage collector from running it again.
         GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
         System.GC.SuppressFinalize(this);
      }
      #endregion
  
   }
}
