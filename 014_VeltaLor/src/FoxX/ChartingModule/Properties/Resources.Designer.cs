namespace VeltaLor.FoxX.ChartingModule.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the module's Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("VeltaLor.FoxX.ChartingModule.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }
    }
}
