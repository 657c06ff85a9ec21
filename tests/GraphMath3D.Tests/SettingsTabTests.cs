/*
 * Checks the settings tab on the plane x + y/2 drawn with X up to 50. It covers a Y angle out of
 * range, the two view buttons, spinning and stopping, closing during a spin, window resizing, and
 * the axis line and plain line choices. Pictures are compared as PNG bytes, so a changed drawing
 * shows as a difference. Wait pumps messages while polling, so work the spin queues for the form
 * gets done.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GraphMath;
using GraphWinForm;
using Xunit;

namespace GraphMath3D.Tests
{
    public class SettingsTabTests
    {
        static FormGraph DrawPlane()
        {
            var form = Ui.Open();
            Ui.Type(form, "rtbFormula", "x+y/2");
            Ui.Type(form, "tbXEnd", "50");
            Ui.Click(form, "btnDrawFromFormula");
            return form;
        }

        static byte[] Picture(Surface surface)
        {
            using (var stream = new MemoryStream())
            {
                // The bitmap is encoded to PNG so two drawings can be compared as byte arrays.
                surface.bmp.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void AYAngleOutsideItsRangeIsShownAndTheDrawingIsKept()
        {
            using (var form = DrawPlane())
            {
                Surface surface = Ui.Surface(form);
                byte[] before = Picture(surface);
                // 80 is past the upper limit of 70, so the message shows and neither the angle nor
                // the picture changes.
                Ui.Type(form, "tbYAxisAngle", "80");

                Assert.Contains("between 5 and 70", Ui.Get<Label>(form, "lblMessage").Text);
                Assert.NotEqual(80, surface.YAngle);
                Assert.Equal(before, Picture(surface));
            }
        }

        [Fact]
        public void BothViewButtonsCycleThroughTheFourViews()
        {
            using (var form = DrawPlane())
            {
                Surface surface = Ui.Surface(form);
                var left = new ViewPosition[4];
                var right = new ViewPosition[4];
                for (int i = 0; i < 4; i++)
                {
                    Ui.Click(form, "btnLeftView");
                    left[i] = surface.viewPosition;
                    // After the first turn to the left view, xMax reads 100, not the 50 typed for
                    // X.
                    if (i == 0) Assert.Equal(100, surface.xMax);
                }
                for (int i = 0; i < 4; i++)
                {
                    Ui.Click(form, "btnRightView");
                    right[i] = surface.viewPosition;
                }

                // Left steps through left, back, right and front; right runs the other way round.
                // Both are back at the front after four clicks.
                Assert.Equal(new[] { ViewPosition.vpLeft, ViewPosition.vpBack, ViewPosition.vpRight, ViewPosition.vpFront }, left);
                Assert.Equal(new[] { ViewPosition.vpRight, ViewPosition.vpBack, ViewPosition.vpLeft, ViewPosition.vpFront }, right);
            }
        }

        /// <summary>
        /// Waits up to two seconds, letting the form handle its messages as its message loop does.
        /// </summary>
        static void Wait(Func<bool> done)
        {
            // 100 tries of 20 ms make the two seconds, and the loop stops as soon as done returns
            // true.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(20);
                // DoEvents runs the form's queued messages between checks.
                Application.DoEvents();
            }
        }

        [Fact]
        public void SpinTurnsTheGraphUntilStopSpinPutsTheAngleBack()
        {
            using (var form = DrawPlane())
            {
                TextBox angle = Ui.Get<TextBox>(form, "tbXAxisAngle");
                int changes = 0, offThread = 0;
                // Every change of the X angle box is counted. InvokeRequired being true would mean
                // the change came from another thread.
                angle.TextChanged += (s, e) => { changes++; if (angle.InvokeRequired) offThread++; };
                Ui.Click(form, "btnSpin");
                Assert.Equal("Stop spin", Ui.Get<Button>(form, "btnSpin").Text);
                Wait(() => angle.Text != "0");
                Assert.NotEqual("0", angle.Text);

                Ui.Click(form, "btnSpin");
                // Stopping sets the X angle back to 0. More than one change and none off the
                // thread show the spin updated the box step by step on the form's thread.
                Wait(() => angle.Text == "0");
                Assert.Equal("0", angle.Text);
                Assert.True(changes > 1);
                Assert.Equal(0, offThread);
                Assert.Equal("Spin", Ui.Get<Button>(form, "btnSpin").Text);
                // After the spin the axis type is adtAxisNets.
                Assert.Equal(axisDrawType.adtAxisNets, Ui.Surface(form).axisType);
            }
        }

        [Fact]
        public void ClosingTheFormDuringASpinLeavesNoUnhandledException()
        {
            int unhandled = 0;
            UnhandledExceptionEventHandler count = (s, e) => unhandled++;
            // The handler counts exceptions that nothing caught on any thread. It is removed in
            // finally so it does not count exceptions from other tests.
            AppDomain.CurrentDomain.UnhandledException += count;
            try
            {
                var form = DrawPlane();
                TextBox angle = Ui.Get<TextBox>(form, "tbXAxisAngle");
                Ui.Click(form, "btnSpin");
                Wait(() => angle.Text != "0");
                // Closing a form opened with Show also disposes it, so no using is needed here.
                form.Close();
                Application.DoEvents();
                // Sleeping and then pumping again gives the spin time to run into the closed form.
                Thread.Sleep(300);
                Application.DoEvents();
                Assert.Equal(0, unhandled);
            }
            finally
            {
                AppDomain.CurrentDomain.UnhandledException -= count;
            }
        }

        [Fact]
        public void ResizingTheWindowRedrawsAtTheNewSizeAndReleasesTheOldPicture()
        {
            using (var form = DrawPlane())
            {
                Surface surface = Ui.Surface(form);
                PictureBox pb = Ui.Get<PictureBox>(form, "pbGraph");
                Bitmap old = surface.bmp;
                // Widening the form resizes the picture box, and DoEvents lets the resize be
                // handled.
                form.Width += 100;
                Application.DoEvents();

                Assert.Equal(pb.Width, surface.bmp.Width);
                Assert.Same(surface.bmp, pb.Image);
                // The old bitmap was disposed, so reading its Width throws.
                Assert.Throws<ArgumentException>(() => old.Width);
            }
        }

        [Fact]
        public void AxisLinesAndPlainLinesRedrawWithTheNewSetting()
        {
            using (var form = DrawPlane())
            {
                Surface surface = Ui.Surface(form);
                // Clicking the link with a null link shows the further settings, including the
                // axis lines box.
                Ui.Raise(Ui.Get<LinkLabel>(form, "llblShowMore"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                byte[] before = Picture(surface);

                // Index 0 is adtNone, and the redrawn picture must differ from the one before.
                Ui.Get<ComboBox>(form, "cbAxisLines").SelectedIndex = 0;
                Assert.Equal(axisDrawType.adtNone, surface.axisType);
                byte[] withoutAxis = Picture(surface);
                Assert.NotEqual(before, withoutAxis);

                // Choosing plain lines turns interpolation off and redraws the picture once more.
                Ui.Get<RadioButton>(form, "rbLines").Checked = true;
                Assert.False(surface.withInterpolation);
                Assert.NotEqual(withoutAxis, Picture(surface));
            }
        }
    }
}
