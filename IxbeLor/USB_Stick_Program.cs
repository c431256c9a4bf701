/*
 * Holds one step of a program for a USB signal-generator stick and converts it into three forms: a
 * fixed 80-byte binary record, a comma-separated text line, and a row for a ListView.
 * USB_Stick_Program wraps a USB_Stick_Program_Unit struct in its public Config field. The
 * parameterless constructor starts from all-zero values. The string-array constructor fills Config
 * from the fields of a text line, in the same order that To_String writes them, so a line split on
 * ',' can be read back. To_Bytes, To_String and To_ListViewItem only read Config, and the list row
 * shows different fields depending on type and modu.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace IxbeLor
{
    public class USB_Stick_Program
    {
        /***********界面列表字符串列表***********/
        const string EDIT_STR_END = "结束";
        const string EDIT_STR_CYCLE = "循环";
        const string EDIT_STR_SIGNAL = "信号输出";
        const string EDIT_STR_CW = "单载波";
        const string EDIT_STR_SWEEP = "扫频模式";
        const string EDIT_STR_PULS = "脉冲调制";
        const string EDIT_STR_UNKNOWN = "未知类型";
        /// <summary>
        /// Config is a struct, so assigning it elsewhere makes an independent copy. Its nested
        /// sweep and puls structs are changed in place through this field.
        /// </summary>
        public USB_Stick_Program_Unit Config;
        public USB_Stick_Program()
        {
            Config = new USB_Stick_Program_Unit();

        }
        public byte[] To_Bytes()
        {
            // Byte layout: 0 system frequency, 8 sweep start, 16 sweep end, 24 sweep step, 32
            // sweep amplitude, 34 direction, 36 dwell, 40 pulse frequency, 48 P, 52 Cycle, 56
            // pulse amplitude, 64 time, 68 amplitude, 70 modu, 71 rf_en, 72 type. Bytes 35, 58–63
            // and 73–79 are never written and stay zero. BitConverter writes values in the
            // machine's byte order.
            byte[] temp = new byte[80];

            // Frequencies are scaled by 1e7 and rounded to an unsigned integer, e.g. 2.4 becomes
            // 24000000. A negative value does not convert to a meaningful unsigned count.
            Array.Copy(BitConverter.GetBytes((UInt64)Math.Round(Config.sys_freq * 1e7)), 0, temp,  0, 8);

            Array.Copy(BitConverter.GetBytes((UInt64)Math.Round(Config.sweep.f0 * 1e7)), 0, temp,  8, 8);
            Array.Copy(BitConverter.GetBytes((UInt64)Math.Round(Config.sweep.f1 * 1e7)), 0, temp, 16, 8);
            Array.Copy(BitConverter.GetBytes((UInt64)Math.Round(Config.sweep.f_stp * 1e7)), 0, temp, 24, 8);
            // Amplitudes are rounded to hundredths in a signed 16-bit field, e.g. -12.34
            // becomes -1234; values outside about ±327.67 do not fit.
            Array.Copy(BitConverter.GetBytes((Int16)Math.Round(Config.sweep.amp * 100)), 0, temp, 32, 2);
            temp[34] = Config.sweep.dir;
            // stay is cast straight to UInt32 without rounding, so the fraction is dropped, e.g.
            // 2.9 becomes 2. P and Cycle below are handled the same way.
            Array.Copy(BitConverter.GetBytes((UInt32)Config.sweep.stay), 0, temp, 36, 4);

            Array.Copy(BitConverter.GetBytes((UInt64)Math.Round(Config.puls.f * 1e7)), 0, temp, 40, 8);
            Array.Copy(BitConverter.GetBytes((UInt32)Config.puls.P), 0, temp, 48, 4);
            Array.Copy(BitConverter.GetBytes((UInt32)Config.puls.Cycle), 0, temp, 52, 4);
            Array.Copy(BitConverter.GetBytes((Int16)Math.Round(Config.puls.amp * 100)), 0, temp, 56, 2);

            // time is already a UInt32, so its four bytes are copied unchanged with no scaling.
            Array.Copy(BitConverter.GetBytes(Config.time), 0, temp, 64, 4);
            Array.Copy(BitConverter.GetBytes((Int16)Math.Round(Config.amp * 100)), 0, temp, 68, 2);


            temp[70] = Config.modu;
            temp[71] = Config.rf_en;
            temp[72] = Config.type;

            return temp;
        }

        public string To_String()
        {
            // Sixteen fields are appended with a ',' after every one except the last (type). The
            // string-array constructor expects the fields at indexes 0–15 in exactly this order.
            string temp = "";

            // Numbers are written and read with a decimal point whatever the culture, so no value
            // holds the ',' that divides the fields.
            temp += this.Config.sys_freq.ToString(CultureInfo.InvariantCulture) + ",";

            temp += this.Config.sweep.f0.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.sweep.f1.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.sweep.f_stp.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.sweep.amp.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.sweep.dir.ToString() + ",";
            temp += this.Config.sweep.stay.ToString(CultureInfo.InvariantCulture) + ",";

            temp += this.Config.puls.f.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.puls.P.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.puls.Cycle.ToString(CultureInfo.InvariantCulture) + ",";
            temp += this.Config.puls.amp.ToString(CultureInfo.InvariantCulture) + ",";

            temp += this.Config.time.ToString() + ",";
            temp += this.Config.amp.ToString(CultureInfo.InvariantCulture) + ",";

            temp += this.Config.modu.ToString() + ",";
            temp += this.Config.rf_en.ToString() + ",";

            temp += this.Config.type.ToString();

            return temp;
        }
        /// <summary>
        /// s must hold at least 16 elements, or indexing throws. Any field that fails to parse
        /// leaves its member at 0, because TryParse writes the default value on failure. For
        /// example, an empty s[7] gives a pulse frequency of 0, and the remaining fields are still
        /// read.
        /// </summary>
        public USB_Stick_Program(string[] s)
        {
            Config = new USB_Stick_Program_Unit();
            double.TryParse(s[0], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.sys_freq);
            double.TryParse(s[1], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.sweep.f0);
            double.TryParse(s[2], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.sweep.f1);
            double.TryParse(s[3], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.sweep.f_stp);
            double.TryParse(s[4], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.sweep.amp);
            // byte.TryParse uses the current culture and accepts only whole numbers from 0 to 255.
            // An input such as 256, -1 or 1.5 fails and yields 0.
            byte.TryParse(s[5], out Config.sweep.dir);
            double.TryParse(s[6], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.sweep.stay);
            double.TryParse(s[7], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.puls.f);
            double.TryParse(s[8], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.puls.P);
            double.TryParse(s[9], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.puls.Cycle);
            double.TryParse(s[10], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.puls.amp);
            // uint.TryParse also uses the current culture. A negative number or a value above
            // 4294967295 fails and leaves time at 0.
            uint.TryParse(s[11], out Config.time);
            double.TryParse(s[12], NumberStyles.Float, CultureInfo.InvariantCulture, out Config.amp);
            byte.TryParse(s[13], out Config.modu);
            byte.TryParse(s[14], out Config.rf_en);
            byte.TryParse(s[15], out Config.type);

        }
        /// <summary>
        /// Text is left empty, so it forms the first column. Each matched case then adds six
        /// sub-items: kind, mode, frequency, amplitude, RF on/off and time. END, LOOP and unknown
        /// types show only their label and blank cells.
        /// </summary>
        public ListViewItem To_ListViewItem()
        {
            ListViewItem temp = new ListViewItem();
            temp.Text = "";
            switch (this.Config.type)
            {
                case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END:
                    temp.SubItems.Add(EDIT_STR_END);
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    break;
                case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.LOOP:
                    temp.SubItems.Add(EDIT_STR_CYCLE);
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    break;
                case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL:
                    temp.SubItems.Add(EDIT_STR_SIGNAL);
                    // If modu matches none of the three modes, only the SIGNAL label is added and
                    // the row ends early with fewer cells.
                    switch (this.Config.modu)
                    {
                        case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW:
                            temp.SubItems.Add(EDIT_STR_CW);
                            temp.SubItems.Add(this.Config.sys_freq.ToString());
                            // Amplitude is shown with two decimals, e.g. -12.345 appears as -12.35
                            // (or -12.34 depending on midpoint rounding of the binary value).
                            temp.SubItems.Add((this.Config.amp).ToString("f2"));
                            // Only rf_en equal to 1 shows YES. Any other value, including 2, shows
                            // NO.
                            temp.SubItems.Add(this.Config.rf_en == 1 ? "YES" : "NO");
                            temp.SubItems.Add(this.Config.time.ToString());
                            break;
                        case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.SWEEP:
                            temp.SubItems.Add(EDIT_STR_SWEEP);
                            // For a sweep, the row shows only the start frequency f0. The end and
                            // step frequencies are not displayed.
                            temp.SubItems.Add(this.Config.sweep.f0.ToString());
                            temp.SubItems.Add((this.Config.sweep.amp).ToString("f2"));
                            temp.SubItems.Add(this.Config.rf_en == 1 ? "YES" : "NO");
                            temp.SubItems.Add(this.Config.time.ToString());
                            break;
                        case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.PLUSED:
                            temp.SubItems.Add(EDIT_STR_PULS);
                            // For pulsed mode, the row shows the pulse frequency and amplitude
                            // rather than sys_freq and amp.
                            temp.SubItems.Add(this.Config.puls.f.ToString());
                            temp.SubItems.Add((this.Config.puls.amp).ToString("f2"));
                            temp.SubItems.Add(this.Config.rf_en == 1 ? "YES" : "NO");
                            temp.SubItems.Add(this.Config.time.ToString());
                            break;
                    }
                    break;
                default:
                    temp.SubItems.Add(EDIT_STR_UNKNOWN);
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    temp.SubItems.Add("");
                    break;
            }

            return temp;
        }
    }
    /// <summary>
    /// Pulse parameters: f, P, Cycle and amp. P and Cycle are stored as doubles but leave the
    /// object only as truncated 32-bit unsigned integers.
    /// </summary>
    public struct USB_Stick_Program_Puls_Unit
    {
        public double f;
        public double P;
        public double Cycle;//1e-6s
        public double amp;
    }
    /// <summary>
    /// Sweep parameters. dir is a single byte copied unchanged to the binary record. The
    /// frequencies use the same 1e7 scaling as the other frequency fields.
    /// </summary>
    public struct USB_Stick_Program_Sweep_Unit
    {
        public double f0;
        public double f1;
        public double f_stp;
        public double amp;
        public byte dir;
        public double stay;//1e-6s
    }
    /// <summary>
    /// Whole step settings. type picks the END, LOOP or SIGNAL handling in To_ListViewItem, and
    /// modu picks which block the list row displays: sys_freq and amp for CW, sweep for SWEEP, and
    /// puls for PLUSED. Every field is written by To_Bytes and To_String regardless of type or
    /// modu.
    /// </summary>
    public struct USB_Stick_Program_Unit
    {
        public double sys_freq;

        public USB_Stick_Program_Sweep_Unit sweep;
        public USB_Stick_Program_Puls_Unit puls;

        public UInt32 time;
        public double amp;
        public byte modu;
        public byte rf_en;

        public byte type;
    }
}
