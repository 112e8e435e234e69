/*
 * Code-behind for the cross order entry screen. The constructor makes the view model both Model
 * and DataContext and registers the view as its OwnerView. On Loaded it copies the model's font
 * settings to the settings control and gives both account pickers the hosting Window. The price
 * editor handlers keep Price non-null and pass spin steps to the model's tick-based stepping. They
 * also show or hide a section inside the editor depending on whether its text is empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using VeltaLor.FoxX.CrossOrderEntryModule.ViewModels;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Controls.HiddenExpander;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.CrossOrderEntryModule.Views
{
	public partial class CrossOrderEntryView
	{
		/// <summary>
		/// The offline subclass hides this constant with its own value.
		/// </summary>
		public const string FunctionCode = "FOXX20126";
		public const bool IsOnlineOnly = true;

		/// <summary>
		/// Assigned through SettingsCommand with an as cast, so assigning a command that is not a
		/// DelegateCommand leaves this null.
		/// </summary>
		DelegateCommand _settingsCommand;

		public CrossOrderEntryView(CrossOrderEntryViewModel viewModel)
		{
			InitializeComponent();
			viewModel.OwnerView = this;
			Model = viewModel;
			DataContext = viewModel;
			_settingsCommand = new DelegateCommand(ExecuteSettingsCommand);
			Loaded += CrossOrderEntryViewLoaded;
		}

		private void CrossOrderEntryViewLoaded(object sender, RoutedEventArgs e)
		{
			SettingControl.SelectedFont = CorssOrderModel.SelectedFont;
			SettingControl.SelectedFontSize = CorssOrderModel.SelectedFontSize;
			ImgeToClient.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
			ImgFromClient.FlowDirection = InfrastructureFacade.Instance.Localization.FlowDirection;
			fromAccount.Window = Window;
			toAccount.Window = Window;
		}

		/// <summary>
		/// Typed access to Model through as, so it is null whenever Model is not a
		/// CrossOrderEntryViewModel.
		/// </summary>
		public CrossOrderEntryViewModel CorssOrderModel { get { return  Model as CrossOrderEntryViewModel; } }
		
		public override ICommand SettingsCommand
		{
			get { return _settingsCommand; }
			set { _settingsCommand = value as DelegateCommand; }
		}

		/// <summary>
		/// The toggle happens first, so the model records the expander's new state.
		/// </summary>
		protected void ExecuteSettingsCommand()
		{
			settings_expander.ToggleExpansion();
			CorssOrderModel.IsSettingsOpened = settings_expander.IsExpanded;
		}

		
		/// <summary>
		/// Initial focus goes to the client box of the from-account picker.
		/// </summary>
		public override FrameworkElement FirstFocusControl
		{
			get { return fromAccount.ClientAutoCompleteBox; }
		}

		/// <summary>
		/// A null price becomes 0 before the text is selected; senders that are not XamMaskedEditor
		/// only get the reset.
		/// </summary>
		private void PriceTextBoxGotFocus(object sender, RoutedEventArgs e)
		{
			if (!CorssOrderModel.Price.HasValue)
				CorssOrderModel.Price = 0;

			var textBox = sender as XamMaskedEditor;

			if (textBox == null)
				return;

			textBox.SelectAll();
		}

		private void PriceTextBoxLostFocus(object sender, RoutedEventArgs e)
		{
			if (!CorssOrderModel.Price.HasValue)
				CorssOrderModel.Price = 0;

			// Rewrites the displayed text from the editor's current Value after the null price has
			// been replaced.
			PriceTextBox.Text = PriceTextBox.Value.ToString();
		}

		/// <summary>
		/// Cancelling stops the editor's own increment, so only the model's tick-based step changes
		/// the price.
		/// </summary>
		private void PriceTextBoxExecutingCommand(object sender, ExecutingCommandEventArgs e)
		{
			if (e.Command == MaskedEditorCommands.SpinUp)
			{
				CorssOrderModel.SetNextPriceAccordingToTickValue(true);
				e.Cancel = true;
			}
			if (e.Command == MaskedEditorCommands.SpinDown)
			{
				CorssOrderModel.SetNextPriceAccordingToTickValue(false);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Finds the first ScrollContentPresenter under the editor and, if its content is a
		/// StackPanel, collapses the SectionPresenter at index 1 while the text is empty and shows
		/// it otherwise.
		/// </summary>
		private void PriceTextBoxValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (PriceTextBox.Text == "")
			{
				var scrcp = Infragistics.Windows.Utilities.GetDescendantFromType(sender as System.Windows.DependencyObject, typeof(ScrollContentPresenter), false) as ScrollContentPresenter;
				if (scrcp != null)
					if (scrcp.Content is System.Windows.Controls.StackPanel)
					{
						var sp = scrcp.Content as System.Windows.Controls.StackPanel;
						var ct =
						   sp.Children[1] as SectionPresenter;
						if (ct != null)
							ct.Visibility = Visibility.Collapsed;

					}
			}
			else
			{
				var scrcp = Infragistics.Windows.Utilities.GetDescendantFromType(sender as System.Windows.DependencyObject, typeof(ScrollContentPresenter), false) as ScrollContentPresenter;
				if (scrcp != null)
					if (scrcp.Content is System.Windows.Controls.StackPanel)
					{
						var sp = scrcp.Content as System.Windows.Controls.StackPanel;
						var ct =
						   sp.Children[1] as SectionPresenter;
						if (ct != null)
							ct.Visibility = Visibility.Visible;
					}
			}
		}
	}
}
