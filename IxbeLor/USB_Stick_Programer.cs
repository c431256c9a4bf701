/*
 * Edits a list of timed signal-generator steps in a WinForms control and moves that list between
 * the device, text files and an 80-byte-per-step binary block. m_Prog_List holds the steps and
 * m_List shows one row per step at the same index, so every insert, removal or move changes both
 * collections together. m_Program_Selected is the step the editor boxes write into: each change
 * handler copies its value into that step and most then redraw its row through Refresh_List, which
 * also recomputes the start-time column. Init must run before the other members are used, since it
 * stores the device link and creates the list. Writing checks every signal step against the range
 * and precision constants before it clears the device and sends the bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace IxbeLor
{
    /// <summary>
    /// Raised by the write button after the device accepted the new list; in this class it is only
    /// ever raised with true.
    /// </summary>
    public delegate void USB_Stick_Programer_Callback( bool success );

    public partial class USB_Stick_Programer : UserControl
    {
        /// <summary>
        /// Text shown in the list's type and modulation columns by Refresh_List; the unknown text
        /// covers any type byte outside the three handled cases.
        /// </summary>
        const string EDIT_STR_END     = "结束";
        const string EDIT_STR_CYCLE   = "循环";
        const string EDIT_STR_SIGNAL  = "信号输出";
        const string EDIT_STR_CW      = "单载波";
        const string EDIT_STR_SWEEP   = "扫频模式";
        const string EDIT_STR_PULS    = "脉冲调制";
        const string EDIT_STR_UNKNOWN = "未知类型";

        /// <summary>
        /// Limits used only by the write check; each is tested with &gt; maximum and &lt; minimum,
        /// so the bounds themselves pass, e.g. 6300 MHz is accepted and 6300.1 is refused.
        /// Frequencies are in MHz, amplitudes in dBm and times in ms.
        /// </summary>
        const double MaxFrequencyRange    = 6300;
        const double MinFrequencyRange    = 20;
        const double MaxAmpRange          = 15;
        const double MinAmpRange          = -60;
        const double MaxPulseWidthRange   = 100000;
        const double MinPulseWidthRange   = 0.05;
        const double MaxPulseCycleRange   = 100000;
        const double MinPulseCycleRange   = 0.1;
        const double MaxDwellRange        = 60000;
        const double MinDwellRange        = 0.5;
        const double MaxTimesequenceRange = 60000;
        const double MinTimesequenceRange = 1;
        /// <summary>
        /// Most digits allowed after the point when a value is checked through GetDecimalPointNum:
        /// 3 for times in ms (1 µs steps), 6 for MHz (1 Hz steps) and 2 for dBm (0.01 dB steps).
        /// The step duration is checked against TimeAccuracy-3, which is 0 digits.
        /// </summary>
        const int TimeAccuracy      = 3;
        const int FrequencyAccuracy = 6;
        const int AmpAccuracy       = 2;

        /// <summary>
        /// Device link set by Init; every device action tests it for null first and shows a warning
        /// or does nothing when it is missing.
        /// </summary>
        IxbeLor_VISA m_Dev_VISA = null;
        public event USB_Stick_Programer_Callback Program_Done;
        /// <summary>
        /// Steps in display order; index i here is row i of m_List, which Refresh_List and the move
        /// and remove handlers rely on. Get_Programs_From_Bytes and Get_Programs_From_String
        /// replace the whole list object rather than refilling it.
        /// </summary>
        List<USB_Stick_Program> m_Prog_List = null;
        /// <summary>
        /// Step that the editor boxes write into; set by a row click or by New. It can still point
        /// to a removed step, which is why handlers look it up with IndexOf before using an index.
        /// </summary>
        USB_Stick_Program m_Program_Selected = null;

        #region
        /// <summary>
        /// Only builds the controls; Init has to follow before steps can be added, since until then
        /// m_Prog_List is null and New adds to it directly.
        /// </summary>
        public USB_Stick_Programer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Storing the device and creating an empty list together means any code that finds
        /// m_Dev_VISA non-null can also use m_Prog_List.
        /// </summary>
        public void Init( IxbeLor_VISA dev )
        {
            m_Dev_VISA = dev;
            m_Prog_List = new List<USB_Stick_Program>();
        }

        /// <summary>
        /// Reads the device's program list when a connection is made; a null device or a null reply
        /// leaves the list as it was, and the view is rebuilt only when the bytes parse as whole
        /// 80-byte records.
        /// </summary>
        public void On_Connect()
        {
            byte[] progs = null;
            if (null != m_Dev_VISA)
                progs = m_Dev_VISA.Get_Program_List();
            if ( null == progs ) return;
            if (Get_Programs_From_Bytes( progs ))
                Reset_List();
        }
        #endregion


        
        /// <summary>
        /// Fills column 0 with each row's start time as the running sum of the durations in column
        /// 6. Rows with an empty or non-numeric duration, such as rows Refresh_List has blanked,
        /// add 0 because a failed TryParse outputs 0. Example: durations 100, 50 and empty give
        /// starts 0, 100 and 150.
        /// </summary>
        private void Refresh_List_TimeOrder()
        {
            int idx = 0;
            int intervalf = 0;
            foreach (ListViewItem item in m_List.Items)
            {
                item.SubItems[0].Text = idx.ToString();
                int.TryParse(item.SubItems[6].Text, out intervalf);
                idx += intervalf;
            }
        }
        /// <summary>
        /// Rebuilds every row from m_Prog_List so both stay index-aligned; BeginUpdate and
        /// EndUpdate keep the control from redrawing once per added row.
        /// </summary>
        public void Reset_List()
        {
            if ( null == m_Prog_List )
                return;
            m_List.BeginUpdate();
            m_List.Items.Clear();
            foreach (var prog in m_Prog_List)
            {
                m_List.Items.Add(prog.To_ListViewItem());
            }
            Refresh_List_TimeOrder();
            m_List.EndUpdate();
        }

        /// <summary>
        /// Redraws only the selected step's row, found by its index in m_Prog_List, so it depends
        /// on the row order matching the list order. It leaves without change when nothing is
        /// selected, the view is empty or the step is no longer in the list.
        /// </summary>
        private void Refresh_List()
        {
            if (null == m_Program_Selected) return;
            if (0 == m_List.Items.Count) return;
            if (m_Prog_List.IndexOf(m_Program_Selected) < 0)
                return;
            ListViewItem item = m_List.Items[ m_Prog_List.IndexOf( m_Program_Selected ) ];
            // Columns 2 to 6 are blanked first so that a step changed to end, loop or an unknown
            // type shows no stale modulation, frequency, amplitude, enable or duration text.
            item.SubItems[2].Text = "";
            item.SubItems[3].Text = "";
            item.SubItems[4].Text = "";
            item.SubItems[5].Text = "";
            item.SubItems[6].Text = "";
            switch ( m_Program_Selected.Config.type )
            {
                case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END:
                    item.SubItems[1].Text = EDIT_STR_END;
                    Refresh_List_TimeOrder();
                    break;
                case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.LOOP:
                    item.SubItems[1].Text = EDIT_STR_CYCLE;
                    Refresh_List_TimeOrder();
                    break;
                case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL:
                    item.SubItems[1].Text = EDIT_STR_SIGNAL;
                    // The frequency and amplitude columns show the values of the active modulation
                    // only: sys_freq and amp for CW, the low frequency f0 and sweep amplitude for
                    // sweep, and the pulse frequency and amplitude for pulse. An unmatched
                    // modulation byte leaves the modulation text empty and columns 3, 4 and 6
                    // blank.
                    string mod_str = "";
                    switch (m_Program_Selected.Config.modu)
                    {
                        case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW:
                            mod_str = EDIT_STR_CW;
                            item.SubItems[3].Text = m_Program_Selected.Config.sys_freq.ToString();
                            item.SubItems[4].Text = m_Program_Selected.Config.amp.ToString();
                            item.SubItems[6].Text = m_Program_Selected.Config.time.ToString();
                            break;
                        case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.SWEEP:
                            mod_str = EDIT_STR_SWEEP;
                            item.SubItems[3].Text = m_Program_Selected.Config.sweep.f0.ToString();
                            item.SubItems[4].Text = m_Program_Selected.Config.sweep.amp.ToString();
                            item.SubItems[6].Text = m_Program_Selected.Config.time.ToString();
                            break;
                        case (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.PLUSED:
                            mod_str = EDIT_STR_PULS;
                            item.SubItems[3].Text = m_Program_Selected.Config.puls.f.ToString();
                            item.SubItems[4].Text = m_Program_Selected.Config.puls.amp.ToString();
                            item.SubItems[6].Text = m_Program_Selected.Config.time.ToString();
                            break;
                    }
                    item.SubItems[2].Text = mod_str;
                    item.SubItems[5].Text = m_Program_Selected.Config.rf_en == 1 ? "YES" : "NO";
                    // Called after column 6 is refilled, since a changed duration shifts the start
                    // times of every later row.
                    Refresh_List_TimeOrder();
                    break;
                default:
                    item.SubItems[1].Text = EDIT_STR_UNKNOWN;
                    Refresh_List_TimeOrder();
                    break;
            }
        }

        /// <summary>
        /// Builds a new step from whatever the editor currently shows, including the boxes of
        /// inactive panels, so the step carries CW, sweep and pulse settings at once. Each TryParse
        /// that fails leaves its field at 0.
        /// </summary>
        private USB_Stick_Program Get_Program_From_Editor()
        {
            USB_Stick_Program prog = new USB_Stick_Program();
            prog.Config.type = (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END;
            // The combo index itself becomes the type byte, with no selection falling back to END,
            // so the combo's item order has to match the type numbering this class compares
            // against; modulation and sweep direction below work the same way.
            prog.Config.type = (byte)(m_tb_Program_Type.SelectedIndex == -1 ? (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END : m_tb_Program_Type.SelectedIndex);
            prog.Config.modu = (byte)(m_cmb_Modu.SelectedIndex == -1 ? (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW : m_cmb_Modu.SelectedIndex);
            prog.Config.rf_en = (byte)(m_tb_Program_En.Checked ? 1 : 0);
            double.TryParse(m_tb_Program_Freq.Text, out prog.Config.sys_freq);
            double.TryParse(m_tb_Program_Amp.Text, out prog.Config.amp);
            // uint.TryParse refuses text with a decimal point, so "100.5" gives a duration of 0
            // here, while the time box's change handler cuts off the fraction first and stores
            // 100.
            uint.TryParse(m_tb_Program_Time.Text, out prog.Config.time);
            double.TryParse(m_tb_Puls_Amp.Text, out prog.Config.puls.amp);
            double.TryParse(m_tb_Puls_f.Text, out prog.Config.puls.f);
            double.TryParse(m_tb_Puls_T_p.Text, out prog.Config.puls.P);
            double.TryParse(m_tb_Puls_T_C.Text, out prog.Config.puls.Cycle);
            double.TryParse(m_tb_Swp_f0.Text, out prog.Config.sweep.f0);
            double.TryParse(m_tb_Swp_f1.Text, out prog.Config.sweep.f1);
            double.TryParse(m_tb_Swp_df.Text, out prog.Config.sweep.f_stp);
            double.TryParse(m_tb_Swp_amp.Text, out prog.Config.sweep.amp);
            prog.Config.sweep.dir = (byte)(m_cmb_Sweep_Dir.SelectedIndex == -1 ? (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_SWEEP_DIR.UP : m_cmb_Sweep_Dir.SelectedIndex);
            double.TryParse(m_tb_Swp_Stay.Text, out prog.Config.sweep.stay);
            return prog;
        }

        #region
        /// <summary>
        /// Also called directly with null arguments after a removal, so it reads the selection from
        /// the view rather than from the event. The chosen step becomes m_Program_Selected before
        /// Display_Parameters fills the boxes, so the change handlers those boxes fire write back
        /// into that same step.
        /// </summary>
        private void m_List_Click(object sender, EventArgs e)
        {
            if (0 < m_List.SelectedIndices.Count)
            {
                // With MultiSelect off only the first selected index matters; an index beyond
                // m_Prog_List leaves the previous step selected and shows that one again.
                int cur_idx = m_List.SelectedIndices[0];
                if (null != m_Prog_List)
                    if (m_Prog_List.Count > cur_idx)
                        m_Program_Selected = m_Prog_List[cur_idx];
                Display_Parameters(m_Program_Selected);
            }
        }
        /// <summary>
        /// Selects row idx, or the last row when idx is past the end, e.g. after removing the last
        /// of 5 rows idx 4 selects row 3; an empty view selects nothing.
        /// </summary>
        private void Disp_Select(int idx)
        {
            if (0 == m_List.Items.Count)
                return;
            if (m_List.Items.Count > idx)
                m_List.Items[idx].Selected = true;
            else
                m_List.Items[m_List.Items.Count - 1].Selected = true;
        }
        /// <summary>
        /// Appends the step built from the editor to the data and the view together and selects the
        /// new last row; start times are recomputed so the new row starts after all earlier
        /// durations.
        /// </summary>
        private void m_Program_New_Click(object sender, EventArgs e)
        {            
            USB_Stick_Program new_prog = Get_Program_From_Editor();
            m_Prog_List.Add(new_prog);
            m_Program_Selected = new_prog;
            m_List.BeginUpdate();
            m_List.Items.Add(new_prog.To_ListViewItem());
            Refresh_List_TimeOrder();
            m_List.Items[m_List.Items.Count - 1].Selected = true;
            m_List.EndUpdate();
        }
        /// <summary>
        /// Removes the selected step from both collections at the same index, then selects the row
        /// that moved into its place, or the new last row, and loads it into the editor through
        /// m_List_Click. When the list becomes empty m_Program_Selected keeps the removed step,
        /// which the IndexOf checks elsewhere treat as not listed.
        /// </summary>
        private void m_Program_Remove_Click(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            int cur_idx = m_Prog_List.IndexOf(m_Program_Selected);
            if (-1 == cur_idx) return;
            m_Prog_List.RemoveAt(cur_idx);
            m_List.Items.RemoveAt(cur_idx);
            Disp_Select(cur_idx);
            m_List_Click(null, null);
            Refresh_List_TimeOrder();
        }
        /// <summary>
        /// Index 0 cannot move up and -1 means the step is no longer listed; both only return focus
        /// to the list.
        /// </summary>
        private void m_Program_MoveUP_Click(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            int cur_idx = m_Prog_List.IndexOf(m_Program_Selected);
            if (1 > cur_idx)
            {
                m_List.Focus();
                return;
            }
            // The step is moved in m_Prog_List and its row is rebuilt at the new index, keeping
            // both collections aligned; start times are recomputed because the order of durations
            // changed.
            m_Prog_List.RemoveAt(cur_idx);
            m_Prog_List.Insert(cur_idx - 1, m_Program_Selected);
            m_List.BeginUpdate();
            m_List.Items.RemoveAt(cur_idx);
            // A new ListViewItem is built from the step instead of moving the old row, so the row
            // text comes fresh from the step's current values.
            m_List.Items.Insert(cur_idx - 1, m_Program_Selected.To_ListViewItem());
            m_List.Focus();
            Disp_Select(cur_idx - 1);
            Refresh_List_TimeOrder();
            m_List.EndUpdate();
        }
        private void m_Program_MoveDown_Click(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            int cur_idx = m_Prog_List.IndexOf(m_Program_Selected);
            // The last row cannot move down, nor a step that is no longer listed (index -1).
            if (cur_idx < 0 || cur_idx >= m_Prog_List.Count - 1)
            {
                m_List.Focus();
                return;
            }
            // Removing first and then inserting at cur_idx + 1 places the step after its former
            // successor, which has shifted down into cur_idx.
            m_Prog_List.RemoveAt(cur_idx);
            m_Prog_List.Insert(cur_idx + 1, m_Program_Selected);
            m_List.BeginUpdate();
            m_List.Items.RemoveAt(cur_idx);
            m_List.Items.Insert(cur_idx + 1, m_Program_Selected.To_ListViewItem());
            m_List.Focus();
            Disp_Select(cur_idx + 1);
            Refresh_List_TimeOrder();
            m_List.EndUpdate();
        }
        /// <summary>
        /// Moves the selected step to index 0 in both collections; a step already first is removed
        /// and reinserted in the same place.
        /// </summary>
        private void m_Program_ToTop_Click(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            int cur_idx = m_Prog_List.IndexOf(m_Program_Selected);
            if (-1 == cur_idx) return;
            m_Prog_List.RemoveAt(cur_idx);
            m_Prog_List.Insert(0, m_Program_Selected);
            m_List.BeginUpdate();
            m_List.Items.RemoveAt(cur_idx);
            m_List.Items.Insert(0, m_Program_Selected.To_ListViewItem());
            m_List.Focus();
            Disp_Select(0);
            Refresh_List_TimeOrder();
            m_List.EndUpdate();
        }
        /// <summary>
        /// Moves the selected step to the end of both collections; Disp_Select uses the new count
        /// minus one, which is the step's new row.
        /// </summary>
        private void m_Program_ToBottom_Click(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            int cur_idx = m_Prog_List.IndexOf(m_Program_Selected);
            if (-1 == cur_idx) return;
            m_Prog_List.RemoveAt(cur_idx);
            m_Prog_List.Add(m_Program_Selected);
            m_List.BeginUpdate();
            m_List.Items.RemoveAt(cur_idx);
            m_List.Items.Add(m_Program_Selected.To_ListViewItem());
            m_List.Focus();
            Disp_Select(m_Prog_List.Count - 1);
            Refresh_List_TimeOrder();
            m_List.EndUpdate();
        }
        /// <summary>
        /// Shows a step in the editor and enables only the panel for its modulation. Setting each
        /// control fires its change handler, which writes the value back into m_Program_Selected,
        /// so this must only be given the selected step. Non-signal steps return early, so the
        /// modulation, enable and duration controls keep the previous step's values.
        /// </summary>
        private void Display_Parameters( USB_Stick_Program para )
        {
            // The type goes in first; its handler sets the panels from the modulation combo's old
            // value, and the lines below then set them again for this step.
            m_tb_Program_Type.SelectedIndex = para.Config.type;
            if (para.Config.type != (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL)
            {
                m_pan_Sys.Enabled = false;
                m_pan_Sweep.Enabled = false;
                m_pan_Puls.Enabled = false;
                return;
            }
            // Only the panel for the step's modulation receives values; the other panels keep what
            // they showed before, and New copies those values into a new step through
            // Get_Program_From_Editor.
            if (para.Config.modu == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW)
            {
                m_pan_Sys.Enabled = true;
                m_pan_Sweep.Enabled = false;
                m_pan_Puls.Enabled = false;
                m_tb_Program_Freq.Text = para.Config.sys_freq.ToString();
                // Amplitude is shown with two decimals and its change handler parses that text
                // back, so the stored value is rounded to 0.01, e.g. -12.3456 becomes "-12.35" and
                // is stored as -12.35.
                m_tb_Program_Amp.Text = para.Config.amp.ToString("f2");
            }
            else if ( para.Config.modu == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.SWEEP )
            {
                m_pan_Sys.Enabled = false;
                m_pan_Sweep.Enabled = true;
                m_pan_Puls.Enabled = false;
                m_tb_Swp_Stay.Text = para.Config.sweep.stay.ToString();
                m_tb_Swp_f0.Text = para.Config.sweep.f0.ToString();
                m_tb_Swp_f1.Text = para.Config.sweep.f1.ToString();
                m_tb_Swp_df.Text = para.Config.sweep.f_stp.ToString();
                m_tb_Swp_amp.Text = para.Config.sweep.amp.ToString();
                m_cmb_Sweep_Dir.SelectedIndex = para.Config.sweep.dir;
            }
            else if (para.Config.modu == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.PLUSED)
            {
                m_pan_Sys.Enabled = false;
                m_pan_Sweep.Enabled = false;
                m_pan_Puls.Enabled = true;
                m_tb_Puls_f.Text = para.Config.puls.f.ToString();
                m_tb_Puls_Amp.Text = para.Config.puls.amp.ToString();
                m_tb_Puls_T_p.Text = para.Config.puls.P.ToString();
                m_tb_Puls_T_C.Text = para.Config.puls.Cycle.ToString();
            }
            // The modulation combo is set last, after its fields are filled; its handler stores
            // the same byte back and redraws the row.
            m_cmb_Modu.SelectedIndex = para.Config.modu;
            m_tb_Program_En.Checked = para.Config.rf_en == 1;
            // The duration handler cuts any fraction and stores a whole number of ms.
            m_tb_Program_Time.Text = para.Config.time.ToString();
        }
        /// <summary>
        /// Stores the new type in the selected step and enables the modulation and duration
        /// controls only for signal steps; for signal steps it then enables the one parameter panel
        /// that matches the current modulation.
        /// </summary>
        private void m_tb_Program_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null != m_Program_Selected)
                m_Program_Selected.Config.type = (byte)m_tb_Program_Type.SelectedIndex;
            if (m_tb_Program_Type.SelectedIndex != (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL)
            {
                m_cmb_Modu.Enabled = false;
                m_tb_Program_Time.Enabled = false;
                m_pan_Sys.Enabled = false;
                m_pan_Puls.Enabled = false;
                m_pan_Sweep.Enabled = false;
            }
            else
            {
                m_cmb_Modu.Enabled = true;
                m_tb_Program_Time.Enabled = true;
                if (m_cmb_Modu.SelectedIndex == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW)
                {
                    m_pan_Sys.Enabled = true;
                    m_pan_Puls.Enabled = false;
                    m_pan_Sweep.Enabled = false;
                }
                else if (m_cmb_Modu.SelectedIndex == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.SWEEP)
                {
                    m_pan_Sys.Enabled = false;
                    m_pan_Puls.Enabled = false;
                    m_pan_Sweep.Enabled = true;
                }
                else if (m_cmb_Modu.SelectedIndex == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.PLUSED)
                {
                    m_pan_Sys.Enabled = false;
                    m_pan_Puls.Enabled = true;
                    m_pan_Sweep.Enabled = false;
                }
            }
            // Redraws the row so the type column and the blanked columns match the new type.
            Refresh_List();
        }
        /// <summary>
        /// Stores the new modulation and swaps the enabled panel. The CW branch also requires the
        /// combo to be enabled, i.e. a signal type, so selecting CW while the type is end or loop
        /// leaves the CW panel disabled.
        /// </summary>
        private void m_cmb_Modu_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null != m_Program_Selected)
                m_Program_Selected.Config.modu = (byte)m_cmb_Modu.SelectedIndex;
            if (   (m_cmb_Modu.SelectedIndex == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW) 
                && (m_cmb_Modu.Enabled))
            {
                m_pan_Puls.Enabled = false;
                m_pan_Sweep.Enabled = false;
                m_pan_Sys.Enabled = true;
            }
            else if (m_cmb_Modu.SelectedIndex == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.SWEEP)
            {
                m_pan_Puls.Enabled = false;
                m_pan_Sweep.Enabled = true;
                m_pan_Sys.Enabled = false;
            }
            else if (m_cmb_Modu.SelectedIndex == (byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.PLUSED)
            {
                m_pan_Puls.Enabled = true;
                m_pan_Sweep.Enabled = false;
                m_pan_Sys.Enabled = false;
            }
            Refresh_List();
        }

        /// <summary>
        /// Parses into the selected step's CW frequency and redraws its row; a failed parse, such
        /// as an empty box, stores 0 because TryParse outputs 0 on failure. The other text handlers
        /// below follow this pattern unless noted.
        /// </summary>
        private void m_tb_Program_Freq_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double.TryParse(m_tb_Program_Freq.Text, out m_Program_Selected.Config.sys_freq);
            Refresh_List();
        }

        private void m_tb_Program_Amp_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double.TryParse(m_tb_Program_Amp.Text, out m_Program_Selected.Config.amp);
            Refresh_List();
        }

        private void m_tb_Program_En_CheckStateChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            // The enable byte is 1 for checked and 0 otherwise; Refresh_List shows 1 as YES and
            // any other byte as NO.
            m_Program_Selected.Config.rf_en = (byte)(m_tb_Program_En.Checked ? 1 : 0);
            Refresh_List();
        }

        private void m_tb_Program_Time_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            string removeIllegalStr;
            double Para;

            // Number_Limit_Proc lets a decimal point into this box, so the fraction is cut off
            // before parsing: "150.7" becomes "150" and is stored as 150 ms. The cast to uint also
            // drops any fraction left after parsing, so either way only the whole part is kept.
            removeIllegalStr = Regex.Replace(m_tb_Program_Time.Text, @"\.\d+", "");//remove all the number after the decimal point
            double.TryParse(removeIllegalStr, out Para);
            m_Program_Selected.Config.time = (uint)Para;
            Refresh_List();
        }

        /// <summary>
        /// The pulse frequency is also copied into sys_freq, so the step's CW frequency follows the
        /// pulse frequency.
        /// </summary>
        private void m_tb_Puls_f_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double.TryParse(m_tb_Puls_f.Text, out m_Program_Selected.Config.puls.f);
            m_Program_Selected.Config.sys_freq = m_Program_Selected.Config.puls.f;
            Refresh_List();
        }

        private void m_tb_Puls_Amp_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            // Redraws because column 4 shows the pulse amplitude for pulse steps.
            double.TryParse(m_tb_Puls_Amp.Text, out m_Program_Selected.Config.puls.amp);
            Refresh_List();
        }

        /// <summary>
        /// The pulse width changes only when the text parses, so an empty box keeps the last value;
        /// the pulse cycle handler below stores 0 instead. Neither redraws the row, since the list
        /// has no column for width or cycle.
        /// </summary>
        private void m_tb_Puls_T_p_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double Para;
            if (double.TryParse(m_tb_Puls_T_p.Text, out Para))
                m_Program_Selected.Config.puls.P = Para;
        }

        private void m_tb_Puls_T_C_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double Para;
            double.TryParse(m_tb_Puls_T_C.Text, out Para);
            m_Program_Selected.Config.puls.Cycle = Para;
        }

        private void m_tb_Swp_f0_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            // Redraws because column 3 shows f0 for sweep steps.
            double.TryParse(m_tb_Swp_f0.Text, out m_Program_Selected.Config.sweep.f0);
            Refresh_List();
        }

        /// <summary>
        /// High frequency, step and dwell time have no list column, so their handlers store the
        /// value without redrawing a row.
        /// </summary>
        private void m_tb_Swp_f1_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double.TryParse(m_tb_Swp_f1.Text, out m_Program_Selected.Config.sweep.f1);
        }

        private void m_tb_Swp_df_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double.TryParse(m_tb_Swp_df.Text, out m_Program_Selected.Config.sweep.f_stp);
        }

        private void m_tb_Swp_amp_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            // Redraws because column 4 shows the sweep amplitude for sweep steps.
            double.TryParse(m_tb_Swp_amp.Text, out m_Program_Selected.Config.sweep.amp);
            Refresh_List();
        }

        private void m_tb_Swp_Stay_TextChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            double.TryParse(m_tb_Swp_Stay.Text, out m_Program_Selected.Config.sweep.stay);
        }

        /// <summary>
        /// Stores the combo index as the direction byte; in the default unchecked context an index
        /// of -1 cast to byte gives 255.
        /// </summary>
        private void m_cmb_Sweep_Dir_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == m_Program_Selected) return;
            m_Program_Selected.Config.sweep.dir = (byte)m_cmb_Sweep_Dir.SelectedIndex;
        }
        #endregion



        /// <summary>
        /// Turns the device's byte block into steps, 80 bytes per step, read with BitConverter in
        /// the machine's byte order. Frequencies are whole 0.1 Hz units divided by 10^7 to give
        /// MHz, e.g. 60,000,000,000 gives 6000 MHz; amplitudes are 0.01 dB units, e.g. -6000 gives
        /// -60.00 dBm. Bytes 35, 58 to 63 and 73 to 79 of each record are not read.
        /// </summary>
        private bool Get_Programs_From_Bytes( byte[] bts )
        {
            if ( null == bts )
                return false;
            // A length that is not a multiple of 80 is refused before the list is replaced, so the
            // current steps stay untouched.
            if (bts.Length % 80 != 0)
                return false;
            m_Prog_List = new List<USB_Stick_Program>();
            for (int i = 0; i < bts.Length; i += 80)
            {
                USB_Stick_Program prog = new USB_Stick_Program();
                prog.Config.sys_freq = BitConverter.ToUInt64(bts, i) / 10000000.0;//convert 0.1Hz units to MHz
                prog.Config.sweep.f0 = BitConverter.ToUInt64(bts, i + 8) / 10000000.0;
                prog.Config.sweep.f1 = BitConverter.ToUInt64(bts, i + 16) / 10000000.0;
                prog.Config.sweep.f_stp = BitConverter.ToUInt64(bts, i + 24) / 10000000.0;
                prog.Config.sweep.amp = BitConverter.ToInt16(bts, i + 32) / 100.0;
                prog.Config.sweep.dir = bts[i + 34];
                // Dwell, pulse width, pulse cycle and duration are stored as whole numbers in the
                // block, so values read from the device are always whole even though the editor
                // accepts fractions.
                prog.Config.sweep.stay = BitConverter.ToUInt32(bts, i + 36);
                prog.Config.puls.f = BitConverter.ToUInt64(bts, i + 40) / 10000000.0;
                prog.Config.puls.P = BitConverter.ToUInt32(bts, i + 48);
                prog.Config.puls.Cycle = BitConverter.ToUInt32(bts, i + 52);
                prog.Config.puls.amp = BitConverter.ToInt16(bts, i + 56) / 100.0;
                prog.Config.time = BitConverter.ToUInt32(bts, i + 64);
                prog.Config.amp = BitConverter.ToInt16(bts, i + 68) / 100.0;
                prog.Config.modu = bts[i + 70];
                prog.Config.rf_en = bts[i + 71];
                prog.Config.type = bts[i + 72];
                m_Prog_List.Add(prog);
            }
            return true;
        }
        /// <summary>
        /// Builds one step per row through the USB_Stick_Program constructor; null or no rows
        /// returns false and keeps the current list.
        /// </summary>
        private bool Get_Programs_From_String( string [][] rows )
        {
            if (null == rows)
                return false;
            if (0 == rows.Length)
                return false;
            m_Prog_List = new List<USB_Stick_Program>();
            foreach (var row in rows)
            {
                m_Prog_List.Add(new USB_Stick_Program(row));
            }
            return true;
        }
        /// <summary>
        /// Packs each step's To_Bytes into one block, copying exactly 80 bytes per step at offset
        /// 80 times its index, e.g. 3 steps give 240 bytes with the third starting at byte 160. No
        /// steps give null, which is why the write handler refuses an empty list first.
        /// </summary>
        private byte[] Programs_to_Bytes()
        {
            if (null == m_Prog_List)
                return null;
            if (0 == m_Prog_List.Count)
                return null;
            byte[] bts = new byte[m_Prog_List.Count * 80];
            int pos = 0;
            foreach (var prog in m_Prog_List)
            {
                Array.Copy(prog.To_Bytes(), 0, bts, pos, 80);
                pos += 80;
            }
            return bts;
        }
        /// <summary>
        /// Joins each step's To_String with CRLF between rows and none after the last; no steps
        /// give an empty string.
        /// </summary>
        private string Programs_to_String()
        {
            if (null == m_Prog_List)
                return "";
            if (0 == m_Prog_List.Count)
                return "";
            string ms = m_Prog_List[0].To_String();
            for (int i = 1; i < m_Prog_List.Count; ++i)
            {
                ms += "\r\n";
                ms += m_Prog_List[i].To_String();
            }
            return ms;
        }
        /// <summary>
        /// Get_Program_List is called before IsConnected is tested, and the list is replaced only
        /// when a non-null reply parses into whole records.
        /// </summary>
        private void m_bt_Program_Read_Click(object sender, EventArgs e)
        {
            byte[] progs = null;
            if (null != m_Dev_VISA)
            {
                progs = m_Dev_VISA.Get_Program_List();
                if(!m_Dev_VISA.IsConnected)
                {
                    MessageBox.Show("No TinyRFSG Find, so can not read program list from device!\n没有找到TinyRFSG，所以无法读取程序列表！", "Warning 警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                MessageBox.Show("No TinyRFSG Find, so can not read program list from device!\n没有找到TinyRFSG，所以无法读取程序列表！", "Warning 警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if ( null == progs ) return;
            if (Get_Programs_From_Bytes(progs))
                Reset_List();
        }

        /// <summary>
        /// Checks the list before touching the device and stops at the first problem with a warning
        /// naming a 1-based row. Order: end and loop markers, then each signal step's duration and
        /// the fields of its modulation, then the connection, then the user's confirmation, then
        /// clear and write.
        /// </summary>
        private void m_bt_Program_Write_Click(object sender, EventArgs e)
        {
            if ( null == m_Prog_List || 0 == m_Prog_List.Count )
            {
                MessageBox.Show("Program list is empty, no writing!!\r\n程序列表为空, 无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int END_Num, LOOP_Num;
            END_Num = 0;
            LOOP_Num = 0;
            foreach (var prog in m_Prog_List)
            {
                if (prog.Config.type.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END))
                {
                    END_Num += 1;
                }
                if (prog.Config.type.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.LOOP))
                {
                    LOOP_Num += 1;
                }
            }

            // Two markers in any mix, e.g. one end and one loop, are refused.
            if ((END_Num + LOOP_Num) >= 2)
            {
                MessageBox.Show("End Logo and Loop Logo total number is more than 1, so no writing!!\r\n结束标识符和循环标识符总数超过1, 无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if ((END_Num + LOOP_Num) == 1)//judge if the end logo or loop logo is at the last line of the list
            {
                // With one marker present, a signal step in the last row means the marker sits
                // earlier, so the list is refused.
                if (m_Prog_List[m_Prog_List.Count - 1].Config.type.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL))
                {
                    MessageBox.Show("End Logo or Loop Logo must be at last item of program list, so no writing!!\r\n结束标识符或循环标识符必须在最后一行数据, 无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if( m_Prog_List.Count == 1)//judge if there is only End/loop logo line
                {
                    MessageBox.Show("Program list can not only have End Logo or Loop Logo, so no writing!!\r\n程序不能只有结束标识符或循环标识符, 无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            int Row_Num = 0;
            foreach (var prog in m_Prog_List)
            {
                // Row_Num is 1-based, so it matches the row number shown to the user rather than
                // the list index.
                Row_Num += 1;
                // Only signal steps are checked; end and loop rows are sent with whatever values
                // they hold.
                if ( prog.Config.type.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL) )//judge if the time setting is in right range, from 1ms to 60s
                {
                    // Both bounds pass: 1 ms and 60000 ms are accepted, 0 is refused.
                    if(prog.Config.time > MaxTimesequenceRange || prog.Config.time < MinTimesequenceRange)
                    {
                        JudgeTheTimeSettingRange(Row_Num, MaxTimesequenceRange, MinTimesequenceRange);
                        return;
                    }
                    if(GetDecimalPointNum(prog.Config.time) > TimeAccuracy-3 )//judge if the time setting's accuracy is less than 1ms
                    {
                        JudgeTheTimesequenceAccuracy(Row_Num);
                        return;
                    }

                    // The three modulation checks are separate ifs, but a step has one modulation
                    // byte so at most one of them runs; an unmatched byte skips all parameter
                    // checks.
                    if (prog.Config.modu.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.CW))//judge if the output paraters is in right range in CW mode
                    {
                        if (prog.Config.sys_freq > MaxFrequencyRange || prog.Config.sys_freq < MinFrequencyRange)
                        {
                            JudgeTheFreqRange(Row_Num);
                            return;
                        }
                        // Frequencies allow 6 digits of MHz, i.e. 1 Hz steps: 2400.000001 passes
                        // and 2400.0000005 is refused.
                        if (GetDecimalPointNum(prog.Config.sys_freq) > FrequencyAccuracy)
                        {
                            JudgeTheFreqAccuracy(Row_Num);
                            return;
                        }
                        if (prog.Config.amp > MaxAmpRange || prog.Config.amp < MinAmpRange)
                        {
                            JudgeTheAmpRange(Row_Num);
                            return;
                        }
                        // Amplitudes allow two digits: -10.25 passes and -10.255 is refused.
                        if (GetDecimalPointNum(prog.Config.amp) > AmpAccuracy)
                        {
                            JudgeTheAmpAccuracy(Row_Num);
                            return;
                        }
                    }
                    if (prog.Config.modu.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.SWEEP))//judge if the output paraters is in right range in SWEEP mode
                    {
                        if (prog.Config.sweep.f0 > MaxFrequencyRange || prog.Config.sweep.f0 < MinFrequencyRange)
                        {
                            JudgeTheFreqRange(Row_Num);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.sweep.f0) > FrequencyAccuracy)
                        {
                            JudgeTheFreqAccuracy(Row_Num);
                            return;
                        }
                        if (prog.Config.sweep.f1 > MaxFrequencyRange || prog.Config.sweep.f1 < MinFrequencyRange)
                        {
                            JudgeTheFreqRange(Row_Num);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.sweep.f1) > FrequencyAccuracy)
                        {
                            JudgeTheFreqAccuracy(Row_Num);
                            return;
                        }
                        // The step frequency only has to be above 0 and up to the maximum
                        // frequency; it is not tied to f1-f0.
                        if (prog.Config.sweep.f_stp > MaxFrequencyRange || prog.Config.sweep.f_stp <= 0)
                        {
                            MessageBox.Show("At row " + Row_Num.ToString() + " the frequency need to more than 0MHz and less than " + MaxFrequencyRange.ToString() + "MHz pls change the frequency data, no writing!!\r\n在第" + Row_Num.ToString() + "行, 频率参数需要大于0MHz并且小于" + MaxFrequencyRange.ToString() + "MHz,请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.sweep.f_stp) > FrequencyAccuracy)
                        {
                            JudgeTheFreqAccuracy(Row_Num);
                            return;
                        }
                        // The low frequency must be strictly below the high one, so f0 equal to f1
                        // is refused; this runs only after both frequencies passed their range and
                        // digit checks.
                        if (prog.Config.sweep.f0 >= prog.Config.sweep.f1)
                        {
                            MessageBox.Show("At row " + Row_Num.ToString() + " the low frequency need less than high frequency, pls change the frequency data, no writing!!\r\n在第" + Row_Num.ToString() + "行, 低端频率参数必须要小于高端频率参数, 请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (prog.Config.sweep.amp > MaxAmpRange || prog.Config.sweep.amp < MinAmpRange)
                        {
                            JudgeTheAmpRange(Row_Num);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.sweep.amp) > AmpAccuracy)
                        {
                            JudgeTheAmpAccuracy(Row_Num);
                            return;
                        }
                        // The dwell time has its own bounds, 0.5 to 60000 ms, passed to the shared
                        // range message, and up to three decimals, e.g. 0.125 passes and 0.1255 is
                        // refused.
                        if (prog.Config.sweep.stay < MinDwellRange || prog.Config.sweep.stay > MaxDwellRange)
                        {
                            JudgeTheTimeSettingRange(Row_Num, MaxDwellRange, MinDwellRange);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.sweep.stay) > TimeAccuracy)
                        {
                            JudgeTheTimeSettingAccuracy(Row_Num);
                            return;
                        }
                    }
                    if (prog.Config.modu.Equals((byte)ZENMETIX_TinyRFSG_ControlDll.USB_STICK_MODULATION_MODE.PLUSED))//judge if the output paraters is in right range in PLUSE mode
                    {
                        if (prog.Config.puls.f > MaxFrequencyRange || prog.Config.puls.f < MinFrequencyRange)
                        {
                            JudgeTheFreqRange(Row_Num);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.puls.f) > FrequencyAccuracy)
                        {
                            JudgeTheFreqAccuracy(Row_Num);
                            return;
                        }
                        if (prog.Config.puls.amp > MaxAmpRange || prog.Config.puls.amp < MinAmpRange)
                        {
                            JudgeTheAmpRange(Row_Num);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.puls.amp) > AmpAccuracy)
                        {
                            JudgeTheAmpAccuracy(Row_Num);
                            return;
                        }
                        // Width and cycle are each checked for range and decimals before they are
                        // compared, so the comparison message only appears for values that are
                        // otherwise valid.
                        if (prog.Config.puls.P < MinPulseWidthRange || prog.Config.puls.P > MaxPulseWidthRange)
                        {
                            JudgeTheTimeSettingRange(Row_Num, MaxPulseWidthRange, MinPulseWidthRange);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.puls.P) > TimeAccuracy)
                        {
                            JudgeTheTimeSettingAccuracy(Row_Num);
                            return;
                        }
                        if (prog.Config.puls.Cycle < MinPulseCycleRange || prog.Config.puls.Cycle > MaxPulseCycleRange)
                        {
                            JudgeTheTimeSettingRange(Row_Num, MaxPulseCycleRange, MinPulseCycleRange);
                            return;
                        }
                        if (GetDecimalPointNum(prog.Config.puls.Cycle) > TimeAccuracy)
                        {
                            JudgeTheTimeSettingAccuracy(Row_Num);
                            return;
                        }
                        // A width equal to the cycle is refused; width 1 with cycle 2 passes.
                        if (prog.Config.puls.P >= prog.Config.puls.Cycle)
                        {
                            MessageBox.Show("At row " + Row_Num.ToString() + " the pulse width need less than pulse cyclepls change the puls data, no writing!!\r\n在第" + Row_Num.ToString() + "行, 脉冲宽度必须小于脉冲周期, 请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // The connection is tested only after the list is valid, so mistakes in the list are
            // reported even with no device.
            if (null != m_Dev_VISA)
            {
                if (!m_Dev_VISA.IsConnected)
                {
                    MessageBox.Show("No TinyRFSG Find, so can not write program list to device!\n没有找到TinyRFSG，所以无法写入程序列表！", "Warning 警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                MessageBox.Show("No TinyRFSG Find, so can not write program list to device!\n没有找到TinyRFSG，所以无法写入程序列表！", "Warning 警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // OK clears the device's list and the new list is sent only after the clear succeeds;
            // Cancel or any other answer stops without touching the device. A failed clear or
            // write shows its message and does not raise Program_Done.
            if (null != m_Dev_VISA && m_Dev_VISA.IsConnected)
            {
                if (DialogResult.OK !=
                    MessageBox.Show("Clear the existing program list on the device?\r\n清除设备中的已有的程序列表？\r\nOK:清除  Cancel:取消"
                                    , "Write to Device(向设备写入)", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    return;
                }
                if (!m_Dev_VISA.Clear_Program_List())
                {
                    MessageBox.Show("Fail to clear device existing program!!\n清除已有程序失败!!", "Clear Device(清除设备)");
                }
                else if (!m_Dev_VISA.Set_Program_List(Programs_to_Bytes()))
                    MessageBox.Show("Write progrma failed!\r\n写入程序失败!", "Write Device(向设备写入)");
                else
                {
                    // Program_Done is raised before the success message is shown.
                    if (null != Program_Done)
                        Program_Done(true);
                    MessageBox.Show("Write program successfully!!\r\n写入程序成功!!", "Write Device(向设备写入)");
                }
            }
        }
        /// <summary>
        /// Clears the device's list and then, only on success, the local list and view. Nothing
        /// happens when no device was given; m_Prog_List is non-null here because Init sets it
        /// together with the device. IsConnected is not tested before the clear.
        /// </summary>
        private void m_bt_Program_Clear_Click(object sender, EventArgs e)
        {
            if (null != m_Dev_VISA)
            {
                if (!m_Dev_VISA.Clear_Program_List())
                {
                    MessageBox.Show("Fail to clear device existing program!!\n清空已有程序失败!!", "Clear Device(清空设备程序)");
                }
                else
                {
                    MessageBox.Show("Clear program successfully!!\r\n清空程序成功!!", "Clear Device(清空设备程序)");
                    m_Prog_List.Clear();
                    Reset_List();
                }
            }
        }

        /// <summary>
        /// This counts the digits after '.' in the double's culture-independent string form, so it
        /// depends on round-trip formatting. For example, 2400.5 gives 1, and 2400 gives 0.
        /// </summary>
        private int GetDecimalPointNum( double x )//Get the numbers of the decimals points
        {
            Match match = Regex.Match(x.ToString(CultureInfo.InvariantCulture), @"\.(\d+)");
            int length = match.Success ? match.Groups[1].Length : 0;
            return length;
        }

        /// <summary>
        /// Frequency range warning; the row is the 1-based Row_Num from the write check.
        /// </summary>
        private void JudgeTheFreqRange( int IndexOfList )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the frequency need to more than " + MinFrequencyRange.ToString() + "MHz and less than " + MaxFrequencyRange.ToString() + "MHz pls change the frequency data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 频率参数需要大于" + MinFrequencyRange.ToString() + "MHz并且小于" + MaxFrequencyRange.ToString() + "MHz,请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void JudgeTheFreqAccuracy( int IndexOfList )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the frequency Max accuracy is 1Hz, but your input is less than 1Hz, pls change the frequency data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 频率参数最大精度为1Hz, 而实际输入小于1Hz, 请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void JudgeTheAmpRange( int IndexOfList )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the Amplitude need to more than " + MinAmpRange.ToString() + "dBm and less than " + MaxAmpRange.ToString() + "dBm pls change the Amp data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 功率参数需要大于" + MinAmpRange.ToString() + "dBm并且小于" + MaxAmpRange.ToString() + "dBm,请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void JudgeTheAmpAccuracy( int IndexOfList )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the Amplitude Max accuracy is 0.01dBm, but your input is less than 0.01dBm, pls change the Amplitude data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 功率参数最大精度为0.01dBm, 而实际输入小于0.01dBm, 请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Takes its bounds as arguments so one text serves the step duration, dwell time, pulse
        /// width and pulse cycle.
        /// </summary>
        private void JudgeTheTimeSettingRange( int IndexOfList, double MaxTimeRange,double MinTimeRange )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the Time Setting need to more than " + MinTimeRange.ToString() + "ms and less than " + MaxTimeRange.ToString() + "ms, pls change the time data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 时间参数需要大于" + MinTimeRange.ToString() + "ms并且小于" + MaxTimeRange.ToString() + "ms, 请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void JudgeTheTimeSettingAccuracy( int IndexOfList )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the Time Setting max accuracy is us, but your input is less than 1 us, pls change the time data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 时间参数设定最大精度不能高于1us，请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void JudgeTheTimesequenceAccuracy( int IndexOfList )
        {
            MessageBox.Show("At row " + IndexOfList.ToString() + " the TimeSequence Setting max accuracy is ms, but your input is less than 1 ms, pls change the time data, no writing!!\r\n在第" + IndexOfList.ToString() + "行, 时序时间参数设定最大精度不能高于1ms，请重新修改参数, 现在无法写入!!", "Write Device(向设备写入)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Lets the user pick a text file, reads it with ',' and 16 passed to Load_inf, and
        /// rebuilds the view. An empty name ends the load with the list untouched; a file that
        /// gives no rows also keeps the old steps, which Reset_List then redraws.
        /// m_Program_Selected still refers to a step of the old list afterwards.
        /// </summary>
        private void m_bt_Program_Load_Click(object sender, EventArgs e)
        {
            string filename = GarvoNor.LogText.Set_Load_File("txt", "保存配置文件", "所有文件(*.txt)|*.txt", "配置文件");
            if ("" == filename)
                return;
            string[][] re_strings = GarvoNor.LogText.Load_inf( filename, ',', 16 );
            Get_Programs_From_String( re_strings );
            Reset_List();
        }

        /// <summary>
        /// Writes the CRLF-joined rows from Programs_to_String to the chosen file; an empty list
        /// writes an empty string, and an empty name writes nothing.
        /// </summary>
        private void m_bt_Program_Save_Click(object sender, EventArgs e)
        {
            string filename = GarvoNor.LogText.Set_Save_File("txt", "保存配置文件", "所有文件(*.txt)|*.txt", "配置文件");
            if ("" == filename)
                return;
            GarvoNor.LogText.Save_inf(filename, Programs_to_String());
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void label16_Click( object sender, EventArgs e )
        {

        }

        private void Number_Limit_Proc(object sender, KeyPressEventArgs e)
        {
            int e_KeyChar = e.KeyChar;
            // Only the digits 0-9, backspace and one decimal separator of the culture that the
            // boxes are read in are accepted, so these boxes cannot take a minus sign. Pasted text
            // bypasses this filter.
            char dec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            if (((e_KeyChar >= 48 && e_KeyChar <= 57) || e_KeyChar == 8) || e_KeyChar == dec)
            {
                // A separator typed when the box already holds one is swallowed, e.g. a second '.'
                // in "12.5".
                if ((e.KeyChar == dec) && (((TextBox)sender).Text.IndexOf(dec) >= 0))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Runs on Load only: the combos' change handlers write into the selected step, so a reset
        /// on every enable or disable (Mono disables the form for each message box) would rewrite
        /// its type and modulation.
        /// </summary>
        private void USB_Stick_Programer_Load(object sender, EventArgs e)
        {
            //Push the combo boxes value to the first index
            m_tb_Program_Type.SelectedIndex = 0;
            // Setting these indexes fires the change handlers; with no step selected yet they only
            // update which controls and panels are enabled.
            m_cmb_Modu.SelectedIndex = 0;
            m_cmb_Sweep_Dir.SelectedIndex = 0;
        }

        private void Number_Limit_Proc_Negative(object sender, KeyPressEventArgs e)//control the text box input: only able to write number, decimal point and minus
        {
            int e_KeyChar = e.KeyChar;
            // An early return leaves e.Handled false, which lets the key through.
            if (char.IsControl(e.KeyChar)) //Controll character such as backspace is allowed
            {
                return;
            }

            var item = sender as TextBox;//Minus is only allowed at the first of the string
            // Typing '-' before "60" with the caret at the start gives "-60"; a second '-' or one
            // typed after the first character is handled by the digit check below and swallowed.
            if (e.KeyChar == '-' && item.SelectionStart == 0 && !item.Text.Contains("-"))
            {
                return;
            }
            // The separator is the current culture's first separator character, matching how
            // double.TryParse reads these boxes.
            char dec = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            if (((e_KeyChar >= 48 && e_KeyChar <= 57) || e_KeyChar == 8) || e_KeyChar == dec)
            {
                if ((e.KeyChar == dec) && (((TextBox)sender).Text.IndexOf(dec) >= 0))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
                e.Handled = true;
        }
    }
}
