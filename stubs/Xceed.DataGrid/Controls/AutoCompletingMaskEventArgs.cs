// Stand-in for the Xceed WPF controls (Xceed.Wpf.Controls), written for this project: the data of a
// MaskedTextBox auto-completion. A handler reads the provider and the caret position, sets the text
// that fills the section from AutoCompleteStartPosition on, and clears Cancel to apply it.
using System.ComponentModel;

namespace Xceed.Wpf.Controls
{
    public class AutoCompletingMaskEventArgs : CancelEventArgs
    {
        public AutoCompletingMaskEventArgs(MaskedTextProvider maskedTextProvider, int startPosition, int selectionLength, string input)
        {
            this.MaskedTextProvider = maskedTextProvider;
            this.StartPosition = startPosition;
            this.SelectionLength = selectionLength;
            this.Input = input;
            this.AutoCompleteStartPosition = -1;
        }

        public MaskedTextProvider MaskedTextProvider { get; private set; }

        public int StartPosition { get; private set; }

        public int SelectionLength { get; private set; }

        public string Input { get; private set; }

        public int AutoCompleteStartPosition { get; set; }

        public string AutoCompleteText { get; set; }
    }
}
