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
        /// connection point is released.
        /// </summary>
        ~_IImportEngineEvents_EventProvider()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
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
                if (this.m_ConnectionPoint != null)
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
