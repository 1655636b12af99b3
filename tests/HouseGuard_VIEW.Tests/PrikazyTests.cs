using System;
using Xunit;

namespace HouseGuard_VIEW.Tests
{
    /// <summary>Commands: switching outputs, all off, pause and run, the clock.</summary>
    public class PrikazyTests
    {
        [Fact]
        public void DoubleClickSwitchesOutput()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                p.Volaj("labelA2_DoubleClick");
                p.Tik();
                Assert.Equal("A2 : ON", p.T("labelA2"));
                Assert.Equal(160 | 64, p.Radic.Live[100]);
                p.Volaj("labelA1_DoubleClick");
                p.Tik();
                Assert.Equal("A1 : OFF", p.T("labelA1"));
                p.Volaj("labelV1_DoubleClick");
                p.Tik();
                Assert.Equal("Výstup V1 : ON", p.T("labelV1"));
                p.Volaj("labelSPEC1_DoubleClick");
                p.Tik();
                // SPEC outputs show tenths of 10 V: 50 % is 5,0 V, and 73 % is 7,3 V.
                Assert.Equal("ŠPEC1 : 50 % ( 5,0 V )", p.T("labelSPEC1"));
                p.Volaj("labelH8_DoubleClick");
                p.Tik();
                Assert.Equal("H8 : ON", p.T("labelH8"));
            }
        }

        [Fact]
        public void DoubleClickWithoutServisSendsNothing()
        {
            using (var p = new Pomoc(servis: false))
            {
                p.Tik();
                // Live is cloned, so the comparison below sees any byte the clicks might change.
                byte[] pred = (byte[])p.Radic.Live.Clone();
                p.Volaj("labelA2_DoubleClick");
                p.Volaj("labelV1_DoubleClick");
                p.Tik();
                // Without servis mode the double clicks must leave every live byte and the label
                // unchanged.
                Assert.Equal(pred, p.Radic.Live);
                Assert.Equal("A2 : OFF", p.T("labelA2"));
            }
        }

        [Fact]
        public void AllOffTurnsEveryOutputOff()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                p.Volaj("buttonALL_OFF_Click");
                p.Tik();
                foreach (string o in new[] { "A1", "B8", "H1" }) Assert.Equal(o + " : OFF", p.T("label" + o));
                for (int v = 1; v < 5; v++) Assert.Equal("Výstup V" + v + " : OFF", p.T("labelV" + v));
                Assert.Equal("ŠPEC2 : 0 % ( 0,0 V )", p.T("labelSPEC2"));
            }
        }

        [Fact]
        public void PauseAndRun()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                p.Volaj("buttonSTART_STOP_Click");
                // The caption flips at the click itself, while the controller state is checked
                // only after the next Tik.
                Assert.Equal("BEH", p.T("buttonSTART_STOP"));
                p.Tik();
                Assert.False(p.Radic.Running);
                p.Volaj("buttonSTART_STOP_Click");
                Assert.Equal("PAUZA", p.T("buttonSTART_STOP"));
                Assert.Equal("House Guard VIEW V1.0", p.T("labelVIEW"));
                p.Tik();
                Assert.True(p.Radic.Running);
            }
        }

        [Fact]
        public void SetTimeShowsInOtCalendar()
        {
            string[] dni = { "Nedeľa", "Pondelok", "Utorok", "Streda", "Štvrtok", "Piatok", "Sobota" };
            // DayOfWeek numbers Sunday as 0, hence Nedeľa comes first.
            Func<string> teraz = () => "Kalendár :  " + dni[(int)DateTime.Now.DayOfWeek] + " " + DateTime.Now.ToString("HH:mm");
            using (var p = new Pomoc())
            {
                p.Tik();
                // Before the clock is set, the calendar reads as not loaded.
                Assert.Equal("Kalendár :  ... nenačítané ...", p.T("labelOT_HG_KALENDAR"));
                string pred = teraz();
                p.Volaj("buttonSET_TIME_Click");
                p.Tik();
                // Either string is accepted because the minute may turn over between taking pred
                // and the Tik.
                Assert.Contains(p.T("labelOT_HG_KALENDAR"), new[] { pred, teraz() });
            }
        }
    }
}
