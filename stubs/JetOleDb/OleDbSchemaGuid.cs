// Stand-in for Microsoft Jet OLE DB (System.Data.OleDb): hands on to SQLite through Mono.Data.Sqlite.
// Only the schema the suite's code asks for.
namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        /// <summary>DBSCHEMA_TABLES.</summary>
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
