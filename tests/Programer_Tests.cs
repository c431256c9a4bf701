using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarvoNor.VISA;
using IxbeLor;
using SignalGenerator;
using Xunit;

public class Programer_Tests : IDisposable
{
    /// <summary>
    /// Captions of the editor's message boxes: WRITE for the write result or a rule error, CONFIRM
    /// for the question asked before a write, WARNING when no device is connected.
    /// </summary>
    const string WRITE = "Write Device(向设备写入)";
    const string CONFIRM = "Write to Device(向设备写入)";
    const string WARNING = "Warning 警告";
    readonly Signal_Generator m_Dev = Ui.Start_Device();
    readonly IxbeLor_VISA m_Inst = new IxbeLor_VISA();
    readonly USB_Stick_Programer m_Prog = new USB_Stick_Programer();
    readonly Form m_Form = new Form();
    readonly List<string> m_Captions = new List<string>();

    public Programer_Tests()
    {
        Assert.True(m_Inst.Connect(VISA_TM.GetDevList()[0]));
        m_Prog.Init(m_Inst);
        m_Form.Controls.Add(m_Prog);
        m_Form.Show();
    }
    public void Dispose()
    {
        m_Form.Dispose();
        m_Inst.Close();
        m_Dev.Stop();
    }

    /// <summary>
    /// The editor's private step list, reached by reflection so the tests can read the steps it
    /// holds and replace the list itself.
    /// </summary>
    List<USB_Stick_Program> Steps
    {
        get { return (List<USB_Stick_Program>)Private("m_Prog_List").GetValue(m_Prog); }
    }
    FieldInfo Private(string name)
    {
        return typeof(USB_Stick_Programer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
    }
    string[] Rows(int column)
    {
        return Ui.Find<ListView>(m_Prog, "m_List").Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
    }
    void Click(string button)
    {
        using (Ui.Answer_Message_Boxes(DialogResult.OK, m_Captions))
            Ui.Find<Button>(m_Prog, button).PerformClick();
    }
    /// <summary>
    /// Setting Selected does not raise the list view's Click event, so the handler is called
    /// directly to make the editor take up the selected row.
    /// </summary>
    void Select(int row)
    {
        Ui.Find<ListView>(m_Prog, "m_List").Items[row].Selected = true;
        typeof(USB_Stick_Programer).GetMethod("m_List_Click", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(m_Prog, new object[] { null, EventArgs.Empty });
    }
    void Edit(string box, string text)
    {
        Ui.Find<Control>(m_Prog, box).Text = text;
    }
    void Choose(string combo, int index)
    {
        Ui.Find<ComboBox>(m_Prog, combo).SelectedIndex = index;
    }
    /// <summary>
    /// Adds a step by New, then sets its type and duration as a user would.
    /// </summary>
    void Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE type, string time)
    {
        // New adds a step and selects it, so the choices and edits that follow change that new
        // step.
        Click("m_Program_New");
        Choose("m_tb_Program_Type", (int)type);
        if (type == ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL) Edit("m_tb_Program_Time", time);
    }
    /// <summary>
    /// A valid list: a CW step at 144.39 MHz and -0.29 dBm, a pulse step, then End.
    /// </summary>
    byte[] Make_Valid_List()
    {
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL, "100");
        Edit("m_tb_Program_Freq", "144.39");
        Edit("m_tb_Program_Amp", "-0.29");
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL, "250");
        Choose("m_cmb_Modu", 2);
        Edit("m_tb_Puls_f", "2400.5");
        Edit("m_tb_Puls_T_p", "2");
        Edit("m_tb_Puls_T_C", "3");
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END, null);
        // The expected device image is the steps' records joined in list order.
        return Steps.SelectMany(s => s.To_Bytes()).ToArray();
    }

    [Fact]
    public void Record_And_Line_Read_Back_To_The_Same_Step()
    {
        USB_Stick_Program step = new USB_Stick_Program();
        step.Config.type = 2;
        step.Config.sys_freq = 144.39;
        step.Config.amp = -0.29;
        step.Config.time = 100;
        step.Config.rf_en = 1;
        step.Config.sweep = new USB_Stick_Program_Sweep_Unit() { f0 = 20.1, f1 = 6299.999999, f_stp = 0.000001, amp = -12.34, dir = 1, stay = 7 };
        step.Config.puls = new USB_Stick_Program_Puls_Unit() { f = 2400.000001, P = 2, Cycle = 5, amp = 14.99 };
        byte[] record = step.To_Bytes();
        // The record is 80 bytes. The frequency is stored as a 64-bit count of ten-millionths of a
        // MHz (144.39 gives 1443900000), and the amplitude at offset 68 as hundredths of a dB
        // (-0.29 gives -29).
        Assert.Equal(80, record.Length);
        Assert.Equal(1443900000UL, BitConverter.ToUInt64(record, 0));
        Assert.Equal(-29, BitConverter.ToInt16(record, 68));
        // Get_Programs_From_Bytes is private, so it is called by reflection; one 80-byte record
        // must give exactly one step with the same settings.
        typeof(USB_Stick_Programer).GetMethod("Get_Programs_From_Bytes", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(m_Prog, new object[] { record });
        Assert.Equal(step.Config, Steps.Single().Config);
        Assert.Equal(step.Config, new USB_Stick_Program(step.To_String().Split(',')).Config);
        // The text line must read back the same in de-DE, so it can't depend on the culture's
        // decimal comma.
        Ui.In_Culture("de-DE", () => Assert.Equal(step.Config, new USB_Stick_Program(step.To_String().Split(',')).Config));
        // The first sub-item is the start-time column, left empty for a step that isn't in the
        // list. The last shows the duration, and rf_en 1 shows as YES.
        Assert.Equal(new[] { "", "信号输出", "单载波", "144.39", "-0.29", "YES", "100" },
                     step.To_ListViewItem().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
    }

    [Fact]
    public void Rows_Show_Each_Modes_Fields()
    {
        USB_Stick_Program step = new USB_Stick_Program();
        step.Config.type = 2;
        step.Config.modu = 1;
        step.Config.sweep.f0 = 100;
        step.Config.sweep.amp = -5;
        // With modulation 1 the row shows the sweep's start frequency and amplitude, the amplitude
        // with two decimals, and rf_en 0 shows as NO.
        Assert.Equal("扫频模式,100,-5.00,NO", string.Join(",", step.To_ListViewItem().SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Take(4).Select(s => s.Text)));
        step.Config.modu = 9;
        // An unknown modulation code leaves only the start-time and type sub-items.
        Assert.Equal(2, step.To_ListViewItem().SubItems.Count);
        step.Config.type = 1;
        Assert.Equal("循环", step.To_ListViewItem().SubItems[1].Text);
        step.Config.type = 7;
        Assert.Equal("未知类型", step.To_ListViewItem().SubItems[1].Text);
    }

    [Fact]
    public void New_Then_Edit_Changes_The_New_Step()
    {
        Click("m_Program_New");
        Click("m_Program_New");
        Choose("m_tb_Program_Type", 2);
        Edit("m_tb_Program_Freq", "150");
        Assert.Equal(new byte[] { 0, 2 }, Steps.Select(s => s.Config.type));
        // The first step kept the default frequency of 6000, while the edit went to the second,
        // newly added step; the End step shows an empty frequency column.
        Assert.Equal(new[] { 6000.0, 150 }, Steps.Select(s => s.Config.sys_freq));
        Assert.Equal(new[] { "", "150" }, Rows(3));
    }

    [Fact]
    public void Number_Boxes_Take_The_Cultures_Decimal_Key()
    {
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL, "100");
        TextBox amp = Ui.Find<TextBox>(m_Prog, "m_tb_Program_Amp");
        MethodInfo on_key = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
        Func<char, bool> handled = c =>
        {
            KeyPressEventArgs e = new KeyPressEventArgs(c);
            on_key.Invoke(amp, new object[] { e });
            return e.Handled;
        };
        Ui.In_Culture("de-DE", () =>
        {
            // In de-DE the number box lets the comma through and handles, and so blocks, the
            // point; the text is then parsed in that culture.
            Assert.False(handled(','));
            Assert.True(handled('.'));
            Edit("m_tb_Program_Amp", "-0,29");
        });
        Assert.Equal(-0.29, Steps[0].Config.amp);
    }

    [Fact]
    public void Type_And_Modulation_Edits_Reach_The_Selected_Step_And_Row()
    {
        Click("m_Program_New");
        Click("m_Program_New");
        Select(0);
        Choose("m_tb_Program_Type", 2);
        Choose("m_cmb_Modu", 1);
        // The sweep start frequency shows in the row's frequency column.
        Edit("m_tb_Swp_f0", "300");
        Assert.Equal(2, Steps[0].Config.type);
        Assert.Equal(1, Steps[0].Config.modu);
        Assert.Equal(0, Steps[1].Config.type);
        Assert.Equal(new[] { "信号输出", "结束" }, Rows(1));
        Assert.Equal(new[] { "扫频模式", "" }, Rows(2));
        Assert.Equal(new[] { "300", "" }, Rows(3));
        Select(1);
        // Changing the type of the selected End step to Loop updates its row at once.
        Choose("m_tb_Program_Type", 1);
        Assert.Equal("循环", Rows(1)[1]);
    }

    [Fact]
    public void Moves_Keep_The_Start_Time_Column()
    {
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL, "100");
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.SIGNAL, "250");
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.END, null);
        // Start times add up the durations above each row: 0, then 0+100, then 100+250.
        Assert.Equal(new[] { "0", "100", "350" }, Rows(0));
        Select(1);
        // Moving the 250 step up gives 250, 100, End with starts 0, 250, 350, and the moved step
        // stays selected for the next buttons.
        Click("m_Program_MoveUP");
        Assert.Equal(new[] { "0", "250", "350" }, Rows(0));
        Assert.Equal(new[] { "250", "100", "" }, Rows(6));
        // To the bottom: 100, End, 250. End adds no time, so the last two both start at 100.
        Click("m_Program_ToBottom");
        Assert.Equal(new[] { "100", "", "250" }, Rows(6));
        Assert.Equal(new[] { "0", "100", "100" }, Rows(0));
        // To the top and then down one: back to 100, 250, End. Remove then drops the selected 250
        // step, leaving 100 and End.
        Click("m_Program_ToTop");
        Click("m_Program_MoveDown");
        Assert.Equal(new[] { "100", "250", "" }, Rows(6));
        Click("m_Program_Remove");
        Assert.Equal(new[] { "100", "" }, Rows(6));
        Assert.Equal(new byte[] { 2, 0 }, Steps.Select(s => s.Config.type));
        Assert.Equal(new[] { "0", "100" }, Rows(0));
    }

    [Fact]
    public void Write_Sends_A_Valid_List_And_Raises_Program_Done()
    {
        byte[] list = Make_Valid_List();
        List<bool> done = new List<bool>();
        m_Prog.Program_Done += b => done.Add(b);
        Click("m_bt_Program_Write");
        // The write first asks for confirmation, answered OK here, then reports its result; the
        // device then holds exactly the list's records and Program_Done is raised once with true.
        Assert.Equal(new[] { CONFIRM, WRITE }, m_Captions);
        Assert.Equal(list, m_Dev.Program_Memory);
        Assert.Equal(new[] { true }, done);
    }

    [Fact]
    public void Read_And_On_Connect_Bring_The_List_Back()
    {
        byte[] list = Make_Valid_List();
        USB_Stick_Program[] steps = Steps.ToArray();
        // The list is put on the device directly and the editor's list is emptied, so On_Connect
        // can only bring the steps back from the device.
        Assert.True(m_Inst.Set_Program_List(list));
        Private("m_Prog_List").SetValue(m_Prog, new List<USB_Stick_Program>());
        m_Prog.On_Connect();
        Assert.Equal(steps.Select(s => s.Config), Steps.Select(s => s.Config));
        Assert.Equal(new[] { "0", "100", "350" }, Rows(0));
        Select(0);
        Click("m_Program_Remove");
        Click("m_bt_Program_Read");
        // The step selected before the read is no longer listed, so the moves leave the list.
        Click("m_Program_MoveDown");
        Click("m_Program_ToTop");
        Click("m_Program_ToBottom");
        Assert.Equal(steps.Select(s => s.Config), Steps.Select(s => s.Config));
        Assert.Equal(3, Rows(0).Length);
        Assert.Empty(m_Captions);
    }

    [Fact]
    public void Clear_Empties_Device_And_List()
    {
        Assert.True(m_Inst.Set_Program_List(Make_Valid_List()));
        Click("m_bt_Program_Clear");
        Assert.Empty(m_Dev.Program_Memory);
        Assert.Empty(Steps);
        Assert.Empty(Rows(0));
        // After a clear, the device answers an empty program, which Get_Program_List is expected
        // to give as null.
        Assert.Null(m_Inst.Get_Program_List());
    }

    [Fact]
    public void Rule_Violations_Write_Nothing()
    {
        // Five write attempts, each expected to be refused with a WRITE box and no confirmation:
        // an empty list; a Loop step after End; a pulse width of 3 equal to the cycle of 3; a
        // duration of 0; and, in de-DE, an amplitude with three decimals. Each change is undone
        // before the next.
        Click("m_bt_Program_Write");
        Make_Valid_List();
        Add_Step(ZENMETIX_TinyRFSG_ControlDll.USB_STICK_PROGRAM_TYPE.LOOP, null);
        Click("m_bt_Program_Write");
        // New selected the Loop step, so Remove drops it and the valid list of three steps is
        // back.
        Click("m_Program_Remove");
        Select(1);
        Edit("m_tb_Puls_T_p", "3");
        Click("m_bt_Program_Write");
        Edit("m_tb_Puls_T_p", "2.9");
        Edit("m_tb_Program_Time", "0");
        Click("m_bt_Program_Write");
        Edit("m_tb_Program_Time", "250");
        Select(0);
        Ui.In_Culture("de-DE", () =>
        {
            Edit("m_tb_Program_Amp", "-0,291");
            Click("m_bt_Program_Write");
        });
        Assert.Equal(new[] { WRITE, WRITE, WRITE, WRITE, WRITE }, m_Captions);
        Assert.Empty(m_Dev.Program_Memory);
    }

    [Fact]
    public void No_Device_Warns_And_Writes_Nothing()
    {
        Make_Valid_List();
        // After the disconnect, both write and read only warn: the device memory stays empty and
        // the editor keeps its three steps.
        m_Inst.DisConnect();
        Click("m_bt_Program_Write");
        Click("m_bt_Program_Read");
        Assert.Equal(new[] { WARNING, WARNING }, m_Captions);
        Assert.Empty(m_Dev.Program_Memory);
        Assert.Equal(3, Steps.Count);
    }

    [Fact]
    public void Saved_List_Loads_Back()
    {
        Make_Valid_List();
        USB_Stick_Program[] steps = Steps.ToArray();
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        // The file dialog is answered with the temp file, so Save writes the list there and Load
        // later reads it back over the list with a step removed.
        using (Ui.Answer_File_Dialog(file))
            Ui.Find<Button>(m_Prog, "m_bt_Program_Save").PerformClick();
        Select(0);
        Click("m_Program_Remove");
        using (Ui.Answer_File_Dialog(file))
            Ui.Find<Button>(m_Prog, "m_bt_Program_Load").PerformClick();
        File.Delete(file);
        Assert.Equal(steps.Select(s => s.Config), Steps.Select(s => s.Config));
        Assert.Equal(new[] { "0", "100", "350" }, Rows(0));
    }

    [Fact]
    public void A_Cancelled_Load_Keeps_The_List_And_Makes_No_File()
    {
        Make_Valid_List();
        using (Ui.Answer_File_Dialog(null))
            Ui.Find<Button>(m_Prog, "m_bt_Program_Load").PerformClick();
        // A cancelled load must not create a file of this name in the working directory, and the
        // list must stay as it was.
        Assert.False(File.Exists("配置文件"));
        Assert.Equal(3, Steps.Count);
    }
}
