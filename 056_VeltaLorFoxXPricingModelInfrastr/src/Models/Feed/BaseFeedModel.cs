/*
 * Abstract base for market feed messages. The [XmlInclude] list lets XmlSerializer write and read
 * the listed message types through a BaseFeedModel reference. A message refreshes from a newer
 * copy through one of two methods: UpdateFeedProperties, whose base version copies only the
 * sequence number, or UpdateAllProperties, which also copies identity, names and flags.
 * GetPropertiesWithValues lists every readable public property for logging, and
 * ClearFeedProperties blanks the nullable fields before a final delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed.Enums;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed
{
    [Serializable]
    [XmlInclude(typeof(IndexFeedModel))]
    [XmlInclude(typeof(MarketStatusFeedModel))]
    [XmlInclude(typeof(MarketSummaryFeedModel))]
    [XmlInclude(typeof(NewsFeedModel))]
    [XmlInclude(typeof(SymbolDepthByOrderFeedModel))]
    [XmlInclude(typeof(SymbolDepthByPriceFeedModel))]
    [XmlInclude(typeof(SymbolPriceFeedModel))]
    [XmlInclude(typeof(TradeFeedModel))]

    public abstract class BaseFeedModel: BaseBusiness
    {
        private const string BaseFeedModelLog = "BaseFeedModel.txt";

        public string MarketID { get; set; }
        /// <summary>
        /// The message id
        /// </summary>
        public override string ID { get; set; }

        public long SequenceNumber { get; set; }

        public virtual bool IsSnapShot { get; set; }

        public abstract FeedMessageTypes MessageType { get; }

        /// <summary>
        /// True for null, for empty text, or for the text "null" in any casing, so a feed field
        /// sent as "NULL" counts as missing.
        /// </summary>
        public static bool ISNullOrEmptyString(string str)
        {
            if(String.IsNullOrEmpty(str) ) return true;
            return str.ToLower().Equals("null");
        }

        public virtual void UpdateFeedProperties(BaseFeedModel updateModel)
        {
           this.SequenceNumber = updateModel.SequenceNumber;
        }
        #region UPDATE_ALL_PROPERTY_WITH_ANOTHER_OBJECT

        protected override void UpdatePropertiesAndLists(BaseModel updateModel, List<BaseModel> usedObjects)
        {
        }

        /// <summary>
        /// Copies the shared header fields from updateModel onto this instance, SequenceNumber
        /// included; it is virtual, so derived messages can override it to add their own fields.
        /// </summary>
        public virtual void UpdateAllProperties(BaseFeedModel updateModel)
        {
            this.ID = updateModel.ID;
            this.MarketID = updateModel.MarketID;
            this.ArabicShortName = updateModel.ArabicShortName;
            this.EnglishFullName = updateModel.EnglishFullName;
            this.EnglishShortName = updateModel.EnglishShortName;
            this.HideID = updateModel.HideID;
            this.IsSnapShot = updateModel.IsSnapShot;
            this.SequenceNumber = updateModel.SequenceNumber;
            this.IdCanBeInt = updateModel.IdCanBeInt;
            this.OperationResult = updateModel.OperationResult;
        }

        #endregion
        /// <summary>
        /// Used to return all the properties with Values for logging
        /// </summary>
        /// <returns></returns>
        public string GetPropertiesWithValues()
        {
            StringBuilder svalues = new StringBuilder();
            // Each readable public property of the runtime type becomes "Name = value , "; a null
            // value leaves nothing after the equals sign, and the last entry keeps its trailing
            // separator.
            foreach (var prop in this.GetType().GetProperties())
            {
                if (prop.CanRead)
                    svalues.Append(prop.Name + " = " + prop.GetValue(this, null)?.ToString() + " , ");
            }

            return svalues.ToString();
        }
        /// <summary>
        /// Used to clear all the message fileds in order to perform Final Delete
        /// </summary>
        public virtual void ClearFeedProperties()
        {
          foreach(PropertyInfo prop in this.GetType().GetProperties())
            {
                // Only Nullable<T> properties with a public setter are reset: a decimal? field
                // becomes null, while strings, lists and plain value types such as SequenceNumber
                // keep their values.
                if (prop.PropertyType.IsGenericType && prop.GetSetMethod() != null && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    prop.SetValue(this, null);
            }
        }
    }
}
