/*
 * Wraps a SOAP conditional-order service so the trading module can save, list, load, send, modify,
 * activate or suspend, and delete conditional basket orders. Each public method builds a request
 * stamped with the localization service's language ID and Constants.SESSION_FOR_DEMO as session
 * ID, calls the service through the ServiceClient property, and turns the reply code into return
 * values, updates on the passed order model, or exceptions. In every method, reply codes "nl" and
 * "na" in any letter case become a WSSecurityException. Other failure codes become a
 * TradingException or an Error result, depending on the method. Mapping between UI and service
 * models goes through a TradingCommunicationModuleMapper that is resolved from the Unity container
 * on first use and then shared by all calls.
 */
using Microsoft.Practices.Unity;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference;
using VeltaLor.FoxX.TradingCommunicationModule.Mappers;
using VeltaLor.FoxX.TradingInfrastructure.Exceptions;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.LogInInfrastructure.Models;


namespace VeltaLor.FoxX.TradingCommunicationModule.Connectors
{
    /// <summary>
    /// Holds one service proxy and one mapper per instance, so all methods on the same connector
    /// share the same channel until it faults.
    /// </summary>
    public class ConditionalOrderServiceConnector : IConditionalOrderServiceConnector
    {
        # region Constants

        /// <summary>
        /// Reply codes compared against response.replyCode. The "nl" and "na" codes are always
        /// compared after ToLower, so "NL" or "Na" match too. The other codes are compared exactly
        /// as written.
        /// </summary>
        private const string NlReplycode = "nl";
        private const string NaReplyCode = "na";
        private const string ReplyCodeZero = "0";
        private const string EReplyCode = "e";
        private const string ReplyCodeMinusOne = "-1";
        /// <summary>
        /// The send-now, activate/suspend and delete methods treat only this code as complete
        /// success. Any other code falls through to the security check and then to the message
        /// handling.
        /// </summary>
        private const string FullyCompletedReplyCode = "2806";
        # endregion

        #region Member Variables

        private readonly LocalizationService _localizationService;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Cached proxy, created and replaced only inside the ServiceClient getter.
        /// </summary>
        private conditionalOrderServicePortTypeClient _serviceClient;
        /// <summary>
        /// Backing field for the lazily resolved mapper. It stays null until
        /// TradingCommunicationModuleMapper is first read.
        /// </summary>
        private TradingCommunicationModuleMapper _tradingCommunicationModuleMapper;
        readonly IMarketStructure _marketStructure;

        #endregion

        /// <summary>
        /// Only stores the dependencies. Neither the service proxy nor the mapper is created here,
        /// so building the connector makes no network or container call beyond the injected ones.
        /// </summary>
        public ConditionalOrderServiceConnector(IUnityContainer container, LocalizationService localizationService, IMarketStructure marketStructure)
        {
            _localizationService = localizationService;
            _container = container;
            _marketStructure = marketStructure;
        }

        public conditionalOrderServicePortTypeClient ServiceClient
        {
            get
            {
                // A WCF channel in the Faulted state cannot be used again, so it is replaced. A
                // proxy in any other state, including Closed, is returned as is.
                if (_serviceClient == null || _serviceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    // Abort rather than Close is used on the faulted proxy, because Close on a
                    // faulted WCF channel throws instead of releasing it.
                    if (_serviceClient != null) _serviceClient.Abort();
                    // The proxy takes its address and binding from the configuration entry with
                    // this endpoint name. A missing entry makes this constructor throw on first
                    // use.
                    _serviceClient = new conditionalOrderServicePortTypeClient("conditionalOrderServiceHttpSoap11Endpoint");
                }
                return _serviceClient;
            }
        }

        private TradingCommunicationModuleMapper TradingCommunicationModuleMapper
        {
            // Resolved on first access and then reused. Every mapper call in this class goes
            // through this property, never through the field directly.
            get { return _tradingCommunicationModuleMapper ?? (_tradingCommunicationModuleMapper = _container.Resolve<TradingCommunicationModuleMapper>()); }
        }

