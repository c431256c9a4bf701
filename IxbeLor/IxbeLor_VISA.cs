/*
 * Wraps a text command set for a signal source reached through a VISA session, using the
 * connection state and the handle held by the base class. Most methods share one pattern: check
 * IsConnected, build a newline-terminated command, write it with VISA_TM.Printf and read one reply
 * with VISA_TM.Scanf. Setters report success only when the reply contains "Succeed". Getters strip
 * a reply prefix and newlines, or map the reply to a bool or number. Each call is one write
 * followed by one read, so replies are matched to commands only by that order.
 */
using System;
using System.Globalization;
using System.Linq;
using GarvoNor.VISA;

namespace IxbeLor
{
    public class IxbeLor_VISA : VISA_Instrument
    {
        int Read_Wait;


        public bool SG_Set_RF(bool en)
        {
            if( IsConnected == false ) return false;
            // Builds "OUT:RF ON\n" or "OUT:RF OFF\n"; the trailing newline ends the command for
            // the instrument.
            string buf = "OUT:RF ";
            if( en == true )
                buf += "ON";
            else
                buf += "OFF";
            buf += "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // Any reply without "Succeed", including an empty one, counts as failure.
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool SG_Set_Freq(double f)
        {
            if (IsConnected == false) return false;
            string buf = "OUT:FREQ ";
            // Seven decimal places are always sent, e.g. 1.5 becomes "1.5000000". Numbers go with
            // a decimal point whatever the culture.
            buf += f.ToString("f7", CultureInfo.InvariantCulture);
            buf += "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool SG_Set_Amp(double amp)
        {
            if (IsConnected == false) return false;
            string buf = "OUT:AMPL ";
            // Two decimal places in invariant culture, e.g. -10 becomes "-10.00" and 3.456 becomes
            // "3.46".
            buf += amp.ToString("f2", CultureInfo.InvariantCulture);
            buf += "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        /// <summary>
        /// Unlike SG_Get_Freq, this does not check for the "Freq " prefix, so an unexpected reply
        /// is returned with only that prefix and any newlines removed.
        /// </summary>
        public string SG_CAL_Get_Freq()
        {
            if (IsConnected == false) return "";
            string buf = "OUT:FREQ?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            buf = buf.Replace("Freq ", "");
            return buf.Replace("\n", "");
        }
        public bool SG_Get_RF()
        {
            if (IsConnected == false) return false;
            string buf = "OUT:RF?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // Substring test: "OFF" does not contain "ON", so it yields false, but any reply
            // containing "ON" anywhere yields true.
            if (buf.Contains("ON")) return true;
            return false;
        }
        public string SG_Get_Freq()
        {
            if (IsConnected == false) return "";
            string buf = "OUT:FREQ?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // A reply without the "Freq " prefix yields "", which is also what a disconnected call
            // returns.
            if( buf.Contains("Freq ") == false ) return "";
            buf = buf.Replace("Freq ", "");
            return buf.Replace("\n", "");
        }
        public string SG_Get_Amp()
        {
            if (IsConnected == false) return "";
            string buf = "OUT:AMPL?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // Removes only the "Amp " prefix and newlines; the value stays a string for the caller
            // to parse.
            buf = buf.Replace("Amp ", "");
            return buf.Replace("\n", "");
        }
        public bool SG_Set_FastLock(bool en)
        {
            if (IsConnected == false) return false;
            string buf = "SG:FAST ";
            if( en == true)
                buf += "ON";
            else
                buf += "OFF";
            buf += "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool SG_Get_FastLock()
        {
            if (IsConnected == false) return false;
            string buf = "SG:FAST?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // Uses the same substring test as SG_Get_RF.
            if (buf.Contains("ON")) return true;
            return false;
        }
        public bool SG_Save_Config()
        {
            if (IsConnected == false) return false;
            string buf = "SG:CFG:SAVE\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public double SG_Get_Temperature()
        {
            // Sentinel for no connection or an unreadable reply; callers can tell it apart from a
            // real reading.
            if (IsConnected == false) return -999.99;
            string buf = "SG:TEMP?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // E.g. "Temp 36.5\n" becomes "36.5\n", then "36.5" once the newline is removed, which
            // parses to 36.5 because NumberStyles.Float with invariant culture accepts a decimal
            // point and exponent.
            buf = buf.Replace("Temp ", "");
            double t;
            if (!double.TryParse(buf.Replace("\n", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out t)) return -999.99;
            return t;
        }


        public string Get_ProductInfo()
        {
            if (IsConnected == false) return "";
            string buf = "*IDN?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            // Only a newline directly followed by a space is removed; a lone trailing newline
            // stays in the returned string.
            buf = buf.Replace("\n ", "");
            return buf;
        }
        public string Get_REFSource()
        {
            if (IsConnected == false) return "";
            string buf = "SG:REF?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            buf = buf.Replace("\n ", "");
            return buf;
        }
        public bool Set_REFInternal()
        {
            if (IsConnected == false) return false;
            string buf = "SG:REF INTE\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_REFExternal()
        {
            if (IsConnected == false) return false;
            string buf = "SG:REF EXTE\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            // Waits two seconds between the command and the read, so the call blocks the thread
            // for at least that long.
            System.Threading.Thread.Sleep(2000);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Work_Mode(byte m)
        {
            if (IsConnected == false) return false;
            // The byte is sent in decimal, e.g. 2 gives "SG:MODE 2\n".
            string buf = "SG:MODE " + m.ToString() + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public int Get_Work_Mode()
        {
            // 0 stands for both "not connected" and "could not read", so callers cannot tell these
            // apart from a real mode 0.
            if (IsConnected == false) return 0;
            string buf = "SG:MODE?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            buf = buf.Replace("WorkMode ", "");
            buf = buf.Replace("\n ", "");
            int v;
            // A failed parse leaves v at 0. int.TryParse's default style accepts leading and
            // trailing white space, so a reply such as "WorkMode 1\n" still parses to 1.
            int.TryParse(buf, out v);
            // Any result outside 0 to 2 is forced to 0, e.g. "WorkMode 5" returns 0.
            if (v < 0) v = 0;
            if (v > 2) v = 0;
            return v;
        }
        public string Get_Modulat_Sweep()
        {
            if (IsConnected == false) return "";
            string buf = "MOD:SWEP?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            buf = buf.Replace("\n ", "");
            return buf;
        }
        public string Get_Modulat_Type()
        {
            if (IsConnected == false) return "";
            string buf = "MOD:TYPE?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            buf = buf.Replace("\n ", "");
            return buf;
        }
        public byte[] Get_Program_List()
        {
            // Reads the reply as raw bytes with Visa_Read instead of Scanf, because the list is
            // binary data rather than a text line.
            string buf = "MOD:PGM:GET?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            // The reply is read once into a 100000-byte buffer.
            byte[] tb = new byte[100000];
            int len = VISA_TM.Visa_Read(m_Ins_Handle, tb, 100000);
            // null, not an empty array, signals that nothing was read.
            if (len == 0) return null;
            byte[] b = new byte[len];
            // Copies only the bytes received, e.g. len 37 returns a 37-byte array.
            Array.Copy(tb, 0, b, 0, len);
            return b;
        }
        public string Get_Modulat_Puls()
        {
            if (IsConnected == false) return "";
            string buf = "MOD:PULS?\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            buf = buf.Replace("\n ", "");
            return buf;
        }
        public bool Clear_Program_List()
        {
            if (IsConnected == false) return false;
            string buf = "MOD:PGM:CLR\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            // Waits 500 ms before reading the reply to the clear command.
            System.Threading.Thread.Sleep(500);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Program_List( byte[] list)
        {
            // Passes the command prefix, the data and 8000 to Write_LongBytes and returns its
            // result unchanged.
            return Write_LongBytes("MOD:PGM:SET ", list, 8000);
        }
        public bool Set_Modulat_Sweep_Stay(double stay)
        {
            if (IsConnected == false) return false;
            // Three decimal places in invariant culture, e.g. 0.25 becomes "0.250".
            string buf = "MOD:SWEP:STAY " + stay.ToString("f3", CultureInfo.InvariantCulture) + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Sweep_Direction(int d)
        {
            if (IsConnected == false) return false;
            // The direction is sent as a plain decimal integer; its range is not checked here, so
            // any int is passed through.
            string buf = "MOD:SWEP:DIRE " + d.ToString() + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Puls_Width(uint w)
        {
            if (IsConnected == false) return false;
            // uint values go out as plain decimal digits, e.g. 1000 gives "MOD:PULS:WIDTH 1000\n".
            string buf = "MOD:PULS:WIDTH " + w.ToString() + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Puls_Cycle(uint cyc)
        {
            if (IsConnected == false) return false;
            string buf = "MOD:PULS:CYCLE " + cyc.ToString() + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Type(byte t)
        {
            if (IsConnected == false) return false;
            string buf = "MOD:TYPE " + t.ToString() + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Sweep_Step_Freq(double f)
        {
            if (IsConnected == false) return false;
            // Default double formatting with invariant culture: 1.5 becomes "1.5", but very small
            // or large values use exponent form, e.g. 1E-07, unlike the fixed-decimal setters
            // above.
            string buf = "MOD:SWEP:STEP " + f.ToString(CultureInfo.InvariantCulture) + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Sweep_Low_Freq(double f)
        {
            if (IsConnected == false) return false;
            // Same formatting as the step frequency, so the low and high limits follow one
            // convention.
            string buf = "MOD:SWEP:LOF " + f.ToString(CultureInfo.InvariantCulture) + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }
        public bool Set_Modulat_Sweep_High_Freq(double f)
        {
            if (IsConnected == false) return false;
            // Sent as its own command; nothing here checks that the high frequency is above the
            // low one.
            string buf = "MOD:SWEP:HIF " + f.ToString(CultureInfo.InvariantCulture) + "\n";
            VISA_TM.Printf(m_Ins_Handle, buf);
            buf = VISA_TM.Scanf(m_Ins_Handle);
            if (buf.Contains("Succeed")) return true;
            return false;
        }



    }

}
