/*
 * Checks what the form shows when it opens. Saved files in savedGraphs are listed at once, and
 * choosing one draws it and fills the tabs with its settings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GraphMath3D.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The formula is longer than 50 characters, so its label in the list is cut.
        /// </summary>
        const string LongFormula = "Sin(x/10)*Cos(y/10)*50 + Sin(x/20)*Cos(y/20)*25 + x/10 + y/10";

        [Fact]
        public void SavedGraphsAreListedAndChoosingOneDrawsItAndFillsTheTabs()
        {
            string folder = Ui.ClearSaved();
            // A formula file with ranges, counts, Y angle, axis lines and surface colour written
            // as key=value lines.
            File.WriteAllLines(Path.Combine(folder, "wave.grs"), new[] {
                "Formula=" + LongFormula, "endFormula",
                "x start=0", "x end=50", "x number=10", "y start=0", "y end=80", "y number=8",
                "Y Angle=20", "Axis Lines=adtAxisLines", "Color Surface=" + Color.Blue.ToArgb() });
            // A coordinates file with three X values, three Y values and three Z lines of three.
            File.WriteAllLines(Path.Combine(folder, "table.grs"), new[] {
                "X", "0 1 2", "Y", "0 1 2", "Z", "0 1 2", "1 2 3", "2 3 4" });

            using (var form = Ui.Open())
            {
                ComboBox list = Ui.Get<ComboBox>(form, "cbSelectedGraphs");
                var items = list.Items.Cast<KeyValuePair<string, string>>().ToList();
                // The formula file is listed by the first 50 characters of its formula, the
                // coordinates file by its file name.
                Assert.Equal(new[] { LongFormula.Substring(0, 50), "table.grs" }, items.Select(i => i.Value));

                // The list's tab is selected first, as a user must do before choosing.
                Ui.Show(list);
                list.SelectedIndex = 1;
                Assert.NotNull(Ui.Get<PictureBox>(form, "pbGraph").Image);
                Assert.Equal(new double[] { 0, 1, 2, 1, 2, 3, 2, 3, 4 }, Ui.Surface(form).zInit0);

                list.SelectedIndex = 0;
                // x number 10 and y number 8 give 11 × 9 points.
                Assert.Equal(11 * 9, Ui.Surface(form).zInit0.Count);
                Assert.Equal(LongFormula, Ui.Get<RichTextBox>(form, "rtbFormula").Text);
                Assert.Equal("50", Ui.Get<TextBox>(form, "tbXEnd").Text);
                Assert.Equal("8", Ui.Get<TextBox>(form, "tbYNum").Text);
                Assert.Equal("20", Ui.Get<TextBox>(form, "tbYAxisAngle").Text);
                Assert.Equal(20, Ui.Surface(form).YAngle);
                // "Axis Lines=adtAxisLines" from the file selects index 1 of the axis lines box.
                Assert.Equal(1, Ui.Get<ComboBox>(form, "cbAxisLines").SelectedIndex);
                // The colour is stored as its ARGB integer and comes back as the label's
                // background.
                Assert.Equal(Color.Blue.ToArgb(), Ui.Get<Label>(form, "lblColorSurface").BackColor.ToArgb());
            }
        }
    }
}
