using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarvoNor.VISA;
using IxbeLor;
using SignalGenerator;
using Xunit;

public class Device_Tests : IDisposable
{
    readonly Signal_Generator m_Dev = Ui.Start_Device();
    readonly Form m_Form = new Form();

    public void Dispose()
    {
        m_Form.Dispose();
        m_Dev.Stop();
    }
    /// <summary>
    /// Connects a fresh instrument to the first listed resource and fails the test at once if that
    /// doesn't work, so later asserts never run on a dead link.
    /// </summary>
    IxbeLor_VISA Connect()
    {
        IxbeLor_VISA inst = new IxbeLor_VISA();
        Assert.True(inst.Connect(VISA_TM.GetDevList()[0]));
        return inst;
    }
    /// <summary>
    /// Connectors are shown on a real form because the tests click their buttons and read the
    /// colours and text of their child controls.
    /// </summary>
    M_VISA_Connector Host_Connector()
    {
        M_VISA_Connector con = new M_VISA_Connector();
        m_Form.Controls.Add(con);
        m_Form.Show();
        return con;
    }

    [Fact]
    public void Connector_Finds_Connects_And_Disconnects()
    {
        IxbeLor_VISA inst = new IxbeLor_VISA();
        M_VISA_Connector con = Host_Connector();
        List<bool> told = new List<bool>();
        con.m_Connected_Proc += sta => { told.Add(sta); return true; };
        // Init with "SG0001" is expected to pick the listed entry that holds that text and to
        // connect at once, so the handler is first called with true.
        con.Init(inst, "SG0001");
        Button button = Ui.Find<Button>(con, "m_bt_Conect");
        Assert.True(con.IsConnected);
        Assert.Equal("USB :SG0001", Ui.Find<ComboBox>(con, "m_cb_DevList").Text);
        Assert.Equal("USB0::0x0483::0x5740::SG0001::INSTR", con.VISA_Address);
        Assert.Equal(Color.Lime, Ui.Find<Button>(con, "m_Lamp_Online").BackColor);
        Assert.Equal("Stand-in,SignalGenerator,SG0001,1.0", inst.Get_IDN());

        // The handle is kept so that, after the disconnect click, viClose can show the session is
        // already gone: the stub gives a nonzero error for a handle it no longer holds.
        int handle = inst.m_Ins_Handle;
        button.PerformClick();
        Assert.False(con.IsConnected);
        Assert.Equal(0, inst.m_Ins_Handle);
        Assert.NotEqual(0, VISA32.viClose(handle));
        Assert.Equal(Color.Gray, Ui.Find<Button>(con, "m_Lamp_Online").BackColor);
        button.PerformClick();
        Assert.True(con.IsConnected);
        // One call per change of state: connect in Init, disconnect, then reconnect on the second
        // click.
        Assert.Equal(new[] { true, false, true }, told);
    }

    [Fact]
    public void Handler_Veto_Leaves_The_Instrument_Unconnected()
    {
        IxbeLor_VISA inst = new IxbeLor_VISA();
        M_VISA_Connector con = Host_Connector();
        // A handler that returns false is expected to undo the connect Init makes, so the button
        // still offers Connect and commands fail.
        con.m_Connected_Proc += sta => false;
        con.Init(inst, "SG0001");
        Assert.False(inst.IsConnected);
        Assert.Equal("Connect", Ui.Find<Button>(con, "m_bt_Conect").Text);
        Assert.Equal(Color.Gray, Ui.Find<Button>(con, "m_Lamp_Online").BackColor);
        Assert.False(inst.SG_Set_RF(true));
    }

