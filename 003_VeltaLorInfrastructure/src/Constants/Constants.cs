/*
 * Holds the client's process-wide settings: fixed region names, caching keys, language codes and
 * formats, plus values read once from appSettings when the class is first touched. The static
 * constructor parses each required key into a static field, then derives truncate factors from the
 * price formats it has just read. Some properties reread appSettings or the localization service
 * on every access instead of using a stored value. Query parameters come from the launch address
 * when the application is hosted in a browser. Several getters report their errors to the
 * infrastructure exception handler and return a fallback instead of throwing.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Interop;
using VeltaLor.Infrastructure.PricingServer;
using System.Security;
using System.Configuration;
using VeltaLor.Infrastructure.Security;

namespace VeltaLor.Infrastructure.Constants
{
    public static class Constants
    {
        /// <summary>
        /// Runs once, before the first use of any member. Keys read through ToLower or a Parse call
        /// must exist and parse; otherwise the exception surfaces as a TypeInitializationException
        /// and the whole class stays unusable for the process. Keys read as plain text, such as
        /// ChannelID, become null when missing.
        /// </summary>
        static Constants()
        {
            // Both paths sit under the application base directory and end in a separator, so file
            // names can be appended directly.
            HistoricalFolderPath = AppDomain.CurrentDomain.BaseDirectory + @"Data\HistoricalData\";
            // The day subfolder is named from today's day, month and year digits and is fixed when
            // the type initializes. A session that runs past midnight keeps using the earlier
            // day's folder.
            SavingFolderPath = AppDomain.CurrentDomain.BaseDirectory + @"Data\HistoricalData\" + DateTime.Now.Date.ToString("ddMMyyyy") + "\\";
            IsCO = false;
            // For PS Testing                        

            CLIENTID_FOR_DEMO = "271188";
            SESSION_FOR_DEMO = "2";

            // Language and theme settings are normalized to trimmed lower case; the other text
            // settings keep their raw form.
            DefaultLanuage = ConfigurationManager.AppSettings["DefaultLanuage"].ToLower().Trim();
            DefaultNumbersLanguage = ConfigurationManager.AppSettings["DefaultNumbersLanguage"].ToLower().Trim();
            DefaultThemeKey = ConfigurationManager.AppSettings["DefaultThemeKey"].ToLower().Trim();
            ChannelId = ConfigurationManager.AppSettings["ChannelID"];
            OrderEntryPriceFormat = ConfigurationManager.AppSettings["OrderEntryPriceFormat"];
            PriceFormat = ConfigurationManager.AppSettings["PriceFormat"];
            PriceFormat4 = ConfigurationManager.AppSettings["PriceFormat4"];
            AvgPriceDigitsFormat = ConfigurationManager.AppSettings["AvgPriceDigitsFormat"];
            PositionQytDigitsFormat = ConfigurationManager.AppSettings["PositionQytDigitsFormat"];
            MoneyPriceFormat = ConfigurationManager.AppSettings["MoneyPriceformat"];
            ReportPriceFormat = ConfigurationManager.AppSettings["ReportPriceFormat"];
            TracingMode = Boolean.Parse(ConfigurationManager.AppSettings["TracingMode"]);
            LogWebServiceCalls = Boolean.Parse(ConfigurationManager.AppSettings["LogWebServiceCalls"]);
            DateTimeFormat = ConfigurationManager.AppSettings["DateTimeFormat"];
            MStatusDateTimeFormat = ConfigurationManager.AppSettings["MStatusDateTimeFormat"];
            // SecurityMode.GetType() is called on the static field's default value, which gives
            // the enum type. The setting is trimmed and upper-cased, and Enum.Parse ignores case.
            SecurityMode = (SecurityMode)Enum.Parse(SecurityMode.GetType(), ConfigurationManager.AppSettings["SecurityMode"].Trim().ToUpper(), true);
            StorePricingServerUrl = ConfigurationManager.AppSettings["StorePricingServerUrl"];
            StoreServerGroupId = ConfigurationManager.AppSettings["StoreServerGroupID"];
            PricingServerUrl = ConfigurationManager.AppSettings["PricingServerUrl"];
            PricingServerGroupId = ConfigurationManager.AppSettings["PricingServerGroupID"];
            // Convert.ToBoolean returns false for a missing key, whereas the Boolean.Parse calls
            // used for the other flags throw.
            UseConfigPricingUrl = Convert.ToBoolean(ConfigurationManager.AppSettings["UseConfigPricingUrl"]);
            PSIntegrationLevel = (PricingServerIntegrationLevel)Enum.Parse(typeof(PricingServerIntegrationLevel), ConfigurationManager.AppSettings["PricingServerIntegrationLevel"].Trim().ToUpper(), true);
            StoreEnabled = Boolean.Parse(ConfigurationManager.AppSettings["StoreEnabled"]);
            AquaMode = Boolean.Parse(ConfigurationManager.AppSettings["AquaMode"]);
            TnStorePaymentGatewayUrl = ConfigurationManager.AppSettings["PaymentGateWayUrl"];
            GridSearchColumn = ConfigurationManager.AppSettings["GridSearchColumn"];
            SimpleColoringMode = Boolean.Parse(ConfigurationManager.AppSettings["SimpleColoringMode"]);
            CommercialVersionNumber = ConfigurationManager.AppSettings["CommercialVersionNumber"];
            BeepOnOrderSettlement = Boolean.Parse(ConfigurationManager.AppSettings["BeepOnOrderSettlement"]);
            TimeAndSalesRowsCount = int.Parse(ConfigurationManager.AppSettings["TimeAndSalesRowsCount"]);
            // This must come after PriceFormat, PriceFormat4 and OrderEntryPriceFormat are
            // assigned above, because each factor is derived from one of those strings.
            PriceFormatTruncateFactor = GetTruncateFactor(PriceFormat);
            PriceFormat4TruncateFactor = GetTruncateFactor(PriceFormat4);
            OrderEntryPriceFormatTruncateFactor = GetTruncateFactor(OrderEntryPriceFormat);
            AuditSearchMode = Boolean.Parse(ConfigurationManager.AppSettings["AuditSearchMode"]);
            EnableBrokerServices = Boolean.Parse(ConfigurationManager.AppSettings["EnableBrokerServices"]);
            EnableCompanyFlag = Boolean.Parse(ConfigurationManager.AppSettings["EnableCompanyFlag"]);
            EnableGlobalChannelsWatchlist = Boolean.Parse(ConfigurationManager.AppSettings["EnableGlobalChannelsWatchlist"]);
            TopicPrefetchValue = int.Parse(ConfigurationManager.AppSettings["TopicPrefetchValue"]);
            EnableBroadCastMessages = Boolean.Parse(ConfigurationManager.AppSettings["EnableBroadCastMessages"]);
            EnableHistoricalWebservice = Boolean.Parse(ConfigurationManager.AppSettings["EnableHistoricalWebservice"]);
            SessionMode = Boolean.Parse(ConfigurationManager.AppSettings["SessionMode"]);
            HistoricalDownloadServerUrl = ConfigurationManager.AppSettings["HistoricalDownloadServerUrl"];
            NewsEncodingCharacterSet = ConfigurationManager.AppSettings["NewsEncodingCharacterSet"];
            ReportingServerUrl = ConfigurationManager.AppSettings["ReportingServerUrl"];
            PdfExportClass = ConfigurationManager.AppSettings["PdfExportClass"];
            ExportedPdfTableID = ConfigurationManager.AppSettings["ExportedPdfTableID"];
            EnablePasswordEncryption = bool.Parse(ConfigurationManager.AppSettings["EnablePasswordEncryption"]);
            BeepOnSuspendedOrder = Boolean.Parse(ConfigurationManager.AppSettings["BeepOnSuspendedOrder"]);
            TimeAndSalesHistoricalData = bool.Parse(ConfigurationManager.AppSettings["TimeAndSalesHistoricalData"]);
            FeedLogging = bool.Parse(ConfigurationManager.AppSettings["FeedLogging"]);
            ArchivingLogs = bool.Parse(ConfigurationManager.AppSettings["ArchivingLogs"]);			
            DeliveryChannelExpiryDateFormat = ConfigurationManager.AppSettings["DeliveryChannelExpiryDateFormat"];
        }

        #region Fields

        public const String HistoricalPrefix = "H_";
        public const String IntradayPrefix = "ID_";
        public static readonly string HistoricalFolderPath;
        public static readonly string SavingFolderPath;
        public static DateTime DataMinDate = new DateTime(1753, 01, 01);
        public static bool IsCO = false;
        public static string LogedInUserName;

        public const string XceedGridThemeResourceKey = "GridTheme";

        #endregion

        #region Property

        /// <summary>
        /// Turns the launch address query into name/value pairs, so "?user=a&amp;lang=ar" gives
        /// user→a and lang→ar. Tokens without '=' are dropped. A value that contains '=' keeps only
        /// the text up to the next '='.
        /// </summary>
        public static Dictionary<string, string> QueryParams
        {
            get
            {
                try
                {
                    Dictionary<string, string> dict;
                    // BrowserInteropHelper.Source is null when the application is not
                    // browser-hosted, and that case yields an empty dictionary.
                    if (BrowserInteropHelper.Source != null)
                    {
                        if (!string.IsNullOrEmpty(BrowserInteropHelper.Source.Query) && !_queryParamsRequested)
                        {
                            dict = BrowserInteropHelper.Source.Query.Trim(new char[] { '?' })
                                .Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                                .Select(token => token.Split('='))
                                .Where(tokenParts => tokenParts.Length > 1)
                                .ToDictionary(tokenParts => tokenParts[0], tokenParts => tokenParts[1]);
                        }
                        else
                        {
                            dict = new Dictionary<string, string>();
                        }
                    }
                    else
                    {
                        dict = new Dictionary<string, string>();
                    }
                    // The flag is set even when nothing was parsed, so only the first successful
                    // read can return parameters; every later read gets an empty dictionary.
                    _queryParamsRequested = true;
                    return dict;
                }
                catch (Exception Ex)
                {

                    // Any exception, such as a repeated name that makes ToDictionary throw, is
                    // reported and null is returned. Callers must handle null as well as empty.
                    // The flag stays unset in that case, so the next read parses again.
                    InfrastructureFacade.Instance.HandleException(Ex);
                    return null;

                }
            }
        }
        #endregion

        #region Constants
        public const string XceedGlobalLicenseKey = "YOUR-XCEED-LICENSE-KEY";
        #region Regions
        public const string WindowsRegion = "WindowsRegion";

        public const string MainContentRegion = "MainContentRegion";

        public const string NavigationRegion = "NavigationRegion";

        public const string UpperToolBarsArea = "UpperToolBarsArea";

        public const string LowerToolBarsArea = "LowerToolBarsArea";
        #endregion

        #region Caching

        public const string Temp = "Temp";

        #endregion

        #region Session Parameter
        public const string DummyWsIdentifier = "Dmy00";
        #endregion

        #region Caching Identifiers
        public const string DefWorkSpaceIdCachingIIdentifier = "defWsId";
        public const string LastLangUsedCachingIIdentifier = "LastLangUsed";
        public const string LastNumbersLangUsedCachingIIdentifier = "LastNumbersLangUsed";
        public const string LastLogedInUserCachingIIdentifier = "LastUserUsed";
        public const string LastThemeAppliedCachingIIdentifier = "LastThemeApplied";
        #endregion

        #region DefaultWorkSpace
        public const string DefaultWorkSpaceName = "WorkSpace1";
        #endregion

        #region Application

        /// <summary>
        /// Builds a new list on each read, so changes a caller makes never reach later reads. The
        /// list holds four of the caching identifiers above.
        /// </summary>
        public static List<string> ApplicationCachingIdsConstants
        {
            get
            {
                return new List<string>(new[]{
                   DefWorkSpaceIdCachingIIdentifier, LastLangUsedCachingIIdentifier,LastNumbersLangUsedCachingIIdentifier, LastLogedInUserCachingIIdentifier
                });
            }
        }

        #endregion

        public static class LanguagesLongName
        {
            public const String English = "English";
            public const String Arabic = "Arabic";
        }

        public static class LanguagesShortName
        {
            public const string English = "en";
            public const string Arabic = "ar";
        }

        public static class ExceptionPolicies
        {
            public const string ShellExceptionPolicy = "Shell Exception Policy";
        }
        #endregion

        #region SimpleRegion


        #endregion

        #region Icons
        public const string FoxXIcon = "Foxx.ico";

        #endregion

        #region Formats
        /// <summary>
        /// The quoted slashes are literal, so the date separator stays '/' whatever the current
        /// culture's separator is.
        /// </summary>
        public const string LongDateFromat = "dd'/'MM'/'yyyy HH:mm:ss";

        /// <summary>
        /// This is a composite format string for string.Format, not a bare DateTime pattern.
        /// </summary>
        public const string Time24HFormat = "{0:HH:mm:ss}";
        #endregion

        #region Properties
        public const string ApplicationSpecificFunctionCode = "ASFC";
        public const string IsOnlineOnlyConstant = "IsOnlineOnly";
        public const string FunctionCodeConstant = "FunctionCode";
        public const string IsSavableConstant = "IsSavableView";
        #endregion

        #region Strings
        public static string CLIENTID_FOR_DEMO;
        public static SecureString CLIENT_PASSWORD_FOR_DEMO;
        public static string SESSION_FOR_DEMO;
        public static string DefaultLanuage;
        public static string DefaultNumbersLanguage;
        public static string DefaultThemeKey;
        public static string ChannelId;
        public static string OrderEntryPriceFormat;
        public static string PriceFormat;
        public static string PriceFormat4;
        public static string AvgPriceDigitsFormat;
        public static string PositionQytDigitsFormat;
        public static string MoneyPriceFormat;
        public static string ReportPriceFormat;
        public static bool TracingMode;
        public static bool LogWebServiceCalls;
        private static bool _queryParamsRequested;
        public static string DateTimeFormat;
        public static string MStatusDateTimeFormat;
        public static SecurityMode SecurityMode;
        /// <summary>
        /// Read from the localization service on every access, so it follows the current language.
        /// </summary>
        public static string WebServiceLang
        {
            get
            {
                return InfrastructureFacade.Instance.Localization.FoxLanguageID;
            }
        }
        /// <summary>
        /// Splits the setting on commas without trimming, so "a, b" gives "a" and " b". Returns
        /// null when the key is missing or empty, or after a reported exception.
        /// </summary>
        public static string[] ReportingServerResources
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ReportingServerResources"]))
                    {
                        return ConfigurationManager.AppSettings["ReportingServerResources"].Split(',');
                    }
                }
                catch (Exception exc)
                {
                    InfrastructureFacade.Instance.HandleException(exc);
                }
                return null;
            }
        }
        /// <summary>
        /// Counts the characters after the last '.' in the final comma-separated part of
        /// PriceFormat, after cutting at '}'. For example "{0:#,0.000}" → "0.000}" → "0.000" →
        /// "000" → 3. Returns 3 when PriceFormat is empty or parsing throws.
        /// </summary>
        public static int PriceFormatprecision
        {
            get
            {
                try
                {
                    if (!string.IsNullOrEmpty(PriceFormat))
                    {
                        var priceTokens = PriceFormat.Split(',');
                        var lastTokenBeforePrecesion = priceTokens[priceTokens.Length - 1];
                        if (lastTokenBeforePrecesion.Contains("}"))
                            lastTokenBeforePrecesion = lastTokenBeforePrecesion.Remove(lastTokenBeforePrecesion.IndexOf('}'));
                        var separatorIndex = lastTokenBeforePrecesion.LastIndexOf('.');
                        lastTokenBeforePrecesion = lastTokenBeforePrecesion.Substring(separatorIndex + 1);
                        return lastTokenBeforePrecesion.Length;
                    }
                }
                catch (Exception exc)
                {
                    InfrastructureFacade.Instance.HandleException(exc);
                }
                return 3;
            }
        }

        /// <summary>
        /// True only for the delayed pricing level; PricingJmsxGroupId depends on it.
        /// </summary>
        public static bool IsDelayedPricingLevel
        {
            get
            {
                return PSIntegrationLevel == PricingServerIntegrationLevel.DelayedPricingLevel;
            }
        }

        /// <summary>
        /// Empty for delayed pricing, otherwise the configured pricing server group id.
        /// </summary>
        public static string PricingJmsxGroupId
        {
            get
            {
                if (!IsDelayedPricingLevel)
                    return PricingServerGroupId;
                return string.Empty;
            }
        }

        /// <summary>
        /// Reread on each access; a missing or unparsable value counts as false.
        /// </summary>
        public static bool OverwriteAlternativeRowColor
        {
            get
            {
                bool result = false;
                bool.TryParse(ConfigurationManager.AppSettings["OverwriteAlternativeRowColor"], out result);
                return result;
            }
        }

        /// <summary>
        /// Prefixes "1" to the text after the last '.', once trailing braces are trimmed. For
        /// example "{0:0.000}" → "{0:0.000" → "000" → "1000" → 1000, and a two-decimal format gives
        /// 100.
        /// </summary>
        static int GetTruncateFactor(string priceFormat)
        {
            return Convert.ToInt32("1" + priceFormat.Trim('}').Split('.').Last());
        }

        public static string StorePricingServerUrl;
        public static string StoreServerGroupId;
        public static string PricingServerUrl;
        public static string PricingServerGroupId;
        public static bool UseConfigPricingUrl;
        public static PricingServerIntegrationLevel PSIntegrationLevel;
        public static bool StoreEnabled;
        public static bool AquaMode;
        public static string TnStorePaymentGatewayUrl;
        public static string GridSearchColumn;
        public static bool SimpleColoringMode;
        public static string CommercialVersionNumber;
        public static bool BeepOnOrderSettlement;
        public static int TimeAndSalesRowsCount;
        public static int PriceFormatTruncateFactor;
        public static int PriceFormat4TruncateFactor;
        public static int OrderEntryPriceFormatTruncateFactor;
        public static bool AuditSearchMode;
        public static bool EnableBrokerServices;
        public static bool EnableCompanyFlag;
        public static bool EnableGlobalChannelsWatchlist;
        /// <summary>
        /// Reread and parsed from appSettings on every access, as is the time-and-sales colour
        /// below.
        /// </summary>
        public static Color WatchListRowColor
        {
            get
            {
                return ParseColorFromAppConfig(ConfigurationManager.AppSettings["WatchListRowColor"]);
            }
        }
        public static Color TimeAndSalesRowColor
        {
            get
            {
                return ParseColorFromAppConfig(ConfigurationManager.AppSettings["TimeAndSalesRowColor"]);
            }
        }

        /// <summary>
        /// Expects "R,G,B" as byte values from 0 to 255, so "255,0,0" gives opaque red. Text
        /// without a comma gives Transparent.
        /// </summary>
        private static Color ParseColorFromAppConfig(string color)
        {
            var colors = color.Split(',');
            if (colors.Count() < 2)
                return Colors.Transparent;
            return Color.FromRgb(byte.Parse(colors[0]), byte.Parse(colors[1]), byte.Parse(colors[2]));
        }
        public static int TopicPrefetchValue;
        public static bool EnableBroadCastMessages;
        public static bool EnableHistoricalWebservice;
        public static bool SessionMode;
        public static string HistoricalDownloadServerUrl;
        public static string NewsEncodingCharacterSet;
        public static string ReportingServerUrl;
        public static string PdfExportClass;
        public static string ExportedPdfTableID;
        public static bool EnablePasswordEncryption;
        public static bool BeepOnSuspendedOrder;
        /// <summary>
        /// Reread on each access. Missing or unparsable text gives 0 and negative values are
        /// clamped to 0, so the result is never negative.
        /// </summary>
        public static double IdleTimer
        {
            get
            {
                double result = 0;
                double.TryParse(System.Configuration.ConfigurationManager.AppSettings["IdleTimer"], out result);
                if (result < 0)
                    result = 0;
                return result;
            }
        }
        public static bool TimeAndSalesHistoricalData;
        public static bool FeedLogging;
        public static bool ArchivingLogs;
        public static string DeliveryChannelExpiryDateFormat;

        #endregion


    }
}