        /// <summary>
        /// Maps the UI order to the service save model, posts it, and writes the outcome back into
        /// order and order.OrderDetails. It returns a one-entry list describing the saved order.
        /// Code "-1" throws a TradingException and "nl"/"na" throws a WSSecurityException. Every
        /// other code still returns the list, with OperationResult telling success from error.
        /// </summary>
        public BindingList<LiquidationOrdersModel> SaveToConditionalOrders(COSaveConditionalOrderModel order, SecureString password, string statusWarning, string orderConfirmation, bool simulate, out string message, out string replyCode)
        {
            // The mapper receives the SecureString itself, so any decryption of the password
            // happens inside the mapper rather than here.
            SaveConditionalOrderModel saveConditionalOrderModel = TradingCommunicationModuleMapper.MapToServiceSaveConditionalOrderModel(order, password, orderConfirmation, statusWarning, simulate);
            ConnectorsHandlings.SetSpecifiedFields(saveConditionalOrderModel);
            // simulateSpecified is taken from simulate itself, after SetSpecifiedFields has run. A
            // true flag is written into the SOAP message, while a false one is left out of the
            // message under the XmlSerializer Specified convention.
            saveConditionalOrderModel.simulateSpecified = simulate;
            ConnectorsHandlings.SetSpecifiedFields(saveConditionalOrderModel);

            var saveConditionalOrderRequest = new SaveConditionalOrderRequest()
            {
                saveConditionalOrderModel = saveConditionalOrderModel,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            var response = ServiceClient.saveToConditionalOrders(saveConditionalOrderRequest);
            // The raw reply code is handed back to the caller before any branching, so callers can
            // react to codes this method does not interpret.
            replyCode = response.replyCode;
            var returnCollection = new BindingList<LiquidationOrdersModel>();
            // Checked before the success test, so a "-1" reply throws and leaves the order model
            // unchanged.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }
            // "C" and "I" always count as success. "R" counts only for a simulated buy. For
            // example, "R" with simulate true and OrderType.IsBuy true takes this branch, but the
            // same "R" on a sell, or on a real buy, goes to the else branch and ends as Error.
            if (response.replyCode == "C" || response.replyCode == "I" || (response.replyCode == "R" && simulate && order.OrderDetails.OrderType.IsBuy))
            {
                message = response.replyMessage;
                order.OperationResult = order.OrderDetails.OperationResult = OperationResult.Success;
                order.OrderDetails.OrderNumber = response.orderNumber;
                // The service amounts are nullable, so a missing fee, VAT, trade or order amount
                // is stored as 0 rather than left at its old value.
                order.OrderDetails.FeesAmount = response.orderFees == null ? 0 : (decimal)response.orderFees;
                order.OrderDetails.VatAmount = response.ovatamount == null ? 0 : (decimal)response.ovatamount;
                order.OrderDetails.TradingAmount = response.orderTradeAmount == null ? 0 : (decimal)response.orderTradeAmount;
                order.OrderDetails.OrderAmount = response.orderAmount == null ? 0 : (decimal)response.orderAmount;
            }
            else
            {
                // Security replies are checked only after the success codes fail, so they never
                // overlap with "C", "I" or "R".
                if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
                {
                    throw new WSSecurityException(response.replyMessage);
                }
                message = response.replyMessage;
                // "WP" is marked Success, but unlike the branch above, the order number and
                // amounts are not copied into OrderDetails.
                order.OperationResult = order.OrderDetails.OperationResult = response.replyCode == "WP" ? OperationResult.Success : OperationResult.Error;
            }

            // Built for every non-throwing outcome, including errors. The service order number
            // fills both BasketOrderNumber and OrderNumber, and the reply message becomes the
            // status text.
            var detailsCollection = new LiquidationOrdersModel()
            {
                BasketOrderNumber = response.orderNumber,
                OrderNumber = response.orderNumber,
                OrderStatus = response.replyMessage
            };
            returnCollection.Add(detailsCollection);
            return returnCollection;
        }


        /// <summary>
        /// Fetches all conditional basket orders for the session. The savedOrderModel argument is
        /// not put into the request, which carries only language and session ID.
        /// </summary>
        public BindingList<FOXConditionalBasketOrderMonitorModels> GetConditionalBasketOrders(
            FOXConditionalBasketOrderMonitorModels savedOrderModel, out string message)
        {
            message = null;
            var conditionalRequest = new BaseRequest
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };


            GetCOOrdersResponse response = ServiceClient.getConditionalBasketOrders(conditionalRequest);
            // Reply "0" is the only success path. A null model array yields an empty list rather
            // than null, and each element is mapped one to one in service order.
            if (response.replyCode == ReplyCodeZero)
            {
                message = response.replyMessage;
                BindingList<FOXConditionalBasketOrderMonitorModels> returnCollection =
                new BindingList<FOXConditionalBasketOrderMonitorModels>();
                if (response.conditionalBasketOrderMonitorModels != null)
                {
                    for (int i = 0; i < response.conditionalBasketOrderMonitorModels.Length; i++)
                    {
                        returnCollection.Add(
                            TradingCommunicationModuleMapper.MapToBasketConditionalOrderDetails(
                                response.conditionalBasketOrderMonitorModels[i]));
                    }
                }

                return returnCollection;
            }

            // The message is set before throwing so it matches the text carried by the exception.
            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                message = response.replyMessage;
                throw new WSSecurityException(response.replyMessage);
            }

