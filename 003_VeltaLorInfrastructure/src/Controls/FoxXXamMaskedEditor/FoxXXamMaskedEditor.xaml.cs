/*
 * Extends the masked editor so that a double-click on it raises a bubbling TextBoxDoubleClick
 * routed event, unless the spin button has just flagged the double-click as its own.
 * SpinButton_MouseDoubleClick sets IsSpinButtonClicked, and XamMaskedEditor_MouseDoubleClick reads
 * the flag and then clears it. The suppression therefore works only when the spin handler runs
 * before the editor's handler for the same gesture. Two hover handlers switch the spin border's
 * background between two fixed colours.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.Editors;

namespace VeltaLor.Infrastructure.Controls.FoxXXamMaskedEditor
{
    public partial class FoxXXamMaskedEditor : XamMaskedEditor
    {
        public FoxXXamMaskedEditor()
        {
            InitializeComponent();
            // FindResource throws if the key cannot be found, so the style must be reachable from
            // this control when the constructor runs.
            SpinButtonStyle = (Style)FindResource("SpinBtnStyle");
            MouseDoubleClick += XamMaskedEditor_MouseDoubleClick;
        }
        #region Properties
        /// <summary>
        /// Public and settable, so outside code can also set it and suppress the next
        /// TextBoxDoubleClick.
        /// </summary>
        public bool IsSpinButtonClicked { get; set; }
        #endregion

        #region Routed Events
        public static readonly RoutedEvent TextBoxDoubleClickEvent = EventManager.RegisterRoutedEvent(
            "TextBoxDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
            typeof(RepeatButton));

        // Provide CLR accessors for the event
        public event RoutedEventHandler TextBoxDoubleClick
        {
            add { AddHandler(TextBoxDoubleClickEvent, value); }
            remove { RemoveHandler(TextBoxDoubleClickEvent, value); }
        }
        #endregion

        #region Events

        private void SpinButton_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            IsSpinButtonClicked = true;
        }

        private void XamMaskedEditor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!IsSpinButtonClicked)
            {
                // Raised on the editor itself, so handlers attached through TextBoxDoubleClick on
                // this control or on any ancestor receive it.
                RaiseEvent(new RoutedEventArgs(TextBoxDoubleClickEvent));
            }
            // Cleared after every double-click, so a spin-button double-click suppresses only the
            // one event that comes right after it.
            IsSpinButtonClicked = false;
        }
        #endregion
        #region Events
        private void SpinBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            Border spinBorder = sender as Border;
            ChangeBorderBackground(spinBorder, "#FFEB9E");
        }

        private void SpinBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            Border spinBorder = sender as Border;
            ChangeBorderBackground(spinBorder, "#DDE2E9");
        }
        #endregion

        #region Private Functions
        private void ChangeBorderBackground(Border border, String hexBrush)
        {
            // The sender is cast with 'as', so a sender that is not a Border gives null and the
            // background is left unchanged.
            if (border != null)
                border.Background = (Brush)new BrushConverter().ConvertFrom(hexBrush);
        }
        #endregion
    }
}
