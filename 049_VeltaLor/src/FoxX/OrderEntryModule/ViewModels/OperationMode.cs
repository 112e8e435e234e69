/*
 * Distinguishes ordering from simulation as an operating mode.
 */
using System.Windows;

namespace VeltaLor.FoxX.OrderEntryModule.ViewModels
{
    internal enum OperationMode
    {
        Ordering,
        Simulation
    }
}
