using System;
using System.Drawing;
using System.Windows.Forms;
using GarvoNor.VISA;
using IxbeLor;

namespace Example
{
    /// <summary>
    /// A host form: the connector and the program-list editor joined to one signal generator.
    /// </summary>
    public class Main_Form : Form
    {
        IxbeLor_VISA m_Dev_VISA = new IxbeLor_VISA();
        M_VISA_Connector m_Connector = new M_VISA_Connector();
        USB_Stick_Programer m_Programer = new USB_Stick_Programer();

        public Main_Form()
        {
            Text = "Signal Generator";
            m_Connector.Dock = DockStyle.Top;
            m_Programer.Dock = DockStyle.Fill;
            ClientSize = new Size(m_Programer.Width, m_Programer.Height + m_Connector.Height);
            Controls.Add(m_Programer);
            Controls.Add(m_Connector);

            m_Programer.Init(m_Dev_VISA);
            // A new link reads the device's program list into the editor.
            m_Connector.m_Connected_Proc += sta =>
            {
                if (sta) m_Programer.On_Connect();
                return true;
            };
            m_Connector.Init(m_Dev_VISA);
            m_Connector.Load_Config();
            FormClosing += (sender, e) => m_Connector.Save_Config();
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new Main_Form());
        }
    }
}
