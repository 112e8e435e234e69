/*
 * Base view shared by the three tickers. Its constructor creates a TickerViewModel as DataContext
 * and asks the subclass for its ticker control. It places that control in the XAML placeholder,
 * binds its template, speed, queue delay and data source to the view model, and tells the model
 * the ticker type. The filter command opens a settings dialog over the same view model. Because
 * CreateTickerControl runs inside this constructor, a subclass's override runs before that
 * subclass's own fields and constructor body are set.
 */
namespace VeltaLor.FoxX.TickerModule.Views
{
    #region Using Directives

    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using Infrastructure;
    using Infrastructure.Controls.PopupWindow;
    using Infrastructure.PrismExtensions;
    using Microsoft.Practices.Prism.Commands;
    using ViewModels;
    using ZenroLix.TickerInfrastructure.Controls.TickerControl;

    #endregion

    public abstract partial class TickerView
    {
        #region Fields
        /// <summary>
        /// Set in the constructor. Subclasses hook its double-click event in their own
        /// constructors, which run after it has been created.
        /// </summary>
        internal TickerControl TickerControl;
        #endregion //Fields

        #region Properties
        public override ViewModelBase Model
        {
            get { return DataContext as ViewModelBase; }
            set { DataContext = value; }
        }

        public ICommand OprationsCommand
        {
            get { return null; }
            set { }
        }



        public override ICommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
            set
            {
            }
        }




        public override ICommand LinkCommand
        {
            get { return null; }
            set { }
        }

        public override ICommand SettingsCommand
        {
            get { return null; }
            set { }
        }
        #endregion //Properites

        #region Commands
        private readonly DelegateCommand<object> _filterCommand;
        #endregion //Commands

        protected abstract TickerControl CreateTickerControl();

        #region Constructors
        /// <summary>
        /// Class constructor.
        /// </summary>
        protected TickerView()
        {
            var viewModel = new TickerViewModel();
            // InitializeComponent must run before TickerPlaceHolder is used, since the placeholder
            // comes from the XAML.
            InitializeComponent();

            DataContext = viewModel;
            viewModel.View = this;
            viewModel.OwnerView = this;

            _filterCommand = new DelegateCommand<object>(ExecuteFilterCommand);
            
            //Create ticker control
            this.TickerControl = CreateTickerControl();

            // Clearing first leaves the placeholder holding only this control. The control
            // inherits the view's DataContext, so the path-only bindings below resolve against the
            // TickerViewModel.
            TickerPlaceHolder.Children.Clear();
            TickerPlaceHolder.Children.Add(this.TickerControl);

            AttachTickerBindings();

            // The type comes from the created control, so this call must follow
            // CreateTickerControl.
            viewModel.SetTickerType(this.TickerControl.TickerType);
        }
        #endregion //Constructors
        private void AttachTickerBindings()
        {
            this.TickerControl.SetBinding(TickerControl.TickerTemplateNameProperty, new Binding("TickerTemplateName") );
            this.TickerControl.SetBinding(TickerControl.TickerSpeedProperty, new Binding("TickerSpeed"));
            this.TickerControl.SetBinding(TickerControl.MaxQueueDelayTimeInSecsProperty, new Binding("MaxQueueDelayTimeInSecs"));
            this.TickerControl.SetBinding(TickerControl.DataSourceProperty, new Binding("DataSource"));
        }
        #region Private Funcations
        protected void ExecuteFilterCommand(object args)
        {
            // The dialog shares the view model, while its modes panel is bound to the ticker
            // control itself. The popup gets the SettingTitle resource for both Arabic and English
            // cultures, is centered on this view and is shown modally.
            var contentControl = new TickerFiltersAndSettingsDialog{DataContext = DataContext};
            contentControl.TickerModesPanel.DataContext = TickerControl;
            var popup = new FoxXPopup(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.TickerModule.Properties.Resources", "SettingTitle", new CultureInfo("ar")), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.FoxX.TickerModule.Properties.Resources", "SettingTitle", new CultureInfo("en")), new Size(contentControl.Width, contentControl.Height), PlacementMode.Center)
                {
                    FoxXPopupContent = contentControl,
                    PlacementTarget = this
                };
            popup.ShowDialog();
        }
        #endregion // Private Funcations
    }
}
