/*
 * Holds the app's data folder, created on first use, and one lazily opened SQLite connection to
 * CylaVo.db3 in it, reused by every caller.
 */
using System;
using System.IO;
using SQLite;

namespace CylaVo.Helpers
{
    public static class DatabaseHelper
    {
        public static readonly string Pasta = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CylaVo")).FullName;

        static SQLiteConnection _connection;

        public static SQLiteConnection GetConnection()
        {
            return _connection ?? (_connection = new SQLiteConnection(Path.Combine(Pasta, "CylaVo.db3")));
        }
    }
}
