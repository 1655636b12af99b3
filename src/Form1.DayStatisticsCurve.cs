/*
 * Reads day statistics records and configuration bytes from the device through ReadM and ReadB,
 * and shows them in Form1's statistics and settings controls. It also queues write commands for
 * five adjustable points. view_day_temp decodes one 14-byte day record into four label texts for
 * one of 31 day rows. The month and sensor buttons change ZOB_MESIAC or ST_cidla before they rerun
 * the monthly reload. konf_ekv_bod loads limits, current values and enable flags for the points;
 * each point button packs its value into a checksummed 7-byte frame in ext_data2, raises ext_cmd2
 * and then calls read_ekv_off. Reads go through the shared HGbuffer field, which each reading
 * method overwrites.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace HouseGuard_VIEW
{
    public partial class Form1 : System.Windows.Forms.Form
    {
// *****************  funkcie programu ****************************

        void view_day_temp(int den, int mesiac)
        {
            // prikaz na precitanie dat
            int sb = 0;
            int vst_mon_day,MAX1_HOD, MAX1_MIN,MAX1_T,MIN1_HOD,MIN1_MIN,MIN1_T,vst_mon_day2,MAX2_HOD;
            int MAX2_MIN,MAX2_T,MIN2_HOD,MIN2_MIN,MIN2_T;
            string txt_temp_min1, txt_temp_min2, txt_temp_max1, txt_temp_max2;
           string jednotka1 = " °C"; string jednotka2 = " °C";
            // vyber databazy z ktorej budeme citat
            if (ST_cidla == 0)
            {
                // Each day record takes 14 bytes and each month takes 434 bytes (31 × 14), so
                // every month reserves room for 31 days, and the first sensor pair's table starts
                // at 601. Example: den = 3, mesiac = 2 gives 2*14 + 1*434 + 601 = 1063.
                sb = (den - 1) * 14 + (mesiac - 1) * 434 + 601;
                // Code 7 switches the unit of that sensor's rows from " °C" to " %". jednotka1
                // serves the first sensor's rows and jednotka2 the second sensor's rows.
                if (VST_CR[STAT_C1] == 7) jednotka1 = " %";
                if (VST_CR[STAT_C2] == 7) jednotka2 = " %";
            }
            else
            {
                // The second sensor pair (ST_cidla = 1) uses the same layout starting at 25690, so
                // den = 3, mesiac = 2 reads from 28 + 434 + 25690 = 26152.
                sb = (den - 1) * 14 + (mesiac - 1) * 434 + 25690;
                if (VST_CR[STAT_C3] == 7) jednotka1 = " %";
                if (VST_CR[STAT_C4] == 7) jednotka2 = " %";
            }
            // This read overwrites the shared HGbuffer, and the lines below copy all 14 bytes into
            // locals before anything else reads.
            HGbuffer = ReadM(sb, 14, 1);

            vst_mon_day = HGbuffer[0]; //aktualni datum
            // A date byte above 131 is replaced: the byte at index 0 becomes 0 and the byte at
            // index 7 becomes 1.
            if (vst_mon_day > 131 ) vst_mon_day = 0;
            MAX1_HOD = HGbuffer[1];
            MAX1_MIN = HGbuffer[2];
            MAX1_T = HGbuffer[3];
            MIN1_HOD = HGbuffer[4];
            MIN1_MIN = HGbuffer[5];
            MIN1_T = HGbuffer[6];
            vst_mon_day2 = HGbuffer[7]; //neplatny datum
            if (vst_mon_day2 > 131 ) vst_mon_day2 = 1;  
            MAX2_HOD = HGbuffer[8];
            MAX2_MIN = HGbuffer[9];
            MAX2_T = HGbuffer[10];
            MIN2_HOD = HGbuffer[11];
            MIN2_MIN = HGbuffer[12];
            MIN2_T = HGbuffer[13];            
         
            // Value bytes are two's complement, so 128-255 map to -128..-1. For example, 0xF6
            // (246) becomes -10 and is shown as a negative reading.
            if (MAX1_T > 127) MAX1_T = MAX1_T - 256;  
            if (MIN1_T > 127) MIN1_T = MIN1_T - 256; 
            if (MAX2_T > 127) MAX2_T = MAX2_T - 256; 
            if (MIN2_T > 127) MIN2_T = MIN2_T - 256;
            // Every slot starts as a dash placeholder that still carries its sensor's unit, and
            // only the checks below replace it.
            txt_temp_max1 = txt_temp_min1 = "--- : ---    ---- " + jednotka1;
            txt_temp_max2 = txt_temp_min2 = "--- : ---    ---- " + jednotka2;
       
            // Each record holds hour, minute and value for four slots: bytes 1-3 are the first
            // sensor's max, 4-6 its min, 8-10 the second sensor's max and 11-13 its min. A slot is
            // shown only when its hour is below 24 and, for max slots, its value is above -60.
            // Otherwise the dash text stays.
            if (MAX1_HOD < 24 && MAX1_T > -60 )   txt_temp_max1 = ITS(MAX1_HOD) + ":" + ITS(MAX1_MIN) + "     " + ITS(MAX1_T) + jednotka1;
            // Example: hour byte 7, minute 5 and value 246 become 7, 5 and -10, so the text is
            // ITS(7) + ":" + ITS(5) + spaces + ITS(-10) + unit. An hour byte of 24 or more keeps
            // the dash text.
            if (MIN1_HOD < 24 && MIN1_T < 256  )  txt_temp_min1 = ITS(MIN1_HOD) + ":" + ITS(MIN1_MIN) + "     " + ITS(MIN1_T) + jednotka1;
            if (MAX2_HOD < 24 && MAX2_T > -60 )   txt_temp_max2 = ITS(MAX2_HOD) + ":" + ITS(MAX2_MIN) + "     " + ITS(MAX2_T) + jednotka2;
            if (MIN2_HOD < 24 && MIN2_T < 256  )  txt_temp_min2 = ITS(MIN2_HOD) + ":" + ITS(MIN2_MIN) + "     " + ITS(MIN2_T) + jednotka2;
            // vystup
            if (den == 1 )
            {
                // The label row is chosen by den alone. Each value from 1 to 31 updates its own
                // four labels, and any other value leaves every label unchanged, even though the
                // record was still read.
                labelDAY1_MAX1.Text = txt_temp_max1;
                labelDAY1_MIN1.Text = txt_temp_min1;
                labelDAY1_MAX2.Text = txt_temp_max2;
                labelDAY1_MIN2.Text = txt_temp_min2;
            }
            if (den == 2 )
            {
                labelDAY2_MAX1.Text = txt_temp_max1;
                labelDAY2_MIN1.Text = txt_temp_min1;
                labelDAY2_MAX2.Text = txt_temp_max2;
                labelDAY2_MIN2.Text = txt_temp_min2;
            }
            if (den == 3)
            {
                labelDAY3_MAX1.Text = txt_temp_max1;
                labelDAY3_MIN1.Text = txt_temp_min1;
                labelDAY3_MAX2.Text = txt_temp_max2;
                labelDAY3_MIN2.Text = txt_temp_min2;
            }
            if (den == 4)
            {
                labelDAY4_MAX1.Text = txt_temp_max1;
                labelDAY4_MIN1.Text = txt_temp_min1;
                labelDAY4_MAX2.Text = txt_temp_max2;
                labelDAY4_MIN2.Text = txt_temp_min2;
            }
            if (den == 5)
            {
                labelDAY5_MAX1.Text = txt_temp_max1;
                labelDAY5_MIN1.Text = txt_temp_min1;
                labelDAY5_MAX2.Text = txt_temp_max2;
                labelDAY5_MIN2.Text = txt_temp_min2;
            }
            if (den == 6)
            {
                labelDAY6_MAX1.Text = txt_temp_max1;
                labelDAY6_MIN1.Text = txt_temp_min1;
                labelDAY6_MAX2.Text = txt_temp_max2;
                labelDAY6_MIN2.Text = txt_temp_min2;
            }
            if (den == 7)
            {
                labelDAY7_MAX1.Text = txt_temp_max1;
                labelDAY7_MIN1.Text = txt_temp_min1;
                labelDAY7_MAX2.Text = txt_temp_max2;
                labelDAY7_MIN2.Text = txt_temp_min2;
            }
            if (den == 8 )
            {
                labelDAY8_MAX1.Text = txt_temp_max1;
                labelDAY8_MIN1.Text = txt_temp_min1;
                labelDAY8_MAX2.Text = txt_temp_max2;
                labelDAY8_MIN2.Text = txt_temp_min2;
            }
            if (den == 9 )
            {
                labelDAY9_MAX1.Text = txt_temp_max1;
                labelDAY9_MIN1.Text = txt_temp_min1;
                labelDAY9_MAX2.Text = txt_temp_max2;
                labelDAY9_MIN2.Text = txt_temp_min2;
            }
            if (den == 10 )
            {
                labelDAY10_MAX1.Text = txt_temp_max1;
                labelDAY10_MIN1.Text = txt_temp_min1;
                labelDAY10_MAX2.Text = txt_temp_max2;
                labelDAY10_MIN2.Text = txt_temp_min2;
            }
            if (den == 11)
            {
                labelDAY11_MAX1.Text = txt_temp_max1;
                labelDAY11_MIN1.Text = txt_temp_min1;
                labelDAY11_MAX2.Text = txt_temp_max2;
                labelDAY11_MIN2.Text = txt_temp_min2;
            }
            if (den == 12)
            {
                labelDAY12_MAX1.Text = txt_temp_max1;
                labelDAY12_MIN1.Text = txt_temp_min1;
                labelDAY12_MAX2.Text = txt_temp_max2;
                labelDAY12_MIN2.Text = txt_temp_min2;
            }
            if (den == 13 )
            {
                labelDAY13_MAX1.Text = txt_temp_max1;
                labelDAY13_MIN1.Text = txt_temp_min1;
                labelDAY13_MAX2.Text = txt_temp_max2;
                labelDAY13_MIN2.Text = txt_temp_min2;
            }
            if (den == 14 )
            {
                labelDAY14_MAX1.Text = txt_temp_max1;
                labelDAY14_MIN1.Text = txt_temp_min1;
                labelDAY14_MAX2.Text = txt_temp_max2;
                labelDAY14_MIN2.Text = txt_temp_min2;
            }
            if (den == 15 )
            {
                labelDAY15_MAX1.Text = txt_temp_max1;
                labelDAY15_MIN1.Text = txt_temp_min1;
                labelDAY15_MAX2.Text = txt_temp_max2;
                labelDAY15_MIN2.Text = txt_temp_min2;
            }
            if (den == 16 )
            {
                labelDAY16_MAX1.Text = txt_temp_max1;
                labelDAY16_MIN1.Text = txt_temp_min1;
                labelDAY16_MAX2.Text = txt_temp_max2;
                labelDAY16_MIN2.Text = txt_temp_min2;
            }
            if (den == 17)
            {
                labelDAY17_MAX1.Text = txt_temp_max1;
                labelDAY17_MIN1.Text = txt_temp_min1;
                labelDAY17_MAX2.Text = txt_temp_max2;
                labelDAY17_MIN2.Text = txt_temp_min2;
            }
            if (den == 18 )
            {
                labelDAY18_MAX1.Text = txt_temp_max1;
                labelDAY18_MIN1.Text = txt_temp_min1;
                labelDAY18_MAX2.Text = txt_temp_max2;
                labelDAY18_MIN2.Text = txt_temp_min2;
            }
            if (den == 19 )
            {
                labelDAY19_MAX1.Text = txt_temp_max1;
                labelDAY19_MIN1.Text = txt_temp_min1;
                labelDAY19_MAX2.Text = txt_temp_max2;
                labelDAY19_MIN2.Text = txt_temp_min2;
            }
            if (den == 20)
            {
                labelDAY20_MAX1.Text = txt_temp_max1;
                labelDAY20_MIN1.Text = txt_temp_min1;
                labelDAY20_MAX2.Text = txt_temp_max2;
                labelDAY20_MIN2.Text = txt_temp_min2;
            }
            if (den == 21)
            {
                labelDAY21_MAX1.Text = txt_temp_max1;
                labelDAY21_MIN1.Text = txt_temp_min1;
                labelDAY21_MAX2.Text = txt_temp_max2;
                labelDAY21_MIN2.Text = txt_temp_min2;
            }
            if (den == 22 )
            {
                labelDAY22_MAX1.Text = txt_temp_max1;
                labelDAY22_MIN1.Text = txt_temp_min1;
                labelDAY22_MAX2.Text = txt_temp_max2;
                labelDAY22_MIN2.Text = txt_temp_min2;
            }
            if (den == 23 )
            {
                labelDAY23_MAX1.Text = txt_temp_max1;
                labelDAY23_MIN1.Text = txt_temp_min1;
                labelDAY23_MAX2.Text = txt_temp_max2;
                labelDAY23_MIN2.Text = txt_temp_min2;
            }
            if (den == 24 )
            {
                labelDAY24_MAX1.Text = txt_temp_max1;
                labelDAY24_MIN1.Text = txt_temp_min1;
                labelDAY24_MAX2.Text = txt_temp_max2;
                labelDAY24_MIN2.Text = txt_temp_min2;
            }
            if (den == 25 )
            {
                labelDAY25_MAX1.Text = txt_temp_max1;
                labelDAY25_MIN1.Text = txt_temp_min1;
                labelDAY25_MAX2.Text = txt_temp_max2;
                labelDAY25_MIN2.Text = txt_temp_min2;
            }
            if (den == 26 )
            {
                labelDAY26_MAX1.Text = txt_temp_max1;
                labelDAY26_MIN1.Text = txt_temp_min1;
                labelDAY26_MAX2.Text = txt_temp_max2;
                labelDAY26_MIN2.Text = txt_temp_min2;
            }
            if (den == 27 )
            {
                labelDAY27_MAX1.Text = txt_temp_max1;
                labelDAY27_MIN1.Text = txt_temp_min1;
                labelDAY27_MAX2.Text = txt_temp_max2;
                labelDAY27_MIN2.Text = txt_temp_min2;
            }
            if (den == 28 )
            {
                labelDAY28_MAX1.Text = txt_temp_max1;
                labelDAY28_MIN1.Text = txt_temp_min1;
                labelDAY28_MAX2.Text = txt_temp_max2;
                labelDAY28_MIN2.Text = txt_temp_min2;
            }
            if (den == 29 )
            {
                labelDAY29_MAX1.Text = txt_temp_max1;
                labelDAY29_MIN1.Text = txt_temp_min1;
                labelDAY29_MAX2.Text = txt_temp_max2;
                labelDAY29_MIN2.Text = txt_temp_min2;
            }
            if (den == 30 )
            {
                labelDAY30_MAX1.Text = txt_temp_max1;
                labelDAY30_MIN1.Text = txt_temp_min1;
                labelDAY30_MAX2.Text = txt_temp_max2;
                labelDAY30_MIN2.Text = txt_temp_min2;
            }
            if (den == 31 )
            {
                labelDAY31_MAX1.Text = txt_temp_max1;
                labelDAY31_MIN1.Text = txt_temp_min1;
                labelDAY31_MAX2.Text = txt_temp_max2;
                labelDAY31_MIN2.Text = txt_temp_min2;
            }
        }
        private void buttonSTAT_DAY_PREVIEW_Click(object sender, EventArgs e)  //buttonSTAT_DAY_P - preview
        {
            // Steps the shown month back by one and wraps January (1) to December (12) before the
            // reload.
            ZOB_MESIAC--;
            if (ZOB_MESIAC < 1) ZOB_MESIAC = 12;
            buttonDAY_Reload_month();
        }

        private void buttonSTAT_DAY_NEXT_Click(object sender, EventArgs e)   //buttonSTAT_DAY_N - next
        {
            // Steps the month forward and wraps December (12) back to January (1).
            ZOB_MESIAC++;
            if (ZOB_MESIAC > 12) ZOB_MESIAC = 1;
            buttonDAY_Reload_month();
        }
        /// <summary>
        /// Reloads the current month without changing ZOB_MESIAC or the selected sensor pair.
        /// </summary>
        private void buttonDAY_Reload_Click(object sender, EventArgs e)
        {
            buttonDAY_Reload_month();
        }
        // aktualizacia mesiacnych statistik
        private void buttonDAY_Reload_month()
        {
            // The navigation and sensor handlers store the new ZOB_MESIAC or ST_cidla before
            // calling here, so stat_view_date runs after the selection has changed. Afterwards
            // akt_sat_den goes back to 1 and the wait cursor is shown.
            stat_view_date();
            akt_sat_den = 1;
            Cursor.Current = Cursors.WaitCursor;
        }

        private void buttonNEXT_sensor_Click(object sender, EventArgs e)
        {
            // Incrementing and then masking with 1 toggles ST_cidla between 0 and 1: 0 becomes 1,
            // and 1 becomes 2 & 1 = 0. Any larger value also lands on 0 or 1.
            ST_cidla++;
            ST_cidla = ST_cidla & 01;
            if (ST_cidla == 0)
            {
                // Each header shows the sensor index counted from 1, followed by its name, which
                // is looked up indirectly through nazvy_por. For example, ST_C1 = 0 gives the
                // prefix "1_".
                labelST_CIDLO1.Text = "Štatistiky z čidla: " + ITS(ST_C1 + 1) + "_" + nazvy[nazvy_por[ST_C1]];
                labelST_CIDLO2.Text= "Štatistiky z čidla: " + ITS(ST_C2 + 1) + "_" + nazvy[nazvy_por[ST_C2]];
            }
            else
            {
                labelST_CIDLO1.Text = "Štatistiky z čidla: " + ITS(ST_C3 + 1) + "_" + nazvy[nazvy_por[ST_C3]];
                labelST_CIDLO2.Text = "Štatistiky z čidla: " + ITS(ST_C4 + 1) + "_" + nazvy[nazvy_por[ST_C4]];
            }

            // Refresh repaints the new headers before the reload switches to the wait cursor.
            this.Refresh();
            buttonDAY_Reload_month();
        }

        /// <summary>
        /// Stores the fixed 4-byte command in ext_data1 and raises ext_cmd1, assigning the array
        /// before the flag. Each point button calls this after it has queued its own write.
        /// </summary>
        void read_ekv_off()
        {
            ext_data1 = new byte[] { 0x03, 0x00, 0x72, 0x75 };
            ext_cmd1 = true;
        }

        /// <summary>
        /// Loads the point settings by delegating to konf_ekv_bod.
        /// </summary>
        private void konf_ekv_read()
        {
            //min a max z databazy
            konf_ekv_bod();                     
        }
  
        /// <summary>
        /// Fills the five point controls from one 20-byte block at 0x01C5: bytes 0-4 are the minima
        /// and bytes 5-9 the maxima for points 1-5, and bytes 15-19 are their enable flags. Bytes
        /// 10-14 are not read here. Current values come from separate ReadB addresses, the same
        /// ones the point buttons write to.
        /// </summary>
        void konf_ekv_bod()
        {
            sbyte min, max, zn; // min, max, aktualna hodnota
            
            HGbuffer = ReadM(0x01C5, 20, 1);
            //nastavenie bodu 1
            min = (sbyte)HGbuffer[0];
            // Bytes are cast to sbyte so that limits can be negative; for example, 0xEC becomes
            // -20. Minimum is set before Maximum, and NumericUpDown raises Maximum whenever a new
            // Minimum exceeds it.
            numericUpDownEKV01.Minimum = min;
            max = (sbyte)HGbuffer[5];
            numericUpDownEKV01.Maximum = max;
            // The current value of point 1 is read from address 0x76, the address
            // buttonEKV01_Click writes to.
            zn = (sbyte)ReadB(0x76, 1);
            // A value outside the limits is replaced by the minimum, because assigning an
            // out-of-range Value to a NumericUpDown throws ArgumentOutOfRangeException. Example:
            // with limits -20..30, a stored 45 is shown as -20.
            if (zn < min || zn > max) zn = min;
            numericUpDownEKV01.Value = zn;
            // The hint shows the maximum first and the minimum second, as "( max , min )".
            labelEKV_MN01.Text = "( " + ITS_K((int)numericUpDownEKV01.Maximum) + " , " + ITS_K((int)numericUpDownEKV01.Minimum) + " )";
            // Only a flag byte equal to 1 leaves the point editable; any other value disables both
            // the field and its button. Nothing in this method enables them again.
            if (HGbuffer[15] != 1)
            {
                numericUpDownEKV01.Enabled = false;
                buttonEKV01.Enabled = false;
            }
            // nastavenie bodu 2            
            numericUpDownEKV02.Minimum = (sbyte)HGbuffer[1];
            // Point 2 uses minimum byte 1, maximum byte 6 and flag byte 16. Points 3-5 follow the
            // same pattern with bytes 2/7/17, 3/8/18 and 4/9/19.
            numericUpDownEKV02.Maximum = (sbyte)HGbuffer[6];
            // Points 2-5 get the same clamp against the limits just set.
            zn = (sbyte)ReadB(0xB6, 1);
            if (zn < numericUpDownEKV02.Minimum || zn > numericUpDownEKV02.Maximum) zn = (sbyte)numericUpDownEKV02.Minimum;
            numericUpDownEKV02.Value = zn;
            labelEKV_MN02.Text = "( " + ITS_K((int)numericUpDownEKV02.Maximum) + " , " + ITS_K((int)numericUpDownEKV02.Minimum) + " )";
            if (HGbuffer[16] != 1)
            {
                numericUpDownEKV02.Enabled = false;
                buttonEKV02.Enabled = false;
            }
        
            // nastavenie bodu 3
            numericUpDownEKV03.Minimum = (sbyte)HGbuffer[2];
            numericUpDownEKV03.Maximum = (sbyte)HGbuffer[7];
            zn = (sbyte)ReadB(0xDE, 1);
            if (zn < numericUpDownEKV03.Minimum || zn > numericUpDownEKV03.Maximum) zn = (sbyte)numericUpDownEKV03.Minimum;
            numericUpDownEKV03.Value = zn;
            labelEKV_MN03.Text = "( " + ITS_K((int)numericUpDownEKV03.Maximum) + " , " + ITS_K((int)numericUpDownEKV03.Minimum) + " )";
            if (HGbuffer[17] != 1)
            {
                numericUpDownEKV03.Enabled = false;
                buttonEKV03.Enabled = false;
            }
            
            // nastavenie bodu 4
            numericUpDownEKV04.Minimum = (sbyte)HGbuffer[3];
            numericUpDownEKV04.Maximum = (sbyte)HGbuffer[8];
            // Points 4 and 5 keep their current values at 0x16D1 and 0x1FFC, which match the
            // address bytes in their write buttons.
            zn = (sbyte)ReadB(0x16D1, 1);
            if (zn < numericUpDownEKV04.Minimum || zn > numericUpDownEKV04.Maximum) zn = (sbyte)numericUpDownEKV04.Minimum;
            numericUpDownEKV04.Value = zn;
            labelEKV_MN04.Text = "( " + ITS_K((int)numericUpDownEKV04.Maximum) + " , " + ITS_K((int)numericUpDownEKV04.Minimum) + " )";
            if (HGbuffer[18] != 1)
            {
                numericUpDownEKV04.Enabled = false;
                buttonEKV04.Enabled = false;
            }
            //nastavenie bodu 5
            numericUpDownEKV05.Minimum = (sbyte)HGbuffer[4];
            numericUpDownEKV05.Maximum = (sbyte)HGbuffer[9];
            zn = (sbyte)ReadB(0x1FFC, 1);
            if (zn < numericUpDownEKV05.Minimum || zn > numericUpDownEKV05.Maximum) zn = (sbyte)numericUpDownEKV05.Minimum;
            numericUpDownEKV05.Value = zn;
            labelEKV_MN05.Text = "( " + ITS_K((int)numericUpDownEKV05.Maximum) + " , " + ITS_K((int)numericUpDownEKV05.Minimum) + " )";
            if (HGbuffer[19] != 1)
            {
                numericUpDownEKV05.Enabled = false;
                buttonEKV05.Enabled = false;
            }
            return;
        }

        /// <summary>
        /// Writes point 1. The 7-byte frame holds the command byte 0x06, the address bytes 0x00
        /// 0x76 that konf_ekv_bod reads from, the value, two fixed bytes and a checksum in the last
        /// byte.
        /// </summary>
        private void buttonEKV01_Click(object sender, EventArgs e)
        {
            int val1 = (int)numericUpDownEKV01.Value;
            byte n1 = 0x00;
            
            // The int-to-byte cast keeps the low 8 bits in two's complement, so -5 is sent as 0xFB
            // (251), and konf_ekv_bod's sbyte cast reads it back as -5.
            byte es = (byte)val1;
            ext_data2 = new byte[] { 0x06, 0x00, 0x76, es, 0x01, 0x75, n1 };
            // The checksum slot starts as 0, and CalcCRC is given the length 6, which covers only
            // the bytes before that slot. The result is then stored in byte 6.
            n1 = CalcCRC(ext_data2, 6);
            ext_data2[6] = n1;
            // ext_cmd2 is raised only after the frame and its checksum are complete. read_ekv_off
            // then queues the ext_data1 command as well.
            ext_cmd2 = true;
            read_ekv_off();
        }

        private void buttonEKV02_Click(object sender, EventArgs e)
        {
            
            int val2 = (int)numericUpDownEKV02.Value;
            byte n1 = 0x00;
            byte es = (byte)val2;
       
            // Same frame as point 1, with address 0x00B6 to match the point 2 read.
            ext_data2 = new byte[] { 0x06, 0x00, 0xB6, es, 0x01, 0x75, n1 };
            n1 = CalcCRC(ext_data2, 6);
            ext_data2[6] = n1;
            ext_cmd2 = true;
            read_ekv_off();
        }

        private void buttonEKV03_Click(object sender, EventArgs e)
        {
            
            int val3 = (int)numericUpDownEKV03.Value;
            byte n1 = 0x00;
            byte es = (byte)val3;
        
            // Point 3 writes to 0x00DE, the same address konf_ekv_bod reads it from.
            ext_data2 = new byte[] { 0x06, 0x00, 0xDE, es, 0x01, 0x75, n1 };
            n1 = CalcCRC(ext_data2, 6);
            ext_data2[6] = n1;
            ext_cmd2 = true;
            read_ekv_off();
        }

        private void buttonEKV04_Click(object sender, EventArgs e)
        {
            int val4 = (int)numericUpDownEKV04.Value;
            byte es = (byte)val4;
            byte n1 =  0x00;
    
            // Addresses above 0xFF are split high byte first, so 0x16D1 is sent as 0x16, 0xD1.
            ext_data2 = new byte[] { 0x06, 0x16, 0xD1, es, 0x01, 0x75, n1 };
            n1 = CalcCRC(ext_data2, 6);
            ext_data2[6] = n1;
            ext_cmd2 = true;
            read_ekv_off();
        }

        private void buttonEKV05_Click(object sender, EventArgs e)
        {
            
            int val5 = (int)numericUpDownEKV05.Value;
            byte n1 = 0x00;
            byte es = (byte)val5;
     
            // 0x1FFC is sent as 0x1F, 0xFC, matching the ReadB address for point 5.
            ext_data2 = new byte[] { 0x06, 0x1f, 0xfc, es, 0x01, 0x75, n1 };
            n1 = CalcCRC(ext_data2, 6);
            ext_data2[6] = n1;
            ext_cmd2 = true;
            read_ekv_off();
        }


         // hlasky precitane z databazy

        string konf_read_text_HOD(int HOD)
        {
            //vycitavanie z databazy
            int sb = 30900 + HOD * 16;
            // Each text slot is 16 bytes starting at 30900, so HOD = 2 reads bytes 30932-30947.
            byte[] agregator = new byte[16];
            string str_dh = "";
            System.Text.Encoding ascii = System.Text.Encoding.ASCII;
 
            Cursor.Current = Cursors.WaitCursor;
            // ReadM fills the shared HGbuffer, so its 16 bytes are copied into a local array, and
            // the result no longer depends on HGbuffer after the next read.
            HGbuffer = ReadM(sb, 16, 1);
            for(int i = 0; i < 16; i++)
            {
               agregator[i] = HGbuffer[i];
            }
            // Two leading 0xFF bytes are treated as no text and give a numbered default counted
            // from 1; for example, HOD = 0 gives "Hodnota " + ITS_K(1).
            if (agregator[0] == 0xff && agregator[1] == 0xff) str_dh = "Hodnota " + ITS_K(HOD + 1);
            else
            {
                // Otherwise all 16 bytes are decoded as ASCII with no trimming, so trailing
                // padding stays in the string and bytes above 0x7F become '?'.
                str_dh = ascii.GetString(agregator);
            }
            return str_dh;
        }       
    }
}
