// Stand-in for Microsoft Jet OLE DB (System.Data.OleDb): hands on to SQLite through Mono.Data.Sqlite.
// A command runs its Access SQL on the connection's SQLite file, after JetSql has written in SQLite's
// form what SQLite lacks. Only the members the suite's code calls.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqliteCommand())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The SQLite command for this text and its parameters. Jet parameters are positional
        /// ('?'), so each is bound unnamed in the order added.
        /// </summary>
        internal SqliteCommand CreateSqliteCommand()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
            }
            SqliteCommand cmd = new SqliteCommand(JetSql.Translate(CommandText), Connection.Inner);
            foreach (OleDbParameter parameter in parameters.Items)
            {
                SqliteParameter p = new SqliteParameter();
                p.Value = parameter.Value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            Items.Add(parameter);
            return parameter;
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
