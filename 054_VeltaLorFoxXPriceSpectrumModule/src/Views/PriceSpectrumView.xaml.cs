/*
 * Provides the code-behind for the price spectrum view, which shares its view model as the
 * DataContext and registers itself on that model. When constructed with a symbol that has both a
 * market ID and a symbol ID, the view preselects the matching symbol and collapses the filter
 * expander. Two routed commands with Alt+S and Alt+C gestures focus or clear the symbol picker.
 * The filter and settings commands toggle their expanders. Changes to font settings re-fit the
 * detail grid's rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.FoxX.PriceSpectrumModule.ViewModels;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.PriceSpectrumModule.Views
{
    public partial class PriceSpectrumView :FoxViewBase
    {
        public PriceSpectrumView(PriceSpectrumViewModel viewModel, Symbol si)
        {
            // The DataContext is assigned before InitializeComponent, so the bindings in the
            // markup find the view model as soon as they are created.
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.View = this;
            _viewModel.OwnerView = this;

            _filterCommand = new DelegateCommand<Object>(ExecuteFilterCommand);
            _settingsCommand = new DelegateCommand<Object>(ExecuteSettingsCommand);
            
            // Without a current selection, the filter expander opens so a symbol can be chosen.
            expander1.IsExpanded = _viewModel.SelectedSymbol == null;

            if (si != null && !string.IsNullOrEmpty(si.MarketID) && !string.IsNullOrEmpty(si.ID))
            {
                // Matching needs the same symbol ID and a non-null market with the same market ID.
                // If nothing matches, SelectedSymbol becomes null, yet the expander below is still
                // collapsed.
                _viewModel.SelectedSymbol= _viewModel.AllSymbols.FirstOrDefault(s => s.ID == si.ID && s.Market != null && s.Market.ID == si.MarketID);
                expander1.IsExpanded = false;

            }

            Grid_Details.PreviewMouseDown += Grid_Details_PreviewMouseButtonDown;
            // Binding the routed commands on the view lets their keyboard gestures run while focus
            // is anywhere inside it.
            CommandBinding selectBinding = new CommandBinding(SelectSymbolCommand, ExecuteSelectSymbolCommand, CanExecuteSelectSymbolCommand);
            this.CommandBindings.Add(selectBinding);

            CommandBinding clearBinding = new CommandBinding(ClearSymbolCommand, ExecuteClearSymbolCommand, CanExecuteClearSymbolCommand);
            this.CommandBindings.Add(clearBinding);
        }

        public const string FunctionCode = "FOXX10120";
        private readonly DelegateCommand<Object> _filterCommand;
        private readonly PriceSpectrumViewModel _viewModel;

        private ICommand _selectSymbolCommand;
        public ICommand SelectSymbolCommand
        {
            get
            {
                // The command is created lazily, once per view, with its owner type taken from the
                // runtime type of the view.
                if (_selectSymbolCommand == null)
                {
                    InputGestureCollection inputs = new InputGestureCollection();
                    inputs.Add(new KeyGesture(Key.S, ModifierKeys.Alt));
                    _selectSymbolCommand = new RoutedUICommand("SelectSymbol", "SelectSymbol", this.GetType(), inputs);
                }
                return _selectSymbolCommand;
            }
        }
        private void ExecuteSelectSymbolCommand(object sender, ExecutedRoutedEventArgs e)
        {
            AutoCompleteBoxUserSymbolName.Focus();
            // Selecting all the text lets the next keystrokes replace the current symbol name.
            AutoCompleteBoxUserSymbolName.SelectAllText();
        }
        private void CanExecuteSelectSymbolCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private ICommand _clearSymbolCommand;
        public ICommand ClearSymbolCommand
        {
            get
            {
                if (_clearSymbolCommand == null)
                {
                    InputGestureCollection inputs = new InputGestureCollection();
                    inputs.Add(new KeyGesture(Key.C, ModifierKeys.Alt));
                    _clearSymbolCommand = new RoutedUICommand("ClearSymbol", "ClearSymbol", this.GetType(), inputs);
                }
                return _clearSymbolCommand;
            }
        }
        private void ExecuteClearSymbolCommand(object sender, ExecutedRoutedEventArgs e)
        {
         	// Clearing the selection and then focusing the picker leaves the user ready to type a
         	// new symbol.
         	_viewModel.SelectedSymbol = null;
             AutoCompleteBoxUserSymbolName.Focus();
        }
        private void CanExecuteClearSymbolCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private readonly DelegateCommand<Object> _settingsCommand;
        public override ICommand SettingsCommand
        {
            get { return _settingsCommand; }
            // The setter discards its value, so the settings command is always the one created in
            // the constructor. The filter and link commands below follow the same pattern.
            set { }
        }
        
        public override FrameworkElement FirstFocusControl
        {
            get { return Grid_Details; }
        }


        protected void ExecuteSettingsCommand(object args)
        {
            settingexpander.ToggleExpansion();
        }

        protected void ExecuteFilterCommand(object args)
        {
            expander1.ToggleExpansion();
        }

        public override ViewModelBase Model
        {
            // Returns null when the DataContext is not a ViewModelBase.
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        public ICommand OprationsCommand
        {
            get;
            set;
        }
        public override ICommand FilterCommand
        {
            get { return _filterCommand; }
            set { }
        }

        public override ICommand LinkCommand
        {
            get
            {
                // The view has no link command, and the getter always returns null.
                return null;
            }

            set { }
        }

        private void SettingControl_FontSelectionChanged(object sender, RoutedEventArgs e)
        {
            // The rows are re-fitted after a font change because their heights depend on the font.
            // The font size handler below does the same.
            Grid_Details.RowAutoFit();
        }

        private void SettingControl_FontSizeSelectionChanged(object sender, RoutedEventArgs e)
        {
            Grid_Details.RowAutoFit();
        }
    }
}
