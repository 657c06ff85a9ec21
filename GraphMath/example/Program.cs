/*
 * Builds GraphMath pictures without a window and writes each one to the output folder. It draws a
 * formula surface, saves its settings, rebuilds the graph from that settings file, draws a surface
 * from coordinate lines, and finally writes a series of spin frames. Each build result goes
 * through Wrote, which prints it. The builds are chained with &&, so the first failure skips the
 * remaining builds and Main returns 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GraphMath;

namespace GraphMathExample
{
    /// <summary>
    /// Draws with GraphMath as a web application does: no window, every picture goes to a file in
    /// the folder named on the command line.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Full path of the output folder, set at the start of Main. File builds every path from
        /// it, so it must be set before File is called.
        /// </summary>
        static string output;

        static int Main(string[] args)
        {
            // Without an argument, the relative folder "output" is made absolute against the
            // current directory.
            output = Path.GetFullPath(args.Length > 0 ? args[0] : "output");
            Directory.CreateDirectory(output);

            Surface surface = new Surface(CalledFrom.cfWeb);
            // The site's folder: the formula compiler references folderPath\bin\GraphMath.dll.
            surface.folderPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));

            // fromfile.jpg is built from formula.grs, which the previous step writes, so the order
            // of this chain matters.
            bool ok = Wrote(surface, surface.BuildFromFormula("Sin(x/10)*Cos(y/10)*50", false,
                                "0", "100", "0", "100", "20", "20", "30", "0", File("formula.jpg")), "formula.jpg")
                && Wrote(surface, surface.SaveFormulaSettings(File("formula.grs"), null), "formula.grs")
                && Wrote(surface, surface.BuildFromFile(800, 600, File("formula.grs"), File("fromfile.jpg")), "fromfile.jpg")
                && Wrote(surface, surface.BuildFromCoordinates(new List<string> {
                                "X", "0 1 2 3", "Y", "0 1 2", "Z", "0 1 2 1", "1 3 4 2", "0 2 3 1" },
                                "0", "100", "0", "100", "30", "0", File("coordinates.jpg")), "coordinates.jpg");
            if (!ok) return 1;

            // The spin goes on after this call returns, so surfaceIsSpinning is polled every 100
            // ms until it ends.
            surface.SpinTheSurfaceWeb(File("spin.jpg"));
            while (surface.surfaceIsSpinning)
                Thread.Sleep(100);
            // Frames take their names from spin.jpg plus a number, so the files matching
            // spin_*.jpg are counted.
            Console.WriteLine("wrote " + Directory.GetFiles(output, "spin_*.jpg").Length + " spin frames spin_0.jpg ...");
            return 0;
        }

        /// <summary>
        /// Inside Program this method takes the short name File, so System.IO.File must be written
        /// out in full here.
        /// </summary>
        static string File(string name)
        {
            return Path.Combine(output, name);
        }

        static bool Wrote(Surface surface, bool ok, string name)
        {
            // On failure, the surface's resultMessage tells why.
            Console.WriteLine(ok ? "wrote " + File(name) : "failed " + name + ": " + surface.resultMessage);
            return ok;
        }
    }
}
