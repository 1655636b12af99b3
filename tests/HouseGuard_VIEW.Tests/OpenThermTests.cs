using System.Windows.Forms;
using Xunit;

namespace HouseGuard_VIEW.Tests
{
    /// <summary>OpenTherm page: boiler data, message composer, sending a message, setpoints.</summary>
    public class OpenThermTests
    {
        static void Nastav(Pomoc p, string meno, decimal hodnota) { ((NumericUpDown)p.C(meno)).Value = hodnota; }
        static bool Zaskrtnute(Pomoc p, string meno) { return ((CheckBox)p.C(meno)).Checked; }

        [Fact]
        public void BoilerDataShowsOtPage()
        {
            using (var p = new Pomoc())
            {
                p.Radic.Memory[31745] = 2;
                p.Radic.Memory[31773] = 0x84;
                p.Tik();
                Assert.Equal("Status : TUV  UK  EKV ", p.T("labelOT_HG_STATUS"));
                Assert.Equal("Reset , plnenie vodou :  RESET ", p.T("labelOT_OV_RST_PLN"));
                Assert.Equal("Reset , plnenie vodou :  Pln. UK vodou ", p.T("labelOT_KO_RST_PLN"));
                Assert.EndsWith(" 55 °C", p.T("labelOT_HG_UK"));
                Assert.EndsWith(" 1.5", p.T("labelOT_HG_EKV"));
                Assert.EndsWith(" 145", p.T("labelOT_HG_SET"));
                Assert.EndsWith(" ----- °C", p.T("labelOT_OV_UK2"));
                Assert.Equal("Status : UK  HORAK ", p.T("labelOT_KO_STATUS"));
                Assert.EndsWith(" 1,5 bar", p.T("labelOT_KO_TLAK_VOD"));
                Assert.EndsWith(" ----- l/min", p.T("labelOT_KO_PRIETOK"));
                Assert.EndsWith(" -5 °C", p.T("labelOT_KO_VONK_TE"));
                Assert.EndsWith(" -----", p.T("labelOT_KO_OEM_CODE"));
                Assert.EndsWith(" 1234", p.T("labelOT_KO_ST_HORAK"));
                Assert.EndsWith(" 20", p.T("labelOT_KO_TIME_HOR_TUV"));
                // UK and TUV come up checked, and EKV and MOD unchecked. The manual-mode part
                // below expects MOD to stay clear.
                Assert.True(Zaskrtnute(p, "checkBoxOT_HG_STATUS") && Zaskrtnute(p, "checkBoxOT_HG_TUV") && Zaskrtnute(p, "checkBoxOT_HG_UK"));
                Assert.False(Zaskrtnute(p, "checkBoxOT_HG_EKV") || Zaskrtnute(p, "checkBoxOT_HG_MOD"));
                ((CheckBox)p.C("checkBoxOT_Manual")).Checked = true;
                // With manual mode on, the setpoint label follows this byte: 0x20 shows as 32,
                // replacing 145.
                p.Radic.Memory[31730] = 0x20;
                p.Tik();
                Assert.EndsWith(" 32", p.T("labelOT_HG_SET"));
                // Manual mode must not change the checkbox states seen above.
                Assert.True(Zaskrtnute(p, "checkBoxOT_HG_UK"));
                Assert.False(Zaskrtnute(p, "checkBoxOT_HG_MOD"));
            }
        }

        [Fact]
        public void ComposerShowsPreview()
        {
            using (var p = new Pomoc())
            {
                ((ComboBox)p.C("comboBoxOT_HG_MA_MSG")).SelectedIndex = 1;
                Nastav(p, "numericUpDownOT_HG_MA_ID", 24);
                Nastav(p, "numericUpDownOT_HG_MA_HB", 1);
                Nastav(p, "numericUpDownOT_HG_MA_LB", 128);
                // HB 1 and LB 128 give u16 = 1 * 256 + 128 = 384, and as 8.8 fixed point 384 / 256
                // = 1.5.
                Assert.Equal("HB , LB bin : 00000001 , 10000000", p.T("labelOT_MA_BIT"));
                Assert.Equal("u16 = 384 , s16 = 384 , f8,8 = 1.5", p.T("labelOT_MA_16B"));
                Assert.Equal("Parita : 0", p.T("labelOT_HG_MA_PARITA"));
                Nastav(p, "numericUpDownOT_HG_MA_HB", 255);
                // HB 255 gives u16 = 65408. Read signed, that is 65408 - 65536 = -128, and -128 /
                // 256 = -0.5.
                Assert.Equal("u16 = 65408 , s16 = -128 , f8,8 = -0.5", p.T("labelOT_MA_16B"));
                // Going from HB 1 to 255 adds seven set bits, an odd count, so the parity flips
                // from 0 to 1.
                Assert.Equal("Parita : 1", p.T("labelOT_HG_MA_PARITA"));
            }
        }

