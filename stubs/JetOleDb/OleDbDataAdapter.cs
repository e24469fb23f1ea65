// Stand-in for Microsoft Jet OLE DB (System.Data.OleDb): hands on to SQLite through Mono.Data.Sqlite.
// Only the members the suite's code calls.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// Adds the rows of the select command to the table, creating its columns from the result
        /// where the table has none; returns the number of rows added. As with a DbDataAdapter, a
        /// closed connection is opened for the fill and closed again after it.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = SelectCommand.Connection;
            bool opened = false;
            if (connection != null && connection.State == ConnectionState.Closed)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                using (SqliteCommand cmd = SelectCommand.CreateSqliteCommand())
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
                {
                    return adapter.Fill(dataTable);
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Only released by the callers (MDB_Access.releaseResource); it holds nothing.
    /// </summary>
    public sealed class OleDbCommandBuilder : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