    [Fact]
    public void Open_Fails_For_Unknown_Or_Refused_Resources()
    {
        // Dev_Open gives 0 when the name is not in VISA_RESOURCES.
        Assert.Equal(0, VISA_TM.Dev_Open("USB0::1::2::NONE::INSTR"));
        // With the listener stopped, the resource is still listed but the socket connect is
        // refused, so Connect must fail.
        m_Dev.Stop();
        IxbeLor_VISA inst = new IxbeLor_VISA();
        Assert.False(inst.Connect("USB0::0x0483::0x5740::SG0001::INSTR"));
        Assert.False(inst.IsConnected);
        // Init with text that no resource holds selects and connects nothing.
        M_VISA_Connector con = Host_Connector();
        con.Init(inst, "XYZ");
        Assert.Equal(-1, con.Inst_List_Index);
        Assert.Equal("USB0::0x0483::0x5740::SG0001::INSTR", con.VISA_Address);
        Assert.False(inst.IsConnected);
    }

    [Fact]
    public void Connector_Keeps_Its_Selection()
    {
        // The stub reads VISA_RESOURCES on every call, so this setting applies at once; it adds a
        // GPIB name ahead of the device. Index 2 is expected to select the device's USB name.
        Environment.SetEnvironmentVariable("VISA_RESOURCES", "GPIB0::1::INSTR=127.0.0.1:1;" + m_Dev.Resource);
        M_VISA_Connector con = Host_Connector();
        con.Init(new IxbeLor_VISA());
        con.Inst_List_Index = 2;
        con.Save_Config();
        M_VISA_Connector loaded = Host_Connector();
        loaded.Init(new IxbeLor_VISA());
        // A fresh connector starts at index 0 until Load_Config applies the saved selection.
        Assert.Equal(0, loaded.Inst_List_Index);
        loaded.Load_Config();
        // The file is deleted before the asserts, so a failed assert doesn't leave Config.inf in
        // the working directory for other tests.
        File.Delete("Config.inf");
        Assert.Equal(2, loaded.Inst_List_Index);
        Assert.Equal("USB0::0x0483::0x5740::SG0001::INSTR", loaded.VISA_Address);
    }

    [Fact]
    public void Identity_Serial_And_Long_Data_In_Chunks()
    {
        IxbeLor_VISA inst = Connect();
        Assert.Equal("Stand-in,SignalGenerator,SG0001,1.0", inst.Get_IDN());
        Assert.Equal("SG0001", inst.Get_SN());
        // 300 shorts make 600 bytes, more than one 256-length chunk, so the write and the read
        // must both send and join several program frames.
        short[] data = Enumerable.Range(0, 300).Select(i => (short)(i * 7 - 1000)).ToArray();
        byte[] bytes = data.SelectMany(BitConverter.GetBytes).ToArray();
        Assert.True(inst.Write_LongShorts("MOD:PGM:SET ", data, 256));
        Assert.Equal(bytes, m_Dev.Program_Memory);
        Assert.Equal(bytes, inst.Read_LongBytes("MOD:PGM:GET ", 256, 600));
    }

    [Fact]
    public void Doubles_Truncate_And_A_Short_Chunk_Fails_The_Read()
    {
        IxbeLor_VISA inst = Connect();
        // Each double goes to the device as a truncated 16-bit value: 1.9 gives 1 (01 00), -1.9
        // gives -1 (FF FF), and 300.5 gives 300 = 0x012C (2C 01), low byte first.
        Assert.True(inst.Write_LongDoubles("MOD:PGM:SET ", new[] { 1.9, -1.9, 300.5 }, 4));
        Assert.Equal(new byte[] { 1, 0, 0xFF, 0xFF, 0x2C, 0x01 }, m_Dev.Program_Memory);
        // Reading 3 bytes in chunks of 4 takes one request and keeps only the first 3 bytes.
        Assert.Equal(new byte[] { 1, 0, 0xFF }, inst.Read_LongBytes("MOD:PGM:GET ", 4, 3));
        // For 8 bytes in chunks of 4, the second request at address 4 gets only the 2 bytes the
        // device holds, so the whole read gives null.
        Assert.Null(inst.Read_LongBytes("MOD:PGM:GET ", 4, 8));
        // A single request returns a short reply as it comes.
        Assert.Equal(6, inst.Read_LongBytes("MOD:PGM:GET ", 8, 8).Length);
    }

