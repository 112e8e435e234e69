/*
 * Offline variant that reuses CrossOrderEntryView and its view model, differing only in its hiding
 * FunctionCode.
 */
using VeltaLor.FoxX.CrossOrderEntryModule.ViewModels;

namespace VeltaLor.FoxX.CrossOrderEntryModule.Views
{
	public class OfflineCrossOrderEntryView : CrossOrderEntryView
	{
		public new const string FunctionCode = "FOXX20130";
		public OfflineCrossOrderEntryView(CrossOrderEntryViewModel viewModel)
			: base(viewModel)
		{
		}
	}
}
