/*
 * Polls a house controller over TCP, shows its state in the form and appends one CSV line per
 * poll. timer1_Tick connects when no client exists, reads a 35-byte configuration block and labels
 * and colours the heating-curve inputs and outputs. On every tick it first sends any queued
 * frames, then reads a 362-byte live block into HGbuffer. The decoders walk that block through the
 * shared cursor NB in a fixed order, ReadIN then ReadOUT, and build RecordLineIN and RecordLineOUT
 * for the log. Every exchange goes through ReadM, which sends a checksummed request and checks the
 * checksum of the reply. An IO or socket error drops the client, so the next tick reconnects and
 * reloads the configuration.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Net.Sockets;
using System.Globalization;

namespace HouseGuard_VIEW
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shown in labelVIEW at construction and again after each successful connect, which also
        /// clears a previous error message.
        /// </summary>
        const string VERZ = "1.0";

        /// <summary>
        /// Shared scratch buffer: each ReadM call replaces it with a new array. During a tick it
        /// holds the live block that ReadIN and ReadOUT decode, so no ReadM may run between them.
        /// </summary>
        byte[] HGbuffer = new byte[362];
        /// <summary>
        /// Read cursor into HGbuffer, reset to 0 each tick. ReadIN advances it by 96 bytes (32
        /// inputs of 3 bytes), so ReadOUT starts at offset 96; reordering the decoders shifts every
        /// field.
        /// </summary>
        int NB = 0;
        /// <summary>
        /// Both strings are cleared each tick and grow by one ",value" or ",n" field per logged
        /// item, then are written after the timestamp.
        /// </summary>
        string RecordLineIN = "";
        string RecordLineOUT = "";
        /// <summary>
        /// Raw frames queued for sending: when a flag is true, the next tick writes its frame
        /// before the live read and clears the flag, without waiting for any reply.
        /// </summary>
        byte[] ext_data1, ext_data2;
        bool ext_cmd1 = false, ext_cmd2 = false;
        /// <summary>
        /// Filled by ReadOUT with eight byte pairs from the live block; only the VS bytes go into
        /// the CSV line.
        /// </summary>
        byte[] VS = new byte[8];
        byte[] VSP = new byte[8];
        /// <summary>
        /// First 32 bytes of the configuration block, one per input; ReadIN decodes input CV only
        /// while VST_CR[CV] is below 13 and logs ",n" otherwise.
        /// </summary>
        byte[] VST_CR = new byte[32];
        byte[] jedIMP = new byte[5];
        /// <summary>
        /// HG_ver is byte 32 of the configuration block; EKV_IN_color rewrites input label text
        /// only when it is below 11. servis becomes 1 when the second argument is exactly "servis".
        /// </summary>
        int HG_ver = 0, OT_STAV = 0, OT_PRENOS = 0, servis = 0;
        /// <summary>
        /// ReadMAX_MIN_Info sets STAT_C1..STAT_C4 to input indexes 0..31; the connect path copies
        /// them into ST_C1..ST_C4.
        /// </summary>
        int STAT_C1, STAT_C2, STAT_C3, STAT_C4;
        int ST_C1, ST_C2, ST_C3, ST_C4, ST_cidla = 0;
        /// <summary>
        /// MESIAC, ROK, ZOB_MESIAC and ST_AKTUAL_ROK all start from the local clock in the
        /// constructor; the tick uses ST_AKTUAL_ROK and ZOB_MESIAC for its reloads.
        /// </summary>
        int ST_START_ROK, ST_AKTUAL_ROK, MESIAC, ROK, ZOB_MESIAC;
        /// <summary>
        /// Reload requests: a value of 1 makes the next successful tick reload 12 months or 31 days
        /// and then reset the flag to 0.
        /// </summary>
        int akt_sat_rok = 0, akt_sat_den = 0;

        // V1..V3 index 0..12 after scaling, V4 its raw byte up to 100; 2 is never shown.
        string[] VY = new string[101];
        /// <summary>
        /// Default names are "T1".."T32", and nazvy_por starts as the identity order. Labels look a
        /// name up as nazvy[nazvy_por[i]], so reordering nazvy_por changes which name an input
        /// shows.
        /// </summary>
        string[] nazvy = new string[32];
        int[] nazvy_por = new int[32];
        /// <summary>
        /// Index 0 is empty so a month number 1..12 indexes its name directly.
        /// </summary>
        string[] MESIACE = { "", "január", "február", "marec", "apríl", "máj", "jún", "júl", "august", "september", "október", "november", "december" };

        // TCP link to the controller: address from args[0], default localhost:5000.
        string hg_host = "localhost";
        /// <summary>
        /// Replaced by the part after the last colon in args[0], if there is one.
        /// </summary>
        int hg_port = 5000;
        /// <summary>
        /// A null hg_klient means disconnected; hg_linka is only valid while hg_klient is set.
        /// </summary>
        TcpClient hg_klient;
        NetworkStream hg_linka;

        public Form1(string[] args)
        {
            InitializeComponent();
            // Every slot starts empty, so raw output values with no mapping display nothing.
            for (int i = 0; i < 101; i++) VY[i] = "";
            VY[0] = "OFF"; VY[1] = "ON";
            // Fills slots 3..12 with percentages: i = 3 gives (3 - 2) * 10 = "10 %", and i = 12
            // gives "100 %".
            for (int i = 3; i < 13; i++) VY[i] = ((i - 2) * 10) + " %";
            for (int i = 0; i < 32; i++) { nazvy[i] = "T" + (i + 1); nazvy_por[i] = i; }
            if (args.Length > 0)
            {
                // Splitting at the last colon: "guard:6000" gives host "guard" and port 6000,
                // while "guard" keeps port 5000. A non-numeric port such as "guard:" makes
                // int.Parse throw inside the constructor.
                int dv = args[0].LastIndexOf(':');
                hg_host = dv < 0 ? args[0] : args[0].Substring(0, dv);
                if (dv >= 0) hg_port = int.Parse(args[0].Substring(dv + 1));
            }
            if (args.Length > 1 && args[1] == "servis") servis = 1;
            MESIAC = DateTime.Now.Month;
            ROK = DateTime.Now.Year;
            ZOB_MESIAC = MESIAC;
            ST_AKTUAL_ROK = ROK;
            labelVIEW.Text = "House Guard VIEW V" + VERZ;
        }

        /// <summary>
        /// Low byte of the sum of the first len bytes; the last byte of every frame.
        /// </summary>
        byte CalcCRC(byte[] data, int len)
        {
            // Sums into an int and keeps only the low 8 bits: bytes 200 and 100 sum to 300, which
            // gives 44.
            int sum = 0;
            for (int i = 0; i < len; i++) sum += data[i];
            return (byte)sum;
        }

        /// <summary>
        /// Reads len bytes from adr: typ 1 is the controller's memory, typ 0 the live block.
        /// </summary>
        byte[] ReadM(int adr, int len, int typ)
        {
            // Eight-byte request: a lead byte, the address and the length each sent high byte
            // first, typ, a constant byte, then the checksum of the first seven bytes. For
            // example, adr 5809 is sent as bytes 22 and 177. The casts keep only the low 16 bits
            // of adr and len.
            byte[] b = { 7, (byte)(adr >> 8), (byte)adr, (byte)(len >> 8), (byte)len, (byte)typ, 116, 0 };
            b[7] = CalcCRC(b, 7);
            hg_linka.Write(b, 0, b.Length);
            // The reply is len data bytes followed by one checksum byte.
            byte[] odp = new byte[len + 1];
            int n = 0;
            // A stream Read may return fewer bytes than asked, so this loops until the whole reply
            // is in. A return of 0 means the peer closed, and a stalled read hits the 3 s receive
            // timeout; both surface as IOException, which timer1_Tick catches to reconnect.
            while (n < odp.Length)
            {
                int r = hg_linka.Read(odp, n, odp.Length - n);
                if (r < 1) throw new IOException("krátka odpoveď");
                n += r;
            }
            // The checksum covers only the data bytes. The array is then trimmed so callers index
            // exactly len bytes.
            if (CalcCRC(odp, len) != odp[len]) throw new IOException("chybné CRC");
            Array.Resize(ref odp, len);
            return odp;
        }

        byte ReadB(int adr, int typ)
        {
            return ReadM(adr, 1, typ)[0];
        }

        /// <summary>
        /// Seven-byte write frame carrying one value byte; the checksum covers the first six bytes.
        /// It does not read any reply from the stream.
        /// </summary>
        void WriteM(int adr, byte value, int typ)
        {
            byte[] b = { 6, (byte)(adr >> 8), (byte)adr, value, (byte)typ, 117, 0 };
            b[6] = CalcCRC(b, 6);
            hg_linka.Write(b, 0, b.Length);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Connect path: runs on the first tick and after any caught error. It must finish
                // before the live read because every step below uses hg_linka.
                if (hg_klient == null)
                {
                    hg_klient = new TcpClient();
                    // Without this timeout, a controller that stops answering would block the UI
                    // thread inside ReadM indefinitely.
                    hg_klient.ReceiveTimeout = 3000;
                    hg_klient.Connect(hg_host, hg_port);
                    hg_linka = hg_klient.GetStream();
                    labelVIEW.Text = "House Guard VIEW V" + VERZ;
                    // Configuration block from memory type 1: bytes 0..31 go to VST_CR, byte 32 to
                    // HG_ver, 33 to OT_STAV and 34 to ST_START_ROK.
                    HGbuffer = ReadM(0, 35, 1);
                    Array.Copy(HGbuffer, VST_CR, 32);
                    HG_ver = HGbuffer[32];
                    OT_STAV = HGbuffer[33];
                    ST_START_ROK = HGbuffer[34];
                    // Order matters here. STAT_C* are filled here before being copied on the next
                    // line, and HG_ver is already set before ReadEKV_color, whose EKV_IN_color
                    // checks it.
                    ReadMAX_MIN_Info();
                    ST_C1 = STAT_C1; ST_C2 = STAT_C2; ST_C3 = STAT_C3; ST_C4 = STAT_C4;
                    ReadEKV_color();
                    ReadEKV_Time();
                    konf_ekv_read();
                    konfig_read_konst();
                    buttonSTAT_ROK_Reload();
                    buttonDAY_Reload_month();
                }
                // Queued frames go out before the live read, so the block read below is taken
                // after the controller has received them.
                if (ext_cmd1) { hg_linka.Write(ext_data1, 0, ext_data1.Length); ext_cmd1 = false; }
                if (ext_cmd2) { hg_linka.Write(ext_data2, 0, ext_data2.Length); ext_cmd2 = false; }

                // Live block of type 0. NB and both record strings are reset so each tick decodes
                // and logs from offset 0.
                HGbuffer = ReadM(0, 362, 0);
                NB = 0;
                RecordLineIN = "";
                RecordLineOUT = "";
                ReadIN();
                ReadOUT();
                ReadEKV();
                ReadMAX_MIN();
                ReadSCAN_T_U();
                ReadCASOVACE();
                ReadOT();
                ReadIMP();
                ReadENER();
                DateTime teraz = DateTime.Now;
                // One file per local day, named by year_month_day in the working directory. Each
                // line is the timestamp followed by the input fields and then the output fields.
                File.AppendAllText("HG_" + teraz.ToString("yyyy_MM_dd") + ".csv",
                    teraz.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture) + RecordLineIN + RecordLineOUT + Environment.NewLine);

                if (akt_sat_rok == 1)
                {
                    // Reloads all 12 months of ST_AKTUAL_ROK in one tick, so a year view costs 12
                    // calls on the UI thread.
                    for (int m = 1; m < 13; m++) ReadENERGIA(m, ST_AKTUAL_ROK);
                    akt_sat_rok = 0;
                }
                if (akt_sat_den == 1)
                {
                    // Always walks days 1..31 of ZOB_MESIAC, whatever the month's length.
                    for (int d = 1; d < 32; d++) view_day_temp(d, ZOB_MESIAC);
                    akt_sat_den = 0;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException)
            {
                // Closing and nulling the client makes the next tick rebuild the connection and
                // reread the configuration. Other exception types are not caught here and leave
                // the client in place.
                if (hg_klient != null) hg_klient.Close();
                hg_klient = null;
                labelVIEW.Text = "Spojenie: " + ex.Message;
            }
        }

        #region Methods - MAX MIN Info
        /// <summary>
        /// Reads two byte pairs, at 144..145 and 136..137, and keeps the low 5 bits of each as an
        /// input index. For example, byte 35 &amp; 0x1F = 3, so the label shows number 4 and name
        /// nazvy[nazvy_por[3]], which is "T4" by default. Only the first pair is shown; the second
        /// pair only sets STAT_C3 and STAT_C4.
        /// </summary>
        private void ReadMAX_MIN_Info()
        {
            HGbuffer = ReadM(144, 2, 1);
            int cc = HGbuffer[0] & 0x1F;
            labelSTA1_CID.Text = ITS(cc + 1) + ". " + nazvy[nazvy_por[cc]];
            STAT_C1 = cc; // 144
            cc = HGbuffer[1] & 0x1F;
            labelSTA2_CID.Text = ITS(cc + 1) + ". " + nazvy[nazvy_por[cc]];
            STAT_C2 = cc; // 145

            HGbuffer = ReadM(136, 2, 1);
            cc = HGbuffer[0] & 0x1F;
            STAT_C3 = cc; // 136
            cc = HGbuffer[1] & 0x1F;
            STAT_C4 = cc; // 137

            // The date shown comes from the local clock, not from the controller.
            labelSTA.Text = "Štatistika dňa: " + ITS(DateTime.Now.Day) + "." + ITS(DateTime.Now.Month) + "." + DateTime.Now.Year;
        }
        #endregion 

        #region Read - EKV color
        /// <summary>
        /// Five heating-curve blocks share one layout. Each has five bytes at its base: an enable
        /// byte (only 1 counts), two input indexes masked to 0..31 and two output numbers, plus a
        /// third output byte 33 bytes after the base (86/119, 150/183, 190/223, 5809/5842,
        /// 8156/8189). A disabled block leaves its labels untouched.
        /// </summary>
        private void ReadEKV_color()
        {
            int pomx = 0, pomy = 0;
            HGbuffer = ReadM(86, 5, 1); // EKV1
            if (HGbuffer[0] == 1)
            {
                int idx = HGbuffer[1] & 0x1F;
                int idy = HGbuffer[2] & 0x1F;
                int ida = HGbuffer[3];
                int idb = HGbuffer[4];
                // This read replaces HGbuffer, which is why ida and idb are copied out first.
                HGbuffer = ReadM(119, 1, 1);
                int idc = HGbuffer[0];
                EKV_IN_color(idx, "Red", (ITS(idx + 1) + ". Ekvitermika     EXT"));
                EKV_IN_color(idy, "Red", (ITS(idy + 1) + ". Ekvitermika 1  MIX"));
                EKV_OUT_color(ida, "Red");
                EKV_OUT_color(idb, "Red");
                EKV_OUT_color(idc, "Red");

                // Outputs 5..68 become a letter and digit, matching EKV_OUT_color: 5 gives A1, 12
                // gives A8, 13 gives B1 and 68 gives H8. Any other number is shown as "V" plus the
                // number, for example "V3".
                if (ida > 4 && ida < 69)
                {
                    pomx = ida - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV1_OT.Text = "Otv. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV1_OT.Text = "Otv. : V" + ida;

                if (idb > 4 && idb < 69)
                {
                    pomx = idb - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV1_ZA.Text = "Zat. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV1_ZA.Text = "Zat. : V" + idb;

                if (idc > 4 && idc < 69)
                {
                    pomx = idc - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV1_CE.Text = "Čerp. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV1_CE.Text = "Čerp. : V" + idc;

                labelEKV1_EXT.ForeColor = Color.FromName("Red");
                labelEKV1_PT.ForeColor = Color.FromName("Red");
                labelEKV1_ZM.ForeColor = Color.FromName("Red");
                labelEKV1_OT.ForeColor = Color.FromName("Red");
                labelEKV1_ZA.ForeColor = Color.FromName("Red");
                labelEKV1_CE.ForeColor = Color.FromName("Red");
                labelEKV1_SE.ForeColor = Color.FromName("Red");
            }

            // Same layout as the first block, with base 150 and the third output at 183, in a
            // different colour.
            HGbuffer = ReadM(150, 5, 1); // EKV2
            if (HGbuffer[0] == 1)
            {
                int idx = HGbuffer[1] & 0x1F;
                int idy = HGbuffer[2] & 0x1F;
                int ida = HGbuffer[3];
                int idb = HGbuffer[4];
                HGbuffer = ReadM(183, 1, 1);
                int idc = HGbuffer[0];
                EKV_IN_color(idx, "DarkOrange", (ITS(idx + 1) + ". Ekvitermika     EXT"));
                EKV_IN_color(idy, "DarkOrange", (ITS(idy + 1) + ". Ekvitermika 2  MIX"));
                EKV_OUT_color(ida, "DarkOrange");
                EKV_OUT_color(idb, "DarkOrange");
                EKV_OUT_color(idc, "DarkOrange");

                if (ida > 4 && ida < 69)
                {
                    pomx = ida - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV2_OT.Text = "Otv. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV2_OT.Text = "Otv. : V" + ida;

                if (idb > 4 && idb < 69)
                {
                    pomx = idb - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV2_ZA.Text = "Zat. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV2_ZA.Text = "Zat. : V" + idb;

                if (idc > 4 && idc < 69)
                {
                    pomx = idc - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV2_CE.Text = "Čerp. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV2_CE.Text = "Čerp. : V" + idc;

                labelEKV2_EXT.ForeColor = Color.FromName("DarkOrange");
                labelEKV2_PT.ForeColor = Color.FromName("DarkOrange");
                labelEKV2_ZM.ForeColor = Color.FromName("DarkOrange");
                labelEKV2_OT.ForeColor = Color.FromName("DarkOrange");
                labelEKV2_ZA.ForeColor = Color.FromName("DarkOrange");
                labelEKV2_CE.ForeColor = Color.FromName("DarkOrange");
                labelEKV2_SE.ForeColor = Color.FromName("DarkOrange");
            }

            // Same layout again, with base 190 and the third output at 223.
            HGbuffer = ReadM(190, 5, 1); // EKV3
            if (HGbuffer[0] == 1)
            {
                int idx = HGbuffer[1] & 0x1F;
                int idy = HGbuffer[2] & 0x1F;
                int ida = HGbuffer[3];
                int idb = HGbuffer[4];
                HGbuffer = ReadM(223, 1, 1);
                int idc = HGbuffer[0];
                EKV_IN_color(idx, "DarkOrchid", (ITS(idx + 1) + ". Ekvitermika     EXT"));
                EKV_IN_color(idy, "DarkOrchid", (ITS(idy + 1) + ". Ekvitermika 3  MIX"));
                EKV_OUT_color(ida, "DarkOrchid");
                EKV_OUT_color(idb, "DarkOrchid");
                EKV_OUT_color(idc, "DarkOrchid");

                if (ida > 4 && ida < 69)
                {
                    pomx = ida - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV3_OT.Text = "Otv. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV3_OT.Text = "Otv. : V" + ida;

                if (idb > 4 && idb < 69)
                {
                    pomx = idb - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV3_ZA.Text = "Zat. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV3_ZA.Text = "Zat. : V" + idb;

                if (idc > 4 && idc < 69)
                {
                    pomx = idc - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV3_CE.Text = "Čerp. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV3_CE.Text = "Čerp. : V" + idc;

                labelEKV3_EXT.ForeColor = Color.FromName("DarkOrchid");
                labelEKV3_PT.ForeColor = Color.FromName("DarkOrchid");
                labelEKV3_ZM.ForeColor = Color.FromName("DarkOrchid");
                labelEKV3_OT.ForeColor = Color.FromName("DarkOrchid");
                labelEKV3_ZA.ForeColor = Color.FromName("DarkOrchid");
                labelEKV3_CE.ForeColor = Color.FromName("DarkOrchid");
                labelEKV3_SE.ForeColor = Color.FromName("DarkOrchid");
            }

            // Same layout, with base 5809 and the third output at 5842.
            HGbuffer = ReadM(5809, 5, 1); // EKV4
            if (HGbuffer[0] == 1)
            {
                int idx = HGbuffer[1] & 0x1F;
                int idy = HGbuffer[2] & 0x1F;
                int ida = HGbuffer[3];
                int idb = HGbuffer[4];
                HGbuffer = ReadM(5842, 1, 1);
                int idc = HGbuffer[0];
                EKV_IN_color(idx, "SeaGreen", (ITS(idx + 1) + ". Ekvitermika     EXT"));
                EKV_IN_color(idy, "SeaGreen", (ITS(idy + 1) + ". Ekvitermika 4  MIX"));
                EKV_OUT_color(ida, "SeaGreen");
                EKV_OUT_color(idb, "SeaGreen");
                EKV_OUT_color(idc, "SeaGreen");

                if (ida > 4 && ida < 69)
                {
                    pomx = ida - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV4_OT.Text = "Otv. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV4_OT.Text = "Otv. : V" + ida;

                if (idb > 4 && idb < 69)
                {
                    pomx = idb - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV4_ZA.Text = "Zat. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV4_ZA.Text = "Zat. : V" + idb;

                if (idc > 4 && idc < 69)
                {
                    pomx = idc - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV4_CE.Text = "Čerp. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV4_CE.Text = "Čerp. : V" + idc;

                labelEKV4_EXT.ForeColor = Color.FromName("SeaGreen");
                labelEKV4_PT.ForeColor = Color.FromName("SeaGreen");
                labelEKV4_ZM.ForeColor = Color.FromName("SeaGreen");
                labelEKV4_OT.ForeColor = Color.FromName("SeaGreen");
                labelEKV4_ZA.ForeColor = Color.FromName("SeaGreen");
                labelEKV4_CE.ForeColor = Color.FromName("SeaGreen");
                labelEKV4_SE.ForeColor = Color.FromName("SeaGreen");
            }

            // Same layout, with base 8156 and the third output at 8189.
            HGbuffer = ReadM(8156, 5, 1); // EKV5
            if (HGbuffer[0] == 1)
            {
                int idx = HGbuffer[1] & 0x1F;
                int idy = HGbuffer[2] & 0x1F;
                int ida = HGbuffer[3];
                int idb = HGbuffer[4];
                HGbuffer = ReadM(8189, 1, 1);
                int idc = HGbuffer[0];
                EKV_IN_color(idx, "DarkGoldenrod", (ITS(idx + 1) + ". Ekvitermika     EXT"));
                EKV_IN_color(idy, "DarkGoldenrod", (ITS(idy + 1) + ". Ekvitermika 5  MIX"));
                EKV_OUT_color(ida, "DarkGoldenrod");
                EKV_OUT_color(idb, "DarkGoldenrod");
                EKV_OUT_color(idc, "DarkGoldenrod");

                if (ida > 4 && ida < 69)
                {
                    pomx = ida - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV5_OT.Text = "Otv. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV5_OT.Text = "Otv. : V" + ida;

                if (idb > 4 && idb < 69)
                {
                    pomx = idb - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV5_ZA.Text = "Zat. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV5_ZA.Text = "Zat. : V" + idb;

                if (idc > 4 && idc < 69)
                {
                    pomx = idc - 5;
                    pomy = pomx / 8;
                    pomx %= 8;
                    labelEKV5_CE.Text = "Čerp. : " + (Char)(pomy + 65) + (pomx + 1);
                }
                else labelEKV5_CE.Text = "Čerp. : V" + idc;

                labelEKV5_EXT.ForeColor = Color.FromName("DarkGoldenrod");
                labelEKV5_PT.ForeColor = Color.FromName("DarkGoldenrod");
                labelEKV5_ZM.ForeColor = Color.FromName("DarkGoldenrod");
                labelEKV5_OT.ForeColor = Color.FromName("DarkGoldenrod");
                labelEKV5_ZA.ForeColor = Color.FromName("DarkGoldenrod");
                labelEKV5_CE.ForeColor = Color.FromName("DarkGoldenrod");
                labelEKV5_SE.ForeColor = Color.FromName("DarkGoldenrod");
            }
        }
        #endregion 

        #region Read - EKV time
        /// <summary>
        /// For each block, flag bytes at 463..467 choose the text. A flag of 0 shows the seconds
        /// byte stored 31 bytes after the block's base (117, 181, 221, 5840, 8187); any other value
        /// shows "PID". This runs whether or not the block is enabled.
        /// </summary>
        private void ReadEKV_Time()
        {
            HGbuffer = ReadM(463, 1, 1); // EKV1
            if (HGbuffer[0] == 0)
            {
                HGbuffer = ReadM(117, 1, 1);
                labelEKV1_SE.Text = "Č: " + ITS(HGbuffer[0]) + " s";
            }
            else labelEKV1_SE.Text = "Č: PID";

            HGbuffer = ReadM(464, 1, 1); // EKV2
            if (HGbuffer[0] == 0)
            {
                HGbuffer = ReadM(181, 1, 1);
                labelEKV2_SE.Text = "Č: " + ITS(HGbuffer[0]) + " s";
            }
            else labelEKV2_SE.Text = "Č: PID";

            HGbuffer = ReadM(465, 1, 1); // EKV3
            if (HGbuffer[0] == 0)
            {
                HGbuffer = ReadM(221, 1, 1);
                labelEKV3_SE.Text = "Č: " + ITS(HGbuffer[0]) + " s";
            }
            else labelEKV3_SE.Text = "Č: PID";

            HGbuffer = ReadM(466, 1, 1); // EKV4
            if (HGbuffer[0] == 0)
            {
                HGbuffer = ReadM(5840, 1, 1);
                labelEKV4_SE.Text = "Č: " + ITS(HGbuffer[0]) + " s";
            }
            else labelEKV4_SE.Text = "Č: PID";

            HGbuffer = ReadM(467, 1, 1); // EKV5
            if (HGbuffer[0] == 0)
            {
                HGbuffer = ReadM(8187, 1, 1);
                labelEKV5_SE.Text = "Č: " + ITS(HGbuffer[0]) + " s";
            }
            else labelEKV5_SE.Text = "Č: PID";
        }
        #endregion 

        #region METHOD - EKV_IN_color - 
        /// <summary>
        /// Maps CV 0..31 to labelVstup01..labelVstup32, so any other value changes nothing. The
        /// colour is always applied; the text is replaced only when HG_ver is below 11.
        /// </summary>
        private void EKV_IN_color(int CV, String farba, String TXT)
        {
            if (CV == 0) labelVstup01.ForeColor = Color.FromName(farba);
            if (CV == 1) labelVstup02.ForeColor = Color.FromName(farba);
            if (CV == 2) labelVstup03.ForeColor = Color.FromName(farba);
            if (CV == 3) labelVstup04.ForeColor = Color.FromName(farba);
            if (CV == 4) labelVstup05.ForeColor = Color.FromName(farba);
            if (CV == 5) labelVstup06.ForeColor = Color.FromName(farba);
            if (CV == 6) labelVstup07.ForeColor = Color.FromName(farba);
            if (CV == 7) labelVstup08.ForeColor = Color.FromName(farba);
            if (CV == 8) labelVstup09.ForeColor = Color.FromName(farba);
            if (CV == 9) labelVstup10.ForeColor = Color.FromName(farba);
            if (CV == 10) labelVstup11.ForeColor = Color.FromName(farba);
            if (CV == 11) labelVstup12.ForeColor = Color.FromName(farba);
            if (CV == 12) labelVstup13.ForeColor = Color.FromName(farba);
            if (CV == 13) labelVstup14.ForeColor = Color.FromName(farba);
            if (CV == 14) labelVstup15.ForeColor = Color.FromName(farba);
            if (CV == 15) labelVstup16.ForeColor = Color.FromName(farba);
            if (CV == 16) labelVstup17.ForeColor = Color.FromName(farba);
            if (CV == 17) labelVstup18.ForeColor = Color.FromName(farba);
            if (CV == 18) labelVstup19.ForeColor = Color.FromName(farba);
            if (CV == 19) labelVstup20.ForeColor = Color.FromName(farba);
            if (CV == 20) labelVstup21.ForeColor = Color.FromName(farba);
            if (CV == 21) labelVstup22.ForeColor = Color.FromName(farba);
            if (CV == 22) labelVstup23.ForeColor = Color.FromName(farba);
            if (CV == 23) labelVstup24.ForeColor = Color.FromName(farba);
            if (CV == 24) labelVstup25.ForeColor = Color.FromName(farba);
            if (CV == 25) labelVstup26.ForeColor = Color.FromName(farba);
            if (CV == 26) labelVstup27.ForeColor = Color.FromName(farba);
            if (CV == 27) labelVstup28.ForeColor = Color.FromName(farba);
            if (CV == 28) labelVstup29.ForeColor = Color.FromName(farba);
            if (CV == 29) labelVstup30.ForeColor = Color.FromName(farba);
            if (CV == 30) labelVstup31.ForeColor = Color.FromName(farba);
            if (CV == 31) labelVstup32.ForeColor = Color.FromName(farba);

            if (HG_ver < 11)
            {
                if (CV == 0) labelVstup01.Text = TXT;
                if (CV == 1) labelVstup02.Text = TXT;
                if (CV == 2) labelVstup03.Text = TXT;
                if (CV == 3) labelVstup04.Text = TXT;
                if (CV == 4) labelVstup05.Text = TXT;
                if (CV == 5) labelVstup06.Text = TXT;
                if (CV == 6) labelVstup07.Text = TXT;
                if (CV == 7) labelVstup08.Text = TXT;
                if (CV == 8) labelVstup09.Text = TXT;
                if (CV == 9) labelVstup10.Text = TXT;
                if (CV == 10) labelVstup11.Text = TXT;
                if (CV == 11) labelVstup12.Text = TXT;
                if (CV == 12) labelVstup13.Text = TXT;
                if (CV == 13) labelVstup14.Text = TXT;
                if (CV == 14) labelVstup15.Text = TXT;
                if (CV == 15) labelVstup16.Text = TXT;
                if (CV == 16) labelVstup17.Text = TXT;
                if (CV == 17) labelVstup18.Text = TXT;
                if (CV == 18) labelVstup19.Text = TXT;
                if (CV == 19) labelVstup20.Text = TXT;
                if (CV == 20) labelVstup21.Text = TXT;
                if (CV == 21) labelVstup22.Text = TXT;
                if (CV == 22) labelVstup23.Text = TXT;
                if (CV == 23) labelVstup24.Text = TXT;
                if (CV == 24) labelVstup25.Text = TXT;
                if (CV == 25) labelVstup26.Text = TXT;
                if (CV == 26) labelVstup27.Text = TXT;
                if (CV == 27) labelVstup28.Text = TXT;
                if (CV == 28) labelVstup29.Text = TXT;
                if (CV == 29) labelVstup30.Text = TXT;
                if (CV == 30) labelVstup31.Text = TXT;
                if (CV == 31) labelVstup32.Text = TXT;
            }
        }
        #endregion 

        #region METHOD - EKV_OUT_color - // Method color for Output Ekvitermiky
        /// <summary>
        /// Output numbers 1..4 map to labelV1..V4 and 5..68 to A1..H8, eight per letter. Zero or
        /// anything above 68 changes nothing.
        /// </summary>
        private void EKV_OUT_color(int CV, String farba)
        {
            if (CV == 1) labelV1.ForeColor = Color.FromName(farba);
            if (CV == 2) labelV2.ForeColor = Color.FromName(farba);
            if (CV == 3) labelV3.ForeColor = Color.FromName(farba);
            if (CV == 4) labelV4.ForeColor = Color.FromName(farba);
            if (CV == 5) labelA1.ForeColor = Color.FromName(farba);
            if (CV == 6) labelA2.ForeColor = Color.FromName(farba);
            if (CV == 7) labelA3.ForeColor = Color.FromName(farba);
            if (CV == 8) labelA4.ForeColor = Color.FromName(farba);
            if (CV == 9) labelA5.ForeColor = Color.FromName(farba);
            if (CV == 10) labelA6.ForeColor = Color.FromName(farba);
            if (CV == 11) labelA7.ForeColor = Color.FromName(farba);
            if (CV == 12) labelA8.ForeColor = Color.FromName(farba);
            if (CV == 13) labelB1.ForeColor = Color.FromName(farba);
            if (CV == 14) labelB2.ForeColor = Color.FromName(farba);
            if (CV == 15) labelB3.ForeColor = Color.FromName(farba);
            if (CV == 16) labelB4.ForeColor = Color.FromName(farba);
            if (CV == 17) labelB5.ForeColor = Color.FromName(farba);
            if (CV == 18) labelB6.ForeColor = Color.FromName(farba);
            if (CV == 19) labelB7.ForeColor = Color.FromName(farba);
            if (CV == 20) labelB8.ForeColor = Color.FromName(farba);
            if (CV == 21) labelC1.ForeColor = Color.FromName(farba);
            if (CV == 22) labelC2.ForeColor = Color.FromName(farba);
            if (CV == 23) labelC3.ForeColor = Color.FromName(farba);
            if (CV == 24) labelC4.ForeColor = Color.FromName(farba);
            if (CV == 25) labelC5.ForeColor = Color.FromName(farba);
            if (CV == 26) labelC6.ForeColor = Color.FromName(farba);
            if (CV == 27) labelC7.ForeColor = Color.FromName(farba);
            if (CV == 28) labelC8.ForeColor = Color.FromName(farba);
            if (CV == 29) labelD1.ForeColor = Color.FromName(farba);
            if (CV == 30) labelD2.ForeColor = Color.FromName(farba);
            if (CV == 31) labelD3.ForeColor = Color.FromName(farba);
            if (CV == 32) labelD4.ForeColor = Color.FromName(farba);
            if (CV == 33) labelD5.ForeColor = Color.FromName(farba);
            if (CV == 34) labelD6.ForeColor = Color.FromName(farba);
            if (CV == 35) labelD7.ForeColor = Color.FromName(farba);
            if (CV == 36) labelD8.ForeColor = Color.FromName(farba);
            if (CV == 37) labelE1.ForeColor = Color.FromName(farba);
            if (CV == 38) labelE2.ForeColor = Color.FromName(farba);
            if (CV == 39) labelE3.ForeColor = Color.FromName(farba);
            if (CV == 40) labelE4.ForeColor = Color.FromName(farba);
            if (CV == 41) labelE5.ForeColor = Color.FromName(farba);
            if (CV == 42) labelE6.ForeColor = Color.FromName(farba);
            if (CV == 43) labelE7.ForeColor = Color.FromName(farba);
            if (CV == 44) labelE8.ForeColor = Color.FromName(farba);
            if (CV == 45) labelF1.ForeColor = Color.FromName(farba);
            if (CV == 46) labelF2.ForeColor = Color.FromName(farba);
            if (CV == 47) labelF3.ForeColor = Color.FromName(farba);
            if (CV == 48) labelF4.ForeColor = Color.FromName(farba);
            if (CV == 49) labelF5.ForeColor = Color.FromName(farba);
            if (CV == 50) labelF6.ForeColor = Color.FromName(farba);
            if (CV == 51) labelF7.ForeColor = Color.FromName(farba);
            if (CV == 52) labelF8.ForeColor = Color.FromName(farba);
            if (CV == 53) labelG1.ForeColor = Color.FromName(farba);
            if (CV == 54) labelG2.ForeColor = Color.FromName(farba);
            if (CV == 55) labelG3.ForeColor = Color.FromName(farba);
            if (CV == 56) labelG4.ForeColor = Color.FromName(farba);
            if (CV == 57) labelG5.ForeColor = Color.FromName(farba);
            if (CV == 58) labelG6.ForeColor = Color.FromName(farba);
            if (CV == 59) labelG7.ForeColor = Color.FromName(farba);
            if (CV == 60) labelG8.ForeColor = Color.FromName(farba);
            if (CV == 61) labelH1.ForeColor = Color.FromName(farba);
            if (CV == 62) labelH2.ForeColor = Color.FromName(farba);
            if (CV == 63) labelH3.ForeColor = Color.FromName(farba);
            if (CV == 64) labelH4.ForeColor = Color.FromName(farba);
            if (CV == 65) labelH5.ForeColor = Color.FromName(farba);
            if (CV == 66) labelH6.ForeColor = Color.FromName(farba);
            if (CV == 67) labelH7.ForeColor = Color.FromName(farba);
            if (CV == 68) labelH8.ForeColor = Color.FromName(farba);
        }
        #endregion 

        #region COM - Input
        /// <summary>
        /// Decodes 32 input records of 3 bytes each, starting at NB: a config byte, then a 16-bit
        /// value sent high byte first.
        /// </summary>
        private void ReadIN()
        {
            int CV = 0;
            int Config = 0;
            int PinBasic = 0;
            int PinActPas = 0;
            short UDAJ = 0;
            for (CV = 0; CV < 32; CV++)
            {
                Config = HGbuffer[NB++];
                // The low 5 bits give the pin and bits 5..6 give one of 0, 32, 64 or 96.
                PinBasic = Config & 0x1F; // pin
                PinActPas = Config & 96; // 96 = 0b01100000;
                // C# evaluates the operands left to right, so the first NB++ reads the high byte.
                // The short cast makes the value signed: bytes 255 and 246 give 65526, which
                // becomes -10.
                UDAJ = (short)(((HGbuffer[NB++]) * 256) + (HGbuffer[NB++]));
                // Bytes of skipped inputs are still consumed, which keeps NB aligned for later
                // records and for ReadOUT.
                if (VST_CR[CV] < 13) ViewIN(CV, PinActPas, PinBasic, UDAJ);
                else RecordLineIN += (",n");
            }
        }
        #endregion 

        #region COM - Output
        /// <summary>
        /// Decodes the output section: four output bytes, eight byte pairs, two SPEC bytes, and
        /// then ReadPR_VY.
        /// </summary>
        private void ReadOUT()
        {
            int Hodnota = 0;
            Hodnota = HGbuffer[NB++];
            // For V1..V3, raw 0 and 1 stay as OFF and ON. Values 3..100 become raw / 10 + 2: 10
            // gives 3 ("10 %"), 45 gives 6 ("40 %") and 100 gives 12. Raw 3..9 gives 2, which is
            // hidden.
            if (Hodnota > 2 && Hodnota < 101)
            {
                Hodnota = Hodnota / 10;
                Hodnota = Hodnota + 2;
            }
            if (Hodnota > 12) Hodnota = 2;
            // A value of 2 hides the item: the label keeps its old text and no CSV field is added,
            // so the number of columns in the line can vary. The log records the scaled index, not
            // the raw byte.
            if (Hodnota != 2)
            {
                labelV1.Text = "Výstup V1 : " + VY[Hodnota];
                RecordLineOUT += ("," + Hodnota);
            }
            Hodnota = HGbuffer[NB++];
            if (Hodnota > 2 && Hodnota < 101)
            {
                Hodnota = Hodnota / 10;
                Hodnota = Hodnota + 2;
            }
            if (Hodnota > 12) Hodnota = 2;
            if (Hodnota != 2)
            {
                labelV2.Text = "Výstup V2 : " + VY[Hodnota];
                RecordLineOUT += ("," + Hodnota);
            }
            Hodnota = HGbuffer[NB++];
            if (Hodnota > 2 && Hodnota < 101)
            {
                Hodnota = Hodnota / 10;
                Hodnota = Hodnota + 2;
            }
            if (Hodnota > 12) Hodnota = 2;
            if (Hodnota != 2)
            {
                labelV3.Text = "Výstup V3 : " + VY[Hodnota];
                RecordLineOUT += ("," + Hodnota);
            }
            Hodnota = HGbuffer[NB++];
            // V4 is not scaled: a raw byte up to 100 is used directly as the VY index.
            if (Hodnota > 100) Hodnota = 2;
            if (Hodnota != 2)
            {
                labelV4.Text = "Výstup V4 : " + VY[Hodnota];
                RecordLineOUT += ("," + Hodnota);
            }
            byte Count2 = 0;
            // Consumes 16 bytes as eight pairs; VSP is kept, but only VS is logged.
            for (Count2 = 0; Count2 < 8; Count2++)
            {
                VS[Count2] = HGbuffer[NB++];
                VSP[Count2] = HGbuffer[NB++];
                RecordLineOUT += ("," + VS[Count2]);
            }
            ViewOUT();
            Hodnota = HGbuffer[NB++];
            // SPEC values 0..100 show as a percentage and as tenths of a volt: 47 gives "47 % (
            // 4,7 V )". 101 or more logs ",n" and leaves the label unchanged.
            if (Hodnota < 101)
            {
                labelSPEC1.Text = "ŠPEC1 : " + Hodnota + " % ( " + (Hodnota / 10) + "," + (Hodnota % 10) + " V )";
                // Resets the colour each time a valid value arrives.
                labelSPEC1.ForeColor = Color.FromName("ControlText");
                RecordLineOUT += (",") + Hodnota;

            }
            else RecordLineOUT += (",n");
            Hodnota = HGbuffer[NB++];
            if (Hodnota < 101)
            {
                labelSPEC2.Text = "ŠPEC2 : " + Hodnota + " % ( " + (Hodnota / 10) + "," + (Hodnota % 10) + " V )";
                labelSPEC2.ForeColor = Color.FromName("ControlText");
                RecordLineOUT += ("," + Hodnota);
            }
            else RecordLineOUT += (",n");
            // Called last, after NB has moved past both SPEC bytes.
            ReadPR_VY();
        }
        #endregion
    }
}
