namespace GarvoNor.VISA
{
    partial class M_VISA_Connector
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Lamp_Online = new System.Windows.Forms.Button();
            this.m_cb_DevList = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_bt_Conect = new System.Windows.Forms.Button();
            this.m_lb_Name = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Lamp_Online
            // 
            this.m_Lamp_Online.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Lamp_Online.BackColor = System.Drawing.Color.Gray;
            this.m_Lamp_Online.Enabled = false;
            this.m_Lamp_Online.Location = new System.Drawing.Point(507, 1);
            this.m_Lamp_Online.Name = "m_Lamp_Online";
            this.m_Lamp_Online.Size = new System.Drawing.Size(20, 20);
            this.m_Lamp_Online.TabIndex = 26;
            this.m_Lamp_Online.TabStop = false;
            this.m_Lamp_Online.UseVisualStyleBackColor = false;
            // 
            // m_cb_DevList
            // 
            this.m_cb_DevList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cb_DevList.ContextMenuStrip = this.contextMenuStrip1;
            this.m_cb_DevList.FormattingEnabled = true;
            this.m_cb_DevList.Location = new System.Drawing.Point(83, 1);
            this.m_cb_DevList.Name = "m_cb_DevList";
            this.m_cb_DevList.Size = new System.Drawing.Size(288, 20);
            this.m_cb_DevList.TabIndex = 25;
            this.m_cb_DevList.DropDown += new System.EventHandler(this.m_cb_DevList_DropDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 26);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItem2.Text = "Copy Dev Address";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // m_bt_Conect
            // 
            this.m_bt_Conect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bt_Conect.Location = new System.Drawing.Point(391, -1);
            this.m_bt_Conect.Name = "m_bt_Conect";
            this.m_bt_Conect.Size = new System.Drawing.Size(110, 23);
            this.m_bt_Conect.TabIndex = 24;
            this.m_bt_Conect.Text = "Connect";
            this.m_bt_Conect.UseVisualStyleBackColor = true;
            this.m_bt_Conect.Click += new System.EventHandler(this.Conect_Click);
            // 
            // m_lb_Name
            // 
            this.m_lb_Name.AutoSize = true;
            this.m_lb_Name.Location = new System.Drawing.Point(0, 5);
            this.m_lb_Name.Name = "m_lb_Name";
            this.m_lb_Name.Size = new System.Drawing.Size(77, 12);
            this.m_lb_Name.TabIndex = 27;
            this.m_lb_Name.Text = "VISA Address";
            // 
            // M_VISA_Connector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_Lamp_Online);
            this.Controls.Add(this.m_cb_DevList);
            this.Controls.Add(this.m_bt_Conect);
            this.Controls.Add(this.m_lb_Name);
            this.Name = "M_VISA_Connector";
            this.Size = new System.Drawing.Size(530, 23);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_Lamp_Online;
        private System.Windows.Forms.ComboBox m_cb_DevList;
        private System.Windows.Forms.Button m_bt_Conect;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Label m_lb_Name;
    }
}
