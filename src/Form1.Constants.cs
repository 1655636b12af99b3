/*
 * Reads 32 numbered settings from the device through ReadM, lays them onto 32 rows of label,
 * NumericUpDown, range label and button, and lets each row's button queue a write of that row's
 * value. konfig_read_konst reads two 64-entry blocks back to back starting at 31412. The first
 * block holds per-row enable flags and minimums, the second the current values and maximums, and
 * row captions come from konf_read_text_HOD. Each buttonKONTnn_Click packs its row's value into a
 * 7-byte frame in ext_data2, fills the last byte from CalcCRC and then sets ext_cmd2. The handlers
 * do no I/O themselves; ext_data2 and ext_cmd2 are the only hand-off. Each frame's address bytes
 * give 31476 plus the row index, the same slot the second read loads into that row's Value.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace HouseGuard_VIEW
{
 public partial class Form1 : Form
 {
  /// <summary>
  /// Fills all 32 rows from two reads: block A at 31412 (flags 0–31, minimums 32–63), then block B
  /// at 31476 (values 0–31, maximums 32–63). Entry i of each half belongs to row i+1, so
  /// HGbuffer[5] and HGbuffer[37] both describe row 06. HGbuffer is overwritten by the second read,
  /// so everything taken from block A must be applied before that read.
  /// </summary>
  private void konfig_read_konst()
  {
   // Start address of block A; the 64 added below moves it to block B, so both reads depend on
   // this one value.
   int cim = 31412;
   // Block A: entries 0–31 are enable flags and entries 32–63 are the lower bounds, both applied
   // before HGbuffer is reassigned by the next read.
   HGbuffer = ReadM(cim, 64, 1);
   // 31412 + 64 = 31476, the start of block B, directly after block A. The button handlers encode
   // this same base address in their frames.
   cim += 64;
   // Only a flag of exactly 1 keeps a row usable; 0, 2 or any other value disables all four of its
   // controls. Nothing in this method sets Enabled back to true, so a row that was disabled stays
   // disabled when this runs again.
   if (HGbuffer[0] != 1)
   {
    labelKONST01.Enabled = false;
    numericUpDownKONST01.Enabled = false;
    labelKONST_MA_MI01.Enabled = false;
    buttonKONT01.Enabled = false;
   }
   if (HGbuffer[1] != 1)
   {
    labelKONST02.Enabled = false;
    numericUpDownKONST02.Enabled = false;
    labelKONST_MA_MI02.Enabled = false;
    buttonKONT02.Enabled = false;
   }
   if (HGbuffer[2] != 1)
   {
    labelKONST03.Enabled = false;
    numericUpDownKONST03.Enabled = false;
    labelKONST_MA_MI03.Enabled = false;
    buttonKONT03.Enabled = false;
   }
   if (HGbuffer[3] != 1)
   {
    labelKONST04.Enabled = false;
    numericUpDownKONST04.Enabled = false;
    labelKONST_MA_MI04.Enabled = false;
    buttonKONT04.Enabled = false;
   }
   if (HGbuffer[4] != 1)
   {
    labelKONST05.Enabled = false;
    numericUpDownKONST05.Enabled = false;
    labelKONST_MA_MI05.Enabled = false;
    buttonKONT05.Enabled = false;
   }
   if (HGbuffer[5] != 1)
   {
    labelKONST06.Enabled = false;
    numericUpDownKONST06.Enabled = false;
    labelKONST_MA_MI06.Enabled = false;
    buttonKONT06.Enabled = false;
   }
   if (HGbuffer[6] != 1)
   {
    labelKONST07.Enabled = false;
    numericUpDownKONST07.Enabled = false;
    labelKONST_MA_MI07.Enabled = false;
    buttonKONT07.Enabled = false;
   }
   if (HGbuffer[7] != 1)
   {
    labelKONST08.Enabled = false;
    numericUpDownKONST08.Enabled = false;
    labelKONST_MA_MI08.Enabled = false;
    buttonKONT08.Enabled = false;
   }
   if (HGbuffer[8] != 1)
   {
    labelKONST09.Enabled = false;
    numericUpDownKONST09.Enabled = false;
    labelKONST_MA_MI09.Enabled = false;
    buttonKONT09.Enabled = false;
   }
   if (HGbuffer[9] != 1)
   {
    labelKONST10.Enabled = false;
    numericUpDownKONST10.Enabled = false;
    labelKONST_MA_MI10.Enabled = false;
    buttonKONT10.Enabled = false;
   }
   if (HGbuffer[10] != 1)
   {
    labelKONST11.Enabled = false;
    numericUpDownKONST11.Enabled = false;
    labelKONST_MA_MI11.Enabled = false;
    buttonKONT11.Enabled = false;
   }
   if (HGbuffer[11] != 1)
   {
    labelKONST12.Enabled = false;
    numericUpDownKONST12.Enabled = false;
    labelKONST_MA_MI12.Enabled = false;
    buttonKONT12.Enabled = false;
   }
   if (HGbuffer[12] != 1)
   {
    labelKONST13.Enabled = false;
    numericUpDownKONST13.Enabled = false;
    labelKONST_MA_MI13.Enabled = false;
    buttonKONT13.Enabled = false;
   }
   if (HGbuffer[13] != 1)
   {
    labelKONST14.Enabled = false;
    numericUpDownKONST14.Enabled = false;
    labelKONST_MA_MI14.Enabled = false;
    buttonKONT14.Enabled = false;
   }
   if (HGbuffer[14] != 1)
   {
    labelKONST15.Enabled = false;
    numericUpDownKONST15.Enabled = false;
    labelKONST_MA_MI15.Enabled = false;
    buttonKONT15.Enabled = false;
   }
   if (HGbuffer[15] != 1)
   {
    labelKONST16.Enabled = false;
    numericUpDownKONST16.Enabled = false;
    labelKONST_MA_MI16.Enabled = false;
    buttonKONT16.Enabled = false;
   }
   if (HGbuffer[16] != 1)
   {
    labelKONST17.Enabled = false;
    numericUpDownKONST17.Enabled = false;
    labelKONST_MA_MI17.Enabled = false;
    buttonKONT17.Enabled = false;
   }
   if (HGbuffer[17] != 1)
   {
    labelKONST18.Enabled = false;
    numericUpDownKONST18.Enabled = false;
    labelKONST_MA_MI18.Enabled = false;
    buttonKONT18.Enabled = false;
   }
   if (HGbuffer[18] != 1)
   {
    labelKONST19.Enabled = false;
    numericUpDownKONST19.Enabled = false;
    labelKONST_MA_MI19.Enabled = false;
    buttonKONT19.Enabled = false;
   }
   if (HGbuffer[19] != 1)
   {
    labelKONST20.Enabled = false;
    numericUpDownKONST20.Enabled = false;
    labelKONST_MA_MI20.Enabled = false;
    buttonKONT20.Enabled = false;
   }
   if (HGbuffer[20] != 1)
   {
    labelKONST21.Enabled = false;
    numericUpDownKONST21.Enabled = false;
    labelKONST_MA_MI21.Enabled = false;
    buttonKONT21.Enabled = false;
   }
   if (HGbuffer[21] != 1)
   {
    labelKONST22.Enabled = false;
    numericUpDownKONST22.Enabled = false;
    labelKONST_MA_MI22.Enabled = false;
    buttonKONT22.Enabled = false;
   }
   if (HGbuffer[22] != 1)
   {
    labelKONST23.Enabled = false;
    numericUpDownKONST23.Enabled = false;
    labelKONST_MA_MI23.Enabled = false;
    buttonKONT23.Enabled = false;
   }
   if (HGbuffer[23] != 1)
   {
    labelKONST24.Enabled = false;
    numericUpDownKONST24.Enabled = false;
    labelKONST_MA_MI24.Enabled = false;
    buttonKONT24.Enabled = false;
   }
   if (HGbuffer[24] != 1)
   {
    labelKONST25.Enabled = false;
    numericUpDownKONST25.Enabled = false;
    labelKONST_MA_MI25.Enabled = false;
    buttonKONT25.Enabled = false;
   }
   if (HGbuffer[25] != 1)
   {
    labelKONST26.Enabled = false;
    numericUpDownKONST26.Enabled = false;
    labelKONST_MA_MI26.Enabled = false;
    buttonKONT26.Enabled = false;
   }
   if (HGbuffer[26] != 1)
   {
    labelKONST27.Enabled = false;
    numericUpDownKONST27.Enabled = false;
    labelKONST_MA_MI27.Enabled = false;
    buttonKONT27.Enabled = false;
   }
   if (HGbuffer[27] != 1)
   {
    labelKONST28.Enabled = false;
    numericUpDownKONST28.Enabled = false;
    labelKONST_MA_MI28.Enabled = false;
    buttonKONT28.Enabled = false;
   }
   if (HGbuffer[28] != 1)
   {
    labelKONST29.Enabled = false;
    numericUpDownKONST29.Enabled = false;
    labelKONST_MA_MI29.Enabled = false;
    buttonKONT29.Enabled = false;
   }
   if (HGbuffer[29] != 1)
   {
    labelKONST30.Enabled = false;
    numericUpDownKONST30.Enabled = false;
    labelKONST_MA_MI30.Enabled = false;
    buttonKONT30.Enabled = false;
   }
   if (HGbuffer[30] != 1)
   {
    labelKONST31.Enabled = false;
    numericUpDownKONST31.Enabled = false;
    labelKONST_MA_MI31.Enabled = false;
    buttonKONT31.Enabled = false;
   }
   if (HGbuffer[31] != 1)
   {
    labelKONST32.Enabled = false;
    numericUpDownKONST32.Enabled = false;
    labelKONST_MA_MI32.Enabled = false;
    buttonKONT32.Enabled = false;
   }
   // Minimums come from entries 32–63, offset by 32 from the flag of the same row. ertek is reused
   // for every row, with each one getting its own freshly read entry.
   int ertek = HGbuffer[32];
   numericUpDownKONST01.Minimum = ertek;
   // Plain assignment resets the range label on every call, so text from an earlier run never
   // builds up. Only the opening part is written here; the maximum is appended once block B is
   // read, giving for example "( 5 , 40 )" when ITS_K renders min 5 and max 40 as those digits.
   labelKONST_MA_MI01.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[33];
   numericUpDownKONST02.Minimum = ertek;
   labelKONST_MA_MI02.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[34];
   numericUpDownKONST03.Minimum = ertek;
   labelKONST_MA_MI03.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[35];
   numericUpDownKONST04.Minimum = ertek;
   labelKONST_MA_MI04.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[36];
   numericUpDownKONST05.Minimum = ertek;
   labelKONST_MA_MI05.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[37];
   numericUpDownKONST06.Minimum = ertek;
   labelKONST_MA_MI06.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[38];
   numericUpDownKONST07.Minimum = ertek;
   labelKONST_MA_MI07.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[39];
   numericUpDownKONST08.Minimum = ertek;
   labelKONST_MA_MI08.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[40];
   numericUpDownKONST09.Minimum = ertek;
   labelKONST_MA_MI09.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[41];
   numericUpDownKONST10.Minimum = ertek;
   labelKONST_MA_MI10.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[42];
   numericUpDownKONST11.Minimum = ertek;
   labelKONST_MA_MI11.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[43];
   numericUpDownKONST12.Minimum = ertek;
   labelKONST_MA_MI12.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[44];
   numericUpDownKONST13.Minimum = ertek;
   labelKONST_MA_MI13.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[45];
   numericUpDownKONST14.Minimum = ertek;
   labelKONST_MA_MI14.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[46];
   numericUpDownKONST15.Minimum = ertek;
   labelKONST_MA_MI15.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[47];
   numericUpDownKONST16.Minimum = ertek;
   labelKONST_MA_MI16.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[48];
   numericUpDownKONST17.Minimum = ertek;
   labelKONST_MA_MI17.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[49];
   numericUpDownKONST18.Minimum = ertek;
   labelKONST_MA_MI18.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[50];
   numericUpDownKONST19.Minimum = ertek;
   labelKONST_MA_MI19.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[51];
   numericUpDownKONST20.Minimum = ertek;
   labelKONST_MA_MI20.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[52];
   numericUpDownKONST21.Minimum = ertek;
   labelKONST_MA_MI21.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[53];
   numericUpDownKONST22.Minimum = ertek;
   labelKONST_MA_MI22.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[54];
   numericUpDownKONST23.Minimum = ertek;
   labelKONST_MA_MI23.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[55];
   numericUpDownKONST24.Minimum = ertek;
   labelKONST_MA_MI24.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[56];
   numericUpDownKONST25.Minimum = ertek;
   labelKONST_MA_MI25.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[57];
   numericUpDownKONST26.Minimum = ertek;
   labelKONST_MA_MI26.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[58];
   numericUpDownKONST27.Minimum = ertek;
   labelKONST_MA_MI27.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[59];
   numericUpDownKONST28.Minimum = ertek;
   labelKONST_MA_MI28.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[60];
   numericUpDownKONST29.Minimum = ertek;
   labelKONST_MA_MI29.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[61];
   numericUpDownKONST30.Minimum = ertek;
   labelKONST_MA_MI30.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[62];
   numericUpDownKONST31.Minimum = ertek;
   labelKONST_MA_MI31.Text = "( " + ITS_K(ertek) + " , ";
   ertek = HGbuffer[63];
   numericUpDownKONST32.Minimum = ertek;
   labelKONST_MA_MI32.Text = "( " + ITS_K(ertek) + " , ";
   // Reuses cim, now 31476, to fetch block B into the same buffer. Any change to the flag or
   // minimum handling must stay above this line, because block A is gone after it.
   HGbuffer = ReadM(cim, 64, 1);
   // Current values are entries 0–31 of block B, with entry i going to row i+1. This is the same
   // slot each row's button writes back to, so what the control shows after a load is what the
   // device holds at 31476 + i.
   numericUpDownKONST01.Value = HGbuffer[0];
   numericUpDownKONST02.Value = HGbuffer[1];
   numericUpDownKONST03.Value = HGbuffer[2];
   numericUpDownKONST04.Value = HGbuffer[3];
   numericUpDownKONST05.Value = HGbuffer[4];
   numericUpDownKONST06.Value = HGbuffer[5];
   numericUpDownKONST07.Value = HGbuffer[6];
   numericUpDownKONST08.Value = HGbuffer[7];
   numericUpDownKONST09.Value = HGbuffer[8];
   numericUpDownKONST10.Value = HGbuffer[9];
   numericUpDownKONST11.Value = HGbuffer[10];
   numericUpDownKONST12.Value = HGbuffer[11];
   numericUpDownKONST13.Value = HGbuffer[12];
   numericUpDownKONST14.Value = HGbuffer[13];
   numericUpDownKONST15.Value = HGbuffer[14];
   numericUpDownKONST16.Value = HGbuffer[15];
   numericUpDownKONST17.Value = HGbuffer[16];
   numericUpDownKONST18.Value = HGbuffer[17];
   numericUpDownKONST19.Value = HGbuffer[18];
   numericUpDownKONST20.Value = HGbuffer[19];
   numericUpDownKONST21.Value = HGbuffer[20];
   numericUpDownKONST22.Value = HGbuffer[21];
   numericUpDownKONST23.Value = HGbuffer[22];
   numericUpDownKONST24.Value = HGbuffer[23];
   numericUpDownKONST25.Value = HGbuffer[24];
   numericUpDownKONST26.Value = HGbuffer[25];
   numericUpDownKONST27.Value = HGbuffer[26];
   numericUpDownKONST28.Value = HGbuffer[27];
   numericUpDownKONST29.Value = HGbuffer[28];
   numericUpDownKONST30.Value = HGbuffer[29];
   numericUpDownKONST31.Value = HGbuffer[30];
   numericUpDownKONST32.Value = HGbuffer[31];
   // Upper bounds are entries 32–63 of block B, mirroring the layout of the minimums in block A.
   // ertek is reassigned here, so its earlier values from block A no longer matter.
   ertek = HGbuffer[32];
   numericUpDownKONST01.Maximum = ertek;
   // Appending with += completes the text started from block A. It relies on the minimum part
   // having been written first in this same call.
   labelKONST_MA_MI01.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[33];
   numericUpDownKONST02.Maximum = ertek;
   labelKONST_MA_MI02.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[34];
   numericUpDownKONST03.Maximum = ertek;
   labelKONST_MA_MI03.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[35];
   numericUpDownKONST04.Maximum = ertek;
   labelKONST_MA_MI04.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[36];
   numericUpDownKONST05.Maximum = ertek;
   labelKONST_MA_MI05.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[37];
   numericUpDownKONST06.Maximum = ertek;
   labelKONST_MA_MI06.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[38];
   numericUpDownKONST07.Maximum = ertek;
   labelKONST_MA_MI07.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[39];
   numericUpDownKONST08.Maximum = ertek;
   labelKONST_MA_MI08.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[40];
   numericUpDownKONST09.Maximum = ertek;
   labelKONST_MA_MI09.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[41];
   numericUpDownKONST10.Maximum = ertek;
   labelKONST_MA_MI10.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[42];
   numericUpDownKONST11.Maximum = ertek;
   labelKONST_MA_MI11.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[43];
   numericUpDownKONST12.Maximum = ertek;
   labelKONST_MA_MI12.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[44];
   numericUpDownKONST13.Maximum = ertek;
   labelKONST_MA_MI13.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[45];
   numericUpDownKONST14.Maximum = ertek;
   labelKONST_MA_MI14.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[46];
   numericUpDownKONST15.Maximum = ertek;
   labelKONST_MA_MI15.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[47];
   numericUpDownKONST16.Maximum = ertek;
   labelKONST_MA_MI16.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[48];
   numericUpDownKONST17.Maximum = ertek;
   labelKONST_MA_MI17.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[49];
   numericUpDownKONST18.Maximum = ertek;
   labelKONST_MA_MI18.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[50];
   numericUpDownKONST19.Maximum = ertek;
   labelKONST_MA_MI19.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[51];
   numericUpDownKONST20.Maximum = ertek;
   labelKONST_MA_MI20.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[52];
   numericUpDownKONST21.Maximum = ertek;
   labelKONST_MA_MI21.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[53];
   numericUpDownKONST22.Maximum = ertek;
   labelKONST_MA_MI22.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[54];
   numericUpDownKONST23.Maximum = ertek;
   labelKONST_MA_MI23.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[55];
   numericUpDownKONST24.Maximum = ertek;
   labelKONST_MA_MI24.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[56];
   numericUpDownKONST25.Maximum = ertek;
   labelKONST_MA_MI25.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[57];
   numericUpDownKONST26.Maximum = ertek;
   labelKONST_MA_MI26.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[58];
   numericUpDownKONST27.Maximum = ertek;
   labelKONST_MA_MI27.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[59];
   numericUpDownKONST28.Maximum = ertek;
   labelKONST_MA_MI28.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[60];
   numericUpDownKONST29.Maximum = ertek;
   labelKONST_MA_MI29.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[61];
   numericUpDownKONST30.Maximum = ertek;
   labelKONST_MA_MI30.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[62];
   numericUpDownKONST31.Maximum = ertek;
   labelKONST_MA_MI31.Text += ITS_K(ertek) + " )";
   ertek = HGbuffer[63];
   numericUpDownKONST32.Maximum = ertek;
   labelKONST_MA_MI32.Text += ITS_K(ertek) + " )";
   // Each caption comes from konf_read_text_HOD with a zero-based index, so row 01 uses 0 and row
   // 32 uses 31. Captions are set even on rows disabled above, so a disabled row still shows its
   // name.
   labelKONST01.Text = konf_read_text_HOD(0);
   labelKONST02.Text = konf_read_text_HOD(1);
   labelKONST03.Text = konf_read_text_HOD(2);
   labelKONST04.Text = konf_read_text_HOD(3);
   labelKONST05.Text = konf_read_text_HOD(4);
   labelKONST06.Text = konf_read_text_HOD(5);
   labelKONST07.Text = konf_read_text_HOD(6);
   labelKONST08.Text = konf_read_text_HOD(7);
   labelKONST09.Text = konf_read_text_HOD(8);
   labelKONST10.Text = konf_read_text_HOD(9);
   labelKONST11.Text = konf_read_text_HOD(10);
   labelKONST12.Text = konf_read_text_HOD(11);
   labelKONST13.Text = konf_read_text_HOD(12);
   labelKONST14.Text = konf_read_text_HOD(13);
   labelKONST15.Text = konf_read_text_HOD(14);
   labelKONST16.Text = konf_read_text_HOD(15);
   labelKONST17.Text = konf_read_text_HOD(16);
   labelKONST18.Text = konf_read_text_HOD(17);
   labelKONST19.Text = konf_read_text_HOD(18);
   labelKONST20.Text = konf_read_text_HOD(19);
   labelKONST21.Text = konf_read_text_HOD(20);
   labelKONST22.Text = konf_read_text_HOD(21);
   labelKONST23.Text = konf_read_text_HOD(22);
   labelKONST24.Text = konf_read_text_HOD(23);
   labelKONST25.Text = konf_read_text_HOD(24);
   labelKONST26.Text = konf_read_text_HOD(25);
   labelKONST27.Text = konf_read_text_HOD(26);
   labelKONST28.Text = konf_read_text_HOD(27);
   labelKONST29.Text = konf_read_text_HOD(28);
   labelKONST30.Text = konf_read_text_HOD(29);
   labelKONST31.Text = konf_read_text_HOD(30);
   labelKONST32.Text = konf_read_text_HOD(31);
  }
  /// <summary>
  /// Queues a write of row 01's value without sending anything itself. Each handler builds [6,
  /// high, low, value, 0, 117, crc] into ext_data2, and only the address pair and the source
  /// control differ between handlers. Here 122*256 + 244 = 31476, which is block B entry 0, the
  /// slot konfig_read_konst loads into numericUpDownKONST01.Value.
  /// </summary>
  private void buttonKONT01_Click(object sender, EventArgs e)
  {
   // Placeholder that holds index 6 open while the array is built; its 0 is replaced once CalcCRC
   // has run.
   byte b = 0;
   // The (int) cast drops any fractional part of the decimal Value. Later only its low byte goes
   // into the frame, so the one-byte slot carries 0–255 exactly.
   int num = (int)numericUpDownKONST01.Value;
   // Positions 1 and 2 are the high and low bytes of the target address, and position 3 is the
   // value. Position 6 is a placeholder at this point because the check value cannot be computed
   // until positions 0–5 are in place.
   ext_data2 = new byte[]
   {
    6, 
    122,
    244,
    (byte)num, 
    0, 
    117, 
    b
   };
   // CalcCRC is called with 6, the count of bytes in front of the trailing slot, so the
   // placeholder at index 6 does not feed into the result.
   b = CalcCRC(ext_data2, 6);
   // The array literal took a copy of b's earlier 0, so reassigning b above does not change
   // ext_data2. This explicit store is what puts the CRC into the frame.
   ext_data2[6] = b;
   // The flag is set only after the complete frame, CRC included, is in ext_data2. Any code that
   // acts on ext_cmd2 therefore sees the finished frame. A second click before that code runs
   // replaces ext_data2, so only the newest frame stays queued.
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 02 targets 122*256 + 245 = 31477, block B entry 1. Each later row adds one to the low
  /// address byte.
  /// </summary>
  private void buttonKONT02_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST02.Value;
   // Apart from the address pair and the control it reads, this frame has exactly the same layout
   // and constants as row 01's.
   ext_data2 = new byte[]
   {
    6, 
    122,
    245,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 03 targets 122/246 = 31478, block B entry 2.
  /// </summary>
  private void buttonKONT03_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST03.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    246,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 04 targets 122/247 = 31479, block B entry 3.
  /// </summary>
  private void buttonKONT04_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST04.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    247,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 05 targets 122/248 = 31480, block B entry 4.
  /// </summary>
  private void buttonKONT05_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST05.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    248,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 06 targets 122/249 = 31481, block B entry 5.
  /// </summary>
  private void buttonKONT06_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST06.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    249,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 07 targets 122/250 = 31482, block B entry 6.
  /// </summary>
  private void buttonKONT07_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST07.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    250,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 08 targets 122/251 = 31483, block B entry 7.
  /// </summary>
  private void buttonKONT08_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST08.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    251,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 09 targets 122/252 = 31484, block B entry 8.
  /// </summary>
  private void buttonKONT09_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST09.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    252,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 10 targets 122/253 = 31485, block B entry 9.
  /// </summary>
  private void buttonKONT10_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST10.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    253,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 11 targets 122/254 = 31486, block B entry 10.
  /// </summary>
  private void buttonKONT11_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST11.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    254,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 12 reaches the top of the low byte: byte.MaxValue is 255, so the target is 122*256 + 255 =
  /// 31487, block B entry 11.
  /// </summary>
  private void buttonKONT12_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST12.Value;
   ext_data2 = new byte[]
   {
    6, 
    122,
    byte.MaxValue,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 13 carries into the high byte: 31476 + 12 = 31488 = 123*256 + 0. From here on the high
  /// byte stays 123 and the low byte runs upward from 0.
  /// </summary>
  private void buttonKONT13_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST13.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    0,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 14 targets 123/1 = 31489, block B entry 13.
  /// </summary>
  private void buttonKONT14_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST14.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    1,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 15 targets 123/2 = 31490, block B entry 14.
  /// </summary>
  private void buttonKONT15_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST15.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    2,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 16 targets 123/3 = 31491, block B entry 15.
  /// </summary>
  private void buttonKONT16_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST16.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    3,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 17 targets 123/4 = 31492, block B entry 16.
  /// </summary>
  private void buttonKONT17_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST17.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    4,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 18 targets 123/5 = 31493, block B entry 17.
  /// </summary>
  private void buttonKONT18_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST18.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    5,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 19 targets 123/6 = 31494, block B entry 18.
  /// </summary>
  private void buttonKONT19_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST19.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    6,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 20 targets 123/7 = 31495, block B entry 19.
  /// </summary>
  private void buttonKONT20_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST20.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    7,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 21 targets 123/8 = 31496, block B entry 20.
  /// </summary>
  private void buttonKONT21_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST21.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    8,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 22 targets 123/9 = 31497, block B entry 21.
  /// </summary>
  private void buttonKONT22_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST22.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    9,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 23 targets 123/10 = 31498, block B entry 22.
  /// </summary>
  private void buttonKONT23_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST23.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    10,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 24 targets 123/11 = 31499, block B entry 23.
  /// </summary>
  private void buttonKONT24_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST24.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    11,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 25 targets 123/12 = 31500, block B entry 24.
  /// </summary>
  private void buttonKONT25_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST25.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    12,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 26 targets 123/13 = 31501, block B entry 25.
  /// </summary>
  private void buttonKONT26_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST26.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    13,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 27 targets 123/14 = 31502, block B entry 26.
  /// </summary>
  private void buttonKONT27_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST27.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    14,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 28 targets 123/15 = 31503, block B entry 27.
  /// </summary>
  private void buttonKONT28_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST28.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    15,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 29 targets 123/16 = 31504, block B entry 28.
  /// </summary>
  private void buttonKONT29_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST29.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    16,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 30 targets 123/17 = 31505, block B entry 29.
  /// </summary>
  private void buttonKONT30_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST30.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    17,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 31 targets 123/18 = 31506, block B entry 30.
  /// </summary>
  private void buttonKONT31_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST31.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    18,
    (byte)num, 
    0, 
    117, 
    b
   };
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   ext_cmd2 = true;
  }
  /// <summary>
  /// Row 32 targets 123/19 = 31507, block B entry 31, the last value slot. The next address, 31508,
  /// is entry 32, where konfig_read_konst reads row 01's maximum, so no handler writes into the
  /// maximum half.
  /// </summary>
  private void buttonKONT32_Click(object sender, EventArgs e)
  {
   byte b = 0;
   int num = (int)numericUpDownKONST32.Value;
   ext_data2 = new byte[]
   {
    6, 
    123,
    19,
    (byte)num, 
    0, 
    117, 
    b
   };
   // As in every handler, the CRC is computed only after the address and value bytes are final.
   // Changing any of positions 0–5 after this call would leave a stale check byte.
   b = CalcCRC(ext_data2, 6);
   ext_data2[6] = b;
   // Raised last, as in the other 31 handlers, so ext_cmd2 is never true while ext_data2 still
   // holds the 0 placeholder at index 6.
   ext_cmd2 = true;
  }
 }
}
