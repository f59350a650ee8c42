/*
 * Passes one service record to the shared log writer, wrapped in start and end trace entries.
 * Callers fill a ServiceLogInfo and hand it to Write. The end trace is written even when the
 * service-log call throws, and that exception still reaches the caller.
 */
using System;

namespace ServiceApp.Common.Controller
{
    class ServiceLogController
    {
        public struct ServiceLogInfo
        {
            public String receptionID;
            public String serviceName;
            public String orderName;
            public String receptionFolderPath;
            public Int32 frameNumber;
            public Int32 outputNumber;
            public String size;
            public String outDevice;
            public String orderID;
            public DateTime startTime;
            public DateTime startOutputTime;
            public DateTime endTime;
            public String serviceUnique;
        }

        public ServiceLogController()
        {
        }

        /// <summary>
        /// Unpacks every field of info into positional arguments of WriteServiceLog, so a field
        /// added to the struct is not logged until it is also passed here.
        /// </summary>
        public void Write(ServiceLogInfo info)
        {
            NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.Start);
            try
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteServiceLog(info.receptionID, info.serviceName, info.orderName, info.receptionFolderPath, info.frameNumber,
                                                               info.outputNumber, info.size, info.outDevice, info.orderID, info.startTime, info.startOutputTime, info.endTime, info.serviceUnique);
            }
            finally
            {
                NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.End);
            }
        }
    }
}
