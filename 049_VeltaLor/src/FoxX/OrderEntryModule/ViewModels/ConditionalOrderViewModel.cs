/*
 * Backs the editor for one condition of a conditional order and validates it for WPF binding
 * through IDataErrorInfo. Choosing an expression type (P, M, D or A) resets every selection and
 * visibility flag. It then shows the matching controls and loads that type's operators and
 * variables from static tables on ConditionalOrderAddView. Selections cascade: a symbol or index
 * clears the variable, the variable clears the operator, and the operator clears the entered
 * value, each step re-raising the flag that unlocks the next combo. Selecting a variable reads its
 * live value from the price or index feed by reflection into CurrentValueTxt.
 */
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using VeltaLor.FoxX.OrderEntryModule.Views;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    /// <summary>
    /// Only per-property messages reach the view, because Error below always returns null and the
    /// indexer holds all the rules.
    /// </summary>
    public class ConditionalOrderViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Resource base name used for DisplayName and for every validation message looked up in
        /// the indexer.
        /// </summary>
        private const string OrderEntryResx = "VeltaLor.FoxX.OrderEntryModule.Properties.Resources";

        private LocalizationService _localizationService = null;
        readonly ILookupsService _tradingService;
        private ExpressionUserControl _view;
        private ObservableCollection<COExpressionTypeModel> _expressionTypes;
        private ObservableCollection<COExpressionOperatorsModel> _operators;
        private ObservableCollection<COExpressionVariablesModel> _variables;

        #endregion


        #region Properties

        /// <summary>
        /// Used as the resource key whose localized value becomes DisplayName, so the title depends
        /// on which key the caller assigns.
        /// </summary>
        public string ViewKey { get; set; }
        public bool CanValidate { get; set; }

        public override string DisplayName
        {
            get { return InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, ViewKey, null); }
        }

        public ExpressionUserControl View
        {
            get { return _view; }
            set { _view = value; }
        }


        /// <summary>
        /// PopulateUiData fills the backing field directly in the constructor, so this setter and
        /// its notification are not used then.
        /// </summary>
        public ObservableCollection<COExpressionTypeModel> ExpressionTypes
        {
            get { return _expressionTypes; }
            set
            {
                _expressionTypes = value;
                OnPropertyChanged("ExpressionTypes");
            }
        }


        /// <summary>
        /// Replaced as a whole by PopulateOtherUiData when the expression type changes; the
        /// notification lets the bound combo pick up the new list.
        /// </summary>
        public ObservableCollection<COExpressionOperatorsModel> Operators
        {
            get { return _operators; }
            set
            {
                _operators = value;
                OnPropertyChanged("Operators");
            }
        }


        public ObservableCollection<COExpressionVariablesModel> Variables
        {
            get { return _variables; }
            set
            {
                _variables = value;
                OnPropertyChanged("Variables");
            }
        }


        private COExpressionTypeModel _expressionTypeEntry;
        public COExpressionTypeModel ExpressionTypeEntry
        {
            get { return _expressionTypeEntry; }
            set
            {
                // The equality guard matters because OnChangeExpressionType resets every
                // selection, so re-picking the same type would otherwise wipe the user's input.
                if (_expressionTypeEntry == value)
                    return;
                _expressionTypeEntry = value;
                OnPropertyChanged("ExpressionTypeEntry");
                OnChangeExpressionType();
            }
        }


        private Symbol _selectedSymbolCo;
        public Symbol SelectedSymbolCo
        {
            get { return _selectedSymbolCo; }
            set
            {
                _selectedSymbolCo = value;
                // Clearing SelectedVar cascades: its setter clears SelectedOp, which clears
                // ValueTxt, so a new symbol starts with no variable, operator or value.
                SelectedVar = null;
                OnPropertyChanged("SelectedSymbolCo");
                // IsVarCmbEnabled is computed, so its change has to be raised by hand whenever the
                // symbol or index changes.
                OnPropertyChanged("IsVarCmbEnabled");
            }
        }

        private Index _selectedIndexCo;
        public Index SelectedIndexCo
        {
            get { return _selectedIndexCo; }
            set
            {
                _selectedIndexCo = value;
                // Same cascade as for the symbol: the variable, operator and value are all cleared
                // when the index changes.
                SelectedVar = null;
                OnPropertyChanged("SelectedIndexCo");
                OnPropertyChanged("IsVarCmbEnabled");
            }
        }


        private COExpressionOperatorsModel _selectedDateTimeOp;
        public COExpressionOperatorsModel SelectedDateTimeOp
        {
            get { return _selectedDateTimeOp; }
            set
            {
                _selectedDateTimeOp = value;
                // A new date operator restarts the date at the current time; the SelectedDateTime
                // setter then applies its past-date rule.
                SelectedDateTime = DateTime.Now;
                OnPropertyChanged("SelectedDateTimeOp");
                OnPropertyChanged("IsDateTimeCtrlEnabled");
            }
        }
        private COExpressionVariablesModel _selectedVar;
        public COExpressionVariablesModel SelectedVar
        {
            get { return _selectedVar; }
            set
            {
                _selectedVar = value;
                // Clearing the operator here also clears ValueTxt through the SelectedOp setter.
                SelectedOp = null;
                OnPropertyChanged("SelectedVar");
                OnPropertyChanged("IsOpCmbEnabled");
                // Runs after the notifications to refresh CurrentValueTxt for the new variable;
                // with a null variable it returns without changing anything.
                OnSelectVariable();
            }
        }


        private DateTime _selectedDateTime;

        public DateTime SelectedDateTime
        {
            get { return _selectedDateTime; }
            set
            {
                // Any value earlier than now is replaced with the current time, so only now or a
                // later moment is stored. Example: a value one hour ago gives TotalDays of about
                // 0.04, above zero, so DateTime.Now is stored; a value one day ahead gives about
                // -1 and is kept as given.
                _selectedDateTime = (DateTime.Now.Subtract(value).TotalDays > 0) ? DateTime.Now : value; ;
                OnPropertyChanged("SelectedDateTime");
            }
        }


        private COExpressionOperatorsModel _selectedOp;
        public COExpressionOperatorsModel SelectedOp
        {
            get { return _selectedOp; }
            set
            {
                _selectedOp = value;
                // Changing the operator discards the typed value, so a value never outlives the
                // operator it was entered for.
                ValueTxt = null;
                OnPropertyChanged("SelectedOp");
                OnPropertyChanged("IsValTxtEnabled");
            }
        }


        //visibility properties

        Visibility _showSymbol;

        /// <summary>
        /// Each Show flag starts Collapsed through ResetAllVisibilityVars and is switched on per
        /// expression type in OnChangeExpressionType.
        /// </summary>
        public Visibility ShowSymbol
        {
            get { return _showSymbol; }
            set
            {
                _showSymbol = value;
                OnPropertyChanged("ShowSymbol");
            }
        }

        Visibility _showIndex;

        public Visibility ShowIndex
        {
            get { return _showIndex; }
            set
            {
                _showIndex = value;
                OnPropertyChanged("ShowIndex");
            }
        }

        Visibility _showDateTime;

        public Visibility ShowDateTime
        {
            get { return _showDateTime; }
            set
            {
                _showDateTime = value;
                OnPropertyChanged("ShowDateTime");
            }
        }

        Visibility _showAttachToOrder;

        public Visibility ShowAttachToOrder
        {
            get { return _showAttachToOrder; }
            set
            {
                _showAttachToOrder = value;
                OnPropertyChanged("ShowAttachToOrder");
            }
        }

        Visibility _showCommonControls;

        /// <summary>
        /// Visible only for types P and M; types D and A collapse it.
        /// </summary>
        public Visibility ShowCommonControls
        {
            get { return _showCommonControls; }
            set
            {
                _showCommonControls = value;
                OnPropertyChanged("ShowCommonControls");
            }
        }


        //disabled and Enabled properties

        public bool IsVarCmbEnabled
        {
            get
            {
                // The combos unlock in order: the variable needs a symbol or an index, the
                // operator needs a variable, and the value needs an operator.
                if (SelectedSymbolCo == null && SelectedIndexCo == null)
                    return false;

                return true;
            }
        }

        public bool IsOpCmbEnabled
        {
            get
            {
                if (SelectedVar == null)
                    return false;

                return true;
            }
        }

        public bool IsValTxtEnabled
        {
            get
            {
                if (SelectedOp == null)
                    return false;

                return true;
            }
        }

        public bool IsDateTimeCtrlEnabled
        {
            get
            {
                // The date control unlocks once a date operator is chosen, independent of the
                // symbol chain.
                if (SelectedDateTimeOp == null)
                    return false;

                return true;
            }
        }


        private string _orderNumber;
        public string OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
                OnPropertyChanged("OrderNumber");
            }
        }


        private string _valueTxt;
        public string ValueTxt
        {
            get { return _valueTxt; }
            set
            {
                _valueTxt = value;
                OnPropertyChanged("ValueTxt");
            }
        }


        /// <summary>
        /// Filled by OnSelectVariable with the chosen variable's current feed value: "0" when no
        /// feed is available and "" when the reflection read fails.
        /// </summary>
        private string _currentValueTxt;
        public string CurrentValueTxt
        {
            get { return _currentValueTxt; }
            set
            {
                _currentValueTxt = value;
                OnPropertyChanged("CurrentValueTxt");
            }
        }

        public ConditionalOrderAddView ConditionalViewReference { get; set; }

        #endregion


        #region Construction
        const int PreferedWidthValue = 700;
        const int PreferedHeightValue = 500;

        /// <summary>
        /// The reset runs first so every flag and selection starts Collapsed or null before the
        /// type list is loaded; OnSelectVariable returns early during it because no type is chosen
        /// yet.
        /// </summary>
        public ConditionalOrderViewModel()
        {
            this.ResetAllVisibilityVars();
            this.PopulateUiData();

            LogicalRegion = LogicalRegion.Center;
            // Preferred window size of 700 by 500.
            PreferdWidth = PreferedWidthValue;
            PreferdHeight = PreferedHeightValue;

        }

        #endregion Construction
        /// <summary>
        /// Always resets first, so any earlier symbol, index, variable, operator, value, date
        /// operator and order number are lost on every type change.
        /// </summary>
        public void OnChangeExpressionType()
        {
            this.ResetAllVisibilityVars();
            // A cleared type leaves every section collapsed and every selection empty.
            if (this.ExpressionTypeEntry == null)
                return;
            InfrastructureFacade.Instance.Logger.Log("[CO] Changing Expression Type to : \n" + this.ExpressionTypeEntry.ValueField, Category.Exception, Priority.High, "log.log");
            try
            {
                // P shows the symbol picker, M the index picker, D the date controls without the
                // common row, and A only the attach-to-order field. A loads no operator or
                // variable lists, so those collections keep what an earlier type loaded.
                switch (this.ExpressionTypeEntry.ValueField)
                {
                    case "P":
                        this.ShowSymbol = Visibility.Visible;
                        this.ShowCommonControls = Visibility.Visible;
                        this.PopulateOtherUiData("P");
                        break;
                    case "M":
                        this.ShowIndex = Visibility.Visible;
                        this.ShowCommonControls = Visibility.Visible;
                        this.PopulateOtherUiData("M");
                        break;
                    case "D":
                        this.ShowDateTime = Visibility.Visible;
                        this.ShowCommonControls = Visibility.Collapsed;
                        this.PopulateOtherUiData("D");
                        break;
                    case "A":
                        this.ShowAttachToOrder = Visibility.Visible;
                        this.ShowCommonControls = Visibility.Collapsed;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                // Any exception from the switch, including the static table lookups in
                // PopulateOtherUiData, is logged and swallowed; flags set before the failure keep
                // their new values.
                InfrastructureFacade.Instance.Logger.Log("Error While Setting Expression Type \n" + ex.Message, Category.Exception, Priority.High, "exceptions.log");
            }

        }

        /// <summary>
        /// Clearing SelectedSymbolCo and SelectedIndexCo already clears SelectedVar, SelectedOp and
        /// ValueTxt through the setter cascade, and the explicit assignments after them leave the
        /// same values. The date operator and order number are cleared only here.
        /// </summary>
        private void ResetAllVisibilityVars()
        {
            this.ShowSymbol = Visibility.Collapsed;
            this.ShowIndex = Visibility.Collapsed;
            this.ShowDateTime = Visibility.Collapsed;
            this.ShowAttachToOrder = Visibility.Collapsed;
            this.ShowCommonControls = Visibility.Collapsed;
            this.SelectedSymbolCo = null;
            this.SelectedIndexCo = null;
            this.SelectedVar = null;
            this.SelectedOp = null;
            // Clearing the date operator also sets SelectedDateTime to the current time through
            // its setter.
            this.SelectedDateTimeOp = null;
            this.ValueTxt = null;
            this.OrderNumber = null;
        }

        private void PopulateUiData()
        {
            this._expressionTypes = new ObservableCollection<COExpressionTypeModel>();
            // The new collection is replaced at once by the static list, so this view model holds
            // the same collection reference as ConditionalOrderAddView.AllExpressionTypes.
            this._expressionTypes = ConditionalOrderAddView.AllExpressionTypes;
            InfrastructureFacade.Instance.Logger.Log("[CO] Setting Expression Types \n", Category.Exception, Priority.High, "log.log");

        }

        /// <summary>
        /// Loads the operator and variable lists for a type from static tables keyed by the same
        /// letter. D loads only operators and leaves Variables as it was; any other value changes
        /// nothing.
        /// </summary>
        private void PopulateOtherUiData(string expressionTypeValue)
        {
            switch (expressionTypeValue)
            {
                case "P":
                    this.Operators = ConditionalOrderAddView.OpsDectionary["P"];
                    this.Variables = ConditionalOrderAddView.VarsDectionary["P"];
                    break;
                case "M":
                    this.Operators = ConditionalOrderAddView.OpsDectionary["M"];
                    this.Variables = ConditionalOrderAddView.VarsDectionary["M"];
                    break;
                case "D":
                    this.Operators = ConditionalOrderAddView.OpsDectionary["D"];

                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Maps the selected variable's ID to a property name on the feed model for the current
        /// type and stores that value as text in CurrentValueTxt. Types D and A, and IDs that match
        /// no branch, leave CurrentValueTxt unchanged.
        /// </summary>
        private void OnSelectVariable()
        {
            if (this.ExpressionTypeEntry == null || this.SelectedVar == null)
                return;

            switch (this.ExpressionTypeEntry.ValueField)
            {
                case "P":
                    // With no symbol or no price feed the current value shows "0". IDs 8, 9 and 10
                    // all read OfferQuantity, and an ID outside 1 to 12 matches no branch.
                    // Example: ID "7" reads OfferPrice from SelectedSymbolCo.PriceFeedModel.
                    if (this.SelectedSymbolCo == null || this.SelectedSymbolCo.PriceFeedModel == null)
                        CurrentValueTxt = "0";
                    else if (this.SelectedVar.variableIDField == "1")    //HighPrice
                        CurrentValueTxt = getSelectedFeedModel("P", "HighPrice");
                    else if (this.SelectedVar.variableIDField == "2")    //LowPrice
                        CurrentValueTxt = getSelectedFeedModel("P", "LowPrice");
                    else if (this.SelectedVar.variableIDField == "3")    //TotalVolumeTraded
                        CurrentValueTxt = getSelectedFeedModel("P", "TotalVolumeTraded");
                    else if (this.SelectedVar.variableIDField == "4")    //NetChangeDirection
                        CurrentValueTxt = getSelectedFeedModel("P", "NetChangeDirection");
                    else if (this.SelectedVar.variableIDField == "5")    //ChangePercentage
                        CurrentValueTxt = getSelectedFeedModel("P", "ChangePercentage");
                    else if (this.SelectedVar.variableIDField == "6")    //NetChange
                        CurrentValueTxt = getSelectedFeedModel("P", "NetChange");
                    else if (this.SelectedVar.variableIDField == "7")    //OfferPrice
                        CurrentValueTxt = getSelectedFeedModel("P", "OfferPrice");
                    else if (this.SelectedVar.variableIDField == "8" || this.SelectedVar.variableIDField == "9" || this.SelectedVar.variableIDField == "10")   //OfferQuantity
                        CurrentValueTxt = getSelectedFeedModel("P", "OfferQuantity");
                    else if (this.SelectedVar.variableIDField == "11")    //OpenPrice
                        CurrentValueTxt = getSelectedFeedModel("P", "OpenPrice");
                    else if (this.SelectedVar.variableIDField == "12")    //ClosePrice
                        CurrentValueTxt = getSelectedFeedModel("P", "ClosePrice");

                    break;
                case "M":
                    // The index branch also requires IndexFeedModel.Index to be set before
                    // reading. IDs 1 to 8 map to the index feed properties named in the calls
                    // below.
                    if (this.SelectedIndexCo == null || this.SelectedIndexCo.IndexFeedModel == null || this.SelectedIndexCo.IndexFeedModel.Index == null)
                        CurrentValueTxt = "0";
                    else if (this.SelectedVar.variableIDField == "1")    //IndexCurrentValue
                        CurrentValueTxt = getSelectedFeedModel("M", "IndexCurrentValue");
                    else if (this.SelectedVar.variableIDField == "2")    //HighPrice
                        CurrentValueTxt = getSelectedFeedModel("M", "HighPrice");
                    else if (this.SelectedVar.variableIDField == "3")    //LowPrice
                        CurrentValueTxt = getSelectedFeedModel("M", "LowPrice");
                    else if (this.SelectedVar.variableIDField == "4")    //PreviouslyClosed
                        CurrentValueTxt = getSelectedFeedModel("M", "PreviouslyClosed");
                    else if (this.SelectedVar.variableIDField == "5")    //ChangePercent
                        CurrentValueTxt = getSelectedFeedModel("M", "ChangePercent");
                    else if (this.SelectedVar.variableIDField == "6")    //TotalValue
                        CurrentValueTxt = getSelectedFeedModel("M", "TotalValue");
                    else if (this.SelectedVar.variableIDField == "7")    //TotalVolume
                        CurrentValueTxt = getSelectedFeedModel("M", "TotalVolume");
                    else if (this.SelectedVar.variableIDField == "8")    //InitialOpenValue
                        CurrentValueTxt = getSelectedFeedModel("M", "InitialOpenValue");

                    break;
            }



        }

        /// <summary>
        /// Reads a property by name via reflection from the symbol's price feed (P) or the index
        /// feed (M). A null property value gives "0". A name that is no property makes GetProperty
        /// return null, so GetValue throws, the catch logs it and "" is returned. Any other
        /// expressionType also returns "". Example: P with HighPrice holding 12.5 returns "12.5".
        /// </summary>
        public string getSelectedFeedModel(string expressionType, string propName)
        {
            try
            {

                if (expressionType == "P")
                {
                    // Relies on OnSelectVariable having null-checked SelectedSymbolCo and its
                    // PriceFeedModel; called with a null symbol, this throws into the catch below.
                    object propertyValue = typeof(SymbolPriceFeedModel).GetProperty(propName).GetValue(SelectedSymbolCo.PriceFeedModel, null);
                    InfrastructureFacade.Instance.Logger.Log("[CO] Setting Current " + expressionType + " Value = \n" + (propertyValue != null ? propertyValue.ToString() : null), Category.Info, Priority.High, "log.log");
                    return propertyValue != null ? propertyValue.ToString() : "0";
                }
                else if (expressionType == "M")
                {
                    object propertyValue = typeof(IndexFeedModel).GetProperty(propName).GetValue(SelectedIndexCo.IndexFeedModel, null);
                    InfrastructureFacade.Instance.Logger.Log("[CO] Setting Current " + expressionType + " Value = \n" + (propertyValue != null ? propertyValue.ToString() : null), Category.Info, Priority.High, "log.log");
                    return propertyValue != null ? propertyValue.ToString() : "0";

                }


            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log("Error While Setting Current value from Feed \n" + ex.Message, Category.Exception, Priority.High, "exceptions.log");
            }
            return "";
        }

        /// <summary>
        /// No object-level error is reported; all validation happens in the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns a localized message for the named property, or null when it is valid. The first
        /// matching branch decides. Each selection is required only where it applies: the symbol
        /// for P, the index for M, the date operator for D, the variable once a symbol or index is
        /// set, and the operator once a variable is set.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string result = null;
                if (propertyName == "ExpressionTypeEntry" && ExpressionTypeEntry == null)
                    result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                else if (propertyName == "SelectedSymbolCo" && SelectedSymbolCo == null && ExpressionTypeEntry != null && ExpressionTypeEntry.ValueField == "P")
                    result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                else if (propertyName == "SelectedVar" && SelectedVar == null && (SelectedSymbolCo != null || SelectedIndexCo != null))
                    result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                else if (propertyName == "SelectedOp" && SelectedOp == null && SelectedVar != null)
                    result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                else if (propertyName == "SelectedIndexCo" && SelectedIndexCo == null && ExpressionTypeEntry != null && ExpressionTypeEntry.ValueField == "M")
                    result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                else if (propertyName == "SelectedDateTimeOp" && SelectedDateTimeOp == null && ExpressionTypeEntry != null && ExpressionTypeEntry.ValueField == "D")
                    result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                else if (propertyName == "OrderNumber")
                {

                    Decimal decNumber;
                    // For type A an empty order number is an error. For any type, a non-empty
                    // number must parse as a decimal and must not be negative. Decimal.Parse is
                    // reached only after TryParse succeeded, since the first clause is false only
                    // when parsing worked or the text is empty. Example: "-3" parses, is below
                    // zero and is rejected; "12a" fails TryParse and is rejected.
                    if (ExpressionTypeEntry != null && ExpressionTypeEntry.ValueField == "A" && string.IsNullOrEmpty(OrderNumber))
                        result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_OrderNo", null);
                    else if ((!Decimal.TryParse(OrderNumber, out decNumber) && !string.IsNullOrEmpty(OrderNumber)) ||
                        (!string.IsNullOrEmpty(OrderNumber) && Decimal.Parse(OrderNumber) < 0))
                        result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_OrderNo", null);
                }
                else if (propertyName == "ValueTxt")
                {
                    Decimal decNumber;

                    // Numeric variables ("N") reject empty text once an operator is chosen, text
                    // that does not parse as a decimal, and negative numbers; "0" is accepted.
                    if (SelectedVar != null && SelectedVar.dataTypeField == "N")
                    {
                        if ((string.IsNullOrEmpty(ValueTxt) && SelectedOp != null) ||
                             (!Decimal.TryParse(ValueTxt, out decNumber) && !string.IsNullOrEmpty(ValueTxt)) ||
                             (!string.IsNullOrEmpty(ValueTxt) && Decimal.Parse(ValueTxt) < 0))
                            result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                    }
                    else if (SelectedVar != null && SelectedVar.dataTypeField == "C")
                    {
                        // && binds before ||, so this reads: non-empty text holding any character
                        // that is not a letter or digit, or empty text with an operator chosen.
                        // Example: "AB1" passes, "AB-1" fails on the hyphen, and "" fails only
                        // when SelectedOp is set. Data types other than N and C get no check.
                        if (!string.IsNullOrEmpty(ValueTxt) && ValueTxt.Any(ch => !Char.IsLetterOrDigit(ch)) ||
                            string.IsNullOrEmpty(ValueTxt) && SelectedOp != null)
                            result = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(OrderEntryResx, "Please_enter_a_valid_value", null);
                    }
                }

                // Null tells the binding the property is valid.
                return result;
            }
        }
    }

}
