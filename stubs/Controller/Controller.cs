// Stand-in for the House Guard controller (a device, not rebuilt here): a plain TCP peer that
// keeps a 32 KiB memory and a 362-byte live block, answers reads and carries out the commands
// the program sends, so that HouseGuard_VIEW can run without the hardware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HouseGuard_VIEW.Stubs
{
    public class Controller
    {
        public readonly byte[] Memory = new byte[32768];
        public readonly byte[] Live = new byte[362];
        public bool Running = true;
        TcpListener listener;

        /// <summary>image: a path to an image file or the image text itself.</summary>
        public Controller(string image)
        {
            for (int i = 0; i < Memory.Length; i++) Memory[i] = 0xFF;
            if (File.Exists(image)) image = File.ReadAllText(image, Encoding.UTF8);
            foreach (string line in image.Split('\n'))
            {
                // words[0] is M or L, words[1] the address, the rest (and quoted texts) the bytes
                List<string> words = new List<string>();
                List<byte> bytes = new List<byte>();
                StringBuilder word = new StringBuilder();
                for (int i = 0; i <= line.Length; i++)
                {
                    char c = i < line.Length ? line[i] : '#';
                    if (c == '"')
                    {
                        int end = line.IndexOf('"', i + 1);
                        if (end < 0) throw new FormatException("unclosed text: " + line);
                        foreach (char t in line.Substring(i + 1, end - i - 1)) bytes.Add((byte)t);
                        i = end;
                    }
                    else if (c == '#' || char.IsWhiteSpace(c))
                    {
                        if (word.Length > 0 && words.Count < 2) words.Add(word.ToString());
                        else if (word.Length > 0) bytes.Add((byte)int.Parse(word.ToString()));
                        word.Clear();
                        if (c == '#') break;
                    }
                    else word.Append(c);
                }
                if (words.Count == 0) continue;
                byte[] target = words[0] == "M" ? Memory : words[0] == "L" ? Live : null;
                if (target == null || words.Count < 2) throw new FormatException("not M or L <address>: " + line);
                bytes.CopyTo(target, int.Parse(words[1]));
            }
        }

        /// <summary>Listens on 127.0.0.1:port (0 = any free port) and returns the bound port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread t = new Thread(Serve);
            t.IsBackground = true;
            t.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    try
                    {
                        byte[] frame;
                        while ((frame = ReadFrame(stream)) != null)
                        {
                            byte[] reply = Execute(frame);
                            if (reply != null) stream.Write(reply, 0, reply.Length);
                        }
                    }
                    catch (IOException) { }
                }
            }
        }

        static byte[] ReadFrame(Stream stream)
        {
            int n = stream.ReadByte();
            if (n < 0) return null;
            byte[] b = new byte[n + 1];
            b[0] = (byte)n;
            for (int got = 1; got < b.Length; )
            {
                int r = stream.Read(b, got, b.Length - got);
                if (r < 1) return null;
                got += r;
            }
            return b;
        }

        static byte Sum(byte[] b, int len)
        {
            int s = 0;
            for (int i = 0; i < len; i++) s += b[i];
            return (byte)s;
        }

        /// <summary>Carries out one frame; returns the reply bytes (116 only) or null.</summary>
        public byte[] Execute(byte[] b)
        {
            int n = b[0];
            if (n < 2 || Sum(b, n) != b[n]) return null;
            lock (Memory)
            {
                switch (b[n - 1])
                {
                    case 116:
                        {
                            int adr = b[1] * 256 + b[2], len = b[3] * 256 + b[4];
                            byte[] src = b[5] == 1 ? Memory : Live;
                            if (src == Live) Array.Copy(Memory, 31720, Live, 196, 100);
                            byte[] reply = new byte[len + 1];
                            Array.Copy(src, adr, reply, 0, len);
                            reply[len] = Sum(reply, len);
                            return reply;
                        }
                    case 117:
                        Memory[b[1] * 256 + b[2]] = b[3];
                        Console.WriteLine("117 memory " + (b[1] * 256 + b[2]) + " = " + b[3]);
                        break;
                    case 118:
                        {
                            int adr = b[1] * 256 + b[2];
                            Array.Copy(b, 4, Memory, adr, b[3]);
                            Console.WriteLine("118 memory " + adr + " <- " + b[3] + " bytes");
                            if (Memory[31733] == 1)
                            {
                                Array.Copy(Memory, 31734, Memory, 31811, 4);
                                Array.Copy(Memory, 31734, Memory, 31815, 4);
                                Memory[31815] = (byte)((((Memory[31734] >> 4) & 7) + 4 & 7) << 4);
                                Memory[31819] = 1;
                                Memory[31733] = 0;
                                Console.WriteLine("118 OpenTherm message ID " + Memory[31735] + " sent and answered");
                            }
                            break;
                        }
                    case 111:
                        {
                            int o = b[1], level = b[2];
                            if (o >= 1 && o <= 4) Live[95 + o] = (byte)level;
                            if (o >= 5 && o <= 68)
                            {
                                int k = o - 5, at = 100 + 2 * (k / 8), bit = 1 << (7 - k % 8);
                                Live[at] = (byte)(level != 0 ? Live[at] | bit : Live[at] & ~bit);
                            }
                            if (o == 69 || o == 70) Live[47 + o] = (byte)level;
                            Console.WriteLine("111 output " + o + " = " + level);
                            break;
                        }
                    case 112:
                        for (int i = 96; i < 100; i++) Live[i] = 0;
                        for (int i = 100; i < 116; i += 2) Live[i] = 0;
                        Live[116] = Live[117] = 0;
                        Console.WriteLine("112 all outputs off");
                        break;
                    case 110:
                        Running = b[1] == 1;
                        Console.WriteLine("110 " + (Running ? "run" : "pause"));
                        break;
                    case 108:
                        Memory[31731] = (byte)(((b[8] + 1) << 5) | b[1]);
                        Memory[31732] = b[2];
                        Console.WriteLine("108 clock " + b[4] + "." + b[5] + "." + (b[6] * 256 + b[7]) + " " + b[1] + ":" + b[2] + ":" + b[3]);
                        break;
                    case 114:
                        Console.WriteLine("114 heating-curve points reloaded");
                        break;
                }
            }
            return null;
        }

        static void Main(string[] args)
        {
            Controller c = new Controller(args[1]);
            int port = c.Start(int.Parse(args[0]));
            Console.WriteLine("controller stand-in on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
