/*
 * Tests the statistics views by seeding memory lines into the helper, calling Tik so the window
 * reads them, and checking label texts, bar widths and row visibility. Energy is stored as three
 * floats per month, 144 bytes per year. Daily records are 14 bytes per day and 434 per month, with
 * one block per sensor pair. Button handlers are called by name. A Tik follows whenever the shown
 * values must be read again, not only the headings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HouseGuard_VIEW.Tests
{
    /// <summary>Energy by year and the daily maxima and minima by month.</summary>
    public class StatistikyTests
    {
        /// <summary>
        /// Read once when the class loads, so every expected heading and address depends on today's
        /// year and month.
        /// </summary>
        static readonly int Rok = DateTime.Now.Year, Mesiac = DateTime.Now.Month;

        // Memory line with the machine bytes of a float at the energy address of month m of year r
        // (the statistics start last year, ST_START_ROK = Rok - 2001).
        static string Energia(int r, int m, int k, float v)
        {
            // Example: field 0 of March last year is 5851 + 24 + 0 + 0 = 5875, and the same field
            // this year is 144 bytes later, at 6019.
            int adr = 5851 + (m - 1) * 12 + (r - Rok + 1) * 144 + 4 * k;
            // Each call repeats the start-year line at address 34, so several calls can be joined
            // into one seed.
            return "\nM " + adr + " " + string.Join(" ", BitConverter.GetBytes(v)) + "\nM 34 " + (Rok - 2001);
        }

        [Fact]
        public void EnergyYearShowsBars()
        {
            using (var p = new Pomoc(Energia(Rok, 1, 0, 250f) + Energia(Rok, 1, 1, 12.5f) + Energia(Rok, 12, 2, 1000f)))
            {
                p.Radic.Live[347] = 4;
                p.Tik();
                Assert.Equal("Energie kalorimetrov v roku " + Rok, p.T("labelSTAT_ROK"));
                Assert.Equal("250 GJ", p.T("textBox_jan1"));
                // A bar's width is 65 plus a length. The test expects 207 for 250 GJ, 51 for 12.5
                // kWh, nothing for an empty field and 415 for 1000 m3.
                Assert.Equal(65 + 207, p.C("textBox_jan1").Size.Width);
                Assert.Equal("12.5 kWh", p.T("textBox_jan2"));
                Assert.Equal(65 + 51, p.C("textBox_jan2").Size.Width);
                Assert.Equal("0 m3", p.T("textBox_jan3"));
                Assert.Equal(65, p.C("textBox_jan3").Size.Width);
                Assert.Equal("1000 m3", p.T("textBox_dec3"));
                Assert.Equal(65 + 415, p.C("textBox_dec3").Size.Width);
                // This writes straight into memory after the first load, so 100 shows only after
                // the reload handler and another Tik. It then gets the full 415 bar, which 250 did
                // not get before.
                Array.Copy(BitConverter.GetBytes(100f), 0, p.Radic.Memory, 5851 + 144, 4);
                p.Volaj("buttonSTAT_Reload_Click");
                p.Tik();
                Assert.Equal("100 GJ", p.T("textBox_jan1"));
                Assert.Equal(65 + 415, p.C("textBox_jan1").Size.Width);
            }
        }

        [Fact]
        public void YearStaysBetweenStartAndNow()
        {
            using (var p = new Pomoc(Energia(Rok - 1, 3, 0, 40f)))
            {
                p.Tik();
                // Next in the current year leaves the heading unchanged. The heading updates
                // without a Tik, but the month fields need one.
                p.Volaj("buttonSTAT_NEXT_ROK_Click");
                Assert.Equal("Energie kalorimetrov v roku " + Rok, p.T("labelSTAT_ROK"));
                p.Volaj("buttonSTAT_PREV_ROK_Click");
                p.Tik();
                Assert.Equal("Energie kalorimetrov v roku " + (Rok - 1), p.T("labelSTAT_ROK"));
                Assert.Equal("40 GJ", p.T("textBox_mar1"));
                // Last year is the start year seeded at address 34, so Prev goes no further.
                p.Volaj("buttonSTAT_PREV_ROK_Click");
                Assert.Equal("Energie kalorimetrov v roku " + (Rok - 1), p.T("labelSTAT_ROK"));
            }
        }

        static string Den(int zaklad, int mesiac, string zaznam)
        {
            // Day d's record sits (d - 1) * 14 bytes after the month start, so 629 = 601 + 28
            // holds day 3.
            return "\nM " + (zaklad + (mesiac - 1) * 434) + " " + zaznam;
        }

        [Fact]
        public void DayStatisticsShowMonth()
        {
            // A record is a leading byte, then hour, minute and value for the first maximum and
            // minimum, a zero byte, then the same for the second pair.
            using (var p = new Pomoc(Den(601, Mesiac, "1 14 5 22 6 30 3 0 15 10 61 4 20 41")
                + Den(629, Mesiac, "3 14 5 -5 6 30 -12 0 15 10 -61 4 20 -20") + Den(601, 1, "1 9 0 7 2 0 1 0 9 0 8 2 0 2")))
            {
                p.Tik();
                Assert.Equal("V roku : " + Rok, p.T("labelSTAT_DAY_YEAR"));
                Assert.Equal("Štatistiky z čidla: 01_T1", p.T("labelST_CIDLO1"));
                Assert.Equal("Štatistiky z čidla: 02_T2", p.T("labelST_CIDLO2"));
                Assert.Equal(new[] { "14:05     22 °C", "06:30     03 °C", "15:10     61 °C", "04:20     41 °C" },
                    new[] { "MAX1", "MIN1", "MAX2", "MIN2" }.Select(s => p.T("labelDAY1_" + s)));
                // Day 2 has no record, so its zero bytes show the placeholder.
                Assert.Equal("--- : ---    ----  °C", p.T("labelDAY2_MAX1"));
                // Negative values get no zero padding, and -61 is expected to show the
                // placeholder.
                Assert.Equal(new[] { "14:05     -5 °C", "06:30     -12 °C", "--- : ---    ----  °C", "04:20     -20 °C" },
                    new[] { "MAX1", "MIN1", "MAX2", "MIN2" }.Select(s => p.T("labelDAY3_" + s)));
                // One back press per elapsed month lands on December, and Next then wraps to
                // January.
                for (int i = 0; i < Mesiac; i++) p.Volaj("buttonSTAT_DAY_PREVIEW_Click");
                Assert.Equal("Dňové maximá a minima z mesiaca december", p.T("labelDAY_STAT_NAPIS"));
                p.Volaj("buttonSTAT_DAY_NEXT_Click");
                p.Tik();
                Assert.Equal("Dňové maximá a minima z mesiaca január", p.T("labelDAY_STAT_NAPIS"));
                Assert.Equal("09:00     07 °C", p.T("labelDAY1_MAX1"));
            }
        }

        [Fact]
        public void DayRowsHideByMonth()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                ((TabControl)p.C("tabControl1")).SelectedTab = p.Pole<TabPage>("tabPageDEN");
                // Visible reads false for controls of a window that is not shown, so the day tab
                // is selected and the window shown first.
                p.Okno.Show();
                for (int i = 0; i < Mesiac; i++) p.Volaj("buttonSTAT_DAY_PREVIEW_Click");
                // From December, four presses reach April, which has 30 days.
                for (int i = 0; i < 4; i++) p.Volaj("buttonSTAT_DAY_NEXT_Click");
                Assert.False(p.C("labelDEN31").Visible);
                Assert.False(p.C("labelDAY31_MIN2").Visible);
                Assert.True(p.C("labelDAY30_MAX1").Visible);
                p.Volaj("buttonSTAT_DAY_PREVIEW_Click");
                p.Volaj("buttonSTAT_DAY_PREVIEW_Click");
                Assert.False(p.C("labelDEN30").Visible);
                Assert.False(p.C("labelDAY31_MAX1").Visible);
                // February's 29th row depends on its year being a leap year. That year is the
                // current one, or the previous one when the current month is January.
                Assert.Equal(DateTime.IsLeapYear(Rok - (2 > Mesiac ? 1 : 0)), p.C("labelDAY29_MAX2").Visible);
                p.Volaj("buttonSTAT_DAY_PREVIEW_Click");
                Assert.True(p.C("labelDEN31").Visible);
                Assert.True(p.C("labelDAY29_MAX2").Visible);
            }
        }

        [Fact]
        public void NextSensorSwitchesPair()
        {
            // With 7 and 1 stored from address 136, one press reaches the pair led by 08_T8, whose
            // records begin at 25690.
            using (var p = new Pomoc("\nM 136 7 1" + Den(25690, Mesiac, "1 13 30 70 5 15 45 0 16 45 23 6 10 18")))
            {
                p.Tik();
                p.Volaj("buttonNEXT_sensor_Click");
                p.Tik();
                Assert.Equal("Štatistiky z čidla: 08_T8", p.T("labelST_CIDLO1"));
                Assert.Equal("13:30     70 %", p.T("labelDAY1_MAX1"));
                Assert.Equal("16:45     23 °C", p.T("labelDAY1_MAX2"));
                p.Volaj("buttonNEXT_sensor_Click");
                p.Tik();
                // A second press wraps back to the first pair, which has no records.
                Assert.Equal("Štatistiky z čidla: 01_T1", p.T("labelST_CIDLO1"));
                Assert.Equal("--- : ---    ----  °C", p.T("labelDAY1_MAX1"));
            }
        }
    }
}
