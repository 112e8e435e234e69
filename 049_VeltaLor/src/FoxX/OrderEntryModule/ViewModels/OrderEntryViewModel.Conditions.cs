/*
 * Builds and shows the conditions of a conditional order, where each condition is a list of
 * expressions of product (P), market index (M), date (D) or attach-to-order (A) type.
 * RefreshExpressions takes a snapshot of GlobalConditionsDectionary, empties the list and the
 * view's container, and then passes each condition to AppenedConditionDescription. That method
 * resolves each expression against lookup lists, reads a live value through GetFeedCurrentVal and
 * getSelectedFeedModel, and appends a rebuilt expression with its display text. BindConditionText
 * turns such expressions into text blocks in a WrapPanel, and CleanupGlobalConditionsDectionary
 * drops conditions left with no expressions. The remaining members handle the expiration inputs
 * and bilingual pop-up messages.
 */
namespace VeltaLor.FoxX.OrderEntryModule.ViewModels;

using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Infragistics.Calculations;
using Infragistics.Calculations.Engine;
using Infragistics.Controls.Grids;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using VeltaLor.FoxX.ClientSearchModule;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.Dialog;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.FoxX.ClientServicesInfrastructure.Services;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingInfrastructure.Services;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using System.Linq;

/// <summary>
///     The order entry view model.
/// </summary>
public partial class OrderEntryViewModel : SavableViewModel<OrderEntryPersistenceObject>, IDataErrorInfo, ILinkable, IOrderCalculator
{
    #region New OE Props
    /// <summary>
    /// Resolved from the container once, when the type is first initialized, and shared by every
    /// instance of the view model instead of being resolved per instance.
    /// </summary>
    private static readonly OrderDetails _cachedOrderDetails = InfrastructureFacade.Instance.Container.Resolve<OrderDetails>();
    #endregion New OE Props

    #region ILinkable Members
    /// <summary>
    /// Explicit ILinkable implementation that only forwards to the base class's
    /// SelectedLinkContext, so reads and writes through the interface and through the base class
    /// act on the same value.
    /// </summary>
    LinkContext ILinkable.SelectedLinkContext { get => base.SelectedLinkContext; set => base.SelectedLinkContext = value; }
    #endregion

    #region NEW OE METHODS
    /// <summary>
    /// Renders one condition's expressions into ExpressionsContainer as three text blocks each: the
    /// normal description in black, the live-value part in bold gray, and a closing " )".
    /// AppenedConditionDescription starts every normal text with " &amp; ( ", so only the first
    /// expression has its separator cut, and the row reads as expressions joined by "&amp;".
    /// </summary>
    private void BindConditionText(
           ObservableCollection<COExpressionModel> FullCondition,
           WrapPanel ExpressionsContainer)
    {
        InfrastructureFacade.Instance.Logger.Log($"BindConditionText [Order Entry VM]", Category.Info, Priority.High, "log.log");

        try
        {
            // Clearing first lets the method be called again for the same panel without stacking
            // duplicate blocks.
            ExpressionsContainer.Children.Clear();

            // Stays true only until the first expression is handled, and marks the one expression
            // that loses its leading separator.
            bool FirstNormalTextReached = true;
            foreach (var Expression in FullCondition)
            {
                string NormalConditionText = "";

                TextBlock NormalText = new TextBlock();

                //Normal Color
                NormalText.Foreground = Brushes.Black;

                TextBlock BoldText = new TextBlock
                {
                    //BOld Value Style
                    FontWeight = FontWeights.Bold,
                    Foreground = Brushes.Gray
                };

                // All three blocks are created anew for each expression because a WPF element can
                // belong to only one parent panel at a time.
                TextBlock EndBracket = new TextBlock
                {
                    Text = " )",
                    Foreground = Brushes.Black
                };

                //Strip the leading separator from the first expression
                if (FirstNormalTextReached)
                {
                    // Example: " & ( Product 1010 High Price > 12.5 " becomes " ( Product 1010
                    // High Price > 12.5 " because the first two characters " &" are removed. A
                    // text shorter than two characters throws here, and the catch below logs it
                    // and stops adding the remaining expressions.
                    NormalConditionText = Expression.ConditionDescriptionNormal.Substring(2);
                    FirstNormalTextReached = false;
                }
                else
                {
                    NormalConditionText = Expression.ConditionDescriptionNormal;
                }
                // An empty description leaves the block's text at its default, but the block is
                // still added, so every expression contributes exactly three children.
                if (Expression.ConditionDescriptionNormal != "")
                { NormalText.Text = NormalConditionText; }
                if (Expression.ConditionDescriptionBold != "")
                { BoldText.Text = Expression.ConditionDescriptionBold; }

                // The order of these adds is the display order in the wrap panel: normal text,
                // bold value, closing bracket.
                ExpressionsContainer.Children.Add(NormalText);
                ExpressionsContainer.Children.Add(BoldText);
                ExpressionsContainer.Children.Add(EndBracket);
            }
        }
        catch (Exception ex)
        {
            // The exception is logged to the exceptions log and swallowed, and the children added
            // before it stay in the panel.
            InfrastructureFacade.Instance.Logger.Log($"[OrderEntryVM] BindConditionText :{ex.Message}", Category.Exception, Priority.High, "exceptions.log");
        }
    }

