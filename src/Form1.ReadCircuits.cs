/*
 * Decodes consecutive sections of a received status frame held in HGbuffer into texts on the
 * form's labels. Every method reads a fixed number of bytes starting at the shared cursor NB and
 * leaves NB just past them. The methods must therefore be called in the order the frame lays out
 * its sections; a section that is skipped or read twice shifts every later field. Two-byte values
 * are read high byte first, because C# evaluates the left NB++ operand before the right one. Only
 * the desired temperatures are also appended to RecordLineOUT; everything else goes only to
 * labels.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace HouseGuard_VIEW
{
    public partial class Form1 : Form
    {

    /***************************************************************
     *     VYPIS PARAMETRU CIDEL                                   *
     ***************************************************************/

        private void ReadEKV()
        {
            short I;

            // Each desired temperature is one byte in two's complement. Values above 127 are
            // lowered by 256, so 246 shows as -10 °C while 25 stays 25 °C.
            I = HGbuffer[NB++];
            if (I > 127)
                I -= 256;
            if (I < 200)
            {
                labelEKV1_PT.Text = "Požad. teplota : " + I + " °C";
                // Each shown setpoint adds one comma-prefixed field to RecordLineOUT, so five
                // setpoints add ",a,b,c,d,e" in circuit order.
                RecordLineOUT += "," + I;
            }

            I = HGbuffer[NB++];
            if (I > 127)
                I -= 256;
            if (I < 200)
            {
                labelEKV2_PT.Text = "Požad. teplota : " + I + " °C";
                RecordLineOUT += "," + I;
            }

            I = HGbuffer[NB++];
            if (I > 127)
                I -= 256;
            if (I < 200)
            {
                labelEKV3_PT.Text = "Požad. teplota : " + I + " °C";
                RecordLineOUT += "," + I;
            }


            I = HGbuffer[NB++];
            if (I > 127)
                I -= 256;
            if (I < 200)
            {
                labelEKV4_PT.Text = "Požad. teplota : " + I + " °C";
                RecordLineOUT += "," + I;
            }

            I = HGbuffer[NB++];
            if (I > 127)
                I -= 256;
            if (I < 200)
            {
                labelEKV5_PT.Text = "Požad. teplota : " + I + " °C";
                RecordLineOUT += "," + I;
            }

            // tady preskocim stavove byty EKV
            int MST=HGbuffer[NB++];
            int AZT=HGbuffer[NB++];


            // The ten words that follow run EKV1 ext, EKV1 mix, EKV2 ext and so on up to EKV5 mix.
            // The short cast turns words at or above 0x8000 negative: bytes 0xFF,0xF6 give 65526,
            // which casts to -10.
            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            // Three exclusive ranges are tested. Above 190 shows the ----X---- marker, below -60
            // shows Skrat, and -60 to 190 inclusive shows the number. The third test is written as
            // > -61 && < 191 to cover exactly those integers.
            if (I > 190)
                labelEKV1_EXT.Text = "1: Ext. teplota : ----X----";
            if (I < -60)
                labelEKV1_EXT.Text = "1: Ext. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV1_EXT.Text = "1: Ext. teplota : " + I + " °C";

            // Mixed-temperature labels carry no circuit-number prefix; the circuit is known only
            // from which label is written.
            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV1_ZM.Text = "Mix. teplota : ----X----";
            if (I < -60)
                labelEKV1_ZM.Text = "Mix. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV1_ZM.Text = "Mix. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV2_EXT.Text = "2: Ext. teplota : ----X----";
            if (I < -60)
                labelEKV2_EXT.Text = "2: Ext. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV2_EXT.Text = "2: Ext. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV2_ZM.Text = "Mix. teplota : ----X----";
            if (I < -60)
                labelEKV2_ZM.Text = "Mix. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV2_ZM.Text = "Mix. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV3_EXT.Text = "3: Ext. teplota : ----X----";
            if (I < -60)
                labelEKV3_EXT.Text = "3: Ext. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV3_EXT.Text = "3: Ext. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV3_ZM.Text = "Mix. teplota : ----X----";
            if (I < -60)
                labelEKV3_ZM.Text = "Mix. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV3_ZM.Text = "Mix. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV4_EXT.Text = "4: Ext. teplota : ----X----";
            if (I < -60)
                labelEKV4_EXT.Text = "4: Ext. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV4_EXT.Text = "4: Ext. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV4_ZM.Text = "Mix. teplota : ----X----";
            if (I < -60)
                labelEKV4_ZM.Text = "Mix. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV4_ZM.Text = "Mix. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV5_EXT.Text = "5: Ext. teplota : ----X----";
            if (I < -60)
                labelEKV5_EXT.Text = "5: Ext. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV5_EXT.Text = "5: Ext. teplota : " + I + " °C";

            I = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if (I > 190)
                labelEKV5_ZM.Text = "Mix. teplota : ----X----";
            if (I < -60)
                labelEKV5_ZM.Text = "Mix. teplota : Skrat";
            if (I > -61 && I < 191)
                labelEKV5_ZM.Text = "Mix. teplota : " + I + " °C"; 
        }


        /// <summary>
        /// Reads minimum and maximum records for four statistic channels but fills only two label
        /// columns. Depending on the current clock second, it shows channels 1 and 2 or channels 3
        /// and 4.
        /// </summary>
        private void ReadMAX_MIN()
        {
            string jednotka_sta1 = " °C";
            string jednotka_sta2 = " °C";
            string jednotka_sta3 = " °C";
            string jednotka_sta4 = " °C";

            // A channel whose VST_CR entry at its STAT_C index equals 7 gets a percent suffix
            // instead of °C. The value is decoded and range-checked the same way; only the unit
            // text changes.
            if (VST_CR[STAT_C1] == 7)
                jednotka_sta1 = " %";
            if (VST_CR[STAT_C2] == 7)
                jednotka_sta2 = " %";
            if (VST_CR[STAT_C3] == 7)
                jednotka_sta3 = " %";
            if (VST_CR[STAT_C4] == 7)
                jednotka_sta4 = " %";

            // Each channel's record is 12 bytes: the minimum as a big-endian word, its hour and
            // minute bytes, then the maximum word with its hour and minute. Channels follow in
            // order 1 to 4, so all 48 bytes are consumed even though only half are shown on a
            // given call.
            int MIN01_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MIN01_HOD = HGbuffer[NB++];
            int MIN01_MIN = HGbuffer[NB++];
            int MAX01_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MAX01_HOD = HGbuffer[NB++];
            int MAX01_MIN = HGbuffer[NB++];

            int MIN02_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MIN02_HOD = HGbuffer[NB++];
            int MIN02_MIN = HGbuffer[NB++];
            int MAX02_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MAX02_HOD = HGbuffer[NB++];
            int MAX02_MIN = HGbuffer[NB++];

            int MIN03_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MIN03_HOD = HGbuffer[NB++];
            int MIN03_MIN = HGbuffer[NB++];
            int MAX03_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MAX03_HOD = HGbuffer[NB++];
            int MAX03_MIN = HGbuffer[NB++];

            int MIN04_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MIN04_HOD = HGbuffer[NB++];
            int MIN04_MIN = HGbuffer[NB++];
            int MAX04_T = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int MAX04_HOD = HGbuffer[NB++];
            int MAX04_MIN = HGbuffer[NB++];

            // Values from 196 up are lowered by 256. A stored 246 shows as -10, while 196 becomes
            // -60 and then falls outside the display range below.
            if (MIN01_T > 195) MIN01_T -= 256;
            if (MAX01_T > 195) MAX01_T -= 256;

            if (MIN02_T > 195) MIN02_T -= 256;
            if (MAX02_T > 195) MAX02_T -= 256;

            if (MIN03_T > 195) MIN03_T -= 256;
            if (MAX03_T > 195) MAX03_T -= 256;

            if (MIN04_T > 195) MIN04_T -= 256;
            if (MAX04_T > 195) MAX04_T -= 256;

            // Bit 1 of the second is clear for seconds 0, 1, 4, 5, 8, 9 and so on. The pair of
            // channels shown therefore flips every two seconds, and each call shows the pair
            // selected at that moment.
            if ((System.DateTime.Now.Second & 0x02) == 0)   // srovn. bitu 1
            {
                // The shown range is strict, -59 to 179. Anything else gets the marker, including
                // a folded -60.
                if (MAX01_T > -60 && MAX01_T < 180)
                    labelSTA1_MAX.Text = "MAX: " + MAX01_T + jednotka_sta1;
                else
                    labelSTA1_MAX.Text = "MAX: ----X----";
                // -----------------------------------------------------------
                if (MAX02_T > -60 && MAX02_T < 180)
                    labelSTA2_MAX.Text = "MAX: " + MAX02_T + jednotka_sta2;
                else
                    labelSTA2_MAX.Text = "MAX: ----X----";
                // -----------------------------------------------------------
                if (MIN01_T > -60 && MIN01_T < 180)
                    labelSTA1_MIN.Text = "MIN: " + MIN01_T + jednotka_sta1;
                else
                    labelSTA1_MIN.Text = "MIN: ----X----";
                // -----------------------------------------------------------
                if (MIN02_T > -60 && MIN02_T < 180)
                    labelSTA2_MIN.Text = "MIN: " + MIN02_T + jednotka_sta2;
                else
                    labelSTA2_MIN.Text = "MIN: ----X----";
                // -----------------------------------------------------------
                // -----------------------------------------------------------
                labelSTA1_MAX_T.Text = "o " + ITS(MAX01_HOD) + ":" + ITS(MAX01_MIN) + " hod.";
                // The hour and minute are passed through ITS separately and are written whether or
                // not the value itself was in range. A marker value therefore still shows its
                // time.
                labelSTA1_MIN_T.Text = "o " + ITS(MIN01_HOD) + ":" + ITS(MIN01_MIN) + " hod.";
                // -----------------------------------------------------------
                labelSTA2_MAX_T.Text = "o " + ITS(MAX02_HOD) + ":" + ITS(MAX02_MIN) + " hod.";
                labelSTA2_MIN_T.Text = "o " + ITS(MIN02_HOD) + ":" + ITS(MIN02_MIN) + " hod.";
                // -----------------------------------------------------------
                labelSTA1_CID.Text = ITS(STAT_C1 + 1) + ". " + nazvy[nazvy_por[STAT_C1]];
                labelSTA2_CID.Text = ITS(STAT_C2 + 1) + ". " + nazvy[nazvy_por[STAT_C2]];
                // -----------------------------------------------------------   
            }
            else
            {
                // This uses the same layout as the other branch, but channels 3 and 4 are written
                // into the STA1 and STA2 labels. Those labels therefore always hold whichever pair
                // the clock selected.
                if (MAX03_T > -60 && MAX03_T < 180)
                    labelSTA1_MAX.Text = "MAX: " + MAX03_T + jednotka_sta3;
                else
                    labelSTA1_MAX.Text = "MAX: ----X----";
                // -----------------------------------------------------------
                if (MAX04_T > -60 && MAX04_T < 180)
                    labelSTA2_MAX.Text = "MAX: " + MAX04_T + jednotka_sta4;
                else
                    labelSTA2_MAX.Text = "MAX: ----X----";
                // -----------------------------------------------------------
                if (MIN03_T > -60 && MIN03_T < 180)
                    labelSTA1_MIN.Text = "MIN: " + MIN03_T + jednotka_sta3;
                else
                    labelSTA1_MIN.Text = "MIN: ----X----";
                // -----------------------------------------------------------
                if (MIN04_T > -60 && MIN04_T < 180)
                    labelSTA2_MIN.Text = "MIN: " + MIN04_T + jednotka_sta4;
                else
                    labelSTA2_MIN.Text = "MIN: ----X----";
                // -----------------------------------------------------------
                // -----------------------------------------------------------
                labelSTA1_MAX_T.Text = "o " + ITS(MAX03_HOD) + ":" + ITS(MAX03_MIN) + " hod.";
                labelSTA1_MIN_T.Text = "o " + ITS(MIN03_HOD) + ":" + ITS(MIN03_MIN) + " hod.";
                // -----------------------------------------------------------
                labelSTA2_MAX_T.Text = "o " + ITS(MAX04_HOD) + ":" + ITS(MAX04_MIN) + " hod.";
                labelSTA2_MIN_T.Text = "o " + ITS(MIN04_HOD) + ":" + ITS(MIN04_MIN) + " hod.";
                // -----------------------------------------------------------
                labelSTA1_CID.Text = ITS(STAT_C3 + 1) + ". " + nazvy[nazvy_por[STAT_C3]];
                labelSTA2_CID.Text = ITS(STAT_C4 + 1) + ". " + nazvy[nazvy_por[STAT_C4]];
                // -----------------------------------------------------------                            
            }
        }

        private void ReadSCAN_T_U()
        {
            // Three single bytes give the SC1 to SC3 minutes, shown unscaled from 0 to 255.
            labelSC1_T.Text = "UČ: " + HGbuffer[NB++] + " min.";
            labelSC2_T.Text = "UČ: " + HGbuffer[NB++] + " min.";
            labelSC3_T.Text = "UČ: " + HGbuffer[NB++] + " min.";

            // The next three bytes are on/off flags, and any nonzero value means ON. The ON branch
            // sets the colour of that scanner's five labels to the system ControlText colour. The
            // OFF branch changes only the text, so colours set earlier stay as they were.
            if (HGbuffer[NB++] == 0)
            {
                labelSC1_STAV.Text = "SC1: OFF";
            }
            else
            {
                labelSC1_STAV.Text = "SC1: ON";

                labelSC1_STAV.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC1_VYS.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC1_TIME.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC1_CO.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC1_T.ForeColor = System.Drawing.Color.FromName("ControlText");
            }

            if (HGbuffer[NB++] == 0)
            {
                labelSC2_STAV.Text = "SC2: OFF";
            }
            else
            {
                labelSC2_STAV.Text = "SC2: ON";

                labelSC2_STAV.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC2_VYS.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC2_TIME.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC2_CO.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC2_T.ForeColor = System.Drawing.Color.FromName("ControlText");
            }

            if (HGbuffer[NB++] == 0)
            {
                labelSC3_STAV.Text = "SC3: OFF";
            }
            else
            {
                labelSC3_STAV.Text = "SC3: ON";

                labelSC3_STAV.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC3_VYS.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC3_TIME.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC3_CO.ForeColor = System.Drawing.Color.FromName("ControlText");
                labelSC3_T.ForeColor = System.Drawing.Color.FromName("ControlText");
            }

            // A single byte of event flags: bits 0 to 3 drive events 1 to 4. For example, UD =
            // 0x05 sets events 1 and 3 and clears 2 and 4. The upper four bits are read but not
            // shown.
            int UD = HGbuffer[NB++];

            if ((UD & 0x01) > 0)
                labelUdalost1.Text = "Udalost 1 : SET";
            else
                labelUdalost1.Text = "Udalost 1 : CLR";

            if ((UD & 0x02) > 0)
                labelUdalost2.Text = "Udalost 2 : SET";
            else
                labelUdalost2.Text = "Udalost 2 : CLR";

            if ((UD & 0x04) > 0)
                labelUdalost3.Text = "Udalost 3 : SET";
            else
                labelUdalost3.Text = "Udalost 3 : CLR";

            if ((UD & 0x08) > 0)
                labelUdalost4.Text = "Udalost 4 : SET";
            else
                labelUdalost4.Text = "Udalost 4 : CLR";

        }

        private void ReadCASOVACE()
        {
            // Three timers come as 16-bit big-endian words in seconds. Bytes 0x01,0x2C give 256 +
            // 44 = 300 s. Unlike the temperature fields, no sign handling is applied, so a high
            // byte of 0xFF still gives a large positive count.
            labelCAS1.Text = "" + (256 * HGbuffer[NB++] + HGbuffer[NB++]) + " s";
            labelCAS2.Text = "" + (256 * HGbuffer[NB++] + HGbuffer[NB++]) + " s";
            labelCAS3.Text = "" + (256 * HGbuffer[NB++] + HGbuffer[NB++]) + " s";
        }

    }

}
