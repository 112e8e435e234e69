-- The local history store that HistoricalDataService.CreateDatabase writes to Data\dbCompact.sdf (a SQLite
-- file: System.Data.SqlServerCe hands on to SQLite). Columns follow the Insert... commands and the
-- Construct...Results readers, in that order; "sqlite3 dbCompact.sdf < dbCompact.sql" builds the file.
CREATE TABLE Tables (ID INT NOT NULL PRIMARY KEY, TableName NVARCHAR(100) NOT NULL, DateFieldName NVARCHAR(100) NOT NULL, SequenceFieldName NVARCHAR(100));
INSERT INTO Tables VALUES (1, 'NewsFeedModel', 'ReceivedTime', 'SequenceNumber');
INSERT INTO Tables VALUES (2, 'IndexFeedModel', 'MessageTime', 'SequenceNumber');
INSERT INTO Tables VALUES (3, 'SymbolPriceFeedModel', 'TradeTime', NULL);
INSERT INTO Tables VALUES (4, 'TradeFeedModel', 'ExecutionTime', 'SequenceNumber');

-- OrderingField 'd' orders by the table's date field, any other by its sequence field.
CREATE TABLE ReultsOrderingField (Id INT NOT NULL PRIMARY KEY, TableId INT NOT NULL, RequesTypeId INT NOT NULL, OrderingField NVARCHAR(1) NOT NULL);
INSERT INTO ReultsOrderingField VALUES (1, 1, 1, 'd'), (2, 1, 2, 'd'), (3, 1, 3, 's');
INSERT INTO ReultsOrderingField VALUES (4, 2, 1, 'd'), (5, 2, 2, 'd'), (6, 2, 3, 's');
INSERT INTO ReultsOrderingField VALUES (7, 3, 1, 'd'), (8, 3, 2, 'd'), (9, 3, 3, 'd');
INSERT INTO ReultsOrderingField VALUES (10, 4, 1, 'd'), (11, 4, 2, 'd'), (12, 4, 3, 's');

CREATE TABLE NewsFeedModel (ReceivedTime DATETIME, Url NVARCHAR(100), Text NTEXT, LanguageAsString NVARCHAR(100), IsRead BIT,
    marketID NVARCHAR(100), RequestType INT, ID NVARCHAR(100), SequenceNumber BIGINT, Source NVARCHAR(25));

CREATE TABLE IndexFeedModel (changeDirection NVARCHAR(100), netChange MONEY, marketid NVARCHAR(100), id NVARCHAR(100), RequestType INT,
    IsAggregate BIT, MessageTime DATETIME, HighPrice MONEY, LowPrice MONEY, IndexCurrentValue MONEY, ChangePercent MONEY,
    InitialOpenValue MONEY, TotalValue MONEY, TotalVolume MONEY, PreviouslyClosed MONEY, SequenceNumber BIGINT, RappedDeltaTotalVolume MONEY);

-- ConstructTopSymbolsResults reads MarketID at 13 and Id at 15: the row key stands between them.
CREATE TABLE SymbolPriceFeedModel (ChangePercentage MONEY, highPrice MONEY, lastPrice MONEY, lowPrice MONEY, netChange MONEY,
    netChangeDirection NVARCHAR(100), numberOfTrades INT, openPrice MONEY, totalTradeValue MONEY, totalVolumeTraded BIGINT,
    yesterdayClosingPrice MONEY, RequestType INT, TradeTime DATETIME, MarketID NVARCHAR(100), RecordID INTEGER PRIMARY KEY,
    Id NVARCHAR(100), IndicativePrice MONEY, IndicativeVolume BIGINT);

CREATE TABLE TradeFeedModel (ClosePrice MONEY, HighPrice MONEY, LowPrice MONEY, OpenPrice MONEY, ExecutionTime DATETIME,
    ChangeDirection NVARCHAR(100), Splits INT, ID NVARCHAR(100), MarketID NVARCHAR(100), RequestType INT, IsAggregate BIT,
    TradePrice MONEY, LastTradeVolume BIGINT, SequenceNumber BIGINT, Change MONEY, ChangePercentage MONEY, TradeQuantity BIGINT);