            // Every code other than "0", "nl" or "na" ends here as a TradingException with the
            // service's message.
            if (response.replyCode != ReplyCodeZero)
            {
                message = response.replyMessage;
                throw new TradingException(response.replyMessage);
            }
            return null;
        }

        /// <summary>
        /// Loads one conditional basket order by number and rebuilds its condition tree. The
        /// response holds a jagged array in which each outer element is one condition and each
        /// inner element is one expression. For example, outer lengths 2 with inner lengths 3 and 1
        /// give two COGlobalConditionModel entries holding 3 and 1 expressions. Security and other
        /// non-"0" replies throw as in GetConditionalBasketOrders.
        /// </summary>
        public COSaveConditionalOrderModel GetBasketOrderConditions(string conditionalOrderNumber, out string message)
        {
            message = null;
            var basketOrderConditionsRequest = new GetBasketOrderConditionsRequest
            {
                conditionalOrderNumber = conditionalOrderNumber,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            GetBasketOrderConditionsResponse response =
                ServiceClient.getBasketOrderConditions(basketOrderConditionsRequest);
            if (response.replyCode == ReplyCodeZero)
            {
                message = response.replyMessage;
                var conditionalOrder = new COSaveConditionalOrderModel();
                conditionalOrder.conditionsListModel = new System.Collections.ObjectModel.ObservableCollection<COGlobalConditionModel>();
                for (int iter = 0; iter < response.conditionsListModel.Length; iter++)
                {
                    // The condition is added first and then addressed by index, so
                    // conditionsListModel[iter] always refers to the entry just appended.
                    conditionalOrder.conditionsListModel.Add(new COGlobalConditionModel());
                    conditionalOrder.conditionsListModel[iter].ExpressionsInCondition = new System.Collections.ObjectModel.ObservableCollection<COExpressionModel>();
                    for (int innerIter = 0; innerIter < response.conditionsListModel[iter].Length; innerIter++)
                    {
                        conditionalOrder.conditionsListModel[iter].ExpressionsInCondition.Add(new COExpressionModel());
                        // Every expression gets fresh type, variable and operator models before
                        // the switch. An expression type matched by no case therefore keeps these
                        // empty models, and even CO_EXPRESSIONTYPE.ValueField stays unset.
                        conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONTYPE =
                            new COExpressionTypeModel();
                        conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONVARIABLES =
                            new COExpressionVariablesModel();
                        conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel();
                        // The expression type decides which service fields are read. "P" fills a
                        // new Symbol plus the variable, operator and SymbolValue. "M" fills a new
                        // Index, the index market ID, variable, operator and IndexValue. "D" reads
                        // only the operator and a date value. "A" reads only the value into
                        // OrderValue.
                        switch (response.conditionsListModel[iter][innerIter].expressionType)
                        {
                            case "P":
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].SelectedSymbol = new VeltaLor.FoxX.PricingModelInfrastructure.Models.Symbol();
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONTYPE.ValueField =
                               response.conditionsListModel[iter][innerIter].expressionType;
                                // The service's expressionItem is kept as the symbol's
                                // EnglishShortName. Only that one Symbol property is set, and the
                                // other properties keep their defaults.
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].SelectedSymbol.EnglishShortName =
                                response.conditionsListModel[iter][innerIter].expressionItem;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONVARIABLES.variableIDField =
                                response.conditionsListModel[iter][innerIter].variable;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONOPERATORS.operatorIdField =
                                response.conditionsListModel[iter][innerIter].@operator;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].SymbolValue =
                                response.conditionsListModel[iter][innerIter].value;
                                break;
                            case "M":
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].SelectedIndex = new VeltaLor.FoxX.PricingModelInfrastructure.Models.Index(); 
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONTYPE.ValueField =
                                response.conditionsListModel[iter][innerIter].expressionType;
                                // For index expressions the market ID and the index name come from
                                // separate response fields, index_market_id and market_index.
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].IndexMarketId =
                                response.conditionsListModel[iter][innerIter].index_market_id;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].SelectedIndex.IndexName =
                                response.conditionsListModel[iter][innerIter].market_index;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONVARIABLES.variableIDField =
                                response.conditionsListModel[iter][innerIter].variable;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONOPERATORS.operatorIdField =
                                response.conditionsListModel[iter][innerIter].@operator;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].IndexValue =
                                response.conditionsListModel[iter][innerIter].value;
                                break;
                            case "D":
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONTYPE.ValueField =
                                    response.conditionsListModel[iter][innerIter].expressionType;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONOPERATORS.operatorIdField =
                                 response.conditionsListModel[iter][innerIter].@operator;

                                // The value must match "dd-MM-yyyy HH:mm" exactly, with a
                                // day-first date, a 24-hour time and no seconds. InvariantCulture
                                // keeps the parse independent of the machine's culture. A value in
                                // any other shape throws FormatException, which is not caught in
                                // this method.
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CurrentDateTime =
                                    DateTime.ParseExact(response.conditionsListModel[iter][innerIter].value, "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);
                                break;
                            case "A":
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].CO_EXPRESSIONTYPE.ValueField =
                                response.conditionsListModel[iter][innerIter].expressionType;
                                conditionalOrder.conditionsListModel[iter].ExpressionsInCondition[innerIter].OrderValue = response.conditionsListModel[iter][innerIter].value;
                                break;
                        }
                    }
                }

                // The header fields are copied only after all conditions are built, so a parse
                // failure above returns nothing at all rather than a half-filled order.
                conditionalOrder.isActive = response.isActive;
                conditionalOrder.itemExpiryDate = response.itemExpiryDate;
                conditionalOrder.validityPeriod = response.validityPeriod;

                return conditionalOrder;
            }

            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                message = response.replyMessage;
                throw new WSSecurityException(response.replyMessage);
            }

            if (response.replyCode != ReplyCodeZero)
            {
                message = response.replyMessage;
                throw new TradingException(response.replyMessage);
            }
            return null;
        }

        /// <summary>
        /// Asks the service to send the given conditional basket orders now and returns one list
        /// entry per confirmation model. result starts as Error and becomes Success only for
        /// FullyCompletedReplyCode. A "0" reply leaves result as Error with a null message, and any
        /// other code sets the message.
        /// </summary>
        public BindingList<LiquidationOrdersModel> sendNowConditionalBasketOrder(string ConditionalBasketOrderNumbers,
    bool ignoreAllWarnings, System.Security.SecureString password, out string message, out OperationResult result)
        {
            var returnCollection = new BindingList<LiquidationOrdersModel>();
            var sendNowConditionalOrdersRequest = new SendNowConditionalOrdersRequest
            {
                conditionalBasketOrderNumber = ConditionalBasketOrderNumbers,
                password = InfrastructureFacade.Instance.DecryptSecureString(password),
                ignoreAllWarnings = ignoreAllWarnings.ToString(),
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };
            ConnectorsHandlings.SetSpecifiedFields(sendNowConditionalOrdersRequest);
            result = OperationResult.Error;
            message = null;
            try
            {
                SendNowConditionalOrdersResponse response = ServiceClient.sendNowConditionalBasketOrder(sendNowConditionalOrdersRequest);
                if (response.conditionalOrderConfirmationModels != null)
                {
                    foreach (ConditionalOrderConfirmationModels model in response.conditionalOrderConfirmationModels)
                    {
                        // Each confirmation's savedOrderNumber fills BasketOrderNumber and its
                        // conditionalBasketOrderNumber fills OrderNumber. The entries are added
                        // even when the overall reply is not a success.
                        var smartOrderList = new LiquidationOrdersModel
                        {
                            BasketOrderNumber = model.savedOrderNumber,
                            OrderNumber = model.conditionalBasketOrderNumber,
                            SymbolShortName = model.symbolShortName,
                            OrderStatus = model.description
                        };
                        returnCollection.Add(smartOrderList);
                    }
                }
                // 2806

                if (response.replyCode == FullyCompletedReplyCode)
                {
                    result = OperationResult.Success;
                    message = response.replyMessage;
                }
                else
                {
                    // Thrown inside the try, so it reaches the WSSecurityException catch below and
                    // leaves the method unchanged.
                    if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
                    {
                        throw new WSSecurityException(response.replyMessage);
                    }

                    if (response.replyCode != ReplyCodeZero)
                    {
                        message = response.replyMessage;
                        result = OperationResult.Error;
                    }
                }
            }
            catch (WSSecurityException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new TradingException(exception.Message);
            }
            return returnCollection;
        }

        /// <summary>
        /// Sends changes to an existing conditional order and writes the outcome into order and
        /// order.OrderDetails, much as in SaveToConditionalOrders. Here "WP" counts as full success
        /// with the amounts copied, and "R" has no special case. No list is returned, and the
        /// message and reply code come back only through the out parameters.
        /// </summary>
        public void ModifyConditionalOrders(COSaveConditionalOrderModel order, string statusWarning, string orderConfirmation, SecureString password, bool simulate, out string message, out string replyCode)
        {
            ModifyConditionalOrderModel modifyOrderModel = TradingCommunicationModuleMapper.MapToServiceModifyConditionalOrderModel(order, password, orderConfirmation, statusWarning, simulate);
            ConnectorsHandlings.SetSpecifiedFields(modifyOrderModel);
            // As in the save path, a false simulate flag is left out of the SOAP message through
            // its Specified flag.
            modifyOrderModel.simulateSpecified = simulate;
            var modifyOrderRequest = new ModifyCORequest()
            {
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO,
                modifyConditionalOrderModel = modifyOrderModel
            };
            OrderResponse response;
            try
            {
                response = (OrderResponse)ServiceClient.modifyConditionalOrders(modifyOrderRequest);
                // replyCode is assigned right after the call, so the caller gets the raw code even
                // when the checks below throw.
                replyCode = response.replyCode;
            }
            catch
            {
                throw;
            }

            // "-1" is tested before "nl"/"na", and both tests come before message is assigned, so
            // either exception leaves the order model untouched.
            if (response.replyCode == ReplyCodeMinusOne)
            {
                throw new TradingException(response.replyMessage);
            }

            if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
            {
                throw new WSSecurityException(response.replyMessage);
            }

            message = response.replyMessage;

            if (response.replyCode == "C" || response.replyCode == "I" || "WP" == response.replyCode)
            {
                order.OperationResult = order.OrderDetails.OperationResult = OperationResult.Success;
                order.OrderDetails.OrderNumber = response.orderNumber;
                // Missing amounts are stored as 0, the same rule used when saving.
                order.OrderDetails.FeesAmount = response.orderFees == null ? 0 : (decimal)response.orderFees;
                order.OrderDetails.VatAmount = response.ovatamount == null ? 0 : (decimal)response.ovatamount;
                order.OrderDetails.TradingAmount = response.orderTradeAmount == null ? 0 : (decimal)response.orderTradeAmount;
                order.OrderDetails.OrderAmount = response.orderAmount == null ? 0 : (decimal)response.orderAmount;
            }
            else
            {
                // Every code that is not a success code and did not throw marks both the order and
                // its details as Error. The service message still reaches the caller through
                // message.
                order.OperationResult = order.OrderDetails.OperationResult = OperationResult.Error;
            }
        }

        /// <summary>
        /// Activates or suspends a conditional basket order according to actionField and returns
        /// one entry per confirmation model. There is no result out parameter, so callers can judge
        /// the outcome only from the message text and the entries. The message stays empty for a
        /// "0" reply and holds the reply message for FullyCompletedReplyCode or any other code.
        /// </summary>
        public BindingList<LiquidationOrdersModel> ActivateSuspendCo(string actionField, string conditionalBasketOrderNumberField, SecureString passwordField, string warningConfirmationField, out string message)
        {
            var model = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.ActivateSuspendCORequest()
            {
                action = actionField,
                conditionalBasketOrderNumber = conditionalBasketOrderNumberField + ",",
                password = InfrastructureFacade.Instance.DecryptSecureString(passwordField),
                warningConfirmation = warningConfirmationField,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };

            ConnectorsHandlings.SetSpecifiedFields(model);
            var returnCollection = new BindingList<LiquidationOrdersModel>();
            try
            {
                message = "";
                VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.ActivateSuspendCOResponse response = ServiceClient.activateSuspendConditionalOrders(model);
                // Each confirmation's itemID fills both BasketOrderNumber and OrderNumber, and its
                // own replyMessage becomes the entry's status.
                if (response.conditionalOrderConfirmationModals != null)
                {
                    foreach (var conditionalOrderConfirmationModal in response.conditionalOrderConfirmationModals)
                    {
                        var detailsCollection = new LiquidationOrdersModel()
                        {
                            BasketOrderNumber = conditionalOrderConfirmationModal.itemID,
                            OrderNumber = conditionalOrderConfirmationModal.itemID,
                            OrderStatus = conditionalOrderConfirmationModal.replyMessage
                        };
                        returnCollection.Add(detailsCollection);
                    }
                }

                if (response.replyCode == FullyCompletedReplyCode)
                {
                    message = response.replyMessage;
                }
                else
                {
                    if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
                    {
                        throw new WSSecurityException(response.replyMessage);
                    }

                    if (response.replyCode != ReplyCodeZero)
                    {
                        message = response.replyMessage;
                    }
                }
            }
            catch (WSSecurityException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new TradingException(exception.Message);
            }
            return returnCollection;

        }

        /// <summary>
        /// Deletes the conditional order identified by itemId and returns one entry per output
        /// model, with itemID as both numbers, plus the symbol and description. result starts as
        /// Error inside the try and becomes Success only for FullyCompletedReplyCode. A "0" reply
        /// keeps Error with an empty message, and any other non-security code sets the message.
        /// </summary>
        public BindingList<LiquidationOrdersModel> DeleteConditionalOrders(string itemId, out string message, out OperationResult result)
        {
            var model = new VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.DeleteCORequest()
            {
                itemID = itemId,
                language = _localizationService.FoxLanguageID,
                sessionID = Constants.SESSION_FOR_DEMO
            };

            ConnectorsHandlings.SetSpecifiedFields(model);
            var returnCollection = new BindingList<LiquidationOrdersModel>();
            try
            {
                message = "";
                // Assigned before the service call, so the out parameter already has a value
                // whatever path follows.
                result = VeltaLor.Infrastructure.Models.OperationResult.Error;
                VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.DeleteConditionalOrderResponse response = ServiceClient.deleteConditionalOrders(model);
                if (response.outputListModal != null)
                {
                    foreach (VeltaLor.FoxX.TradingCommunicationModule.ConditionalOrderServiceReference.OutputListModal outputListModal in response.outputListModal)
                    {
                        var detailsCollection = new LiquidationOrdersModel()
                        {
                            BasketOrderNumber = outputListModal.itemID,
                            OrderNumber = outputListModal.itemID,
                            SymbolShortName = outputListModal.symbolShortName,
                            OrderStatus = outputListModal.description
                        };
                        returnCollection.Add(detailsCollection);
                    }
                }

                if (response.replyCode == FullyCompletedReplyCode)
                {
                    message = response.replyMessage;
                    result = OperationResult.Success;
                }
                else
                {
                    if (response.replyCode.ToLower() == NlReplycode || response.replyCode.ToLower() == NaReplyCode)
                    {
                        throw new WSSecurityException(response.replyMessage);
                    }

                    if (response.replyCode != ReplyCodeZero)
                    {
                        message = response.replyMessage;
                    }
                }
            }
            catch (WSSecurityException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new TradingException(exception.Message);
            }
            return returnCollection;

        }
    }
}
