/*
 * Stores and retrieves market feed records (news, index, symbol price and trade models) in a local
 * SQL Server Compact database file, which is copied out of an embedded resource on first run. Each
 * public call derives the table name from the generic type argument and builds a SQL string from
 * request type, optional search criteria, date bounds and an ordering column. Date and sequence
 * column names come from metadata tables that are read lazily into dictionaries on first use,
 * under a lock. Inserts go through parameterised commands cached per managed thread id and per
 * model type. All commands run on the Connection inherited from the base pool, which the
 * registered exit command closes on shutdown.
 */
using System;
using System.CodeDom;
using VeltaLor.FoxX.FeedInfrastructure.Services;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using VeltaLor.FoxX.FeedInfrastructure.Models;
using VeltaLor.FoxX.FeedModule.Properties;
using VeltaLor.FoxX.PricingModelInfrastructure.Models;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Utilities;
using VeltaLor.FoxX.HistoricalServiceInfrastructure.Services;
using VeltaLor.FoxX.MarketStructureInfrastructure.Services;
using VeltaLor.FoxX.PricingModelInfrastructure.Models.Feed;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using VeltaLor.LogInInfrastructure;

namespace VeltaLor.FoxX.FeedModule.HistoricalDataService
{
    public partial class HistoricalDataService : SqlCeConnectionPool, IHistoricalDataService
    {
        /// <summary>
        /// Date-only text compared against CONVERT(nvarchar, field, 102) output and used as a lower
        /// bound; because these are string comparisons, the dot separators must stay in step with
        /// SQL style 102.
        /// </summary>
        const string DateFormat = "yyyy.MM.dd";
        /// <summary>
        /// Twelve-hour clock with an AM/PM designator; the bound helpers format with it under the
        /// invariant culture, so one second before midnight renders its time part as 11:59:59 PM.
        /// </summary>
        const string DateTimeFormat = "yyyy.MM.dd hh:mm:ss tt";
        /// <summary>
        /// Kept alongside the inherited ConnectionString, which receives the same value in the
        /// constructor.
        /// </summary>
        readonly string _connecitonString;

        readonly ILookupsService _lookupsService;
        readonly IMarketStructure _marketStructure;

        SqlCeConnection _mainConnection;

        /// <summary>
        /// Maps a table name, which is a model type name such as TradeFeedModel, to its ID in the
        /// Tables metadata table; it stays empty until the TableIds property fills it and the next
        /// three maps in one pass.
        /// </summary>
        readonly Dictionary<string, int> _tablesIds = new Dictionary<string, int>();
        /// <summary>
        /// Table ID to the name of that table's date column, used for date filters, max-date
        /// queries and default ordering.
        /// </summary>
        readonly Dictionary<int, string> _tablesDateFields = new Dictionary<int, string>();
        /// <summary>
        /// Table ID to the name of that table's sequence column; a NULL metadata value is stored as
        /// an empty string.
        /// </summary>
        readonly Dictionary<int, string> _tablesSequenceFields = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by table ID and the integer request type, holding a column name already resolved
        /// from the metadata flag to the date or sequence column.
        /// </summary>
        readonly KeyPairDictionary<int, int, string> _tableRequestTypeOrderingField = new KeyPairDictionary<int, int, string>();


        /// <summary>
        /// Cached insert commands keyed by managed thread id, so each thread rewrites parameter
        /// values only on its own command object and two threads never share one command's
        /// parameters during an insert.
        /// </summary>
        readonly ConcurrentDictionary<int, SqlCeCommand> _tradeFeedModelCommandsDictionary =
            new ConcurrentDictionary<int, SqlCeCommand>();

        readonly ConcurrentDictionary<int, SqlCeCommand> _newsFeedModelCommandsDictionary =
            new ConcurrentDictionary<int, SqlCeCommand>();

        readonly ConcurrentDictionary<int, SqlCeCommand> _indexFeedModelCommandsDictionary =
            new ConcurrentDictionary<int, SqlCeCommand>();

        readonly ConcurrentDictionary<int, SqlCeCommand> _priceFeedModelCommandsDictionary =
            new ConcurrentDictionary<int, SqlCeCommand>();

        object _locker = new object();

        /// <summary>
        /// Guards the lazy load of the table metadata dictionaries inside TableIds.
        /// </summary>
        object _tablesDataLocker = new object();


        /// <summary>
        /// The database file is put in place before the services are stored, and the exit command
        /// is registered last so the connection gets closed when the application shuts down.
        /// </summary>
        public HistoricalDataService(ILookupsService lookupsService, IMarketStructure marketStructure)
        {
            // The path is BaseDirectory plus Data\dbCompact.sdf, the same path CreateDatabase
            // writes to, so the two must change together.
            _connecitonString = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"Data\dbCompact.sdf" +
                                ";Max Database Size=4091;;default lock timeout=100000;";
            ConnectionString = _connecitonString;
            // Runs before any query so the file exists when the pool first opens a connection.
            CreateDatabase();
            _lookupsService = lookupsService;
            _marketStructure = marketStructure;

            // CanAppExit returns true, so this registration never blocks the exit command and only
            // adds the connection close.
            GlobalCommands.ExitCommand.RegisterCommand(new DelegateCommand<object>(AppExit, CanAppExit));

        }



        /// <summary>
        /// Copies the embedded database to disk only when the resource is present and no file
        /// exists yet, so an existing database with collected data is never replaced; the Data
        /// folder is created first because FileStream cannot create directories.
        /// </summary>
        void CreateDatabase()
        {
            var dbCompact = Resource.dbCompact;

            if (dbCompact != null)
            {
                var databaseFileName = AppDomain.CurrentDomain.BaseDirectory + @"Data\dbCompact.sdf";
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + @"Data"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Data");
                }
                if (!File.Exists(databaseFileName))
                {
                    CreateDatabaseFile(dbCompact, databaseFileName);
                }


            }
        }

        /// <summary>
        /// FileMode.Create would truncate an existing file; the caller only reaches here after
        /// File.Exists returned false.
        /// </summary>
        static void CreateDatabaseFile(byte[] dbCompact, string databaseFileName)
        {
            var fileStream = new FileStream(databaseFileName, FileMode.Create);
            fileStream.Write(dbCompact, 0, dbCompact.Length);
            fileStream.Close();

            fileStream.Dispose();
        }



        /// <summary>
        /// The table is chosen from typeof(T).Name, the static type argument, so calling with T as
        /// BaseFeedModel gives the name BaseFeedModel, matches no table and returns -1 even if the
        /// item is a TradeFeedModel.
        /// </summary>
        public int InsertItem<T>(T item, RequestType requestType, string[] uniqeColumns = null)
            where T : BaseFeedModel
        {
            var tableName = typeof(T).Name;
            return InsertItem(tableName, requestType, item);
        }

        /// <summary>
        /// Inserts one row per item in list order; per-item results are discarded, and because
        /// InsertItem catches execution errors, a failing item is logged and the loop moves on to
        /// the next one.
        /// </summary>
        public void InsertItems<T>(List<T> items, RequestType requestType, string[] uniqeColumns = null) where T : BaseFeedModel
        {
            var tableName = typeof(T).Name;
            foreach (var item in items)
            {
                InsertItem(tableName, requestType, item);
            }
        }

