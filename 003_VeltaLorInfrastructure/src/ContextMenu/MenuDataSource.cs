/*
 * Abstract base view model for menu data that holds one item collection. It raises a change
 * notification for Items only when a different collection instance is assigned, so assigning the
 * same reference raises nothing.
 */
using VeltaLor.Infrastructure.DataStructures;

namespace VeltaLor.Infrastructure.ContextMenu
{
    public abstract class MenuDataSource : BaseViewModel
    {
        DataItemCollection items;

        public MenuDataSource()
        {
        }

        public DataItemCollection Items
        {
            get { return items; }
            set
            {
                if (items != value)
                {
                    items = value;
                    OnPropertyChanged("Items");
                }

            }
        }
    }
}
