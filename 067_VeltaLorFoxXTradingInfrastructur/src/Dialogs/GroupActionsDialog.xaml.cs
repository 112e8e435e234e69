/*
 * Shows the results of a group action inside a popup dialog and closes that popup when the user
 * confirms. Construction only fixes the size and defers building the content until Loaded, when a
 * results grid is resolved from the Unity container, given DataSource and Window, and placed in
 * the upper row. The root grid's FlowDirection is set then, and again whenever the localization
 * service reports a change. The OK button raises DialogResultCreated and then closes the nearest
 * enclosing FoxXPopup.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using VeltaLor.Infrastructure.Controls.PopupWindow;
using System.Windows.Documents;
using System.Globalization;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.TradingInfrastructure.Models;
using Microsoft.Practices.Unity;

namespace VeltaLor.FoxX.TradingInfrastructure.Dialogs
{
    public partial class GroupActionsDialog : DialogContentBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler DialogResultCreated;

        public string Confirmed { get; set; }
        public Page Window { get; set; }

        public GroupActionsDialog()
        {
            InitializeComponent();
            Width = 436;
            Height = 350;
            // Deferring to Loaded lets DataSource and Window be assigned after construction and
            // still reach the results grid.
            Loaded += GroupActionsDialogLoaded;
            Unloaded += GroupActionsDialogUnloaded;
        }

        /// <summary>
        /// Read only once, during Loaded, so the grid does not see reassignments made after that.
        /// </summary>
        public List<GroupActionsOperationResult> DataSource { get; set; }


        private void GroupActionsDialogLoaded(object sender, RoutedEventArgs e)
        {
            // The cast assumes the resolved grid's Model is a GroupActionResultGridViewModel; any
            // other model type throws InvalidCastException.
            var groupActionsResulltGrid = InfrastructureFacade.Instance.Container.Resolve<GroupActionsResultGrid>();
            ((GroupActionResultGridViewModel)groupActionsResulltGrid.Model).GroupActionsOperationResults = DataSource;
            groupActionsResulltGrid.Window = Window;

            DialogContent.Children.Add(groupActionsResulltGrid);

            InfrastructureFacade.Instance.Localization.PropertyChanged += _localizationService_PropertyChanged;

            // For example, a UI culture of en-US yields "en" and LeftToRight, while he-IL yields
            // "he" and RightToLeft.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && confirmationDialog != null)
            {
                confirmationDialog.FlowDirection = FlowDirection.LeftToRight;
                return;
            }

            confirmationDialog.FlowDirection = FlowDirection.RightToLeft;
        }

        private void GroupActionsDialogUnloaded(object sender, RoutedEventArgs e)
        {
            InfrastructureFacade.Instance.Localization.PropertyChanged -= _localizationService_PropertyChanged;
        }

        private void _localizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event arguments are ignored; the current UI culture is read again on every
            // change.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && confirmationDialog != null)
            {
                confirmationDialog.FlowDirection = FlowDirection.LeftToRight;
                return;
            }

            confirmationDialog.FlowDirection = FlowDirection.RightToLeft;
        }

        void CloseDialog()
       {
            DependencyObject parent = this;
       
            // If no FoxXPopup ancestor exists, the walk ends at null and the dialog stays open.
            while (parent != null)
            {
                if (parent is FoxXPopup)
                {
                    (parent as FoxXPopup).Close();
                    return;
                }
           
                parent = LogicalTreeHelper.GetParent(parent);
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = null;

            // The event is raised before closing, so handlers run while the popup is still open;
            // they receive null event args.
            if (DialogResultCreated != null)
                DialogResultCreated(this, null);

            CloseDialog();
        }
    }
}
