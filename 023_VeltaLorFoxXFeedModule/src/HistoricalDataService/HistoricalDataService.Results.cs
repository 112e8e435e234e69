using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;

namespace VeltaLor.FoxX.FeedModule.HistoricalDataService
{
    /// <summary>
    /// Turns the rows of "select * from [table]" into feed models; the ordinals are the tables' column order
    /// (Properties\dbCompact.sql), which is the order of the columns in the Insert... commands.
    /// </summary>
    public partial class HistoricalDataService
    {
        List<T> ConstructNewsFeedModelResults<T>(SqlCeDataReader reader) where T : BaseFeedModel
        {
            var res = new List<T>();
            while (reader.Read())
            {
                var feed = new NewsFeedModel
                {
                    ReceivedTime = (DateTime)reader.GetValue(0),
                    Url = reader.GetString(1),
                    Text = reader.GetString(2),
                    LanguageAsString = reader.GetString(3),
                    IsRead = GetBoolean(reader, 4),
                    MarketID = reader.GetString(5),
                    ID = reader.GetString(7),
                    SequenceNumber = reader.GetInt64(8),
                    Source = reader.GetString(9)
                };
                res.Add(feed as T);
            }
            reader.Close();
            return res;
        }

        List<T> ConstructIndexFeedModelResults<T>(SqlCeDataReader reader) where T : BaseFeedModel
        {
            var res = new List<T>();
            while (reader.Read())
            {
                var feed = new IndexFeedModel
                {
                    ChangeDirection = reader.GetString(0),
                    NetChange = GetNullableDecimal(reader, 1),
                    MarketID = reader.GetString(2),
                    ID = reader.GetString(3),
                    IsAggregate = GetBoolean(reader, 5),
                    MessageTime = GetNullableDateTime(reader, 6),
                    HighPrice = GetNullableDecimal(reader, 7),
                    LowPrice = GetNullableDecimal(reader, 8),
                    IndexCurrentValue = GetNullableDecimal(reader, 9),
                    ChangePercent = GetNullableDecimal(reader, 10),
                    InitialOpenValue = GetNullableDecimal(reader, 11),
                    TotalValue = GetNullableDecimal(reader, 12),
                    TotalVolume = GetNullableDecimal(reader, 13),
                    PreviouslyClosed = GetNullableDecimal(reader, 14),
                    SequenceNumber = reader.GetInt64(15),
                    RappedDeltaTotalVolume = GetNullableDecimal(reader, 16)
                };
                feed.Index = _marketStructure.GetIndex(feed.ID, feed.MarketID);
                res.Add(feed as T);
            }
            reader.Close();
            return res;
        }

        List<T> ConstructSymbolPriceFeedModelResults<T>(SqlCeDataReader reader) where T : BaseFeedModel
        {
            var res = new List<T>();
            while (reader.Read())
            {
                var feed = new SymbolPriceFeedModel
                {
                    ChangePercentage = GetNullableDecimal(reader, 0),
                    HighPrice = GetNullableDecimal(reader, 1),
                    LastPrice = GetNullableDecimal(reader, 2),
                    LowPrice = GetNullableDecimal(reader, 3),
                    NetChange = GetNullableDecimal(reader, 4),
                    NetChangeDirection = reader.GetString(5),
                    NumberOfTrades = (int?)GetNullableInt64(reader, 6),
                    OpenPrice = GetNullableDecimal(reader, 7),
                    TotalTradeValue = GetNullableDecimal(reader, 8),
                    TotalVolumeTraded = GetNullableInt64(reader, 9),
                    YesterdayClosingPrice = GetNullableDecimal(reader, 10),
                    TradeTime = GetNullableDateTime(reader, 12),
                    MarketID = reader.GetString(13),
                    ID = reader.GetString(15),
                    IndicativePrice = GetNullableDecimal(reader, 16),
                    IndicativeVolume = GetNullableInt64(reader, 17)
                };
                feed.SymbolModel = _marketStructure.GetSymbol(feed.ID, feed.MarketID);
                res.Add(feed as T);
            }
            reader.Close();
            return res;
        }

        List<T> ConstructTradeFeedModelResults<T>(SqlCeDataReader reader) where T : BaseFeedModel
        {
            var res = new List<T>();
            while (reader.Read())
            {
                var feed = new TradeFeedModel
                {
                    ClosePrice = reader.GetDecimal(0),
                    HighPrice = reader.GetDecimal(1),
                    LowPrice = reader.GetDecimal(2),
                    OpenPrice = reader.GetDecimal(3),
                    ExecutionTime = (DateTime)reader.GetValue(4),
                    ChangeDirection = reader.GetString(5),
                    Splits = reader.GetInt32(6),
                    ID = reader.GetString(7),
                    MarketID = reader.GetString(8),
                    IsAggregate = GetBoolean(reader, 10),
                    TradePrice = reader.GetDecimal(11),
                    LastTradeVolume = reader.GetInt64(12),
                    SequenceNumber = reader.GetInt64(13),
                    Change = reader.GetDecimal(14),
                    ChangePercentage = reader.GetDecimal(15),
                    TradeQuantity = reader.GetInt64(16)
                };
                feed.Symbol = _marketStructure.GetSymbol(feed.ID, feed.MarketID);
                res.Add(feed as T);
            }
            reader.Close();
            return res;
        }

        static bool GetBoolean(SqlCeDataReader reader, int ordinal)
        {
            var value = reader.GetValue(ordinal);
            return value != DBNull.Value && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        static decimal? GetNullableDecimal(SqlCeDataReader reader, int ordinal)
        {
            var value = reader.GetValue(ordinal);
            return value == DBNull.Value ? (decimal?)null : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        static long? GetNullableInt64(SqlCeDataReader reader, int ordinal)
        {
            var value = reader.GetValue(ordinal);
            return value == DBNull.Value ? (long?)null : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        static DateTime? GetNullableDateTime(SqlCeDataReader reader, int ordinal)
        {
            var value = reader.GetValue(ordinal);
            return value == DBNull.Value ? (DateTime?)null : (DateTime)value;
        }
    }
}
