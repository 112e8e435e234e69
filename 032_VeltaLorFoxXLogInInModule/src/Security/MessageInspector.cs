/*
 * Client-side WCF endpoint behavior that rewrites SOAP bodies in both directions. An outgoing
 * request that holds the key token gets a new AES key, and its body is RSA-encrypted in chunks
 * with the server certificate. Once a session exists, request bodies are AES-encrypted and carry a
 * sessionId header. Replies are base64-decoded, then decrypted and/or gzip-decompressed according
 * to their PlainText and Compressed headers. The key, IV, certificate and session id are static,
 * so every instance shares them, and one static lock serializes both callbacks. Bodies are logged
 * with credentials stripped, and requests get an X-Forwarded-For header.
 */
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System.Xml.Serialization;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Services;
using System.Windows.Markup;
using System.IO.Compression;
using System.IO;
using InfrastructureConstants = VeltaLor.Infrastructure.Constants.Constants;

namespace VeltaLor.FoxX.LogInInModule.Security
{
    /// <summary>
    /// Callback signature for the hook that is fired on every outgoing request.
    /// </summary>
    public delegate void ResetTimer();

    public class MessageInspector : BehaviorExtensionElement, IEndpointBehavior, IClientMessageInspector
    {
        /// <summary>
        /// One lock for all static state; both inspector callbacks hold it for their whole run, so
        /// requests and replies are processed one at a time across all instances.
        /// </summary>
        private static object _lockObj = new object();

        /// <summary>
        /// Assigned from outside; if set, it is invoked at the start of every outgoing request
        /// while the lock is held.
        /// </summary>
        public static ResetTimer ResetTimer;

        private static byte[] _serverCertBlob = null;
        /// <summary>
        /// Raw certificate bytes passed to X509Certificate2. While this is null, replies are always
        /// treated as plain and request bodies are never encrypted.
        /// </summary>
        public static byte[] ServerCertBlob
        {
            get { lock (_lockObj) { return _serverCertBlob;} }

            set { lock (_lockObj) { _serverCertBlob = value; } }
        }
        private static string _sessionID = "";
        /// <summary>
        /// A non-empty value adds a sessionId header to requests, and it is required before request
        /// bodies are AES-encrypted.
        /// </summary>
        public static string SessionID
        {
            get { lock (_lockObj) { return _sessionID;} }

            set { lock (_lockObj) { _sessionID = value; } }
        }
        private static byte[] _symmetricKey = null;
        /// <summary>
        /// Replaced on every request that carries the key token; the same key then encrypts
        /// requests and decrypts replies.
        /// </summary>
        public static byte[] SymmetricKey
        {
            get { lock (_lockObj) { return _symmetricKey; } }

            set { lock (_lockObj) { _symmetricKey = value; } }
        }
        private static byte[] _symmetricIv = null;
        /// <summary>
        /// Generated together with the key in EnsureSymmetricKey and used in every encryptor and
        /// decryptor created here.
        /// </summary>
        public static byte[] SymmetricIv
        {
            get { lock (_lockObj) { return _symmetricIv; } }

            set { lock (_lockObj) { _symmetricIv = value; } }
        }
        /// <summary>
        /// A request body containing this text triggers key generation; the text is replaced by the
        /// new key in base64 before the body is RSA-encrypted.
        /// </summary>
        public static readonly string _AESKeyToken = "###AES-Symmetric-Key###";

        /// <summary>
        /// Per-instance AES object, created lazily by CreateNewAES and reused by GetUnifiedAES.
        /// </summary>
        private Aes _aes;

        /// <summary>
        /// Upper limit, in UTF-8 bytes, of plaintext handed to each single RSA Encrypt call.
        /// </summary>
        private const int _RSAChunckSize = 117;

