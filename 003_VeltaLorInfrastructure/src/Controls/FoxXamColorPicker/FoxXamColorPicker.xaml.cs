/*
 * Extends the Infragistics colour picker so that after a colour is chosen, the picker takes
 * keyboard focus.
 */
using Infragistics.Controls.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VeltaLor.Infrastructure.Controls.FoxXamColorPicker
{
    public partial class FoxXamColorPicker : XamColorPicker
    {
        public FoxXamColorPicker()
        {
            // The handler is attached per instance in the constructor, so every picker built from
            // this class behaves this way.
            SelectedColorChanged += FoxXamColorPicker_SelectedColorChanged;
        }
    
        private void FoxXamColorPicker_SelectedColorChanged(object sender, Infragistics.Controls.Editors.SelectedColorChangedEventArgs e)
        {
            // The test reads ColorForAdvancedEditor, not the event arguments. When it equals ARGB
            // (0,0,0,0), focus is left where it is.
            if (!this.ColorForAdvancedEditor.Equals(Color.FromArgb(0, 0, 0, 0)))
            {                
                (sender as XamColorPicker).Focus();
            }
        }
    }
}