        [Fact]
        public void SendMessageShowsFrameAndReply()
        {
            using (var p = new Pomoc("\nM 31803 16 1 2 3 80 1 2 3"))
            {
                p.Tik();
                // Before anything is sent, ID 1 comes from the extra memory line passed to Pomoc.
                Assert.Equal("ID :                  1", p.T("labelOT_MA_ID"));
                Nastav(p, "numericUpDownOT_HG_MA_ID", 25);
                Nastav(p, "numericUpDownOT_HG_MA_LB", 7);
                p.Volaj("buttonOT_HG_MSG_Click");
                p.Tik();
                // Sending ticks checkBoxOT_KO_MSG. The labels then show the sent read_data frame
                // and the read_ack reply for the same ID 25.
                Assert.True(Zaskrtnute(p, "checkBoxOT_KO_MSG"));
                Assert.Equal("Typ správy:      read_data", p.T("labelOT_MA_MSG"));
                Assert.Equal("ID :                  25", p.T("labelOT_MA_ID"));
                Assert.Equal("Low Byte  :      7", p.T("labelOT_MA_LB"));
                Assert.Equal("Typ správy:      read_ack", p.T("labelOT_SL_MSG"));
                Assert.Equal("ID :                  25", p.T("labelOT_SL_ID"));
                Assert.Equal("Prenos : OK", p.T("labelOT_Prenos"));
                ((CheckBox)p.C("checkBoxOT_KO_MSG")).Checked = false;
                p.Tik();
                // With the box cleared, the labels return to the frame from the memory line:
                // write_data and ID 1.
                Assert.Equal("Typ správy:      write_data", p.T("labelOT_MA_MSG"));
                Assert.Equal("ID :                  1", p.T("labelOT_SL_ID"));
            }
        }

        [Fact]
        public void SetpointsReachController()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                ((CheckBox)p.C("checkBoxOT_Manual")).Checked = true;
                // Every setpoint box but MOD is cleared before the values are typed. The
                // assertions after the send expect all of these values back.
                foreach (string c in new[] { "STATUS", "EKV", "AKT_IZB", "NAST_IZB", "TUV", "MAX_UK", "UK" })
                    ((CheckBox)p.C("checkBoxOT_HG_" + c)).Checked = false;
                ((CheckBox)p.C("checkBoxOT_HG_MOD")).Checked = true;
                Nastav(p, "numericUpDownOT_HG_STATUS", 2);
                Nastav(p, "numericUpDownOT_HG_UK", 60);
                Nastav(p, "numericUpDownOT_HG_MOD", 50);
                Nastav(p, "numericUpDownOT_HG_NAST_IZB", 22);
                Nastav(p, "numericUpDownOT_HG_TUV", 45);
                Nastav(p, "numericUpDownOT_HG_MAX_UK", 80);
                // 512 is 2.0 in 8.8 fixed point (512 / 256), which the EKV label shows as 2.
                Nastav(p, "numericUpDownOT_HG_EKV", 512);
                p.Volaj("buttonOT_PRESTAV_Click");
                p.Tik();
                // Status value 2 alone shows only TUV.
                Assert.Equal("Status : TUV ", p.T("labelOT_HG_STATUS"));
                Assert.EndsWith(" 60 °C", p.T("labelOT_HG_UK"));
                Assert.EndsWith(" 50 %", p.T("labelOT_HG_MOD"));
                Assert.EndsWith(" 22 °C", p.T("labelOT_HG_NAST_IZB"));
                Assert.EndsWith(" 45 °C", p.T("labelOT_HG_TUV"));
                Assert.EndsWith(" 80 °C", p.T("labelOT_HG_MAX_UK"));
                Assert.EndsWith(" 2", p.T("labelOT_HG_EKV"));
                Assert.EndsWith(" 32", p.T("labelOT_HG_SET"));
            }
        }

        [Fact]
        public void MetersDecodeWithoutOpenTherm()
        {
            using (var p = new Pomoc("\nM 33 0"))
            {
                p.Tik();
                // With address 33 set to 0 the OpenTherm label stays empty, while the meter labels
                // decode as in TickDecodesLiveBlock.
                Assert.Equal("", p.T("labelOT_HG_UK"));
                Assert.Equal("01. Teplota T1 : 55 °C", p.T("labelIMP_T1"));
                Assert.Equal("01. p = 12.5 l/min = 0.75 m3/hod", p.T("label_prietok1"));
                Assert.Equal("05. E1 : 1.5  kWh", p.T("labelIMP_E5"));
            }
        }
    }
}
