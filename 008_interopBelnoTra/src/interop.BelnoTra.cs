/*
 * Connects .NET handlers for the Complete and Progress events to a COM object's connection point.
 * The constructor takes the COM object as a connection point container. The first add call runs
 * Init, which looks up the connection point and starts the list of sink helpers. Each add advises
 * a new sink helper and keeps its cookie. Each remove unadvises the matching helper, and removing
 * the last helper releases the connection point. Dispose unadvises every remaining helper. All of
 * these methods lock on the instance.
 */
namespace interop.BelnoTra {
using System.Runtime.InteropServices;
using System;

internal sealed partial class __Ras_EventProvider : __Ras_Event, IDisposable {
    #region Definitions
    /// <summary>
    /// Set by the constructor; Init queries it, so it must be a valid container before any add
    /// call.
    /// </summary>
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Holds one sink helper per added handler, each carrying its cookie; null before the first add
    /// and after the last removal or Dispose.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Null means not connected, which is how the add methods decide to call Init.
    /// </summary>
    private UCOMIConnectionPoint m_ConnectionPoint;

    #endregion Definitions

    #region Helper methods

    private void Init() {
        UCOMIConnectionPoint pCP = null;
        // These bytes form the interface ID used to ask the container for the event connection
        // point.
        Guid m_ConnectionPointGuid = new Guid(new byte[] { 89, 69, 216, 132, 55, 184, 96, 76, 153, 7, 109, 85, 248, 245, 93, 240 });
        m_ConnectionPointContainer.FindConnectionPoint(ref m_ConnectionPointGuid, out pCP);
        m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
        // A new, empty list is created whenever a connection point is obtained.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    #endregion Helper Methods

    public void add_Complete( __Ras_CompleteEventHandler value )
    {
        lock ( this )
        {
        if ( m_ConnectionPoint == null)
        {
            Init();
        }
        __Ras_SinkHelper sinkhelper = new __Ras_SinkHelper();
        int nConnectionPointCookie;
        // Advise registers the helper as an event sink and returns the cookie that Unadvise later
        // needs.
        m_ConnectionPoint.Advise(  sinkhelper, out nConnectionPointCookie );
        sinkhelper.m_dwCookie = nConnectionPointCookie;
        sinkhelper.m_CompleteDelegate = value;
        this.m_aEventSinkHelpers.Add( sinkhelper );
        }
    }

    public void remove_Complete( __Ras_CompleteEventHandler value )
    {
        lock ( this )
        {
        // A null list means nothing is connected, so the loop runs zero times.
        int count = ( this.m_aEventSinkHelpers == null ) ? 0 : this.m_aEventSinkHelpers.Count;
        for ( int i = 0; i < count; i++ )
        {
            __Ras_SinkHelper sinkhelper = (__Ras_SinkHelper)(m_aEventSinkHelpers[ i ]);
            // Matches by delegate equality and stops at the first match, so a handler added twice
            // must be removed twice.
            if ( (sinkhelper.m_CompleteDelegate != null)  && ( sinkhelper.m_CompleteDelegate.Equals( value ) == true ) )
            {
                m_aEventSinkHelpers.RemoveAt( i );
       		m_ConnectionPoint.Unadvise(  sinkhelper.m_dwCookie );
                // count was read before RemoveAt, so 1 means this was the last helper; after the
                // reset, the next add runs Init again.
                if ( count == 1 )
            	{
                Marshal.ReleaseComObject( m_ConnectionPoint ); 
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
		}
                break;
            }
        }
        }
    }
    public void add_Progress( __Ras_ProgressEventHandler value )
    {
        lock ( this )
        {
        if ( m_ConnectionPoint == null)
        {
            Init();
        }
        __Ras_SinkHelper sinkhelper = new __Ras_SinkHelper();
        int nConnectionPointCookie;
        m_ConnectionPoint.Advise(  sinkhelper, out nConnectionPointCookie );
        sinkhelper.m_dwCookie = nConnectionPointCookie;
        sinkhelper.m_ProgressDelegate = value;
        this.m_aEventSinkHelpers.Add( sinkhelper );
        }
    }

    public void remove_Progress( __Ras_ProgressEventHandler value )
    {
        lock ( this )
        {
        int count = ( this.m_aEventSinkHelpers == null ) ? 0 : this.m_aEventSinkHelpers.Count;
        for ( int i = 0; i < count; i++ )
        {
            __Ras_SinkHelper sinkhelper = (__Ras_SinkHelper)(m_aEventSinkHelpers[ i ]);
            if ( (sinkhelper.m_ProgressDelegate != null)  && ( sinkhelper.m_ProgressDelegate.Equals( value ) == true ) )
            {
                m_aEventSinkHelpers.RemoveAt( i );
       		m_ConnectionPoint.Unadvise(  sinkhelper.m_dwCookie );
                if ( count == 1 )
            	{
                Marshal.ReleaseComObject( m_ConnectionPoint ); 
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
		}
                break;
            }
        }
        }
    }

    #region Constructor, Destructor

    public __Ras_EventProvider(object container)
    {
        // The cast throws InvalidCastException if the object does not implement the container
        // interface.
        m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
    }
    #endregion Constructor, Destructor

     public void Dispose() {
        lock ( this )
        {
        if ( m_ConnectionPoint != null )
        {
            // Unadvises each stored cookie before releasing the connection point itself.
            int count = this.m_aEventSinkHelpers.Count;
            for ( int i = 0; i < count; i++ )
            {
                __Ras_SinkHelper sinkhelper = (__Ras_SinkHelper)(m_aEventSinkHelpers[ i ]);
                m_ConnectionPoint.Unadvise( sinkhelper.m_dwCookie );
            }
            Marshal.ReleaseComObject( m_ConnectionPoint );
            m_ConnectionPoint = null;
            m_aEventSinkHelpers = null;
        }
        }
        GC.SuppressFinalize( this );
    }


} // class
} // namespace
