namespace VeltaLor.FoxX.MarketStructureInfrastructure.Constants
{
    public static class Constants
    {

        public static class Folders
        {
            /// <summary>
            /// The name of the folder for caching the MarketStructure 
            /// </summary>
            public const string MARKET_STRUCTURE_CACHE_FOLDER = "MARKET_STRUCTURE_CACHE";
        }

    }
}
