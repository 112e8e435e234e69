/*
 * Hands each thread its own open SQL Server Compact connection, keyed by managed thread id in
 * static maps shared by every subclass and instance. The Connection getter opens and caches a
 * connection the first time each thread asks. When opening fails, it tries a verify-and-repair
 * pass. A one-second timer closes and drops connections whose owning thread has ended. Both paths
 * lock the connection map, so reads, adds and cleanup never interleave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Threading;

using VeltaLor.Infrastructure;
using Microsoft.Practices.Prism.Logging;

namespace VeltaLor.FoxX.FeedModule.HistoricalDataService
{
	public abstract class SqlCeConnectionPool
	{
		public Dictionary<int, SqlCeConnection> ThreadConnectionMap => threadConnectionMap;
		public string ConnectionString { get; set; }

		/// <summary>
		/// Because the maps are static, a thread that already holds an entry gets that connection
		/// from any instance, whatever ConnectionString that instance carries.
		/// </summary>
		private static Dictionary<int, SqlCeConnection> threadConnectionMap;
		private static Dictionary<int, Thread>          threadMap;
		private static System.Timers.Timer              cleanupTimer;
		private string                                  LogFileName = "LocalCache.log";

		static SqlCeConnectionPool()
		{
			threadConnectionMap = new Dictionary<int, SqlCeConnection>();
			threadMap           = new Dictionary<int, Thread>();

			// AutoReset makes cleanup run every 1000 ms on a timer thread for as long as the
			// process lives.
			var timer = new System.Timers.Timer(1000) { AutoReset = true };
			timer.Elapsed += CleanupTimerElapsed;
			cleanupTimer = timer;
			cleanupTimer.Start();
		}

		private static void CleanupTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			CleanupThreads();
		}

		public virtual SqlCeConnection Connection
		{
			get
			{
				lock ( threadConnectionMap )
				{
					int currentThread = Thread.CurrentThread.ManagedThreadId;
					SqlCeConnection threadConnection = null;

					if ( threadConnectionMap.ContainsKey( currentThread ) )
					{
						threadConnection = threadConnectionMap[ currentThread ];
					}
					else
					{
						threadConnection = new SqlCeConnection( ConnectionString );

						try
						{
							threadConnection.Open();
						}
						catch ( SqlCeException ex )
						{
							InfrastructureFacade.Instance.Logger.Log( "Open Connection : " + ex.Message, Category.Exception, Priority.High, LogFileName );
							using (SqlCeEngine _engine = new SqlCeEngine(ConnectionString))
							{

							// Verify runs only after an open failure; if the file checks out, no
							// repair is tried and the connection stays closed.
							if (!_engine.Verify())
							{
								// Database corrupted
								InfrastructureFacade.Instance.Logger.Log( "Open Connection : Database is corrupted.", Category.Exception, Priority.High, LogFileName );

								try
								{
									// Repairing database
									InfrastructureFacade.Instance.Logger.Log("Open Connection : Repairing", Category.Exception, Priority.High, LogFileName);
									// Repairs the file in place with RecoverCorruptedRows, then
									// retries Open on the same connection object.
									_engine.Repair(null, RepairOption.RecoverCorruptedRows);
									InfrastructureFacade.Instance.Logger.Log("Open Connection : Repairing success", Category.Exception, Priority.High, LogFileName);

									// Connnect repaired local database
									threadConnection.Open();
								}
								catch ( SqlCeException ex2 )
								{
									InfrastructureFacade.Instance.Logger.Log("Open Connection : Repairing error - " + ex2.Message, Category.Exception, Priority.High, LogFileName);
									InfrastructureFacade.Instance.HandleException( ex2 );
								}
							}
							}
						}

						// Only open connections are cached. A failed one is still returned closed,
						// and the same thread's next call builds and tries a new one.
						if ( threadConnection.State == ConnectionState.Open )
						{
							threadConnectionMap.Add(currentThread, threadConnection);
							threadMap.Add(currentThread, Thread.CurrentThread);
						}
					}

					return threadConnection;
				}
			}
		}

		private static void CleanupThreads()
		{
			lock ( threadConnectionMap )
			{
				List<int> removeList = new List<int>();

				foreach ( KeyValuePair<int, SqlCeConnection> pair in threadConnectionMap )
				{
					// A connection is closed once its thread is no longer alive, or at once if the
					// thread has no entry at all.
					if ( threadMap.ContainsKey( pair.Key ) )
					{
						if ( !threadMap[ pair.Key ].IsAlive )
						{
							pair.Value.Close();
							removeList.Add( pair.Key );
						}
					}
					else
					{
						pair.Value.Close();
						removeList.Add( pair.Key );
					}
				}
				// Removal waits until enumeration ends because a Dictionary cannot be changed
				// while it is being iterated.
				foreach ( int threadID in removeList )
				{
					threadMap.Remove( threadID );
					threadConnectionMap.Remove( threadID );
				}
			}
		}
	}
}
