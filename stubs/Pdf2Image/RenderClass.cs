// Stand-in for the Pdf2Image library (renders PDF pages to image files), used by 005_InstDraw for a
// PDF chosen as a floor background. It hands on to poppler's pdftoppm (Debian package poppler-utils).
// Only the member the code calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Pdf2Image
{
    public static class RenderClass
    {
        /// <summary>
        /// Renders the pages of a PDF to PNG files and puts their paths into ImagePaths (cleared
        /// first). Page is 1-based; -1 renders every page. Nothing is added when rendering fails.
        /// </summary>
        public static void Pdf2Image(string PdfPath, ref List<string> ImagePaths, int Page)
        {
            if (ImagePaths == null) ImagePaths = new List<string>();
            ImagePaths.Clear();

            string outDir = Path.Combine(Path.GetTempPath(), "Pdf2Image_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outDir);
            string prefix = Path.Combine(outDir, Path.GetFileNameWithoutExtension(PdfPath));

            string args = "-png -r 150 ";
            if (Page > 0) args += "-f " + Page + " -l " + Page + " ";
            args += "\"" + PdfPath + "\" \"" + prefix + "\"";

            ProcessStartInfo psi = new ProcessStartInfo("pdftoppm", args);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) return;
            }

            string[] files = Directory.GetFiles(outDir, "*.png");
            Array.Sort(files, StringComparer.Ordinal);
            ImagePaths.AddRange(files);
        }
    }
}
