// Plain stand-in for the signal generator device: it listens on 127.0.0.1, speaks the messages
// of the VISA replacement (stubs/VISA32.cs: a 4-byte little-endian length, then the bytes),
// keeps the settings it is given and a program memory, and answers each command it knows with
// one message. It generates no signal and has no temperature sensor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SignalGenerator
{
    public class Signal_Generator
    {
        static readonly Encoding m_Latin1 = Encoding.GetEncoding(28591);
        const string SUCCEED = "Succeed\n";
        // Settings that "HEAD value" stores and "HEAD?" answers, with their power-on values.
        readonly Dictionary<string, string> m_State = new Dictionary<string, string>()
        {
            { "OUT:RF", "OFF" }, { "OUT:FREQ", "1000.0000000" }, { "OUT:AMPL", "0.00" },
            { "SG:FAST", "OFF" }, { "SG:REF", "INTE" }, { "SG:MODE", "0" }, { "MOD:TYPE", "0" },
            { "MOD:SWEP:STAY", "1.000" }, { "MOD:SWEP:DIRE", "0" }, { "MOD:SWEP:STEP", "1" },
            { "MOD:SWEP:LOF", "1000" }, { "MOD:SWEP:HIF", "2000" },
            { "MOD:PULS:WIDTH", "10" }, { "MOD:PULS:CYCLE", "100" }
        };
        readonly Dictionary<string, string> m_Labels = new Dictionary<string, string>()
        {
            { "OUT:FREQ", "Freq " }, { "OUT:AMPL", "Amp " }, { "SG:MODE", "WorkMode " }
        };
        readonly List<byte> m_Program = new List<byte>();
        readonly string m_Serial;
        TcpListener m_Listener;
        public int Port;

        public Signal_Generator(int port, string serial)
        {
            Port = port;
            m_Serial = serial;
        }
        /// <summary>
        /// The VISA_RESOURCES entry that reaches this device.
        /// </summary>
        public string Resource
        {
            get { return "USB0::0x0483::0x5740::" + m_Serial + "::INSTR=127.0.0.1:" + Port; }
        }
        public byte[] Program_Memory
        {
            get { lock (m_State) return m_Program.ToArray(); }
        }
        /// <summary>
        /// Starts listening; port 0 takes a free port, and Port then holds it.
        /// </summary>
        public void Start()
        {
            m_Listener = new TcpListener(IPAddress.Loopback, Port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }
        public void Stop()
        {
            m_Listener.Stop();
        }
        void Accept()
        {
            try
            {
                while (true)
                {
                    Socket client = m_Listener.AcceptSocket();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop() ends the listener.
            }
        }
        void Serve(Socket client)
        {
            using (NetworkStream stream = new NetworkStream(client, true))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                try
                {
                    while (true)
                    {
                        byte[] msg = reader.ReadBytes(reader.ReadInt32());
                        byte[] answer;
                        lock (m_State) answer = Answer(msg);
                        if (answer == null) continue;
                        stream.Write(BitConverter.GetBytes(answer.Length), 0, 4);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (IOException)
                {
                    // The host went away.
                }
            }
        }
        /// <summary>
        /// The answer to one message, or null for a message it doesn't know.
        /// </summary>
        byte[] Answer(byte[] msg)
        {
            string text = m_Latin1.GetString(msg);
            // Program frames: command, 4-byte address or index, 2-byte length, then the data.
            if (msg.Length >= 18 && (text.StartsWith("MOD:PGM:SET ") || text.StartsWith("MOD:PGM:GET ")))
            {
                int addr = BitConverter.ToInt32(msg, 12);
                int len = BitConverter.ToUInt16(msg, 16);
                if (text.StartsWith("MOD:PGM:GET "))
                    return m_Program.Skip(addr).Take(len).ToArray();
                while (m_Program.Count < addr + len) m_Program.Add(0);
                for (int i = 0; i < len; i++) m_Program[addr + i] = msg[18 + i];
                return m_Latin1.GetBytes(SUCCEED);
            }
            string cmd = text.TrimEnd('\0', '\n');
            if (cmd == "MOD:PGM:GET?") return m_Program.ToArray();
            string reply = null;
            int space = cmd.IndexOf(' ');
            string head = cmd.TrimEnd('?');
            if (cmd == "MOD:PGM:CLR")
            {
                m_Program.Clear();
                reply = SUCCEED;
            }
            else if (cmd == "SG:CFG:SAVE")
                reply = SUCCEED;
            else if (cmd == "*IDN?")
                reply = "Stand-in,SignalGenerator," + m_Serial + ",1.0\n";
            else if (cmd == "SYS:SN?")
                reply = m_Serial + "\n";
            else if (cmd == "SG:TEMP?")
                reply = "Temp 25.0\n";
            else if (space > 0 && m_State.ContainsKey(cmd.Substring(0, space)))
            {
                m_State[cmd.Substring(0, space)] = cmd.Substring(space + 1);
                reply = SUCCEED;
            }
            else if (cmd.EndsWith("?") && m_State.ContainsKey(head))
                reply = (m_Labels.ContainsKey(head) ? m_Labels[head] : "") + m_State[head] + "\n";
            else if (cmd.EndsWith("?"))
            {
                // A group such as MOD:SWEP? answers all its settings: "STAY 1.000,DIRE 0,...".
                string[] group = m_State.Where(kv => kv.Key.StartsWith(head + ":"))
                    .Select(kv => kv.Key.Substring(head.Length + 1) + " " + kv.Value).ToArray();
                if (group.Length > 0) reply = string.Join(",", group) + "\n";
            }
            return reply == null ? null : m_Latin1.GetBytes(reply);
        }

        /// <summary>
        /// SignalGenerator.exe [port] [serial]: listens on 127.0.0.1 until ended.
        /// </summary>
        static void Main(string[] args)
        {
            Signal_Generator dev = new Signal_Generator(args.Length > 0 ? int.Parse(args[0]) : 5025,
                                                        args.Length > 1 ? args[1] : "SG0001");
            dev.Start();
            Console.WriteLine(dev.Resource);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
