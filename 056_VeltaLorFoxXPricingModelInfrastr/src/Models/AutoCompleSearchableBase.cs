/*
 * Abstract base that gives autocomplete search one view of an entry: its ID, name, market, market
 * name and currency name. Each derived class supplies these values, and [XmlIgnore] keeps them out
 * of XML serialization.
 */
using System;
using System.Xml.Serialization;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models
{
    [Serializable]
    public abstract class AutoCompleSearchableBase : BaseModel
    {
        [XmlIgnore]
        public abstract string ACS_ID { get; }

        [XmlIgnore]
        public abstract string ACS_Name { get; }

        [XmlIgnore]
        public abstract string ACS_MarketName { get; }

        [XmlIgnore]
        public abstract string ACS_CurrencyName { get; }

        [XmlIgnore]
        public abstract MarketModel ACS_Market { get; }
    }
}
