// Stand-in for SqlCeCommand, SqlCeParameter and SqlCeDataReader of System.Data.SqlServerCe (SQL Server
// Compact), which no registry serves. The feed module's local cache (023) passes its SQL as it is;
// each command runs on SQLite (Mono.Data.Sqlite) with its parameters bound by name. Where the cache's
// statements use SQL Server Compact syntax that SQLite lacks, SqlCeDialect rewrites just that.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        public SqlCeCommand() : this(null, null)
        {
        }

        public SqlCeCommand(string commandText) : this(commandText, null)
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeConnection Connection { get; set; }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        public int ExecuteNonQuery()
        {
            using (var command = CreateSqliteCommand())
                return Run(command.ExecuteNonQuery);
        }

        public object ExecuteScalar()
        {
            using (var command = CreateSqliteCommand())
                return SqlCeDataReader.Typed(Run(command.ExecuteScalar));
        }

        /// <summary>The reader keeps the statement until it is closed.</summary>
        public SqlCeDataReader ExecuteReader()
        {
            var command = CreateSqliteCommand();
            try
            {
                return new SqlCeDataReader(command, Run(command.ExecuteReader));
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            var command = Connection.Sqlite.CreateCommand();
            command.CommandText = SqlCeDialect.ToSqlite(CommandText);
            foreach (var parameter in Parameters)
                command.Parameters.Add(parameter.ToSqlite());
            return command;
        }

        private static T Run<T>(Func<T> execute)
        {
            try
            {
                return execute();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }
    }

    public class SqlCeParameter
    {
        private DbType? _dbType;

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }

        public SqlDbType SqlDbType { get; set; }

        /// <summary>When set, SQLite binds the value as this type; else as the value's own type.</summary>
        public DbType DbType
        {
            get { return _dbType.GetValueOrDefault(); }
            set { _dbType = value; }
        }

        public byte Precision { get; set; }

        public byte Scale { get; set; }

        public int Size { get; set; }

        internal SqliteParameter ToSqlite()
        {
            var parameter = new SqliteParameter(ParameterName, Value ?? DBNull.Value);
            if (_dbType.HasValue)
                parameter.DbType = _dbType.Value;
            return parameter;
        }
    }

    public class SqlCeParameterCollection : IEnumerable<SqlCeParameter>
    {
        private readonly List<SqlCeParameter> _parameters = new List<SqlCeParameter>();

        public int Count => _parameters.Count;

        public SqlCeParameter this[int index] => _parameters[index];

        public SqlCeParameter this[string parameterName]
        {
            get
            {
                var parameter = _parameters.FirstOrDefault(p => p.ParameterName == parameterName);
                if (parameter == null)
                    throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
                return parameter;
            }
        }

        public SqlCeParameter Add(SqlCeParameter parameter)
        {
            _parameters.Add(parameter);
            return parameter;
        }

        public IEnumerator<SqlCeParameter> GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SqlCeDataReader
    {
        // How Mono.Data.Sqlite writes a DateTime. A column SQLite knows as DATETIME comes back as a
        // DateTime; an aggregate of one (max(ReceivedTime)) comes back as this text, which SQL Server
        // Compact would have returned as a DateTime.
        private static readonly Regex StoredDateTime = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d{1,7})?$");

        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            _command = command;
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public int GetInt32(int ordinal)
        {
            return _reader.GetInt32(ordinal);
        }

        public long GetInt64(int ordinal)
        {
            return _reader.GetInt64(ordinal);
        }

        public decimal GetDecimal(int ordinal)
        {
            return _reader.GetDecimal(ordinal);
        }

        public string GetString(int ordinal)
        {
            return _reader.GetString(ordinal);
        }

        public object GetValue(int ordinal)
        {
            return Typed(_reader.GetValue(ordinal));
        }

        public void Close()
        {
            _reader.Close();
            _command.Dispose();
        }

        internal static object Typed(object value)
        {
            var text = value as string;
            if (text != null && StoredDateTime.IsMatch(text))
                return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            return value;
        }
    }

    /// <summary>
    /// Rewrites the SQL Server Compact syntax the local cache's statements use into SQLite's:
    /// "select top(n) ..." becomes "select ... limit n"; "CONVERT(nvarchar(50), field, 102) = 'yyyy.MM.dd'"
    /// (the day of a date) becomes "date(field) = 'yyyy-MM-dd'"; and the date texts the cache compares
    /// date columns with, 'yyyy.MM.dd' and 'yyyy.MM.dd hh:mm:ss AM', become the 'yyyy-MM-dd HH:mm:ss'
    /// form dates are stored in, so that they compare as dates.
    /// </summary>
    internal static class SqlCeDialect
    {
        private static readonly Regex Top = new Regex(@"^(\s*select\s+)top\s*\(\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex DayOf = new Regex(
            @"CONVERT\s*\(\s*nvarchar\s*\(\s*\d+\s*\)\s*,\s*([\w\[\]]+)\s*,\s*102\s*\)\s*=\s*'(\d{4})\.(\d{2})\.(\d{2})'",
            RegexOptions.IgnoreCase);
        private static readonly Regex DateText = new Regex(@"'(\d{4}\.\d{2}\.\d{2}(?: \d{2}:\d{2}:\d{2} [AP]M)?)'");

        internal static string ToSqlite(string sql)
        {
            var top = Top.Match(sql);
            if (top.Success)
                sql = Top.Replace(sql, "$1").TrimEnd().TrimEnd(';') + " limit " + top.Groups[2].Value;
            sql = DayOf.Replace(sql, "date($1) = '$2-$3-$4'");
            return DateText.Replace(sql, m =>
            {
                var text = m.Groups[1].Value;
                var date = DateTime.ParseExact(text, text.Length > 10 ? "yyyy.MM.dd hh:mm:ss tt" : "yyyy.MM.dd", CultureInfo.InvariantCulture);
                return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            });
        }
    }
}
