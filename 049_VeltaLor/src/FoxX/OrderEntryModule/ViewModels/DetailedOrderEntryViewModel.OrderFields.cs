/*
 * Holds the order fields of the order-entry view model. Most properties read and write straight
 * through the current OrderDetails object and raise change notifications so bound controls
 * refresh. Assigning OrderDetails goes through SetOrderDetails, which pushes client, symbol,
 * portfolio, custodian and cash account back through their own setters, so those setters' side
 * effects run in a fixed order. Price and Quantity clear the computed fee, amount and VAT fields
 * whenever their value changes. A subscription to the symbol's price feed keeps a market order's
 * price, the tolerance values and the NAT/MID progress bar in step with live updates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.OrderEntryModule.PersistenceObjects;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingInfrastructure.Events;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Order;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
	public partial class DetailedOrderEntryViewModel : SavableViewModel<DetailedOrderEntryPresistance>, IDataErrorInfo, ILinkable, IOrderCalculator
	{
		/// <summary>
		/// Picks the portfolio's first cash account whose currency short name matches the symbol's
		/// currency, assigns it to CashAccount and returns it. This only happens in Trading mode
		/// with both a symbol and a portfolio. Otherwise, or when no currency matches, it returns
		/// null and leaves CashAccount unchanged.
		/// </summary>
		private CashAccount UpdateCashAccountSelection(Symbol value)
		{
			if (value != null && this.ScreenMode == ScreenMode.Trading && this.Portfolio != null)
			{
				foreach (CashAccount item in this.Portfolio.CashAccounts)
				{
					if (item.Currency.ShortName == value.Currency.ShortName)
					{
						// The assignment raises CashAccount's change notification and also yields
						// the same account as the return value.
						return this.CashAccount = item;
					}
				}
			}

			return null;
		}

		public string PortfolioID
		{
			get;
			set;
		}

		public Portfolio Portfolio
		{
			get
			{
				return this.OrderDetails.Portfolio;
			}
			set
			{
				// A null portfolio, or one that is not Equal to the current one, clears contract
				// and position data. Re-assigning the same portfolio keeps that data.
				if (value == null || !value.Equals(this.OrderDetails.Portfolio))
				{
					this.ClearContractsData();
					this.ClearPositions(false);
				}
				this.OrderDetails.Portfolio = value;
				// Custodians are rebuilt for the new portfolio with no custodian preselected.
				this.PopulateCustodians(this.OrderDetails.Portfolio, null, this.Symbol);
				// Computed now and captured by the deferred delegate below, which falls back to it
				// later.
				CashAccount productCurrencyCashAccount = this.UpdateCashAccountSelection(this.Symbol);
				// BeginInvoke queues this delegate to run after the current call chain finishes.
				// By then SetOrderDetails has already restored its own cash account, and the first
				// check keeps any account that belongs to the new portfolio instead of overwriting
				// it.
				base.Dispatcher.BeginInvoke(new Action(delegate
				{
					if (value != null && value.CashAccounts != null && this.CashAccount != null && value.CashAccounts.Any((CashAccount x) => x.ID == this.CashAccount.ID))
					{
						return;
					}
					if (productCurrencyCashAccount != null)
					{
						this.CashAccount = productCurrencyCashAccount;
						return;
					}
					// Last fallback: the portfolio's first cash account, or null when the
					// portfolio is null or has no cash accounts.
					this.CashAccount = ((value == null || value.CashAccounts == null || value.CashAccounts.Count <= 0) ? null : value.CashAccounts[0]);
				}));
				base.OnPropertyChanged("Portfolio");
				base.OnPropertyChanged("IsAddConditionEnabled");
				// Only in Trading mode, and only while _isFromClientPortfolioCached is false. A
				// non-null portfolio is cached whenever SettingsModel exists. A null portfolio is
				// cached only when there are no settings or when portfolio caching is off.
				if (this.ScreenMode == ScreenMode.Trading && !this._isFromClientPortfolioCached && ((value != null && this.SettingsModel != null) || (value == null && (this.SettingsModel == null || (this.SettingsModel != null && !this.SettingsModel.IsCachingPortfolios)))))
				{
					_cachedOrderDetails.Portfolio = value;
					this._isFromClientPortfolioCached = false;
				}
				// Share availability is reloaded only when CanLoadCoreBankInfo allows it.
				if (this.CanLoadCoreBankInfo())
				{
					this.LoadAvailableShareInfo();
				}
				base.OnPropertyChanged("DisplayName");
			}
		}

		public SharesModel Shares
		{
			get
			{
				return this._shares;
			}
			set
			{
				this._shares = value;
				base.OnPropertyChanged("Shares");
			}
		}

		public PortfolioPositionModel Position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
				base.OnPropertyChanged("Position");
			}
		}

		public Custodian Custodian
		{
			get
			{
				return this.OrderDetails.Custodian;
			}
			set
			{
				this.OrderDetails.Custodian = value;
				base.OnPropertyChanged("Custodian");
			}
		}

		public CashAccount CashAccount
		{
			get
			{
				return this.OrderDetails.CashAccount;
			}
			set
			{
				this.OrderDetails.CashAccount = value;
				base.OnPropertyChanged("CashAccount");
			}
		}

		public OrderOriginatorDomainLookup SelectedOrderOriginarator
		{
			get
			{
				return this.OrderDetails.OrderOriginatorId;
			}
			set
			{
				this.OrderDetails.OrderOriginatorId = value;
				base.OnPropertyChanged("SelectedOrderOriginarator");
			}
		}

		public StopLossOrderField SelectedStopLossOrderField
		{
			get
			{
				// The getter defaults lazily to the first available field and writes it into
				// OrderDetails without raising a notification.
				if (this.OrderDetails.StopLossOrderField == null && this.StopLossOrderFields != null && this.StopLossOrderFields.Count > 0)
				{
					this.OrderDetails.StopLossOrderField = this.StopLossOrderFields[0];
				}
				return this.OrderDetails.StopLossOrderField;
			}
			set
			{
				this.OrderDetails.StopLossOrderField = value;
				base.OnPropertyChanged("SelectedStopLossOrderField");
			}
		}

		public StopLossDirection SelectedStopLossDirection
		{
			get
			{
				// Same lazy default as the stop-loss field: the first direction is used when none
				// has been chosen yet.
				if (this.OrderDetails.StopLossDirection == null && this.StopLosDirections != null && this.StopLosDirections.Count > 0)
				{
					this.OrderDetails.StopLossDirection = this.StopLosDirections[0];
				}
				return this.OrderDetails.StopLossDirection;
			}
			set
			{
				this.OrderDetails.StopLossDirection = value;
				base.OnPropertyChanged("SelectedStopLossDirection");
			}
		}

		/// <summary>
		/// Copies calculator results back into the form. In Trading mode it first aligns side,
		/// client, portfolio and symbol, changing each only when it differs. This avoids re-running
		/// setters with side effects, such as Portfolio clearing contracts. Client and portfolio
		/// are applied only when the calculator supplies both.
		/// </summary>
		public void UpdateOrderFromCalculator(OrderCalculatorModel calculatorModel)
		{
			if (this.ScreenMode == ScreenMode.Trading)
			{
				if (this.IsBuy != calculatorModel.OrderCalculatorType.IsBuy)
				{
					this.OrderSide = (calculatorModel.OrderCalculatorType.IsBuy ? OrderSide.Buy : OrderSide.Sell);
				}
				if (calculatorModel.Client != null && calculatorModel.Portfolio != null)
				{
					if (this.SelectedClient == null || this.SelectedClient.ID != calculatorModel.Client.ID)
					{
						this.SelectedClient = calculatorModel.Client;
					}
					if (this.Portfolio == null || this.Portfolio.ID != calculatorModel.Portfolio.ID)
					{
						this.Portfolio = calculatorModel.Portfolio;
					}
				}
				if (this.Symbol == null || this.Symbol != calculatorModel.Symbol)
				{
					this.Symbol = calculatorModel.Symbol;
				}
			}
			this.Quantity = new long?(calculatorModel.Quantity);
			// VAT is assigned after Quantity, because the Quantity setter zeroes VatAmount when
			// the quantity changes. A null calculator VAT becomes 0.
			decimal? vatAmount = calculatorModel.VatAmount;
			this.VatAmount = new decimal?(vatAmount.GetValueOrDefault());
			// Price is copied only for non-market orders. A market order's price comes from the
			// price feed subscription.
			if (!this.OrderType.IsMarketOrder)
			{
				this.Price = new decimal?(calculatorModel.Price);
			}
		}

		public bool IsDuplicatedOrder
		{
			get;
			set;
		}

		public OrderDetails OrderDetails
		{
			get
			{
				return this._orderDetails;
			}
			set
			{
				// For a duplicate, order number, status, amounts, executed and remaining
				// quantities and transaction data are cleared so the copy starts as a new order. A
				// basket order also keeps a clone in _tempBasketOrderDetails.
				if (this.IsDuplicatedOrder)
				{
					value.OrderNumber = string.Empty;
					value.OrderStatus = null;
					value.TradingAmount = 0m;
					value.OrderAmount = 0m;
					value.FeesAmount = 0m;
					value.RemainingQuantity = 0L;
					value.ExecutedAmount = 0m;
					value.ExecutedQuantity = 0L;
					value.TransactionStatus = null;
					value.TransactionType = null;
					this._tempBasketOrderDetails = (value.IsBasketOrder ? ((OrderDetails)value.Clone()) : null);
					this.HandleBasketOrderDetails(value);
					// SetOrderDetails runs under Order mode so the Trading-only cash account match
					// and portfolio caching in the Portfolio setter are skipped. The mode is then
					// switched back to Trading.
					this.ScreenMode = ScreenMode.Order;
					this.SetOrderDetails(value);
					this.ScreenMode = ScreenMode.Trading;
					this.HandelDuplicatedTimeToInforce(value);
				}
				else
				{
					this.SetOrderDetails(value);
				}
				// In Order mode the quantity editor shows what is still open. For example, an
				// order of 1000 with 400 executed and 600 remaining sets OriginalQuantity 1000,
				// ExecutedQuantity 400 and Quantity 600. The Quantity setter then zeroes the
				// computed amounts, since 600 differs from 1000. This step is skipped while
				// _isfromloclizationchanged is set.
				if (!this._isfromloclizationchanged && this.ScreenMode == ScreenMode.Order)
				{
					this.OriginalQuantity = this._orderDetails.Quantity;
					this.ExecutedQuantity = this._orderDetails.ExecutedQuantity;
					this.Quantity = new long?(this._orderDetails.RemainingQuantity);
				}
				// An empty property name tells bindings that every property changed, so the whole
				// view re-reads.
				base.OnPropertyChanged("");
			}
		}

		/// <summary>
		/// For a duplicated non-basket order, the expiry date is taken from the time-in-force's
		/// Date. The exceptions are GoodTillTime, and GoodTillDate when the order date is today or
		/// later; those keep their expiry.
		/// </summary>
		private void HandelDuplicatedTimeToInforce(OrderDetails value)
		{
			if (value != null && !value.IsBasketOrder && value.TimeToInforce != null && !value.TimeToInforce.ID.Equals(OrderPeriod.GoodTillTime) && (!value.TimeToInforce.ID.Equals(OrderPeriod.GoodTillDateId) || !(value.OrderDate >= DateTime.Today)))
			{
				value.ExpiryDate = value.TimeToInforce.Date;
			}
		}

		/// <summary>
		/// For basket orders, copies portfolio ID, custodian and cash account into the view model
		/// before SetOrderDetails runs. This reads value.Portfolio.ID directly.
		/// </summary>
		private void HandleBasketOrderDetails(OrderDetails value)
		{
			if (value != null && value.IsBasketOrder)
			{
				this.PortfolioID = value.Portfolio.ID;
				this.Custodian = value.Custodian;
				this.CashAccount = value.CashAccount;
			}
		}

		/// <summary>
		/// Custodian and cash account are captured before the Symbol and Portfolio setters and
		/// PopulateCustodians run, then restored at the end. Assigning _orderDetails first makes
		/// those setters write into the new order object.
		/// </summary>
		private void SetOrderDetails(OrderDetails value)
		{
			if (value.OrderType != null)
			{
				this.OrderSide = (value.OrderType.IsBuy ? OrderSide.Buy : OrderSide.Sell);
			}
			// The client is matched from ClientList by ID. When no client has that ID,
			// SelectedClient becomes null.
			this.SelectedClient = this.ClientList.FirstOrDefault((Client client) => client.ID == value.ClientID);
			Custodian custodian = value.Custodian;
			CashAccount cash = value.CashAccount;
			this._orderDetails = value;
			this.Symbol = value.Symbol;
			this.Portfolio = value.Portfolio;
			this._orderDetails = value;
			this.PopulateCustodians(this._orderDetails.Portfolio, this._orderDetails.Custodian, this.Symbol);
			this.CashAccount = cash;
			this.Custodian = custodian;
			this.FireSameDayRelatedEvents();
			// A stored contract number becomes a single-item contract list with zero remaining
			// quantity, so the contract selector can display it.
			if (!string.IsNullOrEmpty(value.ContractNumber))
			{
				this.OrderContracts = new ObservableCollection<OrderContract>
				{
					new OrderContract
					{
						ID = value.ContractNumber,
						RemainingQuantity = 0
					}
				};
				base.OnPropertyChanged("OrderContracts");
				base.OnPropertyChanged("SelectedOrderContract");
			}
		}

		private void FireSameDayRelatedEvents()
		{
			base.OnPropertyChanged("IsSameDayEnabled");
			base.OnPropertyChanged("SameDayVisibility");
		}

		public OrderType OrderType
		{
			get
			{
				return this.OrderDetails.OrderType;
			}
			// Hit-or-take orders zero quantity, price and trading amount. Stop orders expand the
			// detail section, reset the trigger price to zero and the direction to the first
			// entry, clear the stop-loss field and re-validate the stop-loss inputs.
			set
			{
				this.OrderDetails.OrderType = value;
				if (value != null)
				{
					if (value.IsHitOrTake)
					{
						this.Quantity = new long?(0L);
						this.Price = new decimal?(decimal.Zero);
						this.TradingAmount = new decimal?(decimal.Zero);
					}
					else if (value.IsStopOrder)
					{
						if (!this.IsDetailedSectionExpanded)
						{
							this.IsDetailedSectionExpanded = true;
						}
						this.StopLossTriggerPrice = decimal.Zero;
						// Written directly to OrderDetails, so the change notification is raised
						// explicitly two lines below.
						this.OrderDetails.StopLossDirection = ((this.StopLosDirections != null && this.StopLosDirections.Count > 0) ? this.StopLosDirections[0] : null);
						// Null makes the SelectedStopLossOrderField getter fall back to the first
						// available field on its next read.
						this.SelectedStopLossOrderField = null;
						base.OnPropertyChanged("SelectedStopLossDirection");
						this.ValidateOptionalFields("TriggerPrice", null);
						this.ValidateOptionalFields("TriggerPriceType", null);
						this.ValidateOptionalFields("StopLossDirection", null);
					}
				}
				// Runs for every order type, so switching to a market order immediately pulls the
				// evaluation price from the feed.
				this.RegisterInMarketOrderPriceFeed();
				base.OnPropertyChanged("OrderType");
				base.OnPropertyChanged("IsPriceEnabled");
				base.OnPropertyChanged("IsQuantityEnabled");
				base.OnPropertyChanged("TradingAmount");
				base.OnPropertyChanged("StopLossVisibility");
			}
		}

		/// <summary>
		/// Preset quantities are created on first read, and the same list instance is returned
		/// afterwards.
		/// </summary>
		public List<double> QuantityValuesList
		{
			get
			{
				if (this._quantityValuesList == null)
				{
					this._quantityValuesList = new List<double>
					{
						10.0,
						100.0,
						1000.0,
						10000.0
					};
				}
				return this._quantityValuesList;
			}
		}

		public long? Quantity
		{
			get
			{
				return new long?(this.OrderDetails.Quantity);
			}
			set
			{
				long? num = value;
				// Values above 999,999,999 are ignored, and so is an unchanged value. For example,
				// 1,000,000,000 leaves the quantity as it was. A null value passes this check and
				// is stored as 0.
				if ((num.GetValueOrDefault() > 999999999L && num != null) || this.OrderDetails.Quantity == value)
				{
					return;
				}
				// A real change clears fees, order amount and VAT figures so values computed for
				// the old quantity are not left on screen. Null compared with a stored 0 counts as
				// no change.
				if (value.GetValueOrDefault() != this.OrderDetails.Quantity)
				{
					this.FeesAmount = 0.0m;
					this.OrderAmount = 0.0m;
					this.VatAmount = new decimal?(0.0m);
					this.InVatAmount = 0.0m;
					this.OutVatAmount = 0.0m;
				}
				this.OrderDetails.Quantity = value.GetValueOrDefault();
				this._qtyChanged = true;
				base.OnPropertyChanged("Quantity");
				base.OnPropertyChanged("IsDiscVolumeEnabled");
				base.OnPropertyChanged("TradingAmount");
			}
		}

		public Visibility SharesView
		{
			get
			{
				// Visible only when the login state service reports the ViewShares action under
				// that code.
				if (this._logInStateManagerService.HasAction("FOXX20125", ViewShares))
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility PortofolioView
		{
			get
			{
				if (this._logInStateManagerService.HasAction("FOXX20125", ViewPortofolio))
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public long OriginalQuantity
		{
			get;
			set;
		}

		public long ExecutedQuantity
		{
			get;
			set;
		}

		public bool AttachAccountBalance
		{
			get
			{
				// The lookup is fetched on every read. The result is true only when no
				// CustomerVerificationProtocol entry has IsCoreBankAvailable; an empty lookup also
				// yields true.
				return new List<CustomerVerificationProtocol>(Array.ConvertAll(this._tradingLookupsService.GetLookup<CustomerVerificationProtocol>("").ToArray<BaseLookup>(), (BaseLookup item) => (CustomerVerificationProtocol)item)).Count((CustomerVerificationProtocol i) => i.IsCoreBankAvailable).Equals(0);
			}
		}

		/// <summary>
		/// Subscribes this view model to the order symbol's feed changes. The previous subscription
		/// is dropped first. Without a symbol, nothing is done.
		/// </summary>
		private void RegisterInMarketOrderPriceFeed()
		{
			if (this.OrderDetails == null || this.OrderDetails.Symbol == null)
			{
				return;
			}
			this.UnRegisterFromMarketOrderPriceFeed();
			this.OrderDetails.Symbol.PriceFeedModel.PropertyChanged += this.MarketOrderPricePropertyChanged;
			if (this.OrderType != null && this.OrderType.IsMarketOrder)
			{
				// For market orders the price is read by reflection.
				// Market.MarketOrderEvaluationPrice holds a SymbolPriceFeedModel property name,
				// and a null name sets the price to 0.
				this.Price = ((this.OrderDetails.Symbol.Market.MarketOrderEvaluationPrice == null) ? new decimal?(0m) : ((decimal?)typeof(SymbolPriceFeedModel).GetProperty(this.OrderDetails.Symbol.Market.MarketOrderEvaluationPrice).GetValue(this.OrderDetails.Symbol.PriceFeedModel, null)));
			}
		}

		/// <summary>
		/// Unsubscribes from the monitor event, requests cancellation of the three background
		/// workers, then detaches the localization and price feed handlers.
		/// </summary>
		public override void ViewClosing()
		{
			this._eventAggregator.GetEvent<OrderMonitorEvent>().Unsubscribe(this._subscriptionToken);
			this._orderCalculatorBackgroundWorker.CancelAsync();
			this._placeOrderBackgroundWorker.CancelAsync();
			this._simulateOrderBackgroundWorker.CancelAsync();
			base.ViewClosing();
			this.LocalizationService.PropertyChanged -= this.LocalizationServicePropertyChanged;
			this.UnRegisterFromMarketOrderPriceFeed();
		}

		protected internal void UnRegisterFromMarketOrderPriceFeed()
		{
			if (this.Symbol != null && this.Symbol.PriceFeedModel != null)
			{
				this.Symbol.PriceFeedModel.PropertyChanged -= this.MarketOrderPricePropertyChanged;
			}
		}

		/// <summary>
		/// Only one branch runs per event. Market orders follow the evaluation-price property. Bid
		/// or offer changes refresh the progress bar bounds. Tolerance changes refresh the
		/// tolerance values. Every branch except the first also repositions the bar.
		/// </summary>
		private void MarketOrderPricePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.OrderDetails.Symbol == null)
			{
				return;
			}
			if (this.OrderType != null && this.OrderType.IsMarketOrder && e.PropertyName.Equals(this.OrderDetails.Symbol.Market.MarketOrderEvaluationPrice))
			{
				this.Price = (decimal?)typeof(SymbolPriceFeedModel).GetProperty(this.OrderDetails.Symbol.Market.MarketOrderEvaluationPrice).GetValue(this.OrderDetails.Symbol.PriceFeedModel, null);
				return;
			}
			if ("BidPrice".Equals(e.PropertyName) || "OfferPrice".Equals(e.PropertyName))
			{
				base.OnPropertyChanged("NatMidProgressBarMaxValue");
				base.OnPropertyChanged("NatMidProgressBarMinValue");
				this.UpdateNatMidValues();
				return;
			}
			if ("TolerancePriceHigh".Equals(e.PropertyName) || "TolerancePriceLow".Equals(e.PropertyName))
			{
				base.OnPropertyChanged("ToleranceHigh");
				base.OnPropertyChanged("ToleranceLow");
				this.UpdateNatMidValues();
			}
		}

		/// <summary>
		/// Feed events can arrive off the UI thread. Invoke marshals synchronously onto the owner
		/// view's dispatcher; when already on that thread, the values are set directly.
		/// </summary>
		private void UpdateNatMidValues()
		{
			if (base.OwnerView.Dispatcher.CheckAccess())
			{
				this.SetNatMidValues();
				return;
			}
			base.OwnerView.Dispatcher.Invoke(new Action(this.SetNatMidValues));
		}

		/// <summary>
		/// Pushes price, labels and bounds to the progress bar control when one exists. A null
		/// price is drawn at 0.
		/// </summary>
		public void SetNatMidValues()
		{
			if (this.View.NatMidProgressBar != null)
			{
				this.View.NatMidProgressBar.MyValue = (double)this.Price.GetValueOrDefault();
				this.View.NatMidProgressBar.Value1 = this.NatMidProgressBarRightLabel;
				this.View.NatMidProgressBar.Value2 = this.NatMidProgressBarLeftLabel;
				this.View.NatMidProgressBar.MyMax = (double)this.NatMidProgressBarMaxValue;
				this.View.NatMidProgressBar.MyMin = (double)this.NatMidProgressBarMinValue;
			}
		}

		public decimal StopLossTriggerPrice
		{
			get
			{
				return this.OrderDetails.TriggerPrice;
			}
			set
			{
				this.OrderDetails.TriggerPrice = value;
				base.OnPropertyChanged("StopLossTriggerPrice");
			}
		}

		public decimal? Price
		{
			get
			{
				return this.OrderDetails.Price;
			}
			set
			{
				decimal? num = value;
				decimal? price = this.OrderDetails.Price;
				// Two nullables count as equal only when both are null or both hold the same
				// value. For example, 5 changed to null is a change and clears the computed
				// amounts.
				if (!(num.GetValueOrDefault() == price.GetValueOrDefault() & num != null == (price != null)))
				{
					this.FeesAmount = 0.0m;
					this.OrderAmount = 0.0m;
					this.VatAmount = new decimal?(0.0m);
					this.InVatAmount = 0.0m;
					this.OutVatAmount = 0.0m;
				}
				price = this.OrderDetails.Price;
				num = value;
				if (!(price.GetValueOrDefault() == num.GetValueOrDefault() & price != null == (num != null)))
				{
					this._priceChanged = true;
					// With tracing on, the old and new price and a stack trace are written to a
					// dedicated log before the price is stored.
					if (Constants.TracingMode)
					{
						InfrastructureFacade.Instance.Logger.Log(string.Concat(new string[]
						{
							"Price Will Change for ViewID ",
							base.ViewID,
							" From : ",
							this.OrderDetails.Price.ToString(),
							" To : ",
							(value != null) ? value.ToString() : null,
							" \n ",
							InfrastructureFacade.Instance.GetStackTrace()
						}), Category.Info, Priority.High, "Detailed_Price_Change.LOG");
						InfrastructureFacade.Instance.Logger.Log("Current Order Details = " + this.OrderDetails.ToString(), Category.Info, Priority.High, "Detailed_Price_Change.LOG");
					}
					this.OrderDetails.Price = value;
					base.OnPropertyChanged("Price");
					base.OnPropertyChanged("TradingAmount");
					// Moves the progress bar marker to the new price.
					this.UpdateNatMidValues();
					return;
				}
			}
		}

		/// <summary>
		/// Steps the price by the symbol's TickValue through GetNextPrice, treating a null price as
		/// 0. Without a symbol, nothing happens.
		/// </summary>
		public void SetNextPriceAccordingToTickValue(bool increment)
		{
			if (this.Symbol != null)
			{
				this.Price = new decimal?(this.GetNextPrice(this.Price.GetValueOrDefault(), this.Symbol.TickValue, increment));
			}
		}

		public void SetNextTriggerPriceAccordingToTickValue(bool increment)
		{
			if (this.Symbol != null)
			{
				// Same tick stepping, applied to the stop-loss trigger price.
				this.StopLossTriggerPrice = this.GetNextPrice(this.StopLossTriggerPrice, this.Symbol.TickValue, increment);
			}
		}

		public string ToleranceLowLabel
		{
			get
			{
				return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "TolLow", null);
			}
		}

		public string ToleranceHighLabel
		{
			get
			{
				return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "TolHigh", null);
			}
		}

		public decimal ToleranceLow
		{
			get
			{
				// Returns 0 when there is no symbol or feed, or the feed has no low tolerance.
				if (this.Symbol == null || this.Symbol.PriceFeedModel == null || !this.Symbol.PriceFeedModel.TolerancePriceLow.HasValue)
				{
					return 0m;
				}
				return this.Symbol.PriceFeedModel.TolerancePriceLow.Value;
			}
		}

		public decimal ToleranceHigh
		{
			get
			{
				if (this.Symbol == null || this.Symbol.PriceFeedModel == null || !this.Symbol.PriceFeedModel.TolerancePriceHigh.HasValue)
				{
					return 0m;
				}
				return this.Symbol.PriceFeedModel.TolerancePriceHigh.Value;
			}
		}

		public string NatMidProgressBarLeftLabel
		{
			get
			{
				// The labels swap ends with the side: buy reads MID on the left and NAT on the
				// right, and sell reads the reverse.
				if (!this.IsBuy)
				{
					return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "NAT", null);
				}
				return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "MID", null);
			}
		}

		public string NatMidProgressBarRightLabel
		{
			get
			{
				if (!this.IsBuy)
				{
					return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "MID", null);
				}
				return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "NAT", null);
			}
		}

		public decimal NatMidProgressBarMinValue
		{
			get
			{
				// Buy orders span mid to offer, and sell orders span bid to mid. For example, bid
				// 9.90 and offer 10.10 give a mid of 10.00, so buy runs 10.00 to 10.10 and sell
				// runs 9.90 to 10.00. The result is 0 when either price is missing.
				if (this.Symbol == null || this.Symbol.PriceFeedModel.BidPrice == null || this.Symbol.PriceFeedModel.OfferPrice == null)
				{
					return 0m;
				}
				if (!this.IsBuy)
				{
					return this.Symbol.PriceFeedModel.BidPrice.GetValueOrDefault();
				}
				return (this.Symbol.PriceFeedModel.BidPrice.Value + this.Symbol.PriceFeedModel.OfferPrice.Value) / 2m;
			}
		}

		public decimal NatMidProgressBarMaxValue
		{
			get
			{
				// Upper bound for the same ranges: offer for buy, mid for sell, and 0 when a price
				// is missing.
				if (this.Symbol == null || this.Symbol.PriceFeedModel.BidPrice == null || this.Symbol.PriceFeedModel.OfferPrice == null)
				{
					return 0m;
				}
				if (!this.IsBuy)
				{
					return (this.Symbol.PriceFeedModel.BidPrice.Value + this.Symbol.PriceFeedModel.OfferPrice.Value) / 2m;
				}
				return this.Symbol.PriceFeedModel.OfferPrice.Value;
			}
		}

		public string DatePickerToolTip
		{
			get
			{
				// For GoodTillDate, shows the MaxDate text followed by that period's Date in
				// MM/dd/yyyy form. A missing date formats as DateTime's default. Other periods get
				// an empty tooltip.
				if (this.TimeToInforce != null && this.TimeToInforce.ID.Equals(OrderPeriod.GoodTillDateId))
				{
					DateTime value = this.OrderPeriods.First((OrderPeriod period) => period.ID == OrderPeriod.GoodTillDateId).Date.GetValueOrDefault();
					return this.LocalizationService.GetResourceValue<string>(OrderEntryModuleResourceName, "MaxDate", null) + " " + string.Format("{0:MM/dd/yyyy}", value);
				}
				return "";
			}
		}
	}
}
