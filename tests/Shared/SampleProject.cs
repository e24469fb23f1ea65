using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

namespace VRF.Tests
{
    /// <summary>
    /// The sample projects of the repository (001_DesignSimulator/sample), as the launcher's Load
    /// hands them on.
    /// </summary>
    public static class SampleProject
    {
        public static string File(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "001_DesignSimulator")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "001_DesignSimulator", "sample", name);
        }

        /// <summary>The table of a sample project's part (each part is one XML document of the file).</summary>
        public static DataTable Table(string file, string name)
        {
            string text = System.IO.File.ReadAllText(File(file));
            foreach (string part in Regex.Split(text, @"(?=<\?xml )"))
            {
                if (!part.Contains("<" + name + ">")) continue;
                DataSet ds = new DataSet();
                ds.ReadXml(new StringReader(part));
                return ds.Tables[name];
            }
            return null;
        }
    }
}
