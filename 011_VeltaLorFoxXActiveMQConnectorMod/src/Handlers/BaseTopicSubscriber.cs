/*
 * Subscribes to an ActiveMQ topic, optionally narrowed by a MESSAGE_TYPE selector, once the user's
 * function rights allow it. Before subscribing, it asks the server for a service catalog over a
 * request-response queue. That catalog's field order is merged with the locally configured message
 * definition into MappingDictionary, which records each field's position in the '*'-delimited
 * text, and IsAvailable then decides from that mapping whether to subscribe. Incoming text
 * messages are decrypted when flagged and then logged. TransformeObject turns a message text into
 * a model object by reflection, using those positions. Connect needs a started connection, and the
 * catalog lookup happens before the consumer is created.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Apache.NMS;
using Apache.NMS.ActiveMQ.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.ActiveMQConnectorModule.Configuration;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.LogInInfrastructure.Services;
using static System.String;
using Message = VeltaLor.FoxX.ActiveMQConnectorModule.Configuration.Message;

namespace VeltaLor.FoxX.ActiveMQConnectorModule.Handlers
{
    public class BaseTopicSubscriber
    {
         #region Members

        protected ActiveMQTopic Topic;
        protected IMessageConsumer Consumer;

        protected string MessageType { get; set; }
        protected string MessageSelector { get; set; }

        /// <summary>
        /// The configured message type name; GetIndexedMessage uses it to find the local Message
        /// definition, and the manager derives the feed-side MessageType from it.
        /// </summary>
        protected string FoxMessagMessageType;

        protected ActiveMqManager ActiveMqManager;
        protected IConnection ActiveMqConnection;

        protected ISession ActiveMqSession;
        /// <summary>
        /// A boolean message property marking the body as Base64 ciphertext; catalog requests set
        /// it to false.
        /// </summary>
        protected const string EncryptedPropertyKey = "ENCRYPTED";

        internal const string DataBaseTopicName = "DBFeed";
        protected const string MessageTypePropertyKey = "MESSAGE_TYPE";

        /// <summary>
        /// When null, Connect skips the rights check; otherwise the user must hold at least one of
        /// these codes.
        /// </summary>
        protected string[] FunctionCodes { get; set; }

       

        /// <summary>
        /// Filled only when GetAndInitializeCatalog runs with keepPricingCatalog true; keyed by
        /// topic name, with the latest catalog replacing an earlier one.
        /// </summary>
        protected Dictionary<string, serviceCatalogBean> DssCatalogs { get; set; }
        protected const string FeedErrosLogFile = "Feed_Errors.log";


        /// <summary>
        /// Separator of the feed text; a field's index in the split array is its
        /// MessageField.FeedIndex.
        /// </summary>
        private const char FieldSplitter = '*';

     

        /// <summary>
        /// Created on the first decryption and reused for every later message, so the key and IV
        /// read from the manager at that moment stay in effect for this instance.
        /// </summary>
        private ICryptoTransform _decryptor;

        #endregion Members

        /// <summary>
        /// Maps topic name to feed message type to a Message definition with indexed fields; it is
        /// null until the first catalog merge succeeds, and IsAvailable reads it.
        /// </summary>
        internal Dictionary<string, Dictionary<string, Message>> MappingDictionary;
        private readonly ILogInStateManagerService _authorizationService;

        /// <summary>
        /// Leaves every field unset, including the topic, manager and authorization service.
        /// </summary>
        public BaseTopicSubscriber()
        {

        }

         public BaseTopicSubscriber(string topicName, string foxMessagMessageType , ActiveMqManager mananger)
         {
             FoxMessagMessageType = foxMessagMessageType;
             ActiveMqManager = mananger;

             Topic = new ActiveMQTopic(topicName);
             _authorizationService = InfrastructureFacade.Instance.Container.Resolve<ILogInStateManagerService>();
             // With a null or empty type, MessageType and MessageSelector stay null, so Connect
             // subscribes to every message on the topic and IsAvailable checks only the topic key.
             if (!IsNullOrEmpty(foxMessagMessageType))

             {
                 //Parameterise message type only if it is specified;
                 MessageType = ActiveMqManager.GetFeedMessageType(foxMessagMessageType);
                 // If the manager maps the type to QUOTE, the selector becomes
                 // MESSAGE_TYPE='QUOTE', and the broker delivers only matching messages.
                 MessageSelector = "MESSAGE_TYPE='" + MessageType + "'";
             }

         }


         #region Methods
        public virtual void Connect(IConnection connection, string dssId = null, bool neglectCatalogCheck = false)
        {
            // Passes if no function codes are configured or the user holds any one of them;
            // otherwise the else branch logs the missing codes and nothing is subscribed.
            if (FunctionCodes==null || FunctionCodes.Where(function => _authorizationService.HasFunction(function)).Count()>0 ) 
            {
       
                ActiveMqConnection = connection;

                // If the connection is not started, the method returns without subscribing; only
                // the connection reference is kept.
                if (ActiveMqConnection.IsStarted)
                {
                    if (!neglectCatalogCheck)
                    {
                        // GetCatalog throws InvalidOperationException when no reply arrives in
                        // time, and nothing up to this point catches it, so it reaches Connect's
                        // caller.
                        GetAndInitializeCatalog(connection,new SourceInfo{TopicName=Topic.TopicName, FeedGroupId = dssId});
                    }



                    // Subscription is skipped when the merged mapping lacks this topic or message
                    // type; neglectCatalogCheck bypasses both the lookup and this test.
                    if (!neglectCatalogCheck && !IsAvailable(Topic.TopicName, MessageType))
                    {
                        return;
                    }
                    // Closes the session from an earlier Connect, together with its consumer,
                    // before a new one is opened.
                    ActiveMqSession?.Close();
                    ActiveMqSession = ActiveMqConnection.CreateSession();
                    try
                    {
                        Consumer = MessageSelector != null
                            ? ActiveMqSession.CreateConsumer(Topic, MessageSelector)
                            : ActiveMqSession.CreateConsumer(Topic);
                        // HandleMessage is virtual, so overrides in subclasses receive the
                        // delivered messages.
                        Consumer.Listener += HandleMessage;

                    }
                    catch (Exception e)
                    {
                        // A failure while creating the consumer is logged and the new session
                        // closed; Connect then returns normally.
                        InfrastructureFacade.Instance.Logger.Log(e.Message, Category.Exception, Priority.High);
                        ActiveMqSession.Close();
                    }

                }
            }
            else
            {
                // Lists only the codes the user lacks; for example, with codes A and B and only A
                // granted, it logs B.
                string functions = string.Join(",", FunctionCodes.Where(function => !_authorizationService.HasFunction(function)));

                InfrastructureFacade.Instance.Logger.Log("MessageType: #" + MessageType + " Failed, User not authorized on function codes :" + functions, Category.Info, Priority.Medium,
                    "TopicSubscribers.log");
            }
        }

         public virtual void Disconnect()
         {
             // Only drops the reference; the session and consumer are left as they are, while
             // IsConnectionActive becomes false.
             ActiveMqConnection = null;
         }

         protected bool IsConnectionActive
         {
             get
             {
                 // True only while a connection is held, the application is not exiting and the
                 // feed server's security context reports a login.
                 return ActiveMqConnection != null && !ActiveMqManager.IsApplicationExiting && ActiveMqManager.FeedServerInfo.SecurityContext.IsLoggedIn;

             }
         }

         /// <summary>
         /// Handle Incoming Message from ActiveMQ Server
         /// </summary>
         /// <param name="message">The ActiveMQ message from Server</param>
         public virtual void HandleMessage(IMessage message)
         {
             // Non-text messages become null here, and LogMessage records them as a null text
             // message.
             var textMessage = message as ActiveMQTextMessage;
             if (textMessage != null)
                 Decrypt(textMessage);


             // Logging runs after decryption, so feed logs show the plain text.
             LogMessage(textMessage, false);
         }


         /// <summary>
         /// Transform Message to the model object of the message using the model configuration data
         /// </summary>
         /// <param name="message">the Model Configuration Data</param>
         /// <param name="textMessage">The message text that contains the model data sent from Server</param>
         protected object TransformeObject(Message message, ActiveMQTextMessage textMessage)
         {

             //Create an object of the model
             object feedObject = Activator.CreateInstance(message.ModelAssembly, message.ModelName).Unwrap();

             //Transforme the dat sent from the server and assign it to the model properites with the correct format
             string[] messageFields = textMessage.Text.Split(FieldSplitter); 
             // Each configured field carries the FeedIndex set by GetIndexedMessage; for text
             // A*12.5*null, index 1 gives 12.5. An index past the split array throws outside the
             // per-field catch and ends the whole transform.
             foreach (var foxField in message.MessgeFields)
             {
                  string value = messageFields[foxField.FeedIndex];
                
                 // Empty values and the literal null in any casing leave the property at its
                 // default.
                 if (!string.IsNullOrEmpty(value) && !"null".Equals(value.ToLower()))
                 {
                     PropertyInfo propertyInfo = feedObject.GetType().GetProperty(foxField.ModelPropertyName);

                     if (propertyInfo == null)
                     {
                         InfrastructureFacade.Instance.Logger.Log("property " + foxField.ModelPropertyName + " was not found in " + feedObject.GetType(), Category.Exception, Priority.High);
                         continue;
                     }

                     string memberType;
                     // For generic types such as Nullable<decimal>, the first type argument picks
                     // the conversion, so nullable properties parse like their underlying type.
                     if (propertyInfo.PropertyType.IsGenericType)
                     {
                         memberType = propertyInfo.PropertyType.GetGenericArguments()[0].Name;
                     }
                     else
                     {
                         memberType = propertyInfo.PropertyType.Name;
                     }

                     // Properties without a setter are skipped without logging.
                     if (propertyInfo.GetSetMethod() != null)
                     {
                         try
                         {

                             // Compares against lower-cased CLR type names; a type not listed here
                             // leaves the property unset and logs nothing.
                             switch (memberType.ToLower())
                             {
                                 case "boolean":
                                     propertyInfo.SetValue(feedObject, bool.Parse(value), null);
                                     break;
                                 case "int":
                                     // Integers are parsed through decimal so values like 12.0 are
                                     // accepted; the cast truncates toward zero, so 7.9 gives 7.
                                     propertyInfo.SetValue(feedObject, (int)decimal.Parse(value, CultureInfo.InvariantCulture), null);
                                     break;
                                 case "int32":
                                     propertyInfo.SetValue(feedObject, (int)decimal.Parse(value, CultureInfo.InvariantCulture), null);
                                     break;
                                 case "int64":
                                     propertyInfo.SetValue(feedObject, (long)decimal.Parse(value, CultureInfo.InvariantCulture), null);
                                     break;
                                 case "string":
                                     propertyInfo.SetValue(feedObject, value, null);
                                     break;
                                 case "double":
                                     propertyInfo.SetValue(feedObject, double.Parse(value, CultureInfo.InvariantCulture), null);
                                     break;
                                 case "decimal":
                                     {
                                         decimal price;
                                         // NumberStyles.Number accepts sign, decimal point and
                                         // thousands separators, so 1,234.50 gives 1234.50; a
                                         // failure is logged instead of thrown.
                                         if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out price))
                                         {
                                             propertyInfo.SetValue(feedObject, price, null);
                                         }
                                         else
                                         {
                                             LogTransformationError(textMessage, foxField, value, propertyInfo);
                                         }
                                     }
                                     break;
                                 case "long":
                                     propertyInfo.SetValue(feedObject, (long)decimal.Parse(value, CultureInfo.InvariantCulture), null);
                                     break;
                                 case "datetime":


                                     ParseDate(textMessage, propertyInfo, foxField, feedObject, value);

                                     break;
                             }
                         }


                         catch (Exception)
                         {
                             // A parse exception is logged for this field only, and the loop
                             // continues with the remaining fields.
                             LogTransformationError(textMessage, foxField, value, propertyInfo);

                         }
                     }
                 }
             }
             return feedObject;
         }

         private void LogTransformationError(ActiveMQTextMessage textMessage, MessageField foxField, string value, PropertyInfo propertyInfo)
         {
             // Writes a debug entry to Feed_Errors.log with the destination, message type, feed
             // and model field names, target type, format and the raw text.
             var logMessage = "Error in message transformation for destination= "
                              + textMessage?.Destination + " , MESSAGE_TYPE " + MessageType +
                              " , error in field transformation " + foxField.FeedPropertyName + " with value " + value +
                              " to " + foxField.ModelPropertyName + " with type " + propertyInfo.PropertyType.Name +
                              " with format " + foxField.Format + ", message =" + textMessage +
                              " message.Text=" + textMessage.Text;

             ActiveMqManager.Logger.Log(logMessage, Category.Debug, Priority.Medium, FeedErrosLogFile);
         }

         private void ParseDate(ActiveMQTextMessage textMessage, PropertyInfo propertyInfo, MessageField foxField, object feedObject, string value)
         {
             // Parses exactly against the field's Format, using current-culture symbols since the
             // provider is null; a value no parse accepts is logged, and the property keeps its
             // value.
             DateTime result;
             //Parse the date with the correct format
             if (!DateTime.TryParseExact(value, foxField.Format, null, DateTimeStyles.None, out result))
             {
                 //Try to parse without specifying the format
                 if (!Debugger.IsAttached || CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(ci => DateTime.TryParse(value, ci, DateTimeStyles.None, out result)) == null)
                 {
                    LogTransformationError(textMessage, foxField, value, propertyInfo);
                    return;
                  }
              }
              propertyInfo.SetValue(feedObject, result, null);
         }


         /// <summary>
         /// Convert the decrypted data to text
         /// </summary>
         protected void Decrypt(ActiveMQTextMessage textMessage)
         {


             // Decrypts only when the body is non-empty and ENCRYPTED is present and true; any
             // other message keeps its text as received.
             if (!IsNullOrEmpty(textMessage.Text) && textMessage.Properties.Contains(EncryptedPropertyKey) &&
                 textMessage.Properties.GetBool(EncryptedPropertyKey))
             {
                 // Received NMS bodies are read-only, so the flag is cleared first to let the Text
                 // setter replace the body in place.
                 textMessage.ReadOnlyBody = false;

                 textMessage.Text = Decrypt(textMessage.Text);

             }


         }


         public string Decrypt(string encryptedString)
         {
             try
             {

                 // Invalid Base64 or a failed decryption goes to the catch, which reports the
                 // error and returns an empty string, so callers never get an exception from here.
                 var encryptedBytes = Convert.FromBase64String(encryptedString);

                 if (_decryptor == null)
                 {
                     _decryptor = GetUnifiedAES().CreateDecryptor(ActiveMqManager.SymmetricKey, ActiveMqManager.SymmetricIv);
                 }

                 var msDecrypt = new MemoryStream();

                 // Disposing the CryptoStream flushes the final block and removes the PKCS7
                 // padding; MemoryStream.ToArray still works after the stream is closed.
                 using (var csDecrypt = new CryptoStream(msDecrypt, _decryptor, CryptoStreamMode.Write))
                 {
                     csDecrypt.Write(encryptedBytes, 0, encryptedBytes.Length);
                 }

                 return Encoding.UTF8.GetString(msDecrypt.ToArray());


             }
             catch (Exception e)
             {
                 InfrastructureFacade.Instance.HandleException(e);
                 var logMessage = "Error in message Decryption for Encrypted message with EncryptedString = " + encryptedString;
                 ActiveMqManager.Logger.Log(logMessage, Category.Debug, Priority.Medium, FeedErrosLogFile);
                 return "";
             }
         }


        /// <summary>
        /// Sets up the AES algorithm for Decrypt; its mode and padding must match the sender's
        /// encryption, and the key and IV are supplied when the decryptor is created.
        /// </summary>
        private static System.Security.Cryptography.Aes GetUnifiedAES()
        {

            var aes = new AesManaged
            {
                Padding = PaddingMode.PKCS7,
                Mode = CipherMode.ECB,

            };

            if (aes.ValidKeySize(128))
                aes.KeySize = 128;

            return aes;
        }

         protected void LogMessage(ActiveMQTextMessage textMessage, bool fullImage = false)
         {

             // The MARKET_ID property labels the feed log lines; it is null when textMessage is
             // null.
             string topicName = textMessage?.Properties["MARKET_ID"]?.ToString();

             try
             {

                 // Delay tracing runs only in tracing mode or under a debugger, and any failure in
                 // it is swallowed so that logging cannot stop message handling.
                 if (Constants.TracingMode || Debugger.IsAttached )
                 {

                     if (textMessage != null)
                     {
                         // Age is the current local time minus NMSTimestamp; for a message sent 12
                         // seconds ago, 12 is above the 10-second limit and a delay entry is
                         // written.
                         double  SecndesNow = (DateTime.Now - textMessage.NMSTimestamp).TotalSeconds;


                         string messageType = textMessage.Properties.GetString(MessageTypePropertyKey);

                         if (SecndesNow > 10)
                         {
                             if (Debugger.IsAttached)
                             {
                                 Console.WriteLine($"[{messageType}] Delay = {SecndesNow}");
                             }


                             if (Constants.TracingMode)
                             {
                                 InfrastructureFacade.Instance.Logger.Log($"[{messageType}] Delay = {SecndesNow}",
                                     Category.Info, Priority.Medium, "FeedDelay.log");
                             }

                         }

                     }

                 }
             }

             catch { }
             if (textMessage != null)
             {
                 // A message carrying MESSAGE_TYPE is logged to a file named after it; for
                 // example, MSTATUS goes to MSTATUS.log.
                 if (textMessage.Properties.Contains(MessageTypePropertyKey))
                 {

                     var logFileName = textMessage.Properties[MessageTypePropertyKey]?.ToString() + ".log";
                     // With feed logging on, every typed message is written; otherwise only
                     // MSTATUS messages are, in tracing mode, and with a time stamp.
                     if (Constants.FeedLogging)
                     {
                         if (!string.IsNullOrEmpty(topicName))
                             ActiveMqManager.Logger.Log("Topic Name= " + topicName + " , " +
                                 (fullImage ? "full Image " : "") + "Text = " + textMessage.Text, Category.Info,
                                    Priority.Low, logFileName);
                         else
                             ActiveMqManager.Logger.Log((fullImage ? "full Image " : "") + "Text = " + textMessage.Text,
                                 Category.Info, Priority.Low, logFileName);
                     }
                     else
                     {
                         if (Constants.TracingMode && logFileName== "MSTATUS.log")
                         {
                             ActiveMqManager.Logger.Log("Topic Name= " + topicName + " , " +
                                                        (fullImage ? "full Image " : "") + "Text = " +
                                                        textMessage.Text + ", Time = " + DateTime.Now.ToString(), Category.Info,Priority.Low, logFileName);
                         }
                     }


                 }
                 else
                 {
                     // Untyped messages go to the default log, with the topic name when one is
                     // set.
                     if (Topic != null)
                         ActiveMqManager.Logger.Log("Message Received from ActiveMQ For Topic Name= " + Topic.TopicName + " , With MessageText = " + textMessage.Text, Category.Info, Priority.Low);
                     else
                         ActiveMqManager.Logger.Log("Message Received from ActiveMQ Without Topic and With  MessageText = " + textMessage.Text, Category.Info, Priority.Low);
                 }
             }
             else
             {
                 ActiveMqManager.Logger.Log("Message Received from ActiveMQ With ActiveMQTextMessage textMessage == Null", Category.Info, Priority.Low);
             }
         }


         #endregion Methods

         #region methods

         /// <summary>
         /// verify that the topic is available in the dss Catalog
         /// </summary>
         /// <param name="topic">Topic Name used in subscription</param>
         /// <param name="messageType">The way the topic identify the type of message</param>
         /// <returns>Returns true if the messages type on the topic are available in the catalog</returns>
         protected bool IsAvailable(string topic, string messageType = "")
         {

             // An empty messageType requires only the topic key; with mapping {T: {Q: m}}, (T, Q)
             // and (T, empty) give true and (T, R) gives false.
             bool isAvailabe = MappingDictionary != null && MappingDictionary.ContainsKey(topic) && (string.IsNullOrEmpty(messageType) || MappingDictionary[topic].ContainsKey(messageType));

             if (!isAvailabe)
             {
                 InfrastructureFacade.Instance.Logger.Log("MessageType: #" + MessageType + " Is not available for topic=" + topic, Category.Exception, Priority.Medium,
                     "TopicSubscribers.log");
             }

             return isAvailabe;
         }


         /// <summary>
         /// By calling the getCatalog method of the server and update the global dictionaries
         /// </summary>
         /// <param name="connection">the connection to the server</param>
         /// <param name="sourceInfo"></param>
         /// <param name="keepPricingCatalog"></param>
         /// <returns>true if the returned Dictionary is not null</returns>
         protected bool GetAndInitializeCatalog(IConnection connection, SourceInfo sourceInfo, bool keepPricingCatalog = false)
         {

             // Null when the connection is not started or the reply holds no catalog; the method
             // then returns false and leaves the mapping unchanged.
             serviceCatalogBean dssCatalog = GetCatalog(connection, sourceInfo);

             if (dssCatalog == null)
             {
                 return false;
             }

             // Holds only this topic, built from FoxMessagMessageType's definition.
             Dictionary<string, Dictionary<string, Message>> newMappingDictionnery = GetMappingDictionnery(dssCatalog, sourceInfo.TopicName);


             UpdateMappingDictionnery(newMappingDictionnery);

             // Caches the raw catalog per topic, replacing an earlier entry for the same topic.
             if (keepPricingCatalog)
             {
                 if (DssCatalogs == null)
                 {
                     DssCatalogs = new Dictionary<string, serviceCatalogBean>();
                 }
                 if (DssCatalogs.ContainsKey(sourceInfo.TopicName))
                     DssCatalogs.Remove(sourceInfo.TopicName);
                 DssCatalogs.Add(sourceInfo.TopicName, dssCatalog);
             }

             return true;
         }

        private void UpdateMappingDictionnery(Dictionary<string, Dictionary<string, Message>> newMappingDictionnery)
        {
            // The first merge adopts the new dictionary itself; later merges add new topics and
            // replace entries by message type, keeping other types under an existing topic.
            if (MappingDictionary == null)
            {
                MappingDictionary = newMappingDictionnery;
            }
            else
            {
                foreach (string topic in newMappingDictionnery.Keys)
                {
                    if (!MappingDictionary.ContainsKey(topic))
                    {
                        MappingDictionary.Add(topic, newMappingDictionnery[topic]);
                    }
                    else
                    {
                        foreach (string messageType in newMappingDictionnery[topic].Keys)
                        {

                            if (MappingDictionary[topic].ContainsKey(messageType))
                            {
                                MappingDictionary[topic].Remove(messageType);
                            }
                            MappingDictionary[topic].Add(messageType, newMappingDictionnery[topic][messageType]);
                        }
                    }
                }
            }
        }

        protected Dictionary<string, Dictionary<string, Message>> GetMappingDictionnery(serviceCatalogBean dssCatalog, string topic)
         {

             Dictionary<string, Dictionary<string, Message>> Dictionnery = new Dictionary<string, Dictionary<string, Message>>();

             Dictionary<string, Message> MessagesDictionary = new Dictionary<string, Message>();

                 //verify that the Catalog contains Message(s) for this topic
                     Message messageFeed = GetIndexedMessage(topic, FoxMessagMessageType, dssCatalog);
                     // The topic is added even with an empty inner dictionary, which makes
                     // IsAvailable true for it when no message type is checked; inner entries are
                     // keyed by feedType.
                     if (messageFeed != null)
                     {
                         MessagesDictionary.Add(messageFeed.feedType, messageFeed);
                    }

             Dictionnery.Add(topic, MessagesDictionary);

             return Dictionnery;
         }


         /// <summary>
         /// send a request to the server to obtain the catalog for the given topic and message
         /// </summary>
         /// <param name="connection">the connection to the server</param>
         /// <param name="sourceInfo">the type of message to retreive the catalog for it</param>
         /// <returns>serviceCatalogBean</returns>
         protected serviceCatalogBean GetCatalog(IConnection connection ,SourceInfo sourceInfo )
         {

             // Requests go to this fixed queue, and each reply comes back on a temporary queue
             // created for that call.
             ActiveMQQueue queue = new ActiveMQQueue("request-response-queue");


             if (connection.IsStarted)
             {
                 ISession session = connection.CreateSession();
                 ITemporaryQueue replyToQueue = null;
                 IMessageConsumer consumer = null;
                 try
                 {
                 replyToQueue = session.CreateTemporaryQueue();

                 IMessageProducer producer = session.CreateProducer(queue);
                 consumer = session.CreateConsumer(replyToQueue);

                 //creation of the request for service catalog
                 ITextMessage requestMessage = session.CreateTextMessage();
                 // These properties mark the request as a service-catalog query for this topic and
                 // message type, sent unencrypted.
                 requestMessage.Properties.SetString("REQUEST_TYPE", "SC");
                 requestMessage.Properties.SetBool(EncryptedPropertyKey, false);
                 requestMessage.Properties.SetString("TOPIC_NAME", sourceInfo.TopicName);
                 requestMessage.Properties.SetString("SC_QUERY_TYPE", "MESSAGE_SC_REQUEST");
                 requestMessage.Properties.SetString(MessageTypePropertyKey, MessageType);

                 requestMessage.NMSReplyTo = replyToQueue;
                 // The correlation id comes from the manager's counter.
                 requestMessage.NMSCorrelationID = ActiveMqManager.CorrelationIdCounter;


                 // The manager attaches the message group for the FeedGroupId.
                 AddMessageGroup(requestMessage, sourceInfo);

                 producer.Send(requestMessage);

                 // Blocks for up to CatalogTimeOutSpan, where null means no reply; a reply that is
                 // not a text message makes the cast throw.
                 var catalogText = (ActiveMQTextMessage)consumer.Receive(ActiveMqManager.CatalogTimeOutSpan);

                 if (catalogText == null)
                 {
                     ActiveMqManager.Logger.Log("For Topic  " + sourceInfo.TopicName + ": " + sourceInfo.LogicalSourceId + " and Message "
                                         + MessageType + " From: " + ActiveMqManager.FeedServerInfo.Url + " The Catalog cannot be null. In order to proceed with Fox the catalog must have a value. the request sent is: " + requestMessage, Category.Debug, Priority.Low, "PRICING_SERVER_CATALOG.LOG");
                     // Propagates to the caller after the finally block has released the session
                     // resources.
                     throw new InvalidOperationException("The Catalog cannot be null. In order to proceed with Fox the catalog must have a value.");
                 }
                 ActiveMqManager.Logger.Log(" Catalog returned For Topic " + sourceInfo.TopicName + ": " + sourceInfo.LogicalSourceId + " and Message "
                                     + MessageType + " From: " + ActiveMqManager.FeedServerInfo.Url + " With request : " + requestMessage + " \n " + catalogText.Text, Category.Debug, Priority.Low, "PRICING_SERVER_CATALOG.LOG");

                 // Only the first serviceCatalog entry is used; null when parsing yields none.
                 var newCatalog = ActiveMqManager.GetCatalog(catalogText.Text);
                 if (newCatalog != null && newCatalog.serviceCatalog != null)
                     return newCatalog.serviceCatalog.FirstOrDefault();
                 }
                 finally
                 {
                     // Runs on return and on throw: the consumer is closed first, then the
                     // temporary queue deleted, then the session closed.
                     consumer?.Close();
                     replyToQueue?.Delete();
                     session.Close();
                 }
             }

             return null;
         }


         public static Message GetIndexedMessage(string topicName, string messageType, serviceCatalogBean topicBean)
         {
            List<MessageField> indexedMessageFileds = new List<MessageField>();
             Message appMessage=null;
             try
             {
                 //Retreive the Message corresponding to the MessageType from the Message list in the settings file
                 Message feedMessage = ActiveMqManager.ActiveMqConfigurationModel.Messages.First(message => message.type == messageType);
                 appMessage = ActiveMqManager.CloneFoxMessage(feedMessage);

                 //Retreive from the message catalog sent from Server, the indexes of each field
                 if (topicBean != null && feedMessage != null)
                 {
                     // First throws when the catalog has no entry for the feedType; after the
                     // catch, appMessage is returned with an empty field list.
                     var topicMessageCatalog = topicBean.adaptorServiceDetails.First(message => message.messageType == feedMessage.feedType);
                     // Counts every server field, even those with no local match, so with server
                     // fields BID, X, ASK the local BID and ASK get FeedIndex 0 and 2.
                     int index = 0;
                     foreach (var pricingServerMessageField in topicMessageCatalog.messgeFields)
                     {
                         try
                         {
                             var feedMessageField = feedMessage.MessgeFields.FirstOrDefault(tempMessageField => tempMessageField.FeedPropertyName == pricingServerMessageField.fieldName);
                             if (feedMessageField != null)
                             {
                                 // FeedIndex is set on the object returned by
                                 // CloneFoxMessageField, not on the configured field.
                                 feedMessageField = ActiveMqManager.CloneFoxMessageField(feedMessageField);
                                 indexedMessageFileds.Add(feedMessageField);
                                 feedMessageField.FeedIndex = index;
                             }
                         }
                         catch
                         {
                         }
                         index = index + 1;
                     }
                 }
             }
             catch (Exception e)
             {
                 InfrastructureFacade.Instance.Logger.Log(e.Message, Category.Exception, Priority.High);
             }
             // Fields defined only locally are dropped, and the array follows the server catalog's
             // order.
             if (appMessage != null) { appMessage.MessgeFields = indexedMessageFileds.ToArray(); } 
             return appMessage;
           
         }


         #endregion methods



        /// <summary>
        /// Delegates to the manager with the source's FeedGroupId.
        /// </summary>
        public void AddMessageGroup(ITextMessage textMessage, SourceInfo sourceInfo)
        {
             ActiveMqManager.AddMessageGroup(sourceInfo.FeedGroupId, textMessage);
        }
    }
}
