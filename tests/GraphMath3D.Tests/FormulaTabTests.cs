using System;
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
                Assert.Equal(11 * 21, surface.zInit0.Count);
                Assert.Equal(Math.Sin(3.0) * Math.Cos(1.0) * 50, surface.zInit0[2 * 11 + 3], 9);
            }
        }
    }
}
