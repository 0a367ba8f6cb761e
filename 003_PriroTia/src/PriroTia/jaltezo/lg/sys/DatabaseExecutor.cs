using System;
using System.IO;
using System.Data.SQLite;
using PriroTia.jaltezo.io.data.log;

namespace PriroTia.jaltezo.lg.sys
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Runs statements on the local database. Used in two ways: Open, ExecuteCommand
    /// and Release for single statements, or with a QueryPool whose queries Commit
    /// runs in one transaction
    /// </summary>
    /// -----------------------------------------------------------------------------
    class DatabaseExecutor
    {
        /// <summary>
        /// Connection string of the local database, a file beside the program.
        /// DataLayer reads it when it is created.
        /// </summary>
        public static string SQLITE_CS = "Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mevzuat.db");

        #region Private_Fields
        private SQLiteConnection connection;
        private SQLiteTransaction transaction;
        private QueryPool pool;
        #endregion

        public DatabaseExecutor()
        {
        }

        public DatabaseExecutor(QueryPool pool)
        {
            this.pool = pool;
        }

        /// <summary>
        /// Opens the connection. False when the database cannot be opened
        /// </summary>
        public bool Open()
        {
            try
            {
                connection = new SQLiteConnection(SQLITE_CS);
                connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Database open error: {0}", ex.Message);
                Release();
                return false;
            }
        }

        /// <summary>
        /// Runs one statement. True only when it changed at least one row; an
        /// error also gives false
        /// </summary>
        public bool ExecuteCommand(string sql)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, connection, transaction))
                {
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Sql execution error: {0}, SQL: {1}", ex.Message, sql);
                return false;
            }
        }

        /// <summary>
        /// Id of the last row in the table. Query events call it right after an
        /// insert, inside the running transaction, so it is the inserted row's id
        /// </summary>
        public int GetLastInserted(string table)
        {
            string sql = string.Format("SELECT MAX(_rowid_) FROM \"{0}\";", table.Replace("\"", "\"\""));
            using (SQLiteCommand cmd = new SQLiteCommand(sql, connection, transaction))
            {
                object id = cmd.ExecuteScalar();
                return (id == null || id is DBNull) ? 0 : Convert.ToInt32(id);
            }
        }

        /// <summary>
        /// Runs the pool's queries in one transaction, each between its PreExec and
        /// PostExec events. A failing statement or an event returning false rolls
        /// everything back and gives false
        /// </summary>
        public bool Commit()
        {
            if (!Open())
                return false;

            bool ok = true;
            transaction = connection.BeginTransaction();
            try
            {
                foreach (QueryItem item in pool.Queries)
                {
                    if (!item.RaiseEvent(true, this))
                    {
                        Log.Warning("Pre execution event refused query: {0}", item);
                        ok = false;
                        break;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(item.QueryString, connection, transaction))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    if (!item.RaiseEvent(false, this))
                    {
                        Log.Warning("Post execution event refused query: {0}", item);
                        ok = false;
                        break;
                    }
                }
                if (ok)
                    transaction.Commit();
            }
            catch (Exception ex)
            {
                Log.Error("Query pool execution error: {0}", ex.Message);
                ok = false;
            }

            //Release, commit edilmemis transaction'i geri alir
            Release();
            return ok;
        }

        /// <summary>
        /// Closes the connection
        /// </summary>
        public void Release()
        {
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
            }
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                connection = null;
            }
        }
    }
}
