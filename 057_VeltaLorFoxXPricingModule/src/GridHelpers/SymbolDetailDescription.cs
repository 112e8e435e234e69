namespace VeltaLor.FoxX.PricingModule.GridHelpers
{
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using Xceed.Wpf.DataGrid;
	using PricingModelInfrastructure.Models.Feed;

	/// <summary>
	/// The symbol detail description.
	/// </summary>
	public class SymbolDetailDescription : DataGridDetailDescription
	{
		/// <summary>
		/// Performs operation on get details for parent item.
		/// </summary>
		/// <param name="parentCollectionView">The parent collection view.</param>
		/// <param name="parentItem">The parent item.</param>
		protected override IEnumerable GetDetailsForParentItem(DataGridCollectionViewBase parentCollectionView, object parentItem)
		{
			var returnedItem = new ObservableCollection<SymbolPriceFeedModel>();

			if (parentItem is SymbolPriceFeedModel)
				returnedItem.Add((SymbolPriceFeedModel)parentItem);

			return returnedItem;
		}
	}
}
