/*
 * Supplies the detail rows an Xceed DataGrid shows under a master row. The collection holds only
 * the parent item itself when it is a SymbolPriceFeedModel, and is empty otherwise.
 */
using System.Collections;
using System.Collections.ObjectModel;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using Xceed.Wpf.DataGrid;

namespace VeltaLor.FoxX.PricingInfrastructure.GridHelpers
{
    public class SymbolDetailDescription : DataGridDetailDescription
    {
        protected override IEnumerable GetDetailsForParentItem(DataGridCollectionViewBase parentCollectionView, object parentItem)
        {
            ObservableCollection<SymbolPriceFeedModel> children = new ObservableCollection<SymbolPriceFeedModel>();

            if (parentItem is SymbolPriceFeedModel)
            {
                children.Add((SymbolPriceFeedModel)parentItem);
            }

            return children;
        }
    }
}