        /// <summary>
        /// Returns the affected row count from the cached per-thread command, or -1 when the table
        /// name is not one of the four models or execution throws.
        /// </summary>
        int InsertItem(string tableName, RequestType requestType, BaseFeedModel item)
        {
            SqlCeCommand insertionCommand = null;
            switch (tableName)
            {
                // Each case casts with as, so the item's runtime type must match the table name; a
                // mismatch hands null to the command builder, which reads the model's fields
                // before the try block.
                case "NewsFeedModel":
                    insertionCommand = GetInsertNewsFeedModelCommand(item as NewsFeedModel, requestType);
                    break;
                case "IndexFeedModel":
                    insertionCommand = GetInsertIndexFeedModelCommand(item as IndexFeedModel, requestType);
                    break;
                case "SymbolPriceFeedModel":
                    insertionCommand = GetInsertPriceFeedModelCommand(item as SymbolPriceFeedModel, requestType);
                    break;
                case "TradeFeedModel":
                    insertionCommand = GetInsertTradeFeedModelCommand(item as TradeFeedModel, requestType);
                    break;

            }
            // -1 doubles as the result for an unknown table and for a failed insert, so callers
            // cannot tell the two apart.
            int res = -1;
            if (insertionCommand != null)
            {
                try
                {
                    res = insertionCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {

                    // After the central exception handler runs, every parameter is dumped as
                    // name=value pairs, for example "@ID=x , @RequestType=2 , ", so the failing
                    // row can be rebuilt from the log.
                    InfrastructureFacade.Instance.HandleException(ex);
                    StringBuilder paramString = new StringBuilder();
                    for (int i = 0; i < insertionCommand.Parameters.Count; i++)
                    {
                        paramString.Append(insertionCommand.Parameters[i].ParameterName);
                        paramString.Append("=");
                        paramString.Append(insertionCommand.Parameters[i].Value);
                        paramString.Append(" , ");
                    }

                    string details = "Insertion failed In Table " + tableName + " for statement " +
                                     insertionCommand.CommandText + " WITH PARAMETERS " +
                                     paramString +  " for item " + item;
                    // Written at Debug category to a dedicated LocalDB_Errors.log target instead
                    // of being rethrown, so insertion failures never reach the caller.
                    InfrastructureFacade.Instance.Logger.Log(details, Category.Debug, Priority.Medium, "LocalDB_Errors.log");
                }

            }
            return res;
        }

        /// <summary>
        /// Deletes every row of the request type, narrowed by any non-empty Id, MarketId and Source
        /// in the criteria; returns the deleted row count, or -1 when execution throws and the
        /// error is handed to the exception handler.
        /// </summary>
        public int DeleteAllItems<T>(RequestType requestType, SearchCriteria criteria = null)
        {
            string tableName = typeof(T).Name;

            // The request type enters the SQL as its integer enum value, matching the int column
            // the insert commands fill.
            string queryString = "Delete from " + tableName + " WHERE  RequestType = " +
                                 ((int)requestType).ToString();

            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    // EscapeSqlValue doubles single quotes, so a value ab'c becomes the literal
                    // 'ab''c' and cannot end the string early.
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.Source))
                {
                    queryString += " and   Source = '" + EscapeSqlValue(criteria.Source) + "' ";
                }
            }

            // Runs on the shared inherited Connection, like every other command here.
            SqlCeCommand deletionCommand = new SqlCeCommand(queryString, Connection);
            int res = -1;
            try
            {
                res = deletionCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            return res;
        }

        /// <summary>
        /// Builds one DELETE per distinct MarketId; for criteria (m1,x), (m1,y), (m2,z) it runs
        /// "MarketID = 'm1' and Id in( 'x','y')" and then "MarketID = 'm2' and Id in( 'z')". An
        /// empty list runs no statement.
        /// </summary>
        public int DeleteItems<T>(List<SearchCriteria> deletedItems)
        {
            var tableName = typeof(T).Name;
            var grouped = deletedItems.GroupBy(x => x.MarketId);

            foreach (var itemGrouped in grouped)
            {
                string queryString = "Delete from " + tableName + " WHERE ";
                queryString += "MarketID = '" + EscapeSqlValue(itemGrouped.Key) + "' and ";
                queryString += "Id in( ";
                foreach (var criteria in itemGrouped)
                {
                    // Ids are trimmed before quoting while the market key is used as given, so
                    // stored ids must equal the trimmed value to match.
                    queryString += "'" + EscapeSqlValue(criteria.Id.Trim()) + "',";
                }
                // Removes the comma left after the last quoted id, turning "'x','y'," into
                // "'x','y')".
                queryString = queryString.TrimEnd(',') + ")";
                SqlCeCommand deletionCommand = new SqlCeCommand(queryString, Connection);
                // No try block here, so a failing statement throws to the caller and later market
                // groups are not deleted.
                deletionCommand.ExecuteNonQuery();
            }
            // The result is 0 whatever was deleted, so it cannot be used as a row count.
            return 0;
        }

        /// <summary>
        /// Deletes the rows of one calendar day for the request type; dates equal to
        /// DateTime.MinValue or below Constants.DataMinDate return -1 without touching the
        /// database.
        /// </summary>
        public int DeleteItemsAtDate<T>(RequestType requestType, DateTime date, SearchCriteria criteria = null)
        {
            if (date == DateTime.MinValue)
                return -1;
            // NOT AT ALL OPTIMAL
            if (date < Constants.DataMinDate)
                return -1;
            var tableName = typeof(T).Name;
            // Resolving the date column goes through TableIds, which loads the metadata on first
            // use and throws KeyNotFoundException for a type name missing from the Tables table.
            var dateFieldName = GetDateField(tableName);
            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            string queryString = "Delete from " + tableName + " WHERE CONVERT(nvarchar(50)," + dateFieldName + ", 102) = '" + date.ToString(DateFormat) +
                 "' AND RequestType = " + ((int)requestType).ToString();

            // Source is not part of this filter, unlike DeleteAllItems.
            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
            }
            SqlCeCommand deletionCommand = new SqlCeCommand(queryString, Connection);
            // Returns the deleted row count; errors propagate to the caller here, with no handler.
            return deletionCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Reads every row of the request type, optionally limited to criteria.Top rows and
        /// narrowed by Id and MarketId, ordered by the column GetOrderField picks.
        /// </summary>
        public List<T> GetAllItems<T>(RequestType requestType, SortType sortType, SearchCriteria criteria = null)
            where T : BaseFeedModel
        {
            var tableName = typeof(T).Name;
            // A null criteria or a Top of zero or less gives a plain select with no TOP clause.
            var queryString = ConstructSelectQuery(tableName, criteria == null ? 0 : criteria.Top);

            queryString += " WHERE   RequestType = " + ((int)requestType).ToString();

            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }

            }

            // With no criteria, or criteria without a MarketId, this is the table's date column;
            // otherwise it comes from the table and request type mapping.
            string orderByField = GetOrderField(tableName, requestType, criteria);


            // Any sort type other than these two cases leaves the query without an ORDER BY.
            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            // The reader is handed to ConstructResults, which picks the model builder by table
            // name.
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);

        }


        /// <summary>
        /// Returns a single row whose SequenceNumber is below the given value, or default(T), which
        /// is null for these model classes, when none matches; which of the lower rows comes back
        /// depends on the sort type.
        /// </summary>
        public T GetPerviousModel<T>(RequestType requestType, SortType sortType, long sequenceNumber, SearchCriteria criteria)
           where T : BaseFeedModel
        {
            var tableName = typeof(T).Name;
            // TOP(1) so only the first row of the chosen order is read.
            var queryString = ConstructSelectQuery(tableName, 1);

            queryString += " WHERE SequenceNumber<" + sequenceNumber.ToString() + " and  RequestType = " + (int)requestType;

            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }

            }

            string orderByField = GetOrderField(tableName, requestType, criteria);


            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
                // Highest sequence first, so the row returned is the nearest lower one: with
                // sequences 5, 7 and 9 and a given value of 9, rows 5 and 7 match and 7 is
                // returned.
                case SortType.Sequence:
                    queryString += " ORDER BY " + GetSequenceField(tableName) + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            var res = ConstructResults<T>(reader, tableName);
            // An empty result yields default(T) rather than throwing.
            return res.Count > 0 ? res[0] : default(T);

        }

        /// <summary>
        /// Symbol-list overload: filters by request type plus any of the listed ID and market
        /// pairs, with an explicit top value instead of criteria.Top.
        /// </summary>
        public List<T> GetAllItems<T>(RequestType requestType, SortType sortType,
            List<AutoCompleSearchableBase> symbolList, int top = 0) where T : BaseFeedModel
        {
            var tableName = typeof(T).Name;
            var queryString = ConstructSelectQuery(tableName, top);
            queryString += " WHERE   RequestType = " + ((int)requestType).ToString();
            // An empty or null symbol list adds nothing, so every row of the request type is
            // returned.
            queryString += GetSymbolListCondition(symbolList);
            // Passing null criteria makes the ordering column the table's date column.
            string orderByField = GetOrderField(tableName, requestType, null);
            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);
        }

        /// <summary>
        /// Returns the rows whose date column falls on the given calendar day, whatever the time;
        /// MinValue and dates below Constants.DataMinDate give an empty list without a query.
        /// </summary>
        public List<T> GetItemsForDate<T>(RequestType requestType, SortType sortType, DateTime date, SearchCriteria criteria = null) where T : BaseFeedModel
        {
            if (date == DateTime.MinValue)
                return new List<T>();
            // NOT AT ALL OPTIMAL
            if (date < Constants.DataMinDate)
                return new List<T>();
            var tableName = typeof(T).Name;
            var queryString = ConstructSelectQuery(tableName, criteria == null ? 0 : criteria.Top);
            // The day match formats the stored value with style 102 and compares text, so an index
            // on the date column is not used for this test.
            var dateFieldName = GetDateField(tableName);
            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            queryString += " WHERE CONVERT(nvarchar(50)," + dateFieldName + ", 102) = '" + date.ToString(DateFormat) +
                 "' AND RequestType = " + ((int)requestType).ToString();


            // Only Id and MarketId narrow this query; Source is ignored.
            if (criteria != null)
            {


                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
            }

            string orderByField = GetOrderField(tableName, requestType, criteria);


            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);
        }


        public List<T> GetTodayItems<T>(RequestType requestType, SortType sortType, SearchCriteria criteria = null) where T : BaseFeedModel
        {
            // Uses the local DateTime.Now, so "today" follows the machine's clock and time zone.
            return GetItemsForDate<T>(requestType, sortType, DateTime.Now, criteria);
        }
        /// <summary>
        /// Same day match as above but filtered by a symbol list instead of criteria; the date is
        /// the current day, so no MinValue guard is needed.
        /// </summary>
        public List<T> GetTodayItems<T>(RequestType requestType, SortType sortType, List<AutoCompleSearchableBase> symbolList) where T : BaseFeedModel
        {
            var tableName = typeof(T).Name;

            string dateFieldName = GetDateField(tableName);


            // No TOP limit applies in this overload.
            var queryString = ConstructSelectQuery(tableName, 0);

            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            queryString += " WHERE CONVERT(nvarchar(50)," + dateFieldName + ", 102) = '" + DateTime.Now.ToString(DateFormat) +
                 "' AND RequestType = " + ((int)requestType).ToString();
            // Appended after the RequestType test so the OR group stays inside its own parentheses
            // and cannot loosen that test.
            queryString += GetSymbolListCondition(symbolList);

            // Null criteria makes the ordering column the table's date column.
            string orderByField = GetOrderField(tableName, requestType, null);


            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);
        }

        /// <summary>
        /// Returns the rows dated on or after the start of the given day; the literal has no time
        /// part, so any time on that day qualifies.
        /// </summary>
        public List<T> GetItemsFromDate<T>(RequestType requestType, SortType sortType, DateTime fromdate, SearchCriteria criteria = null) where T : BaseFeedModel
        {
            // NOT AT ALL OPTIMAL
            if (fromdate == DateTime.MinValue)
                return new List<T>();

            if (fromdate < Constants.DataMinDate)
                return new List<T>();

            var tableName = typeof(T).Name;
            var queryString = ConstructSelectQuery(tableName, criteria == null ? 0 : criteria.Top);
            // The date literal is built from the same DateFormat text as the day-match queries.
            var dateFieldName = GetDateField(tableName);

            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            queryString += " WHERE  " + dateFieldName + " >= '" + fromdate.ToString(DateFormat) +
                 "' and RequestType = " + ((int)requestType).ToString();

            // Only Id and MarketId narrow this query; Source is ignored.
            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
            }


            string orderByField = GetOrderField(tableName, requestType, criteria);



            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }

            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);
        }

        /// <summary>
        /// Symbol-list overload of the from-date read with no TOP limit; the guards return an empty
        /// list before any query is built.
        /// </summary>
        public List<T> GetItemsFromDate<T>(RequestType requestType, SortType sortType, DateTime fromdate,
            List<AutoCompleSearchableBase> symbolList) where T : BaseFeedModel
        {
            // NOT AT ALL OPTIMAL
            if (fromdate == DateTime.MinValue)
                return new List<T>();

            if (fromdate < Constants.DataMinDate)
                return new List<T>();

            var tableName = typeof(T).Name;
            var queryString = ConstructSelectQuery(tableName, 0);
            var dateFieldName = GetDateField(tableName);

            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            queryString += " WHERE  " + dateFieldName + " >= '" + fromdate.ToString(DateFormat) +
                 "' and RequestType = " + ((int)requestType).ToString();
            // Each listed symbol contributes an ID and marketID pair; an empty list leaves the
            // date and request type filter as is.
            queryString += GetSymbolListCondition(symbolList);

            string orderByField = GetOrderField(tableName, requestType, null);

            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }

            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);
        }


        /// <summary>
        /// Returns rows dated from midnight of fromdate to 11:59:59 PM of toDate, both ends
        /// inclusive through BETWEEN; when both dates are the same day this is exactly that day.
        /// </summary>
        public List<T> GetItemsInRange<T>(RequestType requestType, SortType sortType, DateTime fromdate, DateTime toDate, SearchCriteria criteria = null) where T : BaseFeedModel
        {
            // NOT AT ALL OPTIMAL
            if (fromdate == DateTime.MinValue || toDate == DateTime.MinValue)
                return new List<T>();

            if (fromdate < Constants.DataMinDate || toDate < Constants.DataMinDate)
                return new List<T>();

            var tableName = typeof(T).Name;
            var queryString = ConstructSelectQuery(tableName, criteria == null ? 0 : criteria.Top);
            // Both bounds are full date-time strings from the static helpers, unlike the date-only
            // text used by the single-date queries.
            var dateFieldName = GetDateField(tableName);

            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            queryString += " WHERE  (" + dateFieldName + " BETWEEN '" + GetDateLowerBound(fromdate) + "' AND '" + GetDateUpperBound(toDate) +
                 "') AND  RequestType = " + ((int)requestType).ToString();

            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
            }

            string orderByField = GetOrderField(tableName, requestType, criteria);


            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            return ConstructResults<T>(reader, tableName);
        }

        /// <summary>
        /// Reads symbol price rows in a date range for one request type and optional market,
        /// building trimmed SymbolPriceFeedModel objects linked to their symbol.
        /// </summary>
        public List<SymbolPriceFeedModel> GetTopSymbols(RequestType requestType, SortType sortType, DateTime fromdate, DateTime toDate, string marketId)
        {
            // NOT AT ALL OPTIMAL
            if (fromdate == DateTime.MinValue || toDate == DateTime.MinValue)
                return new List<SymbolPriceFeedModel>();

            if (fromdate < Constants.DataMinDate || toDate < Constants.DataMinDate)
                return new List<SymbolPriceFeedModel>();

            // Fixed to the SymbolPriceFeedModel table, so its metadata row must exist.
            var tableName = typeof(SymbolPriceFeedModel).Name;

            var dateFieldName = GetDateField(tableName);

            // No TOP limit; every matching row is read.
            var queryString = ConstructSelectQuery(tableName, 0);

            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]

            queryString += " WHERE  (" + dateFieldName + " BETWEEN '" + fromdate.ToString(DateFormat) + "' AND '" + GetDateUpperBound(toDate) +
                 "') AND  RequestType = '" + ((int)requestType).ToString() + "'";

            // An empty or null marketId leaves rows from all markets.
            if (!string.IsNullOrEmpty(marketId))
            {
                queryString += " and   marketID = '" + EscapeSqlValue(marketId) + "' ";
            }

            // Ordering by id and then TradeTime keeps each symbol's rows together in time order.
            string orderByField = "id,TradeTime ";

            switch (sortType)
            {
                case SortType.Descending:
                    queryString += " ORDER BY " + orderByField;
                    break;
                case SortType.Ascending:
                    queryString += " ORDER BY " + orderByField + " DESC";
                    break;
            }
            var select = new SqlCeCommand(queryString, Connection);
            var reader = select.ExecuteReader();
            // ConstructTopSymbolsResults reads columns by position, so it depends on the select *
            // column order of this table.
            return ConstructTopSymbolsResults(reader);
        }

        /// <summary>
        /// Marks today's unread news matching the criteria as read; when at least one row changed
        /// it returns the total count of news read today, otherwise 0 without running the count.
        /// </summary>
        public int MarkNewsAsRead(NewsSelectionCriteria criteria)
        {
            SqlCeCommand markReadCommand = new SqlCeCommand(ConstructMarkAsReadQuery(criteria), Connection);
            if (markReadCommand.ExecuteNonQuery() > 0)
            {
                SqlCeCommand todayReadCommand = new SqlCeCommand(ConstructTodayReadCount(), Connection);
                // The scalar count is parsed through its string form into an int.
                return int.Parse(todayReadCommand.ExecuteScalar().ToString());
            }
            return 0;
        }

        /// <summary>
        /// Returns the rows dated on or after the start of fromdate and then deletes rows matching
        /// the same WHERE text; the guards return an empty list and delete nothing.
        /// </summary>
        public List<T> DeleteItemsFromDate<T>(RequestType requestType, SortType sortType, DateTime fromdate, SearchCriteria criteria = null) where T : BaseFeedModel
        {
            if (fromdate == DateTime.MinValue)
                return new List<T>();

            if (fromdate < Constants.DataMinDate)
                return new List<T>();

            var tableName = typeof(T).Name;
            // A positive criteria.Top puts TOP into this prefix only.
            var queryString = ConstructSelectQuery(tableName, criteria == null ? 0 : criteria.Top);
            // Records where the WHERE clause begins so the delete can reuse exactly the same
            // condition text.
            var selectPrefixLength = queryString.Length;
            var dateFieldName = GetDateField(tableName);

            // "yyyy.MM.dd" 24 hour format [convert (nvarchar(50),getdate(),102)]
            queryString += " WHERE " + dateFieldName + " >= '" + fromdate.ToString(DateFormat) +
                 "' and RequestType = " + ((int)requestType).ToString();



            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
            }



            SqlCeCommand sqlCommand = new SqlCeCommand(queryString, Connection);
            SqlCeDataReader reader = sqlCommand.ExecuteReader();
            // The rows are read into models before the delete runs, so the returned list holds the
            // data being removed.
            var results = ConstructResults<T>(reader, tableName);
            // For a prefix "select  * from NewsFeedModel " the substring starts at " WHERE ...",
            // giving "Delete from NewsFeedModel WHERE ...". A TOP clause lives in the prefix and
            // does not carry over to the delete.
            SqlCeCommand deletionCommand = new SqlCeCommand("Delete from " + tableName + queryString.Substring(selectPrefixLength), Connection);
            deletionCommand.ExecuteNonQuery();
            return results;



        }

        /// <summary>
        /// Returns the latest value in the table's date column for the request type, narrowed by
        /// Id, MarketId and Source when given.
        /// </summary>
        public DateTime? GetMaxDate<T>(RequestType requestType, SearchCriteria criteria = null)
        {
            var tableName = typeof(T).Name;

            var dateFieldName = GetDateField(tableName);
            var queryString = "Select max(" + dateFieldName + ") from " + tableName;

            queryString += " WHERE  RequestType = " + ((int)requestType).ToString();

            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " and   ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                }
                if (!string.IsNullOrEmpty(criteria.Source))
                {
                    queryString += " and   Source = '" + EscapeSqlValue(criteria.Source) + "' ";
                }
            }

            var select = new SqlCeCommand(queryString, Connection);
            var res = select.ExecuteScalar();
            // No matching rows yields DBNull and any non-DateTime result is treated the same way,
            // both returning null.
            if (res == DBNull.Value || !(res is DateTime))
                return null;
            return (DateTime)res;
        }


        /// <summary>
        /// Marks one news row read by sequence number, narrowed by market and source when the model
        /// has them; errors go to the exception handler and are not rethrown.
        /// </summary>
        public void MarkNewsAsRead(NewsFeedModel news)
        {
            var queryString = "update NewsFeedModel set IsRead=1 where SequenceNumber=" + news.SequenceNumber.ToString();
            // The MarketID condition is added only when ISNullOrEmptyString reports false, so news
            // without a market matches on sequence number alone.
            if (!BaseFeedModel.ISNullOrEmptyString(news.MarketID))
            {
                queryString += " and MarketID='" + EscapeSqlValue(news.MarketID) + "'";
            }
            if (!BaseFeedModel.ISNullOrEmptyString(news.Source))
            {
                queryString += " and Source='" + EscapeSqlValue(news.Source) + "'";
            }

            try
            {
                var update = new SqlCeCommand(queryString, Connection);
                update.ExecuteNonQuery();
                // Disposed only on success; on an exception the command is left to the garbage
                // collector.
                update.Dispose();
            }
            catch (Exception e)
            {

                InfrastructureFacade.Instance.HandleException(e);
            }
        }


        /// <summary>
        /// Largest sequence value, restricted to today's rows when criteria is given, or 0 when
        /// none.
        /// </summary>
        public long GetMaxSequence<T>(SearchCriteria criteria = null)
        {
            return GetSequenceAggregateFunction<T>("max", criteria);
        }

        /// <summary>
        /// Smallest sequence value, with the same today restriction and 0 result as the maximum.
        /// </summary>
        public long GetMinSequence<T>(SearchCriteria criteria = null)
        {
            return GetSequenceAggregateFunction<T>("min", criteria);
        }

        /// <summary>
        /// Returns the smallest sequence above currentSequence among rows dated from local midnight
        /// today on, narrowed by criteria, or 0 when none exists.
        /// </summary>
        public long GetNextSequence<T>(long currentSequence, SearchCriteria criteria = null)
        {
            var tableName = typeof(T).Name;
            var dateFieldName = GetDateField(tableName);

            var sequenceField = GetSequenceField(tableName);
            var queryString = "Select min(" + sequenceField + ") from " + tableName;

            // Records whether the WHERE keyword has been written so each later condition starts
            // with WHERE or with and.
            bool whereConditionAdded = false;
            if (criteria != null)
            {
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " WHERE  ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                    whereConditionAdded = true;
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    if (whereConditionAdded)
                        queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                    else
                    {
                        queryString += " WHERE   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                        whereConditionAdded = true;
                    }
                }
                if (!string.IsNullOrEmpty(criteria.Source))
                {
                    if (whereConditionAdded)
                        queryString += " and Source = '" + EscapeSqlValue(criteria.Source) + "' ";
                    else
                    {
                        queryString += " WHERE Source = '" + EscapeSqlValue(criteria.Source) + "' ";
                        whereConditionAdded = true;
                    }
                }
            }
            // The sequence condition goes in last among the criteria tests and always ends up in
            // the WHERE clause, whichever criteria were set.
            if (whereConditionAdded)
                queryString += " and " + sequenceField + " > '" + currentSequence.ToString() + "' ";
            else
                queryString += " WHERE " + sequenceField + " > '" + currentSequence.ToString() + "' ";

            // A WHERE clause exists by this point in every path, so the date condition can start
            // with and.
            queryString += " and " + dateFieldName + " >= '" + GetDateLowerBound(DateTime.Now) + "'";

            var select = new SqlCeCommand(queryString, Connection);
            var res = select.ExecuteScalar();
            // DBNull from an empty set and any non-long result both give 0, so 0 also means no
            // later sequence.
            if (res == DBNull.Value || !(res is long))
                return 0;

            return (long)res;
        }

        /// <summary>
        /// Returns the newest date across all four feed tables by unioning each table's maximum and
        /// taking the maximum of those, or null when every table is empty.
        /// </summary>
        public DateTime? GetMaxDate()
        {
            var select = new SqlCeCommand("Select Max(DateField) from ( Select Max(" + GetDateField("TradeFeedModel") +
                                          ") as DateField From TradeFeedModel Union " +
                                          "Select Max(" + GetDateField("IndexFeedModel") +
                                          ") as DateField From IndexFeedModel Union " +
                                          "Select Max(" + GetDateField("SymbolPriceFeedModel") +
                                          ") as DateField From SymbolPriceFeedModel Union " +
                                          "Select Max(" + GetDateField("NewsFeedModel") +
                                          ") as DateField From NewsFeedModel ) " +
                                          "as dateTable", Connection);
            var result = select.ExecuteScalar();
            // Empty tables contribute NULL rows to the union; null is returned only when the
            // overall maximum is NULL.
            if (result != DBNull.Value && result is DateTime)
                return (DateTime)result;
            return null;
        }



        /// <summary>
        /// Closes the inherited connection when the application exit command runs, only if it is
        /// present and open.
        /// </summary>
        void AppExit(object commandArg)
        {
            if (Connection != null && Connection.State == System.Data.ConnectionState.Open)
                Connection.Close();
        }
        /// <summary>
        /// Returns true, so this handler never blocks the exit command.
        /// </summary>
        bool CanAppExit(object commandArg)
        {
            return true;
        }



        /// <summary>
        /// Loads the metadata maps in two passes on one command; it runs only from TableIds under
        /// _tablesDataLocker. The first reader is closed before the command text changes because
        /// one command cannot have two open readers. Duplicate table names or IDs make Add throw
        /// ArgumentException.
        /// </summary>
        void CacheTableData()
        {
            var cmd = new SqlCeCommand("") { Connection = Connection, CommandText = "select ID,TableName,DateFieldName,SequenceFieldName from Tables" };
            var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                var id = reader.GetInt32(0);
                var name = reader.GetString(1);
                var dateField = reader.GetString(2);
                var SequenceObject = reader.GetValue(3);
                // A NULL sequence column becomes an empty string, so tables without a sequence
                // column still get an entry.
                var SequencefieldName = SequenceObject == DBNull.Value ? string.Empty : SequenceObject.ToString();
                _tablesIds.Add(name, id);
                _tablesDateFields.Add(id, dateField);
                _tablesSequenceFields.Add(id, SequencefieldName);
            }
            reader.Close();

            cmd.CommandText = "select Id,TableId,RequesTypeId,OrderingField from ReultsOrderingField";
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                var tableId = reader.GetInt32(1);
                var requestType = reader.GetInt32(2);
                // The flag is compared without case, so "d" or "D" selects the table's date column
                // and any other value its sequence column; this pass needs the first loop done,
                // because a TableId missing from Tables throws KeyNotFoundException here.
                var fieldName = reader.GetString(3).ToUpper() == "d".ToUpper() ? _tablesDateFields[tableId] : _tablesSequenceFields[tableId];
                // Stored under the table ID and the integer request type, the key GetOrderField
                // later reads.
                _tableRequestTypeOrderingField.Add(tableId, requestType, fieldName);
            }
            reader.Close();



        }

        /// <summary>
        /// Lazy gate for all metadata: the first access loads the four maps under the lock, and
        /// later accesses return the cached dictionary. Callers touch this property before reading
        /// the ID-keyed maps directly, so the data is loaded by then.
        /// </summary>
        Dictionary<string, int> TableIds
        {
            get
            {
                lock (_tablesDataLocker)
                {
                    // An empty dictionary is the only "not loaded yet" signal.
                    if (_tablesIds.Count == 0)
                    {
                        CacheTableData();
                    }
                    return _tablesIds;
                }





            }
        }

        /// <summary>
        /// Builds trimmed price models from column positions: 2 last price, 7 open price, 8 total
        /// trade value, 9 total volume, 13 market, 15 id, 16 indicative price and 17 indicative
        /// volume. A change to the table's column order changes these reads.
        /// </summary>
        List<SymbolPriceFeedModel> ConstructTopSymbolsResults(SqlCeDataReader reader)
        {
            var res = new List<SymbolPriceFeedModel>();
            while (reader.Read())
            {
                SymbolPriceFeedModel feed = new SymbolPriceFeedModel();
                feed.MarketID = reader.GetString(13);
                feed.ID = reader.GetString(15);
                feed.OpenPrice = reader.GetDecimal(7);
                feed.LastPrice = reader.GetDecimal(2);
                feed.TotalVolumeTraded = reader.GetInt64(9);
                feed.TotalTradeValue = reader.GetDecimal(8);
                feed.IndicativePrice = reader.GetDecimal(16);
                feed.IndicativeVolume = reader.GetInt64(17);
                // The symbol model is resolved through the market structure from the id and market
                // just read, once per row.
                feed.SymbolModel = _marketStructure.GetSymbol(feed.ID, feed.MarketID);
                res.Add(feed);
            }
            // The reader is closed here after the last row, so the caller must not read from it
            // again.
            reader.Close();
            return res;

        }

        /// <summary>
        /// Runs the given aggregate over the sequence column; with null criteria there is no WHERE
        /// at all and the result spans every row, while any criteria adds a today-only date filter.
        /// </summary>
        long GetSequenceAggregateFunction<T>(string function, SearchCriteria criteria = null)
        {
            var tableName = typeof(T).Name;
            var sequenceField = GetSequenceField(tableName);
            var queryString = "Select " + function + "(" + sequenceField + ") from " + tableName;

            var dateFieldName = GetDateField(tableName);

            if (criteria != null)
            {
                // Records whether WHERE has been written so later conditions start with and.
                bool whereConditionAdded = false;
                if (!string.IsNullOrEmpty(criteria.Id))
                {
                    queryString += " WHERE  ID = '" + EscapeSqlValue(criteria.Id) + "' ";
                    whereConditionAdded = true;
                }
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    if (whereConditionAdded)
                        queryString += " and   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                    else
                    {
                        queryString += " WHERE   marketID = '" + EscapeSqlValue(criteria.MarketId) + "' ";
                        whereConditionAdded = true;
                    }
                }
                // Inside the criteria block the date filter is added even when Id and MarketId are
                // empty, so non-null criteria always restricts the result to today.
                if (whereConditionAdded)
                    queryString += " and CONVERT(nvarchar(50)," + dateFieldName + ", 102) = '" + DateTime.Now.ToString(DateFormat) + "' ";
                else
                {

                    queryString += " WHERE CONVERT(nvarchar(50)," + dateFieldName + ", 102) = '" + DateTime.Now.ToString(DateFormat) + "' ";
                    whereConditionAdded = true;
                }
                // By this point a WHERE exists whenever criteria is non-null, so the and branch is
                // the one taken.
                if (!string.IsNullOrEmpty(criteria.Source))
                {
                    if (whereConditionAdded)
                        queryString += " and Source = '" + EscapeSqlValue(criteria.Source) + "' ";
                    else
                    {
                        queryString += " WHERE Source = '" + EscapeSqlValue(criteria.Source) + "' ";
                    }
                }
            }

            var select = new SqlCeCommand(queryString, Connection);
            var res = select.ExecuteScalar();
            // An empty result or a non-long scalar both give 0.
            if (res == DBNull.Value || !(res is long))
                return 0;

            return (long)res;
        }

        /// <summary>
        /// Chooses the row-to-model builder by table name; any other name returns null instead of a
        /// list.
        /// </summary>
        List<T> ConstructResults<T>(SqlCeDataReader reader, string tableName) where T : BaseFeedModel
        {
            switch (tableName)
            {
                case "NewsFeedModel":
                    return ConstructNewsFeedModelResults<T>(reader);

                case "IndexFeedModel":
                    return ConstructIndexFeedModelResults<T>(reader);

                case "SymbolPriceFeedModel":
                    return ConstructSymbolPriceFeedModelResults<T>(reader);
                case "TradeFeedModel":
                    return ConstructTradeFeedModelResults<T>(reader);

                default: return null;
            }
        }

        /// <summary>
        /// For ("TradeFeedModel", 5) this gives "select top(5)  * from TradeFeedModel "; a top of 0
        /// gives "select  * from TradeFeedModel ". The trailing space lets callers append a WHERE
        /// directly.
        /// </summary>
        static string ConstructSelectQuery(string tableName, int top = 0)
        {
            return "select " +
                (top > 0 ? "top(" + top.ToString() + ") " : "") + " * from " + tableName + " ";
        }

        /// <summary>
        /// Returns this thread's cached news insert command with its parameter values set from the
        /// model. The first call on a thread builds it with the model's values; later calls reuse
        /// it and only overwrite values.
        /// </summary>
        SqlCeCommand GetInsertNewsFeedModelCommand(NewsFeedModel model, RequestType requestType)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            SqlCeCommand cmd = GetCommandFromDictionary(_newsFeedModelCommandsDictionary, threadId);

            if (cmd == null)
            {
                // A new command already carries this model's values, so no assignment pass is
                // needed on first use.
                cmd = ConstructInsertNewsFeedModelQuery(model, requestType);
                cmd.Connection = Connection;
                // TryAdd cannot lose a race here, because only this thread uses its own thread id
                // as the key.
                _newsFeedModelCommandsDictionary.TryAdd(threadId, cmd);
            }
            else
            {
                // The parameter names must match those given in ConstructInsertNewsFeedModelQuery
                // exactly, or the indexer lookup fails.
                cmd.Parameters["@ReceivedTime"].Value = model.ReceivedTime;
                cmd.Parameters["@Url"].Value = model.Url ?? string.Empty;
                cmd.Parameters["@Text"].Value = model.Text ?? string.Empty;
                cmd.Parameters["@LanguageAsString"].Value = model.LanguageAsString ?? string.Empty;
                cmd.Parameters["@IsRead"].Value = model.IsRead;
                cmd.Parameters["@marketID"].Value = model.MarketID ?? string.Empty;
                cmd.Parameters["@RequestType"].Value = (int)requestType;
                cmd.Parameters["@ID"].Value = model.ID ?? string.Empty;
                cmd.Parameters["@SequenceNumber"].Value = model.SequenceNumber;
                cmd.Parameters["@Source"].Value = model.Source ?? string.Empty;
            }

            return cmd;

        }

        /// <summary>
        /// Builds the parameterised news insert; nulls become empty strings, Text is sent as NText
        /// so long bodies are not cut to a fixed size, and Source is limited to 25 characters.
        /// </summary>
        SqlCeCommand ConstructInsertNewsFeedModelQuery(NewsFeedModel model, RequestType requestType)
        {
            return new SqlCeCommand
            {
                CommandText =
                    "INSERT INTO [NewsFeedModel]([ReceivedTime],[Url],[Text],[LanguageAsString],[IsRead],[marketID],[RequestType],[ID],[SequenceNumber],[Source])" +
                    "VALUES(@ReceivedTime,@Url,@Text,@LanguageAsString,@IsRead,@marketID,@RequestType,@ID,@SequenceNumber,@Source)",
                Parameters =
                {
                    CreateDateParameter("@ReceivedTime", model.ReceivedTime),
                    CreateStringParameter("@Url", model.Url ?? string.Empty, 100),
                    new SqlCeParameter("@Text", model.Text ?? string.Empty) {SqlDbType = System.Data.SqlDbType.NText},
                    CreateStringParameter("@LanguageAsString", model.LanguageAsString ?? string.Empty, 100),
                    CreateBooleanParameter("@IsRead", model.IsRead),
                    CreateStringParameter("@marketID", model.MarketID ?? string.Empty, 100),
                    CreateIntParameter("@RequestType",(int)requestType),
                    CreateStringParameter("@ID", model.ID ?? string.Empty, 100),
                    CreateLongParameter("@SequenceNumber",model.SequenceNumber),
                    CreateStringParameter("@Source", model.Source ?? string.Empty, 25)

                },
                CommandType = System.Data.CommandType.Text
            };

        }

        /// <summary>
        /// Same per-thread reuse as the news command, for index rows.
        /// </summary>
        SqlCeCommand GetInsertIndexFeedModelCommand(IndexFeedModel model, RequestType requestType)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            SqlCeCommand cmd = GetCommandFromDictionary(_indexFeedModelCommandsDictionary, threadId);

            if (cmd == null)
            {
                cmd = ConstructInsertIndexFeedModelCommand(model, requestType);
                cmd.Connection = Connection;
                _indexFeedModelCommandsDictionary.TryAdd(threadId, cmd);
            }
            else
            {
                // Nullable numeric and time fields pass through GetValueForSql so a null becomes a
                // database NULL, while strings turn null into empty text.
                cmd.Parameters["@changeDirection"].Value = model.ChangeDirection ?? string.Empty;
                cmd.Parameters["@netChange"].Value = GetValueForSql(model.NetChange);
                cmd.Parameters["@marketid"].Value = model.MarketID ?? string.Empty;
                cmd.Parameters["@id"].Value = model.ID ?? string.Empty;
                cmd.Parameters["@RequestType"].Value = (int)requestType;
                cmd.Parameters["@IsAggregate"].Value = model.IsAggregate;
                cmd.Parameters["@MessageTime"].Value = GetValueForSql(model.MessageTime);
                cmd.Parameters["@HighPrice"].Value = GetValueForSql(model.HighPrice);
                cmd.Parameters["@LowPrice"].Value = GetValueForSql(model.LowPrice);
                cmd.Parameters["@IndexCurrentValue"].Value = GetValueForSql(model.IndexCurrentValue);
                cmd.Parameters["@ChangePercent"].Value = GetValueForSql(model.ChangePercent);
                cmd.Parameters["@InitialOpenValue"].Value = GetValueForSql(model.InitialOpenValue);
                cmd.Parameters["@TotalValue"].Value = GetValueForSql(model.TotalValue);
                cmd.Parameters["@TotalVolume"].Value = GetValueForSql(model.TotalVolume);
                cmd.Parameters["@PreviouslyClosed"].Value = GetValueForSql(model.PreviouslyClosed);
                cmd.Parameters["@SequenceNumber"].Value = model.SequenceNumber;
                cmd.Parameters["@RappedDeltaTotalVolume"].Value = GetValueForSql(model.RappedDeltaTotalVolume);


            }

            return cmd;

        }

        /// <summary>
        /// Builds the parameterised index insert; nullable values are turned into DBNull at build
        /// time, matching the refresh path.
        /// </summary>
        SqlCeCommand ConstructInsertIndexFeedModelCommand(IndexFeedModel model, RequestType requestType)
        {
            return new SqlCeCommand
            {
                CommandText =
                    "INSERT INTO [IndexFeedModel]([changeDirection],[netChange],[marketid],[id],[RequestType],[IsAggregate],[MessageTime],[HighPrice],[LowPrice],[IndexCurrentValue],[ChangePercent],[InitialOpenValue],[TotalValue],[TotalVolume],[PreviouslyClosed],[SequenceNumber],[RappedDeltaTotalVolume])" +
                    "VALUES(@changeDirection,@netChange,@marketid,@id,@RequestType,@IsAggregate,@MessageTime,@HighPrice,@LowPrice,@IndexCurrentValue,@ChangePercent,@InitialOpenValue,@TotalValue,@TotalVolume,@PreviouslyClosed,@SequenceNumber,@RappedDeltaTotalVolume)",
                Parameters =
                {
                    CreateStringParameter("@changeDirection", model.ChangeDirection ?? string.Empty, 100),
                    CreateDecimalParameter("@netChange", GetValueForSql(model.NetChange)),
                    CreateStringParameter("@marketid", model.MarketID ?? string.Empty, 100),
                    CreateStringParameter("@id", model.ID ?? string.Empty, 100),
                    CreateIntParameter("@RequestType",(int)requestType),
                    CreateBooleanParameter("@IsAggregate", model.IsAggregate),
                    CreateDateParameter("@MessageTime", GetValueForSql(model.MessageTime)),
                    CreateDecimalParameter("@HighPrice", GetValueForSql(model.HighPrice)),
                    CreateDecimalParameter("@LowPrice", GetValueForSql(model.LowPrice)),
                    CreateDecimalParameter("@IndexCurrentValue", GetValueForSql(model.IndexCurrentValue)),
                    CreateDecimalParameter("@ChangePercent", GetValueForSql(model.ChangePercent)),
                    CreateDecimalParameter("@InitialOpenValue", GetValueForSql(model.InitialOpenValue)),
                    CreateDecimalParameter("@TotalValue", GetValueForSql(model.TotalValue)),
                    CreateDecimalParameter("@TotalVolume", GetValueForSql(model.TotalVolume)),
                    CreateDecimalParameter("@PreviouslyClosed", GetValueForSql(model.PreviouslyClosed)),
                    CreateLongParameter("@SequenceNumber",model.SequenceNumber),
                    CreateDecimalParameter("@RappedDeltaTotalVolume", GetValueForSql(model.RappedDeltaTotalVolume))
                }
            };

        }

        /// <summary>
        /// Same per-thread reuse as the other insert commands, for symbol price rows.
        /// </summary>
        SqlCeCommand GetInsertPriceFeedModelCommand(SymbolPriceFeedModel model, RequestType requestType)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            SqlCeCommand cmd = GetCommandFromDictionary(_priceFeedModelCommandsDictionary, threadId);

            if (cmd == null)
            {
                cmd = ConstructInsertPriceFeedModelCommand(model, requestType);
                cmd.Connection = Connection;
                _priceFeedModelCommandsDictionary.TryAdd(threadId, cmd);
            }
            else
            {
                cmd.Parameters["@ChangePercentage"].Value = GetValueForSql(model.ChangePercentage);
                cmd.Parameters["@highPrice"].Value = GetValueForSql(model.HighPrice);
                cmd.Parameters["@lastPrice"].Value = GetValueForSql(model.LastPrice);
                cmd.Parameters["@lowPrice"].Value = GetValueForSql(model.LowPrice);
                cmd.Parameters["@netChange"].Value = GetValueForSql(model.NetChange);
                cmd.Parameters["@netChangeDirection"].Value = model.NetChangeDirection ?? string.Empty;
                cmd.Parameters["@numberOfTrades"].Value = model.NumberOfTrades;
                cmd.Parameters["@openPrice"].Value = GetValueForSql(model.OpenPrice);
                cmd.Parameters["@totalTradeValue"].Value = GetValueForSql(model.TotalTradeValue);
                cmd.Parameters["@totalVolumeTraded"].Value = GetValueForSql(model.TotalVolumeTraded);
                cmd.Parameters["@yesterdayClosingPrice"].Value = GetValueForSql(model.YesterdayClosingPrice);
                cmd.Parameters["@RequestType"].Value = (int)requestType;
                cmd.Parameters["@TradeTime"].Value = GetValueForSql(model.TradeTime);
                cmd.Parameters["@MarketID"].Value = model.MarketID ?? string.Empty;
                cmd.Parameters["@Id"].Value = model.ID ?? string.Empty;
                cmd.Parameters["@IndicativePrice"].Value = GetValueForSql(model.IndicativePrice);
                cmd.Parameters["@IndicativeVolume"].Value = GetValueForSql(model.IndicativeVolume);

            }
            // Unlike the other three command getters, this one reassigns the connection on every
            // call, including the first.
            cmd.Connection = Connection;
            return cmd;
        }

        /// <summary>
        /// Builds the parameterised price insert; total volume is sent as a BigInt while the other
        /// numeric fields go as Money.
        /// </summary>
        SqlCeCommand ConstructInsertPriceFeedModelCommand(SymbolPriceFeedModel model, RequestType requestType)
        {
            return new SqlCeCommand
            {
                CommandText =
                    "INSERT INTO [SymbolPriceFeedModel]([ChangePercentage],[highPrice],[lastPrice],[lowPrice],[netChange],[netChangeDirection],[numberOfTrades],[openPrice],[totalTradeValue],[totalVolumeTraded],[yesterdayClosingPrice],[RequestType],[TradeTime],[MarketID],[Id],[IndicativePrice],[IndicativeVolume])" +
                    "VALUES(@ChangePercentage,@highPrice,@lastPrice,@lowPrice,@netChange,@netChangeDirection,@numberOfTrades,@openPrice,@totalTradeValue,@totalVolumeTraded,@yesterdayClosingPrice,@RequestType,@TradeTime,@MarketID,@Id,@IndicativePrice,@IndicativeVolume);",
                Parameters =
                {
                    CreateDecimalParameter("@ChangePercentage", GetValueForSql(model.ChangePercentage)),
                    CreateDecimalParameter("@highPrice", GetValueForSql(model.HighPrice)),
                    CreateDecimalParameter("@lastPrice", GetValueForSql(model.LastPrice)),
                    CreateDecimalParameter("@lowPrice", GetValueForSql(model.LowPrice)),
                    CreateDecimalParameter("@netChange", GetValueForSql(model.NetChange)),
                    CreateStringParameter("@netChangeDirection", model.NetChangeDirection ?? string.Empty, 100),
                    CreateIntParameter("@numberOfTrades", model.NumberOfTrades),
                    CreateDecimalParameter("@openPrice", GetValueForSql(model.OpenPrice)),
                    CreateDecimalParameter("@totalTradeValue", GetValueForSql(model.TotalTradeValue)),
                    CreateLongParameter("@totalVolumeTraded", GetValueForSql(model.TotalVolumeTraded)),
                    CreateDecimalParameter("@yesterdayClosingPrice", GetValueForSql(model.YesterdayClosingPrice)),
                    CreateIntParameter("@RequestType",(int)requestType),
                    CreateDateParameter("@TradeTime",GetValueForSql(model.TradeTime)),
                    CreateStringParameter("@MarketID", model.MarketID ?? string.Empty, 100),
                    CreateStringParameter("@Id", model.ID ?? string.Empty, 100),
                    CreateDecimalParameter("@IndicativePrice", GetValueForSql(model.IndicativePrice)),
                    CreateDecimalParameter("@IndicativeVolume", GetValueForSql(model.IndicativeVolume))

                }
            };
        }

        /// <summary>
        /// Same per-thread reuse for trade rows; values are copied directly without GetValueForSql,
        /// unlike the index and price paths.
        /// </summary>
        SqlCeCommand GetInsertTradeFeedModelCommand(TradeFeedModel model, RequestType requestType)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            SqlCeCommand cmd = GetCommandFromDictionary(_tradeFeedModelCommandsDictionary, threadId);

            if (cmd == null)
            {
                cmd = ConstructInsertTradeFeedModelCommand(model, requestType);
                cmd.Connection = Connection;
                _tradeFeedModelCommandsDictionary.TryAdd(threadId, cmd);
            }
            else
            {
                cmd.Parameters["@ClosePrice"].Value = model.ClosePrice;
                cmd.Parameters["@HighPrice"].Value = model.HighPrice;
                cmd.Parameters["@LowPrice"].Value = model.LowPrice;
                cmd.Parameters["@OpenPrice"].Value = model.OpenPrice;
                cmd.Parameters["@ExecutionTime"].Value = model.ExecutionTime;
                cmd.Parameters["@ChangeDirection"].Value = model.ChangeDirection ?? string.Empty;
                cmd.Parameters["@Splits"].Value = model.Splits;
                cmd.Parameters["@ID"].Value = model.ID ?? string.Empty;
                cmd.Parameters["@MarketID"].Value = model.MarketID ?? string.Empty;
                cmd.Parameters["@RequestType"].Value = (int)requestType;
                cmd.Parameters["@IsAggregate"].Value = model.IsAggregate;
                cmd.Parameters["@TradePrice"].Value = model.TradePrice;
                cmd.Parameters["@LastTradeVolume"].Value = model.LastTradeVolume;
                cmd.Parameters["@SequenceNumber"].Value = model.SequenceNumber;
                cmd.Parameters["@Change"].Value = model.Change;
                cmd.Parameters["@ChangePercentage"].Value = model.ChangePercentage;
                cmd.Parameters["@TradeQuantity"].Value = model.TradeQuantity;

            }
            return cmd;
        }

        /// <summary>
        /// Returns the cached command for the given key, or null when this key has none yet; the
        /// lock keeps the ContainsKey check and the read together.
        /// </summary>
        SqlCeCommand GetCommandFromDictionary(ConcurrentDictionary<int, SqlCeCommand> commandDictionary, int commandId)
        {
            lock (commandDictionary)
            {
                if (commandDictionary.ContainsKey(commandId))
                    return commandDictionary[commandId];
                return null;
            }
        }

        /// <summary>
        /// Builds the parameterised trade insert with seventeen parameters in the same order as the
        /// column list.
        /// </summary>
        SqlCeCommand ConstructInsertTradeFeedModelCommand(TradeFeedModel model, RequestType requestType)
        {
            return new SqlCeCommand
            {
                CommandText =
                    "INSERT INTO [TradeFeedModel]([ClosePrice],[HighPrice],[LowPrice],[OpenPrice],[ExecutionTime],[ChangeDirection],[Splits],[ID],[MarketID],[RequestType],[IsAggregate],[TradePrice],[LastTradeVolume],[SequenceNumber],[Change],[ChangePercentage],[TradeQuantity])" +
                    "VALUES(@ClosePrice,@HighPrice,@LowPrice,@OpenPrice,@ExecutionTime,@ChangeDirection,@Splits,@ID,@MarketID,@RequestType,@IsAggregate,@TradePrice,@LastTradeVolume,@SequenceNumber,@Change,@ChangePercentage,@TradeQuantity);",
                Parameters =
                {
                    CreateDecimalParameter("@ClosePrice", model.ClosePrice),
                    CreateDecimalParameter("@HighPrice", model.HighPrice),
                    CreateDecimalParameter("@LowPrice", model.LowPrice),
                    CreateDecimalParameter("@OpenPrice",  model.OpenPrice),
                    CreateDateParameter("@ExecutionTime", model.ExecutionTime),
                    CreateStringParameter("@ChangeDirection", model.ChangeDirection ?? string.Empty, 100),
                    CreateIntParameter("@Splits", model.Splits),
                    CreateStringParameter("@ID", model.ID ?? string.Empty, 100),
                    CreateStringParameter("@MarketID", model.MarketID ?? string.Empty, 100),
                    CreateIntParameter("@RequestType",(int)requestType),
                    CreateBooleanParameter("@IsAggregate", model.IsAggregate),
                    CreateDecimalParameter("@TradePrice", model.TradePrice),
                    CreateLongParameter("@LastTradeVolume", model.LastTradeVolume),
                    CreateLongParameter("@SequenceNumber", model.SequenceNumber),
                    CreateDecimalParameter("@Change", model.Change),
                    CreateDecimalParameter("@ChangePercentage", model.ChangePercentage),
                    CreateDecimalParameter("@TradeQuantity", model.TradeQuantity)

                }
            };
        }

        /// <summary>
        /// Money with precision 19 and scale 4, so values are stored to four decimal places.
        /// </summary>
        static SqlCeParameter CreateDecimalParameter(string name, object value)
        {
            return new SqlCeParameter(name, value)
            {
                SqlDbType = System.Data.SqlDbType.Money,
                DbType = System.Data.DbType.Decimal,
                Precision = 19,
                Scale = 4
            };
        }

        /// <summary>
        /// Int64 parameter for sequence numbers and volumes.
        /// </summary>
        static SqlCeParameter CreateLongParameter(string name, object value)
        {
            return new SqlCeParameter(name, value)
            {
                SqlDbType = System.Data.SqlDbType.BigInt,
                DbType = System.Data.DbType.Int64,
                Precision = 18
            };
        }

        /// <summary>
        /// Int32 parameter for counts and the request type value.
        /// </summary>
        static SqlCeParameter CreateIntParameter(string name, object value)
        {
            return new SqlCeParameter(name, value)
            {
                SqlDbType = System.Data.SqlDbType.Int,
                DbType = System.Data.DbType.Int32,
                Precision = 8
            };
        }

        /// <summary>
        /// Bit parameter for flags such as IsRead and IsAggregate.
        /// </summary>
        static SqlCeParameter CreateBooleanParameter(string name, object value)
        {
            return new SqlCeParameter(name, value)
            {
                SqlDbType = System.Data.SqlDbType.Bit,
                DbType = System.Data.DbType.Boolean
            };
        }


        /// <summary>
        /// DateTime parameter for received, message, trade and execution times.
        /// </summary>
        static SqlCeParameter CreateDateParameter(string name, object value)
        {
            return new SqlCeParameter(name, value)
            {
                SqlDbType = System.Data.SqlDbType.DateTime,
                DbType = System.Data.DbType.DateTime
            };
        }

        /// <summary>
        /// NVarChar parameter whose Size defaults to 100 characters unless the caller passes
        /// another length.
        /// </summary>
        static SqlCeParameter CreateStringParameter(string name, object value, int length = 100)
        {
            return new SqlCeParameter(name, value)
            {
                SqlDbType = System.Data.SqlDbType.NVarChar,
                DbType = System.Data.DbType.String,
                Size = length

            };
        }

        /// <summary>
        /// Maps null to DBNull.Value because a parameter holding null is not sent as SQL NULL; any
        /// other value passes through unchanged.
        /// </summary>
        static object GetValueForSql(object value)
        {
            if (value == null)
                return DBNull.Value;
            return value;
        }

        /// <summary>
        /// Doubles each single quote in the value's text; null returns null, which string
        /// concatenation treats as empty, so a null value becomes ''.
        /// </summary>
        static string EscapeSqlValue(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Goes through TableIds so the metadata is loaded before the ID-keyed map is read.
        /// </summary>
        string GetDateField(string tableName)
        {
            return GetDateField(TableIds[tableName]);

        }

        /// <summary>
        /// Without a MarketId the default order column is the date column; with one, the column
        /// comes from the table and request type mapping. TableIds is read first so the mapping is
        /// loaded before use.
        /// </summary>
        string GetOrderField(string tableName, RequestType requsetTpe, SearchCriteria searchCriteria)
        {
            var tableId = TableIds[tableName];


            if (searchCriteria == null || string.IsNullOrEmpty(searchCriteria.MarketId))
                return GetDateField(tableName);



            return _tableRequestTypeOrderingField[tableId, (int)requsetTpe];
        }

        /// <summary>
        /// Throws KeyNotFoundException when the ID has no date column entry.
        /// </summary>
        string GetDateField(int tableId)
        {

            if (_tablesDateFields.ContainsKey(tableId))
            {
                return _tablesDateFields[tableId];
            }
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Goes through TableIds so the metadata is loaded before the sequence map is read.
        /// </summary>
        string GetSequenceField(string tableName)
        {
            return GetSequenceField(TableIds[tableName]);

        }

        /// <summary>
        /// Throws KeyNotFoundException when the ID has no entry; a table with a NULL sequence
        /// column returns an empty string instead.
        /// </summary>
        string GetSequenceField(int tableId)
        {

            if (_tablesSequenceFields.ContainsKey(tableId))
            {
                return _tablesSequenceFields[tableId];
            }
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Two symbols (a, m) and (b, n) give " AND ( (ID = 'a' AND marketID = 'm') OR (ID = 'b'
        /// AND marketID = 'n') ) ". A null or empty list gives an empty string.
        /// </summary>
        string GetSymbolListCondition(ICollection<AutoCompleSearchableBase> symbolList)
        {
            var condition = "";
            if (symbolList != null && symbolList.Count > 0)
            {
                condition += " AND (";
                bool isFirst = true;
                foreach (var symbol in symbolList)
                {
                    if (!isFirst)
                        condition += "OR";
                    // Each symbol's ACS_ID and ACS_Market.ID are quoted through EscapeSqlValue.
                    condition += " (ID = '" + EscapeSqlValue(symbol.ACS_ID) + "' AND marketID = '" + EscapeSqlValue(symbol.ACS_Market.ID) +
                                 "') ";
                    isFirst = false;
                }
                condition += ") ";

            }
            return condition;
        }

        /// <summary>
        /// Counts news marked read whose received time is on or after local midnight today, using
        /// an ISO yyyy-MM-dd date literal.
        /// </summary>
        string ConstructTodayReadCount()
        {
            return string.Format("Select count(*) from NewsFeedModel where IsRead=1 and ReceivedTime>='{0}'", DateTime.Now.Date.ToString("yyyy-MM-dd"));


        }

        /// <summary>
        /// With IsEnglish true and IsArabic false the WHERE part reads "(IsRead=0 and ReceivedTime
        /// &gt;= 'today' and ((LanguageAsString='en' and 1=1) Or (LanguageAsString='ar' and 0=1)))
        /// ", so only English news is picked, followed by " and (filters)" when there are any.
        /// </summary>
        string ConstructMarkAsReadQuery(NewsSelectionCriteria criteria)
        {
            var str = new StringBuilder();
            str = str.AppendFormat(@"Update NewsFeedModel set IsRead=1 where (IsRead=0 and ReceivedTime >= '{0}'", DateTime.Now.Date.ToString("yyyy-MM-dd"));
            str = str.AppendFormat(@" and ((LanguageAsString='en' and {0}", (criteria.IsEnglish) ? "1=1)" : "0=1)");
            str = str.AppendFormat(@" Or (LanguageAsString='ar' and {0}", (criteria.IsArabic) ? "1=1)" : "0=1)");
            // Closes both the language group and the outer group opened in the first fragment.
            str = str.AppendFormat(")) ");
            // An empty filter adds nothing, so only the date, unread and language tests apply.
            var filterCondition = BuildFilterConditions(criteria);
            if (!string.IsNullOrEmpty(filterCondition))
            {
                str = str.Append(" and (" + filterCondition + ")");
            }

            return str.ToString();
        }

        /// <summary>
        /// OR-joins the chosen source list with the broker, market and product news tests; sources
        /// a and b with IsBrokerNews give "(Source='a' Or Source = 'b' )  or  ((ID='' ...)) ". No
        /// sources and no flags give an empty string.
        /// </summary>
        string BuildFilterConditions(NewsSelectionCriteria criteria)
        {
            var str = new StringBuilder();
            str = str.Append(BuildSourcesCondition(criteria.NewsSources));
            if (criteria.IsBrokerNews)
            {
                str = AppendOr(str);
                str = str.Append(@" ((ID='' or ID = null) and (MarketId='' or MarketId=null) and (Source='' or Source=null)) ");

            }
            if (criteria.IsMarketNews)
            {
                str = AppendOr(str);
                // Market news has a market but no symbol ID; a MarketId in the criteria narrows it
                // to that one market.
                str = str.AppendFormat(@" ((MarketID<>'' or MarketID <> null) and (ID='' or ID=null) ");
                if (!string.IsNullOrEmpty(criteria.MarketId))
                {
                    str =
                        str.AppendFormat(@"and (MarketID='{0}')", EscapeSqlValue(criteria.MarketId));
                }
                str = str.Append(") ");
            }

            if (criteria.IsProductNews)
            {
                str = AppendOr(str);
                // Product news has both a market and a symbol ID; a SymbolId in the criteria
                // narrows it to that one symbol.
                str = str.AppendFormat(@" ((MarketID<>'' or MarketId <> null) and (ID<>'' or ID<>null) ");
                if (!string.IsNullOrEmpty(criteria.SymbolId))
                {
                    str = str.AppendFormat(@"and (ID='{0}')", EscapeSqlValue(criteria.SymbolId));
                }
                str = str.Append(")");
            }

            return str.ToString();
        }

        /// <summary>
        /// Adds " or " only when something is already in the builder, so the first condition has no
        /// leading operator.
        /// </summary>
        StringBuilder AppendOr(StringBuilder str)
        {
            if (str.Length > 0)
                return str.Append(" or ");
            return str;
        }

        /// <summary>
        /// A list of a and b gives "(Source='a' Or Source = 'b' ) "; an empty list gives an empty
        /// string.
        /// </summary>
        string BuildSourcesCondition(List<string> list)
        {
            if (list.Count > 0)
            {
                string result = string.Format("(Source='{0}'", EscapeSqlValue(list[0]));
                for (int i = 1; i < list.Count; i++)
                    result = result + string.Format(" Or Source = '{0}' ", EscapeSqlValue(list[i]));
                result = result + ") ";
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Local midnight of the given day in DateTimeFormat, with 12:00:00 AM as the time part,
        /// formatted under the invariant culture so the designator is AM or PM whatever the current
        /// culture.
        /// </summary>
        public static string GetDateLowerBound(DateTime dateTime)
        {
            return dateTime.Date.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One second before the next midnight, so the time part is 11:59:59 PM; used as the
        /// inclusive upper end of BETWEEN ranges.
        /// </summary>
        public static string GetDateUpperBound(DateTime dateTime)
        {
            return dateTime.Date.AddDays(1).AddSeconds(-1).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
