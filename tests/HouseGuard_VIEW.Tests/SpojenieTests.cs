using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using HouseGuard_VIEW.Stubs;
using Xunit;

namespace HouseGuard_VIEW.Tests
{
    /// <summary>Link: start-up reads, the live poll, the record line and a lost link.</summary>
    public class SpojenieTests
    {
        [Fact]
        public void FirstTickShowsStartUpReads()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                // After a single Tik the start-up reads are already on the form, including the
                // disabled constant slot 2.
                Assert.Equal(Color.Red, p.C("labelVstup02").ForeColor);
                Assert.Equal(Color.DarkOrange, p.C("labelVstup01").ForeColor);
                Assert.Equal(Color.Red, p.C("labelA1").ForeColor);
                Assert.Equal(Color.DarkOrange, p.C("labelV2").ForeColor);
                Assert.Equal("Otv. : A1", p.T("labelEKV1_OT"));
                Assert.Equal("Zat. : A2", p.T("labelEKV1_ZA"));
                Assert.Equal("Čerp. : A3", p.T("labelEKV1_CE"));
                Assert.Equal("Čerp. : V2", p.T("labelEKV2_CE"));
                Assert.Equal("Č: 30 s", p.T("labelEKV1_SE"));
                Assert.Equal("Č: PID", p.T("labelEKV2_SE"));
                Assert.Equal("01. T1", p.T("labelSTA1_CID"));
                Assert.Equal(3m, ((NumericUpDown)p.C("numericUpDownEKV01")).Value);
                Assert.Equal("( 010 ,  -10 )", p.T("labelEKV_MN01"));
                Assert.Equal("Kotol           ", p.T("labelKONST01"));
                Assert.Equal("( 010 , 090 )", p.T("labelKONST_MA_MI01"));
                Assert.Equal(50m, ((NumericUpDown)p.C("numericUpDownKONST01")).Value);
                Assert.False(p.C("numericUpDownKONST02").Enabled);
                Assert.False(p.C("buttonKONT02").Enabled);
                Assert.Equal("House Guard VIEW V1.0", p.T("labelVIEW"));
            }
        }

        [Fact]
        public void TickDecodesLiveBlock()
        {
            using (var p = new Pomoc())
            {
                p.Tik();
                // Labels use a decimal comma (1,5 bar), and the fourteenth label stays empty.
                string[] vstupy = { "01.T1  -9 °C", "02.T2 420 °C", "03.T3  60 Lux", "04.T4 1,5 bar", "05.T5  21 °C", "06.T6 Napätie",
                    "07.T7 Rozopnutý", "08.T8  55 %", "09.T9 230,5 V", "10.T10 12,3 A", "11.T11 Skrat", "12.T12 --X--", "13.T13  22 °C", "" };
                for (int i = 0; i < vstupy.Length; i++) Assert.Equal(vstupy[i], p.T("labelVstup" + (i + 1).ToString("00")));
                Assert.Equal("Výstup V1 : OFF", p.T("labelV1"));
                Assert.Equal("Výstup V2 : ON", p.T("labelV2"));
                Assert.Equal("Výstup V3 : 40 %", p.T("labelV3"));
                Assert.Equal("Výstup V4 : 100 %", p.T("labelV4"));
                Assert.Equal("A1 : ON", p.T("labelA1"));
                Assert.Equal("A2 : OFF", p.T("labelA2"));
                Assert.Equal("B8 : ON", p.T("labelB8"));
                Assert.Equal("H1 : ON", p.T("labelH1"));
                Assert.Equal(Color.Gainsboro, p.C("labelB1").ForeColor);
                Assert.Equal("ŠPEC1 : 0 % ( 0,0 V )", p.T("labelSPEC1"));
                Assert.Equal("ŠPEC2 : 73 % ( 7,3 V )", p.T("labelSPEC2"));
                Assert.Equal("P: 1000 0000 0000 0000 0000 0000 0000 0101", p.T("labelPrepinace"));
                Assert.Equal("V: 10000 00001", p.T("labelVypinace"));
                Assert.Equal("ZAPNUTÉ", p.T("buttonSWITCH01"));
                Assert.Equal("VYPNUTÉ", p.T("buttonSWITCH02"));
                Assert.Equal("ZAPNUTÉ", p.T("buttonSWITCH10"));
                Assert.Equal("Požad. teplota : -6 °C", p.T("labelEKV2_PT"));
                Assert.Equal("1: Ext. teplota : -5 °C", p.T("labelEKV1_EXT"));
                Assert.Equal("Mix. teplota : ----X----", p.T("labelEKV1_ZM"));
                Assert.Equal("2: Ext. teplota : Skrat", p.T("labelEKV2_EXT"));
                Assert.Equal("Mix. teplota : 38 °C", p.T("labelEKV2_ZM"));
                Assert.Equal("MAX: 2 °C", p.T("labelSTA1_MAX"));
                Assert.Equal("o 14:30 hod.", p.T("labelSTA1_MAX_T"));
                Assert.Equal("MIN: -8 °C", p.T("labelSTA1_MIN"));
                Assert.Equal("MAX: 61 °C", p.T("labelSTA2_MAX"));
                Assert.Equal("UČ: 30 min.", p.T("labelSC1_T"));
                Assert.Equal("SC1: ON", p.T("labelSC1_STAV"));
                Assert.Equal("SC2: OFF", p.T("labelSC2_STAV"));
                Assert.Equal("Udalost 1 : SET", p.T("labelUdalost1"));
                Assert.Equal("Udalost 2 : CLR", p.T("labelUdalost2"));
                Assert.Equal("300 s", p.T("labelCAS1"));
                Assert.Equal("60 s", p.T("labelCAS2"));
                Assert.Equal("01. Teplota T1 : 55 °C", p.T("labelIMP_T1"));
                Assert.Equal("02. Teplota T2 : ----- °C", p.T("labelIMP_T2"));
                Assert.Equal("01. p = 12.5 l/min = 0.75 m3/hod", p.T("label_prietok1"));
                Assert.Equal("Stav energie 1  : 12.34567 GJ", p.T("labelKAL1_EN"));
                Assert.Equal("01. E1 : 12.34567 GJ", p.T("labelIMP_E1"));
                Assert.Equal("05. E1 : 1.5  kWh", p.T("labelIMP_E5"));
                Assert.EndsWith(" 150 °C", p.T("labelOT_KO_PLYNY"));
                Assert.StartsWith("Modulácia :", p.T("labelOT_OV_MOD"));
            }
        }

        [Fact]
        public void TickAppendsRecordLine()
        {
            using (var p = new Pomoc())
            {
                // The record file is named after today's date, and the test reads its last line.
                string subor = "HG_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv";
                p.Tik();
                string[] pole = File.ReadAllLines(subor).Last().Split(',');
                Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), pole[0].Substring(0, 10));
                // The CSV writes 1.5 and 230.5 with a dot, so no value can split on the comma
                // separator.
                Assert.Equal(new[] { "-9", "420", "60", "1.5", "21", "1", "0", "55", "230.5", "12.3", "S", "X", "22", "n" }, pole.Skip(1).Take(14));
                // Fields 15 to 32 are eighteen zeros. From field 33 on the rest is compared whole,
                // so the line must not grow.
                Assert.Equal(Enumerable.Repeat("0", 18), pole.Skip(15).Take(18));
                Assert.Equal(new[] { "0", "1", "6", "12", "160", "1", "0", "0", "0", "0", "0", "128", "0", "73", "45", "-6", "0", "0", "0" }, pole.Skip(33));
                // Changing only Live[14] turns field 5 and labelVstup05 into the X marker, and the
                // line keeps its field count.
                p.Radic.Live[14] = 170;
                p.Tik();
                string[] nove = File.ReadAllLines(subor).Last().Split(',');
                Assert.Equal(pole.Length, nove.Length);
                Assert.Equal("X", nove[5]);
                Assert.Equal("05.T5 --X--", p.T("labelVstup05"));
            }
        }

        [Fact]
        public void LinkRefusedThenConnects()
        {
            // Port 0 lets the OS pick a free port. Stopping the listener leaves nothing there, so
            // the first Tik meets a refused connection.
            var volny = new TcpListener(IPAddress.Loopback, 0);
            volny.Start();
            int port = ((IPEndPoint)volny.LocalEndpoint).Port;
            volny.Stop();
            using (Form1 okno = Pomoc.NoveOkno(port))
            {
                Pomoc.Tik(okno);
                // A refused connection shows as a Spojenie: message in labelVIEW.
                Assert.StartsWith("Spojenie: ", Pomoc.Pole<Label>(okno, "labelVIEW").Text);
                var radic = new Controller(Pomoc.Obraz);
                radic.Start(port);
                // Once the controller listens, the next Tik connects on the same form and shows
                // live values.
                Pomoc.Tik(okno);
                Assert.Equal("House Guard VIEW V1.0", Pomoc.Pole<Label>(okno, "labelVIEW").Text);
                Assert.Equal("Výstup V2 : ON", Pomoc.Pole<Label>(okno, "labelV2").Text);
                radic.Stop();
            }
        }

        [Fact]
        public void WrongCrcDropsLink()
        {
            var falosny = new TcpListener(IPAddress.Loopback, 0);
            falosny.Start();
            int port = ((IPEndPoint)falosny.LocalEndpoint).Port;
            using (Form1 okno = Pomoc.NoveOkno(port))
            {
                var odpoved = new System.Threading.Thread(() =>
                {
                    using (TcpClient k = falosny.AcceptTcpClient())
                    {
                        var s = k.GetStream();
                        // The fake peer reads one 8-byte request and answers with 36 bytes, all
                        // zero except the last, which is 1.
                        byte[] ziadost = new byte[8];
                        s.Read(ziadost, 0, 8);
                        byte[] data = new byte[36];
                        data[35] = 1;
                        s.Write(data, 0, 36);
                        // Read returning 0 means the form closed the connection after that reply.
                        Assert.Equal(0, s.Read(ziadost, 0, 8));
                    }
                });
                odpoved.Start();
                Pomoc.Tik(okno);
                // Join bounds the wait to 5 s, so a form that keeps the connection open fails the
                // test instead of hanging it.
                Assert.True(odpoved.Join(5000));
                Assert.StartsWith("Spojenie: ", Pomoc.Pole<Label>(okno, "labelVIEW").Text);
                // After the drop hg_klient is null and labelVIEW shows the link message.
                Assert.Null(Pomoc.Pole<TcpClient>(okno, "hg_klient"));
            }
            // The listener is stopped only after the form is disposed.
            falosny.Stop();
        }
    }
}
