// Device stand-in (a pretend ventilation unit for trying and testing the HRV PC Tool without hardware): the UDP discovery and TCP parameter servers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>
    /// A ventilation unit (CCM) on this machine. UDP: answers the HECTArch SetGet discovery request from the store.
    /// TCP: 63-byte frames, dispatched on byte 1: get (4), set (6), trend (48), reset (7, no reply).
    /// Connections may come one after another or at once; the store outlives them.
    /// </summary>
    public sealed class StandInUnit : IDisposable
    {
        /// <summary>Ports the program uses.</summary>
        public const int DefaultUdpPort = 30045, DefaultTcpPort = 30046;

        readonly List<TcpClient> m_clients = new List<TcpClient>();
        UdpClient m_udp;
        TcpListener m_listener;
        Thread m_udpThread, m_tcpThread;
        volatile bool m_running;
        int m_connections;

        /// <summary>A unit on 127.0.0.1 with the default ports. <paramref name="seedFile"/> null means seed.txt beside this assembly.</summary>
        public StandInUnit(string seedFile) : this(seedFile, IPAddress.Loopback, DefaultUdpPort, DefaultTcpPort) { }

        /// <summary>A unit on 127.0.0.1. Port 0 picks a free port (see <see cref="UdpPort"/>, <see cref="TcpPort"/> after Start).</summary>
        public StandInUnit(string seedFile, int udpPort, int tcpPort) : this(seedFile, IPAddress.Loopback, udpPort, tcpPort) { }

        /// <summary>A unit bound to <paramref name="address"/> (0.0.0.0 also hears LAN broadcasts).</summary>
        public StandInUnit(string seedFile, IPAddress address, int udpPort, int tcpPort)
        {
            SeedFile = seedFile ?? Path.Combine(Path.GetDirectoryName(typeof(StandInUnit).Assembly.Location), "seed.txt");
            Address = address;
            UdpPort = udpPort;
            TcpPort = tcpPort;
            Store = ParameterStore.Load(SeedFile);
            Trend = new TrendHistory(CurrentReadings, () => Store.Clock);
            Log = Console.WriteLine;
        }

        public string SeedFile { get; }
        public IPAddress Address { get; }
        public int UdpPort { get; private set; }
        public int TcpPort { get; private set; }
        public ParameterStore Store { get; }
        public TrendHistory Trend { get; }

        /// <summary>Where each request is logged; null for silence.</summary>
        public Action<string> Log { get; set; }

        void Write(string text) { Action<string> log = Log; if (log != null) log(text); }

        /// <summary>Opens both sockets and starts serving.</summary>
        public void Start()
        {
            if (m_running) return;
            foreach (string warning in Store.Warnings) Write("seed: " + warning);
            m_udp = new UdpClient(new IPEndPoint(Address, UdpPort));
            m_listener = new TcpListener(Address, TcpPort);
            m_listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            try { m_listener.Start(); }
            catch { m_udp.Close(); throw; }
            UdpPort = ((IPEndPoint)m_udp.Client.LocalEndPoint).Port;
            TcpPort = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_running = true;
            m_udpThread = new Thread(UdpLoop) { IsBackground = true, Name = "stand-in UDP" };
            m_tcpThread = new Thread(AcceptLoop) { IsBackground = true, Name = "stand-in TCP" };
            m_udpThread.Start();
            m_tcpThread.Start();
        }

        /// <summary>Closes the sockets and any open connection. The store keeps its values.</summary>
        public void Stop()
        {
            if (!m_running) return;
            m_running = false;
            m_udp.Close();
            m_listener.Stop();
            lock (m_clients) { foreach (TcpClient c in m_clients) c.Close(); }
            m_udpThread.Join(2000);
            m_tcpThread.Join(2000);
        }

        public void Dispose() { Stop(); }

        /// <summary>The 63-byte reply a get of (endpoint, number) gets now.</summary>
        public byte[] Get(int endpoint, int number) { return Store.GetReply(endpoint, number); }

        /// <summary>Sets value bytes, encoded as on the wire, exactly as a TCP set does (including its side effects).</summary>
        public void Set(int endpoint, int number, params byte[] value) { Set(endpoint, number, value, "API"); }

        void Set(int endpoint, int number, byte[] value, string source)
        {
            Store.SetRaw(endpoint, number, value);
            Write(string.Format("{0}: set {1},{2} = {3}", source, endpoint, number, Store.Describe(endpoint, number)));

            // Heating-surface simulation: the unit then reports the matching enrollment code as its alarm ...
            ushort code = 0;
            if (endpoint == 6 && value.Length > 0 && value[0] == 1)
                code = number == 5906 ? (ushort)0x4001 : number == 5910 ? (ushort)0x4008 : number == 5911 ? (ushort)0x4010 : number == 5912 ? (ushort)0x4020 : (ushort)0;
            if (code != 0)
            {
                Store.SetRaw(1, 1008, BitConverter.GetBytes(code));
                Write(string.Format("  heating-surface simulation: alarm code (1,1008) = 0x{0:X4}", code));
            }
            // Bypass: a 514 unit reports the bypass it was set to as its actual bypass (4,5222) and as (1,5214).
            if (endpoint == 1 && number == 5216 && value.Length > 0)
            {
                Store.SetRaw(4, 5222, new byte[] { (byte)(value[0] != 0 ? 0xFF : 0) });
                Store.SetRaw(1, 5214, new byte[] { (byte)(value[0] != 0 ? 1 : 0) });
            }
            // Away period: the unit reports it active (1,5410) between start (1,5409) and end (1,5408), and active or planned (1,5411) until its end.
            if (endpoint == 1 && (number == 5408 || number == 5409))
            {
                DateTime? start = ParameterStore.DecodeDateTime(Store.GetValue(1, 5409)), end = ParameterStore.DecodeDateTime(Store.GetValue(1, 5408));
                DateTime now = Store.Clock;
                bool planned = start.HasValue && end.HasValue && now < end.Value;
                Store.SetRaw(1, 5410, new byte[] { (byte)(planned && start.Value <= now ? 1 : 0) });
                Store.SetRaw(1, 5411, new byte[] { (byte)(planned ? 1 : 0) });
            }
            // ... until the program acknowledges that code through (1,1009).
            if (endpoint == 1 && number == 1009 && value.Length >= 2)
            {
                ushort current = Store.ReadUInt16(1, 1008);
                if ((current & 0xFF00) == 0x4000 && BitConverter.ToUInt16(value, 0) == current)
                {
                    Store.SetRaw(1, 1008, new byte[2]);
                    Write(string.Format("  enrollment 0x{0:X4} acknowledged: alarm code (1,1008) = 0", current));
                }
            }
        }

        /// <summary>Sets a typed value written as in the seed file, e.g. <c>Set(1, 1008, "WORD", "0x0011")</c>.</summary>
        public void Set(int endpoint, int number, string type, string value) { Store.Define(endpoint, number, type, value); }

        /// <summary>Reading for the trend: outdoor (1,820), supply/extract/exhaust (4,5235..5237), room (1,768), humidity (1,5232).</summary>
        byte[] CurrentReadings()
        {
            var s = new List<byte>();
            foreach (int[] p in new[] { new[] { 1, 820 }, new[] { 4, 5235 }, new[] { 4, 5236 }, new[] { 4, 5237 }, new[] { 1, 768 } })
                s.AddRange(BitConverter.GetBytes(Store.ReadInt16(p[0], p[1])));
            s.Add(Store.ReadByte(1, 5232));
            return s.ToArray();
        }

        // ---- UDP discovery ----

        void UdpLoop()
        {
            while (m_running)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request;
                try { request = m_udp.Receive(ref from); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { if (!m_running) return; continue; }
                byte[] reply = HandleDiscovery(request, from);
                if (reply == null) continue;
                try { m_udp.Send(reply, reply.Length, from); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { Write("UDP send failed: " + e.Message); }
            }
        }

        /// <summary>SetGet request: [ver|cmd|resp][ep][gets&lt;&lt;4|sets][set nums][get nums][set values]. Reply: [hdr|1][failed&lt;&lt;4|code][get values].</summary>
        byte[] HandleDiscovery(byte[] req, IPEndPoint from)
        {
            if (req.Length < 3 || req[0] >> 6 != 0 || ((req[0] >> 1) & 0x1F) != 6 || (req[0] & 1) != 0)
            {
                Write(string.Format("UDP {0}: not a SetGet request, ignored: {1}", from, ParameterStore.Hex(req)));
                return null;
            }
            int endpoint = req[1], gets = req[2] >> 4, sets = req[2] & 0x0F;
            if (req.Length < 3 + 2 * (sets + gets))
            {
                Write(string.Format("UDP {0}: SetGet request too short, ignored: {1}", from, ParameterStore.Hex(req)));
                return null;
            }
            var reply = new List<byte> { (byte)(req[0] | 1), 0 };
            var numbers = new List<int>();
            if (sets > 0)
                reply[1] = 0x11; // the program sends no sets; report the first as failed
            for (int i = 0; i < gets && reply[1] == 0; i++)
            {
                int offset = 3 + 2 * (sets + i), number = req[offset] | (req[offset + 1] << 8);
                numbers.Add(number);
                byte[] value = Store.GetValue(endpoint, number);
                if (value == null) reply[1] = (byte)(((i + 1) << 4) | 1); // unknown parameter
                else reply.AddRange(value);
            }
            if (reply[1] != 0) reply.RemoveRange(2, reply.Count - 2);
            Write(string.Format("UDP {0}: SetGet ep {1} get {2}{3} -> {4}", from, endpoint, string.Join(",", numbers),
                sets > 0 ? " (sets not supported)" : "", ParameterStore.Hex(reply.ToArray())));
            return reply.ToArray();
        }

        // ---- TCP frames ----

        void AcceptLoop()
        {
            while (m_running)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    if (!m_running) return;
                    continue;
                }
                int id = Interlocked.Increment(ref m_connections);
                lock (m_clients) m_clients.Add(client);
                new Thread(() => Serve(client, id)) { IsBackground = true, Name = "stand-in TCP #" + id }.Start();
            }
        }

        void Serve(TcpClient client, int id)
        {
            Write(string.Format("TCP #{0}: connected from {1}", id, client.Client.RemoteEndPoint));
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                var request = new byte[ParameterStore.FrameSize];
                while (ReadFrame(stream, request))
                {
                    byte[] reply = Handle(request, id);
                    if (reply != null) stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            finally
            {
                lock (m_clients) m_clients.Remove(client);
                client.Close();
                Write(string.Format("TCP #{0}: closed", id));
            }
        }

        static bool ReadFrame(Stream stream, byte[] buffer)
        {
            for (int got = 0, n; got < buffer.Length; got += n)
                if ((n = stream.Read(buffer, got, buffer.Length - got)) <= 0) return false;
            return true;
        }

        /// <summary>One 63-byte request; returns the 63-byte reply, or null for none.</summary>
        byte[] Handle(byte[] req, int id)
        {
            int endpoint = req[0], command = req[1], number = req[2] | (req[3] << 8);
            switch (command)
            {
                case 4:
                    byte[] got = Store.GetReply(endpoint, number);
                    Write(string.Format("TCP #{0}: get {1},{2} -> {3}", id, endpoint, number, Store.Describe(endpoint, number)));
                    return got;
                case 6:
                    Set(endpoint, number, req.Skip(4).ToArray(), "TCP #" + id);
                    return Store.GetReply(endpoint, number);
                case 48:
                    byte[] entry = Trend.GetReply(number);
                    Write(string.Format("TCP #{0}: trend {1} -> rev {2}", id, number, entry[0]));
                    return entry;
                case 7:
                    Write(string.Format("TCP #{0}: reset ARM (ignored, no reply)", id));
                    return null;
                default:
                    Write(string.Format("TCP #{0}: unknown command {1}: {2} ... -> 63 zero bytes", id, command, ParameterStore.Hex(req.Take(8).ToArray())));
                    return new byte[ParameterStore.FrameSize];
            }
        }
    }
}
