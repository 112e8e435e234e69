/*
 * Holds the validation, price-stepping, persistence and display-settings logic of the detailed
 * order entry view model. ValidateRequiredFields decides whether the entered client, portfolio,
 * quantities, prices and dates are complete enough to go on. GetNextPrice moves a price one tick
 * up or down through a "max,min,tick" range table: ConvertPrice moves the price into and out of
 * the market's currency, and ValidatePrice reports whether the price already sits on a tick.
 * SettingsModel drives the font, colors and field placement, and GetStatObject,
 * PopulateStateObject and IsSameState save and restore it together with the expander flags, link
 * context and order side. The linking members and the order-feed handler share Symbol,
 * SelectedClient and OrderDetails, and the feed properties animate their text blocks when their
 * values change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using VeltaLor.FoxX.ClientSearchModule.ViewModels;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;
using OrderSide = VeltaLor.FoxX.TradingModelInfrastructure.Enums.OrderSide;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
    {
        #region Private Helper Methods
     

        /// <summary>
        /// Returns false at once when no client or portfolio is chosen. Otherwise every check below
        /// must pass, and the result reads both the orderDetailsModel argument and the OrderDetails
        /// property.
        /// </summary>
        private bool ValidateRequiredFields(OrderDetails orderDetailsModel)
        {
            if (SelectedClient == null || Portfolio == null)
            {
                return false;
            }

            var validExpiryDate = true;
            // The expiry date is checked only for good-till-date orders. ValidExpiryDate must
            // hold, and the date is compared with today's date without the time, so an expiry of
            // today passes and yesterday fails.
            if (TimeToInforce != null && TimeToInforce.ID == OrderPeriod.GoodTillDateId)
            {
                validExpiryDate = ValidExpiryDate;       
                if (ExpiryDate < DateTime.Now.Date)
                {
                    validExpiryDate = false;
                }
            }

            var validMinQty = true;
            // A positive minimum quantity is needed only for the minimum-block and minimum-fill
            // terms. When FillTerm is null, the check is skipped.
            if(FillTerm!=null)
                if (FillTerm.ID == OrderFillTerm.MinimumBlockId ||
                    FillTerm.ID == OrderFillTerm.MinimumFillId)
                {
                    if (MinQuantity <= 0)
                        validMinQty = false;
                }
            var validDiscQty = true;
            // Disclosed volume is checked only while it is enabled, and zero is accepted; only
            // negative values fail.
            if (IsDiscVolumeEnabled)
            {
                if (DiscVolume < 0)
                {
                    validDiscQty = false;
                }
            }

            // A missing order type always fails. A zero or negative trading amount is accepted
            // only for market orders.
            if (OrderDetails.OrderType == null || (TradingAmount<=0 && !OrderDetails.OrderType.IsMarketOrder))
            {
                return false;
            }

            // Stop orders need both a positive StopLossTriggerPrice and non-empty text in the
            // trigger price box.
            if (OrderType != null && OrderType.IsStopOrder && (StopLossTriggerPrice <= 0 || String.IsNullOrEmpty(View.TriggerPriceTextBox.Text)))
            {
                return false;
            }

            // The quantity box text and the Quantity value are both checked, together with the
            // flags gathered above, a chosen symbol and a non-null argument.
            return !String.IsNullOrEmpty(View.QuantityTextBox.Text) &&
                   Quantity > 0 &&
                   validExpiryDate && validMinQty && validDiscQty &&
                   Symbol != null && orderDetailsModel != null;
        }

        /// <param name="currentPrice">currentPrice EX. "0.7650"</param>
        /// <param name="tickFormula">
        ///     price ranges written as "max,min,tick" and separated by ';',
        ///     where # is taken as decimal.MaxValue
        /// </param>
        /// <param name="increment">increment / decrement</param>
        private decimal GetNextPrice(decimal currentPrice, string tickFormula, bool increment)
        {
            // Stepping is done in the units of the tick table, so the price is converted forward
            // first. Each value returned is converted back with forwardConversion set to false.
            currentPrice = ConvertPrice(currentPrice);
            // Parses each ';'-separated segment into max, min and tick. '#' is replaced by the
            // text of decimal.MaxValue so the open-ended top range parses, and empty segments such
            // as a trailing ';' are dropped. A segment with fewer than three fields throws here,
            // because this method has no catch.
            var priceSpans =
                tickFormula
                    .Replace("#", decimal.MaxValue.ToString())
                    .Split(new[] { ';' },
                        StringSplitOptions.RemoveEmptyEntries)
                        .Select(tick =>
                        new
                        {
                            MaxValue = decimal.Parse(tick.Split(new[] { ',' })[0]),
                            MinValue = decimal.Parse(tick.Split(new[] { ',' })[1]),
                            TickValue = decimal.Parse(tick.Split(new[] { ',' })[2])
                        }).ToArray();

            // Increments sort ascending by max. Decrements sort descending but walk the array from
            // its end, so both directions visit the ranges from the lowest max upward.
            if (increment)
            {
                priceSpans = priceSpans.OrderBy(range => range.MaxValue).ToArray();
            }
            else
            {
                priceSpans = priceSpans.OrderByDescending(range => range.MaxValue).ToArray();
            }
  

            if (increment)
            {
                for (int i = 0; i < priceSpans.Count(); i++)
                {
                    var range = priceSpans[i];
                    // Worked example with formula "1,0,0.01;#,1,0.05" and no conversion: 0.765
                    // falls in [0,1). ValidatePrice gives 0.765 % 0.01 = 0.005, which is not on a
                    // tick, so the price is floored to 0.76 and one tick is added, giving 0.77. A
                    // price already on a tick, such as 0.76, also steps to 0.77.
                    if (currentPrice >= range.MinValue && currentPrice < range.MaxValue)
                    {
                        return
                            ConvertPrice(ValidatePrice(currentPrice, tickFormula, false)?
                                currentPrice + range.TickValue :
                                ((Math.Floor(currentPrice / range.TickValue) * range.TickValue) + range.TickValue),
                                false);
                    }

                    // A price below this range's minimum, as in a gap between ranges, snaps up to
                    // that minimum instead of adding a tick.
                    if (currentPrice < range.MinValue)
                    {
                        return ConvertPrice(range.MinValue, false);
                    }
                }
            }
            else
            {
                for (int i = priceSpans.Count() - 1; i >= 0; i--)
                {
                    var range = priceSpans[i];
                    // Worked example with the same formula: 1.00 matches (0,1] first, sits on a
                    // tick, and steps to 0.99. 1.03 matches the open range, where ValidatePrice
                    // scales 0.03 and 0.05 to 3 and 5 and gets a remainder of 3, so it floors to
                    // 20 × 0.05 = 1.00. Subtracting a tick never goes below 0.
                    if (currentPrice > range.MinValue && currentPrice <= range.MaxValue)
                    {
                        return
                            ConvertPrice(ValidatePrice(currentPrice, tickFormula, false)?
                                currentPrice - range.TickValue > 0 ? currentPrice - range.TickValue : 0 :
                                (Math.Floor(currentPrice / range.TickValue) * range.TickValue),
                                false);
                    }
                    // In a gap, the price snaps down to the max of the lower range visited just
                    // before. With ranges [1.5,2] and [0,1], 1.2 returns 1. A price of exactly 0
                    // never snaps.
                    if (currentPrice <= range.MinValue && (i + 1) < priceSpans.Count() && currentPrice != 0)
                    {
                        return ConvertPrice(priceSpans[i + 1].MaxValue, false);
                    }
                }
            }
            // Reached when no range applies, such as an increment above every max or a decrement
            // from 0. The price is then returned unchanged in its original units.
            return ConvertPrice(currentPrice, false);
        }

        /// <summary>
        /// Uses the conversion entry whose currency matches the symbol's currency. With no symbol,
        /// no list or no match, the price passes through untouched.
        /// </summary>
        private decimal ConvertPrice(decimal price, bool forwardConversion = true)
        {
            var conversionModel = Symbol?.Market.TradingPriceConversions?.FirstOrDefault(model => model.Currency.Equals(Symbol.Currency));
            if (conversionModel == null)
            {
                return price;
            }

            // Forward conversion divides by the exchange rate and backward conversion multiplies.
            // For example, with a rate of 100, forward conversion turns 76.5 into 0.765.
            var resultPrice = forwardConversion ? price / conversionModel.ExchangeRate : price * conversionModel.ExchangeRate;

            //BASIC ROUND  
            resultPrice = Math.Round(resultPrice, conversionModel.BasicRound);

            // When the side's round-up flag is unset, only the normal rounding digits apply after
            // the basic rounding.
            if ((IsBuy && !conversionModel.IsBuyRoundUp.HasValue) || (!IsBuy && !conversionModel.IsSetllRoupUp.HasValue))
            {
                return Math.Round(resultPrice, conversionModel.NormalRound);
            }

            // A true flag rounds up on backward conversion. Forward conversion reverses the
            // direction, so a buy with IsBuyRoundUp true rounds down on the way in and up on the
            // way out.
            bool isRoundUp = (IsBuy && conversionModel.IsBuyRoundUp == true) ||
                             (!IsBuy && conversionModel.IsSetllRoupUp == true);

            if (forwardConversion)
            {
                isRoundUp = !isRoundUp;
            }


            var round = isRoundUp ? conversionModel.RoundUp : conversionModel.RoundDown;
            
            // The digits are applied by scaling. With RoundUp = 2, 0.7651 becomes 76.51, is raised
            // to 77, and is divided back to 0.77; rounding down instead gives 0.76.
            var roundFactor = (decimal)Math.Pow(10, round);
            resultPrice = resultPrice * roundFactor;
            return (isRoundUp ? Math.Ceiling(resultPrice) : Math.Floor(resultPrice))/ roundFactor;
        }

        /// <summary>
        /// Reports whether the price lies on the tick grid of the formula. GetNextPrice passes
        /// convert = false because its price is already converted. Any parse or index error is
        /// handled and reported as invalid.
        /// </summary>
        private bool ValidatePrice(decimal price, string marketPriceTicker, bool convert = true)
        {
            if (convert)
            {
                price = ConvertPrice(price);
            }

            List<string> priceTo = new List<string>();
            List<string> priceFrom = new List<string>();
            List<string> tick = new List<string>();
            try
            {
                // Empty segments are kept by this split and skipped in the loop below.
                string[] ticks = marketPriceTicker.Split(';');
                // The cast to long truncates toward zero, so 12.345 gives a fraction of 0.345.
                // Whole prices pass before the table is even parsed.
                var fract = price - (long)price;
           
                if (fract == 0)
                    return true; //no fractional part, valid price
              
                foreach (string ticksSegment in ticks)
                {
                    if (!string.IsNullOrEmpty(ticksSegment))
                    {
                        string[] tickSegment = ticksSegment.Split(',');
                        priceTo.Add(tickSegment[0]);
                        priceFrom.Add(tickSegment[1]);
                        tick.Add(tickSegment[2]);
                    }
                }
                // Segments are checked in the order they are written, and both range ends are
                // inclusive, so a boundary price is judged by whichever matching range comes
                // first.
                for (int i = 0; i < priceTo.Count; i++)
                {
                    if (!"#".Equals(priceTo[i]))
                    {
                        var from = Decimal.Parse(priceFrom[i]);
                        var to = Decimal.Parse(priceTo[i]);
                        if (price >= from && price <= to)
                        {
                            var tickText = tick[i];
                            decimal result;
                            // A decimal tick is measured from the range start: from 1 with tick
                            // 0.05, price 1.15 gives 0.15 % 0.05 = 0 and is valid. A whole-number
                            // tick tests only the fraction, so with tick 1 any non-zero fraction
                            // fails.
                            if (tickText.IndexOf(".") != -1)
                            {
                                var tickValue = Decimal.Parse(tickText);
                                result = (price - from) % tickValue;
                            }
                            else
                            {
                                result = (fract) % Decimal.Parse(tick[i]);
                            }

                            return result == 0;
                        }
                    }
                    else
                    {
                        //if we have set # it means we have to check if the fractional part of the price is a multiple of tick
                        var tickText = tick[i];
                        // Both values are scaled to integers by the tick's decimal count. With
                        // tick 0.05 the scale is 100: a fraction of 0.345 becomes 34, and 34 % 5 =
                        // 4 is invalid. The int cast drops further digits, so 0.351 becomes 35 and
                        // passes.
                        var indexOfDot = tickText.IndexOf(".");
                        decimal result;
                        if (indexOfDot != -1)
                        {
                            var tickValue = Decimal.Parse(tickText);
                            var decimals = tickText.Substring(indexOfDot + 1).Length;
                            decimal powerOfTen = (decimal)Math.Pow(10, decimals);
                            int scaledFraction = (int)(powerOfTen * fract);
                            int scaledTick = (int)(powerOfTen * tickValue);
                            result = scaledFraction % scaledTick;
                        }
                        else
                        {
                            result = (fract) % Decimal.Parse(tick[i]);
                        }

                        return result == 0;
                    
                    }
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
                return false;
            }

            // A price that matches no segment counts as valid.
            return true;
        }
        #endregion

        #region Protected Helper Methods
        
        /// <summary>
        /// Adds the portfolio and client-info screen commands to the context menu. FillParameters
        /// supplies the arguments for whichever of them runs.
        /// </summary>
        protected override void ConstructCustomContextMenuItems()
        {
            ContextMenuService.InjectCommands(this, PortfolioScreenFunctionCode);
            ContextMenuService.InjectCommands(this, ClientInfoScreenFunctionCode);
        }

        /// <summary>
        /// The portfolio screen gets the portfolio ID and the first ClientList entry whose ID
        /// equals OrderDetails.ClientID, or null if none matches. The client-info screen gets the
        /// selected client. Any other code gets an empty dictionary.
        /// </summary>
        public override Dictionary<string, object> FillParameters(string functionCode, string commandMode)
        {
            var parameters = new Dictionary<string, object>();
            if (functionCode == PortfolioScreenFunctionCode)
            {
                parameters.Add("ProtfolioID",OrderDetails.Portfolio?.ID);
                parameters.Add("IClientProvider", ClientList.FirstOrDefault(c => c != null && c.ID == OrderDetails.ClientID));
            }
            else if(functionCode == ClientInfoScreenFunctionCode)
            {
                parameters.Add("IClientProvider", SelectedClient);
            }

            return parameters;
        }

        /// <summary>
        /// Each expander command flips one section flag. These flags are the ones GetStatObject
        /// saves and ResetOrderEntrySettings reopens.
        /// </summary>
        private void QuoteExpanderCommandExecuted()
        {
            IsQouteSectionExpanded = !IsQouteSectionExpanded;
        }

        private void PositionExpanderCommandExecuted()
        {
            IsPositionSectionExpanded = !IsPositionSectionExpanded;
        }

        private void DetailsExpanderCommandExecuted()
        {
            IsDetailedSectionExpanded = !IsDetailedSectionExpanded;
        }

        /// <summary>
        /// Brings back a hidden optional field by removing it from HiddenFields and giving it a
        /// grid cell. Fields that are not hidden, or a null SettingsModel, leave everything
        /// unchanged.
        /// </summary>
        private void ValidateOptionalFields(string fieldName, string sourceField = null)
        {
            if (SettingsModel!=null && SettingsModel.HiddenFields!=null && SettingsModel.HiddenFields.Contains(fieldName))
            {
                SettingsModel.HiddenFields.Remove(fieldName);

                // Stays (-1,-1) when sourceField names nothing or names an element that is not a
                // StackPanel, and that value is then written as the placement.
                KeyValuePair<int, int> nextAvailableCell = new KeyValuePair<int, int>(-1, -1);
                if (sourceField != null)
                {
                   
                    if (View.FindName(sourceField) is StackPanel dependantField)
                    {
                        // The next free cell is searched from the source panel's Grid row and
                        // column, so the revealed field lands after the field it depends on.
                        int? row = (int)dependantField.GetValue(Grid.RowProperty);
                        int? col = (int)dependantField.GetValue(Grid.ColumnProperty);
                        nextAvailableCell = View.GetNextAvailableGridCell(row, col);
                    }
                }
                else
                {
                    nextAvailableCell = View.GetNextAvailableGridCell();
                }

                // Date and Time share one placement slot. Names not listed below still leave
                // HiddenFields but get no placement.
                if (fieldName == "Date" || fieldName == "Time")
                {
                    FieldsPlacementSettings.DateRow = nextAvailableCell.Key;
                    FieldsPlacementSettings.DateColumn = nextAvailableCell.Value;
                }

                if (fieldName == "MinQuantity")
                {
                    FieldsPlacementSettings.MinQuantityRow = nextAvailableCell.Key;
                    FieldsPlacementSettings.MinQuantityColumn = nextAvailableCell.Value;
                }

                if (fieldName == "TriggerPrice")
                {
                    FieldsPlacementSettings.TriggerPriceRow = nextAvailableCell.Key;
                    FieldsPlacementSettings.TriggerPriceColumn = nextAvailableCell.Value;
                }

                if (fieldName == "TriggerPriceType")
                {
                    FieldsPlacementSettings.TriggerPriceTypeRow = nextAvailableCell.Key;
                    FieldsPlacementSettings.TriggerPriceTypeColumn = nextAvailableCell.Value;
                }

                if (fieldName == "StopLossDirection")
                {
                    FieldsPlacementSettings.StopLossDirectionRow = nextAvailableCell.Key;
                    FieldsPlacementSettings.StopLossDirectionColumn = nextAvailableCell.Value;
                }

                // FieldsPlacementSettings is announced both before and after the tab indices are
                // saved.
                OnPropertyChanged(nameof(FieldsPlacementSettings));
                OnPropertyChanged(nameof(SettingsModel));
                View.SaveTabIndices();
                OnPropertyChanged(nameof(FieldsPlacementSettings));
            }
        }


        /// <summary>
        /// Maps a linear field index onto a four-column grid. Index 6 gives row 1 and column 2.
        /// Indices 0 to 3 give row 0, the same result the general formula would give.
        /// </summary>
        private KeyValuePair<int, int> GetPositionFromIndex(string fieldName)
        {
            int index = FieldsPlacementSettings.FieldsIndices[fieldName];

            if (index < 4)
            {
                return new KeyValuePair<int, int>(0, index);
            }

            int column = index % 4;
            return new KeyValuePair<int, int>((index / 4), column);
        }
    

        #endregion

        
        #region Properties


        /// <summary>
        /// Builds the caption from the client, portfolio category, side, symbol and order number,
        /// each joined by " - " and ended with ".". Any side other than Sell reads as Buy. Without
        /// a client and symbol, it shows the localized detailed-order header and side mode instead.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var stringBuilder = string.Empty;
                if (SelectedClient != null || Symbol != null)
                {
                    #region Construct Caption from Body

                    if (SelectedClient != null)
                    {
                        stringBuilder += $"{SelectedClient.FullName} - ";
                    }

                    if (Portfolio != null && Portfolio.CategoryName != null)
                    {
                        stringBuilder += $"{Portfolio.CategoryName} - ";
                    }

                    stringBuilder += $"{LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, OrderSide == OrderSide.Sell ? "Sell" : "Buy")}";

                    if (Symbol != null)
                    {
                        stringBuilder += $" - {Symbol.FullName}";
                    }

                    if (OrderDetails != null && !String.IsNullOrEmpty(OrderDetails.OrderNumber))
                    {
                        stringBuilder += $" - {OrderDetails.OrderNumber}";
                    }

                    stringBuilder += ".";

                    #endregion
                }
                else
                {
                    #region Constuct Caption Header

                    stringBuilder += $"{LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "detailed_order")}: {LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, OrderSide == OrderSide.Sell ? "sellmode" : "buymode")}.";

                    #endregion
                }

                return stringBuilder;
            }
        }

        /// <summary>
        /// Returns the ID of the ViewMetaData attached to OwnerView, or an empty string when none
        /// is attached. ViewID below returns null in that case and also tolerates a null OwnerView.
        /// </summary>
        public override string GetViewId()
        {
            var metadata = (ViewMetaData)OwnerView.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties
                .ViewMetaDataProperty);

            if (metadata == null)
            {
                return string.Empty;
            }

            return metadata.ID;
        }

        /// <summary>
        /// Falls back to the main window's font when no settings model is set; FontFamily below
        /// does the same.
        /// </summary>
        public double FontSize
        {
            get
            {
                return SettingsModel?.FontSize ?? InfrastructureFacade.Instance.MainWindow.FontSize;
            }
        }

        public FontFamily FontFamily
        {
            get
            {
                return SettingsModel?.FontFamily ?? InfrastructureFacade.Instance.MainWindow.FontFamily;
            }
        }

        /// <summary>
        /// Null while there is no settings model. Otherwise it uses the buy or sell color for the
        /// current side, or OwnerView's background when that color is unset.
        /// </summary>
        public Brush BackgroundColor
        {
            get
            {
                if (SettingsModel == null)
                {
                    return null;
                }

                return IsBuy ? 
                    SettingsModel.ColorBuyOrder?.GetSolidBrush() ?? OwnerView.Background 
                    : SettingsModel.ColorSellOrder?.GetSolidBrush() ?? OwnerView.Background;
            }
        }

        /// <summary>
        /// Color.Multiply scales all four scRGB channels, alpha included, by 0.49. It uses the View
        /// background whenever BackgroundColor is null, and both sources are cast to
        /// SolidColorBrush.
        /// </summary>
        public Brush ExpanderBackgroundColor
        {
            get
            {
                return (new SolidColorBrush(Color.Multiply(BackgroundColor == null ? 
                    ((SolidColorBrush) View.Background).Color 
                    : ((SolidColorBrush) BackgroundColor).Color, 0.49f)));
            }
        }

        /// <summary>
        /// Uses the same source color as the expander brush, multiplied by 15 instead of 0.49.
        /// </summary>
        public Color LightExpanderBackgroundColor
        {
            get
            {
                return Color.Multiply(BackgroundColor == null ? ((SolidColorBrush)View.Background).Color : ((SolidColorBrush)BackgroundColor).Color, 15f);
            }
        }

        /// <summary>
        /// Every property derived from the settings is announced on each assignment, equal value or
        /// not, so the bindings re-read fonts, colors and placement.
        /// </summary>
        public DetailedOrderEntrySettingsModel SettingsModel
        {
            get
            {
                return _settingsModel;
            }

            set
            {
                _settingsModel = value;

                OnPropertyChanged(nameof(FontFamily));
                OnPropertyChanged(nameof(FontSize));
                OnPropertyChanged(nameof(BackgroundColor));
                OnPropertyChanged(nameof(ExpanderBackgroundColor));
                OnPropertyChanged(nameof(LightExpanderBackgroundColor));
                OnPropertyChanged(nameof(FieldsPlacementSettings));
                OnPropertyChanged(nameof(PanelsOrder));
                OnPropertyChanged(nameof(SettingsModel));
            }
        }

        public void SaveSettings()
        {
            SaveuniqueState();
        }

        /// <summary>
        /// While SettingsModel is null, a private instance is created once and reused, so
        /// placements set in that state are kept. Once a SettingsModel is assigned it is returned
        /// instead, and the private instance's placements are not copied into it.
        /// </summary>
        public DetailedOrderEntrySettingsModel FieldsPlacementSettings
        {
            get
            {
                if (SettingsModel == null)
                {
                    if (_fieldsPlacementSettings == null)
                    {
                        _fieldsPlacementSettings = new DetailedOrderEntrySettingsModel();
                    }
                    return _fieldsPlacementSettings;
                }
                else
                {
                    return SettingsModel;
                }
            }
        }

        /// <summary>
        /// Has its own private fallback, so with no SettingsModel this is a different object from
        /// FieldsPlacementSettings; with a SettingsModel, both return the same object.
        /// </summary>
        public DetailedOrderEntrySettingsModel PanelsOrder
        {
            get
            {
                if (SettingsModel == null)
                {
                    if (_panelsOrder == null)
                    {
                        _panelsOrder = new DetailedOrderEntrySettingsModel();
                    }
                    return _panelsOrder;
                }
                else
                {
                    return SettingsModel;
                }
            }
        }

        #endregion

        #region Overrided Functions

        /// <summary>
        /// The snapshot holds the current SettingsModel reference along with the section flags,
        /// link context and order side.
        /// </summary>
        public override DetailedOrderEntryPresistance GetStatObject()
        {
            return new DetailedOrderEntryPresistance()
            {
                SettingsModel = SettingsModel, 
                IsDetailedSectionExpanded = IsDetailedSectionExpanded, 
                IsPositionSectionExpanded = IsPositionSectionExpanded, 
                IsQouteSectionExpanded = IsQouteSectionExpanded,
                SelectedLinkContext = SelectedLinkContext,
                SelectedOrderSide = this.SelectedOrderSide
            };
        }

        /// <summary>
        /// Restores the settings first so the dependent bindings refresh, then the section flags
        /// and link context. The linking manager is told only when a context was saved, and the
        /// order side is taken only in workspace mode. Cached details and defaults are applied
        /// last, and an exception partway through leaves the earlier assignments in place.
        /// </summary>
        public override void PopulateStateObject(DetailedOrderEntryPresistance stateObjetct, PopulateStateMode populateStateMode )
        {
            try
            {
                if (stateObjetct != null)
                {
                    SettingsModel = stateObjetct.SettingsModel as DetailedOrderEntrySettingsModel;
                    IsDetailedSectionExpanded = stateObjetct.IsDetailedSectionExpanded;
                    IsPositionSectionExpanded = stateObjetct.IsPositionSectionExpanded;
                    IsQouteSectionExpanded = stateObjetct.IsQouteSectionExpanded;
                    SelectedLinkContext = stateObjetct.SelectedLinkContext;
                    if (SelectedLinkContext != null)
                        _linkingManager.NotifyLinkContextChange(this);
                    if (populateStateMode == PopulateStateMode.Workspace)
                        this.SelectedOrderSide = stateObjetct.SelectedOrderSide;
                    LoadCachedOrderDetails();
                    ApplySymbolRealtedDefaultValues();
                    ApplyOrderTypeDefaultValue();
                    ApplyOriginatorDefaultValue();
                }
            }
            catch (Exception e)
            {
                InfrastructureFacade.Instance.HandleException(e);
            }
        }

        /// <summary>
        /// A null state or a null saved settings model counts as unchanged. Otherwise the settings
        /// must be Equal and every other saved field must match.
        /// </summary>
        public override bool IsSameState(DetailedOrderEntryPresistance stateObjetct)
        {
            return stateObjetct == null || stateObjetct.SettingsModel == null ||
                                           (stateObjetct.SettingsModel.Equals(SettingsModel) &&
                                            stateObjetct.IsDetailedSectionExpanded == IsDetailedSectionExpanded &&
                                            stateObjetct.IsPositionSectionExpanded == IsPositionSectionExpanded &&
                                            stateObjetct.IsQouteSectionExpanded == IsQouteSectionExpanded &&
                                            stateObjetct.SelectedLinkContext == SelectedLinkContext &&
                                            stateObjetct.SelectedOrderSide==SelectedOrderSide);
        }
        #endregion
        #region Internal Functions

        /// <summary>
        /// Clearing SettingsModel makes the font, color and placement properties fall back to their
        /// defaults, and every section is reopened.
        /// </summary>
        internal void ResetOrderEntrySettings()
        {
            SettingsModel = null;
            IsDetailedSectionExpanded = true;
            IsQouteSectionExpanded = true;
            IsPositionSectionExpanded = true;
        }
        #endregion

        public override string ViewID
        {
            get
            {
                if (OwnerView != null)
                {
                    if (OwnerView.GetValue(VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.AttachedProperties.ViewsAttachedProperties.ViewMetaDataProperty) is ViewMetaData metadata)
                    {
                        return metadata.ID;
                    }
                }
                return null;
            }
        }

        #region ILink Implementation

        /// <summary>
        /// Links are offered only in Working mode; other modes get an empty list, so they take part
        /// in no linking.
        /// </summary>
        public BindingList<LinkIdentifiers> GetLinkIdentifiers()
        {
            return ScreenMode.Equals(ScreenMode.Working) ? new BindingList<LinkIdentifiers>() { LinkIdentifiers.Symbol, LinkIdentifiers.Client, LinkIdentifiers.Order } : new BindingList<LinkIdentifiers>();
        }

        /// <summary>
        /// Returns the object for each offered identifier; any other identifier gets null.
        /// </summary>
        public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType)
        {
            switch (objectType)
            {
                case LinkIdentifiers.Symbol:
                    return this.Symbol;
                case LinkIdentifiers.Client:
                    return this.SelectedClient;
                case LinkIdentifiers.Order:
                    return this.OrderDetails;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Accepts only a Symbol or a Client, and only in Working mode. Any other object, or any
        /// other mode, is ignored.
        /// </summary>
        public BaseModel LinkingObject
        {
            set
            {
                if (this.ScreenMode.Equals(ScreenMode.Working))
                {
                    //display in any cases the object transmited
                    if (value is Symbol)
                        SetSymbol(value as Symbol,true);
                    else if (value is Client)
                        SetClient(value as Client,true);
                }
            }
        }
        #endregion

        /// <summary>
        /// While a Working-mode order has no number yet, every feed is queued in
        /// FeedRecievedOrdersList. After that, only a feed with the same order number fills the
        /// response area. Any exception is passed to the infrastructure handler.
        /// </summary>
        private void OrderMonitorEventHandler(OrderDetails orderDetailsFeed)
        {
            try
            {
                if (OrderDetails != null)
                {
                    if (ScreenMode == ScreenMode.Working && string.IsNullOrEmpty(OrderDetails.OrderNumber))
                    {
                        FeedRecievedOrdersList.Add(orderDetailsFeed);
                    }
                    else if (orderDetailsFeed.OrderNumber.Equals(OrderDetails.OrderNumber))
                        PopulateResponseAreaFields(orderDetailsFeed);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        #region placement feed

        /// <summary>
        /// Returning early on an unchanged value means the highlight animation runs only on real
        /// changes. The other feed properties below follow the same pattern.
        /// </summary>
        public string OrderFeedTransactionType
        {
            get
            {
                return _orderFeedTransactionType;
            }
            set
            {
                if (value == _orderFeedTransactionType)
                {
                    return;
                }

                _orderFeedTransactionType = value;
                OnPropertyChanged(nameof(OrderFeedTransactionType));
                DoAnimation(View.TextBlockFeedTransactionType);
            }
        }

        public string OrderFeedExecutedQty
        {
            get
            {
                return _orderFeedExecutedQty;
            }
            set
            {
                if (value == _orderFeedExecutedQty)
                {
                    return;
                }

                _orderFeedExecutedQty = value;
                OnPropertyChanged(nameof(OrderFeedExecutedQty));
                DoAnimation(View.TextBlockFeedExecutedQty);
            }
        }

        public string OrderFeedRemainingQty
        {
            get
            {
                return _orderFeedRemainingQty;
            }
            set
            {
                if (value == _orderFeedRemainingQty)
                {
                    return;
                }

                _orderFeedRemainingQty = value;
                OnPropertyChanged(nameof(OrderFeedRemainingQty));
                DoAnimation(View.TextBlockFeedRemainingQty);
            }
        }

        public string OrderFeedStatus
        {
            get
            {
                return _orderFeedStatus;
            }
            set
            {
                if (value == _orderFeedStatus)
                {
                    return;
                }

                _orderFeedStatus = value;
                OnPropertyChanged(nameof(OrderFeedStatus));
                DoAnimation(View.TextBlockOrderFeedStatus);
            }
        }

        /// <summary>
        /// Nothing is animated while order details are being set. Dispatcher.Invoke runs the work
        /// synchronously on the view's thread.
        /// </summary>
        private void DoAnimation(FrameworkElement element)
        {
            if (_isSettingOrderDetails)
            {
                return;
            }

            View.Dispatcher.Invoke(() =>
            {
                // Retrieve the Storyboards from the view's resources
                var enlargeTextStoryboard =
                    this.View.FindResource("EnlargingText_Storyboard") as Storyboard;

                var elementTextChangeColorStoryboard =
                    this.View.FindResource("OrderStatusColor_Stoyboard") as Storyboard;

                // Do this to "connect" each animation element of the storyboard to the respective ui element
                enlargeTextStoryboard.Children.FirstOrDefault().SetValue(Storyboard.TargetProperty, element);
                // Both storyboards are shared resources, so the first child of each is retargeted
                // to this element before it starts.
                elementTextChangeColorStoryboard.Children.FirstOrDefault().SetValue(Storyboard.TargetProperty, element);

                lock (element)
                {
                    // Tag marks an element whose animation is running, so a change during an
                    // animation does not restart it.
                    if (string.IsNullOrEmpty(element.Tag?.ToString() ?? ""))
                    {
                        element.Tag = "storyBoardstoryBoard";

                        enlargeTextStoryboard.Begin(element);
                        elementTextChangeColorStoryboard.Begin(element);

                        EventHandler enlargeCompleted = null;
                        enlargeCompleted = delegate(object c, EventArgs e)
                        {
                            enlargeTextStoryboard.Completed -= enlargeCompleted;
                            lock (element)
                            {
                                // Replace removes every occurrence of the marker, so whichever
                                // storyboard finishes first clears the whole tag. Each handler
                                // detaches itself so it runs once.
                                element.Tag = (element.Tag?.ToString() ?? "").Replace("storyBoard", "");
                            }
                        };
                        enlargeTextStoryboard.Completed += enlargeCompleted;
                        EventHandler colorCompleted = null;
                        colorCompleted = delegate(object c, EventArgs e)
                        {
                            elementTextChangeColorStoryboard.Completed -= colorCompleted;
                            lock (element)
                            {
                                element.Tag = (element.Tag?.ToString() ?? "").Replace("storyBoard", "");
                            }
                        };
                        elementTextChangeColorStoryboard.Completed += colorCompleted;
                    }
                }
            });
        }

        public string PlacementMessage { get; set; }

        /// <summary>
        /// Assigning the response text also announces the two visibility properties that depend on
        /// it.
        /// </summary>
        public string ResponseText
        {
            get
            {
                return _responseText;
            }

            set
            {
                _responseText = value;
                OnPropertyChanged(nameof(ResponseText));
                OnPropertyChanged(nameof(ResponseTextVisibility));
                OnPropertyChanged(nameof(OrderDetailsVisibility));
            }
        }

        /// <summary>
        /// Visible only once the order has a number, that is, after it has been placed.
        /// </summary>
        public Visibility OrderUpdatedFieldsVisibility
        {
            get
            {
                return OrderDetails != null && (!String.IsNullOrEmpty(OrderDetails.OrderNumber)) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion
    }
}
