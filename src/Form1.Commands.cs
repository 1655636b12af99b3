/*
 * Turns button clicks, label double-clicks and numeric inputs into byte command frames, and shows
 * two data bytes decoded several ways. Each sender fills the shared field ext_data1, and ext_data2
 * where needed, then raises ext_cmd1 or ext_cmd2 once the array is complete. The first byte of
 * every frame equals the array length minus one, which is the index of the final check byte.
 * Computed frames get that byte from CalcCRC. The literal frames carry a byte equal to the sum of
 * the bytes before it. Toggle handlers read a control's current Text to decide what to send, so
 * that displayed text acts as state and must match the compared strings exactly.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace HouseGuard_VIEW
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shows a received message: decodes the type field of MSG, prints ID, H and L, then shows
        /// H:L as unsigned, signed and signed 8.8 fixed point. It finishes with a parity bit over
        /// the packed 32-bit word.
        /// </summary>
        void SpecOTViewMAS(byte MSG, byte ID, byte H, byte L)
        {
            string s = "Typ správy:      ";

            // Keeps bits 4..6 and shifts them down, so MSG becomes 0..7; for example 0x30 gives 3,
            // "reserved". Values 4..7 match no branch below, so the label shows the prefix with no
            // type name.
            MSG &= 0B01110000;
            MSG >>= 4;
            if (MSG == 0) s += "read_data";
            if (MSG == 1) s += "write_data";
            if (MSG == 2) s += "invalid-data";
            if (MSG == 3) s += "reserved";

            labelOT_MA_MSG.Text = s;

            labelOT_MA_ID.Text = "ID :                  " + ID;
            labelOT_MA_HB.Text = "High Byte :      " + H;
            labelOT_MA_LB.Text = "Low Byte  :      " + L;
            // Big-endian join of the two bytes; H=255, L=128 gives 65408.
            ushort val16 = (ushort)(H * 256 + L);
            labelOT_MAS_BIT.Text = "HB , LB bin : " + IntToBINString(H) + " , " + IntToBINString(L) + "";
            // The same 16 bits read as signed: 65408 prints as s16 = -128.
            s = "u16 = " + val16 + " , s16 = " + (short)val16 + " , f8,8 = ";
            // The 8.8 value is built as a sign plus magnitude. A clear top bit divides by 256
            // directly: H=1, L=128 gives 384/256 = 1.5. A set top bit takes the two's-complement
            // magnitude: 65536-65408 = 128, 128/256 = 0.5, shown as "-0.5".
            if (H < 128) s += Convert.ToString(val16 / 256.0f);
            else s += '-' + Convert.ToString((65536 - val16) / 256.0f);
            labelOT_MAS_16B.Text = s;
            // The type bits for the parity word come from comboBoxOT_HG_MA_MSG.SelectedIndex, not
            // from the MSG argument, so the shown parity follows the combo box selection.
            byte MY_MSG = (byte)comboBoxOT_HG_MA_MSG.SelectedIndex;
            MY_MSG <<= 4;
            // Packs the word as type<<24 | ID<<16 | H<<8 | L, so the type index sits in bits
            // 28..30, the same place the 0x70 mask reads it from the top byte. Index 1, ID 1, H 0,
            // L 1 gives 0x10010001.
            int DATA = MY_MSG;
            DATA <<= 8;
            DATA |= ID;
            DATA <<= 8;
            DATA |= H;
            DATA <<= 8;
            DATA |= L;
            // For 0x10010001 there are three set bits, so OTParita returns 0.
            labelOT_MA_PARITA.Text = "Parita :             " + OTParita(DATA);
        }
        /// <summary>
        /// Live preview of the frame being composed: the same H:L decoding as above, plus parity
        /// over the combo box type, the ID control and the given bytes. Every edit to those four
        /// controls calls this.
        /// </summary>
        void SpecOTViewMA(byte H, byte L)
        {
            ushort val16 = (ushort)(H * 256 + L);
            labelOT_MA_BIT.Text = "HB , LB bin : " + IntToBINString(H) + " , " + IntToBINString(L) + "";
            string s = "u16 = " + val16 + " , s16 = " + (short)val16 + " , f8,8 = ";
            if (H < 128) s += Convert.ToString(val16 / 256.0f);
            else s += '-' + Convert.ToString((65536 - val16) / 256.0f);
            labelOT_MA_16B.Text = s;
            // With no selection, SelectedIndex is -1; in an unchecked context that casts to 255,
            // and the byte shift keeps 0xF0.
            byte MY_MSG = (byte)comboBoxOT_HG_MA_MSG.SelectedIndex;
            MY_MSG <<= 4;
            int DATA = MY_MSG;
            DATA <<= 8;
            // The decimal-to-byte cast throws OverflowException for a Value outside 0..255, and
            // any fraction is dropped.
            DATA |= (byte)numericUpDownOT_HG_MA_ID.Value;
            DATA <<= 8;
            DATA |= H;
            DATA <<= 8;
            DATA |= L;
            labelOT_HG_MA_PARITA.Text = "Parita : " + OTParita(DATA);
        }

        /// <summary>
        /// Returns 1 when DATA has an even number of set bits and 0 when the count is odd. DATA = 0
        /// gives 1; DATA = 1 gives 0.
        /// </summary>
        int OTParita(int DATA)
        {
            // Starting at 1 rather than 0 is what makes an even count return 1.
            int pp = 1;
            // Exactly 32 passes test each original bit once, at position 0. Bits shifted in from
            // the top arrive only after the loop ends, so a negative DATA is still counted
            // correctly.
            for (int i = 0; i < 32; i++)
            {
                if ((DATA & 0x1) == 1) pp = 1 - pp;
                DATA >>= 1;
            }
            return pp;
        }
        // ================ OT ============================================================= OT =========

        private void buttonOT_HG_MSG_Click(object sender, EventArgs e)
        {
            // Only mask is initialised; it only fills the last array slot, which the CalcCRC
            // result then overwrites.
            byte pp, mask = 0;
            // The combo box index goes into the upper nibble, matching the 0x70 field that
            // SpecOTViewMAS decodes.
            byte MY_MSG = (byte)comboBoxOT_HG_MA_MSG.SelectedIndex;
            MY_MSG <<= 4;
            // Each cast throws OverflowException if the control's Value is above 255 or below 0,
            // so the controls' ranges must stay within a byte.
            byte ID = (byte)numericUpDownOT_HG_MA_ID.Value;
            byte HB = (byte)(numericUpDownOT_HG_MA_HB.Value);
            byte LB = (byte)(numericUpDownOT_HG_MA_LB.Value); 
            // Twelve bytes: the leading 11 is the check byte's index. The 5 after 123, 245 matches
            // the five value bytes that follow (1, type, ID, HB, LB), and the 0 and 118 precede
            // the check slot.
            ext_data1 = new byte[12] { 11, 123, 245, 5, 1, MY_MSG, ID, HB, LB, 0, 118, mask };
            // CalcCRC covers indexes 0..10, and its result goes into index 11; the length argument
            // must track the array size if fields are added.
            pp = CalcCRC(ext_data1, 11); ext_data1[11] = pp;
            // The flag is raised only after the check byte is written, so anything acting on it
            // finds a finished frame.
            ext_cmd1 = true;
            // Sets OT_PRENOS to 1; checkBoxOT_KO_MSG_CheckedChanged is the only code here that
            // sets it back to 0.
            OT_PRENOS = 1;
        }
        /// <summary>
        /// Sends two frames from one click. ext_data1 carries five numeric settings plus a flag
        /// byte, and ext_data2 carries four more numeric settings; each gets its own CalcCRC byte
        /// and its own ready flag.
        /// </summary>
        private void buttonOT_PRESTAV_Click(object sender, EventArgs e)
        {
            byte pp, mask = 0;
            byte MY_MSG = 0;
            // Each check box owns one distinct bit, so the additions act as a bitwise OR: STATUS
            // and TUV checked give 0x11, all eight give 0xFF.
            if (checkBoxOT_HG_STATUS.Checked) MY_MSG += 0x1;
            if (checkBoxOT_HG_EKV.Checked) MY_MSG += 0x2;
            if (checkBoxOT_HG_AKT_IZB.Checked) MY_MSG += 0x4;
            if (checkBoxOT_HG_NAST_IZB.Checked) MY_MSG += 0x8;
            if (checkBoxOT_HG_TUV.Checked) MY_MSG += 0x10;
            if (checkBoxOT_HG_MOD.Checked) MY_MSG += 0x20;
            if (checkBoxOT_HG_MAX_UK.Checked) MY_MSG += 0x40;
            if (checkBoxOT_HG_UK.Checked) MY_MSG += 0x80;

            // The 6 after 123, 237 matches the six value bytes that follow. EKV is split high byte
            // first through decimal arithmetic: 1000/256 = 3.90625, truncated to 3, and 1000 % 256
            // = 232, so 3*256+232 = 1000. An EKV at or above 65536 makes the high-byte cast throw
            // OverflowException.
            ext_data1 = new byte[13] { 12, 123, 237, 6,
                    (byte)numericUpDownOT_HG_TUV.Value, (byte)numericUpDownOT_HG_MAX_UK.Value, (byte)numericUpDownOT_HG_RST_PLN.Value,
                    (byte)(numericUpDownOT_HG_EKV.Value / 256), (byte)(numericUpDownOT_HG_EKV.Value % 256), MY_MSG, 0, 118, mask };
            // The array has 13 bytes, so the sum runs over indexes 0..11 and lands at index 12, as
            // the leading 12 says.
            pp = CalcCRC(ext_data1, 12); ext_data1[12] = pp;
            ext_cmd1 = true;

            // The 4 after 123, 232 matches the four value bytes; the leading 10 again indexes the
            // check byte.
            ext_data2 = new byte[11] { 10, 123, 232, 4,
                    (byte)numericUpDownOT_HG_STATUS.Value, (byte)numericUpDownOT_HG_UK.Value, (byte)numericUpDownOT_HG_MOD.Value,
                    (byte)numericUpDownOT_HG_NAST_IZB.Value, 0, 118, mask };
            pp = CalcCRC(ext_data2, 10); ext_data2[10] = pp;
            ext_cmd2 = true;

            // The flag is set once, after both frames and both ready flags are in place.
            OT_PRENOS = 1;
        }

        /// <summary>
        /// All four preview handlers pass the same control values. The ID and message-type handlers
        /// need the refresh too, because both feed the parity shown by SpecOTViewMA.
        /// </summary>
        private void numericUpDownOT_HG_MA_HB_ValueChanged(object sender, EventArgs e)
        {
            SpecOTViewMA((byte)numericUpDownOT_HG_MA_HB.Value, (byte)numericUpDownOT_HG_MA_LB.Value);
        }

        private void numericUpDownOT_HG_MA_LB_ValueChanged(object sender, EventArgs e)
        {
            SpecOTViewMA((byte)numericUpDownOT_HG_MA_HB.Value, (byte)numericUpDownOT_HG_MA_LB.Value);
        }

        /// <summary>
        /// The ID does not appear among the arguments; SpecOTViewMA reads it from the control
        /// itself.
        /// </summary>
        private void numericUpDownOT_HG_MA_ID_ValueChanged(object sender, EventArgs e)
        {
            SpecOTViewMA((byte)numericUpDownOT_HG_MA_HB.Value, (byte)numericUpDownOT_HG_MA_LB.Value);
        }

        private void comboBoxOT_HG_MA_MSG_SelectedIndexChanged(object sender, EventArgs e)
        {
            SpecOTViewMA((byte)numericUpDownOT_HG_MA_HB.Value, (byte)numericUpDownOT_HG_MA_LB.Value);
        }

        /// <summary>
        /// Only unchecking has an effect here: it sets OT_PRENOS to 0, and checking the box leaves
        /// it unchanged.
        /// </summary>
        private void checkBoxOT_KO_MSG_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOT_KO_MSG.Checked == false) OT_PRENOS = 0;
        }

        // ========================================================================================
        // =============================== CAS ====================================================
        void SetTime() // ------ SET TIME ---------0
        {
            // Sends the PC clock as a 12-byte frame that has no 123 marker and no length byte for
            // its values; the leading 11 again indexes the CalcCRC byte.
            byte hod, min, sec, den, mes, rok_hi, rok_lo, day_o_w;
            byte pp, mask = 0;
            // DateTime.Now is read once, so every field comes from the same instant.
            DateTime teraz = DateTime.Now;
            day_o_w = (byte)teraz.DayOfWeek;
            den = (byte)teraz.Day;
            mes = (byte)teraz.Month;
            // The year is sent big-endian across two bytes; year = rok_hi*256 + rok_lo.
            rok_hi = (byte)(teraz.Year / 256);
            rok_lo = (byte)(teraz.Year % 256);
            hod = (byte)teraz.Hour;
            min = (byte)teraz.Minute;
            sec = (byte)teraz.Second;
            // DayOfWeek numbers Sunday as 0; this moves Monday to 0 and Sunday to 6 (Sunday 0
            // becomes 6, Wednesday 3 becomes 2).
            if (day_o_w > 0) day_o_w--; else day_o_w = 6;
            // The field order is hour, minute, second, day, month, year high, year low, weekday,
            // then 0 and 108 before the check slot.
            ext_data1 = new byte[12] { 11,  hod, min, sec, den, mes, rok_hi, rok_lo, day_o_w, 0, 108, mask };
            pp = CalcCRC(ext_data1, 11); ext_data1[11] = pp;
            ext_cmd1 = true;
        }
        private void buttonSET_TIME_Click(object sender, EventArgs e)
        {
            SetTime();
        }

        // ========  ON - OFF ==============================
        private void buttonALL_OFF_Click(object sender, EventArgs e)
        {
            // A fixed frame: the check byte 115 equals 3+0+112, so it must be recomputed if any
            // other byte changes.
            ext_data1 = new byte[4] { 3, 0, 112, 115 };
            ext_cmd1 = true;
        }

        // ============= START - STOP =======================
        void START_STOP()
        {
            // The button's own Text is the run state. Renaming "PAUZA" in the designer or
            // elsewhere would send the second frame on every click.
            if (buttonSTART_STOP.Text == "PAUZA")
            {
                // Byte 1 is 0 here and 1 in the other branch; the last byte is the sum of the rest
                // (4+0+0+110 = 114, and 115 in the other branch).
                ext_data1 = new byte[5] { 4, 0, 0, 110, 114 };
                ext_cmd1 = true;

                // Text and colour are updated at once, without waiting for any device reply.
                buttonSTART_STOP.Text = "BEH";
                buttonSTART_STOP.BackColor = Color.FromArgb(192, 255, 192);
            }
            else
            {
                ext_data1 = new byte[5] { 4, 1, 0, 110, 115 };
                ext_cmd1 = true;
                buttonSTART_STOP.Text = "PAUZA";
                // Only this branch rewrites labelVIEW, using the VERZ value.
                labelVIEW.Text = "House Guard VIEW V" + VERZ;
                buttonSTART_STOP.BackColor = Color.FromArgb(255, 192, 192);
            }
        }

        private void buttonSTART_STOP_Click(object sender, EventArgs e)
        {
            START_STOP();
        }

        // ==========================================================
        // ==========================================================
        // ==========================================================

        private void labelV1_DoubleClick(object sender, EventArgs e)
        {
            // Double-click control of outputs works only when servis equals 1; otherwise the click
            // sends nothing.
            if (servis == 1)
            {
                // The label text decides the command: exactly "Výstup V1 : OFF" sends value 1, and
                // any other text sends 0, so an unexpected or stale label also yields 0.
                if (labelV1.Text != "Výstup V1 : OFF")
                {
                    // Output frames read {5, output index, value, 0, 111, check}, and the check
                    // byte equals index + value + 116: 1+0+116 = 117 here, and 118 in the OFF
                    // branch.
                    ext_data1 = new byte[6]   { 5, 1, 0, 0, 111, 117 };
                    // Assigning a new array replaces any frame still held in ext_data1 from an
                    // earlier click.
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6] { 5, 1, 1, 0, 111, 118 };
                    ext_cmd1 = true;
                }
            }
        }
        private void labelV2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelV2.Text != "Výstup V2 : OFF") {
                    // V2 uses index 2, so its check bytes are 118 and 119; V1..V4 map to indexes
                    // 1..4.
                    ext_data1 = new byte[6] { 5, 2, 0, 0, 111, 118 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6] { 5, 2, 1, 0, 111, 119 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelV3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelV3.Text != "Výstup V3 : OFF")
                {
                    // V3: 3+0+116 = 119 and 3+1+116 = 120.
                    ext_data1 = new byte[6] { 5, 3, 0, 0, 111, 119 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 3, 1, 0, 111, 120 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelV4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelV4.Text != "Výstup V4 : OFF")
                {
                    // V4 closes the V group at index 4 with check bytes 120 and 121.
                    ext_data1 = new byte[6]  { 5, 4, 0, 0, 111, 120 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 4, 1, 0, 111, 121 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// SPEC1 uses index 69. When the label shows its zero text it sends the value 50 instead of
        /// 1, so the check byte is 69+50+116 = 235; otherwise it sends 0 with 185.
        /// </summary>
        private void labelSPEC1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                // The compared text includes "0,0", so the label must be formatted with a comma
                // decimal separator for this branch to match.
                if (labelSPEC1.Text != "ŠPEC1 : 0 % ( 0,0 V )")
                {
                    ext_data1 = new byte[6]  { 5, 69, 0, 0, 111, 185 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 69, 50, 0, 111, 235 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelSPEC2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelSPEC2.Text != "ŠPEC2 : 0 % ( 0,0 V )")
                {
                    // SPEC2 takes index 70 with check bytes 186 and 236 (70+50+116).
                    ext_data1 = new byte[6]  { 5, 70, 0, 0, 111, 186 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 70, 50, 0, 111, 236 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The A group takes indexes 5..12 (A1 = 5 through A8 = 12); A1 gives 5+0+116 = 121 and
        /// 122.
        /// </summary>
        private void labelA1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA1.Text != "A1 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 5, 0, 0, 111, 121 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 5, 1, 0, 111, 122 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelA2_DoubleClick(object sender, EventArgs e)
        {

            if (servis == 1)
            {
                if (labelA2.Text != "A2 : OFF")
                {
                    // A2 at index 6: 122 and 123.
                    ext_data1 = new byte[6]  { 5, 6, 0, 0, 111, 122 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 6, 1, 0, 111, 123 };
                    ext_cmd1 = true;
                }
            }

        }

        private void labelA3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA3.Text != "A3 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 7, 0, 0, 111, 123 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 7, 1, 0, 111, 124 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelA4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA4.Text != "A4 : OFF")
                {
                    // A4 at index 8: 124 and 125.
                    ext_data1 = new byte[6]  { 5, 8, 0, 0, 111, 124 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 8, 1, 0, 111, 125 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelA5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA5.Text != "A5 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 9, 0, 0, 111, 125 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 9, 1, 0, 111, 126 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelA6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA6.Text != "A6 : OFF")
                {
                    // A6 at index 10: 126 and 127.
                    ext_data1 = new byte[6]  { 5, 10, 0, 0, 111, 126 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 10, 1, 0, 111, 127 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelA7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA7.Text != "A7 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 11, 0, 0, 111, 127 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 11, 1, 0, 111, 128 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelA8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelA8.Text != "A8 : OFF")
                {
                    // A8 at index 12: 128 and 129; B1 continues at 13.
                    ext_data1 = new byte[6]  { 5, 12, 0, 0, 111, 128 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 12, 1, 0, 111, 129 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The B group takes indexes 13..20, so B1 sends check bytes 129 and 130, the same numbers
        /// as A8's off/on pair shifted by one.
        /// </summary>
        private void labelB1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB1.Text != "B1 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 13, 0, 0, 111, 129 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 13, 1, 0, 111, 130 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelB2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB2.Text != "B2 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 14, 0, 0, 111, 130 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 14, 1, 0, 111, 131 };
                    ext_cmd1 = true;

                }
            }
        }

        private void labelB3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB3.Text != "B3 : OFF")
                {
                    // B3 at index 15: 131 and 132.
                    ext_data1 = new byte[6]  { 5, 15, 0, 0, 111, 131 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 15, 1, 0, 111, 132 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelB4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB4.Text != "B4 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 16, 0, 0, 111, 132 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 16, 1, 0, 111, 133 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelB5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB5.Text != "B5 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 17, 0, 0, 111, 133 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 17, 1, 0, 111, 134 };
                    ext_cmd1 = true;

                }
            }
        }

        private void labelB6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB6.Text != "B6 : OFF")
                {
                    // B6 at index 18: 134 and 135.
                    ext_data1 = new byte[6]  { 5, 18, 0, 0, 111, 134 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 18, 1, 0, 111, 135 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelB7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB7.Text != "B7 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 19, 0, 0, 111, 135 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 19, 1, 0, 111, 136 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelB8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelB8.Text != "B8 : OFF")
                {
                    // B8 at index 20 closes the group with 136 and 137.
                    ext_data1 = new byte[6]  { 5, 20, 0, 0, 111, 136 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 20, 1, 0, 111, 137 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The C group takes indexes 21..28; C1 gives 21+116 = 137 and 138.
        /// </summary>
        private void labelC1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC1.Text != "C1 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 21, 0, 0, 111, 137 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 21, 1, 0, 111, 138 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelC2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC2.Text != "C2 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 22, 0, 0, 111, 138 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 22, 1, 0, 111, 139 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelC3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC3.Text != "C3 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 23, 0, 0, 111, 139 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 23, 1, 0, 111, 140 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelC4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC4.Text != "C4 : OFF")
                {
                    // C4 at index 24: 140 and 141.
                    ext_data1 = new byte[6]  { 5, 24, 0, 0, 111, 140 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 24, 1, 0, 111, 141 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelC5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC5.Text != "C5 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 25, 0, 0, 111, 141 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 25, 1, 0, 111, 142 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelC6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC6.Text != "C6 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 26, 0, 0, 111, 142 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 26, 1, 0, 111, 143 };
                    ext_cmd1 = true;

                }
            }
        }

        private void labelC7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC7.Text != "C7 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 27, 0, 0, 111, 143 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 27, 1, 0, 111, 144 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelC8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelC8.Text != "C8 : OFF")
                {
                    // C8 at index 28: 144 and 145.
                    ext_data1 = new byte[6]  { 5, 28, 0, 0, 111, 144 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 28, 1, 0, 111, 145 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The D group takes indexes 29..36; D1 gives 145 and 146.
        /// </summary>
        private void labelD1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD1.Text != "D1 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 29, 0, 0, 111, 145 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 29, 1, 0, 111, 146 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelD2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD2.Text != "D2 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 30, 0, 0, 111, 146 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 30, 1, 0, 111, 147 };
                    ext_cmd1 = true;

                }
            }
        }

        private void labelD3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD3.Text != "D3 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 31, 0, 0, 111, 147 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 31, 1, 0, 111, 148 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelD4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD4.Text != "D4 : OFF")
                {
                    // D4 at index 32: 148 and 149.
                    ext_data1 = new byte[6]  { 5, 32, 0, 0, 111, 148 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 32, 1, 0, 111, 149 };
                    ext_cmd1 = true;

                }
            }
        }

        private void labelD5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD5.Text != "D5 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 33, 0, 0, 111, 149 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 33, 1, 0, 111, 150 };
                    ext_cmd1 = true;

                }
            }
        }

        private void labelD6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD6.Text != "D6 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 34, 0, 0, 111, 150 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 34, 1, 0, 111, 151 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelD7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD7.Text != "D7 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 35, 0, 0, 111, 151 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 35, 1, 0, 111, 152 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelD8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelD8.Text != "D8 : OFF")
                {
                    // D8 at index 36: 152 and 153.
                    ext_data1 = new byte[6]  { 5, 36, 0, 0, 111, 152 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 36, 1, 0, 111, 153 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The E group takes indexes 37..44; E1 gives 153 and 154.
        /// </summary>
        private void labelE1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE1.Text != "E1 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 37, 0, 0, 111, 153 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 37, 1, 0, 111, 154 };
                    ext_cmd1 = true;
                }
            }
        }
        private void labelE2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE2.Text != "E2 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 38, 0, 0, 111, 154 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]   { 5, 38, 1, 0, 111, 155 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelE3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE3.Text != "E3 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 39, 0, 0, 111, 155 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 39, 1, 0, 111, 156 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelE4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE4.Text != "E4 : OFF")
                {
                    // E4 at index 40: 156 and 157.
                    ext_data1 = new byte[6]  { 5, 40, 0, 0, 111, 156 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 40, 1, 0, 111, 157 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelE5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE5.Text != "E5 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 41, 0, 0, 111, 157 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 41, 1, 0, 111, 158 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelE6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE6.Text != "E6 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 42, 0, 0, 111, 158 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 42, 1, 0, 111, 159 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelE7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE7.Text != "E7 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 43, 0, 0, 111, 159 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 43, 1, 0, 111, 160 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelE8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelE8.Text != "E8 : OFF")
                {
                    // E8 at index 44: 160 and 161.
                    ext_data1 = new byte[6]  { 5, 44, 0, 0, 111, 160 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]   { 5, 44, 1, 0, 111, 161 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The F group takes indexes 45..52; F1 gives 161 and 162.
        /// </summary>
        private void labelF1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF1.Text != "F1 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 45, 0, 0, 111, 161 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 45, 1, 0, 111, 162 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF2.Text != "F2 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 46, 0, 0, 111, 162 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 46, 1, 0, 111, 163 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF3.Text != "F3 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 47, 0, 0, 111, 163 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 47, 1, 0, 111, 164 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF4.Text != "F4 : OFF")
                {
                    // F4 at index 48: 164 and 165.
                    ext_data1 = new byte[6]  { 5, 48, 0, 0, 111, 164 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 48, 1, 0, 111, 165 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF5.Text != "F5 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 49, 0, 0, 111, 165 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 49, 1, 0, 111, 166 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF6.Text != "F6 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 50, 0, 0, 111, 166 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 50, 1, 0, 111, 167 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF7.Text != "F7 : OFF")
                {
                    ext_data1 = new byte[6]  { 5, 51, 0, 0, 111, 167 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 51, 1, 0, 111, 168 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelF8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelF8.Text != "F8 : OFF")
                {
                    // F8 at index 52: 168 and 169.
                    ext_data1 = new byte[6]  { 5, 52, 0, 0, 111, 168 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 52, 1, 0, 111, 169 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The G group uses indexes 53 and 54 only. Indexes 55..68 are not sent by any handler
        /// here, and the SPEC labels use 69 and 70.
        /// </summary>
        private void labelG1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelG1.Text != "G1 : OFF")
                {
                    // G1: 53+0+116 = 169 and 170 in the OFF branch.
                    ext_data1 = new byte[6]  { 5, 53, 0, 0, 111, 169 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 53, 1, 0, 111, 170 };
                    ext_cmd1 = true;
                }
            }
        }

        private void labelG2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1)
            {
                if (labelG2.Text != "G2 : OFF")
                {
                    // G2 at index 54: 170 and 171. A new output would follow the same rule: index
                    // + value + 116.
                    ext_data1 = new byte[6]  { 5, 54, 0, 0, 111, 170 };
                    ext_cmd1 = true;

                }
                else
                {
                    ext_data1 = new byte[6]  { 5, 54, 1, 0, 111, 171 };
                    ext_cmd1 = true;
                }
            }
        }
    }
}
