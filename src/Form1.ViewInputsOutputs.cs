/*
 * Turns raw values into label text for the form. ViewIN formats one input channel's reading
 * according to the type stored for that channel, and appends a matching field to RecordLineIN.
 * ViewOUT shows 64 on/off states taken from eight bytes of VS, and when HG_ver allows it, AH_farby
 * greys some of those labels. SpecOTViewSLA splits a received message byte, ID and two data bytes
 * across several labels, then builds a 32-bit word from them and passes it to OTParita. The
 * remaining helpers pad numbers to a fixed width or render fixed-width binary strings for these
 * displays.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace HouseGuard_VIEW
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// ViewIN builds one label line for input channel CV and appends one comma-led field to
        /// RecordLineIN. VST_CR[CV] selects the valid range and the unit. Inside each typed block
        /// the three tests cannot overlap, so exactly one of three things is added: the value, "
        /// Skrat" with ",S" below the range, or " --X--" with ",X" above it. TYP is not read here.
        /// Each call appends one field, so the order of calls sets the column order of the record
        /// line.
        /// </summary>
        private void ViewIN(int CV, int TYP, int NAZ, short UDAJ)
        {
            // The prefix is the one-based channel number padded by ITS, then a dot, then
            // nazvy[NAZ], so CV = 0 gives "01." followed by the name. NAZ must be a valid index
            // into nazvy.
            string s = "";
            s += ITS(CV + 1) + "." + nazvy[NAZ];

            // Type 0 accepts -60 to 190. A value of 25 shows as " 25 °C" and records ",25", while
            // -61 falls below the range and 191 falls above it. ITS_A pads the number so readings
            // line up.
            if (VST_CR[CV] == 0)
            {
                if ((UDAJ > -61) && (UDAJ < 191))
                {
                    s += " " + ITS_A(UDAJ) + " °C";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < -60)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 190)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Type 1 uses a wider range, -99 to 849. A value of -100 is treated as below the range
            // and 850 as above it.
            if (VST_CR[CV] == 1)
            {
                if ((UDAJ > -100) && (UDAJ < 850))
                {
                    s += " " + ITS_A(UDAJ) + " °C";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < -99)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 849)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Type 2 accepts 0 to 99 and shows the value in Lux. Any negative value is below the
            // range, and 100 or more is above it.
            if (VST_CR[CV] == 2)
            {
                if ((UDAJ > -1) && (UDAJ < 100))
                {
                    s += " " + ITS_A(UDAJ) + " Lux";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < 0)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 99)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Type 3 treats UDAJ as tenths. A value of 123 shows " 12,3 bar" on screen but records
            // "12.3", because a comma would split the field in the comma-separated record. The
            // range is 0 to 200, so the highest shown value is 20,0.
            if (VST_CR[CV] == 3)
            {
                if ((UDAJ > -1) && (UDAJ < 201))
                {
                    s += " " + UDAJ / 10 + "," + UDAJ % 10 + " bar";
                    RecordLineIN += "," + UDAJ / 10 + "." + UDAJ % 10;
                }
                if (UDAJ < 0)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 200)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }

            // Type 4 has the same lower limit as type 0, but its top is 154, so 155 already shows
            // "--X--".
            if (VST_CR[CV] == 4)
            {
                if ((UDAJ > -61) && (UDAJ < 155))
                {
                    s += " " + ITS_A(UDAJ) + " °C";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < -60)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 154)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Type 5 shows no number, only two states split at 820. A value of 819 gives "
            // Napätie" and records 1, while 820 or more gives " 0 Volt" and records 0. This type
            // has no out-of-range marker.
            if (VST_CR[CV] == 5)
            {
                if (UDAJ < 820)
                {
                    s += " Napätie";
                    RecordLineIN += ",1";
                }
                else
                {
                    s += " 0 Volt";
                    RecordLineIN += ",0";
                }
            }
            // Type 6 splits at 512. Values below it give " ZOPNUTÝ" with 1, and 512 or more gives
            // " Rozopnutý" with 0.
            if (VST_CR[CV] == 6)
            {
                if (UDAJ < 512)
                {
                    s += " ZOPNUTÝ";
                    RecordLineIN += ",1";
                }
                else
                {
                    s += " Rozopnutý";
                    RecordLineIN += ",0";
                }
            }
            // Type 7 accepts 0 to 100 percent, which includes 100, unlike type 2's top of 99.
            if (VST_CR[CV] == 7)
            {
                if ((UDAJ > -1) && (UDAJ < 101))
                {
                    s += " " + ITS_A(UDAJ) + " %";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < 0)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 100)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Type 8 uses tenths like type 3 but over 0 to 9999. For example, 2305 shows "230,5 V"
            // and records "230.5".
            if (VST_CR[CV] == 8)
            {
                if ((UDAJ > -1) && (UDAJ < 10000))
                {
                    s += " " + UDAJ / 10 + "," + UDAJ % 10 + " V";
                    RecordLineIN += "," + UDAJ / 10 + "." + UDAJ % 10;
                }
                if (UDAJ < 0)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 9999)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Type 9 uses the same scale and range as type 8, with the unit A.
            if (VST_CR[CV] == 9)
            {
                if ((UDAJ > -1) && (UDAJ < 10000))
                {
                    s += " " + UDAJ / 10 + "," + UDAJ % 10 + " A";
                    RecordLineIN += "," + UDAJ / 10 + "." + UDAJ % 10;
                }
                if (UDAJ < 0)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 9999)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            // Types 10, 11 and 12 repeat type 0's range and unit, but as separate copies, so
            // editing type 0's limits does not change them. Any type outside 0 to 12 leaves the
            // label with only the prefix and appends nothing to RecordLineIN, so the record line
            // ends up one field shorter.
            if (VST_CR[CV] == 10)
            {
                if ((UDAJ > -61) && (UDAJ < 191))
                {
                    s += " " + ITS_A(UDAJ) + " °C";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < -60)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 190)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            if (VST_CR[CV] == 11)
            {
                if ((UDAJ > -61) && (UDAJ < 191))
                {
                    s += " " + ITS_A(UDAJ) + " °C";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < -60)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 190)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }
            if (VST_CR[CV] == 12)
            {
                if ((UDAJ > -61) && (UDAJ < 191))
                {
                    s += " " + ITS_A(UDAJ) + " °C";
                    RecordLineIN += "," + UDAJ;
                }
                if (UDAJ < -60)
                {
                    s += " Skrat";
                    RecordLineIN += ",S";
                }
                if (UDAJ > 190)
                {
                    s += " --X--";
                    RecordLineIN += ",X";
                }
            }

            // Labels exist here for CV 0 to 31. Any other CV updates no label, even though the
            // record field above has already been appended.
            if (CV == 0) { labelVstup01.Text = s; }
            if (CV == 1) { labelVstup02.Text = s; }
            if (CV == 2) { labelVstup03.Text = s; }
            if (CV == 3) { labelVstup04.Text = s; }
            if (CV == 4) { labelVstup05.Text = s; }
            if (CV == 5) { labelVstup06.Text = s; }
            if (CV == 6) { labelVstup07.Text = s; }
            if (CV == 7) { labelVstup08.Text = s; }
            if (CV == 8) { labelVstup09.Text = s; }
            if (CV == 9) { labelVstup10.Text = s; }
            if (CV == 10) { labelVstup11.Text = s; }
            if (CV == 11) { labelVstup12.Text = s; }
            if (CV == 12) { labelVstup13.Text = s; }
            if (CV == 13) { labelVstup14.Text = s; }
            if (CV == 14) { labelVstup15.Text = s; }
            if (CV == 15) { labelVstup16.Text = s; }
            if (CV == 16) { labelVstup17.Text = s; }
            if (CV == 17) { labelVstup18.Text = s; }
            if (CV == 18) { labelVstup19.Text = s; }
            if (CV == 19) { labelVstup20.Text = s; }
            if (CV == 20) { labelVstup21.Text = s; }
            if (CV == 21) { labelVstup22.Text = s; }
            if (CV == 22) { labelVstup23.Text = s; }
            if (CV == 23) { labelVstup24.Text = s; }
            if (CV == 24) { labelVstup25.Text = s; }
            if (CV == 25) { labelVstup26.Text = s; }
            if (CV == 26) { labelVstup27.Text = s; }
            if (CV == 27) { labelVstup28.Text = s; }
            if (CV == 28) { labelVstup29.Text = s; }
            if (CV == 29) { labelVstup30.Text = s; }
            if (CV == 30) { labelVstup31.Text = s; }
            if (CV == 31) { labelVstup32.Text = s; }
        }
        /// <summary>
        /// ViewOUT maps each of the bytes VS[0] to VS[7] onto a row of labels, A through H. Bit 128
        /// goes to position 1 and bit 1 goes to position 8, so VS[0] = 0x81 shows A1 and A8 as ON
        /// and A2 to A7 as OFF. Every one of the 64 label texts is rewritten on each call.
        /// </summary>
        private void ViewOUT()
        {
            if ((VS[0] & 128) > 0) { labelA1.Text = "A1 : ON"; } else { labelA1.Text = "A1 : OFF"; }
            if ((VS[0] & 64) > 0) { labelA2.Text = "A2 : ON"; } else { labelA2.Text = "A2 : OFF"; }
            if ((VS[0] & 32) > 0) { labelA3.Text = "A3 : ON"; } else { labelA3.Text = "A3 : OFF"; }
            if ((VS[0] & 16) > 0) { labelA4.Text = "A4 : ON"; } else { labelA4.Text = "A4 : OFF"; }
            if ((VS[0] & 8) > 0) { labelA5.Text = "A5 : ON"; } else { labelA5.Text = "A5 : OFF"; }
            if ((VS[0] & 4) > 0) { labelA6.Text = "A6 : ON"; } else { labelA6.Text = "A6 : OFF"; }
            if ((VS[0] & 2) > 0) { labelA7.Text = "A7 : ON"; } else { labelA7.Text = "A7 : OFF"; }
            if ((VS[0] & 1) > 0) { labelA8.Text = "A8 : ON"; } else { labelA8.Text = "A8 : OFF"; }
            if ((VS[1] & 128) > 0) { labelB1.Text = "B1 : ON"; } else { labelB1.Text = "B1 : OFF"; }
            if ((VS[1] & 64) > 0) { labelB2.Text = "B2 : ON"; } else { labelB2.Text = "B2 : OFF"; }
            if ((VS[1] & 32) > 0) { labelB3.Text = "B3 : ON"; } else { labelB3.Text = "B3 : OFF"; }
            if ((VS[1] & 16) > 0) { labelB4.Text = "B4 : ON"; } else { labelB4.Text = "B4 : OFF"; }
            if ((VS[1] & 8) > 0) { labelB5.Text = "B5 : ON"; } else { labelB5.Text = "B5 : OFF"; }
            if ((VS[1] & 4) > 0) { labelB6.Text = "B6 : ON"; } else { labelB6.Text = "B6 : OFF"; }
            if ((VS[1] & 2) > 0) { labelB7.Text = "B7 : ON"; } else { labelB7.Text = "B7 : OFF"; }
            if ((VS[1] & 1) > 0) { labelB8.Text = "B8 : ON"; } else { labelB8.Text = "B8 : OFF"; }
            if ((VS[2] & 128) > 0) { labelC1.Text = "C1 : ON"; } else { labelC1.Text = "C1 : OFF"; }
            if ((VS[2] & 64) > 0) { labelC2.Text = "C2 : ON"; } else { labelC2.Text = "C2 : OFF"; }
            if ((VS[2] & 32) > 0) { labelC3.Text = "C3 : ON"; } else { labelC3.Text = "C3 : OFF"; }
            if ((VS[2] & 16) > 0) { labelC4.Text = "C4 : ON"; } else { labelC4.Text = "C4 : OFF"; }
            if ((VS[2] & 8) > 0) { labelC5.Text = "C5 : ON"; } else { labelC5.Text = "C5 : OFF"; }
            if ((VS[2] & 4) > 0) { labelC6.Text = "C6 : ON"; } else { labelC6.Text = "C6 : OFF"; }
            if ((VS[2] & 2) > 0) { labelC7.Text = "C7 : ON"; } else { labelC7.Text = "C7 : OFF"; }
            if ((VS[2] & 1) > 0) { labelC8.Text = "C8 : ON"; } else { labelC8.Text = "C8 : OFF"; }
            if ((VS[3] & 128) > 0) { labelD1.Text = "D1 : ON"; } else { labelD1.Text = "D1 : OFF"; }
            if ((VS[3] & 64) > 0) { labelD2.Text = "D2 : ON"; } else { labelD2.Text = "D2 : OFF"; }
            if ((VS[3] & 32) > 0) { labelD3.Text = "D3 : ON"; } else { labelD3.Text = "D3 : OFF"; }
            if ((VS[3] & 16) > 0) { labelD4.Text = "D4 : ON"; } else { labelD4.Text = "D4 : OFF"; }
            if ((VS[3] & 8) > 0) { labelD5.Text = "D5 : ON"; } else { labelD5.Text = "D5 : OFF"; }
            if ((VS[3] & 4) > 0) { labelD6.Text = "D6 : ON"; } else { labelD6.Text = "D6 : OFF"; }
            if ((VS[3] & 2) > 0) { labelD7.Text = "D7 : ON"; } else { labelD7.Text = "D7 : OFF"; }
            if ((VS[3] & 1) > 0) { labelD8.Text = "D8 : ON"; } else { labelD8.Text = "D8 : OFF"; }
            if ((VS[4] & 128) > 0) { labelE1.Text = "E1 : ON"; } else { labelE1.Text = "E1 : OFF"; }
            if ((VS[4] & 64) > 0) { labelE2.Text = "E2 : ON"; } else { labelE2.Text = "E2 : OFF"; }
            if ((VS[4] & 32) > 0) { labelE3.Text = "E3 : ON"; } else { labelE3.Text = "E3 : OFF"; }
            if ((VS[4] & 16) > 0) { labelE4.Text = "E4 : ON"; } else { labelE4.Text = "E4 : OFF"; }
            if ((VS[4] & 8) > 0) { labelE5.Text = "E5 : ON"; } else { labelE5.Text = "E5 : OFF"; }
            if ((VS[4] & 4) > 0) { labelE6.Text = "E6 : ON"; } else { labelE6.Text = "E6 : OFF"; }
            if ((VS[4] & 2) > 0) { labelE7.Text = "E7 : ON"; } else { labelE7.Text = "E7 : OFF"; }
            if ((VS[4] & 1) > 0) { labelE8.Text = "E8 : ON"; } else { labelE8.Text = "E8 : OFF"; }
            if ((VS[5] & 128) > 0) { labelF1.Text = "F1 : ON"; } else { labelF1.Text = "F1 : OFF"; }
            if ((VS[5] & 64) > 0) { labelF2.Text = "F2 : ON"; } else { labelF2.Text = "F2 : OFF"; }
            if ((VS[5] & 32) > 0) { labelF3.Text = "F3 : ON"; } else { labelF3.Text = "F3 : OFF"; }
            if ((VS[5] & 16) > 0) { labelF4.Text = "F4 : ON"; } else { labelF4.Text = "F4 : OFF"; }
            if ((VS[5] & 8) > 0) { labelF5.Text = "F5 : ON"; } else { labelF5.Text = "F5 : OFF"; }
            if ((VS[5] & 4) > 0) { labelF6.Text = "F6 : ON"; } else { labelF6.Text = "F6 : OFF"; }
            if ((VS[5] & 2) > 0) { labelF7.Text = "F7 : ON"; } else { labelF7.Text = "F7 : OFF"; }
            if ((VS[5] & 1) > 0) { labelF8.Text = "F8 : ON"; } else { labelF8.Text = "F8 : OFF"; }
            if ((VS[6] & 128) > 0) { labelG1.Text = "G1 : ON"; } else { labelG1.Text = "G1 : OFF"; }
            if ((VS[6] & 64) > 0) { labelG2.Text = "G2 : ON"; } else { labelG2.Text = "G2 : OFF"; }
            if ((VS[6] & 32) > 0) { labelG3.Text = "G3 : ON"; } else { labelG3.Text = "G3 : OFF"; }
            if ((VS[6] & 16) > 0) { labelG4.Text = "G4 : ON"; } else { labelG4.Text = "G4 : OFF"; }
            if ((VS[6] & 8) > 0) { labelG5.Text = "G5 : ON"; } else { labelG5.Text = "G5 : OFF"; }
            if ((VS[6] & 4) > 0) { labelG6.Text = "G6 : ON"; } else { labelG6.Text = "G6 : OFF"; }
            if ((VS[6] & 2) > 0) { labelG7.Text = "G7 : ON"; } else { labelG7.Text = "G7 : OFF"; }
            if ((VS[6] & 1) > 0) { labelG8.Text = "G8 : ON"; } else { labelG8.Text = "G8 : OFF"; }
            if ((VS[7] & 128) > 0) { labelH1.Text = "H1 : ON"; } else { labelH1.Text = "H1 : OFF"; }
            if ((VS[7] & 64) > 0) { labelH2.Text = "H2 : ON"; } else { labelH2.Text = "H2 : OFF"; }
            if ((VS[7] & 32) > 0) { labelH3.Text = "H3 : ON"; } else { labelH3.Text = "H3 : OFF"; }
            if ((VS[7] & 16) > 0) { labelH4.Text = "H4 : ON"; } else { labelH4.Text = "H4 : OFF"; }
            if ((VS[7] & 8) > 0) { labelH5.Text = "H5 : ON"; } else { labelH5.Text = "H5 : OFF"; }
            if ((VS[7] & 4) > 0) { labelH6.Text = "H6 : ON"; } else { labelH6.Text = "H6 : OFF"; }
            if ((VS[7] & 2) > 0) { labelH7.Text = "H7 : ON"; } else { labelH7.Text = "H7 : OFF"; }
            if ((VS[7] & 1) > 0) { labelH8.Text = "H8 : ON"; } else { labelH8.Text = "H8 : OFF"; }

            // The colour step runs only when HG_ver is greater than 10. At 10 or less, VSP is not
            // read and label colours stay as they were.
            if (HG_ver > 10) { AH_farby(); }
        }
        /// <summary>
        /// AH_farby uses the same row and bit-position mapping as ViewOUT but reads VSP, and sets a
        /// label's text colour to Gainsboro when its bit is clear. Labels whose bit is set are not
        /// touched, so this method never gives a greyed label another colour.
        /// </summary>
        private void AH_farby()
        {
            if ((VSP[0] & 128) == 0) { labelA1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 64) == 0) { labelA2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 32) == 0) { labelA3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 16) == 0) { labelA4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 8) == 0) { labelA5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 4) == 0) { labelA6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 2) == 0) { labelA7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[0] & 1) == 0) { labelA8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 128) == 0) { labelB1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 64) == 0) { labelB2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 32) == 0) { labelB3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 16) == 0) { labelB4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 8) == 0) { labelB5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 4) == 0) { labelB6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 2) == 0) { labelB7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[1] & 1) == 0) { labelB8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 128) == 0) { labelC1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 64) == 0) { labelC2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 32) == 0) { labelC3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 16) == 0) { labelC4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 8) == 0) { labelC5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 4) == 0) { labelC6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 2) == 0) { labelC7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[2] & 1) == 0) { labelC8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 128) == 0) { labelD1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 64) == 0) { labelD2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 32) == 0) { labelD3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 16) == 0) { labelD4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 8) == 0) { labelD5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 4) == 0) { labelD6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 2) == 0) { labelD7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[3] & 1) == 0) { labelD8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 128) == 0) { labelE1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 64) == 0) { labelE2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 32) == 0) { labelE3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 16) == 0) { labelE4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 8) == 0) { labelE5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 4) == 0) { labelE6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 2) == 0) { labelE7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[4] & 1) == 0) { labelE8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 128) == 0) { labelF1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 64) == 0) { labelF2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 32) == 0) { labelF3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 16) == 0) { labelF4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 8) == 0) { labelF5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 4) == 0) { labelF6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 2) == 0) { labelF7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[5] & 1) == 0) { labelF8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 128) == 0) { labelG1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 64) == 0) { labelG2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 32) == 0) { labelG3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 16) == 0) { labelG4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 8) == 0) { labelG5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 4) == 0) { labelG6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 2) == 0) { labelG7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[6] & 1) == 0) { labelG8.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 128) == 0) { labelH1.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 64) == 0) { labelH2.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 32) == 0) { labelH3.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 16) == 0) { labelH4.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 8) == 0) { labelH5.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 4) == 0) { labelH6.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 2) == 0) { labelH7.ForeColor = Color.FromName("Gainsboro"); }
            if ((VSP[7] & 1) == 0) { labelH8.ForeColor = Color.FromName("Gainsboro"); }
        }
        /// <summary>
        /// OT_HOD returns the number as text, except that -128 comes back as the dash placeholder
        /// "-----". For example, 25 gives "25".
        /// </summary>
        private string OT_HOD(int number)
        {
            string s = "-----";
            if (number != -128) { s = number.ToString(); }
            return s;            
        }
        /// <summary>
        /// OT_HODu16 works like OT_HOD for unsigned values, with 32896 as the one value shown as
        /// "-----".
        /// </summary>
        private string OT_HODu16(uint number)
        {
            string s = "-----";
            if (number != 32896) { s = number.ToString(); }
            return s;
        }
        /// <summary>
        /// ITS_A right-aligns a number to three characters with leading spaces: 5 gives "  5", 42
        /// gives " 42" and -3 gives " -3". Values of 100 or more, and -10 or less, come back
        /// unpadded and so are wider.
        /// </summary>
        private string ITS_A(int number)
        {
            string s = number.ToString();
            if (number < 10 && number > -1) { s = "  " + s; }
            if (number < 100 && number > 9) { s = " " + s; }
            if (number < 0 && number > -10) { s = " " + s; }
            return s;
        }
        /// <summary>
        /// ITS zero-pads 0 to 9 to two digits, so 7 gives "07". Values of 10 or more and all
        /// negatives are returned unchanged.
        /// </summary>
        private string ITS(int number)
        {
            string s = number.ToString();
            if (number < 10 && number > -1) { s = "0" + s; }
            return s;
        }
        /// <summary>
        /// ITS_K pads non-negative values with zeros to three digits: 7 gives "007", 42 gives "042"
        /// and 123 stays "123". Negatives are rebuilt from the absolute value held in x, with
        /// spaces before the sign: -5 gives "  -5" and -42 gives " -42". Values of -100 and below
        /// keep their plain ToString form.
        /// </summary>
        private string ITS_K(int number)
        {
            string s = number.ToString();
            int x = 0;
            if(number < 0) { x = number * -1; }
            string ss = x.ToString();
            if (number > -1 && number < 10) { s = "00" + s; }
            if (number > 9 && number < 100) { s = "0" + s; }
            if (number > 99) { s = "" + s; }
            if (number < 0 && number > -10) { s = "  -" + ss; }
            if (number < -9 && number > -100) { s = " -" + ss; }
            if (number < -99 && number > -100) { s = "-" + ss; }
            return s;
        }
        /// <summary>
        /// IntToBINString returns an eight-digit binary string with leading zeros, so 5 gives
        /// "00000101" and 255 gives "11111111". A negative input returns an empty string.
        /// SpecOTViewSLA passes only byte values, which always fit in eight digits.
        /// </summary>
        private string IntToBINString(int cislo)
        {
            string nula = "";           
            if (cislo > -1)
            {
                nula = Convert.ToString(cislo, 2);
                string nic = "00000000";
                nula = nic.Substring(0, 8 - nula.Length) + nula;
            }
            return nula;
        }
        /// <summary>
        /// Int32ToBINString pads the binary form of a uint to 32 digits, so 1 gives 31 zeros
        /// followed by "1". Every uint fits in 32 digits, so the substring length is never
        /// negative.
        /// </summary>
        private string Int32ToBINString(uint cislo)
        {
            string nula = "";
            nula = Convert.ToString(cislo, 2);
            string nic = "00000000000000000000000000000000";
            nula = nic.Substring(0, 32 - nula.Length) + nula;
            return nula;
        }
        /// <summary>
        /// Int10ToBINString returns ten binary digits. Any value above 1023 is replaced by 0 first,
        /// so 1023 gives "1111111111" and 1024 gives "0000000000".
        /// </summary>
        private string Int10ToBINString(ushort cislo)
        {
            if(cislo > 1023) { cislo = 0; }
            string nula = "";
            nula = Convert.ToString(cislo, 2);
            string nic = "0000000000";
            nula = nic.Substring(0, 10 - nula.Length) + nula;
            return nula;
        }
        /// <summary>
        /// SpecOTViewSLA shows the received message type, the ID, and both data bytes in decimal
        /// and binary, along with three 16-bit readings. It then builds a 32-bit word from the
        /// message type chosen in comboBoxOT_HG_MA_MSG plus the received ID and data bytes, and
        /// shows what OTParita returns for that word.
        /// </summary>
        private void SpecOTViewSLA(byte MSG, byte ID, byte H, byte L)
        {
            string txt = "Typ správy:      ";
            MSG &= 0x70; // bity 1,2,3
            MSG >>= 4; // presun na zaciatok
            // After the mask and shift, MSG is between 0 and 7. Only 4 to 7 have a name here, so 0
            // to 3 leave the label showing only its prefix.
            if (MSG == 4) { txt += "read_ack"; }
            if (MSG == 5) { txt += "write_ack"; }
            if (MSG == 6) { txt += "data_invalid"; }
            if (MSG == 7) { txt += "unknown_dataid"; }
            labelOT_SL_MSG.Text = txt;
            labelOT_SL_ID.Text = "ID :                  " + ID;
            labelOT_SL_HB.Text = "High Byte :      " + H;
            labelOT_SL_LB.Text = "Low Byte  :      " + L;
            // The high byte is weighted by 256, so H = 1 and L = 128 give 384. The s16 form reads
            // the same bits as signed, so H = 255 and L = 128 give u16 65408 and s16 -128.
            ushort val16 = (ushort)(H * 256 + L);
            labelOT_SL_BIT.Text = "HB , LB bin : " + IntToBINString(H) + " , " + IntToBINString(L);
            txt = "u16 = " + val16 + " , s16 = " + (short)val16 + " , f8,8 = ";
            // The f8,8 form has an integer byte and a fraction in 256ths, so 384 / 256 gives 1.5.
            // When H is 128 or more, the magnitude is 65536 - val16, so 65408 gives 128 / 256 and
            // the label shows "-0.5". Convert.ToString of a float uses the current culture, so the
            // decimal separator may be a comma.
            if(H < 128) { txt += Convert.ToString((float)val16 / 256); }
            else { txt += "-" + Convert.ToString((float)(65536 - val16) / 256); }
            labelOT_SL_16B.Text = txt;
            // The selected combo index is moved into bits 4 and up of a byte, and three further
            // 8-bit shifts place it in the top byte. The result is index << 28 | ID << 16 | H << 8
            // | L, so index 4, ID 0, H 1 and L 128 give 0x40000180.
            byte MY_MSG = (byte)comboBoxOT_HG_MA_MSG.SelectedIndex;
            MY_MSG <<= 4;
            int DATA = MY_MSG;
            DATA <<= 8;
            DATA |= ID;
            DATA <<= 8;
            DATA |= H;
            DATA <<= 8;
            DATA |= L;
            labelOT_SL_PARITA.Text = "Parita :             " + OTParita(DATA);            
        }
    }
}
