// Stand-in for Microsoft Jet OLE DB (System.Data.OleDb): hands on to SQLite through Mono.Data.Sqlite.
// The Access SQL of the suite runs on SQLite as given, but for the Access forms it uses that SQLite
// lacks, written here in SQLite's form: the function Val() (added to SQLite; IIf is SQLite's own
// iif), the derived table "[SELECT ...]. AS x", "DELETE * FROM", an UPDATE over a join, and the
// column names Default and Index, which are keywords in SQLite.
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        private static bool registered;

        private static readonly Regex DerivedTable = new Regex(@"\[\s*(SELECT\b[^\]]*)\]\.", RegexOptions.IgnoreCase);

        // Access reads a bracketed [Table.Column] as that table's column.
        private static readonly Regex QualifiedName = new Regex(@"\[(\w+)\.(\w+)\]");

        private static readonly Regex DeleteStar = new Regex(@"^(\s*DELETE)\s+\*\s+(FROM\b)", RegexOptions.IgnoreCase);

        private static readonly Regex JoinedUpdate = new Regex(
            @"^\s*UPDATE\s+(\w+)\s+(?:INNER|LEFT)\s+JOIN\s+(\w+)\s+ON\s+(.*?)\s+SET\s+(.*?)(?:\s+WHERE\s+(.*))?$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex KeywordName = new Regex(@"(?<![\[\w])(Default|Index)(?![\]\w])", RegexOptions.IgnoreCase);

        private static readonly Regex Literal = new Regex("'(?:[^']|'')*'");

        /// <summary>
        /// The SQLite form of an Access SQL text.
        /// </summary>
        internal static string Translate(string accessSql)
        {
            if (accessSql == null)
            {
                return null;
            }
            // Names are bracketed outside string literals only.
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            int pos = 0;
            foreach (Match literal in Literal.Matches(accessSql))
            {
                sql.Append(KeywordName.Replace(accessSql.Substring(pos, literal.Index - pos), "[$1]")).Append(literal.Value);
                pos = literal.Index + literal.Length;
            }
            sql.Append(KeywordName.Replace(accessSql.Substring(pos), "[$1]"));

            string text = DerivedTable.Replace(sql.ToString(), "($1)");
            text = QualifiedName.Replace(text, "[$1].[$2]");
            text = DeleteStar.Replace(text, "$1 $2");

            // UPDATE A JOIN B ON c SET A.x = e WHERE w  ->  UPDATE A SET x = e FROM B WHERE (c) AND (w).
            // The callers' WHERE always tests B, so a LEFT JOIN updates the same rows as this join.
            Match update = JoinedUpdate.Match(text);
            if (update.Success)
            {
                string target = update.Groups[1].Value;
                string set = Regex.Replace(update.Groups[4].Value, @"(^|,)\s*" + target + @"\.(\w+)\s*=", "$1 $2 =", RegexOptions.IgnoreCase);
                text = "UPDATE " + target + " SET " + set + " FROM " + update.Groups[2].Value + " WHERE (" + update.Groups[3].Value + ")"
                    + (update.Groups[5].Success ? " AND (" + update.Groups[5].Value + ")" : "");
            }
            return text;
        }

        /// <summary>
        /// Makes the Access functions known to every SQLite connection opened after this call.
        /// </summary>
        internal static void RegisterFunctions()
        {
            if (!registered)
            {
                SqliteFunction.RegisterFunction(typeof(JetVal));
                registered = true;
            }
        }
    }

    /// <summary>
    /// Access Val(text): the number at the start of the text, spaces skipped ("12.7mm" gives 12.7,
    /// "abc" gives 0); Null stays Null.
    /// </summary>
    [SqliteFunction(Name = "VAL", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetVal : SqliteFunction
    {
        private static readonly Regex LeadingNumber = new Regex(@"^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");

        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            string text = Convert.ToString(args[0], CultureInfo.InvariantCulture).Replace(" ", "").Replace("\t", "");
            Match match = LeadingNumber.Match(text);
            return match.Success ? double.Parse(match.Value, CultureInfo.InvariantCulture) : 0d;
        }
    }
}
