using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VeltaLor.FoxX.ClientInformationModule.ViewModels;
using VeltaLor.Infrastructure.Controls.PopupWindow;

namespace VeltaLor.FoxX.ClientInformationModule.Views
{
    /// <summary>
    /// Edits the client's e-mail, mobile, PO box and token. Save sets Confirmed, Cancel clears it;
    /// both raise DialogResultCreated and close the popup.
    /// </summary>
    public partial class UpdateClientInfoView : DialogContentBase
    {
        public UpdateClientInfoView(ClientInfoViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            txtEmail.SetBinding(TextBox.TextProperty, ValidatedBinding("Email", EmailValidation));
            txtMobile.SetBinding(TextBox.TextProperty, ValidatedBinding("Mobile", MobileValidation));
        }

        public bool Confirmed { get; set; }

        public event EventHandler DialogResultCreated;

        public FieldValidationRule EmailValidation { get; } = new FieldValidationRule(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public FieldValidationRule MobileValidation { get; } = new FieldValidationRule(@"^\+?\d+$");

        private static Binding ValidatedBinding(string path, ValidationRule rule)
        {
            var binding = new Binding(path) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            binding.ValidationRules.Add(rule);
            return binding;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            Close(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close(false);
        }

        private void Close(bool confirmed)
        {
            Confirmed = confirmed;
            DialogResultCreated?.Invoke(this, EventArgs.Empty);
            FireDialogClosing(confirmed);
        }
    }

    /// <summary>
    /// Checks a text field against a pattern and keeps the last result in IsValid; an empty field is valid.
    /// </summary>
    public class FieldValidationRule : ValidationRule
    {
        private readonly string _pattern;

        public FieldValidationRule(string pattern)
        {
            _pattern = pattern;
        }

        public bool IsValid { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var text = value as string;
            IsValid = string.IsNullOrEmpty(text) || Regex.IsMatch(text, _pattern);
            return IsValid ? ValidationResult.ValidResult : new ValidationResult(false, null);
        }
    }
}
