using System.Windows.Forms;
using Xunit;

namespace HouseGuard_VIEW.Tests
{
    /// <summary>Heating-curve points and the 32 constants: read, write, disabled slots.</summary>
    public class NastaveniaTests
    {
        [Fact]
        public void PointWriteReachesController()
        {
            using (var p = new Pomoc())
            {
                p.Radic.Memory[182] = 100;
                p.Tik();
                Assert.Equal(-10m, ((NumericUpDown)p.C("numericUpDownEKV02")).Value);
                ((NumericUpDown)p.C("numericUpDownEKV01")).Value = -7;
                p.Volaj("buttonEKV01_Click");
                // The frame is checked before any Tik follows the click.
                Assert.Equal(new byte[] { 3, 0, 114, 117 }, p.Pole<byte[]>("ext_data1"));
                p.Tik();
                // -7 is stored as its two's-complement byte: 256 - 7 = 249.
                Assert.Equal(249, p.Radic.Memory[118]);
                p.Znova();
                Assert.Equal(-7m, ((NumericUpDown)p.C("numericUpDownEKV01")).Value);
            }
        }

        [Fact]
        public void ConstantWriteReachesController()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                Assert.Equal("Hodnota 020", p.T("labelKONST20"));
                Assert.Equal("( 000 , 030 )", p.T("labelKONST_MA_MI20"));
                ((NumericUpDown)p.C("numericUpDownKONST01")).Value = 70;
                p.Volaj("buttonKONT01_Click");
                p.Tik();
                ((NumericUpDown)p.C("numericUpDownKONST20")).Value = 25;
                p.Volaj("buttonKONT20_Click");
                p.Tik();
                // Constants sit one byte apart: constant 1 at 31476, constant 20 at 31476 + 19 =
                // 31495.
                Assert.Equal(70, p.Radic.Memory[31476]);
                Assert.Equal(25, p.Radic.Memory[31495]);
                p.Znova();
                Assert.Equal(70m, ((NumericUpDown)p.C("numericUpDownKONST01")).Value);
                Assert.Equal(25m, ((NumericUpDown)p.C("numericUpDownKONST20")).Value);
            }
        }

        [Fact]
        public void DisabledSlotsStayDisabled()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                p.Tik();
                // Slots 2 and 32 and curve point 2 must stay disabled after a second Tik. Slot 20
                // and point 3 show that the rest stay usable.
                foreach (string c in new[] { "labelKONST02", "numericUpDownKONST02", "labelKONST_MA_MI02", "buttonKONT02", "buttonKONT32",
                    "numericUpDownEKV02", "buttonEKV02" })
                    Assert.False(p.C(c).Enabled, c);
                Assert.True(p.C("buttonKONT20").Enabled);
                Assert.True(p.C("buttonEKV03").Enabled);
            }
        }
    }
}
