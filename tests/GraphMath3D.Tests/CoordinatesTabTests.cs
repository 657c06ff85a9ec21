/*
 * Checks the coordinates tab of the form. A new drawing takes its ranges only from the data just
 * entered. A Z count that does not fit X and Y is shown in red and leaves no picture.
 */
using System.Windows.Forms;
using GraphMath;
using Xunit;

namespace GraphMath3D.Tests
{
    public class CoordinatesTabTests
    {
        [Fact]
        public void EachDrawingTakesTheRangesOfItsOwnData()
        {
            using (var form = Ui.Open())
            {
                Ui.Type(form, "rtbCoordinates", "X\n0 1 2 3\nY\n0 1 2\nZ\n0 1 2 3\n1 2 3 4\n2 3 4 5");
                Ui.Click(form, "btnDrawFromCoords");
                // The second set has six X values and a top Z of 9. The asserted ranges 0..5, 0..2
                // and 0..9 come from this set alone, not merged with the first set's X up to 3 and
                // Z up to 5.
                Ui.Type(form, "rtbCoordinates", "X\n0 1 2 3 4 5\nY\n0 1 2\nZ\n0 1 2 3 4 5\n1 2 3 4 5 6\n2 3 4 5 6 9");
                Ui.Click(form, "btnDrawFromCoords");

                Surface surface = Ui.Surface(form);
                Assert.NotNull(Ui.Get<PictureBox>(form, "pbGraph").Image);
                Assert.Equal(new double[] { 0, 5, 0, 2, 0, 9 },
                    new[] { surface.xMin, surface.xMax, surface.yMin, surface.yMax, surface.zMin, surface.zMax });
            }
        }

        [Fact]
        public void AZCountThatDoesNotMatchShowsTheError()
        {
            using (var form = Ui.Open())
            {
                // Three X values by three Y values need nine Z values, but the two Z lines hold
                // six.
                Ui.Type(form, "rtbCoordinates", "X\n0 1 2\nY\n0 1 2\nZ\n0 1 2\n1 2 3");
                Ui.Click(form, "btnDrawFromCoords");

                Label message = Ui.Get<Label>(form, "lblMessage");
                Assert.Contains("doesn't equal to product", message.Text);
                Assert.Equal(System.Drawing.Color.Red, message.ForeColor);
                Assert.Null(Ui.Get<PictureBox>(form, "pbGraph").Image);
            }
        }
    }
}
