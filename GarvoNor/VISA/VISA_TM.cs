/*
 * Static layer over the VISA32 calls: it opens one default resource manager on first use and
 * shares it across every session, lists resources, opens and closes sessions, and performs raw and
 * formatted reads and writes. Dev_Open records per handle whether replies are read byte by byte up
 * to a newline (names containing TCPIP or ASRL) or through viScanf. Scanf(dev) relies on that
 * record, so its handles must come from Dev_Open. Visa_Write pads certain lengths before writing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GarvoNor.VISA
{
    public class VISA_TM : VISA32
    {
        /// <summary>
        /// Default resource manager handle; 0 means not yet opened, and GetDevList or Dev_Open
        /// opens it while it is still 0.
        /// </summary>
        static private int m_defaultRM;
        /// <summary>
        /// Runs four resource searches in order (tcp, gpib, any INSTR, asrl) and joins the names;
        /// the patterns can overlap, so a name may appear more than once. Returns null rather than
        /// an empty array when nothing is found.
        /// </summary>
        public static string[] GetDevList()
        {
            int status = 0;
            if (m_defaultRM == 0)
            {
                status = viOpenDefaultRM(out m_defaultRM);
            }
            int find_list;
            int rtnCnt;
            // VISA writes each name into this buffer, which must hold 256 characters.
            StringBuilder instDesc = new StringBuilder(256);
            List<string> rtnDev = new List<string>();
            // On success the first match is already in instDesc; viFindNext fetches each of the
            // remaining rtnCnt - 1.
            status = viFindRsrc(m_defaultRM, "tcp?*", out find_list, out rtnCnt, instDesc);
            if (status == VI_SUCCESS)
            {
                rtnDev.Add(instDesc.ToString());
                for (int i = 1; i < rtnCnt; i++)
                {
                    viFindNext(find_list, instDesc);
                    rtnDev.Add(instDesc.ToString());
                }
                viClose(find_list);
            }
            status = viFindRsrc(m_defaultRM, "gpib?*", out find_list, out rtnCnt, instDesc);
            if (status == VI_SUCCESS)
            {
                rtnDev.Add(instDesc.ToString());
                for (int i = 1; i < rtnCnt; i++)
                {
                    viFindNext(find_list, instDesc);
                    rtnDev.Add(instDesc.ToString());
                }
                viClose(find_list);
            }
            status = viFindRsrc(m_defaultRM, "?*INSTR", out find_list, out rtnCnt, instDesc);
            if (status == VI_SUCCESS)
            {
                rtnDev.Add(instDesc.ToString());
                for (int i = 1; i < rtnCnt; i++)
                {
                    viFindNext(find_list, instDesc);
                    rtnDev.Add(instDesc.ToString());
                }
                viClose(find_list);
            }
            status = viFindRsrc(m_defaultRM, "asrl?*", out find_list, out rtnCnt, instDesc);
            if (status == VI_SUCCESS)
            {
                rtnDev.Add(instDesc.ToString());
                for (int i = 1; i < rtnCnt; i++)
                {
                    viFindNext(find_list, instDesc);
                    rtnDev.Add(instDesc.ToString());
                }
                viClose(find_list);
            }
            if (rtnDev.Count > 0)
            {
                string[] tmp = new string[rtnDev.Count];
                int idx = 0;
                foreach (string t in rtnDev)
                {
                    tmp[idx] = t;
                    idx++;
                }
                return tmp;
            }
            else
            {
                VISA_TM.viClose(find_list);
                return null;
            }
        }
        public static bool Dev_Close(int devhdl)
        {
            int status;
            status = viClose(devhdl);
            // Drops the reply-mode entry; Remove on a missing key does nothing.
            flag_Stream_Scanf.Remove(devhdl);
            if (status != VI_SUCCESS) return false;
            return true;
        }
        public static int Dev_Open(string pathname)
        {
            int status = -1;
            int dev;
            if (m_defaultRM == 0)
            {
                VISA32.viOpenDefaultRM(out m_defaultRM);
            }
            status = viOpen(m_defaultRM, pathname, 0, 0, out dev);
            if (status != VI_SUCCESS) return 0;
            // Add throws on a handle value already recorded, so a handle must pass through
            // Dev_Close before the same value is opened again.
            flag_Stream_Scanf.Add(dev, pathname.Contains("TCPIP") || pathname.Contains("ASRL"));
            return dev;
        }

        /// <summary>
        /// Returns the byte count VISA reports written, ignoring the status. When len plus 12
        /// leaves a remainder of 61 to 63 modulo 64, four zero bytes are appended. Example: len 50
        /// gives 62, so 54 bytes are sent, the last four zero.
        /// </summary>
        public static int Visa_Write(int dev, byte[] dat, int len)
        {
            int status;
            int len_actual = 0;
            if ((len + 12) % 64 > 60)
            {
                len += 4;
                byte[] tmp = new byte[len];
                Array.Copy(dat, 0, tmp, 0, len - 4);
                dat = tmp;
            }
            status = VISA_TM.viWrite(dev, dat, len, out len_actual);
            return len_actual;
        }
        public static int Visa_Read(int dev, byte[] buf, int len)
        {
            int status;
            int len_actual = 0;
            status = viRead(dev, buf, len, out len_actual);
            return len_actual;
        }
        public static bool Printf(int dev, string str)
        {
            int status = viPrintf(dev, str);
            if (status != VI_SUCCESS) return false;
            return true;
        }
        public static bool Scanf(int dev, string formats, StringBuilder buf)
        {
            int status = viScanf(dev, formats, buf);
            if (status != VI_SUCCESS) return false;
            return true;
        }
        public static string Scanf(int dev, string formats)
        {
            // A null format becomes "%t"; on failure the fixed text "!!!Error!!!" is returned
            // instead of throwing.
            if (formats == null) formats = "%t";
            // VISA writes the reply into this buffer; replies are no longer than the ~1000
            // characters Scanf(dev) takes.
            StringBuilder RBuf = new StringBuilder(1024);
            if (Scanf(dev, formats, RBuf)) return RBuf.ToString();
            return "!!!Error!!!";
        }
        /// <summary>
        /// Per-handle flag set by Dev_Open: true means Scanf(dev) reads byte by byte up to a
        /// newline.
        /// </summary>
        static private Dictionary<int, bool> flag_Stream_Scanf = new Dictionary<int, bool>();
        /// <summary>
        /// Stream mode returns the text without its newline, "" when a read yields no byte, and ""
        /// once more than 1001 bytes arrive without a newline. The dictionary indexer throws for a
        /// handle not opened by Dev_Open.
        /// </summary>
        public static string Scanf(int dev)
        {
            string rtn = "";
            if (!flag_Stream_Scanf[dev]) return Scanf(dev, null);

            byte[] buf = new byte[1];
            int rtn_len;
            int err_cnt = 0;
            while (true)
            {
                rtn_len = 0;
                VISA_TM.viRead(dev, buf, 1, out rtn_len);
                if (rtn_len != 1)
                {
                    return "";
                }
                else
                {
                    if (buf[0] == '\n')
                    {
                        break;
                    }
                    else
                    {
                        rtn += ((char)buf[0]).ToString();
                        if (err_cnt > 1000) return "";
                        err_cnt++;
                    }
                }
            }
            return rtn;
        }
    }
}
