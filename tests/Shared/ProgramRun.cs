/*
 * Copies the test output folder to a unique temporary folder and starts a program there under
 * mono, waiting up to two minutes. The caller deletes the copy afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace VRF.Tests
{
    /// <summary>
    /// Runs one of the suite's programs as the launcher does, from a copy of the test's output
    /// folder (the programs read and write beside themselves).
    /// </summary>
    public static class ProgramRun
    {
        public static string CopyOutput()
        {
            string from = AppDomain.CurrentDomain.BaseDirectory;
            string to = Path.Combine(Path.GetTempPath(), "vrf-run-" + Guid.NewGuid().ToString("N"));
            // Directories are created before files, so every File.Copy below has a target folder.
            // The base prefix is swapped by a string Replace.
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dir.Replace(from, to + Path.DirectorySeparatorChar));
            }
            // This creates the root as well, for the case where the output has no subfolders.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, file.Replace(from, to + Path.DirectorySeparatorChar));
            }
            return to;
        }

        public static int Start(string folder, string exe, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", exe + " " + args);
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            // MONO_IOMAP=all lets Mono resolve paths without regard to case and with backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                // After 120000 ms the process is killed and a TimeoutException names the program.
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " did not end");
                }
                // The exit code is returned, but the tests shown here ignore it.
                return process.ExitCode;
            }
        }
    }
}