    /// <summary>
    /// Builds a new bold, centered "Or" label styled by the "FoxX_lbl_Style" resource, stores it in
    /// Or_lbl and returns it, so each call replaces the label held in that field.
    /// </summary>
    private Label CreateOrLabel(double fontSize)
    {
        Or_lbl = new Label();
        Or_lbl.Content = "Or";
        Or_lbl.Style = (Style)InfrastructureFacade.Instance.GetResource("FoxX_lbl_Style");
        Or_lbl.HorizontalAlignment = HorizontalAlignment.Center;
        Or_lbl.FontWeight = FontWeights.Bold;

        return Or_lbl;
    }

    /// <summary>
    /// Cleaning Global Conditions Dictionary from empty conditions
    /// </summary>
    public void CleanupGlobalConditionsDectionary()
    {
        // Works on GlobalConditionsDectionary in place, removing every condition whose
        // ExpressionsInCondition is empty. A condition can end up empty when
        // AppenedConditionDescription skips all of its expressions.
        try
        {
            //remove if Submit is clicked without creating any condition
            for (int i = 0; i < GlobalConditionsDectionary.Count; i++)
            {
                // Decrementing i after RemoveAt keeps the loop on the element that shifted into
                // the removed slot. Example: with [A (0 expressions), B (0), C (2)], A is removed
                // at i=0 and i returns to 0, then B is removed the same way, and C at index 0 is
                // kept. Without i-- B would be skipped.
                if (GlobalConditionsDectionary[i].ExpressionsInCondition.Count == 0)
                { GlobalConditionsDectionary.RemoveAt(i); i--; }
            }
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.Logger.Log($"[OrderEntryVM] CleanupGlobalConditionsDectionary :{ex.Message}", Category.Exception, Priority.High, "exceptions.log");
        }
    }

