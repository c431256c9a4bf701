namespace IxbeLor
{
    partial class USB_Stick_Programer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region
        private void InitializeComponent()
        {
            this.m_tb_Program_Type = new System.Windows.Forms.ComboBox();
            this.m_bt_Program_Save = new System.Windows.Forms.Button();
            this.m_bt_Program_Load = new System.Windows.Forms.Button();
            this.m_bt_Program_Write = new System.Windows.Forms.Button();
            this.m_bt_Program_Read = new System.Windows.Forms.Button();
            this.m_tb_Program_En = new System.Windows.Forms.CheckBox();
            this.m_tb_Program_Amp = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tb_Program_Time = new System.Windows.Forms.TextBox();
            this.m_tb_Program_Freq = new System.Windows.Forms.TextBox();
            this.m_Program_ToBottom = new System.Windows.Forms.Button();
            this.m_Program_ToTop = new System.Windows.Forms.Button();
            this.m_Program_MoveDown = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_Program_MoveUP = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_Program_Remove = new System.Windows.Forms.Button();
            this.m_Program_New = new System.Windows.Forms.Button();
            this.m_List = new System.Windows.Forms.ListView();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tb_Swp_f0 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tb_Swp_f1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_tb_Swp_df = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.m_tb_Swp_amp = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.m_cmb_Sweep_Dir = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.m_tb_Swp_Stay = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.m_tb_Puls_f = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.m_tb_Puls_Amp = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.m_tb_Puls_T_p = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.m_tb_Puls_T_C = new System.Windows.Forms.TextBox();
            this.m_pan_Puls = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.m_pan_Sweep = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.m_cmb_Modu = new System.Windows.Forms.ComboBox();
            this.m_pan_Sys = new System.Windows.Forms.Panel();
            this.m_bt_Program_Clear = new System.Windows.Forms.Button();
            this.m_pan_Puls.SuspendLayout();
            this.m_pan_Sweep.SuspendLayout();
            this.m_pan_Sys.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tb_Program_Type
            // 
            this.m_tb_Program_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_tb_Program_Type.DropDownWidth = 113;
            this.m_tb_Program_Type.FormattingEnabled = true;
            this.m_tb_Program_Type.Items.AddRange(new object[] {
            "End(结尾标识)",
            "Loop(循环标识)",
            "Signal(信号)"});
            this.m_tb_Program_Type.Location = new System.Drawing.Point(826, 9);
            this.m_tb_Program_Type.Name = "m_tb_Program_Type";
            this.m_tb_Program_Type.Size = new System.Drawing.Size(113, 20);
            this.m_tb_Program_Type.TabIndex = 32;
            this.m_tb_Program_Type.Tag = "";
            this.m_tb_Program_Type.SelectedIndexChanged += new System.EventHandler(this.m_tb_Program_Type_SelectedIndexChanged);
            // 
            // m_bt_Program_Save
            // 
            this.m_bt_Program_Save.Location = new System.Drawing.Point(657, 375);
            this.m_bt_Program_Save.Name = "m_bt_Program_Save";
            this.m_bt_Program_Save.Size = new System.Drawing.Size(107, 36);
            this.m_bt_Program_Save.TabIndex = 30;
            this.m_bt_Program_Save.Tag = "";
            this.m_bt_Program_Save.Text = "Save Config\r\n(保存配置)";
            this.m_bt_Program_Save.UseVisualStyleBackColor = true;
            this.m_bt_Program_Save.Click += new System.EventHandler(this.m_bt_Program_Save_Click);
            // 
            // m_bt_Program_Load
            // 
            this.m_bt_Program_Load.Location = new System.Drawing.Point(657, 337);
            this.m_bt_Program_Load.Name = "m_bt_Program_Load";
            this.m_bt_Program_Load.Size = new System.Drawing.Size(107, 32);
            this.m_bt_Program_Load.TabIndex = 31;
            this.m_bt_Program_Load.Tag = "";
            this.m_bt_Program_Load.Text = "Load Config\r\n(加载配置)";
            this.m_bt_Program_Load.UseVisualStyleBackColor = true;
            this.m_bt_Program_Load.Click += new System.EventHandler(this.m_bt_Program_Load_Click);
            // 
            // m_bt_Program_Write
            // 
            this.m_bt_Program_Write.Location = new System.Drawing.Point(657, 268);
            this.m_bt_Program_Write.Name = "m_bt_Program_Write";
            this.m_bt_Program_Write.Size = new System.Drawing.Size(107, 23);
            this.m_bt_Program_Write.TabIndex = 28;
            this.m_bt_Program_Write.Tag = "";
            this.m_bt_Program_Write.Text = "Write(写入设备)";
            this.m_bt_Program_Write.UseVisualStyleBackColor = true;
            this.m_bt_Program_Write.Click += new System.EventHandler(this.m_bt_Program_Write_Click);
            // 
            // m_bt_Program_Read
            // 
            this.m_bt_Program_Read.Location = new System.Drawing.Point(657, 239);
            this.m_bt_Program_Read.Name = "m_bt_Program_Read";
            this.m_bt_Program_Read.Size = new System.Drawing.Size(107, 23);
            this.m_bt_Program_Read.TabIndex = 29;
            this.m_bt_Program_Read.Tag = "";
            this.m_bt_Program_Read.Text = "Read(读取设备)";
            this.m_bt_Program_Read.UseVisualStyleBackColor = true;
            this.m_bt_Program_Read.Click += new System.EventHandler(this.m_bt_Program_Read_Click);
            // 
            // m_tb_Program_En
            // 
            this.m_tb_Program_En.AutoSize = true;
            this.m_tb_Program_En.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tb_Program_En.Location = new System.Drawing.Point(1002, 11);
            this.m_tb_Program_En.Name = "m_tb_Program_En";
            this.m_tb_Program_En.Size = new System.Drawing.Size(15, 14);
            this.m_tb_Program_En.TabIndex = 27;
            this.m_tb_Program_En.Tag = "";
            this.m_tb_Program_En.UseVisualStyleBackColor = true;
            this.m_tb_Program_En.CheckStateChanged += new System.EventHandler(this.m_tb_Program_En_CheckStateChanged);
            // 
            // m_tb_Program_Amp
            // 
            this.m_tb_Program_Amp.Location = new System.Drawing.Point(129, 40);
            this.m_tb_Program_Amp.Name = "m_tb_Program_Amp";
            this.m_tb_Program_Amp.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Program_Amp.TabIndex = 24;
            this.m_tb_Program_Amp.Tag = "";
            this.m_tb_Program_Amp.Text = "-60.00";
            this.m_tb_Program_Amp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Program_Amp.TextChanged += new System.EventHandler(this.m_tb_Program_Amp_TextChanged);
            this.m_tb_Program_Amp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc_Negative);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(1000, 66);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 10;
            this.label12.Text = "ms";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(217, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "dBm";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(217, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 12);
            this.label10.TabIndex = 14;
            this.label10.Text = "MHz";
            // 
            // m_tb_Program_Time
            // 
            this.m_tb_Program_Time.Location = new System.Drawing.Point(904, 61);
            this.m_tb_Program_Time.Name = "m_tb_Program_Time";
            this.m_tb_Program_Time.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Program_Time.TabIndex = 23;
            this.m_tb_Program_Time.Tag = "";
            this.m_tb_Program_Time.Text = "100";
            this.m_tb_Program_Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Program_Time.TextChanged += new System.EventHandler(this.m_tb_Program_Time_TextChanged);
            this.m_tb_Program_Time.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // m_tb_Program_Freq
            // 
            this.m_tb_Program_Freq.Location = new System.Drawing.Point(129, 10);
            this.m_tb_Program_Freq.Name = "m_tb_Program_Freq";
            this.m_tb_Program_Freq.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Program_Freq.TabIndex = 26;
            this.m_tb_Program_Freq.Tag = "";
            this.m_tb_Program_Freq.Text = "6000";
            this.m_tb_Program_Freq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Program_Freq.TextChanged += new System.EventHandler(this.m_tb_Program_Freq_TextChanged);
            this.m_tb_Program_Freq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // m_Program_ToBottom
            // 
            this.m_Program_ToBottom.Location = new System.Drawing.Point(657, 201);
            this.m_Program_ToBottom.Name = "m_Program_ToBottom";
            this.m_Program_ToBottom.Size = new System.Drawing.Size(107, 23);
            this.m_Program_ToBottom.TabIndex = 25;
            this.m_Program_ToBottom.Tag = "";
            this.m_Program_ToBottom.Text = "Bottom(置尾)";
            this.m_Program_ToBottom.UseVisualStyleBackColor = true;
            this.m_Program_ToBottom.Click += new System.EventHandler(this.m_Program_ToBottom_Click);
            // 
            // m_Program_ToTop
            // 
            this.m_Program_ToTop.Location = new System.Drawing.Point(657, 171);
            this.m_Program_ToTop.Name = "m_Program_ToTop";
            this.m_Program_ToTop.Size = new System.Drawing.Size(107, 23);
            this.m_Program_ToTop.TabIndex = 22;
            this.m_Program_ToTop.Tag = "";
            this.m_Program_ToTop.Text = "Top(置顶)";
            this.m_Program_ToTop.UseVisualStyleBackColor = true;
            this.m_Program_ToTop.Click += new System.EventHandler(this.m_Program_ToTop_Click);
            // 
            // m_Program_MoveDown
            // 
            this.m_Program_MoveDown.Location = new System.Drawing.Point(657, 140);
            this.m_Program_MoveDown.Name = "m_Program_MoveDown";
            this.m_Program_MoveDown.Size = new System.Drawing.Size(107, 23);
            this.m_Program_MoveDown.TabIndex = 18;
            this.m_Program_MoveDown.Tag = "";
            this.m_Program_MoveDown.Text = "Down(下移)";
            this.m_Program_MoveDown.UseVisualStyleBackColor = true;
            this.m_Program_MoveDown.Click += new System.EventHandler(this.m_Program_MoveDown_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 42);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "Amp(幅度)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(945, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 32);
            this.label9.TabIndex = 13;
            this.label9.Text = "Enable\r\n(激活)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(780, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Duration(持续时间";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_Program_MoveUP
            // 
            this.m_Program_MoveUP.Location = new System.Drawing.Point(657, 109);
            this.m_Program_MoveUP.Name = "m_Program_MoveUP";
            this.m_Program_MoveUP.Size = new System.Drawing.Size(107, 23);
            this.m_Program_MoveUP.TabIndex = 20;
            this.m_Program_MoveUP.Tag = "";
            this.m_Program_MoveUP.Text = "Up(上移)";
            this.m_Program_MoveUP.UseVisualStyleBackColor = true;
            this.m_Program_MoveUP.Click += new System.EventHandler(this.m_Program_MoveUP_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(654, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(175, 13);
            this.label13.TabIndex = 17;
            this.label13.Text = "SequenceType(序列类型)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "Freq(频率)";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // m_Program_Remove
            // 
            this.m_Program_Remove.Location = new System.Drawing.Point(657, 81);
            this.m_Program_Remove.Name = "m_Program_Remove";
            this.m_Program_Remove.Size = new System.Drawing.Size(107, 23);
            this.m_Program_Remove.TabIndex = 21;
            this.m_Program_Remove.Tag = "";
            this.m_Program_Remove.Text = "Remove(移除)";
            this.m_Program_Remove.UseVisualStyleBackColor = true;
            this.m_Program_Remove.Click += new System.EventHandler(this.m_Program_Remove_Click);
            // 
            // m_Program_New
            // 
            this.m_Program_New.Location = new System.Drawing.Point(657, 51);
            this.m_Program_New.Name = "m_Program_New";
            this.m_Program_New.Size = new System.Drawing.Size(107, 23);
            this.m_Program_New.TabIndex = 19;
            this.m_Program_New.Tag = "";
            this.m_Program_New.Text = "New(新建)";
            this.m_Program_New.UseVisualStyleBackColor = true;
            this.m_Program_New.Click += new System.EventHandler(this.m_Program_New_Click);
            // 
            // m_List
            // 
            this.m_List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.m_List.FullRowSelect = true;
            this.m_List.HideSelection = false;
            this.m_List.Location = new System.Drawing.Point(3, 13);
            this.m_List.MultiSelect = false;
            this.m_List.Name = "m_List";
            this.m_List.Size = new System.Drawing.Size(648, 423);
            this.m_List.TabIndex = 16;
            this.m_List.Tag = "USER";
            this.m_List.UseCompatibleStateImageBehavior = false;
            this.m_List.View = System.Windows.Forms.View.Details;
            this.m_List.Click += new System.EventHandler(this.m_List_Click);
            // 
            // columnHeader0
            // 
            this.columnHeader0.Text = "Time(时序)";
            this.columnHeader0.Width = 83;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Type(类型)";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Mod(调制)";
            this.columnHeader2.Width = 85;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Freq(频率)MHz";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Amp(幅度)dBm";
            this.columnHeader4.Width = 89;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Enable(激活)";
            this.columnHeader5.Width = 106;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Dura(时长)";
            this.columnHeader6.Width = 99;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "LowFreq(低端频点)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tb_Swp_f0
            // 
            this.m_tb_Swp_f0.Location = new System.Drawing.Point(129, 29);
            this.m_tb_Swp_f0.Name = "m_tb_Swp_f0";
            this.m_tb_Swp_f0.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Swp_f0.TabIndex = 26;
            this.m_tb_Swp_f0.Tag = "";
            this.m_tb_Swp_f0.Text = "1000";
            this.m_tb_Swp_f0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Swp_f0.TextChanged += new System.EventHandler(this.m_tb_Swp_f0_TextChanged);
            this.m_tb_Swp_f0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(214, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "MHz";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "HighFreq(高端频点)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tb_Swp_f1
            // 
            this.m_tb_Swp_f1.Location = new System.Drawing.Point(129, 54);
            this.m_tb_Swp_f1.Name = "m_tb_Swp_f1";
            this.m_tb_Swp_f1.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Swp_f1.TabIndex = 26;
            this.m_tb_Swp_f1.Tag = "";
            this.m_tb_Swp_f1.Text = "6000";
            this.m_tb_Swp_f1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Swp_f1.TextChanged += new System.EventHandler(this.m_tb_Swp_f1_TextChanged);
            this.m_tb_Swp_f1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(213, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "MHz";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "StepFreq(步进频率）";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tb_Swp_df
            // 
            this.m_tb_Swp_df.Location = new System.Drawing.Point(129, 78);
            this.m_tb_Swp_df.Name = "m_tb_Swp_df";
            this.m_tb_Swp_df.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Swp_df.TabIndex = 26;
            this.m_tb_Swp_df.Tag = "";
            this.m_tb_Swp_df.Text = "1000";
            this.m_tb_Swp_df.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Swp_df.TextChanged += new System.EventHandler(this.m_tb_Swp_df_TextChanged);
            this.m_tb_Swp_df.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(213, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(23, 12);
            this.label14.TabIndex = 14;
            this.label14.Text = "MHz";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "Amp(幅度)";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(211, 6);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 12);
            this.label16.TabIndex = 9;
            this.label16.Text = "dBm";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // m_tb_Swp_amp
            // 
            this.m_tb_Swp_amp.Location = new System.Drawing.Point(129, 3);
            this.m_tb_Swp_amp.Name = "m_tb_Swp_amp";
            this.m_tb_Swp_amp.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Swp_amp.TabIndex = 24;
            this.m_tb_Swp_amp.Tag = "";
            this.m_tb_Swp_amp.Text = "-60.00";
            this.m_tb_Swp_amp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Swp_amp.TextChanged += new System.EventHandler(this.m_tb_Swp_amp_TextChanged);
            this.m_tb_Swp_amp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc_Negative);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 105);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 12);
            this.label17.TabIndex = 17;
            this.label17.Text = "Direction(方向)";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_cmb_Sweep_Dir
            // 
            this.m_cmb_Sweep_Dir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmb_Sweep_Dir.DropDownWidth = 114;
            this.m_cmb_Sweep_Dir.FormattingEnabled = true;
            this.m_cmb_Sweep_Dir.Items.AddRange(new object[] {
            "Up(上行)",
            "Down下行",
            "Bidirection(双向)"});
            this.m_cmb_Sweep_Dir.Location = new System.Drawing.Point(129, 102);
            this.m_cmb_Sweep_Dir.Name = "m_cmb_Sweep_Dir";
            this.m_cmb_Sweep_Dir.Size = new System.Drawing.Size(82, 20);
            this.m_cmb_Sweep_Dir.TabIndex = 32;
            this.m_cmb_Sweep_Dir.Tag = "";
            this.m_cmb_Sweep_Dir.SelectedIndexChanged += new System.EventHandler(this.m_cmb_Sweep_Dir_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 132);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(119, 12);
            this.label18.TabIndex = 11;
            this.label18.Text = "DwellTime(驻留时间)";
            // 
            // m_tb_Swp_Stay
            // 
            this.m_tb_Swp_Stay.Location = new System.Drawing.Point(129, 129);
            this.m_tb_Swp_Stay.Name = "m_tb_Swp_Stay";
            this.m_tb_Swp_Stay.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Swp_Stay.TabIndex = 23;
            this.m_tb_Swp_Stay.Tag = "";
            this.m_tb_Swp_Stay.Text = "100";
            this.m_tb_Swp_Stay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Swp_Stay.TextChanged += new System.EventHandler(this.m_tb_Swp_Stay_TextChanged);
            this.m_tb_Swp_Stay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(217, 132);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(17, 12);
            this.label19.TabIndex = 10;
            this.label19.Text = "ms";
            // 
            // m_tb_Puls_f
            // 
            this.m_tb_Puls_f.Location = new System.Drawing.Point(129, 9);
            this.m_tb_Puls_f.Name = "m_tb_Puls_f";
            this.m_tb_Puls_f.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Puls_f.TabIndex = 26;
            this.m_tb_Puls_f.Tag = "";
            this.m_tb_Puls_f.Text = "6000";
            this.m_tb_Puls_f.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Puls_f.TextChanged += new System.EventHandler(this.m_tb_Puls_f_TextChanged);
            this.m_tb_Puls_f.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(214, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 12);
            this.label22.TabIndex = 14;
            this.label22.Text = "MHz";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(212, 45);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(23, 12);
            this.label23.TabIndex = 9;
            this.label23.Text = "dBm";
            // 
            // m_tb_Puls_Amp
            // 
            this.m_tb_Puls_Amp.Location = new System.Drawing.Point(129, 40);
            this.m_tb_Puls_Amp.Name = "m_tb_Puls_Amp";
            this.m_tb_Puls_Amp.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Puls_Amp.TabIndex = 24;
            this.m_tb_Puls_Amp.Tag = "";
            this.m_tb_Puls_Amp.Text = "-60.00";
            this.m_tb_Puls_Amp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Puls_Amp.TextChanged += new System.EventHandler(this.m_tb_Puls_Amp_TextChanged);
            this.m_tb_Puls_Amp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc_Negative);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 73);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(101, 12);
            this.label24.TabIndex = 11;
            this.label24.Text = "PulseWidth(脉宽)";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tb_Puls_T_p
            // 
            this.m_tb_Puls_T_p.Location = new System.Drawing.Point(129, 70);
            this.m_tb_Puls_T_p.Name = "m_tb_Puls_T_p";
            this.m_tb_Puls_T_p.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Puls_T_p.TabIndex = 23;
            this.m_tb_Puls_T_p.Tag = "";
            this.m_tb_Puls_T_p.Text = "1";
            this.m_tb_Puls_T_p.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Puls_T_p.TextChanged += new System.EventHandler(this.m_tb_Puls_T_p_TextChanged);
            this.m_tb_Puls_T_p.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(7, 102);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(101, 12);
            this.label26.TabIndex = 11;
            this.label26.Text = "PulseCycle(周期)";
            // 
            // m_tb_Puls_T_C
            // 
            this.m_tb_Puls_T_C.Location = new System.Drawing.Point(129, 98);
            this.m_tb_Puls_T_C.Name = "m_tb_Puls_T_C";
            this.m_tb_Puls_T_C.Size = new System.Drawing.Size(82, 21);
            this.m_tb_Puls_T_C.TabIndex = 23;
            this.m_tb_Puls_T_C.Tag = "";
            this.m_tb_Puls_T_C.Text = "2";
            this.m_tb_Puls_T_C.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_Puls_T_C.TextChanged += new System.EventHandler(this.m_tb_Puls_T_C_TextChanged);
            this.m_tb_Puls_T_C.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Number_Limit_Proc);
            // 
            // m_pan_Puls
            // 
            this.m_pan_Puls.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pan_Puls.Controls.Add(this.label25);
            this.m_pan_Puls.Controls.Add(this.label21);
            this.m_pan_Puls.Controls.Add(this.label20);
            this.m_pan_Puls.Controls.Add(this.label29);
            this.m_pan_Puls.Controls.Add(this.m_tb_Puls_f);
            this.m_pan_Puls.Controls.Add(this.label24);
            this.m_pan_Puls.Controls.Add(this.label26);
            this.m_pan_Puls.Controls.Add(this.m_tb_Puls_T_p);
            this.m_pan_Puls.Controls.Add(this.m_tb_Puls_T_C);
            this.m_pan_Puls.Controls.Add(this.label22);
            this.m_pan_Puls.Controls.Add(this.m_tb_Puls_Amp);
            this.m_pan_Puls.Controls.Add(this.label23);
            this.m_pan_Puls.Location = new System.Drawing.Point(775, 322);
            this.m_pan_Puls.Name = "m_pan_Puls";
            this.m_pan_Puls.Size = new System.Drawing.Size(245, 124);
            this.m_pan_Puls.TabIndex = 33;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(214, 74);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(17, 12);
            this.label25.TabIndex = 30;
            this.label25.Text = "ms";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(214, 101);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(17, 12);
            this.label21.TabIndex = 29;
            this.label21.Text = "ms";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 42);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(59, 12);
            this.label20.TabIndex = 28;
            this.label20.Text = "Amp(幅度)";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(7, 13);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 27;
            this.label29.Text = "Freq(频率)";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_pan_Sweep
            // 
            this.m_pan_Sweep.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.m_pan_Sweep.Controls.Add(this.m_tb_Swp_f0);
            this.m_pan_Sweep.Controls.Add(this.label1);
            this.m_pan_Sweep.Controls.Add(this.m_cmb_Sweep_Dir);
            this.m_pan_Sweep.Controls.Add(this.label17);
            this.m_pan_Sweep.Controls.Add(this.label3);
            this.m_pan_Sweep.Controls.Add(this.label5);
            this.m_pan_Sweep.Controls.Add(this.label18);
            this.m_pan_Sweep.Controls.Add(this.label15);
            this.m_pan_Sweep.Controls.Add(this.m_tb_Swp_f1);
            this.m_pan_Sweep.Controls.Add(this.m_tb_Swp_df);
            this.m_pan_Sweep.Controls.Add(this.m_tb_Swp_Stay);
            this.m_pan_Sweep.Controls.Add(this.label16);
            this.m_pan_Sweep.Controls.Add(this.m_tb_Swp_amp);
            this.m_pan_Sweep.Controls.Add(this.label2);
            this.m_pan_Sweep.Controls.Add(this.label4);
            this.m_pan_Sweep.Controls.Add(this.label14);
            this.m_pan_Sweep.Controls.Add(this.label19);
            this.m_pan_Sweep.Location = new System.Drawing.Point(774, 158);
            this.m_pan_Sweep.Name = "m_pan_Sweep";
            this.m_pan_Sweep.Size = new System.Drawing.Size(246, 155);
            this.m_pan_Sweep.TabIndex = 33;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(781, 40);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(125, 12);
            this.label28.TabIndex = 17;
            this.label28.Text = "Modulation(调制方式)";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_cmb_Modu
            // 
            this.m_cmb_Modu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmb_Modu.DropDownWidth = 150;
            this.m_cmb_Modu.FormattingEnabled = true;
            this.m_cmb_Modu.IntegralHeight = false;
            this.m_cmb_Modu.Items.AddRange(new object[] {
            "CW(单载波)",
            "SweepMoed(扫频模式)",
            "PulseMod(脉冲调制)"});
            this.m_cmb_Modu.Location = new System.Drawing.Point(912, 35);
            this.m_cmb_Modu.Name = "m_cmb_Modu";
            this.m_cmb_Modu.Size = new System.Drawing.Size(105, 20);
            this.m_cmb_Modu.TabIndex = 32;
            this.m_cmb_Modu.Tag = "";
            this.m_cmb_Modu.SelectedIndexChanged += new System.EventHandler(this.m_cmb_Modu_SelectedIndexChanged);
            // 
            // m_pan_Sys
            // 
            this.m_pan_Sys.BackColor = System.Drawing.SystemColors.Info;
            this.m_pan_Sys.Controls.Add(this.label6);
            this.m_pan_Sys.Controls.Add(this.label7);
            this.m_pan_Sys.Controls.Add(this.m_tb_Program_Freq);
            this.m_pan_Sys.Controls.Add(this.label10);
            this.m_pan_Sys.Controls.Add(this.label11);
            this.m_pan_Sys.Controls.Add(this.m_tb_Program_Amp);
            this.m_pan_Sys.Enabled = false;
            this.m_pan_Sys.Location = new System.Drawing.Point(773, 84);
            this.m_pan_Sys.Name = "m_pan_Sys";
            this.m_pan_Sys.Size = new System.Drawing.Size(246, 67);
            this.m_pan_Sys.TabIndex = 34;
            // 
            // m_bt_Program_Clear
            // 
            this.m_bt_Program_Clear.Location = new System.Drawing.Point(657, 297);
            this.m_bt_Program_Clear.Name = "m_bt_Program_Clear";
            this.m_bt_Program_Clear.Size = new System.Drawing.Size(107, 23);
            this.m_bt_Program_Clear.TabIndex = 35;
            this.m_bt_Program_Clear.Tag = "";
            this.m_bt_Program_Clear.Text = "Clear(清空设备)";
            this.m_bt_Program_Clear.UseVisualStyleBackColor = true;
            this.m_bt_Program_Clear.Click += new System.EventHandler(this.m_bt_Program_Clear_Click);
            // 
            // USB_Stick_Programer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_bt_Program_Clear);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.m_cmb_Modu);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.m_pan_Sys);
            this.Controls.Add(this.m_pan_Sweep);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.m_pan_Puls);
            this.Controls.Add(this.m_tb_Program_Type);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.m_bt_Program_Save);
            this.Controls.Add(this.m_tb_Program_Time);
            this.Controls.Add(this.m_bt_Program_Load);
            this.Controls.Add(this.m_bt_Program_Write);
            this.Controls.Add(this.m_bt_Program_Read);
            this.Controls.Add(this.m_tb_Program_En);
            this.Controls.Add(this.m_Program_ToBottom);
            this.Controls.Add(this.m_Program_ToTop);
            this.Controls.Add(this.m_Program_MoveDown);
            this.Controls.Add(this.m_Program_MoveUP);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.m_Program_Remove);
            this.Controls.Add(this.m_Program_New);
            this.Controls.Add(this.m_List);
            this.Name = "USB_Stick_Programer";
            this.Size = new System.Drawing.Size(1040, 451);
            this.Load += new System.EventHandler(this.USB_Stick_Programer_Load);
            this.m_pan_Puls.ResumeLayout(false);
            this.m_pan_Puls.PerformLayout();
            this.m_pan_Sweep.ResumeLayout(false);
            this.m_pan_Sweep.PerformLayout();
            this.m_pan_Sys.ResumeLayout(false);
            this.m_pan_Sys.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ComboBox m_tb_Program_Type;
        private System.Windows.Forms.Button m_bt_Program_Save;
        private System.Windows.Forms.Button m_bt_Program_Load;
        private System.Windows.Forms.Button m_bt_Program_Write;
        private System.Windows.Forms.Button m_bt_Program_Read;
        private System.Windows.Forms.CheckBox m_tb_Program_En;
        private System.Windows.Forms.TextBox m_tb_Program_Amp;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox m_tb_Program_Time;
        private System.Windows.Forms.TextBox m_tb_Program_Freq;
        private System.Windows.Forms.Button m_Program_ToBottom;
        private System.Windows.Forms.Button m_Program_ToTop;
        private System.Windows.Forms.Button m_Program_MoveDown;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button m_Program_MoveUP;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button m_Program_Remove;
        private System.Windows.Forms.Button m_Program_New;
        private System.Windows.Forms.ListView m_List;
        private System.Windows.Forms.ColumnHeader columnHeader0;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_tb_Swp_f0;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox m_tb_Swp_f1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox m_tb_Swp_df;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox m_tb_Swp_amp;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox m_cmb_Sweep_Dir;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox m_tb_Swp_Stay;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox m_tb_Puls_f;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox m_tb_Puls_Amp;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox m_tb_Puls_T_p;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox m_tb_Puls_T_C;
        private System.Windows.Forms.Panel m_pan_Puls;
        private System.Windows.Forms.Panel m_pan_Sweep;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox m_cmb_Modu;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel m_pan_Sys;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button m_bt_Program_Clear;
    }
}
