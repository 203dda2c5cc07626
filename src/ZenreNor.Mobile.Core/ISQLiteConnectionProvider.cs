namespace ZenreNor.Mobile.Core
{
    using SQLite;

    /// <summary>
    /// Allows getting a <see cref="ISQLiteConnectionProvider" />
    /// </summary>
    public interface ISQLiteConnectionProvider
    {
        /// <summary>
        /// Gets the connection with the provided filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        SQLiteConnection GetConnection(string filename);
        /// <summary>
        /// Returns the full path for filename. GetConnection should open the database at that same
        /// path.
        /// </summary>
        string GetDatabasePath(string filename);
    }
}
