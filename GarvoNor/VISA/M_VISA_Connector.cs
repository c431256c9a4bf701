/*
 * A WinForms user control that lists the VISA instruments found by VISA_TM.GetDevList, lets the
 * user pick one and connects or disconnects an attached VISA_Instrument. _VISA_Address keeps the
 * raw addresses in the same order as the combo's display items, so the combo's selected index
 * picks the address to use. Init stores the instrument and fills both lists; the same refresh runs
 * each time the combo drops down. Conect_Click toggles the link and raises m_Connected_Proc, whose
 * subscriber can veto a new connection. Init must be called before IsConnected is read or a
 * connection is made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarvoNor.VISA
{
    /// <summary>
    /// Receives true after a successful connect and false just before a disconnect; the returned
    /// value is used only on connect, where false undoes the displayed connection.
    /// </summary>
    public delegate Boolean Ins_Connector_Connected(Boolean sta);

    public partial class M_VISA_Connector : UserControl
    {
        VISA_Instrument m_VISA_Instrument;
        public String Dev_Name
        {
            get { return m_lb_Name.Text; }
            set
            {
                m_lb_Name.Text = value;
                // Refits the combo between label and button: with the label at 0 and 77 wide and
                // the button at 391, Left becomes 80 and Width 391 - 77 - 6 = 308, leaving a
                // 3-pixel gap on each side.
                m_cb_DevList.Left = m_lb_Name.Width + 3;
                m_cb_DevList.Width = m_bt_Conect.Left - m_lb_Name.Right - 6;
            }
        }

        /// <summary>
        /// Raw VISA addresses, index-aligned with m_cb_DevList.Items, which hold shortened display
        /// text.
        /// </summary>
        private List<String> _VISA_Address;

        public M_VISA_Connector()
        {
            InitializeComponent();
            _VISA_Address = new List<String>();
        }

        #region 对外API
        public Boolean Connect_EN
        {
            get { return m_bt_Conect.Enabled; }
            set { m_bt_Conect.Enabled = value; }
        }
        public Boolean IsConnected
        {
            get { return m_VISA_Instrument.IsConnected; }
        }
        public String VISA_Address
        {
            get
            {
                if (_VISA_Address.Count == 0)
                    return "";
                // With nothing selected (index -1), the first listed address is given, as
                // Connect() uses it.
                else if (_VISA_Address.Count < Inst_List_Index || Inst_List_Index < 0)
                    return _VISA_Address[0];
                else if (_VISA_Address.Count > Inst_List_Index)
                    return _VISA_Address[Inst_List_Index];
                else
                    return "";
            }
            set
            {
                // Appends rather than replaces; the next drop-down refresh clears anything added
                // here.
                _VISA_Address.Add(value);
            }
        }
        public Int32 Inst_number { get { return _VISA_Address.Count; } }
        public Int32 Inst_List_Index
        {
            get { return m_cb_DevList.SelectedIndex; }
            set
            {
                // Values at or beyond the address count are ignored, leaving the selection as it
                // was.
                if (_VISA_Address.Count > value)
                    m_cb_DevList.SelectedIndex = value;
            }
        }
        /// <summary>
        /// 初始化并关联一个VISA_Instrument类型到本控件
        /// </summary>
        /// <param name="inst"></param>
        public void Init(VISA_Instrument inst)
        {
            m_VISA_Instrument = inst;
            m_cb_DevList_DropDown(null, null);
            // Picks the first found instrument so a later Connect() has a target.
            if (_VISA_Address.Count != 0) m_cb_DevList.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化并关联一个VISA_Instrument类型到本控件,并指定该Visa设备的Product ID
        /// </summary>
        /// <param name="inst"></param>
        /// <param name="pid"></param>
        public void Init(VISA_Instrument inst, Int32 pid)
        {
            Init(inst, pid.ToString());
        }
        /// <summary>
        /// 初始化并关联一个VISA_Instrument类型到本控件,并指定该Visa设备的字符匹配字符串
        /// </summary>
        /// <param name="inst"></param>
        /// <param name="pid"></param>
        public void Init(VISA_Instrument inst, String pid)
        {
            m_VISA_Instrument = inst;
            m_cb_DevList_DropDown(null, null);
            // The first address containing the string is selected and connected at once, e.g. pid
            // 1234 matches any address holding "1234"; with no match nothing is selected or
            // connected.
            for (int i = 0; i < _VISA_Address.Count; i++)
            {
                if (_VISA_Address[i].Contains(pid))
                {
                    m_cb_DevList.SelectedIndex = i;
                    Connect();
                    return;
                }
            }
        }
        /// <summary>
        /// 触发连接/断开按键作用，同时连线状态的改变
        /// </summary>
        public void Connect()
        {
            Conect_Click(null, null);
        }
        /// <summary>
        /// 按照指定的VISA_Addr建立连接，并刷新界面显示状态
        /// </summary>
        /// <param name="addr"></param>
        public void Connect(String addr)
        {
            // Uses the given address directly, bypassing the list and m_Connected_Proc; on failure
            // the display is left unchanged.
            if (m_VISA_Instrument.Connect(addr))
            {
                m_Lamp_Online.BackColor = Color.Lime;
                m_bt_Conect.Text = "Disconnect";
            }
        }
        /// <summary>
        /// 保存LOG
        /// </summary>
        public void Save_Config()
        {
            // Hands the combo to LogText under section "Config", keyed by this control's Name.
            LogText.Save_Log_entry("Config", Name, m_cb_DevList);
        }
        /// <summary>
        /// 读取LOG
        /// </summary>
        public void Load_Config()
        {
            LogText.Load_Log_entry("Config", Name, m_cb_DevList);
        }
        #endregion

        #region 事件定义
        public event Ins_Connector_Connected m_Connected_Proc;
        #endregion


        #region 事件处理函数
        private void Conect_Click(object sender, EventArgs e)
        {
            Boolean flag = true;
            if (m_VISA_Instrument == null)
            {
                MessageBox.Show("未将VISA_Device_Connector控件关联到具体设备，请使用Init()方法。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (m_VISA_Instrument.IsConnected == true)
            {
                // Subscribers are told before the link is closed, so they can still talk to the
                // instrument.
                if (m_Connected_Proc != null)
                    m_Connected_Proc(false);
                m_VISA_Instrument.DisConnect();
                m_bt_Conect.Text = "Disconnected";
                m_Lamp_Online.BackColor = Color.Gray;
            }
            else
            {
                if (_VISA_Address.Count == 0) return;
                // With nothing selected, the first address is used and also selected in the combo.
                if (Inst_List_Index < 0) Inst_List_Index = 0;

                if (m_VISA_Instrument.Connect(_VISA_Address[Inst_List_Index]) == true)
                {
                    if (m_Connected_Proc != null)
                        flag = m_Connected_Proc(true);
                    if (flag == true)
                    {
                        m_Lamp_Online.BackColor = Color.Lime;
                        m_bt_Conect.Text = "Connected";
                    }
                    else
                    {
                        m_Lamp_Online.BackColor = Color.Gray;
                        m_bt_Conect.Text = "Connect";
                        // Connect succeeded but the subscriber refused it, so the instrument is
                        // only flagged as disconnected.
                        m_VISA_Instrument.IsConnected = false;
                    }
                }
                else
                {
                    // A failed connect greys the lamp but leaves the button text as it was.
                    m_Lamp_Online.BackColor = Color.Gray;
                }
            }
        }

        private void m_cb_DevList_DropDown(object sender, EventArgs e)
        {
            // Both lists are rebuilt from scratch on every drop-down, dropping any address added
            // through the VISA_Address setter.
            m_cb_DevList.Items.Clear();
            _VISA_Address.Clear();
            string[] dev_list = VISA_TM.GetDevList();
            if (dev_list == null) return;
            foreach (string addr in dev_list)
            {
                _VISA_Address.Add(addr);
                // Doubled colons become single ones so the address splits into fields:
                // "GPIB0::5::INSTR" gives GPIB0, 5, INSTR and shows "GPIB:5", while "ASRL3::INSTR"
                // shows "COM :ASRL3".
                string[] fields = addr.Replace("::", ":").Split(':');
                if (fields[0].Contains("ASRL")) m_cb_DevList.Items.Add("COM :" + fields[0]);
                if (fields[0].Contains("TCPIP")) m_cb_DevList.Items.Add("LAN :" + fields[1]);
                if (fields[0].Contains("GPIB")) m_cb_DevList.Items.Add("GPIB:" + fields[1]);
                if (fields[0].Contains("USB")) m_cb_DevList.Items.Add("USB :" + fields[3]);
                // Any other kind shows its whole address, so the combo stays in step with the list.
                if (m_cb_DevList.Items.Count < _VISA_Address.Count) m_cb_DevList.Items.Add(addr);
            }
        }
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The raw address, not the shortened display text, is copied, and only when a valid
            // entry is selected.
            if (Inst_List_Index < 0 || Inst_List_Index >= _VISA_Address.Count) return;
            if (String.IsNullOrEmpty(_VISA_Address[Inst_List_Index])) return;
            Clipboard.SetText(_VISA_Address[Inst_List_Index]);
        }
        #endregion
    }
}
