/*
 * Opens sqlite-net connections, sync or async through the explicit interface method, to a database
 * file in the personal folder. Both go through GetDatabasePath, so a given name opens the same
 * file either way.
 */
using System;
using System.IO;
using SQLite;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    class AndroidSqliteConnectionProvider : ISQLiteConnectionProvider, ISQLiteAsyncConnectionProvider
    {
        public SQLiteConnection GetConnection(string filename)
        {
            var dbPath = GetDatabasePath(filename);
            // True makes sqlite-net store DateTime values as ticks; the async connection passes
            // the same value.
            return new SQLiteConnection(dbPath, true);
        }

        SQLiteAsyncConnection ISQLiteAsyncConnectionProvider.GetConnection(string filename)
        {
            var dbPath = GetDatabasePath(filename);
            return new SQLiteAsyncConnection(dbPath, true);
        }

        public string GetDatabasePath(string filename)
        {
            var basePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(basePath, filename);
        }
    }
}
