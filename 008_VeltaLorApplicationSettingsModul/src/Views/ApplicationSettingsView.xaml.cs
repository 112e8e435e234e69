/*
 * Hosts the settings pages as tabs inside dialog content. The constructor sets the view model as
 * DataContext and assigns itself to the view model's View; that assignment makes the view model
 * call AddSettingWindow once for each page that has a settings model.
 */
#region USING_DIRECTIVES
using VeltaLor.ApplicationSettingsModule.ViewModels;
using VeltaLor.Infrastructure.PrismExtensions;
using System.Windows.Controls;
using System.Windows.Data; 
using VeltaLor.Infrastructure.Controls.PopupWindow;
using VeltaLor.Infrastructure; 
#endregion

namespace VeltaLor.ApplicationSettingsModule.Views
{
    public partial class ApplicationSettingsView : DialogContentBase
    {
        #region Ctors
        public ApplicationSettingsView(ApplicationSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.View = this; 
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds register settings window.
        /// </summary>
        /// <param name="registeredSettingsWindow">Registered Setting Window.</param>
        public void AddSettingWindow(FoxViewBase registeredSettingsWindow)
        {
            var tabItem = new TabItem();

            var settingsViewModel = registeredSettingsWindow.Model;
            if(settingsViewModel != null)
            {
                // The header is bound one way to the page model's DisplayName, so it changes when
                // the model raises a DisplayName notification, as the localization page does after
                // a language change. A page without a model gets a tab with no header.
                Binding displayNameBinding = new Binding("DisplayName");
                displayNameBinding.Source = settingsViewModel;
                displayNameBinding.Mode = BindingMode.OneWay;
                tabItem.SetBinding(TabItem.HeaderProperty, displayNameBinding);
            }
            tabItem.Content = registeredSettingsWindow;
            tab_ApplicationSettings.Items.Add(tabItem);
        } 
        #endregion
    }
}
