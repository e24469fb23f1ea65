/*
 * Runs the final-function executable in a fresh copied folder, then checks through SQLite that
 * M_Language is emptied and that only one of the listed user files is removed.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using VRF.Tests;
using Xunit;

namespace VRFFTPFinalFunction.Tests
{
    public class FinalFunctionTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes recursively.
        /// </summary>
        private readonly string folder = ProgramRun.CopyOutput();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static object Query(string db, string sql)
        {
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + db))
            {
                cn.Open();
                // SQLite returns COUNT(*) as a boxed long, so the asserts compare against 0L; a
                // boxed int would never be equal to it.
                return new SqliteCommand(sql, cn).ExecuteScalar();
            }
        }

        [Fact]
        public void TheLanguageTableIsEmptiedAndOlderUserFilesNamedByFunctionOneAreDeleted()
        {
            string db = Path.Combine(folder, "VRF_EU.mdb");
            // Both function-1 rows and the function-2 row get real files below, and only old.xml
            // is expected to disappear.
            Query(db, "INSERT INTO M_FinalFunction VALUES (1, 'old.xml', 20991231), (1, 'new.xml', 20000101), (2, 'other.xml', 20991231)");
            foreach (string name in new[] { "old.xml", "new.xml", "other.xml" })
            {
                File.WriteAllText(Path.Combine(folder, name), "x");
            }
            // M_Language must start non-empty, or the emptiness check after the run would prove
            // nothing.
            Assert.NotEqual(0L, Query(db, "SELECT COUNT(*) FROM M_Language"));

            ProgramRun.Start(folder, "VRF_FTP_FinalFunction.exe", "");

            Assert.Equal(0L, Query(db, "SELECT COUNT(*) FROM M_Language"));
            Assert.False(File.Exists(Path.Combine(folder, "old.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "new.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "other.xml")));
        }
    }
}
