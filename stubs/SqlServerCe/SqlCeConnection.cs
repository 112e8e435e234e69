// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which no registry serves. The feed module's
// local cache (023, HistoricalDataService) keeps its history in it; this stand-in hands the work on to
// SQLite through Mono's own Mono.Data.Sqlite (with the system's libsqlite3), which loads under Mono on
// x86 and Arm alike. The database file named by "Data Source" is a SQLite file. As with SQL Server
// Compact, opening a missing or unreadable file fails with SqlCeException.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        private readonly string _connectionString;

        public SqlCeConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        internal SqliteConnection Sqlite { get; private set; }

        public ConnectionState State => Sqlite == null ? ConnectionState.Closed : Sqlite.State;

        public void Open()
        {
            Sqlite = SqliteFile.Open(_connectionString);
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
        }
    }

    public class SqlCeException : DbException
    {
        internal SqlCeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Opens the SQLite file of a SQL Server Compact connection string.</summary>
    internal static class SqliteFile
    {
        internal static SqliteConnection Open(string connectionString)
        {
            var compact = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object dataSource, lockTimeout;
            compact.TryGetValue("Data Source", out dataSource);
            var sqlite = new SqliteConnectionStringBuilder { DataSource = (string)dataSource, FailIfMissing = true };
            // "default lock timeout" is in milliseconds; SQLite waits on a locked file for whole seconds.
            if (compact.TryGetValue("default lock timeout", out lockTimeout))
                sqlite.DefaultTimeout = (int)Math.Ceiling(Convert.ToInt32(lockTimeout) / 1000.0);
            var connection = new SqliteConnection(sqlite.ConnectionString);
            try
            {
                connection.Open();
                // SQLite reads the file lazily; reading its schema shows now whether it is a database.
                using (var probe = connection.CreateCommand())
                {
                    probe.CommandText = "select count(*) from sqlite_master";
                    probe.ExecuteScalar();
                }
                return connection;
            }
            catch (SqliteException e)
            {
                connection.Dispose();
                throw new SqlCeException(e.Message + " [ Data Source = " + dataSource + " ]", e);
            }
        }
    }
}
