// Stand-in for the Xceed WPF controls (Xceed.Wpf.Controls), written for this project: a
// ValueRangeTextBox whose text follows a Mask, kept by the framework's MaskedTextProvider. Typed and
// pasted text is accepted only where the mask allows it (CanReplace); typing the next literal of the
// mask in the middle of a section asks OnAutoCompletingMask to fill the rest of that section.
using System;
using System.ComponentModel;
using System.Media;
using System.Windows;
using System.Windows.Input;

namespace Xceed.Wpf.Controls
{
    public class MaskedTextBox : ValueRangeTextBox
    {
        public MaskedTextBox()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, OnCanPaste));
        }

        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(MaskedTextBox),
            new UIPropertyMetadata(string.Empty, MaskChanged));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        private static void MaskChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MaskedTextBox textBox = (MaskedTextBox)sender;
            string mask = (string)e.NewValue;
            MaskedTextProvider provider = string.IsNullOrEmpty(mask) ? null
                : new MaskedTextProvider(mask, textBox.GetActiveFormatProvider() as System.Globalization.CultureInfo ?? System.Globalization.CultureInfo.CurrentCulture);
            if (provider != null && textBox.m_maskedTextProvider != null)
                provider.Set(textBox.m_maskedTextProvider.ToString(false, false));
            textBox.m_maskedTextProvider = provider;
            if (textBox.IsInitialized)
                textBox.RefreshCurrentText(true);
        }

        /// <summary>The provider that holds the masked text; null while there is no mask.</summary>
        public MaskedTextProvider MaskedTextProvider
        {
            get { return m_maskedTextProvider; }
        }

        /// <summary>True while ForceMask sets the mask, which a subclass may otherwise refuse.</summary>
        internal bool IsForcingMask { get; private set; }

        internal void ForceMask(string mask)
        {
            IsForcingMask = true;
            try
            {
                Mask = mask;
            }
            finally
            {
                IsForcingMask = false;
            }
        }

        public event EventHandler<AutoCompletingMaskEventArgs> AutoCompletingMask;

        protected virtual void OnAutoCompletingMask(AutoCompletingMaskEventArgs e)
        {
            EventHandler<AutoCompletingMaskEventArgs> handler = AutoCompletingMask;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Tries the replacement on the given provider (a copy): the text replaces the selection, and
        /// the caret index after it comes back in tentativeCaretIndex.
        /// </summary>
        internal virtual bool CanReplace(MaskedTextProvider provider, string text, int startPosition, int selectionLength, bool rejectInputOnFirstFailure, out int tentativeCaretIndex)
        {
            int endPosition = (selectionLength == 0) ? startPosition : startPosition + selectionLength - 1;
            MaskedTextResultHint hint;
            bool result = provider.Replace(text, startPosition, endPosition, out tentativeCaretIndex, out hint);
            if (result || rejectInputOnFirstFailure)
                return result;
            // Takes as much of the text as the mask accepts.
            for (int i = text.Length - 1; i > 0; i--)
            {
                if (provider.Replace(text.Substring(0, i), startPosition, endPosition, out tentativeCaretIndex, out hint))
                    return true;
            }
            return false;
        }

        internal override string GetParsableText()
        {
            if (m_maskedTextProvider == null)
                return base.GetParsableText();
            return m_maskedTextProvider.AssignedEditPositionCount == 0 ? string.Empty : m_maskedTextProvider.ToString(false, true);
        }

        internal override void SetTextFromValue(string text)
        {
            if (m_maskedTextProvider == null)
            {
                base.SetTextFromValue(text);
                return;
            }
            m_maskedTextProvider.Clear();
            if (!string.IsNullOrEmpty(text))
                m_maskedTextProvider.Set(text);
            base.SetTextFromValue(m_maskedTextProvider.ToDisplayString());
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            if (m_maskedTextProvider == null || IsReadOnly || string.IsNullOrEmpty(e.Text))
            {
                base.OnTextInput(e);
                return;
            }
            e.Handled = true;
            if (!ReplaceSelection(e.Text, true) && !AutoComplete(e.Text) && BeepOnError)
                SystemSounds.Beep.Play();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (m_maskedTextProvider != null && !IsReadOnly && (e.Key == Key.Back || e.Key == Key.Delete))
            {
                int start = SelectionStart;
                int end = start + SelectionLength - 1;
                if (SelectionLength == 0)
                {
                    if (e.Key == Key.Back)
                        start = end = start - 1;
                    else
                        end = start;
                }
                if (start >= 0 && end < m_maskedTextProvider.Length)
                {
                    int caret;
                    MaskedTextResultHint hint;
                    MaskedTextProvider copy = (MaskedTextProvider)m_maskedTextProvider.Clone();
                    if (copy.RemoveAt(start, end, out caret, out hint))
                        ApplyProvider(copy, start);
                }
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        private void OnCanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !IsReadOnly && Clipboard.ContainsText();
        }

        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            string text = Clipboard.GetText();
            if (m_maskedTextProvider == null)
                SelectedText = text;
            else if (!ReplaceSelection(text, false) && BeepOnError)
                SystemSounds.Beep.Play();
        }

        private bool ReplaceSelection(string text, bool rejectInputOnFirstFailure)
        {
            MaskedTextProvider copy = (MaskedTextProvider)m_maskedTextProvider.Clone();
            int caret;
            if (!CanReplace(copy, text, SelectionStart, SelectionLength, rejectInputOnFirstFailure, out caret))
                return false;
            ApplyProvider(copy, caret + 1);
            return true;
        }

        /// <summary>
        /// A typed literal that the next literal of the mask matches ends the current section: the
        /// subclass fills it through OnAutoCompletingMask, and the caret moves past the literal.
        /// </summary>
        private bool AutoComplete(string input)
        {
            int start = SelectionStart;
            int literal = m_maskedTextProvider.FindNonEditPositionFrom(start, true);
            if (literal < 0 || m_maskedTextProvider[literal] != input[0])
                return false;
            MaskedTextProvider copy = (MaskedTextProvider)m_maskedTextProvider.Clone();
            AutoCompletingMaskEventArgs args = new AutoCompletingMaskEventArgs(copy, start, SelectionLength, input);
            OnAutoCompletingMask(args);
            if (args.Cancel || args.AutoCompleteText == null || args.AutoCompleteStartPosition < 0)
                return false;
            int caret;
            MaskedTextResultHint hint;
            int end = args.AutoCompleteStartPosition + args.AutoCompleteText.Length - 1;
            if (args.AutoCompleteText.Length > 0 && !copy.Replace(args.AutoCompleteText, args.AutoCompleteStartPosition, end, out caret, out hint))
                return false;
            ApplyProvider(copy, literal + 1);
            return true;
        }

        private void ApplyProvider(MaskedTextProvider provider, int caretIndex)
        {
            m_maskedTextProvider = provider;
            Text = provider.ToDisplayString();
            CaretIndex = Math.Max(0, Math.Min(caretIndex, Text.Length));
        }

        private MaskedTextProvider m_maskedTextProvider;
    }
}
