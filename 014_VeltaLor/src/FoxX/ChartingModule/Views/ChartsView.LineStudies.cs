namespace VeltaLor.FoxX.ChartingModule.Views {
    using System;
    using System.Windows.Controls;
    using System.Windows.Data;
    using ModulusFE.LineStudies;

    public partial class ChartsView {
        /// <summary>
        /// Fills the drawing toolbar: a button for each line study, then the eraser.
        /// </summary>
        private void ConstructLineStudies() {
            ToolbarLink.Children.Clear();
            foreach (var studyName in Enum.GetNames(typeof(LineStudy.StudyTypeEnum))) {
                var button = new Button { Tag = studyName, DataContext = new StudyMenuItemSource(studyName) };
                button.SetBinding(ContentProperty, new Binding("DisplayString"));
                button.Click += AddLineStudy;
                ToolbarLink.Children.Add(button);
            }
            var eraser = new Button { DataContext = new StudyMenuItemSource("Eraser") };
            eraser.SetBinding(ContentProperty, new Binding("DisplayString"));
            eraser.Click += EraserMenuItem_Click;
            ToolbarLink.Children.Add(eraser);
        }
    }
}
