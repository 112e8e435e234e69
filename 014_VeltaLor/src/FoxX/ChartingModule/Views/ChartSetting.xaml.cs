namespace VeltaLor.FoxX.ChartingModule.Views
{
    /// <summary>
    /// Settings of a chart, bound to its ChartingViewModel.
    /// </summary>
    public partial class ChartSetting
    {
        public ChartSetting()
        {
            InitializeComponent();
        }
    }
}
