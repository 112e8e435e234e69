/*
 * Bundles a WPF Page and an order number string into one settable argument object.
 */
using System.Windows.Controls;

namespace VeltaLor.FoxX.OrderTransactionDetailsInfrastructure.Navigation.CommandArgs
{
    public class OrderTransactionDetailsCommandArgs
    {
        public Page Window { get; set; }
        public string OrderNumber { get; set; }
    }
}
