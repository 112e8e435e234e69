/*
 * Runs the same encrypting request and reply pipeline as its base class, but writes the sent and
 * received bodies to their own historical log files.
 */
using System.ServiceModel.Description;

namespace VeltaLor.FoxX.LogInInModule.Security
{
    public class HistoricalMessageInspector: MessageInspector
    {
        public override string MessageInspectorSentLogName
        {
            get
            {
                return "Historical_WebService_Sent_Data_Log.log";
            }
        }

        public override string MessageInspectorRecievedLogName
        {
            get
            {
                return "Historical_WebService_Received_Data_Log.log";
            }
        }
    }
}
