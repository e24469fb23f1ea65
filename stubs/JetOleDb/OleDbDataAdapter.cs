// Stand-in for Microsoft Jet OLE DB (System.Data.OleDb): hands on to SQLite through Mono.Data.Sqlite.
// Only the members the suite's code calls.
using System.Text.RegularExpressions;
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
                    if (dataTable.Columns.Count == 0 && Regex.IsMatch(SelectCommand.CommandText, @"^\s*SELECT\s+\*\s+FROM\b.*\sJOIN\s", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                    {
                        return FillJoin(cmd, dataTable);
                    }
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

        /// <summary>
        /// The rows of a "SELECT * FROM ... JOIN ..." into a new table: as Jet does, a column name
        /// that several of the joined tables give is named "Table.Column" (D_DrawItem.Layer,
        /// D_DrawText.Layer).
        /// </summary>
        private static int FillJoin(SqliteCommand cmd, DataTable dataTable)
        {
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                DataTable schema = reader.GetSchemaTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = reader.GetName(i);
                    int same = 0;
                    for (int j = 0; j < reader.FieldCount; j++) if (string.Equals(reader.GetName(j), name, StringComparison.OrdinalIgnoreCase)) same++;
                    dataTable.Columns.Add(same > 1 ? schema.Rows[i]["BaseTableName"] + "." + name : name, reader.GetFieldType(i));
                }
                int rows = 0;
                object[] values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    dataTable.LoadDataRow(values, true);
                    rows++;
                }
                return rows;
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
