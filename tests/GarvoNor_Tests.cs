/*
 * Tests the GarvoNor helpers, each in a fresh temporary folder that Dispose deletes. These are
 * key/value settings in a .inf file, combo selections saved and loaded, comma tables with comment
 * lines, file dialogs, a column of numbers, the numeric text box key handler, and the VISA device
 * list. The dialog tests need Ui.Answer_File_Dialog to answer the dialog; the device-list test
 * sets VISA_RESOURCES, which the VISA layer reads on every search.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GarvoNor;
using GarvoNor.VISA;
using Xunit;

public class GarvoNor_Tests : IDisposable
{
    readonly string m_Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public GarvoNor_Tests()
    {
        Directory.CreateDirectory(m_Dir);
    }
    public void Dispose()
    {
        Directory.Delete(m_Dir, true);
    }

    [Fact]
    public void Settings_Keep_Values_And_Combo_Selection()
    {
        string file = Path.Combine(m_Dir, "Config");
        // The value holds a space, a tab and a line break, so it must be stored in an encoded form
        // and then loaded back unchanged.
        Assert.True(LogText.Save_Log_entry(file, "Path", "a b\tc\r\nd"));
        Assert.True(LogText.Save_Log_entry(file, "Other", "1"));
        Assert.True(LogText.Save_Log_entry(file, "Path", "new value"));
        Assert.Equal("new value", LogText.Load_Log_entry(file, "Path"));
        Assert.Equal("1", LogText.Load_Log_entry(file, "Other"));
        // Saving a key again replaces its line in place. The file shows lines of the form "key =
        // value", with a space inside the value written as $entryspace$.
        Assert.Equal(new[] { "Path = new$entryspace$value", "Other = 1" }, File.ReadAllLines(file + ".inf"));
        // As a line with two '=' signs stops saves (see the next test), a value holding '=' must
        // be written so that its line keeps a single '='.
        Assert.True(LogText.Save_Log_entry(file, "Url", "a=b"));
        Assert.True(LogText.Save_Log_entry(file, "Path", "a b\tc\r\nd"));
        Assert.Equal("a b\tc\r\nd", LogText.Load_Log_entry(file, "Path"));
        Assert.Equal("a=b", LogText.Load_Log_entry(file, "Url"));

        ComboBox box = new ComboBox() { Name = "m_cb" };
        box.Items.AddRange(new object[] { "a", "b", "c" });
        box.SelectedIndex = 2;
        // A combo's selection is saved under the form name given and the combo's Name, and is read
        // back into a combo of the same name.
        LogText.Save_Log_entry(file, "Form1", box);
        ComboBox loaded = new ComboBox() { Name = "m_cb" };
        loaded.Items.AddRange(new object[] { "a", "b", "c" });
        LogText.Load_Log_entry(file, "Form1", loaded);
        Assert.Equal(2, loaded.SelectedIndex);
        // A missing entry selects the first item.
        LogText.Load_Log_entry(file, "Form2", loaded);
        Assert.Equal(0, loaded.SelectedIndex);
    }

    [Fact]
    public void A_Line_Without_One_Equals_Sign_Stops_Saves()
    {
        string file = Path.Combine(m_Dir, "Config");
        File.WriteAllText(file + ".inf", "Key = a=b\r\n");
        // The file was written by hand with a second '=' on its line, so the save is refused, the
        // file is left as it was, and the key loads as "".
        Assert.False(LogText.Save_Log_entry(file, "Other", "1"));
        Assert.Equal("", LogText.Load_Log_entry(file, "Key"));
        Assert.Equal(new[] { "Key = a=b" }, File.ReadAllLines(file + ".inf"));
    }

    [Fact]
    public void Table_Files_Skip_Comments_And_Split_Rows()
    {
        string file = Path.Combine(m_Dir, "table.txt");
        LogText.Save_inf(file, "% header\r\n1,2,3\r\n\r\n4,5\r\n");
        // Lines starting with % and empty lines are skipped. A row with fewer columns than the
        // limit, such as "4,5" under 3, is kept.
        string[][] rows = LogText.Load_inf(file, ',', 3);
        Assert.Equal(new[] { new[] { "1", "2", "3" }, new[] { "4", "5" } }, rows);
        // A row with too many columns is left out.
        rows = LogText.Load_inf(file, ',', 2);
        Assert.Equal(new[] { new[] { "4", "5" } }, rows);
    }

    [Fact]
    public void File_Dialogs_Give_The_Chosen_Name_Or_Nothing()
    {
        string file = Path.Combine(m_Dir, "chosen.txt");
        using (Ui.Answer_File_Dialog(file))
            Assert.Equal(file, LogText.Set_Save_File("txt", "Save", "Text(*.txt)|*.txt", "name"));
        File.WriteAllText(file, "x");
        using (Ui.Answer_File_Dialog(file))
            Assert.Equal(file, LogText.Set_Load_File("txt", "Load", "Text(*.txt)|*.txt", "name"));
        using (Ui.Answer_File_Dialog(null))
            Assert.Equal("", LogText.Set_Load_File("txt", "Load", "Text(*.txt)|*.txt", "name"));
        using (Ui.Answer_File_Dialog(null))
            Assert.Equal("", LogText.Set_Save_File("txt", "Save", "Text(*.txt)|*.txt", "name"));
    }

    [Fact]
    public void Reads_A_Column_Of_Numbers()
    {
        string file = Path.Combine(m_Dir, "values.txt");
        // The numbers are parsed one per line, and the exponent form "3e2" gives 300.
        File.WriteAllText(file, "1.5\n-2\n3e2\n");
        Assert.Equal(new[] { 1.5, -2, 300 }, LogText.Load_Text_to_Doubles(file));
        // A bad line gives null, as a missing file does.
        File.WriteAllText(file, "1\nx\n3\n");
        Assert.Null(LogText.Load_Text_to_Doubles(file));
        Assert.Null(LogText.Load_Text_to_Doubles(""));
        Assert.Null(LogText.Load_Text_to_Doubles(Path.Combine(m_Dir, "missing.txt")));
    }

    /// <summary>
    /// The range is -10 to 10 and the format is "f2", so an accepted value is shown with two
    /// decimals.
    /// </summary>
    static bool Press(TextBox box, Keys key, out double val)
    {
        return ZENMETIX_Runtime.TextBox_Key_Pressed(box, new KeyEventArgs(key), -10, 10, out val, "f2");
    }

    [Fact]
    public void Numeric_Text_Box_Accepts_Steps_And_Snaps()
    {
        TextBox box = new TextBox() { Text = "1.23456789" };
        double val;
        // Enter gives the parsed value in val, 1.2345679 here, and shows it as "1.23".
        Assert.True(Press(box, Keys.Enter, out val));
        Assert.Equal(1.2345679, val);
        Assert.Equal("1.23", box.Text);
        // The steps traced here: Up adds 1 (1.23 to 2.23), Shift takes 0.1 (2.23 to 2.13), and
        // Control takes 10 (2.13 to -7.87).
        Assert.True(Press(box, Keys.Up, out val));
        Assert.Equal("2.23", box.Text);
        Assert.True(Press(box, Keys.Down | Keys.Shift, out val));
        Assert.Equal(2.13, val);
        Assert.True(Press(box, Keys.Down | Keys.Control, out val));
        Assert.Equal(-7.87, val);
        // Alt wins over Control; a step past a bound shows the bound and is refused.
        Assert.False(Press(box, Keys.Up | Keys.Alt | Keys.Control, out val));
        // val returns the bound 10 even though the press is refused.
        Assert.Equal(10, val);
        Assert.Equal("10.00", box.Text);
    }

    [Fact]
    public void Out_Of_Range_Or_Bad_Text_Snaps_To_A_Bound()
    {
        TextBox box = new TextBox() { Text = "20" };
        double val;
        // An out-of-range value on Enter is refused and shown as the nearer bound.
        Assert.False(Press(box, Keys.Enter, out val));
        Assert.Equal("10.00", box.Text);
        box.Text = "-20";
        // -20 plus a step of 1 is -19, still below -10, so the box shows the lower bound.
        Assert.False(Press(box, Keys.Up, out val));
        Assert.Equal("-10.00", box.Text);
        box.Text = "abc";
        Assert.False(Press(box, Keys.Down, out val));
        Assert.Equal("-10.00", box.Text);
        box.Text = "5";
        // A key that is neither Enter nor a step is refused and leaves the text as it was.
        Assert.False(Press(box, Keys.A, out val));
        Assert.Equal("5", box.Text);
    }

    [Fact]
    public void GetDevList_Lists_Each_Match_Of_Each_Pattern()
    {
        // Three names are listed, each reached at a dummy port; GetDevList only searches the
        // names, so no connection is made.
        Environment.SetEnvironmentVariable("VISA_RESOURCES",
            "USB0::0x0483::0x5740::SG0001::INSTR=127.0.0.1:1;TCPIP0::127.0.0.1::5025::SOCKET=127.0.0.1:2;" +
            "GPIB0::12::INSTR=127.0.0.1:3");
        // The expected list follows the search patterns in their order, so the GPIB name, matched
        // by two patterns, is listed twice.
        Assert.Equal(new[] { "TCPIP0::127.0.0.1::5025::SOCKET", "GPIB0::12::INSTR",
                             "USB0::0x0483::0x5740::SG0001::INSTR", "GPIB0::12::INSTR" }, VISA_TM.GetDevList());
        Environment.SetEnvironmentVariable("VISA_RESOURCES", "");
        // With no names listed every search finds nothing, and the test expects null rather than
        // an empty array.
        Assert.Null(VISA_TM.GetDevList());
    }
}
