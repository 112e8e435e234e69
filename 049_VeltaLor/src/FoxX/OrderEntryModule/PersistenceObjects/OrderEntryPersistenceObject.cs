/*
 * Captures an order entry screen's state: screen mode, order side, settings, selected link
 * context, order details and whether extra details are shown. DetailedOrderEntryPresistance
 * extends it with section-expansion flags.
 */
using System;
using System.Windows;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.OrderEntryModule.Model;

namespace VeltaLor.FoxX.OrderEntryModule.PersistenceObjects
{
    [Serializable()]
    public class OrderEntryPersistenceObject
    {
        public ScreenMode ScreenMode { get; set; }
        /// <summary>
        /// Nested details object; it stays null unless assigned.
        /// </summary>
        public OrderDetailsPersistenceObject OrderDetails { get; set; }        
        public OrderSide OrderSide { get; set; }            
        public OrderEntrySettingsModel SettingsModel { get; set; }
        public LinkContext SelectedLinkContext { get; set; }
        public OrderSideModel SelectedOrderSide { get; set; }
        /// <summary>
        /// Despite the "Is" prefix, this holds a WPF Visibility value (Visible, Hidden or
        /// Collapsed), not a bool.
        /// </summary>
        public Visibility IsDisplayingOrderExtraDetails { get; set; }
    }
}
