// Stand-in for the VISA library's C API (a Windows DLL that can't be had here), with just the
// calls VISA_TM makes. Each resource named in the setting VISA_RESOURCES
// (NAME=host:port;NAME=host:port...) is reached over a TCP socket, and every viWrite or viPrintf
// goes as one message: a 4-byte little-endian length, then the bytes. It knows no instrument
// commands. As the C API writes into the caller's buffer, a name or reply is given only as far as
// the StringBuilder's capacity.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace GarvoNor.VISA
{
    public class VISA32
    {
        public const int VI_SUCCESS = 0;
        public const int VI_SUCCESS_MAX_CNT = 0x3FFF0006;
        public const int VI_ERROR_INV_OBJECT = unchecked((int)0xBFFF000E);
        public const int VI_ERROR_RSRC_NFOUND = unchecked((int)0xBFFF0011);
        public const int VI_ERROR_TMO = unchecked((int)0xBFFF0015);
        public const int VI_ERROR_CONN_LOST = unchecked((int)0xBFFF00A6);
        const int READ_TIMEOUT_MS = 2000;

        // A session is a socket with the unread rest of its current message; a find list is the
        // names still to give.
        class Session
        {
            public Socket m_Socket;
            public byte[] m_Message;
            public int m_Pos;
            public Queue<string> m_Found;
        }
        static readonly Dictionary<int, Session> m_Sessions = new Dictionary<int, Session>();
        static int m_Last_Handle;

        static int Add_Session(Session s)
        {
            lock (m_Sessions)
            {
                m_Last_Handle++;
                m_Sessions.Add(m_Last_Handle, s);
                return m_Last_Handle;
            }
        }
        static Session Get_Session(int vi)
        {
            lock (m_Sessions)
            {
                Session s;
                m_Sessions.TryGetValue(vi, out s);
                return s;
            }
        }
        static Dictionary<string, string> Resources()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string setting = Environment.GetEnvironmentVariable("VISA_RESOURCES") ?? "";
            foreach (string entry in setting.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.LastIndexOf('=');
                if (eq > 0) ret[entry.Substring(0, eq).Trim()] = entry.Substring(eq + 1).Trim();
            }
            return ret;
        }

        public static int viOpenDefaultRM(out int sesn)
        {
            sesn = Add_Session(new Session());
            return VI_SUCCESS;
        }
        public static int viFindRsrc(int sesn, string expr, out int vi, out int retCount, StringBuilder desc)
        {
            vi = 0;
            retCount = 0;
            // VISA's expression: '?' is any one character and '*' repeats what stands before it.
            string pattern = "";
            foreach (char c in expr)
                pattern += c == '?' ? "." : c == '*' ? "*" : Regex.Escape(c.ToString());
            Queue<string> found = new Queue<string>();
            foreach (string name in Resources().Keys)
                if (Regex.IsMatch(name, "^(?:" + pattern + ")$", RegexOptions.IgnoreCase)) found.Enqueue(name);
            if (found.Count == 0) return VI_ERROR_RSRC_NFOUND;
            retCount = found.Count;
            vi = Add_Session(new Session() { m_Found = found });
            return viFindNext(vi, desc);
        }
        public static int viFindNext(int vi, StringBuilder desc)
        {
            Session s = Get_Session(vi);
            if (s == null || s.m_Found == null) return VI_ERROR_INV_OBJECT;
            if (s.m_Found.Count == 0) return VI_ERROR_RSRC_NFOUND;
            string name = s.m_Found.Dequeue();
            desc.Length = 0;
            desc.Append(name, 0, Math.Min(name.Length, desc.Capacity));
            return VI_SUCCESS;
        }
        /// <summary>
        /// mode and timeout are ignored here, whereas VISA uses them for the lock asked for on
        /// open.
        /// </summary>
        public static int viOpen(int sesn, string name, int mode, int timeout, out int vi)
        {
            vi = 0;
            string address;
            if (!Resources().TryGetValue(name, out address)) return VI_ERROR_RSRC_NFOUND;
            int colon = address.LastIndexOf(':');
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
            }
            catch (Exception)
            {
                socket.Close();
                return VI_ERROR_RSRC_NFOUND;
            }
            vi = Add_Session(new Session() { m_Socket = socket });
            return VI_SUCCESS;
        }
        /// <summary>
        /// Closing the session from viOpenDefaultRM removes only that handle here. VISA's viClose
        /// on a resource manager session also closes every session and find list opened through it.
        /// </summary>
        public static int viClose(int vi)
        {
            Session s;
            lock (m_Sessions)
            {
                if (!m_Sessions.TryGetValue(vi, out s)) return VI_ERROR_INV_OBJECT;
                m_Sessions.Remove(vi);
            }
            if (s.m_Socket != null) s.m_Socket.Close();
            return VI_SUCCESS;
        }
        public static int viWrite(int vi, byte[] buf, int count, out int retCount)
        {
            retCount = 0;
            Session s = Get_Session(vi);
            if (s == null || s.m_Socket == null) return VI_ERROR_INV_OBJECT;
            // Bytes asked for past the end of buf go as zeros.
            byte[] message = new byte[4 + count];
            Array.Copy(BitConverter.GetBytes(count), message, 4);
            Array.Copy(buf, 0, message, 4, Math.Min(count, buf.Length));
            try
            {
                s.m_Socket.Send(message);
            }
            catch (SocketException)
            {
                return VI_ERROR_CONN_LOST;
            }
            retCount = count;
            return VI_SUCCESS;
        }
        /// <summary>
        /// writeFmt is sent as it stands. VISA's viPrintf works the format codes in it, such as %d
        /// or %%.
        /// </summary>
        public static int viPrintf(int vi, string writeFmt)
        {
            int retCount;
            return viWrite(vi, Encoding.GetEncoding(28591).GetBytes(writeFmt), writeFmt.Length, out retCount);
        }
        /// <summary>
        /// Takes the next message when the current one is read out, waiting up to 2000 ms.
        /// </summary>
        static int Next_Message(Session s)
        {
            if (s.m_Message != null && s.m_Pos < s.m_Message.Length) return VI_SUCCESS;
            try
            {
                if (!s.m_Socket.Poll(READ_TIMEOUT_MS * 1000, SelectMode.SelectRead)) return VI_ERROR_TMO;
                byte[] head = Receive(s.m_Socket, 4);
                if (head == null) return VI_ERROR_CONN_LOST;
                s.m_Message = Receive(s.m_Socket, BitConverter.ToInt32(head, 0));
                s.m_Pos = 0;
                return s.m_Message == null ? VI_ERROR_CONN_LOST : VI_SUCCESS;
            }
            catch (SocketException)
            {
                return VI_ERROR_CONN_LOST;
            }
        }
        static byte[] Receive(Socket socket, int len)
        {
            byte[] ret = new byte[len];
            for (int got = 0, n; got < len; got += n)
            {
                n = socket.Receive(ret, got, len - got, SocketFlags.None);
                if (n == 0) return null;
            }
            return ret;
        }
        public static int viRead(int vi, byte[] buf, int count, out int retCount)
        {
            retCount = 0;
            Session s = Get_Session(vi);
            if (s == null || s.m_Socket == null) return VI_ERROR_INV_OBJECT;
            int status = Next_Message(s);
            if (status != VI_SUCCESS) return status;
            retCount = Math.Min(Math.Min(count, buf.Length), s.m_Message.Length - s.m_Pos);
            Array.Copy(s.m_Message, s.m_Pos, buf, 0, retCount);
            s.m_Pos += retCount;
            return s.m_Pos < s.m_Message.Length ? VI_SUCCESS_MAX_CNT : VI_SUCCESS;
        }
        /// <summary>
        /// Only "%t" is read: the rest of the current message.
        /// </summary>
        public static int viScanf(int vi, string readFmt, StringBuilder arg)
        {
            Session s = Get_Session(vi);
            if (s == null || s.m_Socket == null) return VI_ERROR_INV_OBJECT;
            int status = Next_Message(s);
            if (status != VI_SUCCESS) return status;
            string text = Encoding.GetEncoding(28591).GetString(s.m_Message, s.m_Pos, s.m_Message.Length - s.m_Pos);
            arg.Append(text, 0, Math.Min(text.Length, arg.Capacity - arg.Length));
            s.m_Pos = s.m_Message.Length;
            return VI_SUCCESS;
        }
    }
}
