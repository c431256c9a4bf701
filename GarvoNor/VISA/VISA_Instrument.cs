/*
 * Wraps one VISA instrument session and builds the byte frames its commands use: ASCII command
 * text, sometimes followed by binary fields and payload, sometimes ended by a newline. Connect
 * stores the handle from VISA_TM.Dev_Open, and every later write or read goes through that handle,
 * so Connect must succeed before any exchange. Large transfers are split into chunks of a
 * caller-given size, each carrying an address or offset field. Chunked writes wait for a
 * "Succeed\n" reply per chunk, and chunked reads copy each reply into one array. Several paths
 * adjust write lengths by testing length plus 12 modulo 64, and the stored pathname decides
 * whether USB or GPIB raw reads and extra writes are used.
 */
using System;
using System.Linq;
using System.Text;

namespace GarvoNor.VISA
{
    /// <summary>
    /// Base for concrete instruments; the constructor is protected, so only subclasses create
    /// instances.
    /// </summary>
    public class VISA_Instrument
    {
        /// <summary>
        /// VISA session handle; 0 means no session is open, and DisConnect only closes a nonzero
        /// handle.
        /// </summary>
        public int m_Ins_Handle;
        /// <summary>
        /// Set only by a successful Connect and cleared by DisConnect; the Dev_Set and
        /// Dev_Set_and_Read_Bytes methods return at once when it is false.
        /// </summary>
        public bool IsConnected;
        /// <summary>
        /// Resource name from the last successful Connect; later writes and reads test it for "USB"
        /// or "GPIB" to pick padding and read style. DisConnect leaves it unchanged.
        /// </summary>
        public string m_PathName;
        protected VISA_Instrument()
        {
            IsConnected = false;
            m_Ins_Handle = 0;
        }
        /// <summary>
        /// When already connected, returns true without opening pathname, so switching resources
        /// needs DisConnect first. A zero handle from Dev_Open counts as failure and leaves all
        /// fields unchanged.
        /// </summary>
        public virtual bool Connect(string pathname)
        {
            if (!IsConnected)
            {
                int dev = VISA_TM.Dev_Open(pathname);
                if (dev != 0)
                {
                    IsConnected = true;
                    m_Ins_Handle = dev;
                    m_PathName = pathname;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Clears IsConnected even when no handle was open.
        /// </summary>
        public void DisConnect()
        {
            if (m_Ins_Handle != 0)
            {
                VISA_TM.Dev_Close(m_Ins_Handle);
                m_Ins_Handle = 0;

            }
            IsConnected = false;
        }
        /// <summary>
        /// Sends cmd, a newline, then len bytes of dat starting at dat_idx, all in one write.
        /// Returns false without sending when the slice runs past dat. Example: cmd "A", dat_idx 2,
        /// len 3 gives 'A', '\n', dat[2], dat[3], dat[4].
        /// </summary>
        protected bool Send_CMD_With_Bytes(string cmd, byte[] dat, UInt16 dat_idx, UInt16 len)
        {
            if (dat_idx + len > dat.Length) return false;
            char[] ch = (cmd + "\n").ToCharArray();
            byte[] bytes = new byte[len + ch.Length];
            UInt16 idx = 0;
            foreach (Char c in ch)
            {
                // Each char keeps only its low 8 bits.
                bytes[idx] = (byte)c;
                idx++;
            }
            // len now marks the end index: header length plus payload length.
            len += idx;
            while (idx < len)
            {
                bytes[idx] = dat[dat_idx];
                dat_idx++;
                idx++;
            }
            Write(bytes);
            return true;
        }
        /// <summary>
        /// When length plus 12 is a multiple of 64, the length handed to Visa_Write is raised by
        /// one. Example: a 52-byte array gives 52 + 12 = 64, so 53 is passed; Visa_Write then
        /// applies its own rule for remainders above 60.
        /// </summary>
        protected void Write(byte[] dat)
        {
            int len = (UInt16)dat.Length;
            if ((len + 12) % 64 == 0) len++;
            VISA_TM.Visa_Write(m_Ins_Handle, dat, len);
        }
        /// <summary>
        /// Each char is cast to a byte, keeping its low 8 bits.
        /// </summary>
        protected void Write(char[] dat)
        {
            byte[] bytes = new byte[dat.Length];
            for (int i = 0; i < dat.Length; i++) bytes[i] = (byte)dat[i];
            Write(bytes);
        }
        protected void Write(string s)
        {
            Write(s.ToCharArray());
        }
        /// <summary>
        /// Formatted VISA write of s; true only on VI_SUCCESS.
        /// </summary>
        protected bool Printf(string s)
        {
            return VISA_TM.Printf(m_Ins_Handle, s);
        }
        /// <summary>
        /// Reads one reply through VISA_TM.Scanf(handle), which reads byte by byte up to a newline
        /// for TCPIP and ASRL sessions and uses viScanf otherwise.
        /// </summary>
        protected string Scanf()
        {
            return VISA_TM.Scanf(m_Ins_Handle);
        }
        /// <summary>
        /// Writes bytes to device memory from addr0 in chunks of at most dev_buf_len, each frame
        /// laid out as command text, 4-byte address, 2-byte chunk length, then data, numbers in
        /// BitConverter byte order. Each chunk must be answered with exactly "Succeed\n" or the
        /// method returns false, with earlier chunks already written. Example: 10 bytes with
        /// dev_buf_len 4 sends 4 at addr0, 4 at addr0+4, then 2 at addr0+8.
        /// </summary>
        protected bool Write_LongBytes(string cmd_str, byte[] bytes, UInt32 addr0, UInt16 dev_buf_len)
        {
            UInt32 addr = addr0;
            UInt32 j = 0;
            int len = bytes.Length;
            // One buffer is reused for every frame; only the address, length and data fields
            // change between chunks.
            byte[] tmp = new byte[dev_buf_len + 6 + cmd_str.Length];
            char[] cmd_chars = cmd_str.ToCharArray();
            string str;
            for (int i = 0; i < cmd_chars.Length; i++) tmp[i] = (byte)cmd_chars[i];
            // The length field starts as dev_buf_len for full chunks; the tail chunk overwrites
            // it.
            Array.Copy(BitConverter.GetBytes(dev_buf_len), 0, tmp, cmd_str.Length + 4, 2);

            // Strictly greater, so a final full-size chunk (8 bytes with dev_buf_len 4 gives one
            // loop pass, then a 4-byte tail) is sent by the tail branch, whose reply is read after
            // it.
            while (len > dev_buf_len)
            {
                Array.Copy(BitConverter.GetBytes(addr), 0, tmp, cmd_str.Length, 4);
                Array.Copy(bytes, j, tmp, cmd_str.Length + 6, dev_buf_len);
                VISA_TM.Visa_Write(m_Ins_Handle, tmp, (UInt16)(cmd_str.Length + 6 + dev_buf_len));
                str = VISA_TM.Scanf(m_Ins_Handle, null);
                if (str != "Succeed\n") return false;

                j += dev_buf_len;
                addr += dev_buf_len;
                len -= dev_buf_len;
            }
            if (len > 0)
            {
                Array.Copy(BitConverter.GetBytes(addr), 0, tmp, cmd_str.Length, 4);
                // len is an int, so GetBytes yields 4 bytes; only the low two are copied.
                Array.Copy(BitConverter.GetBytes(len), 0, tmp, cmd_str.Length + 4, 2);
                Array.Copy(bytes, j, tmp, cmd_str.Length + 6, len);
                VISA_TM.Visa_Write(m_Ins_Handle, tmp, (UInt16)(cmd_str.Length + 6 + len));
                // On USB, when the tail frame length plus 12 is a multiple of 64, one extra byte
                // (the frame's first byte) is written. Full chunks inside the loop get no such
                // extra write.
                if (m_PathName.Contains("USB")) if ((cmd_str.Length + 6 + len + 12) % 64 == 0)
                    {
                        VISA_TM.Visa_Write(m_Ins_Handle, tmp, 1);
                    }
            }
            // This reply is read even when bytes is empty and nothing was sent.
            str = VISA_TM.Scanf(m_Ins_Handle, null);
            if (str != "Succeed\n") return false;

            return true;
        }
        /// <summary>
        /// Same chunked write with a 4-byte id placed before the address: command text, id,
        /// address, 2-byte length, data, so the header is 10 bytes instead of 6.
        /// </summary>
        protected bool Write_LongBytes(string cmd_str, UInt32 id, byte[] bytes, UInt32 addr0, UInt16 dev_buf_len)
        {
            UInt32 addr = addr0;
            UInt32 j = 0;
            int len = bytes.Length;
            byte[] tmp = new byte[dev_buf_len + 10 + cmd_str.Length];
            char[] cmd_chars = cmd_str.ToCharArray();
            string str;
            for (int i = 0; i < cmd_chars.Length; i++) tmp[i] = (byte)cmd_chars[i];

            Array.Copy(BitConverter.GetBytes(id), 0, tmp, cmd_str.Length, 4);
            Array.Copy(BitConverter.GetBytes(dev_buf_len), 0, tmp, cmd_str.Length + 8, 2);

            while (len > dev_buf_len)
            {
                Array.Copy(BitConverter.GetBytes(addr), 0, tmp, cmd_str.Length + 4, 4);
                Array.Copy(bytes, j, tmp, cmd_str.Length + 10, dev_buf_len);
                VISA_TM.Visa_Write(m_Ins_Handle, tmp, (UInt16)(cmd_str.Length + 10 + dev_buf_len));
                str = VISA_TM.Scanf(m_Ins_Handle, null);
                if (str != "Succeed\n") return false;
                j += dev_buf_len;
                addr += dev_buf_len;
                len -= dev_buf_len;
            }
            if (len > 0)
            {
                Array.Copy(BitConverter.GetBytes(addr), 0, tmp, cmd_str.Length + 4, 4);
                Array.Copy(BitConverter.GetBytes(len), 0, tmp, cmd_str.Length + 8, 2);
                Array.Copy(bytes, j, tmp, cmd_str.Length + 10, len);
                VISA_TM.Visa_Write(m_Ins_Handle, tmp, (UInt16)(cmd_str.Length + 10 + len));
                // Same USB extra-byte rule as the address-only overload, using the 10-byte header.
                if (m_PathName.Contains("USB")) if ((cmd_str.Length + 10 + len + 12) % 64 == 0)
                    {
                        VISA_TM.Visa_Write(m_Ins_Handle, tmp, 1);
                    }
            }
            str = VISA_TM.Scanf(m_Ins_Handle, null);
            if (str != "Succeed\n") return false;
            return true;
        }
        /// <summary>
        /// Starts writing at address 0.
        /// </summary>
        protected bool Write_LongBytes(string cmd_str, byte[] bytes, UInt16 dev_buf_len)
        {
            return Write_LongBytes(cmd_str, bytes, 0, dev_buf_len);
        }
        /// <summary>
        /// Starts writing at address 0.
        /// </summary>
        protected bool Write_LongBytes(string cmd_str, UInt32 id, byte[] bytes, UInt16 dev_buf_len)
        {
            return Write_LongBytes(cmd_str, id, bytes, 0, dev_buf_len);
        }
        /// <summary>
        /// Converts each double to Int16 by truncation toward zero, packs two bytes per value in
        /// BitConverter order, and writes them from address 0. Example: 3.9 becomes 3 and -2.7
        /// becomes -2.
        /// </summary>
        public bool Write_LongDoubles(string cmd_str, double[] dats, UInt16 dev_buf_len)
        {
            byte[] bytes = new byte[dats.Length * 2];
            byte[] tmp;
            int i = 0;
            Int16 val;
            foreach (double d in dats)
            {
                val = (Int16)d;
                tmp = BitConverter.GetBytes(val);
                bytes[i] = tmp[0];
                bytes[i + 1] = tmp[1];
                i += 2;
            }
            return Write_LongBytes(cmd_str, bytes, dev_buf_len);
        }
        /// <summary>
        /// Reads len_to_read bytes by repeated requests of cmd_str with an offset and length, at
        /// most usb_buf_len per request, copying each reply to its offset. A null or short reply
        /// for any chunk returns null and drops data already read. Example: 10 bytes with
        /// usb_buf_len 4 requests offsets 0 and 4 for 4 bytes each, then offset 8 for 2.
        /// </summary>
        public byte[] Read_LongBytes(string cmd_str, UInt16 usb_buf_len, UInt32 len_to_read)
        {
            if (len_to_read <= usb_buf_len)
            {
                // The single-request path returns the reply as it came, without checking its
                // length.
                return Dev_Set_Value_and_Read_Bytes(cmd_str, 0, (UInt16)len_to_read);
            }
            else
            {
                byte[] rtn = new byte[len_to_read];
                byte[] tmp;
                UInt32 len_remain = len_to_read;
                UInt32 addr_idx = 0;
                // Uses >= so exact multiples are read entirely in full chunks and no empty tail
                // request is sent.
                while (len_remain >= usb_buf_len)
                {
                    tmp = Dev_Set_Value_and_Read_Bytes(cmd_str, addr_idx, usb_buf_len);
                    if (tmp == null) return null;
                    if (tmp.Length != usb_buf_len) return null;
                    Array.Copy(tmp, 0, rtn, addr_idx, usb_buf_len);
                    addr_idx += usb_buf_len;
                    len_remain -= usb_buf_len;
                }
                if (len_remain != 0)
                {
                    tmp = Dev_Set_Value_and_Read_Bytes(cmd_str, addr_idx, (UInt16)len_remain);
                    if (tmp == null) return null;
                    if (tmp.Length != len_remain) return null;
                    Array.Copy(tmp, 0, rtn, addr_idx, len_remain);
                }
                return rtn;
            }
        }
        /// <summary>
        /// Same as the previous overload, with id sent before each offset.
        /// </summary>
        public byte[] Read_LongBytes(string cmd_str, UInt32 id, UInt16 usb_buf_len, UInt32 len_to_read)
        {
            if (len_to_read <= usb_buf_len)
            {
                return Dev_Set_Value_and_Read_Bytes(cmd_str, id, 0, (UInt16)len_to_read);
            }
            else
            {
                byte[] rtn = new byte[len_to_read];
                byte[] tmp;
                UInt32 len_remain = len_to_read;
                UInt32 addr_idx = 0;
                while (len_remain >= usb_buf_len)
                {
                    tmp = Dev_Set_Value_and_Read_Bytes(cmd_str, id, addr_idx, usb_buf_len);
                    if (tmp == null) return null;
                    if (tmp.Length != usb_buf_len) return null;
                    Array.Copy(tmp, 0, rtn, addr_idx, usb_buf_len);
                    addr_idx += usb_buf_len;
                    len_remain -= usb_buf_len;
                }
                if (len_remain != 0)
                {
                    tmp = Dev_Set_Value_and_Read_Bytes(cmd_str, id, addr_idx, (UInt16)len_remain);
                    if (tmp == null) return null;
                    if (tmp.Length != len_remain) return null;
                    Array.Copy(tmp, 0, rtn, addr_idx, len_remain);
                }
                return rtn;
            }
        }
        /// <summary>
        /// Packs each short as two bytes in BitConverter order and writes them from address 0.
        /// </summary>
        public bool Write_LongShorts(string cmd_str, short[] dats, UInt16 dev_buf_len)
        {
            byte[] bytes = new byte[dats.Length * 2];
            byte[] tmp;
            int i = 0;
            foreach (short d in dats)
            {
                tmp = BitConverter.GetBytes(d);
                bytes[i] = tmp[0];
                bytes[i + 1] = tmp[1];
                i += 2;
            }
            return Write_LongBytes(cmd_str, bytes, dev_buf_len);
        }
        /// <summary>
        /// Returns the byte count VISA actually read, 0 when nothing arrived.
        /// </summary>
        protected int Read(byte[] dat, UInt16 len)
        {
            return VISA_TM.Visa_Read(m_Ins_Handle, dat, len);
        }
        protected int Read(byte[] dat, int len)
        {
            return VISA_TM.Visa_Read(m_Ins_Handle, dat, len);
        }
        /// <summary>
        /// Request is cmd followed by a 4-byte offset and a 2-byte length, with no newline; the
        /// reply is read into a buffer of len bytes.
        /// </summary>
        protected byte[] Dev_Set_Value_and_Read_Bytes(string cmd, UInt32 idx, UInt16 len)
        {
            byte[] dat = new byte[6];
            Array.Copy(BitConverter.GetBytes(idx), 0, dat, 0, 4);
            Array.Copy(BitConverter.GetBytes(len), 0, dat, 4, 2);
            return Dev_Set_and_Read_Bytes(cmd, dat, len);
        }
        /// <summary>
        /// Payload is id, offset, then length (4, 4 and 2 bytes).
        /// </summary>
        protected byte[] Dev_Set_Value_and_Read_Bytes(string cmd, UInt32 id, UInt32 idx, UInt16 len)
        {
            byte[] dat = new byte[10];
            Array.Copy(BitConverter.GetBytes(id), 0, dat, 0, 4);
            Array.Copy(BitConverter.GetBytes(idx), 0, dat, 4, 4);
            Array.Copy(BitConverter.GetBytes(len), 0, dat, 8, 2);
            return Dev_Set_and_Read_Bytes(cmd, dat, len);
        }
        /// <summary>
        /// Sends val in 4 bytes, low byte first, with the top two bytes zero; -1 goes out as FF FF
        /// 00 00.
        /// </summary>
        protected string Dev_Set_Value(string cmd, Int16 val)
        {
            byte[] dat = new byte[4];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            return Dev_Set(cmd, dat);
        }
        /// <summary>
        /// Shift-based packing puts the low byte first regardless of platform byte order.
        /// </summary>
        protected string Dev_Set_Value(string cmd, Int32 val)
        {
            byte[] dat = new byte[4];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            dat[2] = (byte)(val >> 16);
            dat[3] = (byte)(val >> 24);
            return Dev_Set(cmd, dat);
        }
        protected string Dev_Set_Value(string cmd, UInt32 val)
        {
            byte[] dat = new byte[4];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            dat[2] = (byte)(val >> 16);
            dat[3] = (byte)(val >> 24);
            return Dev_Set(cmd, dat);
        }
        protected string Dev_Set_Value(string cmd, UInt64 val)
        {
            byte[] dat = new byte[8];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            dat[2] = (byte)(val >> 16);
            dat[3] = (byte)(val >> 24);
            dat[4] = (byte)(val >> 32);
            dat[5] = (byte)(val >> 40);
            dat[6] = (byte)(val >> 48);
            dat[7] = (byte)(val >> 56);
            return Dev_Set(cmd, dat);
        }
        /// <summary>
        /// Two bytes, unlike the Int16 overload, which sends four.
        /// </summary>
        protected string Dev_Set_Value(string cmd, UInt16 val)
        {
            byte[] dat = new byte[2];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            return Dev_Set(cmd, dat);
        }
        /// <summary>
        /// One byte: 1 for true, 0 for false.
        /// </summary>
        protected string Dev_Set_Value(string cmd, Boolean val)
        {
            byte[] dat = new byte[1];
            if (val) dat[0] = 1;
            else dat[0] = 0;
            return Dev_Set(cmd, dat);
        }

        /// <summary>
        /// Same payload layouts as the Dev_Set_Value overloads, including four bytes for Int16, but
        /// the frame is sent without reading a reply.
        /// </summary>
        protected void Dev_Set_Value_WithOutRead(string cmd, Int16 val)
        {
            byte[] dat = new byte[4];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            Dev_Set_WithOutRead(cmd, dat);
        }
        protected void Dev_Set_Value_WithOutRead(string cmd, Int32 val)
        {
            byte[] dat = new byte[4];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            dat[2] = (byte)(val >> 16);
            dat[3] = (byte)(val >> 24);
            Dev_Set_WithOutRead(cmd, dat);
        }
        protected void Dev_Set_Value_WithOutRead(string cmd, UInt32 val)
        {
            byte[] dat = new byte[4];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            dat[2] = (byte)(val >> 16);
            dat[3] = (byte)(val >> 24);
            Dev_Set_WithOutRead(cmd, dat);
        }
        protected void Dev_Set_Value_WithOutRead(string cmd, UInt64 val)
        {
            byte[] dat = new byte[8];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            dat[2] = (byte)(val >> 16);
            dat[3] = (byte)(val >> 24);
            dat[4] = (byte)(val >> 32);
            dat[5] = (byte)(val >> 40);
            dat[6] = (byte)(val >> 48);
            dat[7] = (byte)(val >> 56);
            Dev_Set_WithOutRead(cmd, dat);
        }
        protected void Dev_Set_Value_WithOutRead(string cmd, UInt16 val)
        {
            byte[] dat = new byte[2];
            dat[0] = (byte)val;
            dat[1] = (byte)(val >> 8);
            Dev_Set_WithOutRead(cmd, dat);
        }
        protected void Dev_Set_Value_WithOutRead(string cmd, Boolean val)
        {
            byte[] dat = new byte[1];
            if (val) dat[0] = 1;
            else dat[0] = 0;
            Dev_Set_WithOutRead(cmd, dat);
        }
        /// <summary>
        /// Sends cmd bytes then dat with no newline, then reads up to max_len raw bytes. Returns
        /// null when not connected or when nothing was read; otherwise an array trimmed to the
        /// count read.
        /// </summary>
        protected byte[] Dev_Set_and_Read_Bytes(string cmd, byte[] dat, UInt16 max_len)
        {
            if (!IsConnected) return null;
            byte[] tx = new byte[cmd.Length + dat.Length];
            Char[] charCMD = cmd.ToCharArray();
            UInt16 i = 0;
            foreach (Char s in charCMD)
            {
                tx[i] = (byte)s;
                i++;
            }
            foreach (byte b in dat)
            {
                tx[i] = b;
                i++;
            }

            Write(tx);

            tx = new byte[max_len];
            int len = Read(tx, max_len);
            if (len == 0) return null;
            byte[] rtn = new byte[len];
            Array.Copy(tx, rtn, len);
            return rtn;
        }
        /// <summary>
        /// Same as above with no payload; no terminator is added to cmd.
        /// </summary>
        protected byte[] Dev_Set_and_Read_Bytes(string cmd, UInt16 max_len)
        {
            if (!IsConnected) return null;
            byte[] tx = new byte[cmd.Length];
            Char[] charCMD = cmd.ToCharArray();
            UInt16 i = 0;
            foreach (Char s in charCMD)
            {
                tx[i] = (byte)s;
                i++;
            }
            Write(tx);

            tx = new byte[max_len];
            int len = Read(tx, max_len);
            if (len == 0) return null;
            byte[] rtn = new byte[len];
            Array.Copy(tx, rtn, len);
            return rtn;
        }
        /// <summary>
        /// Frame is cmd, dat, then '\n'. The reply from VISA_TM.Scanf(handle) is returned with a
        /// trailing newline even when it is empty or the error text; only the not-connected case
        /// returns an empty string.
        /// </summary>
        protected string Dev_Set(string cmd, byte[] dat)
        {
            if (!IsConnected) return "";
            string rtn;
            byte[] tx = new byte[cmd.Length + dat.Length + 1];
            Char[] charCMD = cmd.ToCharArray();
            UInt16 i = 0;
            foreach (Char s in charCMD)
            {
                tx[i] = (byte)s;
                i++;
            }
            foreach (byte c in dat)
            {
                tx[i] = c;
                i++;
            }
            tx[i] = (byte)'\n';

            Write(tx);
            rtn = VISA_TM.Scanf(m_Ins_Handle);

            if (!rtn.Contains('\n')) rtn += "\n";

            return rtn;
        }

        /// <summary>
        /// Sends cmd as given, with no newline added, padded with zero bytes by two length rules,
        /// then reads the reply.
        /// </summary>
        protected string Dev_Set(string cmd)
        {
            if (!IsConnected) return "";
            Char[] charCMD = cmd.ToCharArray();
            int len = cmd.Length;
            // Example: a 52-character cmd gives 64, so the buffer grows to 53; a 50-character cmd
            // gives 62, above 60, so it grows to 55. The extra bytes stay zero.
            if ((len + 12) % 64 == 0) len++;
            if ((len + 12) % 64 > 60) len += 5;
            byte[] tx = new byte[len];
            UInt16 i = 0;
            foreach (Char s in charCMD)
            {
                tx[i] = (byte)s;
                i++;
            }
            Write(tx);
            // USB and GPIB sessions read up to 1000 raw bytes and return them unmodified, with no
            // newline forced; other sessions go through Scanf and always get a trailing newline.
            if (m_PathName.Contains("USB") || m_PathName.Contains("GPIB"))
            {
                tx = new byte[1000];
                int readlen = Read(tx, 1000);
                if (readlen == 0) return "";
                else
                {
                    string rtn = "";
                    for (int j = 0; j < readlen; j++)
                    {
                        // Each byte maps to the char with the same code.
                        rtn += ((char)tx[j]).ToString();
                    }
                    return rtn;
                }
            }
            else
            {
                string rtn2 = VISA_TM.Scanf(m_Ins_Handle);
                if (!rtn2.Contains('\n')) rtn2 += "\n";
                return rtn2;
            }
        }
        /// <summary>
        /// Same frame as Dev_Set(cmd, dat), sent without reading a reply.
        /// </summary>
        protected void Dev_Set_WithOutRead(string cmd, byte[] dat)
        {
            if (!IsConnected) return;
            byte[] tx = new byte[cmd.Length + dat.Length + 1];
            Char[] charCMD = cmd.ToCharArray();
            UInt16 i = 0;
            foreach (Char s in charCMD)
            {
                tx[i] = (byte)s;
                i++;
            }
            foreach (byte c in dat)
            {
                tx[i] = c;
                i++;
            }
            tx[i] = (byte)'\n';
            Write(tx);
        }

        /// <summary>
        /// Same padding as Dev_Set(cmd), sent without reading a reply.
        /// </summary>
        protected void Dev_Set_WithOutRead(string cmd)
        {
            if (!IsConnected) return;
            Char[] charCMD = cmd.ToCharArray();
            int len = cmd.Length;
            if ((len + 12) % 64 == 0) len++;
            if ((len + 12) % 64 > 60) len += 5;
            byte[] tx = new byte[len];
            UInt16 i = 0;
            foreach (Char s in charCMD)
            {
                tx[i] = (byte)s;
                i++;
            }
            Write(tx);
        }
        /// <summary>
        /// Queries "SYS:SN?\n" through viPrintf and reads at most 9 raw bytes, returning them with
        /// newlines removed, or eight x characters when nothing is read.
        /// </summary>
        public virtual string Get_SN()
        {
            VISA_TM.Printf(m_Ins_Handle, "SYS:SN?\n");
            byte[] tx = new byte[9];
            int len = Read(tx, (UInt16)tx.Length);
            if (len == 0) return "xxxxxxxx";
            string rtn = "";
            for (int i = 0; i < len; i++)
            {
                rtn += ((char)tx[i]).ToString();
            }
            rtn = rtn.Replace("\n", "");
            return rtn;
        }
        public virtual string Get_IDN()
        {
            // The query carries its own newline because Dev_Set(cmd) adds none; every newline is
            // then stripped from the reply.
            string str = Dev_Set("*IDN?\n");
            str = str.Replace("\n", "");
            return str;
        }
        /// <summary>
        /// Virtual hook; here it only disconnects.
        /// </summary>
        public virtual void Close()
        {
            DisConnect();
        }
    }
}
