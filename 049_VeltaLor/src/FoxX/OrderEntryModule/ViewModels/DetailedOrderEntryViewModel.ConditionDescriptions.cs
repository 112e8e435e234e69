/*
 * Rebuilds the view model's condition list, GlobalConditionsDectionary, from saved condition
 * models. Each expression becomes display text plus a fresh model whose operator, variable and
 * symbol or index are resolved against the view model's lookup tables. RefreshExpressions drives
 * the rebuild: it clones the current list, clears both the list and the view's
 * ConditionsContainer, and for each condition calls AppenedConditionDescription with a running
 * index and then AddCondition. AppenedConditionDescription appends one empty condition and fills
 * it, so its index argument must equal the position it just appended. For product and market
 * expressions, the live value shown beside the threshold comes from GetFeedCurrentVal, which maps
 * a variable ID to a feed property name that getSelectedFeedModel reads by reflection. The other
 * members are small predicates over the selected portfolio, order period and order number, plus
 * helpers for clipboard copy, an error box and the refresh after placement.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        #region Private Methods
        private void AppenedConditionDescription(COGlobalConditionModel condition, int conditionIndex)
        {
            // Entry is logged at Info level to log.log before any work, so the trace shows each
            // rebuild even when a condition yields no expressions.
            InfrastructureFacade.Instance.
                    Logger.Log("[CO] [Order Entry ] AppenedConditionDescription"
                                    , Category.Info, Priority.High, "log.log");
            // Any exception inside the loop ends processing of this condition, and the catch below
            // only logs it. The condition appended next therefore stays in the list with whatever
            // expressions were added before the failure.
            try
            {
                
                // The new empty condition goes to the end of GlobalConditionsDectionary and is
                // later addressed as GlobalConditionsDectionary[conditionIndex]. That only reaches
                // this entry when conditionIndex equals the count before the call, e.g. indexes 0,
                // 1 and 2 when three conditions are rebuilt into an emptied list.
                GlobalConditionsDectionary.Add(new COGlobalConditionModel()
                { ExpressionsInCondition = new ObservableCollection<COExpressionModel>() });
                foreach (var expression in condition.ExpressionsInCondition)
                {

                    // Both strings start empty for every expression, so each rebuilt expression
                    // carries only its own clause, each beginning with " & ( ", rather than text
                    // accumulated across the whole condition.
                    var ConditionDescriptionNormal = "";
                    var ConditionDescriptionBold = "";
                    // The expression's type is replaced by the entry in AllExpressionTypes with
                    // the same ValueField. The code must exist there: otherwise this becomes null,
                    // the switch's dereference throws, and the catch ends the condition.
                    expression.CO_EXPRESSIONTYPE = AllExpressionTypes.FirstOrDefault(x => x.ValueField == expression.CO_EXPRESSIONTYPE.ValueField);
                    // Dispatches on the one-letter type code; codes other than P, M, D and A fall
                    // to default and add nothing to the condition.
                    switch (expression.CO_EXPRESSIONTYPE.ValueField)
                    {
                        case "P":


                            // The symbol is found by comparing the catalogue's ShortName with the
                            // saved symbol's EnglishShortName, and the first match wins. A saved
                            // expression without SelectedSymbol throws into the catch.
                            var symbol = AllSymbols.FirstOrDefault(x => x.ShortName == expression.SelectedSymbol.EnglishShortName);
                            // Variable and operator lists are fetched per type code and matched by
                            // ID, so the rebuilt expression takes its names and descriptions from
                            // the current lookup tables rather than from the saved copy.
                            var Var = VarsDectionary[expression.CO_EXPRESSIONTYPE.ValueField].
                                FirstOrDefault(x => x.variableIDField == expression.CO_EXPRESSIONVARIABLES.variableIDField);
                            var Op = OpsDectionary[expression.CO_EXPRESSIONTYPE.ValueField].
                                FirstOrDefault(x => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);
                            var ValueString = expression.SymbolValue;
                            // Null is passed for the index because the P branch of
                            // GetFeedCurrentVal, and of getSelectedFeedModel, reads only the
                            // symbol's price feed.
                            var CurValueString = GetFeedCurrentVal(Var, expression.CO_EXPRESSIONTYPE.ValueField, symbol, null);
                            // If any lookup fails or a value is null, the expression is dropped
                            // without a message, so the rebuilt condition can hold fewer
                            // expressions than the saved one.
                            if (symbol != null && Var != null && Op != null
                                && ValueString != null && CurValueString!=null)
                            {
                                // With example values ACS_ID ABC, variable name High Price, short
                                // operator text <op>, threshold 10.5 and current value 10.2, the
                                // normal text becomes " & ( Product ABC High Price <op> 10.5 " and
                                // the bold text "( currently = 10.2 )".
                                ConditionDescriptionNormal += " & ( Product " + symbol.ACS_ID + " ";
                                ConditionDescriptionNormal += Var.englishNameField + " ";
                                ConditionDescriptionNormal += Op.getShortDesc(Op.operatorEnglishDescField) + " ";
                                ConditionDescriptionNormal += ValueString + " ";
                                ConditionDescriptionBold += "( currently = " + CurValueString + " )";
                                // New operator, type and variable models are built from the
                                // looked-up entries, with expressionTypeField set from the type
                                // code. They are stored together with the resolved symbol, both
                                // values and both description strings.
                                GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel()
                                {
                                    CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                    {
                                        expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                        operatorArabicDescField = Op.operatorArabicDescField,
                                        operatorEnglishDescField = Op.operatorEnglishDescField,
                                        operatorIdField = Op.operatorIdField
                                    },
                                    CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                    {
                                        ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                        LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                        ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                    },
                                    CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel()
                                    {
                                        arabicNameField = Var.arabicNameField,
                                        dataTypeField = Var.dataTypeField,
                                        englishNameField = Var.englishNameField,
                                        expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                        variableIDField = Var.variableIDField
                                    },
                                    SelectedSymbol = symbol,
                                    SymbolValue = ValueString,
                                    SymbolCurrentValue = CurValueString,
                                    ConditionDescriptionNormal = ConditionDescriptionNormal,
                                    ConditionDescriptionBold = ConditionDescriptionBold
                                });
                            }
                            break;
                        case "M":

                            // Indexes are gathered from every market of every market account of
                            // the order's portfolio, in account order, into a collection built
                            // anew for each market expression.
                            var marketAccounts = OrderDetails.Portfolio.MarketAccounts;
                            ObservableCollection<Index> Indices = new ObservableCollection<Index>();
                            foreach (var ma in marketAccounts)
                            {
                                foreach (var i in ma.Market.Indices)
                                {
                                    Indices.Add(i); 
                                }
                            }
                            // The first index whose IndexName matches is used, so when two markets
                            // list the same name, the earlier account's index wins. A saved
                            // expression without SelectedIndex throws into the catch.
                            var Index = Indices.FirstOrDefault(x => x.IndexName == expression.SelectedIndex.IndexName);


                            var IndexVar = VarsDectionary[expression.CO_EXPRESSIONTYPE.ValueField].
                                FirstOrDefault(x => x.variableIDField == expression.CO_EXPRESSIONVARIABLES.variableIDField);
                            var IndexOp = OpsDectionary[expression.CO_EXPRESSIONTYPE.ValueField].
                                FirstOrDefault(x => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);
                            var IndexValueString = expression.IndexValue;
                            // For market expressions the symbol argument is null; the M branch
                            // reads only the index's IndexFeedModel.
                            var IndexCurValueString = GetFeedCurrentVal(IndexVar, expression.CO_EXPRESSIONTYPE.ValueField, null, Index);
                            // As in the product case, a missing piece drops the expression without
                            // a message.
                            if (Index != null && IndexVar != null && IndexOp != null&& IndexValueString !=null && IndexCurValueString !=null)
                            {
                                // Mirrors the product text but names the index through its
                                // ToString result. The bold part has no space after its opening
                                // parenthesis, e.g. "(currently = 1234 )".
                                ConditionDescriptionNormal += " & ( Index " + Index?.ToString() + " ";
                                ConditionDescriptionNormal += IndexVar.englishNameField + " ";
                                ConditionDescriptionNormal += IndexOp.getShortDesc(IndexOp.operatorEnglishDescField) + " ";
                                ConditionDescriptionNormal += IndexValueString + " ";
                                ConditionDescriptionBold += "(currently = " + IndexCurValueString + " )";
                                GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel()
                                {
                                    CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                    {
                                        expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                        operatorArabicDescField = IndexOp.operatorArabicDescField,
                                        operatorEnglishDescField = IndexOp.operatorEnglishDescField,
                                        operatorIdField = IndexOp.operatorIdField
                                    },
                                    CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                    {
        
                                        ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                        LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                        ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                    },
                                    CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel()
                                    {
                                        arabicNameField = IndexVar.arabicNameField,
                                        dataTypeField = IndexVar.dataTypeField,
                                        englishNameField = IndexVar.englishNameField,
                                        expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                        variableIDField = IndexVar.variableIDField
                                    },
                                    SelectedIndex = Index,
                                    IndexValue = IndexValueString,
                                    IndexCurrentValue = IndexCurValueString,
                                    ConditionDescriptionNormal = ConditionDescriptionNormal,
                                    ConditionDescriptionBold = ConditionDescriptionBold
                                });
                            }
                            break;
                        // Date expressions need only an operator match: no variable lookup or feed
                        // read happens, and the bold text stays empty.
                        case "D":
                            var DOp = OpsDectionary[expression.CO_EXPRESSIONTYPE.ValueField].
                                FirstOrDefault(x => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);
                            var DValueString = expression.CurrentDateTime;
                            if (DOp != null)
                            {
                                ConditionDescriptionNormal += " & ( Date And Time ";
                                // Unlike the P and M cases, this uses the full English operator
                                // description rather than getShortDesc.
                                ConditionDescriptionNormal += DOp.operatorEnglishDescField + " ";
                                // The threshold text is the ToString result of CurrentDateTime, so
                                // its format follows that value's own formatting.
                                ConditionDescriptionNormal += DValueString.ToString();
                                GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel()
                                {
                                    CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                    {
                                        expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                        operatorArabicDescField = DOp.operatorArabicDescField,
                                        operatorEnglishDescField = DOp.operatorEnglishDescField,
                                        operatorIdField = DOp.operatorIdField
                                    },
                                    CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                    {

                                        ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                        LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                        ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                    },
                                    CurrentDateTime = DValueString,
                                    ConditionDescriptionNormal = ConditionDescriptionNormal,
                                    ConditionDescriptionBold = ""
                                });
                            }
                            break;
                        case "A":
                            // Attach-to-order expressions are kept whenever OrderValue is set, and
                            // the order number is stored in both OrderValue and OrderNo.
                            var OrderNo = expression.OrderValue;
                            if (OrderNo != null)
                            {
                                ConditionDescriptionNormal += " & ( Attach To Order = ";
                                ConditionDescriptionNormal += OrderNo + " ";
                                // The operator is the first entry of
                                // TradingLookupsService.OpsDectionary for A, not a lookup by the
                                // saved operator ID, so every rebuilt A expression gets that same
                                // operator.
                                GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel()
                                {
                                    CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                    {

                                        ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                        LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                        ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                    },
                                    CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                    {
                                        expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                        operatorArabicDescField = TradingLookupsService.OpsDectionary["A"][0].
                                        operatorArabicDescField,
                                        operatorEnglishDescField = TradingLookupsService.OpsDectionary["A"][0].
                                        operatorEnglishDescField,
                                        operatorIdField = TradingLookupsService.OpsDectionary["A"][0].operatorIdField
                                    },
                                    OrderValue = OrderNo,
                                    OrderNo = OrderNo,
                                    ConditionDescriptionNormal = ConditionDescriptionNormal,
                                    ConditionDescriptionBold = ""
                                });
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, to exceptions.log. The method returns normally, so
                // RefreshExpressions carries on with the next condition and index.
                InfrastructureFacade.Instance.Logger.Log("[OrderEntryVM] AppenedConditionDescription :"
                + e.Message, Category.Exception, Priority.High, "exceptions.log");
            }
        }
        /// <summary>
        /// Maps a P or M variable ID to the feed property it reports and returns that property's
        /// current value as text via getSelectedFeedModel. Product IDs 1 to 12 cover high, low,
        /// volume, change direction, change percentage, net change, offer price, offer quantity (8,
        /// 9 and 10 all read OfferQuantity), open and close. Market IDs 1 to 8 cover current value,
        /// high, low, previous close, change percent, total value, total volume and initial open. A
        /// null type or variable gives "0", and an unknown type code gives "".
        /// </summary>
        public static string GetFeedCurrentVal(COExpressionVariablesModel SelectedVar,
                                               string type,
                                               Symbol SelectedSymbolCo,
                                               Index SelectedIndexCo)
        {
            string val = "";
            if (type == null || SelectedVar == null)
            {
                return "0";
            }
            switch (type)
            {
                case "P":
                    // This "0" survives only when no ID matches. A matched ID replaces it with
                    // getSelectedFeedModel's result, which is itself "0" when the feed is missing:
                    // a null symbol with ID 3 yields "0", while a valid symbol with ID 13 yields
                    // "".
                    if (SelectedSymbolCo == null || SelectedSymbolCo.PriceFeedModel == null)
                    {
                        val = "0";
                    }

                    // IDs are compared as exact strings, so values such as "01" or " 1" match no
                    // branch.
                    if (SelectedVar.variableIDField == "1")
                    {
                        val = getSelectedFeedModel(
                            type, "HighPrice", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "2")
                    {
                        val = getSelectedFeedModel(
                           type, "LowPrice", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "3")
                    {
                        val = getSelectedFeedModel(
                            type, "TotalVolumeTraded", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "4")
                    {
                        val = getSelectedFeedModel(
                            type, "NetChangeDirection", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "5")
                    {
                        val = getSelectedFeedModel(
                            type, "ChangePercentage",SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "6")
                    {
                        val = getSelectedFeedModel(
                            type, "NetChange", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "7")
                    {
                        val = getSelectedFeedModel(
                            type, "OfferPrice", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "8" ||
                        SelectedVar.variableIDField == "9" ||
                        SelectedVar.variableIDField == "10")
                    {
                        val = getSelectedFeedModel(
                            type, "OfferQuantity", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "11")
                    {
                        val = getSelectedFeedModel(
                            type, "OpenPrice", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "12")
                    {
                        val = getSelectedFeedModel(
                            type, "ClosePrice", SelectedSymbolCo, SelectedIndexCo);
                    }
                    break;
                case "M":
                    // Same pattern as the product case: "0" stands unless an ID from 1 to 8
                    // matches. A match reads the property through getSelectedFeedModel, which only
                    // checks IndexFeedModel and so still reads it when IndexFeedModel.Index is
                    // null.
                    if (SelectedIndexCo == null || 
                        SelectedIndexCo.IndexFeedModel == null ||
                        SelectedIndexCo.IndexFeedModel.Index== null)
                    {
                        val = "0";
                    }
                    if (SelectedVar.variableIDField == "1")
                    {
                        val = getSelectedFeedModel(
                         type, "IndexCurrentValue", SelectedSymbolCo, SelectedIndexCo);
                        
                    }
                    else if (SelectedVar.variableIDField == "2")
                    {
                        val = getSelectedFeedModel(
                            type, "HighPrice", SelectedSymbolCo, SelectedIndexCo);

                    }
                    else if (SelectedVar.variableIDField == "3")
                    {
                        val = getSelectedFeedModel(
                            type, "LowPrice", SelectedSymbolCo, SelectedIndexCo);

                    }
                    else if (SelectedVar.variableIDField == "4")
                    {
                        val = getSelectedFeedModel(
                            type, "PreviouslyClosed", SelectedSymbolCo, SelectedIndexCo);

                    }
                    else if (SelectedVar.variableIDField == "5")
                    {
                        val = getSelectedFeedModel(
                            type, "ChangePercent", SelectedSymbolCo, SelectedIndexCo);
                    }
                    else if (SelectedVar.variableIDField == "6")
                    {
                        val = getSelectedFeedModel(
                            type, "TotalValue", SelectedSymbolCo, SelectedIndexCo);

                    }
                    else if (SelectedVar.variableIDField == "7")
                    {
                        val = getSelectedFeedModel(
                            type, "TotalVolume", SelectedSymbolCo, SelectedIndexCo);

                    }
                    else if (SelectedVar.variableIDField == "8")
                    {
                        val = getSelectedFeedModel(
                            type, "InitialOpenValue", SelectedSymbolCo, SelectedIndexCo);

                    }


                    break;
                default:
                    break;
            }
            return val;
        }
        /// <summary>
        /// Reads the named public property by reflection, from the symbol's SymbolPriceFeedModel
        /// for type P or from the index's IndexFeedModel for type M, logs it to log.log and returns
        /// its ToString text. A missing feed or a null property value gives "0", and any other type
        /// code gives "". propName must exactly name a public property of that feed type: otherwise
        /// GetProperty returns null and the GetValue call on it throws.
        /// </summary>
        public static string getSelectedFeedModel(string expressionType, 
                                                  string propName, 
                                                  Symbol SelectedSymbolCo, 
                                                  Index SelectedIndexCo)
        {
            object val = null;
            if (expressionType == "P")
            {
                if (SelectedSymbolCo?.PriceFeedModel != null)
                {
                    // The null second argument to GetValue reads the property without index
                    // arguments.
                    val = typeof(SymbolPriceFeedModel).GetProperty(propName).GetValue(SelectedSymbolCo.PriceFeedModel, null);
                }
                // Logging comes before the null check, so a missing value is logged as nothing
                // after the newline, because concatenating null adds no text.
                InfrastructureFacade.Instance.
                 Logger.Log("[CO] Setting Current " + expressionType + " Value = \n" + val?.ToString()
                                 , Category.Info, Priority.High, "log.log");
                if (val == null)
                {
                    return "0";
                }
                return val.ToString();
            }
            else if (expressionType == "M")
            {
                object MVal = null;

                if (SelectedIndexCo?.IndexFeedModel != null)
                {
                    MVal = typeof(IndexFeedModel).GetProperty(propName).GetValue(SelectedIndexCo.IndexFeedModel, null);
                }
                InfrastructureFacade.Instance.
                 Logger.Log("[CO] Setting Current " + expressionType + " Value = \n" + MVal?.ToString()
                                     , Category.Info, Priority.High, "log.log");
                if (MVal == null)
                {
                    return "0";
                }
                return MVal.ToString();
            }
            return "";
        }
        /// <summary>
        /// Rebuilds every condition in GlobalConditionsDectionary, and the view's
        /// ConditionsContainer, against the current lookups and feeds, so descriptions and current
        /// values are refreshed.
        /// </summary>
        public void RefreshExpressions()
        {
            int conditionNumber = 0;
            // A null or empty list returns before the view is touched, leaving the existing
            // children of ConditionsContainer in place.
            if (GlobalConditionsDectionary == null || GlobalConditionsDectionary.Count == 0)
            {
                return;
            }
            // Clone is called before the list is cleared. The loop walks ConditionList while
            // GlobalConditionsDectionary is emptied and refilled with one entry per
            // AppenedConditionDescription call.
            var ConditionList = HelperMethods.Clone(GlobalConditionsDectionary);
            View.ConditionsContainer.Children.Clear();
            GlobalConditionsDectionary.Clear();
            foreach (var condition in ConditionList)
            {
                // conditionNumber starts at 0 and rises by one per condition, matching the index
                // of the entry that AppenedConditionDescription appends to the emptied list.
                // AddCondition runs only after that entry has been filled.
                AppenedConditionDescription(condition, conditionNumber);
                conditionNumber++;
                AddCondition();
            }
        }
        /// <summary>
        /// Resolved once from the Unity container when the class's static fields are initialized,
        /// and shared by every instance of this view model.
        /// </summary>
        private static readonly OrderDetails _cachedOrderDetails = InfrastructureFacade.Instance.Container.Resolve<OrderDetails>();
        /// <summary>
        /// Explicit ILinkable implementation that forwards both get and set to the base class's
        /// SelectedLinkContext.
        /// </summary>
        LinkContext ILinkable.SelectedLinkContext
        {
            get => base.SelectedLinkContext; 
            set => base.SelectedLinkContext = value; 
        }
        #endregion
        #region Events implementation

        /// <summary>
        /// This predicate and the next one compare a portfolio's ID with PortfolioID in the same
        /// way, so they return the same result for the same portfolio.
        /// </summary>
        private bool IsPortfolioWithSelectedId(Portfolio x)
        {
            return x.ID == PortfolioID;
        }

        private bool IsPortfolioMatchingSelectedId(Portfolio x)
        {
            return x.ID == PortfolioID;
        }

        /// <summary>
        /// Compares against the ID of the Portfolio property, not PortfolioID, so the result can
        /// differ from the two predicates above when those values differ.
        /// </summary>
        private bool IsCurrentPortfolio(Portfolio x)
        {
            return x.ID == Portfolio.ID;
        }

        /// <summary>
        /// Matches the order period whose ID equals the ID of TimeToInforce.
        /// </summary>
        private bool IsCurrentOrderPeriod(OrderPeriod period)
        {
            return period.ID ==  TimeToInforce.ID;
        }

        private void CopyViewToClipboard()
        {
            // Copies the whole View through CopyUIElementToClipboard.
            CopyUIElementToClipboard(View);
        }
        /// <summary>
        /// While the current order has no number, every order matches; once it has one, order
        /// numbers are compared with Equals.
        /// </summary>
        private bool MatchesCurrentOrderNumber(OrderDetails x) { return OrderDetails.OrderNumber == null || (OrderDetails.OrderNumber != null && x.OrderNumber.Equals(OrderDetails.OrderNumber)); }
        private void ShowModifyBasketOrderError()
        {
            // Both texts come from the order entry module's localized resources. The "error" text
            // is passed twice to ShowCustomMessageBox, along with an OK button and two empty
            // strings.
            string formError = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "error");
            string formMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, "ModifyBasketOrderError");
            ShowCustomMessageBox(MessageBoxButton.OK, formMessage, formError, formError, "", "");
        }
        private void RefreshOrderAmountAfterPlacement()
        {
            // OrderAmount is announced as changed before Clear runs. Clear runs only when
            // SettingsModel exists and its ClearOderAfterPlacement setting is on.
            OnPropertyChanged("OrderAmount");
            if (SettingsModel != null && SettingsModel.ClearOderAfterPlacement)
            {
                Clear();
            }
        }
        private void FlashOrderAmount()
        {
            // Passes the editor name OrderAmountTextEditor to FlashChangedValues as the key of the
            // value to flash.
            FlashChangedValues("OrderAmountTextEditor");
        }

        #endregion
    }
}
