// Stand-in for Microsoft Jet OLE DB (System.Data.OleDb, Provider=Microsoft.Jet.OLEDB.4.0): it hands
// on to SQLite through Mono.Data.Sqlite, opening the SQLite file named by Data Source. It holds only
// the OleDb members the suite's code calls. Compiled from source into each part that uses OleDb.
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to the database file named by "Data Source" in a Jet connection string
    /// ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source =...;Jet OLEDB:Database Password=...;").
    /// </summary>
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>
        /// Opens the file named by Data Source. As with Jet, a missing file is an error; SQLite
        /// files carry no password, so "Jet OLEDB:Database Password" is read and not used.
        /// </summary>
        public void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            Dictionary<string, string> keys = ParseConnectionString(ConnectionString);
            string provider;
            if (keys.TryGetValue("provider", out provider)
                && !provider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
            }
            string dataSource;
            if (!keys.TryGetValue("data source", out dataSource) || dataSource == "")
            {
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            }
            string path = FindFile(dataSource);
            if (path == null)
            {
                throw new FileNotFoundException("Could not find file '" + dataSource + "'.", dataSource);
            }
            JetSql.RegisterFunctions();
            SqliteConnection inner = new SqliteConnection("Data Source=" + path + ";Version=3;FailIfMissing=True");
            inner.Open();
            Inner = inner;
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
                Inner.Dispose();
                Inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Only OleDbSchemaGuid.Tables: one row per table (TABLE_TYPE "TABLE") or saved query
        /// (TABLE_TYPE "VIEW"), restricted by { catalog, schema, table name, table type }.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (State != ConnectionState.Open)
            {
                throw new InvalidOperationException("GetOleDbSchemaTable requires an open connection.");
            }
            if (schema != OleDbSchemaGuid.Tables)
            {
                throw new ArgumentException("The schema " + schema + " is not supported.");
            }
            string tableName = restrictions != null && restrictions.Length > 2 && restrictions[2] != null ? restrictions[2].ToString() : null;
            string tableType = restrictions != null && restrictions.Length > 3 && restrictions[3] != null ? restrictions[3].ToString() : null;

            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            using (SqliteCommand cmd = new SqliteCommand(
                "SELECT name, type FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite_%' ORDER BY name", Inner))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader.GetString(0);
                    string type = reader.GetString(1) == "view" ? "VIEW" : "TABLE";
                    if (tableName != null && !string.Equals(tableName, name, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    if (tableType != null && !string.Equals(tableType, type, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    table.Rows.Add(DBNull.Value, DBNull.Value, name, type);
                }
            }
            return table;
        }

        /// <summary>
        /// Splits "key=value;..." into lower-case trimmed keys ("Data Source =" gives "data source").
        /// </summary>
        private static Dictionary<string, string> ParseConnectionString(string connectionString)
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                keys[part.Substring(0, eq).Trim().ToLowerInvariant()] = part.Substring(eq + 1).Trim().Trim('"');
            }
            return keys;
        }

        /// <summary>
        /// Jet opens files on Windows, where paths take '\' and ignore case: the same is done here.
        /// Returns null when no such file exists.
        /// </summary>
        private static string FindFile(string dataSource)
        {
            string path = Path.DirectorySeparatorChar == '/' ? dataSource.Replace('\\', '/') : dataSource;
            path = Path.GetFullPath(path);
            if (File.Exists(path))
            {
                return path;
            }
            string dir = Path.GetDirectoryName(path);
            if (dir == null || !Directory.Exists(dir))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                if (string.Equals(Path.GetFileName(file), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase))
                {
                    return file;
                }
            }
            return null;
        }
    }
}
