/*
 * Decodes consecutive sections of the byte array HGbuffer into text on the form's labels,
 * checkboxes and buttons. Each reader takes bytes at the shared cursor NB and advances it past
 * what it used, so the readers must be called in the order the sections sit in the buffer. Each
 * must also consume exactly its section's size, or every later field shifts. ReadOT decodes
 * status, setpoint, calendar and counter fields only when OT_STAV is 1. ReadIMP decodes
 * temperatures and flows, ReadENER decodes eight unit-tagged counters, and ReadPR_VY decodes two
 * bit fields into a binary display and ten switch buttons.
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
        /// Parses three consecutive groups of fields (two shorter groups with the same layout, then
        /// a longer one with its own bit meanings), followed by 17 message bytes. Multi-byte
        /// numbers are read high byte first, because C# evaluates the left HGbuffer[NB++] operand
        /// before the right one.
        /// </summary>
        private void ReadOT()
        {
            string s1 = "";
            byte b1;

            // OT_STAV gates the whole block. When it is not 1, nothing is displayed and the else
            // branch only moves NB forward.
            if (OT_STAV == 1)
            {
                // 02. stav casti HGUARD
                b1 = HGbuffer[NB++];
                // Each set bit appends its tag, so several tags can appear together, and a zero
                // byte leaves just "Status :". Bits are tested in the order 1, 0, 4, 3, 2, so the
                // text order is not the bit order. Bits 5 to 7 are ignored.
                s1 = "Status :";
                if ((b1 & 0b00000010) > 0) { s1 += " TUV "; }
                if ((b1 & 0b00000001) > 0) { s1 += " UK "; }
                if ((b1 & 0b00010000) > 0) { s1 += " UK2 "; }
                if ((b1 & 0b00001000) > 0) { s1 += " EKV "; }
                if ((b1 & 0b00000100) > 0) { s1 += " CHL "; }
                labelOT_HG_STATUS.Text = s1;
                // 03. UK
                labelOT_HG_UK.Text = "Požadovaná teplota UK :       " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 04. mod
                labelOT_HG_MOD.Text = "Modulácia :                            " + OT_HOD((sbyte)HGbuffer[NB++]) + " %";
                // 05. ter_izby_poz
                labelOT_HG_NAST_IZB.Text = "Pož. tep. pre izbu :                  " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 06. ter_izby_akt
                labelOT_HG_AKT_IZB.Text = "Teplota v izbe :                       " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 07. TUV
                labelOT_HG_TUV.Text = "Požadovaná teplota TUV :     " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 08. max_UKv
                labelOT_HG_MAX_UK.Text = "MAX dov. tep. UK :                " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // A1.9
                b1 = HGbuffer[NB++];
                // Only bits 1 and 2 of this byte are shown; the others are dropped.
                s1 = "Reset , plnenie vodou : ";
                if ((b1 & 0b00000010) > 0) { s1 += " RESET "; }
                if ((b1 & 0b00000100) > 0) { s1 += " Pln. UK vodou "; }
                labelOT_HG_RST_PLN.Text = s1;
                // A1.10
                labelOT_HG_EKV.Text = "Pomer EKV krivky :                 " + Convert.ToString((float)(HGbuffer[NB++] * 256 + HGbuffer[NB++]) / 256);
                // A1.11
                b1 = HGbuffer[NB++];
                // The raw byte is shown in decimal and then kept in b1 as the mask for the
                // checkbox block below, so this read must stay directly before that block.
                labelOT_HG_SET.Text = "Priorita :                                   " + b1;
                // KONIEC  1.OT PAGE
                if (checkBoxOT_Manual.Checked == false)
                {
                    // Checkboxes are overwritten only while checkBoxOT_Manual is unticked; in
                    // manual mode the user's ticks are left alone. Bit 0 drives the first box
                    // through bit 7 for the last. For example, b1 = 0b00000101 ticks STATUS and
                    // AKT_IZB and clears the other six.
                    if ((b1 & 0b00000001) > 0) { checkBoxOT_HG_STATUS.Checked = true; } else { checkBoxOT_HG_STATUS.Checked = false; }
                    if ((b1 & 0b00000010) > 0) { checkBoxOT_HG_EKV.Checked = true; } else { checkBoxOT_HG_EKV.Checked = false; }
                    if ((b1 & 0b00000100) > 0) { checkBoxOT_HG_AKT_IZB.Checked = true; } else { checkBoxOT_HG_AKT_IZB.Checked = false; }
                    if ((b1 & 0b00001000) > 0) { checkBoxOT_HG_NAST_IZB.Checked = true; } else { checkBoxOT_HG_NAST_IZB.Checked = false; }
                    if ((b1 & 0b00010000) > 0) { checkBoxOT_HG_TUV.Checked = true; } else { checkBoxOT_HG_TUV.Checked = false; }
                    if ((b1 & 0b00100000) > 0) { checkBoxOT_HG_MOD.Checked = true; } else { checkBoxOT_HG_MOD.Checked = false; }
                    if ((b1 & 0b01000000) > 0) { checkBoxOT_HG_MAX_UK.Checked = true; } else { checkBoxOT_HG_MAX_UK.Checked = false; }
                    if ((b1 & 0b10000000) > 0) { checkBoxOT_HG_UK.Checked = true; } else { checkBoxOT_HG_UK.Checked = false; }
                }
                // A1.12
                b1 = HGbuffer[NB++];
                // A first byte of 0x80 (-128 as sbyte) marks the calendar as not loaded. Both
                // branches still read a second byte, so NB always advances by 2 here.
                s1 = "Kalendár : ";
                if ((sbyte)b1 != -128)
                {
                    // The low five bits give the number shown before the colon, and the top three
                    // bits give the weekday 1 to 7; a weekday of 0 appends no name. For example,
                    // 0x4A = 0b01001010 gives iday = 10 and weekday 2, which appends " Utorok ".
                    int iday = (b1 & 0b00011111);
                    b1 &= 0b11100000; b1 >>= 5;

                    if (b1 == 1) { s1 += " Pondelok "; }
                    if (b1 == 2) { s1 += " Utorok "; }
                    if (b1 == 3) { s1 += " Streda "; }
                    if (b1 == 4) { s1 += " Štvrtok "; }
                    if (b1 == 5) { s1 += " Piatok "; }
                    if (b1 == 6) { s1 += " Sobota "; }
                    if (b1 == 7) { s1 += " Nedeľa "; }

                    b1 = HGbuffer[NB++];
                    // The second byte is shown after the colon, and both numbers are formatted by
                    // ITS.
                    s1 += ITS(iday) + ":" + ITS(b1);
                }
                else
                {
                    // This byte is read only to keep NB aligned with the buffer layout.
                    b1 = HGbuffer[NB++];
                    s1 += " ... nenačítané ...";
                }
                labelOT_HG_KALENDAR.Text = s1;
                // A1.16
                byte ot_fw = HGbuffer[NB++];
                // A1.17
                NB += 4;


                // dokumentacia OT_P_01_BF 34-35
                // 01. stav kotla
                b1 = HGbuffer[NB++];
                // The second group starts here and repeats the first group's status bit order.
                s1 = "Status :";
                if ((b1 & 0b00000010) > 0) { s1 += " TUV "; }
                if ((b1 & 0b00000001) > 0) { s1 += " UK "; }
                if ((b1 & 0b00010000) > 0) { s1 += " UK2 "; }
                if ((b1 & 0b00001000) > 0) { s1 += " EKV "; }
                if ((b1 & 0b00000100) > 0) { s1 += " CHL "; }
                labelOT_OV_STATUS.Text = s1;
                // 02. UK
                labelOT_OV_UK.Text = "Požadovaná teplota UK :       " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 03. mod
                labelOT_OV_MOD.Text = "Modulácia :                            " + OT_HOD((sbyte)HGbuffer[NB++]) + " %";
                // 04. ter_izby_poz
                labelOT_OV_NAST_IZB.Text = "Pož. tep. pre izbu :                  " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 05. ter_izby_akt
                labelOT_OV_AKT_IZB.Text = "Teplota v izbe :                       " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 06. TUV
                labelOT_OV_TUV.Text = "Požadovaná teplota TUV :     " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 07. max_UKv
                labelOT_OV_MAX_UK.Text = "MAX dov. tep. UK :                " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 08. resetovanie 
                b1 = HGbuffer[NB++];
                // Same layout as the first group's reset/fill byte: only bits 1 and 2 produce
                // text.
                s1 = "Reset , plnenie vodou : ";
                if ((b1 & 0b00000010) > 0) { s1 += " RESET "; }
                if ((b1 & 0b00000100) > 0) { s1 += " Pln. UK vodou "; }
                labelOT_OV_RST_PLN.Text = s1;
                // 09. EKV zlomovy bod krivky
                labelOT_OV_EKV.Text = "Pomer EKV krivky :                 " + Convert.ToString((float)(HGbuffer[NB++] * 256 + HGbuffer[NB++]) / 256);
                // 10. UK2
                labelOT_OV_UK2.Text = "Požadovaná teplota UK2 :      " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 11. ter_izby_poz2
                labelOT_OV_NAST_IZB2.Text = "Pož. tep. pre izbu 2 :               " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 12. rezerva
                NB += 3;


                // dokumentacia OT_P_03_KV 55
                // 01. stav kotla
                b1 = HGbuffer[NB++];
                // The third group uses its own bit layout, which differs from the two groups
                // above. Bit 0 is ERR, bit 1 is UK, bit 2 is TUV, bit 3 is HORAK, bit 4 is CHL,
                // bit 5 is UK2 and bit 6 is DIAG. Bit 7 is ignored.
                s1 = "Status :";
                if ((b1 & 0b00000001) > 0) { s1 += " ERR "; }
                if ((b1 & 0b00000100) > 0) { s1 += " TUV "; }
                if ((b1 & 0b00000010) > 0) { s1 += " UK "; }
                if ((b1 & 0b00100000) > 0) { s1 += " UK2 "; }
                if ((b1 & 0b00001000) > 0) { s1 += " HORAK "; }
                if ((b1 & 0b00010000) > 0) { s1 += " CHL "; }
                if ((b1 & 0b01000000) > 0) { s1 += " DIAG "; }
                labelOT_KO_STATUS.Text = s1;
                // 02.konfiguracia kotla
                b1 = HGbuffer[NB++];
                // Configuration flags use bits 0 to 5; bits 6 and 7 add nothing.
                s1 = "Konfig. :";
                if ((b1 & 0b00000001) > 0) { s1 += " TUV "; }
                if ((b1 & 0b00000010) > 0) { s1 += " MOD "; }
                if ((b1 & 0b00000100) > 0) { s1 += " ZASOB_TUV "; }
                if ((b1 & 0b00001000) > 0) { s1 += " OVL_ČERP. "; }
                if ((b1 & 0b00010000) > 0) { s1 += " UK2 "; }
                if ((b1 & 0b00100000) > 0) { s1 += " UK2.DOST. "; }
                labelOT_KO_KONF.Text = s1;
                // 03. hlavny stav kotla
                b1 = HGbuffer[NB++];
                // These are the main state flags in bits 0 to 5, each appending its own tag.
                s1 = "Stav :";
                if ((b1 & 0b00000001) > 0) { s1 += " SERVIS "; }
                if ((b1 & 0b00000010) > 0) { s1 += " ODOMK.POV. "; }
                if ((b1 & 0b00000100) > 0) { s1 += " ZLÝ_TLAK "; }
                if ((b1 & 0b00001000) > 0) { s1 += " ČERP.ZAKA. "; }
                if ((b1 & 0b00010000) > 0) { s1 += " HORAK_OK "; }
                if ((b1 & 0b00100000) > 0) { s1 += " UK_cez_MAX "; }
                labelOT_KO_STAV.Text = s1;
                // 04. max kapacita modulacie
                labelOT_KO_KAPAC.Text = "MAX kapacita :                           " + OT_HOD(HGbuffer[NB++]) + " kW";
                // 05. minimalna modulacia horeno
                labelOT_KO_MIN_MOD.Text = "MIN modulácia :                          " + OT_HOD(HGbuffer[NB++]) + " %";
                // 06. aktualna modulacia horeno
                labelOT_KO_MOD.Text = "Modulácia :                              " + OT_HOD((sbyte)HGbuffer[NB++]) + " %";
                // 07. tlak v kotle
                b1 = HGbuffer[NB++];
                // 0x80 (-128 as sbyte) marks a missing reading and shows dashes. Any other value
                // is taken as unsigned tenths, so 15 shows "1,5 bar" and the largest value, 255,
                // shows "25,5 bar".
                if ((sbyte)b1 == -128)
                {
                    labelOT_KO_TLAK_VOD.Text = "Tlak vody :                              --,-- bar";
                }
                else
                {
                    labelOT_KO_TLAK_VOD.Text = "Tlak vody :                              " + b1 / 10 + "," + b1 % 10 + " bar";
                }
                // 08. prietok vody v kotle
                b1 = HGbuffer[NB++];
                // Uses the same tenths encoding and the same 0x80 missing marker as the pressure
                // byte above, so 42 shows "4,2 l/min".
                if ((sbyte)b1 == -128)
                {
                    labelOT_KO_PRIETOK.Text = "Prietok vody :                          ----- l/min";
                }
                else
                {
                    labelOT_KO_PRIETOK.Text = "Prietok vody :                          " + b1 / 10 + "," + b1 % 10 + " l/min";
                }
                // 09. teplota z_kotla
                labelOT_KO_TEP_Z_K.Text = "Teplota z kotla UK :                " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 10. TUV_AKT
                labelOT_KO_AKT_TUV.Text = "Aktuálna teplota TUV :            " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 11. vonkajsia teplota
                labelOT_KO_VONK_TE.Text = "Vonkajšia teplota :                  " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 12. teplota spiatocky
                labelOT_KO_SPIAT.Text = "Teplota spiatočky :                  " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 13. MAX_TUV
                labelOT_KO_HH_TUV.Text = "MAX TUV :                              " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 14. MIN_TUV
                labelOT_KO_DH_TUV.Text = "MIN TUV :                               " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 15. MAX_UK
                labelOT_KO_HH_UK.Text = "MAX UK :                                " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 16. MIN_UK
                labelOT_KO_DH_UK.Text = "MIN UK :                                 " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 17. PZ_TUV
                labelOT_KO_TUV.Text = "Požadovaná teplota TUV :      " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 19. max_UKv
                labelOT_KO_MAX_UK.Text = "MAX dov. tep. UK :                 " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 20.
                b1 = HGbuffer[NB++];
                // Same two-byte calendar encoding as the first group; NB again advances by 2 in
                // both branches.
                s1 = "Kalendár : ";
                if ((sbyte)b1 != -128)
                {
                    int iday = (b1 & 0b00011111);
                    b1 &= 0b11100000; b1 >>= 5;

                    if (b1 == 1) { s1 += " Pondelok "; }
                    if (b1 == 2) { s1 += " Utorok "; }
                    if (b1 == 3) { s1 += " Streda "; }
                    if (b1 == 4) { s1 += " Štvrtok "; }
                    if (b1 == 5) { s1 += " Piatok "; }
                    if (b1 == 6) { s1 += " Sobota "; }
                    if (b1 == 7) { s1 += " Nedeľa "; }

                    b1 = HGbuffer[NB++];
                    s1 += ITS(iday) + ":" + ITS(b1);
                }
                else
                {
                    b1 = HGbuffer[NB++];
                    s1 += " ... nenačítané ...";
                }
                labelOT_KO_KALEND.Text = s1;
                // 22. index aktivnej OTerror
                b1 = HGbuffer[NB++];
                // Values below 128 show only "Error". When the top bit is set, it is cleared and
                // bits 1 and 2 give the reset and fill flags, so 0x82 shows " RESET ".
                if (b1 < 128)
                {
                    s1 = "Reset , plnenie vodou :  Error ";
                }
                else
                {
                    b1 &= 0b01111111;
                    s1 = "Reset , plnenie vodou : ";
                    if ((b1 & 0b00000010) > 0) { s1 += " RESET "; }
                    if ((b1 & 0b00000100) > 0) { s1 += " Pln. UK vodou "; }
                }
                labelOT_KO_RST_PLN.Text = s1;
                // 23. error - velkost chybovej pamate
                labelOT_KO_ERR_SIZE.Text = "Veľkosť chybovej pamäte :         " + OT_HOD(HGbuffer[NB++]);
                // 24. error - adresa v chybovej pamati
                labelOT_KO_ERR_ADR.Text = "Adresa v chybovej pamäti :         " + OT_HOD(HGbuffer[NB++]);
                // 25. error - kod chyby na zadanej adrese
                labelOT_KO_ERR_KOD.Text = "Kód chyby na adrese :                " + OT_HOD(HGbuffer[NB++]);
                // 26. MIX_IN_teplota (pridane do OT4)
                labelOT_KO_ZAS_SOLAR.Text = "Teplota v solárnom zásobníku :   " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 27. T1 (pridane do OT4)
                labelOT_KO_KOLEKTOR.Text = "Teplota kolektorov :                     " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 28. T_VST_PLYN (pridane do OT4)
                labelOT_KO_PLYNY.Text = "Teplota výstupných plynov :        " + OT_HOD((sbyte)HGbuffer[NB++] * 256 + HGbuffer[NB++]) + " °C";
                // 29. EKV zlomovy bod krivky
                labelOT_KO_EKV.Text = "Pomer EKV krivky :                  " + Convert.ToString((float)(HGbuffer[NB++] * 256 + HGbuffer[NB++]) / 256);
                // 30. do OT4 pridane
                labelOT_KO_TEP_Z_K2.Text = "Teplota z kotla UK2 :               " + OT_HOD((sbyte)HGbuffer[NB++]) + " °C";
                // 31. do OT4 pridane
                labelOT_KO_ERR_SYS.Text = "Systemová chyba kotla :                " + OT_HOD((sbyte)HGbuffer[NB++]);
                // 32. do OT4 pridane
                labelOT_KO_OEM_CODE.Text = "OEM diagnost. servis kód :                     " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 33. do OT4 pridane
                labelOT_KO_ST_HORAK.Text = "Počet štartov horáku :                            " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 35. do OT4 pridane
                labelOT_KO_ST_UK_CERP.Text = "Počet štartov čerp. pre UK :                   " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 36. do OT4 pridane
                labelOT_KO_ST_TUV_CERP.Text = "Počet štartov čerp. pre TUV :                 " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 37. do OT4 pridane
                labelOT_KO_ST_HOR_TUV.Text = "Počet štartov horáka pre TUV :              " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 38. do OT4 pridane
                labelOT_KO_TIME_HOR.Text = "Počet hodín horenia horáku :                 " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 39. do OT4 pridane
                labelOT_KO_TIME_UK_CERP.Text = "Počet hodín chodu čerp. pre UK :          " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 40. do OT4 pridane
                labelOT_KO_TIME_TUV_CERP.Text = "Počet hodín chodu čerp. pre TUV :        " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));
                // 41. do OT4 pridane
                labelOT_KO_TIME_HOR_TUV.Text = "Počet hodín horenia horáku pre TUV :   " + OT_HODu16((uint)(HGbuffer[NB++] * 256 + HGbuffer[NB++]));

                // The 17 trailing bytes are all copied before any display decision, so NB moves by
                // 17 whatever the checkboxes say.
                byte[] sarr = new byte[17];
                byte i;
                for (i = 0; i < 17; i++) { sarr[i] = HGbuffer[NB++]; }

                // Bytes 0 to 7 go to the MAS and SLA views only while checkBoxOT_KO_MSG is
                // unticked.
                if (checkBoxOT_KO_MSG.Checked == false)
                {
                    SpecOTViewMAS(sarr[0], sarr[1], sarr[2], sarr[3]);
                    SpecOTViewSLA(sarr[4], sarr[5], sarr[6], sarr[7]);
                }
                // When OT_PRENOS is 1, the checkbox is ticked and bytes 8 to 15 are shown instead.
                // Because it stays ticked, later calls skip bytes 0 to 7 until the user unticks
                // it.
                if (OT_PRENOS == 1)
                {
                    checkBoxOT_KO_MSG.Checked = true;
                    SpecOTViewMAS(sarr[8], sarr[9], sarr[10], sarr[11]);
                    SpecOTViewSLA(sarr[12], sarr[13], sarr[14], sarr[15]);
                }
                // Only a final byte of exactly 1 reports OK; any other value shows the waiting
                // text.
                if (sarr[16] == 1) { labelOT_Prenos.Text = "Prenos : OK"; } else { labelOT_Prenos.Text = "Prenos : <<< dáta <<<"; }
            }
            else
            {
                // This skips a fixed 100 bytes without reading them, so whatever is parsed next
                // starts 100 bytes further on.
                NB += 100; // CELKOVO 1 + 80 + 17 = 98... na vsetko rezervujeme 100 (aj kvoli...)
                return;
            }
        }


        /// <summary>
        /// Reads 26 bytes: eight signed 16-bit temperatures, then five unsigned 16-bit flows, each
        /// high byte first.
        /// </summary>
        private void ReadIMP()
        {
            // 01. - 12.
            short s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            // The cast to short makes the pair signed: bytes 0xFF, 0xF6 give 65526, which becomes
            // -10. Only -99 to 199 is displayed; anything else, including -100 and 200, shows
            // dashes.
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T1.Text = "01. Teplota T1 : " + s1 + " °C"; } else { labelIMP_T1.Text = "01. Teplota T1 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T2.Text = "02. Teplota T2 : " + s1 + " °C"; } else { labelIMP_T2.Text = "02. Teplota T2 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T3.Text = "03. Teplota T3 : " + s1 + " °C"; } else { labelIMP_T3.Text = "03. Teplota T3 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T4.Text = "04. Teplota T4 : " + s1 + " °C"; } else { labelIMP_T4.Text = "04. Teplota T4 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T5.Text = "05. Teplota T5 : " + s1 + " °C"; } else { labelIMP_T5.Text = "05. Teplota T5 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T6.Text = "06. Teplota T6 : " + s1 + " °C"; } else { labelIMP_T6.Text = "06. Teplota T6 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T7.Text = "07. Teplota T7 : " + s1 + " °C"; } else { labelIMP_T7.Text = "07. Teplota T7 : ----- °C"; }

            s1 = (short)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);
            if ((s1 > -100) && (s1 < 200)) { labelIMP_T8.Text = "08. Teplota T8 : " + s1 + " °C"; } else { labelIMP_T8.Text = "08. Teplota T8 : ----- °C"; }


            // 13. - 17.
            int i1;
            // Flows stay unsigned ints (0 to 65535) and are all read before any label is written.
            i1 = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int i2 = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int i3 = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int i4 = HGbuffer[NB++] * 256 + HGbuffer[NB++];
            int i5 = HGbuffer[NB++] * 256 + HGbuffer[NB++];

            // Each raw flow is in tenths of l/min, and m3/hod is l/min × 60 / 1000, which equals
            // the raw value × 0.006. For example, raw 125 gives 12.5 l/min and 0.75 m3/hod.
            label_prietok1.Text = "01. p = " + (double)i1 / 10 + " l/min = " + (double)i1 * 0.006 + " m3/hod";
            label_prietok2.Text = "02. p = " + (double)i2 / 10 + " l/min = " + (double)i2 * 0.006 + " m3/hod";
            label_prietok3.Text = "03. p = " + (double)i3 / 10 + " l/min = " + (double)i3 * 0.006 + " m3/hod";
            label_prietok4.Text = "04. p = " + (double)i4 / 10 + " l/min = " + (double)i4 * 0.006 + " m3/hod";
            label_prietok5.Text = "05. p = " + (double)i5 / 10 + " l/min = " + (double)i5 * 0.006 + " m3/hod";
        }


        /// <summary>
        /// Reads eight records of five bytes each, 40 bytes in all: one unit byte followed by four
        /// bytes of a 32-bit unsigned counter.
        /// </summary>
        private unsafe void ReadENER()
        {
            // s and sjed are indexed by unit code 0 to 5. Index 5 is also where any larger code is
            // clamped.
            uint i1; string[] s = new string[] { "Q", "Q", "E", "V", "P", "n" };
            string[] sjed = new string[] { " GJ", " GJ", " kWh", " m3", " m3", "" };

            // variabilny
            byte jed = 0;

            // hmm, NIE - je to na 32 bitoch!!  sizeof(int) = 4 = 32 bits
            // takze posuvanie je pre 32 bitov !
            unsafe
            {
                // p writes straight into i1's memory. The first buffer byte lands in i1's lowest
                // address, so on a little-endian host it becomes the least significant byte, the
                // reverse of the high-first order used elsewhere in this class.
                byte* p = (byte*)&i1;

                // For the first three records the unit byte is read to keep alignment; their
                // labels always use GJ and divide by 100000 regardless of it.
                jed = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];  // teraz je ukazovatel na B0 cast v i1
                *p++ = HGbuffer[NB++];  // B1 
                *p++ = HGbuffer[NB++];  // B2 
                *p = HGbuffer[NB++];    // B3 
                // Decimal division keeps the exact digits, so i1 = 1234567 shows 12.34567 GJ.
                labelKAL1_EN.Text = "Stav energie 1  : " + (decimal)i1 / 100000 + " GJ";
                labelIMP_E1.Text = "01. E1 : " + (decimal)i1 / 100000 + " GJ";
                // After the fourth write, p is still on the fourth byte because that write did not
                // increment it. Stepping back 3 returns it to the first byte for the next record.
                p -= 3; // vratime ukazovatel spat na B0 v i1

                jed = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                labelKAL2_EN.Text = "Stav energie 2  : " + (decimal)i1 / 100000 + " GJ";
                labelIMP_E2.Text = "02. E2 : " + (decimal)i1 / 100000 + " GJ";
                p -= 3;

                jed = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                labelKAL3_EN.Text = "Stav energie 3  : " + (decimal)i1 / 100000 + " GJ";
                labelIMP_E3.Text = "03. E3 : " + (decimal)i1 / 100000 + " GJ";
                p -= 3;

                jed = HGbuffer[NB++];
	            // Codes above 5 are clamped to 5 before being stored in jedIMP, so the s and sjed
	            // lookups cannot go out of range.
	            if (jed > 5) { jed = 5; }
                jedIMP[0] = jed;
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                // Codes 0 and 1 divide by 100000, and codes 2 to 4 divide by 1000. Code 5 matches
                // neither condition and leaves the label unchanged. For example, jed = 3 with i1 =
                // 45678 shows V1 as 45.678 m3.
                if (jed < 2) { labelIMP_E4.Text = "04. " + s[jed] + "1 : " + ((decimal)i1 / 100000) + " " + sjed[jed]; }
                if ((jed > 1) && (jed < 5)) { labelIMP_E4.Text = "04. " + s[jed] + "1 : " + ((decimal)i1 / 1000) + " " + sjed[jed]; }
                p -= 3;

                jed = HGbuffer[NB++];
	            if (jed > 5) { jed = 5; }
                jedIMP[1] = jed;
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                // Uses the same unit handling as the fourth record: codes 0 and 1 use the 100000
                // divisor, codes 2 to 4 use 1000, and code 5 leaves the label unchanged.
                if (jed < 2) { labelIMP_E5.Text = "05. " + s[jed] + "1 : " + ((decimal)i1 / 100000) + " " + sjed[jed]; }
                if ((jed > 1) && (jed < 5)) { labelIMP_E5.Text = "05. " + s[jed] + "1 : " + ((decimal)i1 / 1000) + " " + sjed[jed]; }
                p -= 3;

                jed = HGbuffer[NB++];
	            if (jed > 5) { jed = 5; }
                jedIMP[2] = jed;
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                // Same unit handling again: the code selects the symbol from s and the suffix from
                // sjed.
                if (jed < 2) { labelIMP_E6.Text = "06. " + s[jed] + "1 : " + ((decimal)i1 / 100000) + " " + sjed[jed]; }
                if ((jed > 1) && (jed < 5)) { labelIMP_E6.Text = "06. " + s[jed] + "1 : " + ((decimal)i1 / 1000) + " " + sjed[jed]; }
                p -= 3;

                jed = HGbuffer[NB++];
                if (jed > 5) { jed = 5; }
                jedIMP[3] = jed;
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                // Same unit handling, with the clamped code stored in jedIMP[3].
                if (jed < 2) { labelIMP_E7.Text = "07. " + s[jed] + "1 : " + ((decimal)i1 / 100000) + " " + sjed[jed]; }
                if ((jed > 1) && (jed < 5)) { labelIMP_E7.Text = "07. " + s[jed] + "1 : " + ((decimal)i1 / 1000) + " " + sjed[jed]; }
                p -= 3;

                jed = HGbuffer[NB++];
                if (jed > 5) { jed = 5; }
                jedIMP[4] = jed;
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p++ = HGbuffer[NB++];
                *p = HGbuffer[NB++];
                // Last of the eight records; p is not rewound because nothing follows.
                if (jed < 2) { labelIMP_E8.Text = "08. " + s[jed] + "1 : " + ((decimal)i1 / 100000) + " " + sjed[jed]; }
                if ((jed > 1) && (jed < 5)) { labelIMP_E8.Text = "08. " + s[jed] + "1 : " + ((decimal)i1 / 1000) + " " + sjed[jed]; }
            }
        }


        /// <summary>
        /// Reads six bytes: a 32-bit switch word, then a 16-bit word. Both are assembled high byte
        /// first.
        /// </summary>
        private void ReadPR_VY()
        {
            uint i1; ushort i2; string s1 = "";

            // The shifts fix the byte order no matter what the host's endianness is.
            i1 = (uint)(HGbuffer[NB++] << 24);
            i1 |= (uint)(HGbuffer[NB++] << 16);
            i1 |= (uint)(HGbuffer[NB++] << 8);
            i1 |= HGbuffer[NB++];
            i2 = (ushort)(HGbuffer[NB++] * 256 + HGbuffer[NB++]);

            s1 = this.Int32ToBINString(i1);
            // The insert positions step by 5 because each inserted space pushes later text right
            // by one. A 32-character string therefore splits into eight groups of four.
            s1 = s1.Insert(4, " "); s1 = s1.Insert(9, " "); s1 = s1.Insert(14, " "); s1 = s1.Insert(19, " "); s1 = s1.Insert(24, " "); s1 = s1.Insert(29, " "); s1 = s1.Insert(34, " ");
            labelPrepinace.Text = "P: " + s1;
            labelPrepinace2.Text = "P: " + s1;

            s1 = this.Int10ToBINString(i2);
            // The 16-bit value's text gets one space after its fifth character.
            s1 = s1.Insert(5, " ");
            labelVypinace.Text = "V: " + s1;

            // Bit 0 drives SWITCH01 and each following bit drives the next button, up to bit 9 for
            // SWITCH10. A set bit shows ZAPNUTÉ on light cyan, and a clear bit shows VYPNUTÉ on
            // light red.
            if ((i2 & 0b0000000001) > 0)
            {
                buttonSWITCH01.Text = "ZAPNUTÉ";
                buttonSWITCH01.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH01.Text = "VYPNUTÉ";
                buttonSWITCH01.BackColor = Color.FromArgb(255, 192, 192);
            }

            // Bit 1 drives the second button.
            if ((i2 & 0b0000000010) > 0)
            {
                buttonSWITCH02.Text = "ZAPNUTÉ";
                buttonSWITCH02.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH02.Text = "VYPNUTÉ";
                buttonSWITCH02.BackColor = Color.FromArgb(255, 192, 192);
            }

            if ((i2 & 0b0000000100) > 0)
            {
                buttonSWITCH03.Text = "ZAPNUTÉ";
                buttonSWITCH03.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH03.Text = "VYPNUTÉ";
                buttonSWITCH03.BackColor = Color.FromArgb(255, 192, 192);
            }

            // Bit 3 drives the fourth button.
            if ((i2 & 0b0000001000) > 0)
            {
                buttonSWITCH04.Text = "ZAPNUTÉ";
                buttonSWITCH04.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH04.Text = "VYPNUTÉ";
                buttonSWITCH04.BackColor = Color.FromArgb(255, 192, 192);
            }

            if ((i2 & 0b0000010000) > 0)
            {
                buttonSWITCH05.Text = "ZAPNUTÉ";
                buttonSWITCH05.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH05.Text = "VYPNUTÉ";
                buttonSWITCH05.BackColor = Color.FromArgb(255, 192, 192);
            }

            if ((i2 & 0b0000100000) > 0)
            {
                buttonSWITCH06.Text = "ZAPNUTÉ";
                buttonSWITCH06.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH06.Text = "VYPNUTÉ";
                buttonSWITCH06.BackColor = Color.FromArgb(255, 192, 192);
            }

            // Bit 6 drives the seventh button.
            if ((i2 & 0b0001000000) > 0)
            {
                buttonSWITCH07.Text = "ZAPNUTÉ";
                buttonSWITCH07.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH07.Text = "VYPNUTÉ";
                buttonSWITCH07.BackColor = Color.FromArgb(255, 192, 192);
            }

            if ((i2 & 0b0010000000) > 0)
            {
                buttonSWITCH08.Text = "ZAPNUTÉ";
                buttonSWITCH08.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH08.Text = "VYPNUTÉ";
                buttonSWITCH08.BackColor = Color.FromArgb(255, 192, 192);
            }

            if ((i2 & 0b0100000000) > 0)
            {
                buttonSWITCH09.Text = "ZAPNUTÉ";
                buttonSWITCH09.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH09.Text = "VYPNUTÉ";
                buttonSWITCH09.BackColor = Color.FromArgb(255, 192, 192);
            }

            // Bit 9 is the last one shown; bits 10 to 15 of i2 only appear in the binary text on
            // labelVypinace.
            if ((i2 & 0b1000000000) > 0)
            {
                buttonSWITCH10.Text = "ZAPNUTÉ";
                buttonSWITCH10.BackColor = Color.FromArgb(192, 255, 255);
            }
            else
            {
                buttonSWITCH10.Text = "VYPNUTÉ";
                buttonSWITCH10.BackColor = Color.FromArgb(255, 192, 192);
            }
        }


    }
}
