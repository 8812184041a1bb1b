/*
 * Receives the component's __ExtractionChaine callbacks and forwards each to a delegate: Complete
 * and Progress call their handler if one is set, otherwise they return doing nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace interop.PAextch
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __ExtractionChaine_SinkHelper : __ExtractionChaine
    {
        public __ExtractionChaine_CompleteEventHandler m_CompleteDelegate;
        public __ExtractionChaine_ProgressEventHandler m_ProgressDelegate;
        /// <summary>
        /// Starts at zero; no code in this class assigns it afterwards.
        /// </summary>
        public int m_dwCookie;

        public void Complete()
        {
            if (m_CompleteDelegate != null)
            {
                m_CompleteDelegate();
                return;
            }
        }

        public void Progress()
        {
            if (m_ProgressDelegate != null)
            {
                m_ProgressDelegate();
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal __ExtractionChaine_SinkHelper()
        {
            m_dwCookie = 0;
            m_CompleteDelegate = null;
            m_ProgressDelegate = null;
        }
    }
}
