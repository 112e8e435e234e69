/*
 * Dialog content that shows the symbols passed in, binds to itself and closes its enclosing popup
 * from a button. The click walks up the logical tree to the nearest FoxXPopup, closes it and
 * reports closing with false; if there is no such ancestor, nothing happens.
 */
using System.Collections.Generic;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using System.Windows;

namespace VeltaLor.FoxX.HistoryExportationModule.Views
{
    /// <summary>
    /// Interaction logic for ConfirmationDialog.xaml
    /// </summary>
    public partial class ConfirmationDialog : VeltaLor.Infrastructure.Controls.PopupWindow.DialogContentBase
    {
        public List<Symbol> EmptySymbols { get; set; }
        public ConfirmationDialog(List<Symbol> emptySymbols)
        {
            this.EmptySymbols = emptySymbols;
            // Set before InitializeComponent, so the markup's bindings, including those to
            // EmptySymbols, already have a context when they are created.
            this.DataContext = this;
            this.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            {
                DependencyObject parent = this;
                while (parent != null)
                {
                    if (parent is VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup)
                    {
                        (parent as VeltaLor.Infrastructure.Controls.PopupWindow.FoxXPopup).Close();
                        // Closing is reported only after the popup itself has closed, and only for
                        // the first popup found.
                        this.FireDialogClosing(false);
                        break;
                    }
                    parent = LogicalTreeHelper.GetParent(parent);
                }
            }
        }

        
    }
}
