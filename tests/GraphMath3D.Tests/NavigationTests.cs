/*
 * Checks the mouse handles on the graph. Hovering shows a picture with handles, dragging the X
 * maximum handle narrows a range while the point counts stay, and leaving restores the plain
 * picture. The same drag is also checked in the left view.
 */
using System;
using System.Windows.Forms;
using GraphMath;
using GraphWinForm;
using Xunit;

namespace GraphMath3D.Tests
{
    public class NavigationTests
    {
        static FormGraph DrawWave(string xNum, string yNum)
        {
            var form = Ui.Open();
            Ui.Type(form, "rtbFormula", "Sin(x/10)*Cos(y/10)*50");
            Ui.Type(form, "tbXNum", xNum);
            Ui.Type(form, "tbYNum", yNum);
            Ui.Click(form, "btnDrawFromFormula");
            return form;
        }

        /// <summary>
        /// Presses the X axis's maximum handle, moves it 100 pixels left and releases it.
        /// </summary>
        static void DragXMaxLeft(PictureBox pb, Surface surface)
        {
            // The press point lies 10 pixels left of and 30 pixels below the end of the X axis,
            // xAxis[1].
            int x = surface.xAxis[1].X - 10, y = surface.xAxis[1].Y + 30;
            Ui.Mouse(pb, "OnMouseDown", x, y);
            Ui.Mouse(pb, "OnMouseMove", x - 100, y);
            Ui.Mouse(pb, "OnMouseUp", x - 100, y);
        }

        [Fact]
        public void HandlesShowDragTheRangeAndLeave()
        {
            using (var form = DrawWave("20", "20"))
            {
                Surface surface = Ui.Surface(form);
                PictureBox pb = Ui.Get<PictureBox>(form, "pbGraph");

                Ui.Raise(pb, "OnMouseHover", EventArgs.Empty);
                // While the handles show, the picture box holds an image other than surface.bmp.
                Assert.NotSame(surface.bmp, pb.Image);

                DragXMaxLeft(pb, surface);
                double end = double.Parse(Ui.Get<TextBox>(form, "tbXEnd").Text);
                // Moving the handle 100 pixels left pulls the X end below its old 100 but keeps it
                // above 1.
                Assert.InRange(end, 1, 99);
                Assert.Equal(end, surface.xInit0[surface.xInit0.Count - 1], 3);
                // xNum 20 still gives 21 points, now spread over the narrower range.
                Assert.Equal(21, surface.xInit0.Count);

                Ui.Raise(pb, "OnMouseLeave", EventArgs.Empty);
                // Leaving the picture puts surface.bmp itself back.
                Assert.Same(surface.bmp, pb.Image);
            }
        }

        [Fact]
        public void DraggingInTheLeftViewKeepsThePointCounts()
        {
            using (var form = DrawWave("10", "40"))
            {
                Surface surface = Ui.Surface(form);
                PictureBox pb = Ui.Get<PictureBox>(form, "pbGraph");
                Ui.Click(form, "btnLeftView");

                Ui.Raise(pb, "OnMouseHover", EventArgs.Empty);
                DragXMaxLeft(pb, surface);

                // In the left view the same handle changes the Y range. The counts 10 and 40 stay,
                // giving 11 × 41 Z values.
                Assert.InRange(surface.yMax0 - surface.yMin0, 1, 99);
                Assert.Equal(new[] { 10, 40 }, new[] { surface.xNum0, surface.yNum0 });
                Assert.Equal(11 * 41, surface.zInit0.Count);
            }
        }
    }
}
