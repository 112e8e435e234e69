using System.Windows;

namespace VeltaLor.ZenroLix.OrderEntryModule.ViewModels
{
    internal enum OperationMode
    {
        Ordering,
        Simulation
    }
}
