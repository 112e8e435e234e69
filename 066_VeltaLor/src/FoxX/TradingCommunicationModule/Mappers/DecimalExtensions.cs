namespace VeltaLor.FoxX.TradingCommunicationModule.Mappers
{
    /// <summary>
    /// Reads the nullable amounts of the service replies as plain values: a missing amount is zero.
    /// </summary>
    public static class DecimalExtensions
    {
        public static decimal ConvertToDecimal(this decimal? value)
        {
            return value ?? 0m;
        }
    }
}
