/*
 * Checks library rules directly, without the form. For Surface it covers input checks, building
 * from files and coordinates, resizing and cutting to ranges. It also covers numbered labels for
 * repeated formulas in GraphFiles, Math1's rounding and handling of bad values, and
 * Approximation's fitting and drawing of curve pieces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GraphMath;
using Xunit;

namespace GraphMath3D.Tests
{
    public class SurfaceRulesTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test starts from a fresh
        /// Surface.
        /// </summary>
        readonly Surface surface = new Surface(CalledFrom.cfWin7);

        [Fact]
        public void EveryBadFormulaFieldIsReportedTogetherAndNothingIsSaved()
        {
            // Three fields are wrong at once: "q" is unknown text, the X maximum -5 is below its
            // minimum 0, and 500 Y points are beyond 120.
            Assert.False(surface.checkAllForFormula("x + q", false, "0", "-5", "0", "100", "20", "500", "30", "0"));

            // All the messages come in one string joined by "<br/>", in the order formula, X, Y.
            string[] errors = surface.resultMessage.Split(new[] { "<br/>" }, StringSplitOptions.None);
            Assert.Equal(3, errors.Length);
            Assert.StartsWith("Text \"q\" cannot be part", errors[0]);
            Assert.StartsWith("X: Maximum value has to be greater", errors[1]);
            Assert.StartsWith("Y: The number of points has to be between 2 and 120", errors[2]);
            Assert.Equal(resultStatuses.rsError, surface.resultStatus);
            // xMax0 and yNum0 keep 100 and 20, and formulaNew stays empty, so the failed check
            // stored none of its input.
            Assert.Equal(new double[] { 100, 20 }, new double[] { surface.xMax0, surface.yNum0 });
            Assert.Equal("", surface.formulaNew);
        }

        [Fact]
        public void AFileWhoseZCountDoesNotMatchIsNotDrawn()
        {
            string file = Path.GetTempFileName();
            // Three X values by two Y values need six Z values, but the two Z lines hold five.
            File.WriteAllLines(file, new[] { "X", "0 1 2", "Y", "0 1", "Z", "0 1 2", "1 2" });
            try
            {
                Assert.False(surface.BuildFromFile(file));
                Assert.Contains("doesn't equal to product of numbers of X and Y", surface.resultMessage);
                Assert.Equal(resultStatuses.rsError, surface.resultStatus);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFlatSurfaceCannotBeBuilt()
        {
            // Every Z is 5, so the surface is flat. The second call has a single Y value. Both are
            // refused with the same message.
            Assert.False(surface.BuildFromCoordinates(new List<string> { "X", "0 1 2", "Y", "0 1 2", "Z", "5 5 5", "5 5 5", "5 5 5" },
                                                      "0", "100", "0", "100", "30", "0"));
            Assert.StartsWith("Cannot build graph", surface.resultMessage);

            Assert.False(surface.BuildFromCoordinates(new List<string> { "X", "0 1 2", "Y", "5", "Z", "0 1 2" },
                                                      "0", "100", "0", "100", "30", "0"));
            Assert.StartsWith("Cannot build graph", surface.resultMessage);
        }

        [Fact]
        public void ANewRangeWhollyAboveTheOldOneIsAccepted()
        {
            // The new X range 200..300 lies wholly above the old 0..100, and the check still
            // accepts it.
            Assert.True(surface.checkAllForFormula("x", false, "200", "300", "400", "500", "20", "20", "30", "0"), surface.resultMessage);
            Assert.Equal(new double[] { 200, 300, 400, 500 }, new[] { surface.xMin0, surface.xMax0, surface.yMin0, surface.yMax0 });
        }

        [Fact]
        public void ResizingReleasesTheOldPictureAndIgnoresAZeroWidth()
        {
            Bitmap old = surface.bmp;
            // changeSize disposes the old bitmap; reading Width from a disposed Bitmap throws
            // ArgumentException.
            surface.changeSize(640, 480);
            Assert.Throws<ArgumentException>(() => old.Width);

            Bitmap kept = surface.bmp;
            // A zero width leaves the same bitmap in place at its earlier width of 640.
            surface.changeSize(0, 600);
            Assert.Same(kept, surface.bmp);
            Assert.Equal(640, surface.bmp.Width);
        }

        [Fact]
        public void CoordinatesOutsideTheRangesAreCutToNoFewerThanThreePoints()
        {
            // Only X 2 and 3 and Y 1 and 2 lie inside the ranges, two points each. The result
            // keeps three per axis by adding the first value 0, giving X 0, 2, 3 and Y 0, 1, 2.
            Assert.True(surface.BuildFromCoordinates(new List<string> { "X", "0 1 2 3 4 5", "Y", "0 1 2 3", "Z",
                "0 1 2 3 4 5", "10 11 12 13 14 15", "20 21 22 23 24 25", "30 31 32 33 34 35" },
                "2", "3", "1", "2", "30", "0"), surface.resultMessage);

            Assert.Equal(new double[] { 0, 2, 3 }, surface.xInit0);
            Assert.Equal(new double[] { 0, 1, 2 }, surface.yInit0);
            // Z here is 10·y + x, so the kept rows y = 0, 1, 2 at columns x = 0, 2, 3 give these
            // nine values.
            Assert.Equal(new double[] { 0, 2, 3, 10, 12, 13, 20, 22, 23 }, surface.zInit0);
        }
    }

    public class GraphFilesRulesTests
    {
        [Fact]
        public void RepeatedFormulaLabelsAreNumbered()
        {
            // A new folder under the temp path holds only the three files and is deleted in
            // finally.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "a.grs", "b.grs", "c.grs" })
                File.WriteAllLines(Path.Combine(folder, name), new[] { "Formula=x*y", "endFormula" });
            try
            {
                GraphFiles.getFormulaFileList(folder);
                // All three files give the label x*y, and the repeats get " (1)" and " (2)". The
                // labels are sorted so the test does not depend on the order of predefList.
                Assert.Equal(new[] { "x*y", "x*y (1)", "x*y (2)" }, GraphFiles.predefList.Values.OrderBy(label => label));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    public class Math1RulesTests
    {
        [Fact]
        public void GetMagnitudeRoundsToOneSignificantDigit()
        {
            double small = 0.37, large = 2345, zero = 0, hundred = 100, negative = -0.37;
            // The result is minus the exponent of the leading digit. So 0.37 gives 1, 2345 gives
            // -3, 100 gives -2 and zero gives 0.
            Assert.Equal(new[] { 1, -3, 0, -2, 1 }, new[] { Math1.GetMagnitude(ref small), Math1.GetMagnitude(ref large),
                Math1.GetMagnitude(ref zero), Math1.GetMagnitude(ref hundred), Math1.GetMagnitude(ref negative) });
            // Each value is rounded in place to one significant digit, so 0.37 becomes 0.4 and
            // 2345 becomes 2000.
            Assert.Equal(new[] { 0.4, 2000, 0, 100, -0.4 }, new[] { small, large, zero, hundred, negative });
        }

        [Fact]
        public void NoNanMinMaxSkipsBadValuesAndLiftsThemAboveTheTop()
        {
            var list = new List<double> { 1, double.NaN, -3, double.PositiveInfinity };
            double min = 0, max = 0;
            // min and max are taken over the finite values, then each NaN or infinity is
            // overwritten.
            Math1.noNanMinMax(ref list, ref min, ref max);

            Assert.Equal(new double[] { -3, 1 }, new[] { min, max });
            // Each bad value becomes max plus 5% of the absolute value of max: 1 + 0.05 = 1.05.
            Assert.Equal(new[] { 1, 1.05, -3, 1.05 }, list);

            var negative = new List<double> { -5, double.NaN, -1 };
            // The min and max left by the first call are replaced, not carried over.
            Math1.noNanMinMax(ref negative, ref min, ref max);
            Assert.Equal(new double[] { -5, -1 }, new[] { min, max });
            // With max -1 the lift is -1 + 0.05 = -0.95, still above every value; 1.05 × max would
            // be -1.05, below it.
            Assert.Equal(-0.95, negative[1], 9);
        }
    }

    public class ApproximationRulesTests
    {
        /// <summary>
        /// The gaps between the X values are 1 and 2, so they are unequal.
        /// </summary>
        static readonly List<double> X = new List<double> { 0, 1, 3 };

        [Fact]
        public void AParabolaAtALayerStartGoesThroughPointsWithUnequalGaps()
        {
            var app = new Approximation(X, new List<double> { 0 }, new List<double> { 0, 1, 9 },
                                        0, 0, 0, 0, 1, 1, 1, 1, 0, 1, 0, 100, 100, 0, 0, 0, 0, null);
            app.Approximate(0, 0, 1, BuildOnSurface.boXZ);
            // The points (0,0), (1,1) and (3,9) lie on z = x·x, so the square term b is 1 and c
            // and d are 0.
            Assert.Equal(new double[] { 1, 0, 0 }, new[] { app.b, app.c, app.d });
        }

        [Fact]
        public void ACurveAcrossTheLayersEndsAtTheNextPointsPixel()
        {
            // z = 2y on the layer x = 0; one step is one pixel, the Y axis leans 0.6 right and
            // 0.8 up a pixel, so y = 10, z = 20 lies at (10 + 6, 110 - 20 - 8)
            var bmp = new Bitmap(111, 111);
            // The Z lines make z = 2y on every layer: 0, 20 and 40 for y = 0, 10 and 20. Drawing
            // goes through a Graphics on bmp so the test can read its pixels.
            var app = new Approximation(X, new List<double> { 0, 10, 20 }, new List<double> { 0, 0, 0, 20, 20, 20, 40, 40, 40 },
                                        0, 0, 0, 0, 1, 1, 1, 0.6, 0.8, 1, 0, 100, 100, 10, 0, 10, 0,
                                        Graphics.FromImage(bmp));
            app.hideUnvisible = false;
            app.Approximate(0, 0, 1, BuildOnSurface.boYZ);
            // The curve runs from the pixel of y = 0 on the layer to the pixel worked out above
            // for y = 10.
            app.CalculateInterPoints(new Pen(Color.Red), new Point(10, 110),
                                     new Point(16, 82), 0);
            // A red pixel at that end shows the curve reaches the next point's pixel exactly.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(16, 82).ToArgb());
        }
    }
}
