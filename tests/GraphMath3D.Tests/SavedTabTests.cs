/*
 * Checks the saved graphs tab. The loaded file is rewritten with the current settings. Files saved
 * through the library appear in the list after setupFileCombobox runs, load back the same values,
 * and leave the list once deleted.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GraphMath;
using GraphWinForm;
using Xunit;

namespace GraphMath3D.Tests
{
    public class SavedTabTests
    {
        static List<string> Listed(FormGraph form)
        {
            // The items are key/value pairs, and only their shown values are compared.
            return Ui.Get<ComboBox>(form, "cbSelectedGraphs").Items.Cast<KeyValuePair<string, string>>()
                .Select(item => item.Value).ToList();
        }

        [Fact]
        public void SaveSelectedGraphRewritesTheLoadedFileWithTheCurrentSettings()
        {
            string file = Path.Combine(Ui.ClearSaved(), "plane.grs");
            // ClearSaved leaves this as the only .grs file in the folder the form reads.
            File.WriteAllLines(file, new[] { "Formula=x+y", "endFormula", "x number=5", "y number=5", "Y Angle=30" });
            using (var form = Ui.Open())
            {
                Ui.Click(form, "btnBuildGraph");
                Ui.Type(form, "tbYAxisAngle", "40");
                // Saving writes back to plane.grs, the file the graph was built from.
                Ui.Click(form, "btnSaveGraph");

                string[] lines = File.ReadAllLines(file);
                Assert.Contains("Y Angle=40", lines);
                Assert.Contains("Formula=x+y", lines);
                // A line naming the saver is added beside the settings.
                Assert.Contains(lines, line => line.StartsWith("Saved By Agent="));
            }
        }

        [Fact]
        public void SavedFilesAreListedAtOnceLoadBackAndADeletedOneLeavesTheList()
        {
            string folder = Ui.ClearSaved();
            using (var form = Ui.Open())
            {
                Surface surface = Ui.Surface(form);
                Ui.Type(form, "rtbFormula", "x*y");
                Ui.Type(form, "tbXNum", "4");
                Ui.Click(form, "btnDrawFromFormula");
                var formulaZ = surface.zInit0.ToList();
                surface.SaveFormulaSettings(Path.Combine(folder, "formula.grs"), null);
                surface.SaveCoordinates(Path.Combine(folder, "coords.grs"), surface.coordList, null);
                // The list is refilled through the private setupFileCombobox. The coordinates file
                // is listed by its file name, the formula file by its formula.
                Ui.Call(form, "setupFileCombobox");
                Assert.Equal(new[] { "coords.grs", "x*y" }, Listed(form));

                Ui.Type(form, "rtbFormula", "x-y");
                Ui.Click(form, "btnDrawFromFormula");
                ComboBox list = Ui.Get<ComboBox>(form, "cbSelectedGraphs");
                // After x-y was drawn, choosing the saved formula brings back the x*y values and
                // formula mode.
                list.SelectedIndex = 1;
                Assert.Equal(formulaZ, surface.zInit0);
                Assert.True(surface.buildByFormula);
                // The coordinates file, saved from the same points, gives the same Z values but
                // not formula mode.
                list.SelectedIndex = 0;
                Assert.Equal(formulaZ, surface.zInit0);
                Assert.False(surface.buildByFormula);

                GraphFiles.DeleteFile(Path.Combine(folder, "coords.grs"));
                Ui.Call(form, "setupFileCombobox");
                Assert.Equal(new[] { "x*y" }, Listed(form));
            }
        }
    }
}