    /// <summary>
    /// Runs when the expiration type changes. It always clears and hides both expiration inputs
    /// first and then shows only the one that matches the new choice, so a switch never leaves a
    /// stale value or two visible inputs.
    /// </summary>
    private void OnChangeExpirtaionType()
    {
        InfrastructureFacade.Instance.Logger.Log($"[CO] Changing Expiration Type to : \n{ExpirationTypeEntry}", Category.Info, Priority.High, "log.log");

        try
        {
            ResetExpirationInputs();

            // Matching is by exact English text, and any other value, null included, leaves both
            // inputs collapsed.
            switch (ExpirationTypeEntry)
            {
                case "Validity Period":
                    IsValidatyPeriodVisible = Visibility.Visible;
                    break;
                case "Expiration Date":
                    IsValidatyDateVisible = Visibility.Visible;
                    // Blacks out every day from a fixed early start through yesterday, so only
                    // today or a later day can be picked, and then preselects today.
                    _view.ExpirtionDatePicker.BlackoutDates.Add(new CalendarDateRange(new DateTime(1990, 1, 1), DateTime.Now.AddDays(-1)));
                    _view.ExpirtionDatePicker.SelectedDate = DateTime.Today;
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            InfrastructureFacade.Instance.Logger.Log($"[OrderEntryVM] OnChangeExpirtaionType :{ex.Message}", Category.Exception, Priority.High, "exceptions.log");
        }
    }

    /// <summary>
    /// Clears all three expiration values and collapses both inputs. OnChangeExpirtaionType relies
    /// on this running before it shows the selected input.
    /// </summary>
    private void ResetExpirationInputs()
    {
        ValidityPeriod = null;
        ExpiryDateCO = null;
        ValidityDate = null;
        IsValidatyPeriodVisible = Visibility.Collapsed;
        IsValidatyDateVisible = Visibility.Collapsed;

    }

    /// <summary>
    /// Show Pop up Message
    /// </summary>
    public void ShowCustomMsg(string Body, string Title)
    {
        // Body and Title are resource keys, not text. Each is looked up in the order entry
        // resources twice, under the English and the Arabic culture, and both language versions go
        // to the message box with a single OK button.
        string BodyEn = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Body, new System.Globalization.CultureInfo("en"), null);
        string BodyAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Body, new System.Globalization.CultureInfo("ar"), null);
        string TitleEn = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Title, new System.Globalization.CultureInfo("en"), null);
        string TitleAr = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryModuleResourceName, Title, new System.Globalization.CultureInfo("ar"), null);
        CustomMessageBox.ShowMessage(TitleAr, TitleEn, BodyAr, BodyEn, MessageBoxButton.OK, null, false);
    }

    /// <summary>
    /// Append the condition's expressions with their normal text and current value
    /// </summary>
    private void AppenedConditionDescription(COGlobalConditionModel condition, int conditionIndex)
    {
        // Rebuilds one condition into GlobalConditionsDectionary. It appends a new empty
        // condition, then for each source expression resolves the type, variable and operator
        // against the current lookups, builds the description text and adds a fresh expression to
        // the entry at conditionIndex. conditionIndex must equal the position of the appended
        // entry, which RefreshExpressions ensures by clearing the list and counting up from zero.
        InfrastructureFacade.Instance.Logger.Log($"[CO] [Order Entry ] AppenedConditionDescription", Category.Info, Priority.High, "log.log");

        try
        {
            // The entry is appended before any expression is resolved, so a condition whose
            // expressions all fail to resolve still takes its slot, with an empty list.
            GlobalConditionsDectionary.Add(new COGlobalConditionModel
            {
                ExpressionsInCondition = new ObservableCollection<COExpressionModel>()
            });

            foreach (var expression in condition.ExpressionsInCondition)
            {
                string normalText = "";
                string boldText = "";

                // Replaces the expression's type with the matching instance from
                // AllExpressionTypes by ValueField. If none matches, the result is null, the
                // switch below throws, and the catch ends the processing of the rest of this
                // condition.
                expression.CO_EXPRESSIONTYPE = AllExpressionTypes.FirstOrDefault(x => x.ValueField == expression.CO_EXPRESSIONTYPE.ValueField);

                switch (expression.CO_EXPRESSIONTYPE.ValueField)
                {
                    // Product expression: the symbol is matched by short name, and the variable
                    // and operator are matched by ID in the "P" lookups. The expression is added
                    // only when the symbol, variable, operator, target value and live value are
                    // all non-null; otherwise it is dropped without notice.
                    case "P":
                        Symbol SelectedSymbol = AllSymbols
                            .FirstOrDefault(x => x.ShortName == expression.SelectedSymbol.EnglishShortName);

                        COExpressionVariablesModel SelectedVar = VarsDectionary["P"]
                            .FirstOrDefault(x => x.variableIDField == expression.CO_EXPRESSIONVARIABLES.variableIDField);

                        COExpressionOperatorsModel SelectedOp = OpsDectionary["P"]
                             .FirstOrDefault(x => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);

                        string SelectedProdVal = expression.SymbolValue;

                        // A symbol with no price feed data yields "0" rather than null, so it
                        // passes the check below and is shown as currently 0.
                        string CurrentFromFeedProdVal = GetFeedCurrentVal(SelectedVar, "P", SelectedSymbol);

                        if (SelectedSymbol != null
                            && SelectedVar != null
                            && SelectedOp != null
                            && SelectedProdVal != null && CurrentFromFeedProdVal != null)
                        {
                            //Normal Part Text
                            normalText += " & ( Product " + SelectedSymbol.ACS_ID + " ";
                            // Example: with ACS_ID 1010, variable "High Price", an operator whose
                            // short description is ">", a value of 12.5 and a feed value of 12.7,
                            // the normal text is " & ( Product 1010 High Price > 12.5 " and the
                            // bold text is "( currently = 12.7 )". BindConditionText then adds the
                            // final bracket.
                            normalText += SelectedVar.englishNameField + " ";
                            normalText += SelectedOp.getShortDesc(SelectedOp.operatorEnglishDescField) + " ";
                            normalText += SelectedProdVal + " ";

                            //Bold Part Text
                            boldText = "( currently = " + CurrentFromFeedProdVal + " )";

                            // The added expression gets new type, operator and variable objects
                            // copied field by field from the resolved lookups, with their
                            // expression type set to this expression's type value. It also carries
                            // the symbol, the target value, the live value and both texts.
                            GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
                            {
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                {
                                    expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                    operatorArabicDescField = SelectedOp.operatorArabicDescField,
                                    operatorEnglishDescField = SelectedOp.operatorEnglishDescField,
                                    operatorIdField = SelectedOp.operatorIdField
                                },
                                CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                {
                                    ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                    LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                    ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                },
                                CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel()
                                {
                                    arabicNameField = SelectedVar.arabicNameField,
                                    dataTypeField = SelectedVar.dataTypeField,
                                    englishNameField = SelectedVar.englishNameField,
                                    expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                    variableIDField = SelectedVar.variableIDField
                                },
                                SelectedSymbol = SelectedSymbol,
                                SymbolValue = SelectedProdVal,
                                SymbolCurrentValue = CurrentFromFeedProdVal,
                                ConditionDescriptionNormal = normalText,
                                ConditionDescriptionBold = boldText
                            });
                        }

                        break;
                    // Market index expression: the candidate indexes are gathered from every
                    // market account of the current order's portfolio and matched by index name,
                    // and the variable and operator come from the "M" lookups.
                    case "M":

                        //collect the indexes of the portfolio's markets
                        var ports = OrderDetails.Portfolio.MarketAccounts;
                        // Indexes that appear under more than one market are all kept, and
                        // FirstOrDefault below takes the first one in account order.
                        ObservableCollection<Index> MarketIndices = new();
                        foreach (var po in ports)
                        {
                            foreach (var d in po.Market.Indices)
                            {
                                MarketIndices.Add(d);
                            }
                        }

                        Index SelectedIndex = MarketIndices.FirstOrDefault(x => x.IndexName == expression.SelectedIndex.IndexName);
                        COExpressionVariablesModel SelectedIndexVar = VarsDectionary["M"]
                               .FirstOrDefault(x => x.variableIDField == expression.CO_EXPRESSIONVARIABLES.variableIDField);

                        COExpressionOperatorsModel SelectedIndexOp = OpsDectionary["M"]
                             .FirstOrDefault(x => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);

                        string SelectedIndexVal = expression.IndexValue;

                        // Passing null for the symbol makes GetFeedCurrentVal read from the
                        // index's feed instead.
                        string CurrentFromFeedIndexVal = GetFeedCurrentVal(SelectedIndexVar, "M", null, SelectedIndex);

                        // Same rule as the product case: any unresolved part drops the expression.
                        // The text has the same shape, with "Index" and the index object's string
                        // form in place of the product ID.
                        if (SelectedIndex != null
                            && SelectedIndexVar != null
                            && SelectedIndexOp != null
                            && SelectedIndexVal != null && CurrentFromFeedIndexVal != null)
                        {
                            //Normal Part Text
                            normalText += " & ( Index " + SelectedIndex + " ";
                            normalText += SelectedIndexVar.englishNameField + " ";
                            normalText += SelectedIndexOp.getShortDesc(SelectedIndexOp.operatorEnglishDescField) + " ";
                            normalText += SelectedIndexVal + " ";

                            //Bold Part Text
                            boldText = "(currently = " + CurrentFromFeedIndexVal + " )";

                            GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
                            {
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                {
                                    expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                    operatorArabicDescField = SelectedIndexOp.operatorArabicDescField,
                                    operatorEnglishDescField = SelectedIndexOp.operatorEnglishDescField,
                                    operatorIdField = SelectedIndexOp.operatorIdField
                                },
                                CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                {
                                    ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                    LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                    ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                },
                                CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel()
                                {
                                    arabicNameField = SelectedIndexVar.arabicNameField,
                                    dataTypeField = SelectedIndexVar.dataTypeField,
                                    englishNameField = SelectedIndexVar.englishNameField,
                                    expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                    variableIDField = SelectedIndexVar.variableIDField
                                },
                                SelectedIndex = SelectedIndex,
                                IndexValue = SelectedIndexVal,
                                IndexCurrentValue = CurrentFromFeedIndexVal,
                                ConditionDescriptionNormal = normalText,
                                ConditionDescriptionBold = boldText
                            });
                        }
                        break;
                    // Date expression: only the operator is looked up, and the stored
                    // CurrentDateTime is kept as the target, with no live value and an empty bold
                    // text.
                    case "D":

                        COExpressionOperatorsModel SelectedDateOp = OpsDectionary["D"]
                             .FirstOrDefault(x => x.operatorIdField == expression.CO_EXPRESSIONOPERATORS.operatorIdField);

                        DateTime dateTimeSelected = expression.CurrentDateTime;

                        if (SelectedDateOp != null)
                        {
                            //Normal Part Text
                            normalText += " & ( Date And Time ";
                            normalText += SelectedDateOp.operatorEnglishDescField + " ";
                            // Formatted with the current culture's default date and time pattern.
                            normalText += dateTimeSelected.ToString();

                            GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
                            {
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel()
                                {
                                    expressionTypeField = expression.CO_EXPRESSIONTYPE.ValueField,
                                    operatorArabicDescField = SelectedDateOp.operatorArabicDescField,
                                    operatorEnglishDescField = SelectedDateOp.operatorEnglishDescField,
                                    operatorIdField = SelectedDateOp.operatorIdField
                                },
                                CO_EXPRESSIONTYPE = new COExpressionTypeModel()
                                {
                                    ArabicNameField = expression.CO_EXPRESSIONTYPE.ArabicNameField,
                                    LatinNameField = expression.CO_EXPRESSIONTYPE.LatinNameField,
                                    ValueField = expression.CO_EXPRESSIONTYPE.ValueField
                                },
                                CurrentDateTime = dateTimeSelected,
                                ConditionDescriptionNormal = normalText,
                                ConditionDescriptionBold = "",
                            });
                        }
                        break;
                    // Attach-to-order expression: it needs only a non-null OrderValue, which is
                    // stored as both OrderValue and OrderNo. Its operator is always the first "A"
                    // entry of TradingLookupsService.OpsDectionary rather than a looked-up one.
                    case "A":
                        string OrderValue = expression.OrderValue;

                        if (OrderValue != null)
                        {
                            //Normal Part Text
                            normalText += " & ( Attach To Order = ";
                            normalText += OrderValue + " ";

                            GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(new COExpressionModel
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
                                    operatorArabicDescField = TradingLookupsService.OpsDectionary["A"][0].operatorArabicDescField,
                                    operatorEnglishDescField = TradingLookupsService.OpsDectionary["A"][0].operatorEnglishDescField,
                                    operatorIdField = TradingLookupsService.OpsDectionary["A"][0].operatorIdField
                                },
                                OrderValue = OrderValue,
                                OrderNo = OrderValue,
                                ConditionDescriptionNormal = normalText,
                                ConditionDescriptionBold = "",
                            });
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // Expressions already added for this condition remain, and the rest of its expressions
            // are skipped.
            InfrastructureFacade.Instance.Logger.Log($"[OrderEntryVM] AppenedConditionDescription :{ex.Message}", Category.Exception, Priority.High, "exceptions.log");
        }
    }

    /// <summary>
    /// Get Current Value of selected Varibale from Price/Index Feed
    /// </summary>
    public static string GetFeedCurrentVal(
        COExpressionVariablesModel SelectedVar,
        string type,
        Symbol SelectedSymbolCo = null,
        Index SelectedIndexCo = null)
    {
        // Maps the variable ID to a property of the symbol's price feed for "P" or of the index's
        // feed for "M", and returns it as text via getSelectedFeedModel. The result is "0" when
        // the type or variable is null or the feed is missing, and "" for an unknown type or an
        // unlisted ID while the feed is present.
        string CurrentValue = "";

        if (type == null || SelectedVar == null)
        {
            return "0";
        }

        switch (type)
        {
            case "P":
                //product
                if (SelectedSymbolCo == null || SelectedSymbolCo.PriceFeedModel == null)
                {
                    // This "0" survives only when no listed ID matches. A matching ID calls
                    // getSelectedFeedModel, which also returns "0" for a missing symbol or feed,
                    // so the outcome is the same.
                    CurrentValue = "0";
                }
                // Example: type "P" with variable ID "1" reads HighPrice, while the same ID under
                // "M" reads IndexCurrentValue, so an ID has meaning only together with its type.
                if (SelectedVar.variableIDField == "1")
                {
                    CurrentValue = getSelectedFeedModel("P", "HighPrice", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "2")
                {
                    CurrentValue = getSelectedFeedModel("P", "LowPrice", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "3")
                {
                    CurrentValue = getSelectedFeedModel("P", "TotalVolumeTraded", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "4")
                {
                    CurrentValue = getSelectedFeedModel("P", "NetChangeDirection", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "5")
                {
                    CurrentValue = getSelectedFeedModel("P", "ChangePercentage", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "6")
                {
                    CurrentValue = getSelectedFeedModel("P", "NetChange", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "7")
                {
                    CurrentValue = getSelectedFeedModel("P", "OfferPrice", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "8" || SelectedVar.variableIDField == "9" || SelectedVar.variableIDField == "10")
                {
                    // IDs 8, 9 and 10 all read the same OfferQuantity property.
                    CurrentValue = getSelectedFeedModel("P", "OfferQuantity", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "11")
                {
                    CurrentValue = getSelectedFeedModel("P", "OpenPrice", SelectedSymbolCo);
                }
                else if (SelectedVar.variableIDField == "12")
                {
                    CurrentValue = getSelectedFeedModel("P", "ClosePrice", SelectedSymbolCo);
                }
                break;
            case "M":
                //market
                if (SelectedIndexCo == null || SelectedIndexCo.IndexFeedModel == null || SelectedIndexCo.IndexFeedModel.Index == null)
                {
                    CurrentValue = "0";
                }
                // Index variable IDs run from 1 to 8, and any other ID keeps the value set above.
                if (SelectedVar.variableIDField == "1")
                {
                    CurrentValue = getSelectedFeedModel("M", "IndexCurrentValue", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "2")
                {
                    CurrentValue = getSelectedFeedModel("M", "HighPrice", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "3")
                {
                    CurrentValue = getSelectedFeedModel("M", "LowPrice", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "4")
                {
                    CurrentValue = getSelectedFeedModel("M", "PreviouslyClosed", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "5")
                {
                    CurrentValue = getSelectedFeedModel("M", "ChangePercent", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "6")
                {
                    CurrentValue = getSelectedFeedModel("M", "TotalValue", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "7")
                {
                    CurrentValue = getSelectedFeedModel("M", "TotalVolume", null, SelectedIndexCo);
                }
                else if (SelectedVar.variableIDField == "8")
                {
                    CurrentValue = getSelectedFeedModel("M", "InitialOpenValue", null, SelectedIndexCo);
                }
                break;
            default:
                break;
        }
        // A non-null result is guaranteed only for the paths traced above.
        return CurrentValue;
    }

    /// <summary>
    /// Get the value of propName from the selected Price/Index feed model
    /// </summary>
    public static string getSelectedFeedModel(
        string expressionType,
        string propName,
        Symbol SelectedSymbolCo = null,
        Index SelectedIndexCo = null)
    {
        // Reads the named public property by reflection from SymbolPriceFeedModel for "P" or
        // IndexFeedModel for "M", logs the raw value and returns its ToString. A missing symbol,
        // index or feed, or a null property value, gives "0", and any other expression type gives
        // "". propName must name a property of that feed type, because GetProperty returns null
        // otherwise and the GetValue call then throws.
        if (expressionType == "P")
        {
            object number = null;

            if (SelectedSymbolCo?.PriceFeedModel != null)
            {
                number = typeof(SymbolPriceFeedModel).GetProperty(propName).GetValue(SelectedSymbolCo.PriceFeedModel, null);
            }

            InfrastructureFacade.Instance.Logger.Log($"[CO] Setting Current {expressionType} Value = \n" + (number?.ToString()), Category.Info, Priority.High, "log.log");

            if (number == null)
                return "0";

            return number.ToString();
        }
        else if (expressionType == "M")
        {
            object number = null;

            if (SelectedIndexCo?.IndexFeedModel != null)
            {
                number = typeof(IndexFeedModel).GetProperty(propName).GetValue(SelectedIndexCo.IndexFeedModel, null);
            }

            InfrastructureFacade.Instance.Logger.Log($"[CO] Setting Current {expressionType} Value = \n" + (number?.ToString()), Category.Info, Priority.High, "log.log");


            if (number == null)
                return "0";

            return number.ToString();
        }

        return "";
    }

    /// <summary>
    /// Recreate potential expressions and bind it to UI
    /// </summary>
    public void RefreshExpressions()
    {
        //Refresh order's Expressions
        int conditionIndex = 0;

        // With nothing to rebuild, the method returns early and the view container is left
        // untouched.
        if (GlobalConditionsDectionary == null
            || GlobalConditionsDectionary.Count == 0)
        {
            return;
        }

        // The loop reads this snapshot, because GlobalConditionsDectionary is cleared next and
        // refilled by AppenedConditionDescription.
        IList<COGlobalConditionModel> CloneConditions = GlobalConditionsDectionary.Clone();

        // Clearing both the view container and the list first makes the indexes passed below start
        // at zero and match the positions of the entries appended during the loop.
        _view.ConditionsContainer.Children.Clear();
        GlobalConditionsDectionary.Clear();

        foreach (var Condition in CloneConditions)
        {
            // conditionIndex is increased only after the call, so each condition writes into the
            // entry it has just appended. AddCondition runs once per rebuilt condition, after that
            // condition's expressions are in place.
            AppenedConditionDescription(Condition, conditionIndex);
            conditionIndex++;
            AddCondition();
        }
    }

    /// <summary>
    /// Predicates that compare the ID of a portfolio or an order period with the view model's
    /// current selection, for lookups over collections.
    /// </summary>
    private bool MatchesPortfolioID(Portfolio x) => x.ID == PortfolioID;
    private bool MatchesPortfolioIDForLookup(Portfolio x) => x.ID == PortfolioID;
    private bool MatchesSelectedPortfolio(Portfolio x) => x.ID == Portfolio.ID;
    private bool MatchesTimeToInforce(OrderPeriod period) => period.ID == TimeToInforce.ID;
    #endregion NEW OE METHODS
}
