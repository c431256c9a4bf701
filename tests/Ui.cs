using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SignalGenerator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Answers the dialogs that the code under test opens, from a timer on the test's thread, and
/// starts the device stand-in in-process.
/// </summary>
static class Ui
{
    /// <summary>
    /// Answers every message box with the given result while the returned timer runs; the
    /// captions of the boxes answered are added to captions.
    /// </summary>
    public static Timer Answer_Message_Boxes(DialogResult result, List<string> captions)
    {
        return Answer(false, dialog =>
        {
            captions.Add(dialog.Text);
            dialog.DialogResult = result;
        });
    }
    /// <summary>
    /// Answers the next file dialog with the path, or cancels it when path is null.
    /// </summary>
    public static Timer Answer_File_Dialog(string path)
    {
        return Answer(true, dialog =>
        {
            if (path == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
                return;
            }
            Control[] all = All(dialog).ToArray();
            all.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
            all.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        });
    }
    static IEnumerable<Control> All(Control c)
    {
        return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
    }
    static Timer Answer(bool once, Action<Form> act)
    {
        Timer timer = new Timer() { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                if (once) timer.Stop();
                act(f);
            }
        };
        timer.Start();
        return timer;
    }
    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }
    /// <summary>
    /// Runs act with the thread's culture set to the named one.
    /// </summary>
    public static void In_Culture(string name, Action act)
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
        try
        {
            act();
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }
    public static Signal_Generator Start_Device()
    {
        Signal_Generator dev = new Signal_Generator(0, "SG0001");
        dev.Start();
        Environment.SetEnvironmentVariable("VISA_RESOURCES", dev.Resource);
        return dev;
    }
}
