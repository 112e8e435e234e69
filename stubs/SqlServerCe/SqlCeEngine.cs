// Stand-in for SqlCeEngine of System.Data.SqlServerCe (SQL Server Compact), which no registry serves,
// with the Verify and Repair the feed module's connection pool (023) calls when a database will not open.
// It works on the SQLite file behind the connection string: Verify runs SQLite's integrity check, and
// Repair rebuilds the indexes and the file from what SQLite can still read.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        RecoverCorruptedRows
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        public bool Verify()
        {
            try
            {
                using (var connection = SqliteFile.Open(_connectionString))
                using (var check = connection.CreateCommand())
                {
                    check.CommandText = "pragma integrity_check";
                    return "ok".Equals(check.ExecuteScalar() as string);
                }
            }
            catch (SqlCeException)
            {
                return false;
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        /// <summary>A null connection string repairs this engine's database.</summary>
        public void Repair(string connectionString, RepairOption options)
        {
            using (var connection = SqliteFile.Open(connectionString ?? _connectionString))
            using (var rebuild = connection.CreateCommand())
            {
                try
                {
                    rebuild.CommandText = "reindex";
                    rebuild.ExecuteNonQuery();
                    rebuild.CommandText = "vacuum";
                    rebuild.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e.Message, e);
                }
            }
        }

        /// <summary>Each call opens and closes its own file, so there is nothing left to release.</summary>
        public void Dispose()
        {
        }
    }
}
