/*
 * Client-side WCF behavior that adds no encryption to requests or replies. It fires a reset hook
 * on each request, logs the bodies with credentials removed, and attaches a sessionId header once
 * a session id is set. Its static session id and lock are separate from those of MessageInspector,
 * and both callbacks run under that lock.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using System.Xml;
using InfrastructureConstants = VeltaLor.Infrastructure.Constants.Constants;

namespace VeltaLor.FoxX.LogInInModule.Security
{
    /// <summary>
    /// Callback signature for the hook fired on each outgoing request.
    /// </summary>
    public delegate void ResetStoreTimer();

    public class PlainTextMessageInspector : BehaviorExtensionElement, IEndpointBehavior, IClientMessageInspector
    {
        /// <summary>
        /// Serializes both callbacks and the session id across all instances of this class.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Assigned from outside; if set, it runs at the start of every request while the lock is
        /// held.
        /// </summary>
        public static ResetStoreTimer ResetTimer;

        #region BehaviorExtensionElement members

        protected override object CreateBehavior()
        {
            return this;
        }

        public override Type BehaviorType
        {
            get { return typeof(PlainTextMessageInspector); }
        }

        private static string _sessionID = "";
        /// <summary>
        /// A non-empty value adds a sessionId header to each request that has a body.
        /// </summary>
        public static string SessionID
        {
            get { lock (_lockObj) { return _sessionID; } }

            set { lock (_lockObj) { _sessionID = value; } }
        }
        #endregion BehaviorExtensionElement members

        #region IEndpointBehavior members

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        /// <summary>
        /// Registers only the message inspector; no parameter inspectors are added here.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        #endregion IEndpointBehavior members

        #region Implementation of IClientMessageInspector
        /// <summary>
        /// Buffers the request because reading its body consumes it. It then logs the body, adds
        /// the session header and hands the caller a fresh copy.
        /// </summary>
        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            lock (_lockObj)
            {
                if (ResetTimer != null)
                {
                    ResetTimer();
                }
                if (request != null && request.Headers != null)
                {
                    InfrastructureFacade.Instance.Logger.Log("MessageInspector Action: " + request.Headers.Action + " ,session : " + (!string.IsNullOrEmpty(SessionID) ? "set" : "null"), Category.Debug, Priority.High, LogFileNAme);
                }
                MessageBuffer buffer = request.CreateBufferedCopy(Int32.MaxValue);

                string msg = "";
                using (XmlDictionaryReader xdr = buffer.CreateMessage().GetReaderAtBodyContents())
                {
                    msg = xdr.ReadOuterXml();
                }
                // A request with an empty body passes through unlogged and without the sessionId
                // header.
                if (!string.IsNullOrEmpty(msg))
                {
                    if (InfrastructureConstants.LogWebServiceCalls)
                    {
                        string adjustedmsg = AdjustLogMessage(msg);
                        InfrastructureFacade.Instance.Logger.Log(adjustedmsg, Category.Info, Priority.Medium, "WebService_Sent_Data_Log.log");
                    }
                    if (!string.IsNullOrEmpty(_sessionID))
                    {
                        AddMessageHeader(ref buffer, MessageHeader.CreateHeader("sessionId", "", _sessionID));
                    }
                    InfrastructureFacade.Instance.Logger.Log("BeforeSendRequest:" +
                    "\nSessionID = " + (!string.IsNullOrEmpty(_sessionID) ? "set" : "null"), Category.Debug, Priority.Medium, "PlainTextMessageInspector.log");
                }
                request = buffer.CreateMessage();
                buffer.Close();

                return null;
            }
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            lock (_lockObj)
            {
                // Buffered so the body can be read for logging and still be returned whole to the
                // caller.
                MessageBuffer buffer = reply.CreateBufferedCopy(Int32.MaxValue);

                if (InfrastructureConstants.LogWebServiceCalls)
                {
                    string adjustedmsg = AdjustLogMessage(buffer.CreateMessage().GetReaderAtBodyContents().ReadOuterXml());
                    InfrastructureFacade.Instance.Logger.Log(adjustedmsg, Category.Info, Priority.Medium, "WebService_Received_Data_Log.log");
                }
                reply = buffer.CreateMessage();
                buffer.Close();
                // Only the fact that a session exists is logged, never the id.
                if (!string.IsNullOrEmpty(_sessionID))
                {
                    InfrastructureFacade.Instance.Logger.Log("AfterReceiveReply:" +
                            "\nSessionID = set", Category.Debug, Priority.Medium, "MessageInspector.log");
                }
            }
        }
        #endregion Implementation of IClientMessageInspector

        /// <summary>
        /// Adds the header by building a new message from the body and headers of a copy, then
        /// replaces the caller's buffer after closing the old one.
        /// </summary>
        private void AddMessageHeader(ref MessageBuffer buffer, MessageHeader newHeaderItem)
        {
            Message messageCopy = buffer.CreateMessage();
            messageCopy.Headers.Add(newHeaderItem);

            var oldMessage = messageCopy;
            messageCopy = Message.CreateMessage(oldMessage.Version, null, messageCopy.GetReaderAtBodyContents());

            messageCopy.Headers.CopyHeadersFrom(oldMessage);
            buffer.Close();
            buffer = messageCopy.CreateBufferedCopy(Int32.MaxValue);
        }

        /// <summary>
        /// Removes loginID, password and newPassword elements before logging, working from the end
        /// of each live list. Empty input gives an empty string, and text that fails to parse is
        /// returned as it is.
        /// </summary>
        private string AdjustLogMessage(string readOuterXml)
        {
            try
            {
                if (!string.IsNullOrEmpty(readOuterXml))
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(readOuterXml);

                    XmlNodeList loginIDNodes = doc.GetElementsByTagName("loginID");

                    for (var idx = loginIDNodes.Count; idx > 0; idx--)
                    {
                        loginIDNodes[idx - 1].ParentNode.RemoveChild(loginIDNodes[idx - 1]);
                    }
                    XmlNodeList passwordNodes = doc.GetElementsByTagName("password");
                    for (var idx = passwordNodes.Count; idx > 0; idx--)
                    {
                        passwordNodes[idx - 1].ParentNode.RemoveChild(passwordNodes[idx - 1]);
                    }

                    XmlNodeList newPasswordNodes = doc.GetElementsByTagName("newPassword");
                    for (var idx = newPasswordNodes.Count; idx > 0; idx--)
                    {
                        newPasswordNodes[idx - 1].ParentNode.RemoveChild(newPasswordNodes[idx - 1]);
                    }
                    return doc.InnerXml;
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return readOuterXml;
            }
        }

        /// <summary>
        /// Target of the per-request action log.
        /// </summary>
        private readonly string LogFileNAme = "StoreHeartBeatLog.log";
    }
}
