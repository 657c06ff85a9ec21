using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GraphMath;
using Xunit;

namespace GraphMath3D.Tests
{
    public class SurfaceRulesTests
    {
        readonly Surface surface = new Surface(CalledFrom.cfWin7);

        [Fact]
        public void EveryBadFormulaFieldIsReportedTogetherAndNothingIsSaved()
        {
            Assert.False(surface.checkAllForFormula("x + q", false, "0", "-5", "0", "100", "20", "500", "30", "0"));

            string[] errors = surface.resultMessage.Split(new[] { "<br/>" }, StringSplitOptions.None);
            Assert.Equal(3, errors.Length);
            Assert.StartsWith("Text \"q\" cannot be part", errors[0]);
            Assert.StartsWith("X: Maximum value has to be greater", errors[1]);
            Assert.StartsWith("Y: The number of points has to be between 2 and 120", errors[2]);
            Assert.Equal(resultStatuses.rsError, surface.resultStatus);
            Assert.Equal(new double[] { 100, 20 }, new double[] { surface.xMax0, surface.yNum0 });
            Assert.Equal("", surface.formulaNew);
        }

        [Fact]
        public void AFileWhoseZCountDoesNotMatchIsNotDrawn()
        {
            string file = Path.GetTempFileName();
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
            Assert.False(surface.BuildFromCoordinates(new List<string> { "X", "0 1 2", "Y", "0 1 2", "Z", "5 5 5", "5 5 5", "5 5 5" },
                                                      "0", "100", "0", "100", "30", "0"));
            Assert.StartsWith("Cannot build graph", surface.resultMessage);
        }

        [Fact]
        public void CoordinatesOutsideTheRangesAreCutToNoFewerThanThreePoints()
        {
            Assert.True(surface.BuildFromCoordinates(new List<string> { "X", "0 1 2 3 4 5", "Y", "0 1 2 3", "Z",
                "0 1 2 3 4 5", "10 11 12 13 14 15", "20 21 22 23 24 25", "30 31 32 33 34 35" },
                "2", "3", "1", "2", "30", "0"), surface.resultMessage);

            Assert.Equal(new double[] { 0, 2, 3 }, surface.xInit0);
            Assert.Equal(new double[] { 0, 1, 2 }, surface.yInit0);
            Assert.Equal(new double[] { 0, 2, 3, 10, 12, 13, 20, 22, 23 }, surface.zInit0);
        }
    }

    public class GraphFilesRulesTests
    {
        [Fact]
        public void RepeatedFormulaLabelsAreNumbered()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "a.grs", "b.grs", "c.grs" })
                File.WriteAllLines(Path.Combine(folder, name), new[] { "Formula=x*y", "endFormula" });
            try
            {
                GraphFiles.getFormulaFileList(folder);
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
            double small = 0.37, large = 2345, zero = 0;
            Assert.Equal(new[] { 1, -3, 0 }, new[] { Math1.GetMagnitude(ref small), Math1.GetMagnitude(ref large), Math1.GetMagnitude(ref zero) });
            Assert.Equal(new[] { 0.4, 2000, 0 }, new[] { small, large, zero });
        }

        [Fact]
        public void NoNanMinMaxSkipsBadValuesAndLiftsThemAboveTheTop()
        {
            var list = new List<double> { 1, double.NaN, -3, double.PositiveInfinity };
            double min = 0, max = 0;
            Math1.noNanMinMax(ref list, ref min, ref max);

            Assert.Equal(new double[] { -3, 1 }, new[] { min, max });
            Assert.Equal(new[] { 1, 1.05, -3, 1.05 }, list);
        }
    }
}
