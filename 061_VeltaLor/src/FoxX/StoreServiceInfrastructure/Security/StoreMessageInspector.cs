/*
 * A client-side WCF inspector that is also its own configuration behavior extension, and that
 * transforms store service message bodies in both directions. On send, the body's inner text is
 * handled in one of two ways. If it holds the key placeholder, a new AES key is put in its place
 * and the text is RSA-encrypted in chunks with the server certificate. Otherwise, once
 * certificate, key, IV and session are all known, the text is AES-encrypted. A SessionID header
 * and an X-Forwarded-For HTTP header are then added. On receive, the PlainText and Compressed
 * headers decide whether the body is base64-decoded, AES-decrypted and gunzipped. The certificate,
 * key, IV and session are static state behind one lock, which both inspection methods hold for
 * their whole run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Xml;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Logging;
using Category = Microsoft.Practices.Prism.Logging.Category;
using Priority = Microsoft.Practices.Prism.Logging.Priority;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Security
{
    /// <summary>
    /// Callback type for the static ResetTimer hook, which is invoked with no arguments at the
    /// start of every outgoing request.
    /// </summary>
    public delegate void ResetTimer();

    /// <summary>
    /// One object serves as configuration element, endpoint behavior and message inspector, because
    /// CreateBehavior returns this instance; its cached Aes belongs to that object, while keys and
    /// session are static and shared.
    /// </summary>
    public class StoreMessageInspector : BehaviorExtensionElement, IEndpointBehavior, IClientMessageInspector
    {

        #region consts

        private const string LogFileNAme = "StoreHeartBeatLog.log";
        private const string StoreExceptionLog = "StoreMessageInspector_Exceptions.log";
        private const string StoreWebServiceRecievedDataLog = "StoreWebService_Received_Data_Log.log";
        private const string StoreWebServiceSentDataLog = "StoreWebService_Sent_Data_Log.log";
        private const string StoreMessageInspectorLog = "StoreMessageInspector.log";
        
        /// <summary>
        /// Reply header names are looked up with an empty namespace, and their inner XML is parsed
        /// as a Boolean.
        /// </summary>
        private const string PlainTextHeader = "PlainText";
        private const string CompressedHeader = "Compressed";
        private const string DecompressionError = "Message Decompression Error:";
        private const string SessionIdKey = "SessionID";

        /// <summary>
        /// Element names that AdjustLogMessage strips from traced bodies before they are written to
        /// a log.
        /// </summary>
        private const string LoginKey = "loginID";
        private const string NewPasswordKey = "newPassword";
        private const string PasswordKey = "password";

        private const string IsCompressedKey = "isCompressed";
        private const string IsPlainKey = "isPlain";
        private const string SymmetricKeyString = "SymmetricKey";
        private const string EncryptedMessageContent = "Encrypted Message Content";
        private const string DecryptedMessageContent = "Decrypted Message Content";
        private const string Exceptionkey = "Exception";
        private const string ErrorKey = "Error";

        private const string BeforeSendRequestHeader = "BeforeSendRequest";
        private const string AfterRecievedReplyHeader = "AfterReceiveReply";
        
        private const string MessageInspectorAction = "MessageInspector Action";
        private const string MessageInspectoreError = "Error in Store Message Inspector while Secure the log message.";

        /// <summary>
        /// The largest number of UTF-8 bytes that any one plaintext piece may have when it is
        /// passed to RSA encryption in BeforeSendRequest.
        /// </summary>
        private const int RsaChunckSize = 117;

        /// <summary>
        /// A request body containing this text triggers key exchange: BeforeSendRequest generates a
        /// new AES key, replaces the text with it in base64, and RSA-encrypts that request.
        /// </summary>
        public static readonly string AesKeyToken = "###AES-Symmetric-Key###";

        #endregion

        #region Props

        /// <summary>
        /// This static state is shared by every inspector instance. The class's own methods read
        /// these fields directly, but only inside lock(LockObj); other code goes through the
        /// locking properties.
        /// </summary>
        private static byte[] _serverCertBlob;

        public static ResetTimer ResetTimer;
        private static byte[] _symmetricKey;
        private static byte[] _symmetricIv;

        /// <summary>
        /// The cached AES instance for this object. CreateNewAes sets it and GetUnifiedAes reuses
        /// it.
        /// </summary>
        private Aes _aes;

        /// <summary>
        /// Guards the static state and serialises BeforeSendRequest and AfterReceiveReply. Monitor
        /// locks are re-entrant, so reading SessionId inside those methods does not block.
        /// </summary>
        static readonly object LockObj = new object();
        private static string _sessionId = string.Empty;

        /// <summary>
        /// While this is null, replies count as plain and requests are neither RSA- nor
        /// AES-encrypted.
        /// </summary>
        public static byte[] ServerCertBlob
        {
            get 
            {
                lock (LockObj)
                {
                    return _serverCertBlob;
                }
            }
            set 
            {
                lock (LockObj)
                {
                    _serverCertBlob = value;
                }
            }
        }

        /// <summary>
        /// When non-empty, this value is sent as the SessionID header on each request whose body
        /// was transformed; AES request encryption also needs it to be non-empty.
        /// </summary>
        public static string SessionId
        {
            get 
            {
                lock (LockObj)
                {
                    return _sessionId;
                }
            }
            set 
            {
                lock (LockObj)
                {
                    _sessionId = value;
                }
            }
        }

        /// <summary>
        /// EnsureSymmetricKey replaces this whenever a request carries AesKeyToken. The getter
        /// returns the field's own array, so callers share it with the inspector.
        /// </summary>
        public static byte[] SymmetricKey
        {
            get
            {
                lock (LockObj)
                {
                    return _symmetricKey;
                }
            }
            set
            {
                lock (LockObj)
                {
                    _symmetricKey = value;
                }
            }
        }

        public static byte[] SymmetricIv
        {
            get
            {
                lock (LockObj)
                {
                    return _symmetricIv;
                }
            }
            set
            {
                lock (LockObj)
                {
                    _symmetricIv = value;
                }
            }
        }

        #endregion

        #region BehaviorExtensionElement methods

        /// <summary>
        /// Lets WCF configuration create this type as an endpoint behavior. CreateBehavior hands
        /// back the element itself rather than a new object.
        /// </summary>
        public override Type BehaviorType
        {
            get
            {
                return typeof(StoreMessageInspector);
            }
        }

        protected override object CreateBehavior()
        {
            return this;
        }
        #endregion

        #region IEndpointBehavior methods

        /// <summary>
        /// No binding parameters or endpoint validation are needed, so this method and Validate are
        /// left empty.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// On the client, this object is registered as the endpoint's message inspector, and a new
        /// StoreParameterInspector is added to each operation. First arguments therefore go through
        /// ConnectorsHandlings before serialisation, and bodies are transformed here afterwards.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
            foreach (ClientOperation operation in clientRuntime.Operations)
            {
                operation.ParameterInspectors.Add(new StoreParameterInspector());
            }
        }

        /// <summary>
        /// On the service side only parameter inspectors are attached; no message inspector is
        /// added, so dispatched messages are neither decrypted nor encrypted by this class.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
            {
                operation.ParameterInspectors.Add(new StoreParameterInspector());
            }
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        #endregion

        #region IClientMessageInspector methods

        /// <summary>
        /// The reply is buffered so it can be read several times, because each CreateMessage call
        /// yields a fresh readable copy. Headers and body are each read from their own copy for
        /// that reason.
        /// </summary>
        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
            bool isCompressed = false;

            lock (LockObj)
            {
                MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
                byte[] content = null;

                int plainTextHeaderIndex = buffer.CreateMessage().Headers.FindHeader(PlainTextHeader, string.Empty);
                bool isPlain;
                // The reply counts as plain when no server certificate is known, when the
                // PlainText header is missing, or when that header parses to true. A header whose
                // text is not a Boolean counts as not plain, because the failed TryParse makes the
                // last term false.
                isPlain = _serverCertBlob == null || plainTextHeaderIndex < 0 || (Boolean.TryParse(buffer.CreateMessage().Headers.GetReaderAtHeader(plainTextHeaderIndex).ReadInnerXml(), out isPlain) && isPlain);

                int compressedHeaderIndex = buffer.CreateMessage().Headers.FindHeader(CompressedHeader, string.Empty);
                // The reply counts as compressed only when the header is present and parses to
                // true; a missing or unparsable header means uncompressed.
                isCompressed = (compressedHeaderIndex > -1 && Boolean.TryParse(buffer.CreateMessage().Headers.GetReaderAtHeader(compressedHeaderIndex).ReadInnerXml(), out isCompressed) && isCompressed);

                // A reply that is neither compressed nor encrypted is left exactly as received,
                // with no base64 decoding.
                if (isCompressed || !isPlain)
                {
                    string bodyContent;

                    using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
                    {
                        bodyContent = reader.ReadOuterXml();
                    }

                    if (!string.IsNullOrEmpty(bodyContent))
                    {
                        string header = string.Empty;
                        string footer = string.Empty;
                        // The body element is split into start tag, inner text and end tag. For
                        // <r>QUJD</r>, startIndex is 2 and endIndex is 7, so header is <r>, footer
                        // is </r>, and the inner text is the 4 characters QUJD, which are then
                        // base64-decoded. If either bracket is missing, content stays null and the
                        // body is left unchanged.
                        int startIndex = bodyContent.IndexOf(">");
                        int endIndex = bodyContent.LastIndexOf("<");
                        if (startIndex >= 0 && endIndex >= 0)
                        {
                            header = bodyContent.Substring(0, startIndex + 1);
                            footer = bodyContent.Substring(endIndex);
                            bodyContent = bodyContent.Substring(startIndex + 1, endIndex - startIndex - 1);
                            content = Convert.FromBase64String(bodyContent);
                        }

                        if (content != null && content.Length > 0)
                        {
                            byte[] decryptedContent = null;
                            // Steps are undone in this order: AES-decrypt; if the reply is also
                            // compressed, treat the result as UTF-8 base64 text and decode it
                            // again; then gunzip. A plain but compressed reply skips straight to
                            // the gunzip.
                            if (!isPlain)
                            {
                                try
                                {

                                    // Disposing the decrypting CryptoStream flushes the final
                                    // block and strips PKCS7 padding before the output is read. A
                                    // mismatched key or damaged ciphertext normally surfaces here
                                    // as a padding error.
                                    using (MemoryStream outputStream = new MemoryStream())
                                    {
                                        using (CryptoStream cryptStream = new CryptoStream(outputStream, GetUnifiedAes().CreateDecryptor(_symmetricKey, _symmetricIv), CryptoStreamMode.Write))
                                        {
                                            cryptStream.Write(content, 0, content.Length);
                                        }
                                        decryptedContent = outputStream.ToArray();
                                    }
                                }
                                catch (Exception e1)
                                {
                                    InfrastructureFacade.Instance.Logger.Log(DecompressionError + "\nSessionID = " + _sessionId + "\nisCompressed= " +
                                                                             isCompressed + ",isPlain = " + isPlain + "\nSymmetricKey = " +
                                                                             (_symmetricKey != null ? "[set]" : string.Empty) +
                                                                             "\nEncrypted Message Content= " +
                                                                             bodyContent + "\nException:\n" + e1,
                                        Category.Exception, Priority.High,
                                        StoreExceptionLog);
                                    // Each decoding stage logs the session, the flags and the
                                    // encrypted text to the exception log, then rethrows. The call
                                    // therefore fails instead of returning a half-decoded reply.
                                    throw;
                                }

                                try
                                {
                                    if (isCompressed)
                                    {
                                        decryptedContent = Convert.FromBase64String(GetString(decryptedContent));
                                    }
                                }
                                catch (Exception e2)
                                {
                                    InfrastructureFacade.Instance.Logger.Log(DecompressionError + " :\nSessionID = " + _sessionId + "\nisCompressed = " + isCompressed + ", isPlain = " + isPlain +
                                        "\nSymmetricKey = " + (_symmetricKey != null ? "[set]" : string.Empty) + "\nEncrypted Message Content = " + bodyContent + "\nDecrypted Message Content = " + GetString(decryptedContent) + "\nException:\n" + e2, Category.Exception, Priority.High,
                                        StoreExceptionLog);
                                    throw;
                                }
                            }
                            else
                            {
                                decryptedContent = content;
                            }

                            try
                            {
                                if (isCompressed)
                                {
                                    decryptedContent = Decompress(decryptedContent);
                                }
                            }
                            catch (Exception e3)
                            {
                                InfrastructureFacade.Instance.Logger.Log(DecompressionError + " :\nSessionID = " + _sessionId + "\nisCompressed = " + isCompressed + ", isPlain = " + isPlain +
                                    "\n SymmetricKey = " + (_symmetricKey != null ? "[set]" : string.Empty) + "\nEncrypted Message Content = " + bodyContent + "\nDecrypted Message Content = " + GetString(decryptedContent) + "\nException:\n" + e3, Category.Exception, Priority.High, StoreExceptionLog);
                                throw;
                            }

                            // The decoded text is put back between the original start and end
                            // tags; the result must be well-formed XML for the rebuilt message to
                            // be read.
                            ReplaceMessageBody(ref buffer, header + GetString(decryptedContent) + footer);

                        }
                    }
                }

                // With tracing on, the final body is logged after AdjustLogMessage has removed
                // login and password elements.
                if (Constants.TracingMode)
                {
                    string textLogMessage = AdjustLogMessage(buffer.CreateMessage().GetReaderAtBodyContents().ReadOuterXml());

                    InfrastructureFacade.Instance.Logger.Log(textLogMessage,
                        Category.Info, Priority.Medium,
                        StoreWebServiceRecievedDataLog);
                }

                // The caller's reply becomes a fresh copy of the possibly rebuilt buffer, and only
                // then is the buffer closed.
                reply = buffer.CreateMessage();
                buffer.Close();

                // This debug entry is written only when both a key and a session exist; it records
                // the session but not the key.
                if (_symmetricKey != null && !string.IsNullOrEmpty(_sessionId))
                {
                    InfrastructureFacade.Instance.Logger.Log("AfterReceiveReply :\nSessionID = " + _sessionId + "\nSymmetricKey = [set]",
                            Category.Debug, Priority.Medium,
                            StoreMessageInspectorLog);
                }
            }
        }

        /// <summary>
        /// Runs entirely under the shared lock, in this order: reset the timer, log the action,
        /// transform the body, add the SessionID header, set the HTTP headers. It returns null, so
        /// AfterReceiveReply gets no correlation state.
        /// </summary>
        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel)
        {
            string textLogMessage;
            string encryptedContent = null;

            lock (LockObj)
            {
                // The timer hook runs on every send, including requests whose body is empty and is
                // left untouched.
                if (ResetTimer != null)
                {
                    ResetTimer();
                }

                // The action is logged to the heartbeat log before any body processing.
                if (request != null && request.Headers != null)
                {
                    InfrastructureFacade.Instance.Logger.Log("MessageInspector Action: " + request.Headers.Action + " , SessionID : " + SessionId,
                            Category.Debug, Priority.High,
                            LogFileNAme);
                }

                

                // For a null request, everything after the log is skipped and the request stays
                // null.
                if (request != null)
                {
                    MessageBuffer buffer = request.CreateBufferedCopy(int.MaxValue);
                    byte[] content = null;
                    string bodyContent;

                    using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
                    {
                        bodyContent = reader.ReadOuterXml();
                    }

                    // Tracing logs the outgoing body before encryption, with credential elements
                    // removed.
                    if (!string.IsNullOrEmpty(bodyContent))
                    {
                        if (Constants.TracingMode)
                        {
                            textLogMessage = AdjustLogMessage(bodyContent);
                            InfrastructureFacade.Instance.Logger.Log(textLogMessage,
                                   Category.Info, Priority.Medium,
                                   StoreWebServiceSentDataLog);
                        }

                        string header = string.Empty;
                        string footer = string.Empty;
                        // The body is split the same way as in AfterReceiveReply. Here the inner
                        // text, including any child elements, is UTF-8 encoded as one string.
                        int startIndex = bodyContent.IndexOf(">");
                        int endIndex = bodyContent.LastIndexOf("<");
                        if (startIndex >= 0 && endIndex >= 0)
                        {
                            header = bodyContent.Substring(0, startIndex + 1);
                            footer = bodyContent.Substring(endIndex);
                            bodyContent = bodyContent.Substring(startIndex+1, endIndex - startIndex - 1);
                            content = GetBytes(bodyContent);
                        }

                        if (content != null)
                        {
                            // In key exchange, EnsureSymmetricKey creates a new key and IV, the
                            // token is replaced with the 16-byte key as 24 base64 characters, and
                            // the whole inner text is RSA-encrypted with the server certificate's
                            // public key. Only the key is put into the text; the IV is not.
                            if (bodyContent.Contains(AesKeyToken))
                            {
                                EnsureSymmetricKey();
                                bodyContent = bodyContent.Replace(AesKeyToken, Convert.ToBase64String(_symmetricKey));
                                if (_serverCertBlob != null)
                                {
                                    X509Certificate2 serverCert = new X509Certificate2(_serverCertBlob);
                                    var csp = new RSACryptoServiceProvider();
                                    csp.FromXmlString(serverCert.PublicKey.Key.ToXmlString(false));
                                    encryptedContent = string.Empty;
                                    // The text is cut into pieces of at most RsaChunckSize UTF-8
                                    // bytes: 300 ASCII characters give pieces of 117, 117 and 66
                                    // characters, and multibyte characters shrink a piece until
                                    // its bytes fit. A piece other than the last never ends on a
                                    // high surrogate, so surrogate pairs stay together. Each piece
                                    // is encrypted with PKCS#1 v1.5 padding, base64-encoded and
                                    // followed by the @%%@ separator.
                                    for (int i = 0; i < bodyContent.Length; )
                                    {
                                        int chunkLength = Math.Min(RsaChunckSize, bodyContent.Length - i);
                                        while (Encoding.UTF8.GetByteCount(bodyContent.Substring(i, chunkLength)) > RsaChunckSize)
                                        {
                                            chunkLength--;
                                        }
                                        if (i + chunkLength < bodyContent.Length && char.IsHighSurrogate(bodyContent[i + chunkLength - 1]))
                                        {
                                            chunkLength--;
                                        }
                                        encryptedContent = encryptedContent + Convert.ToBase64String(csp.Encrypt(GetBytes(bodyContent.Substring(i, chunkLength)), false)) +
                                            "@%%@";
                                        i += chunkLength;
                                    }
                                    csp.Clear();
                                }
                            }
                            else if (_serverCertBlob != null && _symmetricKey != null && _symmetricIv != null && !string.IsNullOrEmpty(_sessionId))
                            {
                                // A request without the token is AES-encrypted only when
                                // certificate, key, IV and session id are all set; the UTF-8 inner
                                // text is encrypted and sent as base64.
                                MemoryStream outputStream = new MemoryStream();
                                using (CryptoStream cryptStream = new CryptoStream(outputStream, GetUnifiedAes().CreateEncryptor(_symmetricKey, _symmetricIv), CryptoStreamMode.Write))
                                {
                                    cryptStream.Write(content, 0, content.Length);
                                }

                                encryptedContent = Convert.ToBase64String(outputStream.ToArray());
                            }

                            // If neither branch produced ciphertext, for example before a
                            // certificate is known, the inner text is sent as it stands, including
                            // any token substitution already made.
                            if (string.IsNullOrEmpty(encryptedContent))
                            {
                                encryptedContent = bodyContent;
                            }

                            // The body is rebuilt first and the SessionID header is then added to
                            // that rebuilt buffer. Both helpers close the buffer they are given
                            // and assign a new one through ref.
                            ReplaceMessageBody(ref buffer, header + encryptedContent + footer);
                            
                            if (!string.IsNullOrEmpty(_sessionId))
                            {
                                AddMessageHeader(ref buffer, MessageHeader.CreateHeader(SessionIdKey, string.Empty, _sessionId));
                            }

                            InfrastructureFacade.Instance.Logger.Log("BeforeSendRequest:\nSessionID = " + (!string.IsNullOrEmpty(_sessionId) ? _sessionId : "null") + "\nSymmetricKey = " +
                            (_symmetricKey != null ? "[set]" : "null"),
                            Category.Debug, Priority.Medium,
                            StoreMessageInspectorLog);
                        }
                    }
                    // HTTP headers are set last. ReplaceMessageBody and AddMessageHeader copy SOAP
                    // headers but not message properties, so a property added earlier would be
                    // lost in the rebuild.
                    request = buffer.CreateMessage();
                    HandleRequestHeaders(ref request);
                    buffer.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Makes the outgoing HTTP request carry X-Forwarded-For with the local IP address. A
        /// non-empty existing value is kept, an existing property without the header gets it, and a
        /// missing property is created. Any exception is logged and swallowed, so the request is
        /// still sent.
        /// </summary>
        public void HandleRequestHeaders(ref System.ServiceModel.Channels.Message request)
        {
            try
            {
                object httpRequestMessageObject;
                if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out httpRequestMessageObject))
                {
                    var httpReqProp = httpRequestMessageObject as HttpRequestMessageProperty;
                    if (httpReqProp != null && string.IsNullOrEmpty(httpReqProp.Headers["X-Forwarded-For"]))
                        httpReqProp.Headers["X-Forwarded-For"] = InfrastructureFacade.Instance.LocalIpAddress;
                }
                else
                {
                    var httpReqProp = new HttpRequestMessageProperty();
                    httpReqProp.Headers.Add("X-Forwarded-For", InfrastructureFacade.Instance.LocalIpAddress);
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpReqProp);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("HandleRequestHeaders Error:\nSessionID = " + SessionId + "\nSymmetricKey = " + (_symmetricKey != null ? "[set]" : "") + "\nException:\n" + ex,
                    Category.Exception, Priority.High,
                    "MessageInspector_Exceptions.log");
            }
        }
        #endregion

        #region Encryption/Decryption methods

        /// <summary>
        /// Always replaces the key and IV with new random values from a new Aes instance, which
        /// also becomes the cached one. With the 128-bit size set by CreateNewAes, the key is 16
        /// bytes; reading IV on the fresh instance gives a generated IV.
        /// </summary>
        private void EnsureSymmetricKey()
        {
            Aes aes = CreateNewAes();
            aes.GenerateKey();

            _symmetricKey = aes.Key;
            _symmetricIv = aes.IV;
        }

        /// <summary>
        /// Only the mode and padding of this instance matter, because callers pass the static key
        /// and IV explicitly to CreateEncryptor and CreateDecryptor.
        /// </summary>
        private Aes GetUnifiedAes()
        {
            if (_aes != null)
            {
                return _aes;
            }
            return CreateNewAes();
        }

        /// <summary>
        /// Creates and caches an AES instance using PKCS7 padding and ECB mode, with a 128-bit key
        /// size whenever that size is valid.
        /// </summary>
        private Aes CreateNewAes()
        {
            _aes = new AesManaged
            {
                Padding = PaddingMode.PKCS7,
                Mode = CipherMode.ECB
            };

            if (_aes.ValidKeySize(128))
            {
                _aes.KeySize = 128;
            }

            return _aes;
        }


        /// <summary>
        /// Gunzips the whole input into a new array. Input that is not valid gzip throws, and
        /// AfterReceiveReply logs and rethrows that exception.
        /// </summary>
        private byte[] Decompress(byte[] compressed)
        {
            byte[] decompressed;
            using (MemoryStream stream = new MemoryStream(compressed))
            {
                decompressed = Decompress(stream);
            }

            return decompressed;
        }
        private byte[] Decompress(Stream compressedStream)
        {
            byte[] decompressed;
            using (MemoryStream stream = new MemoryStream())
            {
                using (GZipStream decompressionStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    decompressionStream.CopyTo(stream);
                }
                stream.Flush();
                decompressed = stream.ToArray();
            }

            return decompressed; ;
        }


        /// <summary>
        /// All text-to-byte conversions in this class use UTF-8, so GetBytes and GetString
        /// round-trip each other.
        /// </summary>
        private byte[] GetBytes(string content)
        {
            return Encoding.UTF8.GetBytes(content);
        }

        private string GetString(byte[] content)
        {
            return Encoding.UTF8.GetString(content);
        }

        #endregion

        #region utilities

        /// <summary>
        /// Builds a new message whose body is read from the given string, copies the old message's
        /// SOAP headers, and swaps it in as a new buffer after closing the old one. The string must
        /// be a single well-formed XML element, or reading the body later fails. Message properties
        /// are not carried over.
        /// </summary>
        private void ReplaceMessageBody(ref MessageBuffer buffer, string strNewBodyContent)
        {
            System.ServiceModel.Channels.Message oldMessage = buffer.CreateMessage();

            MemoryStream tempStream = new MemoryStream();
            Encoding encoding = Encoding.UTF8;
            XmlDictionaryWriter writer =
                           XmlDictionaryWriter.CreateDictionaryWriter(XmlWriter.Create(tempStream));
            oldMessage.WriteBodyContents(writer);

            writer.Flush();

            XmlReader reader = XmlReader.Create(new MemoryStream(encoding.GetBytes(strNewBodyContent)));

            System.ServiceModel.Channels.Message tempMessage = oldMessage;

            oldMessage = System.ServiceModel.Channels.Message.CreateMessage(tempMessage.Version, null, reader);

            oldMessage.Headers.CopyHeadersFrom(tempMessage);

            buffer.Close();
            buffer = oldMessage.CreateBufferedCopy(int.MaxValue);
        }

        /// <summary>
        /// Adds the header to one copy of the message, then builds a new message from that copy's
        /// body reader and headers and re-buffers it, closing the old buffer.
        /// </summary>
        private void AddMessageHeader(ref MessageBuffer buffer, MessageHeader newHeaderItem)
        {
            System.ServiceModel.Channels.Message oldMessage = buffer.CreateMessage();

            oldMessage.Headers.Add(newHeaderItem);

            System.ServiceModel.Channels.Message tempMessage = oldMessage;

            oldMessage = System.ServiceModel.Channels.Message.CreateMessage(tempMessage.Version, null, oldMessage.GetReaderAtBodyContents());

            oldMessage.Headers.CopyHeadersFrom(tempMessage);

            buffer.Close();
            buffer = oldMessage.CreateBufferedCopy(int.MaxValue);
        }

        /// <summary>
        /// Returns the XML with every loginID, password and newPassword element removed, matched by
        /// tag name at any depth. Empty input returns an empty string, and text that fails to parse
        /// is returned unchanged.
        /// </summary>
        private string AdjustLogMessage(string readOuterXml)
        {
            try
            {
                if (!string.IsNullOrEmpty(readOuterXml))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(readOuterXml);

                    XmlNodeList loginNode = doc.GetElementsByTagName(LoginKey);
                    // GetElementsByTagName returns a live list that shrinks as nodes are removed,
                    // so each loop walks from the end: with 2 matches it removes index 1 and then
                    // index 0.
                    for (int i = loginNode.Count; i > 0; i--)
                    {
                        loginNode[i - 1].ParentNode.RemoveChild(loginNode[i - 1]);
                    }

                    XmlNodeList passwordNode = doc.GetElementsByTagName(PasswordKey);
                    for (int i = passwordNode.Count; i > 0; i--)
                    {
                        passwordNode[i - 1].ParentNode.RemoveChild(passwordNode[i - 1]);
                    }

                    XmlNodeList newPasswordNode = doc.GetElementsByTagName(NewPasswordKey);
                    for (int i = newPasswordNode.Count; i > 0; i--)
                    {
                        newPasswordNode[i - 1].ParentNode.RemoveChild(newPasswordNode[i - 1]);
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
        #endregion
    }
}
