using System.Windows.Controls;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// A view hosted in a window page, with its view model.
    /// </summary>
    public interface IViewbase
    {
        Page Window { get; set; }

        ViewModelBase Model { get; set; }
    }
}
