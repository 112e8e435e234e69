/*
 * Holds the layout settings for a detailed order-entry form: a grid row and column for each field,
 * a tab-order number for each field name, and a list of panels with localized names. The
 * constructor creates the tab-order map, fills it with defaults, then builds the panel list. The
 * row and column pairs are plain stored integers whose defaults come from the field initializers,
 * and nothing here checks that two fields share a cell. The constructor never sets HiddenFields.
 */
#region Usings
using System;
using System.Collections.Generic;


using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Models;
using VeltaLor.FoxX.OrderEntryModule.Model;


#endregion

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    #region DetailedOrderEntrySettingsModel
    /// <summary>
    /// With formatters that honor this attribute, such as BinaryFormatter, neither the constructor
    /// nor the field initializers run on deserialization, so the defaults below apply only to
    /// instances created with new.
    /// </summary>
    [Serializable]
    public class DetailedOrderEntrySettingsModel : OrderEntrySettingsModel
    {

        #region Constructors
        public DetailedOrderEntrySettingsModel()
        {
            // The dictionary has to exist before FillDefaultTabIndices runs, because that method
            // calls Add on it; swapping these two lines would throw a NullReferenceException.
            this.FieldsIndices = new Dictionary<string, int>();
            // Dictionary.Add throws ArgumentException on a key that is already present, so running
            // this fill a second time on the same map would fail.
            this.FillDefaultTabIndices();
            this.Panels = this.CreatePanelsDefaultValues();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds the three panels in a fixed order: Position, Quote, then Details. Each panel's
        /// Arabic name is looked up with the culture "ar" and its English name with null as the
        /// culture. InfrastructureFacade.Instance is used during construction, so its localization
        /// service must be ready before any instance is created.
        /// </summary>
        private List<BaseModel> CreatePanelsDefaultValues()
        {
            var lstOfPanels = new List<BaseModel>();
            var position = new BaseModel
            {
                ID = "Position",
                ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(DetailedOrderEntrySettingsModel.OrderEntryModuleResourceName, "Position", "ar"),
                EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(DetailedOrderEntrySettingsModel.OrderEntryModuleResourceName, "Position", null)
            };
            lstOfPanels.Add(position);
            // The variable name differs from the stored data; only the ID string "Quote" is kept
            // on the panel.
            var marketDepth = new BaseModel
            {
                ID = "Quote",
                ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(DetailedOrderEntrySettingsModel.OrderEntryModuleResourceName, "Quote", "ar"),
                EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(DetailedOrderEntrySettingsModel.OrderEntryModuleResourceName, "Quote", null)
            };
            lstOfPanels.Add(marketDepth);
            var details = new BaseModel
            {
                ID = "Details",
                ArabicFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(DetailedOrderEntrySettingsModel.OrderEntryModuleResourceName, "Details", "ar"),
                EnglishFullName = InfrastructureFacade.Instance.Localization.GetResourceValue<String>(DetailedOrderEntrySettingsModel.OrderEntryModuleResourceName, "Details", null)
            };
            lstOfPanels.Add(details);

            // A new list is built on each call, and the constructor assigns it to Panels.
            return lstOfPanels;
        }


        /// <summary>
        /// Maps a field name to its tab position, from 1 to 13, using fourteen keys. Date and Time
        /// both map to 1, so one position can belong to more than one field. Reading a key not
        /// added here with the indexer, for example OrderOriginator, throws KeyNotFoundException.
        /// </summary>
        private void FillDefaultTabIndices()
        {
            this.FieldsIndices.Add("Date", 1);
            this.FieldsIndices.Add("Time", 1);
            this.FieldsIndices.Add("CashAccount", 2);
            this.FieldsIndices.Add("DiscVolume", 3);
            this.FieldsIndices.Add("FillTerm", 4);
            this.FieldsIndices.Add("MinQuantity", 5);
            this.FieldsIndices.Add("Custodian", 6);
            this.FieldsIndices.Add("Suspended", 7);
            this.FieldsIndices.Add("Contract", 8);
            this.FieldsIndices.Add("TriggerPrice", 9);
            this.FieldsIndices.Add("TriggerPriceType", 10);
            this.FieldsIndices.Add("StopLossDirection", 11);
            this.FieldsIndices.Add("Comments", 12);
            this.FieldsIndices.Add("SameDay", 13);
        }
        #endregion

        #region Fields

        /// <summary>
        /// Resource base name passed to every lookup in CreatePanelsDefaultValues.
        /// </summary>
        private const string OrderEntryModuleResourceName = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";

        /// <summary>
        /// Fields without an initializer start at 0. With the defaults, row 0 holds Date at column
        /// 0, CashAccount at column 1 and DiscVolume at column 2.
        /// </summary>
        private int _dateColumn;
        private int _dateRow;
        private int _minQuantityColumn = 1;
        private int _minQuantityRow = 1;
        private int _sameDayColumn = 3;
        private int _sameDayRow = 2;
        private int _discVolumeColumn = 2;
        private int _discVolumeRow;
        private int _triggerPriceColumn = 1;
        private int _triggerPriceRow = 2;
        private int _triggerPriceTypeColumn;
        private int _triggerPriceTypeRow = 3;
        private int _stopLossDirectionColumn = 1;
        private int _stopLossDirectionRow = 3;
        /// <summary>
        /// Row 2 holds Contract at column 0, TriggerPrice at column 1, Comments at column 2 and
        /// SameDay at column 3.
        /// </summary>
        private int _contractColumn;
        private int _contractRow = 2;
        private int _commentsColumn = 2;
        private int _commentsRow = 2;
        /// <summary>
        /// Row 1 holds FillTerm at column 0, MinQuantity at column 1, Custodian at column 2 and
        /// Suspended at column 3.
        /// </summary>
        private int _fillTermColumn;
        private int _fillTermRow = 1;
        private int _custodianColumn = 2;
        private int _custodianRow = 1;
        private int _cashAccountColumn = 1;
        private int _cashAccountRow;
        private int _suspendedColumn = 3;
        private int _suspendedRow = 1;
        /// <summary>
        /// Row 3 holds TriggerPriceType at column 0, StopLossDirection at column 1 and
        /// OrderOriginator at column 2, so no two default fields share a cell.
        /// </summary>
        private int _orderOriginatorRow = 3;
        private int _orderOriginatorColumn = 2;
        #endregion

        #region Properties

        /// <summary>
        /// Each row and column setter stores the value as given, including negative numbers, and
        /// raises no change notification, so a form bound to these properties will not see later
        /// changes through this code.
        /// </summary>
        public int DateColumn
        {
            get { return this._dateColumn; }
            set { this._dateColumn = value; }
        }

        public int DateRow
        {
            get { return this._dateRow; }
            set { this._dateRow = value; }
        }

        public int MinQuantityColumn
        {
            get { return this._minQuantityColumn; }
            set { this._minQuantityColumn = value; }
        }

        public int MinQuantityRow
        {
            get { return this._minQuantityRow; }
            set { this._minQuantityRow = value; }
        }
        public int SameDayColumn
        {
            get { return this._sameDayColumn; }
            set { this._sameDayColumn = value; }
        }

        public int SameDayRow
        {
            get { return this._sameDayRow; }
            set { this._sameDayRow = value; }
        }

        public int DiscVolumeColumn
        {
            get { return this._discVolumeColumn; }
            set { this._discVolumeColumn = value; }
        }

        public int DiscVolumeRow
        {
            get { return this._discVolumeRow; }
            set { this._discVolumeRow = value; }
        }

        public int TriggerPriceColumn
        {
            get { return this._triggerPriceColumn; }
            set { this._triggerPriceColumn = value; }
        }

        public int TriggerPriceRow
        {
            get { return this._triggerPriceRow; }
            set { this._triggerPriceRow = value; }
        }

        public int TriggerPriceTypeColumn
        {
            get { return this._triggerPriceTypeColumn; }
            set { this._triggerPriceTypeColumn = value; }
        }

        public int TriggerPriceTypeRow
        {
            get { return this._triggerPriceTypeRow; }
            set { this._triggerPriceTypeRow = value; }
        }

        public int StopLossDirectionColumn
        {
            get { return this._stopLossDirectionColumn; }
            set { this._stopLossDirectionColumn = value; }
        }

        public int StopLossDirectionRow
        {
            get { return this._stopLossDirectionRow; }
            set { this._stopLossDirectionRow = value; }
        }

        public int ContractColumn
        {
            get { return this._contractColumn; }
            set { this._contractColumn = value; }
        }

        public int ContractRow
        {
            get { return this._contractRow; }
            set { this._contractRow = value; }
        }

        public int CommentsColumn
        {
            get { return this._commentsColumn; }
            set { this._commentsColumn = value; }
        }

        public int CommentsRow
        {
            get { return this._commentsRow; }
            set { this._commentsRow = value; }
        }

        public int FillTermColumn
        {
            get { return this._fillTermColumn; }
            set { this._fillTermColumn = value; }
        }

        public int FillTermRow
        {
            get { return this._fillTermRow; }
            set { this._fillTermRow = value; }
        }

        public int CustodianColumn
        {
            get { return this._custodianColumn; }
            set { this._custodianColumn = value; }
        }

        public int CustodianRow
        {
            get { return this._custodianRow; }
            set { this._custodianRow = value; }
        }

        public int CashAccountColumn
        {
            get { return this._cashAccountColumn; }
            set { this._cashAccountColumn = value; }
        }

        public int CashAccountRow
        {
            get { return this._cashAccountRow; }
            set { this._cashAccountRow = value; }
        }

        public int SuspendedColumn
        {
            get { return this._suspendedColumn; }
            set { this._suspendedColumn = value; }
        }

        public int SuspendedRow
        {
            get { return this._suspendedRow; }
            set { this._suspendedRow = value; }
        }

        /// <summary>
        /// This pair has a grid cell but no key in FieldsIndices.
        /// </summary>
        public int OrderOriginatorRow
        {
            get { return this._orderOriginatorRow; }
            set { this._orderOriginatorRow = value; }
        }

        public int OrderOriginatorColumn
        {
            get { return this._orderOriginatorColumn; }
            set { this._orderOriginatorColumn = value; }
        }

        /// <summary>
        /// Remains null until a caller assigns it, so any code that reads it has to handle null.
        /// </summary>
        public List<String> HiddenFields { get; set; }

        /// <summary>
        /// The public setter lets a caller replace the whole map, which drops the defaults added in
        /// the constructor.
        /// </summary>
        public Dictionary<String, int> FieldsIndices { get; set; }

        /// <summary>
        /// Holds the panels in the order CreatePanelsDefaultValues built them, unless a caller
        /// replaces the list.
        /// </summary>
        public List<BaseModel> Panels { get; set; }



        #endregion


    }
    #endregion

}
