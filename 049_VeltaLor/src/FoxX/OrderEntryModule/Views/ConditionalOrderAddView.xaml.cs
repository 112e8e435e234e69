/*
 * Lets the user build or edit one conditional-order condition as a vertical list of expression
 * editors joined by "&" labels, for either an order-entry view model or a detailed-order-entry
 * view model. Each constructor records which screen opened it in _originator, and every later
 * branch uses that value to pick the matching view model. Adding an expression appends an
 * ExpressionUserControl to BodyContainer and feeds its search boxes from the originator's symbols
 * and portfolio markets. On save, the logical tree is validated, then each editor is read back
 * through GetConditionDescription. That call appends a freshly built COExpressionModel to the
 * target condition before the owning view model is told to add or update it. Lookup collections
 * are held in static properties, so all open instances share whatever the most recent constructor
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;
using VeltaLor.Infrastructure.Controls.FoxDateTimePicker;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Utilities;

using VeltaLor.FoxX.OrderEntryInfrastructure;
using VeltaLor.FoxX.OrderEntryModule.ViewModels;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Models;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;

namespace VeltaLor.FoxX.OrderEntryModule.Views
{
    public partial class ConditionalOrderAddView : FoxViewBase
    {
        #region Fields

        /// <summary>
        /// Controls whether addExpression puts an "&amp;" label ahead of the next editor; it goes
        /// false after the first add and back to true when OnRemoveExpression empties
        /// BodyContainer.
        /// </summary>
        public bool IsFirstExpression = true;
        //[D] DetailedOrderEntry, [O] OrderEntry
        public string[] ScreenOriginator = { "D", "O" };

        /// <summary>
        /// Holds only the most recently added editor; earlier editors are reached through
        /// BodyContainer.Children.
        /// </summary>
        ExpressionUserControl _newExpression;

        Label And_lbl;
        Button _removeExpressionBtn;
        OrderEntryViewModel _viewModelOE;
        DetailedOrderEntryViewModel _viewModelDOE;
        ConditionalOrderViewModel _conditionalVM;
        VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services.IWindowsManagerService _windowsManagerService;

        /// <summary>
        /// Compared against "Add" and "Edit": the constructor preloads existing expressions only
        /// for "Edit", and the save handler runs one of two branches, doing nothing but closing for
        /// any other value.
        /// </summary>
        public string _popUpMode;
        private string _originator;

        #endregion
        #region Properties

        /// <summary>
        /// These static lookups are replaced by every constructor, so any instance reading them
        /// sees the sets from the last dialog created; OpsDectionary["A"] supplies the operator for
        /// order-number expressions.
        /// </summary>
        public static ILookupsService TradingLookupsService { get; set; }

        static ConditionalOrderModel ConditionalOrderLookups { get; set; }
        public static Dictionary<string, ObservableCollection<COExpressionOperatorsModel>> OpsDectionary { get; set; }
        public static Dictionary<string, ObservableCollection<COExpressionVariablesModel>> VarsDectionary { get; set; }
        public static ObservableCollection<COExpressionTypeModel> AllExpressionTypes { get; set; }

        /// <summary>
        /// Filled only in "Edit" mode, copied from the originating view model so the dialog can
        /// rebuild its expressions and later find the condition to replace.
        /// </summary>
        public COGlobalConditionModel selectedCondition { get; set; }

        public int selectedConditionIndex { get; set; }

        #endregion

        /// <summary>
        /// Order-entry variant; the only difference from the other constructor is which view model
        /// field is set and that _originator becomes ScreenOriginator[1].
        /// </summary>
        public ConditionalOrderAddView(OrderEntryViewModel viewModel, ILookupsService lookupsService, ConditionalOrderViewModel conditionalVM, string popupMode, VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services.IWindowsManagerService windowsManagerService)
        {
            // The DataContext is set before InitializeComponent so XAML bindings resolve against
            // conditionalVM from their first evaluation.
            DataContext = conditionalVM;
            InitializeComponent();
            _viewModelOE = viewModel;
            conditionalVM.CanValidate = true;
            // Save is bound to the view itself rather than the condition view model.
            btnSave.DataContext = this;

            // _originator and the view model must be set before the edit preload below, because
            // addExpression and AddMissingAtrributes read them to choose symbol and market
            // sources.
            _originator = ScreenOriginator[1];
            _conditionalVM = conditionalVM;
            _windowsManagerService = windowsManagerService;
            _popUpMode = popupMode;

            // init Dectionary for search right away
            TradingLookupsService = lookupsService;
            // The lookups are assigned before any expression is built, since the expression
            // controls and the order-number branch of GetConditionDescription depend on them.
            ConditionalOrderLookups = TradingLookupsService.CoDectionary;
            OpsDectionary = TradingLookupsService.OpsDectionary;
            VarsDectionary = TradingLookupsService.VarsDectionary;
            AllExpressionTypes = TradingLookupsService.AllExpressionTypes;

            // use editing data incase popup opened in Edit mode
            if (_popUpMode == "Edit")
            {
                // Runs inside the constructor, so in edit mode the dialog shows all existing
                // expressions before it first appears.
                OnEditExpressionBtnClick();
            }

            // subscribe to close popup dialog when escape key is clicked
            this.PreviewKeyDown += new KeyEventHandler(OnPreviewKeyDown);

        }

        /// <summary>
        /// Detailed-order-entry variant; it mirrors the other constructor step for step but stores
        /// _viewModelDOE and sets _originator to ScreenOriginator[0].
        /// </summary>
        public ConditionalOrderAddView(DetailedOrderEntryViewModel viewModel, ILookupsService lookupsService, ConditionalOrderViewModel conditionalVM, string popupMode, VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Services.IWindowsManagerService windowsManagerService)
        {
            DataContext = conditionalVM;
            InitializeComponent();
            _viewModelDOE = viewModel;
            conditionalVM.CanValidate = true;
            btnSave.DataContext = this;

            _originator = ScreenOriginator[0];
            _conditionalVM = conditionalVM;
            _windowsManagerService = windowsManagerService;
            _popUpMode = popupMode;

            // init Dectionary for search right away
            TradingLookupsService = lookupsService;
            ConditionalOrderLookups = TradingLookupsService.CoDectionary;
            OpsDectionary = TradingLookupsService.OpsDectionary;
            VarsDectionary = TradingLookupsService.VarsDectionary;
            AllExpressionTypes = TradingLookupsService.AllExpressionTypes;

            // use editing data incase popup opened in Edit mode
            if (_popUpMode == "Edit")
            {
                OnEditExpressionBtnClick();
            }

            // subscribe to close popup dialog when escape key is clicked
            this.PreviewKeyDown += new KeyEventHandler(OnPreviewKeyDown);

        }

        /// <summary>
        /// Rebuilds the editors for the condition being edited: it copies the selected condition
        /// and its index from the originating view model, then adds one editor per stored
        /// expression and pushes that expression's values into the view model resolved for it.
        /// </summary>
        private void OnEditExpressionBtnClick()
        {
            InfrastructureFacade.Instance.Logger.Log("Edit condition binding start", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");

            // Neither branch runs if _originator matches neither code, which leaves
            // selectedCondition null and makes the loop below throw.
            if (_originator == ScreenOriginator[0])
            {
                selectedCondition = _viewModelDOE.selectedCondition;
                selectedConditionIndex = _viewModelDOE.selectedConditionIndex;
            }
            else if (_originator == ScreenOriginator[1])
            {
                selectedCondition = _viewModelOE.selectedCondition;
                selectedConditionIndex = _viewModelOE.selectedConditionIndex;
            }


            // Expressions are replayed in stored order, so the editors, and later the rebuilt
            // expression list, keep the original sequence.
            foreach (COExpressionModel expression in selectedCondition.ExpressionsInCondition)
            {

                // make new expression object which will bind selected oderExpression
                addExpression();

                // first set exp type
                _conditionalVM.ExpressionTypeEntry = expression.CO_EXPRESSIONTYPE;

                // second, populate values based on type
                BindSelectedExpressionFields(expression);
            }

            InfrastructureFacade.Instance.Logger.Log("Edit condition binding finish", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");
        }

        private void OnAddExpressionBtnClick(object sender, RoutedEventArgs e)
        {
            addExpression();
        }

        /// <summary>
        /// BodyContainer alternates editor, "&amp;" label, editor, ...; with three expressions it
        /// holds five children, editors at 0, 2 and 4, which is the layout the save loop and
        /// OnRemoveExpression rely on.
        /// </summary>
        private void addExpression()
        {
            // don't put And splitter if it's first expression
            if (!IsFirstExpression)
                BodyContainer.Children.Add(CreateAndLabel());
            else
                IsFirstExpression = false;

            BodyContainer.Visibility = Visibility.Visible;

            // The container's result replaces _conditionalVM, so the new editor and the values the
            // edit loop writes right after this call both use this model, not the one passed to
            // the constructor.
            _conditionalVM = InfrastructureFacade.Instance.Container.Resolve<ConditionalOrderViewModel>();

            // The view model is handed to the editor at construction; later writes to
            // _conditionalVM reach this editor only until the next addExpression swaps the field.
            _newExpression = new ExpressionUserControl(_conditionalVM);


            // The remove button is found by name inside the editor, so renaming it in the editor's
            // XAML makes this cast receive null and the subscription throw.
            _removeExpressionBtn = (Button)_newExpression.FindName("Btn_removeExpression");
            _removeExpressionBtn.Click += new RoutedEventHandler(OnRemoveExpression);

            //bind autocomplete boxes
            AddMissingAtrributes(_newExpression);

            // The editor is added after its search boxes are configured, so they have item sources
            // by the time it appears.
            BodyContainer.Children.Add(_newExpression);

            _newExpression.lbl_expressionType.Visibility = Visibility.Visible;
            _newExpression.cmb_ExpressionType.Visibility = Visibility.Visible;

            //enabled/disable btnSave, save is disabled if there are no added expressions
            btnSave.IsEnabled = BodyContainer.Children.Count > 0;

            InfrastructureFacade.Instance.Logger.Log("Expression Added to Add/Edit container", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");
        }

        /// <summary>
        /// Copies one stored expression into the current _conditionalVM, choosing fields by the
        /// expression type's ValueField: "P" fills symbol, variable, operator and both values; "M"
        /// does the same with index fields; "D" sets the date-time operator and date; "A" sets only
        /// the order number; any other code sets nothing.
        /// </summary>
        private void BindSelectedExpressionFields(COExpressionModel expression)
        {
            try
            {
                // A failure here, such as a null CO_EXPRESSIONTYPE, is logged and swallowed, so
                // that editor stays partly filled while OnEditExpressionBtnClick goes on with the
                // next expression.
                switch (expression.CO_EXPRESSIONTYPE.ValueField)
                {
                    case "P":
                        _conditionalVM.SelectedSymbolCo = expression.SelectedSymbol;
                        _conditionalVM.SelectedVar = expression.CO_EXPRESSIONVARIABLES;
                        _conditionalVM.SelectedOp = expression.CO_EXPRESSIONOPERATORS;
                        _conditionalVM.ValueTxt = expression.SymbolValue;
                        _conditionalVM.CurrentValueTxt = expression.SymbolCurrentValue;
                        break;
                    case "M":
                        _conditionalVM.SelectedIndexCo = expression.SelectedIndex;
                        _conditionalVM.SelectedVar = expression.CO_EXPRESSIONVARIABLES;
                        _conditionalVM.SelectedOp = expression.CO_EXPRESSIONOPERATORS;
                        _conditionalVM.ValueTxt = expression.IndexValue;
                        _conditionalVM.CurrentValueTxt = expression.IndexCurrentValue;
                        break;
                    case "D":
                        _conditionalVM.SelectedDateTimeOp = expression.CO_EXPRESSIONOPERATORS;
                        _conditionalVM.SelectedDateTime = expression.CurrentDateTime;
                        break;
                    case "A":
                        _conditionalVM.OrderNumber = expression.OrderNo;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
            }
        }


        /// <summary>
        /// Reads one editor's controls by name, builds a display string and a new COExpressionModel
        /// for the chosen type, and appends the model to the target condition's
        /// ExpressionsInCondition. The model is added only when the type's required inputs are
        /// present; otherwise nothing is added and the returned string is empty.
        /// </summary>
        private string GetConditionDescription(COExpressionTypeModel ExpressionTypeEntry, Grid ExpressionContainer, int conditionIndex)
        {
            string ConditionDescription = "";
            string ConditionCurrentValDescription = "";
            COExpressionModel newExpression = null;

            try
            {

                // reset condition index if new condition is added
                if (_originator == ScreenOriginator[0])
                {
                    // An index of -1 means the newest condition: with three conditions in
                    // GlobalConditionsDectionary the expression goes to index 2.
                    if (conditionIndex == -1)
                        conditionIndex = _viewModelDOE.GlobalConditionsDectionary.Count - 1;
                }
                else if (_originator == ScreenOriginator[1])
                {
                    if (conditionIndex == -1)
                        conditionIndex = _viewModelOE.GlobalConditionsDectionary.Count - 1;
                }

                // The ValueField of the selected expression type decides which named controls are
                // read; an unknown code falls through and returns an empty description without
                // adding anything.
                switch (ExpressionTypeEntry.ValueField)
                {
                    case "P":
                        // These casts assume the editor's control names and item types; a missing
                        // control gives null and the member access throws into the catch below.
                        Symbol SelectedSymbol = (Symbol)((AutoCompleteBox)ExpressionContainer.FindName("SymbolNameFilterBox")).SelectedItem;
                        COExpressionVariablesModel SelectedVar = (COExpressionVariablesModel)((ComboBox)ExpressionContainer.FindName("cmb_var")).SelectedItem;
                        COExpressionOperatorsModel SelectedOp = (COExpressionOperatorsModel)((ComboBox)ExpressionContainer.FindName("cmb_op")).SelectedItem;
                        string SymbolValue = ((TextBox)ExpressionContainer.FindName("cmb_val")).Text;
                        string SymbolCurrentValue = ((TextBox)ExpressionContainer.FindName("cmb_currentVal")).Text;

                        // The expression is built only when symbol, variable and operator are all
                        // selected.
                        if (SelectedSymbol != null && SelectedVar != null && SelectedOp != null && SymbolValue != null && SymbolCurrentValue != null)
                        {
                            // The result has the form " & ( Product <ACS_ID> <variable> <short
                            // operator> <value> "; for ACS_ID 101, variable Price, short operator
                            // ">" and value 50 it reads " & ( Product 101 Price > 50 ".
                            ConditionDescription += " & ( Product " + SelectedSymbol.ACS_ID + " ";
                            ConditionDescription += SelectedVar.englishNameField + " ";
                            ConditionDescription += SelectedOp.getShortDesc(SelectedOp.operatorEnglishDescField) + " ";
                            ConditionDescription += SymbolValue + " ";

                            ConditionCurrentValDescription = "( currently = " + SymbolCurrentValue + " )";

                            // Operator, type and variable are copied field by field into new model
                            // objects, so later edits to the lookup items do not change the saved
                            // expression; expressionTypeField on operator and variable is taken
                            // from the entry type, not from the selected item.
                            newExpression = new COExpressionModel
                            {
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
                                {
                                    expressionTypeField = ExpressionTypeEntry.ValueField,
                                    operatorArabicDescField = SelectedOp.operatorArabicDescField,
                                    operatorEnglishDescField = SelectedOp.operatorEnglishDescField,
                                    operatorIdField = SelectedOp.operatorIdField
                                },

                                CO_EXPRESSIONTYPE = new COExpressionTypeModel
                                {
                                    ArabicNameField = ExpressionTypeEntry.ArabicNameField,
                                    LatinNameField = ExpressionTypeEntry.LatinNameField,
                                    ValueField = ExpressionTypeEntry.ValueField
                                },

                                CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel
                                {
                                    arabicNameField = SelectedVar.arabicNameField,
                                    dataTypeField = SelectedVar.dataTypeField,
                                    englishNameField = SelectedVar.englishNameField,
                                    expressionTypeField = ExpressionTypeEntry.ValueField,
                                    variableIDField = SelectedVar.variableIDField
                                },

                                SelectedSymbol = SelectedSymbol,
                                SymbolValue = SymbolValue,
                                SymbolCurrentValue = SymbolCurrentValue,
                                ConditionDescriptionNormal = ConditionDescription,
                                ConditionDescriptionBold = ConditionCurrentValDescription
                            };

                        }
                        break;

                    case "M":
                        // Same pattern as the symbol branch, but it reads the index search box,
                        // and the stored values go into the Index-specific properties of the
                        // model.
                        Index SelectedSymbolIndex = (Index)((AutoCompleteBox)ExpressionContainer.FindName("IndexNameFilterBox")).SelectedItem;
                        COExpressionVariablesModel SelectedVarIndex = (COExpressionVariablesModel)((ComboBox)ExpressionContainer.FindName("cmb_var")).SelectedItem;
                        COExpressionOperatorsModel SelectedOpIndex = (COExpressionOperatorsModel)((ComboBox)ExpressionContainer.FindName("cmb_op")).SelectedItem;
                        string SymbolValueIndex = ((TextBox)ExpressionContainer.FindName("cmb_val")).Text;
                        string SymbolCurrentValueIndex = ((TextBox)ExpressionContainer.FindName("cmb_currentVal")).Text;

                        if (SelectedSymbolIndex != null && SelectedVarIndex != null && SelectedOpIndex != null && SymbolValueIndex != null && SymbolCurrentValueIndex != null)
                        {
                            // The index object is joined into the text through its ToString, while
                            // the symbol branch uses the ACS_ID property.
                            ConditionDescription += " & ( Index " + SelectedSymbolIndex + " ";
                            ConditionDescription += SelectedVarIndex.englishNameField + " ";
                            ConditionDescription += SelectedOpIndex.getShortDesc(SelectedOpIndex.operatorEnglishDescField) + " ";
                            ConditionDescription += SymbolValueIndex + " ";

                            ConditionCurrentValDescription = "(currently = " + SymbolCurrentValueIndex + " )";


                            newExpression = new COExpressionModel
                            {
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
                                {
                                    expressionTypeField = ExpressionTypeEntry.ValueField,
                                    operatorArabicDescField = SelectedOpIndex.operatorArabicDescField,
                                    operatorEnglishDescField = SelectedOpIndex.operatorEnglishDescField,
                                    operatorIdField = SelectedOpIndex.operatorIdField
                                },

                                CO_EXPRESSIONTYPE = new COExpressionTypeModel
                                {
                                    ArabicNameField = ExpressionTypeEntry.ArabicNameField,
                                    LatinNameField = ExpressionTypeEntry.LatinNameField,
                                    ValueField = ExpressionTypeEntry.ValueField
                                },

                                CO_EXPRESSIONVARIABLES = new COExpressionVariablesModel
                                {
                                    arabicNameField = SelectedVarIndex.arabicNameField,
                                    dataTypeField = SelectedVarIndex.dataTypeField,
                                    englishNameField = SelectedVarIndex.englishNameField,
                                    expressionTypeField = ExpressionTypeEntry.ValueField,
                                    variableIDField = SelectedVarIndex.variableIDField
                                },

                                SelectedIndex = SelectedSymbolIndex,
                                IndexValue = SymbolValueIndex,
                                IndexCurrentValue = SymbolCurrentValueIndex,
                                ConditionDescriptionNormal = ConditionDescription,
                                ConditionDescriptionBold = ConditionCurrentValDescription
                            };

                        }
                        break;

                    case "D":
                        COExpressionOperatorsModel SelectedDateTimeOp = (COExpressionOperatorsModel)((ComboBox)ExpressionContainer.FindName("cmb_opDateTime")).SelectedItem;
                        // The picker must hold a value, since reading Value on an empty nullable
                        // throws InvalidOperationException, which reaches the catch below.
                        DateTime? DateTimeValue = ((FoxDateTimePicker)ExpressionContainer.FindName("DatePicker")).Value;
                        DateTime selectedDateTime = DateTimeValue.Value;

                        if (SelectedDateTimeOp != null)
                        {
                            // Unlike the product and index branches, the full English operator
                            // description is used here, and the date is formatted with the current
                            // culture's ToString.
                            ConditionDescription += " & ( Date And Time ";
                            ConditionDescription += SelectedDateTimeOp.operatorEnglishDescField + " ";
                            ConditionDescription += selectedDateTime.ToString();

                            newExpression = new COExpressionModel
                            {
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
                                {
                                    expressionTypeField = ExpressionTypeEntry.ValueField,
                                    operatorArabicDescField = SelectedDateTimeOp.operatorArabicDescField,
                                    operatorEnglishDescField = SelectedDateTimeOp.operatorEnglishDescField,
                                    operatorIdField = SelectedDateTimeOp.operatorIdField
                                },

                                CO_EXPRESSIONTYPE = new COExpressionTypeModel
                                {
                                    ArabicNameField = ExpressionTypeEntry.ArabicNameField,
                                    LatinNameField = ExpressionTypeEntry.LatinNameField,
                                    ValueField = ExpressionTypeEntry.ValueField
                                },
                                CurrentDateTime = selectedDateTime,
                                ConditionDescriptionNormal = ConditionDescription,
                                ConditionDescriptionBold = ""
                            };
                        }
                        break;

                    case "A":
                        string orderNumberVal = ((TextBox)ExpressionContainer.FindName("txt_OrderNo")).Text;

                        // Only the text box is read; the operator is not chosen by the user but
                        // taken from the first entry of OpsDectionary["A"], so that list must hold
                        // at least one item.
                        if (orderNumberVal != null)
                        {
                            ConditionDescription += " & ( Attach To Order = ";
                            ConditionDescription += orderNumberVal + " ";

                            // OrderValue and OrderNo both receive the same text; the description
                            // for order 123 is " & ( Attach To Order = 123 ".
                            newExpression = new COExpressionModel
                            {
                                CO_EXPRESSIONTYPE = new COExpressionTypeModel
                                {
                                    ArabicNameField = ExpressionTypeEntry.ArabicNameField,
                                    LatinNameField = ExpressionTypeEntry.LatinNameField,
                                    ValueField = ExpressionTypeEntry.ValueField
                                },
                                CO_EXPRESSIONOPERATORS = new COExpressionOperatorsModel
                                {
                                    expressionTypeField = ExpressionTypeEntry.ValueField,
                                    operatorArabicDescField = OpsDectionary["A"][0].operatorArabicDescField,
                                    operatorEnglishDescField = OpsDectionary["A"][0].operatorEnglishDescField,
                                    operatorIdField = OpsDectionary["A"][0].operatorIdField
                                },
                                OrderValue = orderNumberVal,
                                OrderNo = orderNumberVal,
                                ConditionDescriptionNormal = ConditionDescription,
                                ConditionDescriptionBold = ""
                            };


                        }
                        break;

                    default:
                        break;
                }

                // Which condition list receives the expression follows _originator, and
                // conditionIndex must fall within that list or indexing throws.
                if (newExpression != null)
                {
                    if (_originator == ScreenOriginator[0])
                    {
                        _viewModelDOE.GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(newExpression);
                    }
                    else if (_originator == ScreenOriginator[1])
                    {
                        _viewModelOE.GlobalConditionsDectionary[conditionIndex].ExpressionsInCondition.Add(newExpression);
                    }
                    newExpression = null;
                }


            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
                // The exception is rethrown after logging so the save handler's catch can undo the
                // partly rebuilt expression list.
                throw;
            }

            return ConditionDescription;
        }

        /// <summary>
        /// Builds a fresh bold white "&amp;" separator on each call; And_lbl keeps only the last
        /// one created.
        /// </summary>
        private Label CreateAndLabel()
        {
            And_lbl = new Label();
            And_lbl.Content = "&";
            And_lbl.FontSize = 20;
            And_lbl.Foreground = Brushes.White;
            And_lbl.HorizontalAlignment = HorizontalAlignment.Center;
            And_lbl.FontWeight = FontWeights.Bold;

            return And_lbl;
        }

        /// <summary>
        /// Sets up the editor's two search boxes: symbols come straight from the originator's
        /// AllSymbols, while the index list is gathered from the portfolio's market accounts. Any
        /// failure is logged and swallowed, leaving whatever was set before the failure in place.
        /// </summary>
        private void AddMissingAtrributes(ExpressionUserControl expression)
        {
            try
            {
                /* Symbol Searchbox Property */
                expression.SymbolNameFilterBox.SearchListProperties = "ID,ShortName, Market.ShortName, Currency.ShortName";
                // The property lists are comma-separated paths handed to the AutoCompleteBox;
                // symbol results display only ID, while the index box further down displays ID and
                // ShortName.
                expression.SymbolNameFilterBox.SearchableProperties = "ID, ShortName";
                expression.SymbolNameFilterBox.SearchDisplayedProperties = "ID";

                // Falls back to an empty list when the originator matches neither code, so the
                // index box gets an empty source instead of none.
                BindingList<MarketAccount> Market;

                if (_originator == ScreenOriginator[0])
                {
                    expression.SymbolNameFilterBox.ItemsSource = _viewModelDOE.AllSymbols;
                    Market = _viewModelDOE.OrderDetails.Portfolio.MarketAccounts;
                }
                else if (_originator == ScreenOriginator[1])
                {
                    expression.SymbolNameFilterBox.ItemsSource = _viewModelOE.AllSymbols;
                    Market = _viewModelOE.OrderDetails.Portfolio.MarketAccounts;
                }
                else
                {
                    Market = new BindingList<MarketAccount>();
                }


                /* Index Searchbox Property */
                ObservableCollection<VeltaLor.FoxX.PricingModelInfrastructure.Models.Index> SymbolIndicesList = new ObservableCollection<VeltaLor.FoxX.PricingModelInfrastructure.Models.Index>();

                // Indices are flattened in account order with no de-duplication: two accounts with
                // 2 and 3 indices give 5 entries, and accounts on the same market repeat its
                // indices.
                foreach (MarketAccount ma in Market)
                {
                    foreach (VeltaLor.FoxX.PricingModelInfrastructure.Models.Index ind in ma.Market.Indices)
                    {
                        SymbolIndicesList.Add(ind);
                    }
                }

                expression.IndexNameFilterBox.SearchListProperties = "ID,ShortName, Market.ShortName, Currency.ShortName";
                expression.IndexNameFilterBox.SearchableProperties = "ID, ShortName";
                expression.IndexNameFilterBox.SearchDisplayedProperties = "ID, ShortName";

                expression.IndexNameFilterBox.ItemsSource = SymbolIndicesList;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
            }
        }

        /// <summary>
        /// Removes the clicked editor together with one neighbouring "&amp;" label, so the
        /// editor/label alternation stays intact.
        /// </summary>
        void OnRemoveExpression(object sender, RoutedEventArgs e)
        {
            try
            {
                // The click's original source is the button inside the editor, so walking up the
                // visual tree finds the ExpressionUserControl that owns it.
                ExpressionUserControl parent = FindParent<ExpressionUserControl>((ButtonBase)e.OriginalSource);
                int currentIndex = BodyContainer.Children.IndexOf(parent);

                // check if we need to remove an And label
                int removalIndex = 0;
                // For [E0, &, E1, &, E2], removing E1 at 2 first drops the label at 3, and
                // removing E2 at 4 drops the label at 3; a lone editor has no label to drop, so
                // neither branch runs.
                if (currentIndex != (BodyContainer.Children.Count - 1))
                {
                    //And after end
                    removalIndex = currentIndex + 1;
                    BodyContainer.Children.RemoveAt(removalIndex);

                }
                else if (BodyContainer.Children.Count > 1 && currentIndex == (BodyContainer.Children.Count - 1))
                {
                    //And
                    removalIndex = currentIndex - 1;
                    BodyContainer.Children.RemoveAt(removalIndex);
                }

                // The editor is removed by reference after the label, because RemoveAt above
                // shifted indexes but not the editor object.
                BodyContainer.Children.Remove(parent);

                // reset IsFirstExpression flag if all expressions are deleted to remove the And splitter for the first expression
                if (BodyContainer.Children.Count == 0)
                {
                    IsFirstExpression = true;
                }

                //enabled/disable btnSave, save is disabled if there are no added expressions
                btnSave.IsEnabled = BodyContainer.Children.Count > 0;
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
            }
        }

        // A method that finds a parent of specific type
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            // we’ve reached the end of the tree
            if (parentObject == null)
            {
                // Reaching the root without a match returns null, which callers must handle.
                return null;
            }

            // check if the parent matches the type we’re looking for
            T parent = parentObject as T;
            // The nearest ancestor of type T wins; the walk stops at the first match.
            if (parent != null)
            {
                return parent;
            }
            else
            {
                // Recusively call function to get next level up
                return FindParent<T>(parentObject);
            }
        }

        // validates obj and children
        bool IsValidCondition(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors and all
            // of its children (that are dependency objects) are error-free.
            return !Validation.GetHasError(obj) &&
            LogicalTreeHelper.GetChildren(obj)
            .OfType<DependencyObject>()
            .All(IsValidCondition);
        }

        /// <summary>
        /// Validates the whole dialog, then either creates a new condition or rebuilds the edited
        /// one from the current editors, and closes the view on success. Invalid input shows a
        /// message and keeps the dialog open. An exception rolls back the expressions already
        /// written.
        /// </summary>
        void OnSaveConditionDialogClick(object sender, RoutedEventArgs e)
        {
            ObservableCollection<COExpressionModel> oldExpressions = null;
            try
            {
                // IsValidCondition walks the logical tree recursively, so one binding error on any
                // nested control blocks the save.
                if (IsValidCondition(MainContainer))
                {
                    //ADD new Condition
                    if (_popUpMode == "Add")
                    {
                        //Loop on added expressions and construct conditiondescription for display & ConditionsDectionary for saving
                        for (int i = 0; i < BodyContainer.Children.Count; i += 2)
                        {
                            // Stepping by 2 visits only the editors at even positions, skipping
                            // the "&" labels between them.
                            Grid ExpressionContainer = (Grid)((ExpressionUserControl)BodyContainer.Children[i]).FindName("ExpressionContainer");
                            ComboBox cmb_ExpressionType = (ComboBox)ExpressionContainer.FindName("cmb_ExpressionType");
                            var expressionTypeModl = (COExpressionTypeModel)cmb_ExpressionType.SelectedItem;
                            // Index -1 sends each expression to the last condition in the
                            // originator's list, so that condition entry must exist before this
                            // loop runs.
                            GetConditionDescription(expressionTypeModl, ExpressionContainer, -1);

                        }

                        // AddCondition is called after all expressions have been appended, so the
                        // view model sees the finished list.
                        if (_originator == ScreenOriginator[0])
                        {
                            _viewModelDOE.AddCondition();
                        }
                        else
                        {
                            _viewModelOE.AddCondition();
                        }
                    }
                    else if (_popUpMode == "Edit")
                    {
                        // remove old expressions and assign new ExpressionsList
                        if (_originator == ScreenOriginator[0])
                        {
                            // selectedConditionIndex is halved by integer division to index
                            // GlobalConditionsDectionary: 4 and 5 both address entry 2. The old
                            // list is kept for rollback and replaced by an empty one so the
                            // editors below rebuild it from scratch.
                            oldExpressions = _viewModelDOE.GlobalConditionsDectionary[selectedConditionIndex / 2].ExpressionsInCondition;
                            _viewModelDOE.GlobalConditionsDectionary[selectedConditionIndex / 2].ExpressionsInCondition = new ObservableCollection<COExpressionModel>();
                        }
                        else
                        {
                            oldExpressions = _viewModelOE.GlobalConditionsDectionary[selectedConditionIndex / 2].ExpressionsInCondition;
                            _viewModelOE.GlobalConditionsDectionary[selectedConditionIndex / 2].ExpressionsInCondition = new ObservableCollection<COExpressionModel>();
                        }

                        //Loop on added expressions and construct conditiondescription for display & ConditionsDectionary for saving
                        for (int i = 0; i < BodyContainer.Children.Count; i += 2)
                        {
                            Grid ExpressionContainer = (Grid)((ExpressionUserControl)BodyContainer.Children[i]).FindName("ExpressionContainer");
                            ComboBox cmb_ExpressionType = (ComboBox)ExpressionContainer.FindName("cmb_ExpressionType");
                            var expressionTypeModl = (COExpressionTypeModel)cmb_ExpressionType.SelectedItem;
                            // Every editor appends to the emptied list in the same condition, so
                            // removed editors drop out and new ones are added in display order.
                            GetConditionDescription(expressionTypeModl, ExpressionContainer, selectedConditionIndex / 2);
                        }


                        if (_originator == ScreenOriginator[0])
                        {
                            // UpdateCondition receives the rebuilt collection, which is the same
                            // instance now stored on the condition.
                            _viewModelDOE.UpdateCondition(_viewModelDOE.GlobalConditionsDectionary[selectedConditionIndex / 2].ExpressionsInCondition);
                        }
                        else
                        {
                            _viewModelOE.UpdateCondition(_viewModelOE.GlobalConditionsDectionary[selectedConditionIndex / 2].ExpressionsInCondition);
                        }

                    }
                    // The view closes only after a valid save; the invalid branch below leaves it
                    // open so the user can correct the input.
                    _windowsManagerService.RemoveViewFromWindow(this);

                }
                else
                {
                    // Err_Condition and Err_Condition_title are passed as keys to the view model's
                    // ShowCustomMsg.
                    if (_originator == ScreenOriginator[0])
                    {
                        _viewModelDOE.ShowCustomMsg("Err_Condition", "Err_Condition_title");
                    }
                    else
                    {
                        _viewModelOE.ShowCustomMsg("Err_Condition", "Err_Condition_title");
                    }

                }

            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.Logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High, "exceptions.log");
                // Any originator other than ScreenOriginator[0] is treated as order entry here,
                // matching the else branches above.
                var conditions = _originator == ScreenOriginator[0] ? _viewModelDOE.GlobalConditionsDectionary : _viewModelOE.GlobalConditionsDectionary;
                if (_popUpMode == "Add")
                {
                    // In add mode the partly filled last condition has its expressions cleared,
                    // since some editors may already have appended to it before the failure.
                    conditions[conditions.Count - 1].ExpressionsInCondition.Clear();
                }
                else if (oldExpressions != null)
                {
                    // In edit mode the saved list is put back only if the swap above had already
                    // happened; otherwise the condition was never altered.
                    conditions[selectedConditionIndex / 2].ExpressionsInCondition = oldExpressions;
                }
            }
        }

        #region Close dialog

        /// <summary>
        /// close Add/Edit Condition dialog on 'Esc'
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        void OnPreviewKeyDown(object o, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels from the root, so Escape is caught here before any child
            // control can consume it.
            if (e.Key == Key.Escape)
            {
                OnCloseDialogClick(null, null);
                // Marking the key handled stops it from reaching child controls after the dialog
                // has closed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// close Add/Edit Condition dialog on 'Close' btn click
        /// </summary>
        public void OnCloseDialogClick(object sender, RoutedEventArgs e)
        {
            // The originating view model's CleanupGlobalConditionsDectionary is run before the
            // view is removed, on both Escape and the Close button.
            if (_originator == ScreenOriginator[0])
            {
                _viewModelDOE.CleanupGlobalConditionsDectionary();
            }
            else
            {
                _viewModelOE.CleanupGlobalConditionsDectionary();
            }

            // Cancelling does not go through validation or the save handler.
            _windowsManagerService.RemoveViewFromWindow(this);
            InfrastructureFacade.Instance.Logger.Log("[CO] Closing Condition Dialog", Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.High, "log.log");
        }

        #endregion
    }
}
