/*
 * Supplies one shared routed command for search buttons, registered with the AutoCompleteBox type
 * as its owner.
 */
using System.Windows.Input;
using VeltaLor.Infrastructure.Controls.AutoCompleteBox;

namespace VeltaLor.Infrastructure.Controls.AutoCompleteBox
{
    public static class SearchCommand
    {
        public static RoutedCommand SearchButtonCommand = new RoutedCommand("SearchButtonCommand", typeof(AutoCompleteBox));
    }
}
