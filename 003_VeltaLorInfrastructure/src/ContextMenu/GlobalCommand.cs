/*
 * Describes an application-wide command: its mode and function code, English and Arabic text,
 * input gestures, the Prism delegate command to run and a target type. The companion argument type
 * passes a data dictionary and a Page to that delegate command.
 */
using System;
using System.Windows.Input;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;

namespace VeltaLor.Infrastructure.ContextMenu
{
    public class GlobalCommand
    {
        #region Constructors
        public GlobalCommand()
        {
            // Starts with an empty gesture collection, so gestures can be added without a null
            // check.
            Gesture = new InputGestureCollection();
        }
        #endregion

        #region Public Properties
        public string CommandMode { get; set; }
        public string FunctionCode { get; set; }
        public string Text { get; set; }
        public string ArabicText { get; set; }
        public InputGestureCollection Gesture { get; set; }
        public DelegateCommand<GlobalCommandEventArgs> Command { get; set; }
        public Type TargetType { get; set; }
        #endregion
    }

    public class GlobalCommandEventArgs
    {
        #region Public Properties
        public Dictionary<string, object> Data { get; set; }
        public System.Windows.Controls.Page Window { get; set; }
        #endregion
    }
}
