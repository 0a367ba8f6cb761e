using System;
using System.Data.SQLite;
using System.IO;
using PriroTia.jaltezo.lg.sys;

namespace PriroTia.Tests
{
    /// <summary>
    /// A test database made from Database/schema.sql (copied beside the tests with the program),
    /// with DatabaseExecutor.SQLITE_CS pointed at it.
    /// </summary>
    internal static class TestDatabase
    {
        public static void Create(string dbFile, string fixture)
        {
            DatabaseExecutor.SQLITE_CS = "Data Source=" + dbFile;
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + fixture);
        }

        public static object Exec(string sql)
        {
            using (SQLiteConnection c = new SQLiteConnection(DatabaseExecutor.SQLITE_CS))
            {
                c.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
                    return cmd.ExecuteScalar();
            }
        }
    }
}
