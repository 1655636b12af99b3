/*
 * Handles commands and screens for a form's energy and day statistics. Double-clicking any of the
 * labels G3 to H8 puts a six-byte frame in ext_data1 and raises ext_cmd1. The year buttons move
 * ST_AKTUAL_ROK within its limits and set akt_sat_rok. ReadENERGIA and WriteENERG store and read
 * three 4-byte floats per month through ReadEN and WriteEN. The byte address is worked out from
 * the month and year, and each value sets the text and bar width of one text box. stat_view_date
 * fills in the day-statistics headers and hides the day 29 to 31 labels that the shown month does
 * not have.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;

namespace HouseGuard_VIEW
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Nothing happens unless servis is 1. The third byte of the frame is 1 only when the label
        /// text is exactly "G3 : OFF", so any other text, including empty text, sends 0. The last
        /// byte is the sum of the first five: 5 + 55 + 0 + 0 + 111 = 171, or 172 when the third
        /// byte is 1.
        /// </summary>
        private void labelG3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelG3.Text !="G3 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 55, 0, 0, 111, 171 };
                    // The flag is raised only after ext_data1 holds the new frame; every handler
                    // below keeps this order.
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 55, 1, 0, 111, 172 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// Same scheme as labelG3_DoubleClick, but the second byte is 56, one above G3. The last
        /// byte is still the sum of the first five: 172, or 173 with the third byte set.
        /// </summary>
        private void labelG4_DoubleClick(object sender, EventArgs e)
        {
            

            if (servis == 1) // velitel
            {
                
                if (labelG4.Text !="G4 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 56, 0, 0, 111, 172 };
                    ext_cmd1 = true;
                }
                else{
                    ext_data1 = new byte[] { 5, 56, 1, 0, 111, 173 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// G5 uses second byte 57, so the trailing sums are 173 and 174.
        /// </summary>
        private void labelG5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelG5.Text !="G5 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 57, 0, 0, 111, 173 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 57, 1, 0, 111, 174 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// G6 uses second byte 58, so the trailing sums are 174 and 175.
        /// </summary>
        private void labelG6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelG6.Text !="G6 : OFF")
                {
                    ext_data1 = new byte[] { 5, 58, 0, 0, 111, 174 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 58, 1, 0, 111, 175 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// G7 uses second byte 59, so the trailing sums are 175 and 176.
        /// </summary>
        private void labelG7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelG7.Text !="G7 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 59, 0, 0, 111, 175 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 59, 1, 0, 111, 176 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// G8 uses second byte 60, so the trailing sums are 176 and 177.
        /// </summary>
        private void labelG8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelG8.Text !="G8 : OFF")
                {
                    ext_data1 = new byte[] { 5, 60, 0, 0, 111, 176 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 60, 1, 0, 111, 177 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// The H labels carry on the same run after G8: H1 uses second byte 61, so the sums are 177
        /// and 178.
        /// </summary>
        private void labelH1_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH1.Text !="H1 : OFF")
                {
                    ext_data1 = new byte[] { 5, 61, 0, 0, 111, 177 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 61, 1, 0, 111, 178 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H2 uses second byte 62. The text compare has no space before != but works the same as in
        /// the other handlers.
        /// </summary>
        private void labelH2_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH2.Text!="H2 : OFF")
                {
                    ext_data1 = new byte[] { 5, 62, 0, 0, 111, 178 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 62, 1, 0, 111, 179 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H3 uses second byte 63, so the trailing sums are 179 and 180.
        /// </summary>
        private void labelH3_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH3.Text !="H3 : OFF")
                {
                    ext_data1 = new byte[] { 5, 63, 0, 0, 111, 179 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 63, 1, 0, 111, 180 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H4 uses second byte 64, so the trailing sums are 180 and 181.
        /// </summary>
        private void labelH4_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH4.Text !="H4 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 64, 0, 0, 111, 180 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 64, 1, 0, 111, 181 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H5 uses second byte 65, so the trailing sums are 181 and 182.
        /// </summary>
        private void labelH5_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH5.Text !="H5 : OFF")
                {
                    ext_data1 = new byte[] { 5, 65, 0, 0, 111, 181 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 65, 1, 0, 111, 182 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H6 uses second byte 66, so the trailing sums are 182 and 183.
        /// </summary>
        private void labelH6_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH6.Text !="H6 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 66, 0, 0, 111, 182 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 66, 1, 0, 111, 183 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H7 uses second byte 67, so the trailing sums are 183 and 184.
        /// </summary>
        private void labelH7_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH7.Text !="H7 : OFF") 
                {
                    ext_data1 = new byte[] { 5, 67, 0, 0, 111, 183 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 67, 1, 0, 111, 184 };
                    ext_cmd1 = true;
                }
            }
        }

        /// <summary>
        /// H8 uses second byte 68, the last in the run, so the sums are 184 and 185. If a code is
        /// changed and the sum goes above 255, the constant no longer fits a byte and the array
        /// initializer will not compile.
        /// </summary>
        private void labelH8_DoubleClick(object sender, EventArgs e)
        {
            if (servis == 1) // velitel
            {
                if (labelH8.Text !="H8 : OFF")
                {
                    ext_data1 = new byte[] { 5, 68, 0, 0, 111, 184 };
                    ext_cmd1 = true;
                }
                else
                {
                    ext_data1 = new byte[] { 5, 68, 1, 0, 111, 185 };
                    ext_cmd1 = true;
                }
            }
        }


        /// <summary>
        /// ST_AKTUAL_ROK stops at the current calendar year. The view is reloaded on every click,
        /// even when the year did not change.
        /// </summary>
        private void buttonSTAT_NEXT_ROK_Click(object sender, EventArgs e)
        {
            if (DateTime.Now.Year > ST_AKTUAL_ROK)
            {
                ST_AKTUAL_ROK++;
            }
            buttonSTAT_ROK_Reload();        
        }

        private void buttonSTAT_PREV_ROK_Click(object sender, EventArgs e)
        {
            // ST_START_ROK is kept as an offset from 2000, because ReadENERGIA subtracts 2000
            // before subtracting it. With ST_START_ROK = 11, for example, the year cannot go below
            // 2011.
            if (ST_AKTUAL_ROK > (ST_START_ROK + 2000))
            {
                ST_AKTUAL_ROK--;
            }
            buttonSTAT_ROK_Reload();
        }

        private void buttonSTAT_Reload_Click(object sender, EventArgs e)
        {
            buttonSTAT_ROK_Reload();
        }

        /// <summary>
        /// No values are read here. The method updates the caption, sets akt_sat_rok to 1, shows
        /// the wait cursor and repaints the form at once through Refresh.
        /// </summary>
        private void buttonSTAT_ROK_Reload()
        {
            labelSTAT_ROK.Text = "Energie kalorimetrov v roku " + ST_AKTUAL_ROK;
            akt_sat_rok = 1;
            Cursor.Current = Cursors.WaitCursor;
            this.Refresh();
         }


        /// <summary>
        /// Picks a pixel-per-unit factor so that the top of each band maps to about 415 pixels, for
        /// example 100 × 4.15, 500 × 0.83 and 10000 × 0.0415. Any value of 100 or less, including 0
        /// and negatives, keeps the default 4.15.
        /// </summary>
        float PomerGrafENERGIA(float energia)
        {
            float PomerGrafickyEN = 4.15f; //(415.0 / 100.0)
             // The bands are checked one after another and the last match wins. An integer falls
             // into a single band, but a fraction such as 1000.5 matches both the 500–1001 band
             // and the 1000–2001 band, so it gets 0.2075. For example, 750 gives 750 × 0.415 =
             // 311.25.
             if(energia >  100 && energia <  501){ PomerGrafickyEN = 0.83f;}
             if(energia >  500 && energia < 1001){ PomerGrafickyEN = 0.415f;}
             if(energia > 1000 && energia < 2001){ PomerGrafickyEN = 0.2075f;}
             if(energia > 2000 && energia < 3001){ PomerGrafickyEN = 0.13833f;}
             if(energia > 3000 && energia < 4001){ PomerGrafickyEN = 0.103750f;}
             if(energia > 4000 && energia < 5001){ PomerGrafickyEN = 0.083f;}
             if(energia > 5000 && energia < 10001){ PomerGrafickyEN = 0.0415f;}
             // Above 10000 the factor stays fixed, so the bar keeps growing: 20000 gives 415
             // pixels and 40000 gives 830.
             if (energia > 10000) { PomerGrafickyEN = 0.02075f; }
             return PomerGrafickyEN;
        }

        /// <summary>
        /// Reads the three stored floats for one month and year and writes them into that month's
        /// three text boxes. Each box gets the value with its unit as text and a bar width worked
        /// out from the value.
        /// </summary>
        private void ReadENERGIA(int MESIAC, int ROK)
        {
            string[] JEDN = new string[6];
            // MESIAC and ROK here are parameters that hide the form members of the same names used
            // in stat_view_date. Only the local copy is made into a two-digit offset.
            ROK = ROK - 2000;

            // Each month takes 12 bytes (three 4-byte floats) and each year takes 144 (12 months).
            // For example, March 2013 with ST_START_ROK = 11 gives 5851 + 2 × 12 + 2 × 144 = 6163.
            // WriteENERG uses the same formula, and the two must stay in step.
            int ADR = (5851 + ((MESIAC - 1) * 12)  + ((ROK - ST_START_ROK) * 144));
            float ENERG; 
            float Pomer=0;
            int SIRKA = 65;
            JEDN[0] = " GJ";
            JEDN[1] = " GJ";
            JEDN[2] = " kWh";
            // The same units, in the same order, as ReadENER gives jedIMP (0 to 5). Index 5 shows
            // the number without a unit.
            JEDN[3] = " m3";
            JEDN[4] = " m3";
            JEDN[5] = "";

            // Only the branch that matches MESIAC runs. A month outside 1 to 12 updates no box and
            // reads nothing.
            if (MESIAC == 1)
            {
                // Every branch reads three floats in a row, 4 bytes apart, and matches them in
                // order to jedIMP[0], jedIMP[1] and jedIMP[2]. Box 1 gets the first float, box 3
                // the third.
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                // The width is a 65-pixel base plus the scaled value, cut to an int. For example,
                // 750 gives 65 + 311 = 376. The height is always 13.
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jan1.Size = new System.Drawing.Size(SIRKA, 13);
                // The float is turned into text in the current culture's number format. jedIMP[0]
                // must be between 0 and 5, or JEDN throws.
                textBox_jan1.Text = ENERG + JEDN[jedIMP[0]];
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jan2.Size = new System.Drawing.Size(SIRKA, 13);
                textBox_jan2.Text = ENERG + JEDN[jedIMP[1]];
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jan3.Size = new System.Drawing.Size(SIRKA, 13);
                textBox_jan3.Text = ENERG + JEDN[jedIMP[2]];
            }

            // From February on, the text is set before the size. The two steps do not depend on
            // each other, so their order makes no difference.
            if (MESIAC == 2)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_feb1.Size = new System.Drawing.Size(SIRKA, 13);
                textBox_feb1.Text = ENERG + JEDN[jedIMP[0]];
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_feb2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_feb2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_feb3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_feb3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 3)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_mar1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_mar1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_mar2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_mar2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_mar3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_mar3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 4)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_apr1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_apr1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_apr2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_apr2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_apr3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_apr3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 5)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_maj1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_maj1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_maj2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_maj2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_maj3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_maj3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 6)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_jun1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jun1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_jun2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jun2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_jun3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jun3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 7)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_jul1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jul1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_jul2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jul2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_jul3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_jul3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 8)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_aug1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_aug1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_aug2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_aug2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_aug3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_aug3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 9)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_sep1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_sep1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_sep2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_sep2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_sep3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_sep3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 10)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_okt1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_okt1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_okt2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_okt2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_okt3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_okt3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 11)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_nov1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_nov1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_nov2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_nov2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_nov3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_nov3.Size = new System.Drawing.Size(SIRKA, 13);
            }

            if (MESIAC == 12)
            {
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_dec1.Text = ENERG + JEDN[jedIMP[0]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_dec1.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_dec2.Text = ENERG + JEDN[jedIMP[1]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_dec2.Size = new System.Drawing.Size(SIRKA, 13);
                ENERG = ReadEN(ADR);
                ADR = ADR + 4;
                Pomer = PomerGrafENERGIA(ENERG);
                textBox_dec3.Text = ENERG + JEDN[jedIMP[2]];
                SIRKA = 65 + (int)(ENERG * Pomer);
                this.textBox_dec3.Size = new System.Drawing.Size(SIRKA, 13);
            }
        }


        /// <summary>
        /// Rebuilds a float from four bytes read at ADRES. The bytes are copied in order into the
        /// float's own memory, and the first byte read goes to the lowest address, just as WriteEN
        /// stores them.
        /// </summary>
        unsafe float ReadEN(int ADRES)
        {
            float ENERG; //float is 4byte
            Byte PR;
            Byte nule = 0;
            byte* I = (byte*)&ENERG;

            // HGbuffer is a form member, so this call overwrites whatever other code last left in
            // it. At least four bytes are expected back.
            HGbuffer = ReadM(ADRES, 4, 1);

            *I = PR = HGbuffer[0];
            I++;
            if (PR == 255) { nule++; }
            *I = PR = HGbuffer[1];
            I++;
            if (PR == 255) { nule++; }
            *I = PR = HGbuffer[2];
            I++;
            if (PR == 255) { nule++; }
            *I = PR = HGbuffer[3];
            if (PR == 255) { nule++; }
            // Four 0xFF bytes would form a NaN. That pattern alone is returned as 0. Any other
            // mix, even three 0xFF bytes, is returned as it stands.
            if (nule == 4) { ENERG = 0; }
            return ENERG;
        }

        /// <summary>
        /// Stores the float's four bytes one at a time at ADR to ADR + 3, in memory order. A value
        /// written here reads back the same through ReadEN.
        /// </summary>
        unsafe void WriteEN(int ADR, float energia)
        {
            byte* I;

            I = (byte*)&energia;
            // Each WriteM call writes one byte. ADR++ moves the address forward after each call,
            // so the four bytes land next to each other.
            WriteM(ADR++, *(I), 1); //low
            I++;
            WriteM(ADR++, *(I), 1); //low+1
            I++;
            WriteM(ADR++, *(I), 1); //high-1
            I++;
            WriteM(ADR, *(I), 1); // high
        }

        /// <summary>
        /// Fills every month of one year with values that go up month by month for the three
        /// meters, at the same addresses ReadENERGIA reads from.
        /// </summary>
        void WriteENERG()
        {
            int ADR;
            float ENERG1 = 0.0f;
            float ENERG2 = 0.0f;
            float ENERG3 = 0.0f;

            System.Random random = new System.Random();
            // The loop runs once, for 2011 only.
            for (int ROK = 2011; ROK < 2012; ROK++)
            {
                for (int MESIAC = 1; MESIAC < 13; MESIAC++)
                {

                    // With ST_START_ROK = 11 the year term is zero, so January goes to 5851 to
                    // 5862 and December ends at 5851 + 132 + 11 = 5994.
                    int ROK1 = ROK - 2000;

                    //100 rokov x 12 mesiacov x 3 zdroje energie po 4 byte
                    ADR = (5851 + ((MESIAC - 1) * 12) + ((ROK1 - ST_START_ROK) * 144));

                    // (byte) keeps the low 8 bits of the random int, 0 to 255. Dividing by 32.4
                    // adds 0 to about 7.87 each month, so each value never goes down and is at
                    // most about 94.4 after 12 months.
                    ENERG1 = ENERG1 + (float)((byte)random.Next() / 32.4);

                    WriteEN(ADR, ENERG1);

                    ADR = ADR + 4;
                    ENERG2 = ENERG2 + (float)((byte)random.Next() / 32.4);
                    WriteEN(ADR, ENERG2);

                    ADR = ADR + 4;
                    ENERG3 = ENERG3 + (float)((byte)random.Next() / 32.4);
                    WriteEN(ADR, ENERG3);
                }
            }
        }

        private void stat_view_date()
        {
            // A shown month later than the current month must belong to last year. For example,
            // with MESIAC = 3 and ZOB_MESIAC = 11, the caption shows ROK - 1.
            int minuly_rok = 0;
            if (ZOB_MESIAC > MESIAC) { minuly_rok = 1; }//uz prve dni druheho mesiaca prepise dni 30 31 ,ak existuju v kalendari
        
            labelSTAT_DAY_YEAR.Text = "V roku : " + (ROK - minuly_rok);
            // MESIACE is indexed with the month number as it stands, so ZOB_MESIAC = 1 reads
            // MESIACE[1].
            labelDAY_STAT_NAPIS.Text = "Dňové maximá a minima z mesiaca " + MESIACE[ZOB_MESIAC];

            // ST_cidla chooses which pair of sources the two captions show: ST_C1 and ST_C2 when
            // it is 0, ST_C3 and ST_C4 for any other value.
            if (ST_cidla == 0)
            {
                // Indexes 0 to 31 are shown with a number starting at 1 (index 0 shows as 1) and
                // the name. Index 32 and up gets the other prefix and no number. Either way, the
                // name is found through nazvy_por and then nazvy.
                if (ST_C1 < 32) { labelST_CIDLO1.Text = "Štatistiky z čidla: " + ITS(ST_C1 + 1) + "_" + nazvy[(nazvy_por[ST_C1])]; }
                else { labelST_CIDLO1.Text = "Štatistiky z OT+  : " + nazvy[(nazvy_por[ST_C1])]; }

                   if (ST_C2 < 32) { labelST_CIDLO2.Text = "Štatistiky z čidla: " + ITS(ST_C2 + 1) + "_" + nazvy[(nazvy_por[ST_C2])]; }
                else { labelST_CIDLO2.Text = "Štatistiky z OT+  : " + nazvy[(nazvy_por[ST_C2])]; }
            }
            else
            {
                if (ST_C3 < 32) { labelST_CIDLO1.Text = "Štatistiky z čidla: "  + ITS(ST_C3 + 1) + "_" + nazvy[(nazvy_por[ST_C3])]; }
                else { labelST_CIDLO1.Text = "Štatistiky z OT+  : " + nazvy[(nazvy_por[ST_C3])]; }

                  if (ST_C4 < 32) { labelST_CIDLO2.Text = "Štatistiky z čidla: " + ITS(ST_C4 + 1) + "_" + nazvy[(nazvy_por[ST_C4])]; }
                else { labelST_CIDLO2.Text = "Štatistiky z OT+  : " + nazvy[(nazvy_por[ST_C4])]; }
            }

            // All the day 29 to 31 labels are first made visible again. Without this, labels
            // hidden for an earlier month such as February would stay hidden for a 31-day month.
            labelDAY29_MAX1.Visible = true; labelDAY29_MAX2.Visible = true; labelDEN29.Visible = true;
            labelDAY29_MIN1.Visible = true; labelDAY29_MIN2.Visible = true; labelDAY30_MAX1.Visible = true;
            labelDAY30_MAX2.Visible = true; labelDEN30.Visible = true; labelDAY30_MIN1.Visible = true;
            labelDAY30_MIN2.Visible = true; labelDAY31_MAX1.Visible = true; labelDAY31_MAX2.Visible = true;
            labelDEN31.Visible = true; labelDAY31_MIN1.Visible = true; labelDAY31_MIN2.Visible = true;

            // These are the 30-day months and February, so day 31 is hidden for them.
            if (ZOB_MESIAC == 2 || ZOB_MESIAC == 4 || ZOB_MESIAC == 6 || ZOB_MESIAC == 9 || ZOB_MESIAC == 11)
            {
                labelDAY31_MAX1.Visible = false; labelDAY31_MAX2.Visible = false; labelDEN31.Visible = false;
                labelDAY31_MIN1.Visible = false; labelDAY31_MIN2.Visible = false;
            }

            // February also loses day 30. Whether day 29 stays depends on the year check below.
            if (ZOB_MESIAC == 2)
            {
                labelDAY30_MAX1.Visible = false; labelDAY30_MAX2.Visible = false; labelDEN30.Visible = false;
                labelDAY30_MIN1.Visible = false; labelDAY30_MIN2.Visible = false;
            }

            // Uses the same adjusted year as the caption. February 2023 gives 23 % 4 = 3, so day
            // 29 is hidden; February 2024 gives 0, so it stays.
            int rok_mod4 = (ROK - minuly_rok - 2000) % 4;
            if (ZOB_MESIAC == 2 && rok_mod4 != 0)
            {
                labelDAY29_MAX1.Visible = false; labelDAY29_MAX2.Visible = false; labelDEN29.Visible = false;
                labelDAY29_MIN1.Visible = false; labelDAY29_MIN2.Visible = false;
            }

            // Repaints at once, so the new captions and visibility show before the handler
            // returns.
            this.Refresh();
        }
    } 
}
