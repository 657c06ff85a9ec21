/*
 * Drives the formula tab: drawing a formula, inserting a function name from the list, advanced
 * entry with statements, rejecting unknown text, and the help link that shows and hides the
 * message panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphMath;
using Xunit;

namespace GraphMath3D.Tests
{
    public class FormulaTabTests
    {
        [Fact]
        public void DrawGraphFromFormulaDrawsTheFormulasValues()
        {
            using (var form = Ui.Open())
            {
                Ui.Type(form, "rtbFormula", "Sin(x/10)*Cos(y/10)*50");
                Ui.Type(form, "tbXNum", "10");
                Ui.Click(form, "btnDrawFromFormula");

                Surface surface = Ui.Surface(form);
                Assert.NotNull(Ui.Get<PictureBox>(form, "pbGraph").Image);
                // With xNum 10 and 20 for Y, there are 11 × 21 points. They are stored as one Y
                // row of 11 X values after another.
                Assert.Equal(11 * 21, surface.zInit0.Count);
                // Index 2 * 11 + 3 is row 2, column 3, the point x = 30, y = 10. The value there
                // is therefore Sin(3) * Cos(1) * 50.
                Assert.Equal(Math.Sin(3.0) * Math.Cos(1.0) * 50, surface.zInit0[2 * 11 + 3], 9);
            }
        }

        [Fact]
        public void AnAvailableFunctionInsertsItsName()
        {
            using (var form = Ui.Open())
            {
                Ui.Type(form, "rtbFormula", "x*");
                ComboBox functions = Ui.Get<ComboBox>(form, "cbFunction");
                // Choosing the entry appends "Sqrt(" to the text typed so far.
                functions.SelectedIndex = functions.FindString("Sqrt");
                Assert.Equal("x*Sqrt(", Ui.Get<RichTextBox>(form, "rtbFormula").Text);
            }
        }

        [Fact]
        public void AdvancedEntryDrawsTheValuesItsStatementsSet()
        {
            using (var form = Ui.Open())
            {
                Ui.Type(form, "rtbFormula", "abc");
                Ui.Get<CheckBox>(form, "cbAdvancedEntry").Checked = true;
                Ui.Type(form, "rtbFormula", "if (x < y) z = x;\nelse z = -y;");
                Ui.Click(form, "btnDrawFromFormula");

                Surface surface = Ui.Surface(form);
                // Advanced statements have to set z, since the label shows the fixed ending
                // "return z;".
                Assert.Equal("return z;", Ui.Get<Label>(form, "lblFormulaEnd").Text);
                // With 21 X points per row, index 42 starts row 2, where y = 10, and x runs 0, 5,
                // 10, 15. The case x < y gives 0 and 5; otherwise -y gives -10 twice.
                Assert.Equal(new double[] { 0, 5, -10, -10 }, surface.zInit0.GetRange(2 * 21, 4));
            }
        }

        [Fact]
        public void TextThatCannotBePartOfAFormulaIsShownInRedAndNothingIsDrawn()
        {
            using (var form = Ui.Open())
            {
                Ui.Type(form, "rtbFormula", "Sin(x) + abc");
                Ui.Click(form, "btnDrawFromFormula");

                Label message = Ui.Get<Label>(form, "lblMessage");
                Assert.Contains("\"abc\" cannot be part of the formula", message.Text);
                Assert.Equal(Color.Red, message.ForeColor);
                Assert.Null(Ui.Get<PictureBox>(form, "pbGraph").Image);
            }
        }

        [Fact]
        public void TheHelpLinkShowsTheHelpAndASecondClickHidesIt()
        {
            using (var form = Ui.Open())
            {
                LinkLabel help = Ui.Get<LinkLabel>(form, "helpAdvancedEntry");
                Ui.Show(help);
                // The link is clicked through OnLinkClicked with its first link, as a user's click
                // would.
                Ui.Raise(help, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(help.Links[0]));
                Assert.Contains("advanced entry example", Ui.Get<Label>(form, "lblMessage").Text);
                Assert.True(Ui.Get<Panel>(form, "pnlMessage").Visible);

                // A second click on the same link hides the panel again.
                Ui.Raise(help, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(help.Links[0]));
                Assert.False(Ui.Get<Panel>(form, "pnlMessage").Visible);
            }
        }
    }
}