    [Fact]
    public void Frequency_Amplitude_And_RF_Are_Set_And_Read_Back()
    {
        IxbeLor_VISA inst = Connect();
        // Numbers go with a decimal point whatever the culture.
        Ui.In_Culture("de-DE", () =>
        {
            Assert.True(inst.SG_Set_Freq(144.39));
            Assert.Equal(25.0, inst.SG_Get_Temperature());
        });
        // The device answers "Freq 144.3900000\n". The expected value shows the label and newline
        // removed and the seven decimals the set sent.
        Assert.Equal("144.3900000", inst.SG_Get_Freq());
        Assert.Equal("144.3900000", inst.SG_CAL_Get_Freq());
        Assert.True(inst.SG_Set_Amp(-10));
        Assert.Equal("-10.00", inst.SG_Get_Amp());
        Assert.False(inst.SG_Get_RF());
        Assert.True(inst.SG_Set_RF(true));
        Assert.True(inst.SG_Get_RF());
        Assert.True(inst.SG_Set_RF(false));
        Assert.False(inst.SG_Get_RF());
    }

    [Fact]
    public void Other_Settings_And_Queries()
    {
        IxbeLor_VISA inst = Connect();
        Assert.True(inst.SG_Set_FastLock(true));
        Assert.True(inst.SG_Get_FastLock());
        Assert.True(inst.SG_Save_Config());
        Assert.Equal(25.0, inst.SG_Get_Temperature());
        Assert.Contains("SG0001", inst.Get_ProductInfo());
        Assert.True(inst.Set_REFExternal());
        // Unlike the frequency reply, the reference source and modulation type replies keep their
        // trailing newline.
        Assert.Equal("EXTE\n", inst.Get_REFSource());
        Assert.True(inst.Set_REFInternal());
        Assert.Equal("INTE\n", inst.Get_REFSource());
        Assert.True(inst.Set_Modulat_Type(1));
        Assert.Equal("1\n", inst.Get_Modulat_Type());
        Assert.True(inst.Set_Modulat_Sweep_Stay(0.5));
        Assert.True(inst.Set_Modulat_Sweep_Direction(1));
        Assert.True(inst.Set_Modulat_Sweep_Step_Freq(0.1));
        Assert.True(inst.Set_Modulat_Sweep_Low_Freq(100));
        Assert.True(inst.Set_Modulat_Sweep_High_Freq(200));
        // A group query gets each setting of the group in one reply. The expected text shows how
        // the sets formatted them: stay with three decimals, step 0.1 as is.
        Assert.Equal("STAY 0.500,DIRE 1,STEP 0.1,LOF 100,HIF 200\n", inst.Get_Modulat_Sweep());
        Assert.True(inst.Set_Modulat_Puls_Width(10));
        Assert.True(inst.Set_Modulat_Puls_Cycle(20));
        Assert.Equal("WIDTH 10,CYCLE 20\n", inst.Get_Modulat_Puls());
    }

    [Fact]
    public void Work_Mode_Folds_Out_Of_Range_Replies_To_Zero()
    {
        IxbeLor_VISA inst = Connect();
        Assert.True(inst.Set_Work_Mode(2));
        Assert.Equal(2, inst.Get_Work_Mode());
        // The device takes 5 and answers "WorkMode 5", which Get_Work_Mode is expected to turn
        // into 0.
        Assert.True(inst.Set_Work_Mode(5));
        Assert.Equal(0, inst.Get_Work_Mode());
    }

    [Fact]
    public void Not_Connected_Gives_False_Or_Empty()
    {
        // With no connection the test expects these values and no exception: false, an empty
        // string, -999.99 for the temperature, and null for the program list.
        IxbeLor_VISA inst = new IxbeLor_VISA();
        Assert.False(inst.SG_Set_Freq(100));
        Assert.False(inst.SG_Get_RF());
        Assert.Equal("", inst.SG_Get_Freq());
        Assert.Equal("", inst.Get_Modulat_Sweep());
        Assert.Equal(-999.99, inst.SG_Get_Temperature());
        Assert.Null(inst.Get_Program_List());
        Assert.False(inst.Clear_Program_List());
    }
}