        #region Implementation of IClientMessageInspector
        /// <summary>
        /// Reads the reply flags, extracts the base64 payload from the body element, and then
        /// decrypts and/or decompresses it and puts the result back inside the original element.
        /// Afterwards it logs the body and may substitute a file's content for it.
        /// </summary>
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            lock (_lockObj)
            {
                // A Message can be read only once, so the reply is buffered and each CreateMessage
                // call yields a fresh readable copy.
                MessageBuffer buffer = reply.CreateBufferedCopy(Int32.MaxValue);
                byte[] encyptedAsBytes = null;

                int headerPos = buffer.CreateMessage().Headers.FindHeader("PlainText", "");
                var isPlain = true;
                // The reply is plain if there is no server certificate, if there is no PlainText
                // header, or if the header parses to true. For example, a header of "false" or
                // "abc" makes isPlain false.
                isPlain = _serverCertBlob == null || headerPos < 0 || bool.TryParse(buffer.CreateMessage().Headers.GetReaderAtHeader(headerPos).ReadInnerXml(), out isPlain) && isPlain;

                int headerPosCompress = buffer.CreateMessage().Headers.FindHeader("Compressed", "");
                var isCompressed = false;
                // Compression is assumed only when a Compressed header exists and parses to true.
                isCompressed = headerPosCompress > -1 && bool.TryParse(buffer.CreateMessage().Headers.GetReaderAtHeader(headerPosCompress).ReadInnerXml(), out isCompressed) && isCompressed;
                var openTag = "";
                var closeTag = "";
                string msg = "";

                using (XmlDictionaryReader xdr = buffer.CreateMessage().GetReaderAtBodyContents())
                {
                    msg = xdr.ReadOuterXml();
                }
                // Splits the body around its root element. For example, "<ns:R
                // a=\"1\">QUJD</ns:R>" gives openTag "<ns:R a=\"1\">", closeTag "</ns:R>" and
                // inner text "QUJD".
                var openBodyTagClosenIndex = msg.IndexOf(">");
                var closeBodyTagOpenIndex = msg.LastIndexOf("<");
                if (openBodyTagClosenIndex >= 0 && closeBodyTagOpenIndex >= 0)
                {
                    openTag = msg.Substring(0, openBodyTagClosenIndex + 1);
                    closeTag = msg.Substring(closeBodyTagOpenIndex);
                    msg = msg.Substring(openBodyTagClosenIndex + 1, closeBodyTagOpenIndex - openBodyTagClosenIndex - 1); ;

                    try
                    {
                        // Only non-XML inner text is decoded as base64. If decoding fails, the
                        // exception is swallowed and encyptedAsBytes stays null, which leaves the
                        // reply untouched below.
                        if (!msg.StartsWith("<"))
                        {
                            encyptedAsBytes = Convert.FromBase64String(msg);
                        }
                    }
                    catch { }
                }

                if (isCompressed || !isPlain)
                {

                    // Nothing is rewritten unless a base64 payload was actually decoded, even when
                    // the headers say the reply is encrypted or compressed.
                    if (!string.IsNullOrEmpty(msg) && encyptedAsBytes != null && encyptedAsBytes.Length > 0)
                    {
                        byte[] decryptedAsBytes = null;
                        string messageReplacedText;
                        if (!isPlain)
                        {
                            try
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    // Uses the shared key and IV. The CryptoStream must be
                                    // disposed before ms.ToArray so the final block is flushed and
                                    // the PKCS7 padding removed.
                                    using (CryptoStream cs = new CryptoStream(ms, GetUnifiedAES().CreateDecryptor(_symmetricKey, _symmetricIv), CryptoStreamMode.Write))
                                    {
                                        cs.Write(encyptedAsBytes, 0, encyptedAsBytes.Length);
                                    }
                                    decryptedAsBytes = ms.ToArray();
                                }
                            }
                            catch (Exception exception)
                            {
                                InfrastructureFacade.Instance.Logger.Log("Message Decryption Error:" +
                                    "\nSessionID = " + _sessionID +
                                    "\nisCompressed = " + isCompressed.ToString() +
                                    ", isPlain = " + isPlain.ToString() +
                                    "\nEncrypted Message Content = " + msg +
                                    "\nException:\n" + exception.ToString(), Category.Exception, Priority.High, "MessageInspector_Exceptions.log");
                                // After logging, the error is rethrown, so the service call fails
                                // for the caller.
                                throw;
                            }

                            try
                            {
                                if (isCompressed)
                                {
                                    // For a reply that is both encrypted and compressed, the
                                    // decrypted plaintext is expected to be base64 text of the
                                    // gzip bytes, so it is decoded once more before decompression.
                                    decryptedAsBytes = Convert.FromBase64String(GetString(decryptedAsBytes)); 
                                }
                            }
                            catch (Exception exception)
                            {
                                InfrastructureFacade.Instance.Logger.Log("Message Decompression Error:" +
                                    "\nSessionID = " + _sessionID +
                                    "\nisCompressed = " + isCompressed.ToString() +
                                    ", isPlain = " + isPlain.ToString() +
                                    "\nEncrypted Message Content = " + msg +
                                    "\nDecrypted Message Content = " + GetString(decryptedAsBytes) +
                                    "\nException:\n" + exception.ToString(), Category.Exception, Priority.High, "MessageInspector_Exceptions.log");
                                throw;
                            }
                        }
                        else
                        {
                            // For a plain but compressed reply, the base64-decoded body is already
                            // the gzip data.
                            decryptedAsBytes = encyptedAsBytes;
                        }
                        try
                        {
                            if (isCompressed)
                            {
                                decryptedAsBytes = Decompress(decryptedAsBytes);
                            }
                        }
                        catch (Exception exception)
                        {
                            InfrastructureFacade.Instance.Logger.Log("Message Decompression Error:" +
                                    "\nSessionID = " + _sessionID +
                                    "\nisCompressed = " + isCompressed.ToString() +
                                    ", isPlain = " + isPlain.ToString() +
                                    "\nEncrypted Message Content = " + msg +
                                    "\nDecrypted Message Content = " + GetString(decryptedAsBytes) +
                                    "\nException:\n" + exception.ToString(), Category.Exception, Priority.High, "MessageInspector_Exceptions.log");
                            throw;
                        }

                        // Wraps the result back in the original root element so the body keeps its
                        // element name and attributes.
                        messageReplacedText = openTag + GetString(decryptedAsBytes) + closeTag;
                        ReplaceMessageBody(ref buffer, messageReplacedText);
                    }
                }

