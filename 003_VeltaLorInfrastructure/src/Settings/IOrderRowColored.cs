using System.Windows.Media;

namespace VeltaLor.Infrastructure.Settings
{
    /// <summary>
    /// A screen whose order rows are coloured by side.
    /// </summary>
    public interface IOrderRowColored
    {
        Color BuyColor { get; }

        Color SellColor { get; }
    }
}
