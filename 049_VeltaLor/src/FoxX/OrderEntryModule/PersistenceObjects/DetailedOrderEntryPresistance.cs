/*
 * Extends the order entry persistence state with three flags recording whether the position, quote
 * and detailed sections of the detailed order entry screen are expanded. The flags default to
 * false when the object is newly created.
 */
using System;
using System.Windows;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingModelInfrastructure.Enums;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;

namespace VeltaLor.FoxX.OrderEntryModule.PersistenceObjects
{
    [Serializable()]
    public class DetailedOrderEntryPresistance : OrderEntryPersistenceObject
    {
        public Boolean IsPositionSectionExpanded { get; set; }
        public Boolean IsQouteSectionExpanded { get; set; }
        public Boolean IsDetailedSectionExpanded { get; set; }
    }
}