                if (InfrastructureConstants.LogWebServiceCalls)
                {
                    // Logging happens after decryption, so the received log holds the readable
                    // body with loginID, password and newPassword removed.
                    string adjustedmsg = AdjustLogMessage(buffer.CreateMessage().GetReaderAtBodyContents().ReadOuterXml());
                    InfrastructureFacade.Instance.Logger.Log(adjustedmsg, Category.Info, Priority.Medium, this.MessageInspectorRecievedLogName);
                }

                // Takes the root element's local name. For example, "<ns:GetDataResponse
                // xmlns:ns=...>" splits on the space to "<ns:GetDataResponse" and then on the
                // colon, giving "GetDataResponse".
                string[] tagName = openTag.Split(new char[] { ' ' })[0].Split(new char[] { ':' });
                string msgType = tagName[tagName.Length - 1].Trim('<', '>');
                string filesPath = @"C:\Users\jdoe\AppData\Local\Temp\tmpC223.tmp";

                // If a text file named after that element exists in the fixed folder, its whole
                // content replaces the reply body.
                if (System.IO.File.Exists(System.IO.Path.Combine(filesPath, msgType + ".txt")))
                {
                    string msgContent = System.IO.File.ReadAllText(System.IO.Path.Combine(filesPath, msgType + ".txt"));
                    ReplaceMessageBody(ref buffer, msgContent);
                }
                // The caller receives a fresh copy; the buffer is closed only after that copy is
                // made.
                reply = buffer.CreateMessage();
                buffer.Close();
                // Only the fact that a session exists is logged, never the id itself.
                if (_symmetricKey != null && !string.IsNullOrEmpty(_sessionID))
                {
                    InfrastructureFacade.Instance.Logger.Log("AfterReceiveReply:" +
                            "\nSessionID = set", Category.Debug, Priority.Medium, "MessageInspector.log");
                }
            }
        }
        /// <summary>
        /// Pipeline for outgoing requests: it fires the reset hook, logs the body, encrypts the
        /// body or wraps the key, adds the session header and sets X-Forwarded-For.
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
                    // The heartbeat log records the action and only whether a session id is set.
                    InfrastructureFacade.Instance.Logger.Log("MessageInspector Action: " + request.Headers.Action + " ,session : " + (!string.IsNullOrEmpty(SessionID) ? "set" : "null"), Category.Debug, Priority.High, LogFileNAme);
                }
                string result = null;
                MessageBuffer buffer = request.CreateBufferedCopy(Int32.MaxValue);
                byte[] keyBytes = null;


                string msg = "";
                using (XmlDictionaryReader xdr = buffer.CreateMessage().GetReaderAtBodyContents())
                {
                    msg = xdr.ReadOuterXml();
                }
                // A request with an empty body skips logging, encryption and the sessionId header.
                if (!string.IsNullOrEmpty(msg))
                {
                    if (InfrastructureConstants.LogWebServiceCalls)
                    {
                        string adjustedmsg = AdjustLogMessage(msg);
                        InfrastructureFacade.Instance.Logger.Log(adjustedmsg, Category.Info, Priority.Medium, MessageInspectorSentLogName);
                    }

                    string openTag = "";
                    string closeTag = "";
                    var openBodyTagClosenIndex = msg.IndexOf(">");
                    var closeBodyTagOpenIndex = msg.LastIndexOf("<");
                    if (openBodyTagClosenIndex >= 0 && closeBodyTagOpenIndex >= 0)
                    {
                        openTag = msg.Substring(0, openBodyTagClosenIndex + 1);
                        closeTag = msg.Substring(closeBodyTagOpenIndex);
                        msg = msg.Substring(openBodyTagClosenIndex + 1, closeBodyTagOpenIndex - openBodyTagClosenIndex - 1); ;

                        // UTF-8 bytes of the inner body. The value is non-null only when both root
                        // tags were found, and all the rewriting below depends on it.
                        keyBytes = GetBytes(msg);
                    }
                    if (keyBytes != null)
                    {
                        if (msg.Contains(_AESKeyToken))
                        {
                            // Each request holding the token replaces the shared key and IV. Later
                            // requests and replies then use the new pair.
                            EnsureSymmetricKey();
                            msg = msg.Replace(_AESKeyToken, Convert.ToBase64String(_symmetricKey));
                            if (_serverCertBlob != null)
                            {
                                X509Certificate2 certificate = new X509Certificate2(_serverCertBlob);
                                var rsaPublicKey = new RSACryptoServiceProvider();
                                // Only the public parameters are copied into a fresh provider,
                                // because ToXmlString(false) excludes the private key.
                                rsaPublicKey.FromXmlString(certificate.PublicKey.Key.ToXmlString(false));

                                var offset = 0;
                                result = "";

                                // Cuts the text into chunks of at most 117 UTF-8 bytes. For
                                // example, 300 ASCII characters give chunks of 117, 117 and 66.
                                // Text with multi-byte characters shrinks a chunk until its byte
                                // count fits, and a chunk is also cut short so a surrogate pair is
                                // never split.
                                while (offset < msg.Length)
                                {
                                    int chunkLength = Math.Min(_RSAChunckSize, msg.Length - offset);
                                    while (Encoding.UTF8.GetByteCount(msg.Substring(offset, chunkLength)) > _RSAChunckSize)
                                    {
                                        chunkLength--;
                                    }
                                    if (offset + chunkLength < msg.Length && char.IsHighSurrogate(msg[offset + chunkLength - 1]))
                                    {
                                        chunkLength--;
                                    }
                                    // fOAEP false selects PKCS#1 v1.5 padding. Each encrypted
                                    // chunk is base64-encoded and followed by the "@%%@"
                                    // separator, so the receiver can split the chunks apart.
                                    result = result +  Convert.ToBase64String(rsaPublicKey.Encrypt(GetBytes(msg.Substring(offset, chunkLength)), false)) +  "@%%@";

                                    offset += chunkLength;
                                }

                                rsaPublicKey.Clear();
                            }
                        }
                        else if (_serverCertBlob != null && _symmetricKey != null && _symmetricIv != null && !string.IsNullOrEmpty(_sessionID))
                        {
                            // Used for normal traffic once the certificate, key, IV and session id
                            // are all present. The UTF-8 body bytes are AES-encrypted and sent as
                            // base64.
                            using (MemoryStream ms = new MemoryStream())
                            {
                                using (CryptoStream cs = new CryptoStream(ms, GetUnifiedAES().CreateEncryptor(_symmetricKey, _symmetricIv), CryptoStreamMode.Write))
                                {
                                    cs.Write(keyBytes, 0, keyBytes.Length);
                                }

                                result = Convert.ToBase64String(ms.ToArray());
                            }
                        }
                        // If neither branch produced output, the body is sent as msg stands at
                        // this point, including any key substitution already made.
                        if (string.IsNullOrEmpty(result))
                        {
                            result = msg;
                        }
                        // Rebuilds the body first; the sessionId header, in the empty namespace,
                        // is then added to the rebuilt message.
                        ReplaceMessageBody(ref buffer, openTag + result + closeTag);
                        if (!string.IsNullOrEmpty(_sessionID))
                        {
                            AddMessageHeader(ref buffer, MessageHeader.CreateHeader("sessionId", "", _sessionID));
                        }

                        InfrastructureFacade.Instance.Logger.Log("BeforeSendRequest:" +
                        "\nSessionID = " + (!string.IsNullOrEmpty(_sessionID) ? "set" : "null"), Category.Debug, Priority.Medium, "MessageInspector.log");
                    }
                }
                request = buffer.CreateMessage();
                // Runs on the final rebuilt message so the HTTP property is attached to the
                // message actually sent.
                HandleRequestHeaders(ref request);
                buffer.Close();

                // No correlation state is needed, so AfterReceiveReply gets null.
                return null;
            }
        }

        /// <summary>
        /// Sets X-Forwarded-For to the local IP address if the header is missing or empty, creating
        /// the HTTP request property when there is none. Any failure is logged and swallowed, so
        /// the request is still sent.
        /// </summary>
        public void HandleRequestHeaders(ref Message request)
        {
            try
            {
                HttpRequestMessageProperty httpReqProp;

                object tmp;
                // This optional code accesses the outgoing Http Request Properties.
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out tmp))
                {
                    // This is the Http Request
                    httpReqProp = tmp as HttpRequestMessageProperty;

                    // This checks if the HTTP header 'X-Forwarded-For is NULL
                    if (httpReqProp != null && string.IsNullOrEmpty(httpReqProp.Headers["X-Forwarded-For"]))
                    {
                        //Gets the current ip (so the calling application can log the real IP instead of the server IP)
                        // Inserts the IP Address into the header 'X-Forwarded-For'
                        httpReqProp.Headers["X-Forwarded-For"] = InfrastructureFacade.Instance.LocalIpAddress;

                    }
                }
                else
                {
                    // This instantiates an Http Request Variable to add a new one
                    httpReqProp = new HttpRequestMessageProperty();

                    // This Inserts a new IP Address into the header 'X-Forwarded-For'
                    httpReqProp.Headers.Add("X-Forwarded-For", InfrastructureFacade.Instance.LocalIpAddress);

                    // Inserts the Http Request Header to the Outgoing Message
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpReqProp);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("HandleRequestHeaders Error:" +
                                    "\nSessionID = " + _sessionID +
                                    "\nException:\n" + ex?.ToString(), Category.Exception, Priority.High, "MessageInspector_Exceptions.log");
            }
        }

        #endregion Implementation of IClientMessageInspector

        #region IEndpointBehavior members

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // The same instance inspects every message, and each client operation gets its own
            // parameter inspector.
            clientRuntime.MessageInspectors.Add(this);
            foreach (ClientOperation op in clientRuntime.Operations)
            {
                op.ParameterInspectors.Add(new ParameterInspector());
            }
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // On the service side, only parameter inspectors are added; no message inspector is
            // registered.
            foreach (DispatchOperation op in endpointDispatcher.DispatchRuntime.Operations)
            {
                op.ParameterInspectors.Add(new ParameterInspector());
            }
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        #endregion IEndpointBehavior members

        #region BehaviorExtensionElement members

        public override Type BehaviorType
        {
            get { return typeof(MessageInspector); }
        }

        /// <summary>
        /// The configuration element itself is the behavior; the key and session state are static
        /// and shared anyway.
        /// </summary>
        protected override object CreateBehavior()
        {
            return this;
        }

        #endregion BehaviorExtensionElement members
        /// <summary>
        /// Called from BeforeSendRequest while the lock is held, so it writes the static fields
        /// directly.
        /// </summary>
        private void EnsureSymmetricKey()
        {
            Aes symetricKey = CreateNewAES();
            symetricKey.GenerateKey();

            _symmetricKey = symetricKey.Key;
            _symmetricIv = symetricKey.IV;
        }

        private Aes GetUnifiedAES()
        {
            // Reuses the cached AES object. CreateNewAES stores what it creates in _aes, so later
            // calls find it.
            return _aes ?? CreateNewAES();
        }

        private Aes CreateNewAES()
        {
            // AES with PKCS7 padding in ECB mode; the 128-bit size gives a 16-byte key once
            // GenerateKey runs.
            _aes = new AesManaged();
            _aes.Padding = PaddingMode.PKCS7;
            _aes.Mode = CipherMode.ECB;

            if (_aes.ValidKeySize(128))
            {
                _aes.KeySize = 128;
            }

            return _aes;
        }

        private byte[] Decompress(byte[] compressed)
        {
            byte[] decoded;
            using (MemoryStream ms = new MemoryStream(compressed))
            {
                decoded = Decompress(ms);
            }
            return decoded;
        }

        /// <summary>
        /// Decompresses gzip data. The gzip stream must be disposed before ms.ToArray so all output
        /// has been copied.
        /// </summary>
        private byte[] Decompress(Stream compressedStream)
        {
            byte[] decoded;
            using (MemoryStream ms = new MemoryStream())
            {
                using (var decompressionStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    decompressionStream.CopyTo(ms);
                }
                ms.Flush();
                decoded = ms.ToArray();
            }
            return decoded;
        }

        /// <summary>
        /// UTF-8 is used in both directions, for request bytes and for decrypted reply text.
        /// </summary>
        private byte[] GetBytes(string content)
        {
            return System.Text.Encoding.UTF8.GetBytes(content);
        }
        private string GetString(byte[] content)
        {
            return System.Text.Encoding.UTF8.GetString(content);
        }

        /// <summary>
        /// Replaces the body of the buffered message with the given XML text and keeps its version
        /// and headers. The caller's buffer is closed and the ref parameter then points to a new
        /// buffer.
        /// </summary>
        private void ReplaceMessageBody(ref MessageBuffer buffer, String strNewBodyContent)
        {
            // Get a copy of the message present within buffer.
            Message oldMessage = buffer.CreateMessage();

            // MemoryStream to hold the message body.
            MemoryStream oldMemoryStream = new MemoryStream();

            Encoding oEncoding = System.Text.Encoding.UTF8;
            XmlDictionaryWriter writer = XmlDictionaryWriter.CreateDictionaryWriter(XmlWriter.Create(oldMemoryStream));

            oldMessage.WriteBodyContents(writer);

            // Flush the contents to the MemoryStream...
            writer.Flush();

            // MemoryStream to hold the new message body
            XmlReader newMessageBody = XmlReader.Create(new MemoryStream(oEncoding.GetBytes(strNewBodyContent)));

            // Re-create the Message object by passing the modified body.
            {
                var tempOldMessage = oldMessage;

                // The action argument is null, but copying the old headers below brings back the
                // Action header and all others.
                oldMessage = Message.CreateMessage(oldMessage.Version, null, newMessageBody);

                // Copy all the old headers...
                oldMessage.Headers.CopyHeadersFrom(tempOldMessage);
            }

            // Closing the old buffer means the caller must use only the reassigned one from here
            // on.
            buffer.Close();

            // Create a new buffer from the modified message...
            buffer = oldMessage.CreateBufferedCopy(Int32.MaxValue);
        }

        /// <summary>
        /// Adds a header by building a new message from a copy's body and headers; the buffer is
        /// then swapped, just as in ReplaceMessageBody.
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
        /// Returns the XML with every loginID, password and newPassword element removed, for
        /// logging. Empty input gives an empty string, and text that fails to parse is returned
        /// unchanged.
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

                    // GetElementsByTagName returns a live list, so removal runs from the end to
                    // keep indexes valid. For example, with 2 nodes it removes [1] and then [0].
                    for (var idx = loginIDNodes.Count; idx > 0; idx--)
                    { 
                        loginIDNodes[idx - 1].ParentNode.RemoveChild(loginIDNodes[idx-1]);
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

        #region Configuration properties
        /// <summary>
        /// Virtual so a subclass can redirect the sent and received logs to other files.
        /// </summary>
        public virtual string MessageInspectorSentLogName
        {
            get
            {
                return "WebService_Sent_Data_Log.log";
            }
        }

        public virtual string MessageInspectorRecievedLogName
        {
            get
            {
                return "WebService_Received_Data_Log.log";
            }
        }


        /// <summary>
        /// Target of the per-request action log written in BeforeSendRequest.
        /// </summary>
        private readonly string LogFileNAme = "HeartBeatLog.log";

        #endregion Configuration properties
    }
}
