/*
 * Checks the calls made without a window, as from a web site. Each test uses its own temporary
 * site folder holding bin\GraphMath.dll. The tests draw a formula, save it, reload it and redraw
 * it at new angles, check a formula against the existing settings, and write spin frames to
 * numbered files.
 */
using System;
using System.IO;
using System.Threading;
using GraphMath;
using Xunit;

namespace GraphMath3D.Tests
{
    /// <summary>
    /// The calls for callers without a window, set up as a web site: folderPath\bin holds
    /// GraphMath.dll, which the formula compiler references.
    /// </summary>
    public class WebCallsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test and calls Dispose after it, so each test gets its
        /// own folder and tests share nothing on disk.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public WebCallsTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            // The loaded GraphMath assembly is copied to bin\GraphMath.dll for the formula
            // compiler.
            File.Copy(typeof(Surface).Assembly.Location, Path.Combine(folder, "bin", "GraphMath.dll"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        Surface WebSurface()
        {
            // Each call gets a fresh Surface pointed at the site folder.
            return new Surface(CalledFrom.cfWeb) { folderPath = folder };
        }

        string In(string name)
        {
            return Path.Combine(folder, name);
        }

        [Fact]
        public void AFormulaItsSavedSettingsAndNewAnglesAreDrawnToImageFiles()
        {
            Surface surface = WebSurface();
            // The left view is set before drawing, and the saved file must still reload to the
            // same values.
            surface.viewPosition = ViewPosition.vpLeft;
            Assert.True(surface.BuildFromFormula("x*y/100", false, "0", "50", "10", "30", "5", "4", "30", "0",
                                                 In("formula.jpg")), surface.resultMessage);
            Assert.True(surface.SaveFormulaSettings(In("formula.grs"), null));

            Surface loaded = WebSurface();
            // The reloaded surface takes the saved ranges and gives the same Z values at a new
            // size of 640 × 480.
            Assert.True(loaded.BuildFromFile(640, 480, In("formula.grs"), In("loaded.jpg")), loaded.resultMessage);
            Assert.Equal(new double[] { 0, 50, 10, 30 }, new[] { loaded.xMin0, loaded.xMax0, loaded.yMin0, loaded.yMax0 });
            Assert.Equal(surface.zInit0, loaded.zInit0);

            // The new angles 60 and 15 are drawn to another file, and YAngle takes the first of
            // them.
            Assert.True(loaded.RefreshAxonometry("60", "15", In("turned.jpg")));
            Assert.Equal(60, loaded.YAngle);
            Assert.True(File.Exists(In("formula.jpg")) && File.Exists(In("loaded.jpg")) && File.Exists(In("turned.jpg")));
        }

        [Fact]
        public void AFormulaWithTheExistingSettingsIsCheckedBeforeItIsDrawn()
        {
            Surface surface = WebSurface();
            // This overload takes only the formula and the image path and keeps the settings
            // already on the surface.
            Assert.True(surface.BuildFromFormula("x-y", In("xy.jpg")), surface.resultMessage);

            // "Math.PI" is not accepted text, so the check fails before anything is drawn and no
            // image is written.
            Assert.False(surface.BuildFromFormula("Math.PI*x", In("pi.jpg")));
            Assert.Contains("cannot be part of the formula", surface.resultMessage);
            Assert.False(File.Exists(In("pi.jpg")));
        }

        [Fact]
        public void SpinFramesAreWrittenUntilTheHalfTurnIsDone()
        {
            Surface surface = WebSurface();
            Assert.True(surface.BuildFromFormula("x+y", false, "0", "10", "0", "10", "4", "4", "30", "0", In("x.jpg")));

            // The spin goes on after this call returns, writing spin_0.jpg onward, so the loop
            // waits on surfaceIsSpinning.
            surface.SpinTheSurfaceWeb(In("spin.jpg"));
            while (surface.surfaceIsSpinning)
                Thread.Sleep(50);

            // The frames are numbered from 0, so the last of the 230 is spin_229.jpg.
            Assert.Equal(230, Directory.GetFiles(folder, "spin_*.jpg").Length);
            Assert.True(File.Exists(In("spin_229.jpg")));
            // After the spin the turn angle is back to 0 and the axis type is adtAxisNets.
            Assert.Equal(0, surface.TurnAngle);
            Assert.Equal(axisDrawType.adtAxisNets, surface.axisType);
        }
    }
}
