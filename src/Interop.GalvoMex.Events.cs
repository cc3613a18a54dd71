using System;
using System.Runtime.InteropServices;

namespace GalvoMex
{
    internal sealed partial class _IImportEngineEvents_EventProvider
    {
        event _IImportEngineEvents_ProgressEventEventHandler _IImportEngineEvents_Event.ProgressEvent
        {
            add { this.add_ProgressEvent(value); }
            remove { this.remove_ProgressEvent(value); }
        }

        /// <summary>
        /// Dispose runs this by reflection: every sink still advised is unadvised and the
        /// connection point is released. Once the runtime shuts down, Mono has released every
        /// COM object already, so the connection point is left alone then.
        /// </summary>
        ~_IImportEngineEvents_EventProvider()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null && !Environment.HasShutdownStarted)
                {
                    foreach (_IImportEngineEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    this.m_aEventSinkHelpers.Clear();
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }
    }

    internal sealed partial class IDataSourceEvents_EventProvider
    {
        event IDataSourceEvents_ProgressEventHandler IDataSourceEvents_Event.Progress
        {
            add { this.add_Progress(value); }
            remove { this.remove_Progress(value); }
        }

        ~IDataSourceEvents_EventProvider()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null && !Environment.HasShutdownStarted)
                {
                    foreach (IDataSourceEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    this.m_aEventSinkHelpers.Clear();
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }
    }
}
