namespace GMB编辑工具
{
    partial class Form1
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.载入GMBtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.载入GMCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.创建注册表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOB转COTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.说明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CBMeteorMap = new System.Windows.Forms.CheckBox();
            this.BtnLoad = new System.Windows.Forms.Button();
            this.TextBoxRead3 = new System.Windows.Forms.TextBox();
            this.CBDES = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CBColor = new System.Windows.Forms.CheckBox();
            this.RedTextBox = new System.Windows.Forms.TextBox();
            this.GreenTextBox = new System.Windows.Forms.TextBox();
            this.BlueTextBox = new System.Windows.Forms.TextBox();
            this.AlphaTextBox = new System.Windows.Forms.TextBox();
            this.CBVerColor = new System.Windows.Forms.CheckBox();
            this.TBVerbegin = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TBVerend = new System.Windows.Forms.TextBox();
            this.TBAlpha = new System.Windows.Forms.TextBox();
            this.CBGMC = new System.Windows.Forms.CheckBox();
            this.GmbCheckBox = new System.Windows.Forms.CheckBox();
            this.CobCheckBox = new System.Windows.Forms.CheckBox();
            this.CBCOT = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.trackBarOpaque = new System.Windows.Forms.TrackBar();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.textBoxOpaque = new System.Windows.Forms.TextBox();
            this.TextBoxShareNum = new System.Windows.Forms.TextBox();
            this.BtnTwoSide = new System.Windows.Forms.Button();
            this.CBCutSize = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkedlistBoxShader = new System.Windows.Forms.CheckedListBox();
            this.checkedlistBoxTextures = new System.Windows.Forms.CheckedListBox();
            this.TB_ShaderName = new System.Windows.Forms.TextBox();
            this.BtnSelect = new System.Windows.Forms.Button();
            this.TBCut = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ModelCheckedList = new System.Windows.Forms.CheckedListBox();
            this.TBIndex = new System.Windows.Forms.TextBox();
            this.BtnAll = new System.Windows.Forms.Button();
            this.CBIndex = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.CBConfig = new System.Windows.Forms.CheckBox();
            this.TBBaoweiName = new System.Windows.Forms.TextBox();
            this.CBFilter = new System.Windows.Forms.CheckBox();
            this.CBAutoSet = new System.Windows.Forms.CheckBox();
            this.BtnCheckedBuff = new System.Windows.Forms.Button();
            this.BtnWriteFile = new System.Windows.Forms.Button();
            this.BtnChangeData = new System.Windows.Forms.Button();
            this.CBCandle = new System.Windows.Forms.CheckBox();
            this.Btn_Money = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.BtnGetPassword = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.comboBoxShader = new System.Windows.Forms.ComboBox();
            this.comboBox_CMD = new System.Windows.Forms.ComboBox();
            this.BTN_Cmd = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOpaque)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.载入GMBtoolStripMenuItem,
            this.载入GMCToolStripMenuItem,
            this.创建注册表ToolStripMenuItem,
            this.cOB转COTToolStripMenuItem,
            this.说明ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(200, 136);
            // 
            // 载入GMBtoolStripMenuItem
            // 
            this.载入GMBtoolStripMenuItem.Name = "载入GMBtoolStripMenuItem";
            this.载入GMBtoolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Enter";
            this.载入GMBtoolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.载入GMBtoolStripMenuItem.Text = "载入GMB";
            this.载入GMBtoolStripMenuItem.Click += new System.EventHandler(this.载入GMBtoolStripMenuItem_Click);
            // 
            // 载入GMCToolStripMenuItem
            // 
            this.载入GMCToolStripMenuItem.Name = "载入GMCToolStripMenuItem";
            this.载入GMCToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Delete";
            this.载入GMCToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.载入GMCToolStripMenuItem.Text = "载入GMC";
            this.载入GMCToolStripMenuItem.Click += new System.EventHandler(this.载入GMCToolStripMenuItem_Click);
            // 
            // 创建注册表ToolStripMenuItem
            // 
            this.创建注册表ToolStripMenuItem.Name = "创建注册表ToolStripMenuItem";
            this.创建注册表ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Num1";
            this.创建注册表ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.创建注册表ToolStripMenuItem.Text = "创建注册表";
            this.创建注册表ToolStripMenuItem.Click += new System.EventHandler(this.创建注册表ToolStripMenuItem_Click);
            // 
            // cOB转COTToolStripMenuItem
            // 
            this.cOB转COTToolStripMenuItem.Name = "cOB转COTToolStripMenuItem";
            this.cOB转COTToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Num2";
            this.cOB转COTToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.cOB转COTToolStripMenuItem.Text = "COB转COT";
            this.cOB转COTToolStripMenuItem.Click += new System.EventHandler(this.cOB转COTToolStripMenuItem_Click);
            // 
            // 说明ToolStripMenuItem
            // 
            this.说明ToolStripMenuItem.Name = "说明ToolStripMenuItem";
            this.说明ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Home";
            this.说明ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.说明ToolStripMenuItem.Text = "说明";
            this.说明ToolStripMenuItem.Click += new System.EventHandler(this.说明ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+End";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CBMeteorMap);
            this.groupBox2.Controls.Add(this.BtnLoad);
            this.groupBox2.Controls.Add(this.TextBoxRead3);
            this.groupBox2.Controls.Add(this.CBDES);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 440);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "文件";
            this.groupBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // CBMeteorMap
            // 
            this.CBMeteorMap.AutoSize = true;
            this.CBMeteorMap.Location = new System.Drawing.Point(120, 24);
            this.CBMeteorMap.Name = "CBMeteorMap";
            this.CBMeteorMap.Size = new System.Drawing.Size(84, 16);
            this.CBMeteorMap.TabIndex = 1;
            this.CBMeteorMap.Text = "流星地图";
            this.CBMeteorMap.UseVisualStyleBackColor = true;
            // 
            // BtnLoad
            // 
            this.BtnLoad.Location = new System.Drawing.Point(10, 18);
            this.BtnLoad.Name = "BtnLoad";
            this.BtnLoad.Size = new System.Drawing.Size(100, 28);
            this.BtnLoad.TabIndex = 0;
            this.BtnLoad.Text = "载入GMB";
            this.BtnLoad.UseVisualStyleBackColor = true;
            this.BtnLoad.Click += new System.EventHandler(this.BtnLoad_Click);
            // 
            // TextBoxRead3
            // 
            this.TextBoxRead3.Location = new System.Drawing.Point(10, 54);
            this.TextBoxRead3.Multiline = true;
            this.TextBoxRead3.Name = "TextBoxRead3";
            this.TextBoxRead3.ReadOnly = true;
            this.TextBoxRead3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBoxRead3.Size = new System.Drawing.Size(310, 376);
            this.TextBoxRead3.TabIndex = 3;
            // 
            // CBDES
            // 
            this.CBDES.AutoSize = true;
            this.CBDES.Enabled = false;
            this.CBDES.Location = new System.Drawing.Point(230, 24);
            this.CBDES.Name = "CBDES";
            this.CBDES.Size = new System.Drawing.Size(42, 16);
            this.CBDES.TabIndex = 2;
            this.CBDES.Text = "DES";
            this.CBDES.UseVisualStyleBackColor = true;
            this.CBDES.CheckedChanged += new System.EventHandler(this.CBFileReset_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CBColor);
            this.groupBox1.Controls.Add(this.RedTextBox);
            this.groupBox1.Controls.Add(this.GreenTextBox);
            this.groupBox1.Controls.Add(this.BlueTextBox);
            this.groupBox1.Controls.Add(this.AlphaTextBox);
            this.groupBox1.Controls.Add(this.CBVerColor);
            this.groupBox1.Controls.Add(this.TBVerbegin);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.TBVerend);
            this.groupBox1.Controls.Add(this.TBAlpha);
            this.groupBox1.Controls.Add(this.CBGMC);
            this.groupBox1.Controls.Add(this.GmbCheckBox);
            this.groupBox1.Controls.Add(this.CobCheckBox);
            this.groupBox1.Controls.Add(this.CBCOT);
            this.groupBox1.Location = new System.Drawing.Point(350, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 120);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "顶点着色 / 输出";
            this.groupBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // CBColor
            // 
            this.CBColor.AutoSize = true;
            this.CBColor.Location = new System.Drawing.Point(10, 22);
            this.CBColor.Name = "CBColor";
            this.CBColor.Size = new System.Drawing.Size(48, 16);
            this.CBColor.TabIndex = 0;
            this.CBColor.Text = "单色";
            this.CBColor.UseVisualStyleBackColor = true;
            this.CBColor.CheckedChanged += new System.EventHandler(this.CBColor_CheckedChanged);
            // 
            // RedTextBox
            // 
            this.RedTextBox.Location = new System.Drawing.Point(70, 20);
            this.RedTextBox.Name = "RedTextBox";
            this.RedTextBox.Size = new System.Drawing.Size(45, 21);
            this.RedTextBox.TabIndex = 1;
            this.RedTextBox.Text = "255";
            this.RedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC1_KeyPress);
            // 
            // GreenTextBox
            // 
            this.GreenTextBox.Location = new System.Drawing.Point(125, 20);
            this.GreenTextBox.Name = "GreenTextBox";
            this.GreenTextBox.Size = new System.Drawing.Size(45, 21);
            this.GreenTextBox.TabIndex = 2;
            this.GreenTextBox.Text = "255";
            this.GreenTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC1_KeyPress);
            // 
            // BlueTextBox
            // 
            this.BlueTextBox.Location = new System.Drawing.Point(180, 20);
            this.BlueTextBox.Name = "BlueTextBox";
            this.BlueTextBox.Size = new System.Drawing.Size(45, 21);
            this.BlueTextBox.TabIndex = 3;
            this.BlueTextBox.Text = "255";
            this.BlueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC1_KeyPress);
            // 
            // AlphaTextBox
            // 
            this.AlphaTextBox.Location = new System.Drawing.Point(235, 20);
            this.AlphaTextBox.Name = "AlphaTextBox";
            this.AlphaTextBox.Size = new System.Drawing.Size(45, 21);
            this.AlphaTextBox.TabIndex = 4;
            this.AlphaTextBox.Text = "255";
            this.AlphaTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC1_KeyPress);
            // 
            // CBVerColor
            // 
            this.CBVerColor.AutoSize = true;
            this.CBVerColor.Location = new System.Drawing.Point(10, 54);
            this.CBVerColor.Name = "CBVerColor";
            this.CBVerColor.Size = new System.Drawing.Size(48, 16);
            this.CBVerColor.TabIndex = 5;
            this.CBVerColor.Text = "渐变";
            this.CBVerColor.UseVisualStyleBackColor = true;
            this.CBVerColor.CheckedChanged += new System.EventHandler(this.CBVerColor_CheckedChanged);
            // 
            // TBVerbegin
            // 
            this.TBVerbegin.Location = new System.Drawing.Point(70, 52);
            this.TBVerbegin.Name = "TBVerbegin";
            this.TBVerbegin.Size = new System.Drawing.Size(45, 21);
            this.TBVerbegin.TabIndex = 6;
            this.TBVerbegin.Text = "0";
            this.TBVerbegin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC1_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(118, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "~";
            // 
            // TBVerend
            // 
            this.TBVerend.Location = new System.Drawing.Point(125, 52);
            this.TBVerend.Name = "TBVerend";
            this.TBVerend.Size = new System.Drawing.Size(45, 21);
            this.TBVerend.TabIndex = 8;
            this.TBVerend.Text = "255";
            this.TBVerend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC2_KeyPress);
            // 
            // TBAlpha
            // 
            this.TBAlpha.Location = new System.Drawing.Point(235, 52);
            this.TBAlpha.Name = "TBAlpha";
            this.TBAlpha.Size = new System.Drawing.Size(45, 21);
            this.TBAlpha.TabIndex = 9;
            this.TBAlpha.Text = "255";
            this.TBAlpha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBC1_KeyPress);
            // 
            // CBGMC
            // 
            this.CBGMC.AutoSize = true;
            this.CBGMC.Enabled = false;
            this.CBGMC.Location = new System.Drawing.Point(10, 90);
            this.CBGMC.Name = "CBGMC";
            this.CBGMC.Size = new System.Drawing.Size(42, 16);
            this.CBGMC.TabIndex = 10;
            this.CBGMC.Text = "GMC";
            this.CBGMC.UseVisualStyleBackColor = true;
            this.CBGMC.CheckedChanged += new System.EventHandler(this.CBGMC_CheckedChanged);
            // 
            // GmbCheckBox
            // 
            this.GmbCheckBox.AutoSize = true;
            this.GmbCheckBox.Enabled = false;
            this.GmbCheckBox.Location = new System.Drawing.Point(80, 90);
            this.GmbCheckBox.Name = "GmbCheckBox";
            this.GmbCheckBox.Size = new System.Drawing.Size(42, 16);
            this.GmbCheckBox.TabIndex = 11;
            this.GmbCheckBox.Text = "GMB";
            this.GmbCheckBox.UseVisualStyleBackColor = true;
            this.GmbCheckBox.CheckedChanged += new System.EventHandler(this.CBGMB_CheckedChanged);
            // 
            // CobCheckBox
            // 
            this.CobCheckBox.AutoSize = true;
            this.CobCheckBox.Enabled = false;
            this.CobCheckBox.Location = new System.Drawing.Point(150, 90);
            this.CobCheckBox.Name = "CobCheckBox";
            this.CobCheckBox.Size = new System.Drawing.Size(42, 16);
            this.CobCheckBox.TabIndex = 12;
            this.CobCheckBox.Text = "COB";
            this.CobCheckBox.UseVisualStyleBackColor = true;
            this.CobCheckBox.CheckedChanged += new System.EventHandler(this.CBCOB_CheckedChanged);
            // 
            // CBCOT
            // 
            this.CBCOT.AutoSize = true;
            this.CBCOT.Enabled = false;
            this.CBCOT.Location = new System.Drawing.Point(220, 90);
            this.CBCOT.Name = "CBCOT";
            this.CBCOT.Size = new System.Drawing.Size(42, 16);
            this.CBCOT.TabIndex = 13;
            this.CBCOT.Text = "COT";
            this.CBCOT.UseVisualStyleBackColor = true;
            this.CBCOT.CheckedChanged += new System.EventHandler(this.CBCOBT_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.progressBar1);
            this.groupBox5.Controls.Add(this.comboBox1);
            this.groupBox5.Controls.Add(this.trackBarOpaque);
            this.groupBox5.Controls.Add(this.comboBox3);
            this.groupBox5.Controls.Add(this.textBoxOpaque);
            this.groupBox5.Controls.Add(this.TextBoxShareNum);
            this.groupBox5.Controls.Add(this.BtnTwoSide);
            this.groupBox5.Controls.Add(this.CBCutSize);
            this.groupBox5.Location = new System.Drawing.Point(350, 140);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(300, 170);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "材质编辑";
            this.groupBox5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(10, 150);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(280, 12);
            this.progressBar1.TabIndex = 7;
            this.progressBar1.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "NORMAL",
            "ALPHACHANNEL",
            "COLORKEY"});
            this.comboBox1.Location = new System.Drawing.Point(10, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(130, 20);
            this.comboBox1.TabIndex = 0;
            // 
            // trackBarOpaque
            // 
            this.trackBarOpaque.Location = new System.Drawing.Point(10, 52);
            this.trackBarOpaque.Maximum = 100;
            this.trackBarOpaque.Name = "trackBarOpaque";
            this.trackBarOpaque.Size = new System.Drawing.Size(200, 45);
            this.trackBarOpaque.TabIndex = 2;
            this.trackBarOpaque.TickFrequency = 10;
            this.trackBarOpaque.Value = 100;
            this.trackBarOpaque.Scroll += new System.EventHandler(this.trackBarOpaque_Scroll);
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "DISABLE 1 0",
            "ENABLE 0 s",
            "ENABLE 0 sa",
            "ENABLE 0 1-s",
            "ENABLE 0 1-sa",
            "ENABLE sa sa",
            "ENABLE s 1",
            "ENABLE s 1-s",
            "ENABLE sa 1",
            "ENABLE sa 1-sa",
            "ENABLE 1 s",
            "ENABLE 1 sa",
            "ENABLE sa 0",
            "ENABLE 0 d",
            "ENABLE 0 1-d"});
            this.comboBox3.Location = new System.Drawing.Point(150, 20);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(140, 20);
            this.comboBox3.TabIndex = 1;
            // 
            // textBoxOpaque
            // 
            this.textBoxOpaque.Location = new System.Drawing.Point(220, 56);
            this.textBoxOpaque.Name = "textBoxOpaque";
            this.textBoxOpaque.ReadOnly = true;
            this.textBoxOpaque.Size = new System.Drawing.Size(70, 21);
            this.textBoxOpaque.TabIndex = 3;
            this.textBoxOpaque.Text = "1.000";
            // 
            // TextBoxShareNum
            // 
            this.TextBoxShareNum.Location = new System.Drawing.Point(10, 110);
            this.TextBoxShareNum.Name = "TextBoxShareNum";
            this.TextBoxShareNum.ReadOnly = true;
            this.TextBoxShareNum.Size = new System.Drawing.Size(100, 21);
            this.TextBoxShareNum.TabIndex = 4;
            // 
            // BtnTwoSide
            // 
            this.BtnTwoSide.BackgroundImage = global::GMB编辑工具.Properties.Resources.sw1;
            this.BtnTwoSide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnTwoSide.Location = new System.Drawing.Point(120, 106);
            this.BtnTwoSide.Name = "BtnTwoSide";
            this.BtnTwoSide.Size = new System.Drawing.Size(60, 28);
            this.BtnTwoSide.TabIndex = 5;
            this.toolTip1.SetToolTip(this.BtnTwoSide, "双面");
            this.BtnTwoSide.UseVisualStyleBackColor = true;
            this.BtnTwoSide.Click += new System.EventHandler(this.BtnTwoSide_Click);
            this.BtnTwoSide.MouseLeave += new System.EventHandler(this.BtnTwoSide_MouseLeave);
            this.BtnTwoSide.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnTwoSide_MouseMove);
            // 
            // CBCutSize
            // 
            this.CBCutSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBCutSize.FormattingEnabled = true;
            this.CBCutSize.Items.AddRange(new object[] {
            "30",
            "50",
            "100",
            "300",
            "500",
            "1000",
            "10000"});
            this.CBCutSize.Location = new System.Drawing.Point(200, 110);
            this.CBCutSize.Name = "CBCutSize";
            this.CBCutSize.Size = new System.Drawing.Size(90, 20);
            this.CBCutSize.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkedlistBoxShader);
            this.groupBox4.Controls.Add(this.checkedlistBoxTextures);
            this.groupBox4.Controls.Add(this.TB_ShaderName);
            this.groupBox4.Controls.Add(this.BtnSelect);
            this.groupBox4.Controls.Add(this.TBCut);
            this.groupBox4.Location = new System.Drawing.Point(660, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(330, 580);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "材质 / 贴图";
            this.groupBox4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // checkedlistBoxShader
            // 
            this.checkedlistBoxShader.CheckOnClick = true;
            this.checkedlistBoxShader.FormattingEnabled = true;
            this.checkedlistBoxShader.Location = new System.Drawing.Point(10, 20);
            this.checkedlistBoxShader.Name = "checkedlistBoxShader";
            this.checkedlistBoxShader.Size = new System.Drawing.Size(110, 484);
            this.checkedlistBoxShader.TabIndex = 0;
            this.checkedlistBoxShader.SelectedIndexChanged += new System.EventHandler(this.checkedlistBoxShader_SelectedIndexChanged_1);
            // 
            // checkedlistBoxTextures
            // 
            this.checkedlistBoxTextures.FormattingEnabled = true;
            this.checkedlistBoxTextures.Location = new System.Drawing.Point(130, 20);
            this.checkedlistBoxTextures.Name = "checkedlistBoxTextures";
            this.checkedlistBoxTextures.Size = new System.Drawing.Size(190, 484);
            this.checkedlistBoxTextures.TabIndex = 1;
            this.checkedlistBoxTextures.SelectedIndexChanged += new System.EventHandler(this.checkedlistBoxTextures_SelectedIndexChanged);
            this.checkedlistBoxTextures.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.checkedlistBoxTextures_MouseDoubleClick);
            this.checkedlistBoxTextures.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkedlistBoxTextures_MouseDown);
            // 
            // TB_ShaderName
            // 
            this.TB_ShaderName.Location = new System.Drawing.Point(10, 516);
            this.TB_ShaderName.Name = "TB_ShaderName";
            this.TB_ShaderName.Size = new System.Drawing.Size(180, 21);
            this.TB_ShaderName.TabIndex = 2;
            this.toolTip1.SetToolTip(this.TB_ShaderName, "贴图名查找");
            this.TB_ShaderName.TextChanged += new System.EventHandler(this.textBox1_TextChanged_1);
            this.TB_ShaderName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TB_ShaderName_MouseDoubleClick);
            // 
            // BtnSelect
            // 
            this.BtnSelect.Enabled = false;
            this.BtnSelect.Location = new System.Drawing.Point(200, 514);
            this.BtnSelect.Name = "BtnSelect";
            this.BtnSelect.Size = new System.Drawing.Size(120, 25);
            this.BtnSelect.TabIndex = 3;
            this.BtnSelect.Text = "全选/取消";
            this.BtnSelect.UseVisualStyleBackColor = true;
            this.BtnSelect.Click += new System.EventHandler(this.BtnEmpty_Click);
            // 
            // TBCut
            // 
            this.TBCut.Location = new System.Drawing.Point(10, 548);
            this.TBCut.Name = "TBCut";
            this.TBCut.Size = new System.Drawing.Size(180, 21);
            this.TBCut.TabIndex = 4;
            this.TBCut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TBCut_KeyPress);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ModelCheckedList);
            this.groupBox3.Controls.Add(this.TBIndex);
            this.groupBox3.Controls.Add(this.BtnAll);
            this.groupBox3.Controls.Add(this.CBIndex);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.CBConfig);
            this.groupBox3.Controls.Add(this.TBBaoweiName);
            this.groupBox3.Controls.Add(this.CBFilter);
            this.groupBox3.Controls.Add(this.CBAutoSet);
            this.groupBox3.Controls.Add(this.BtnCheckedBuff);
            this.groupBox3.Controls.Add(this.BtnWriteFile);
            this.groupBox3.Controls.Add(this.BtnChangeData);
            this.groupBox3.Location = new System.Drawing.Point(1000, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(260, 580);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "模型";
            this.groupBox3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // ModelCheckedList
            // 
            this.ModelCheckedList.CheckOnClick = true;
            this.ModelCheckedList.FormattingEnabled = true;
            this.ModelCheckedList.Location = new System.Drawing.Point(10, 20);
            this.ModelCheckedList.Name = "ModelCheckedList";
            this.ModelCheckedList.Size = new System.Drawing.Size(240, 324);
            this.ModelCheckedList.TabIndex = 0;
            this.ModelCheckedList.SelectedIndexChanged += new System.EventHandler(this.CLB_SelectedIndexChanged);
            this.ModelCheckedList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CLB_MouseDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 358);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "索引:";
            // 
            // TBIndex
            // 
            this.TBIndex.Location = new System.Drawing.Point(60, 354);
            this.TBIndex.Name = "TBIndex";
            this.TBIndex.Size = new System.Drawing.Size(110, 21);
            this.TBIndex.TabIndex = 2;
            this.TBIndex.TextChanged += new System.EventHandler(this.TBIndex_TextChanged);
            this.TBIndex.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TBIndex_MouseDoubleClick);
            // 
            // CBIndex
            // 
            this.CBIndex.AutoSize = true;
            this.CBIndex.ForeColor = System.Drawing.Color.Blue;
            this.CBIndex.Location = new System.Drawing.Point(180, 357);
            this.CBIndex.Name = "CBIndex";
            this.CBIndex.Size = new System.Drawing.Size(48, 16);
            this.CBIndex.TabIndex = 3;
            this.CBIndex.Text = "排他";
            this.CBIndex.UseVisualStyleBackColor = true;
            this.CBIndex.CheckedChanged += new System.EventHandler(this.CBIndex_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 388);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "包围盒:";
            // 
            // TBBaoweiName
            // 
            this.TBBaoweiName.Location = new System.Drawing.Point(60, 384);
            this.TBBaoweiName.Name = "TBBaoweiName";
            this.TBBaoweiName.Size = new System.Drawing.Size(110, 21);
            this.TBBaoweiName.TabIndex = 5;
            // 
            // BtnAll
            // 
            this.BtnAll.Enabled = false;
            this.BtnAll.Location = new System.Drawing.Point(180, 382);
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new System.Drawing.Size(70, 25);
            this.BtnAll.TabIndex = 6;
            this.BtnAll.Text = "全选";
            this.BtnAll.UseVisualStyleBackColor = true;
            this.BtnAll.Click += new System.EventHandler(this.BtnAll_Click);
            // 
            // CBConfig
            // 
            this.CBConfig.AutoSize = true;
            this.CBConfig.ForeColor = System.Drawing.Color.Teal;
            this.CBConfig.Location = new System.Drawing.Point(10, 418);
            this.CBConfig.Name = "CBConfig";
            this.CBConfig.Size = new System.Drawing.Size(72, 16);
            this.CBConfig.TabIndex = 7;
            this.CBConfig.Text = "使用配置";
            this.CBConfig.UseVisualStyleBackColor = true;
            this.CBConfig.CheckedChanged += new System.EventHandler(this.CBConfig_CheckedChanged);
            // 
            // CBFilter
            // 
            this.CBFilter.AutoSize = true;
            this.CBFilter.ForeColor = System.Drawing.Color.Teal;
            this.CBFilter.Location = new System.Drawing.Point(90, 418);
            this.CBFilter.Name = "CBFilter";
            this.CBFilter.Size = new System.Drawing.Size(72, 16);
            this.CBFilter.TabIndex = 8;
            this.CBFilter.Text = "清理材质";
            this.CBFilter.UseVisualStyleBackColor = true;
            this.CBFilter.CheckedChanged += new System.EventHandler(this.CBFilter_CheckedChanged);
            // 
            // CBAutoSet
            // 
            this.CBAutoSet.AutoSize = true;
            this.CBAutoSet.Enabled = false;
            this.CBAutoSet.ForeColor = System.Drawing.Color.Teal;
            this.CBAutoSet.Location = new System.Drawing.Point(170, 418);
            this.CBAutoSet.Name = "CBAutoSet";
            this.CBAutoSet.Size = new System.Drawing.Size(72, 16);
            this.CBAutoSet.TabIndex = 9;
            this.CBAutoSet.Text = "场景整理";
            this.CBAutoSet.UseVisualStyleBackColor = true;
            this.CBAutoSet.CheckedChanged += new System.EventHandler(this.CBAutoSet_CheckedChanged);
            // 
            // BtnCheckedBuff
            // 
            this.BtnCheckedBuff.Enabled = false;
            this.BtnCheckedBuff.Font = new System.Drawing.Font("楷体", 13F);
            this.BtnCheckedBuff.ForeColor = System.Drawing.Color.Green;
            this.BtnCheckedBuff.Location = new System.Drawing.Point(10, 446);
            this.BtnCheckedBuff.Name = "BtnCheckedBuff";
            this.BtnCheckedBuff.Size = new System.Drawing.Size(240, 36);
            this.BtnCheckedBuff.TabIndex = 10;
            this.BtnCheckedBuff.Text = "勾选材质应用";
            this.BtnCheckedBuff.UseVisualStyleBackColor = true;
            this.BtnCheckedBuff.Click += new System.EventHandler(this.BtnCheckedBuff_Click);
            this.BtnCheckedBuff.MouseLeave += new System.EventHandler(this.BtnCheckedBuff_MouseLeave);
            this.BtnCheckedBuff.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnCheckedBuff_MouseMove);
            // 
            // BtnChangeData
            // 
            this.BtnChangeData.Enabled = false;
            this.BtnChangeData.Font = new System.Drawing.Font("楷体", 13F);
            this.BtnChangeData.ForeColor = System.Drawing.Color.Green;
            this.BtnChangeData.Location = new System.Drawing.Point(10, 490);
            this.BtnChangeData.Name = "BtnChangeData";
            this.BtnChangeData.Size = new System.Drawing.Size(240, 36);
            this.BtnChangeData.TabIndex = 11;
            this.BtnChangeData.Text = "材质应用";
            this.BtnChangeData.UseVisualStyleBackColor = true;
            this.BtnChangeData.Click += new System.EventHandler(this.BtnChangeData_Click);
            this.BtnChangeData.MouseLeave += new System.EventHandler(this.BtnChangeData_MouseLeave);
            this.BtnChangeData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnChangeData_MouseMove);
            // 
            // BtnWriteFile
            // 
            this.BtnWriteFile.Enabled = false;
            this.BtnWriteFile.Font = new System.Drawing.Font("楷体", 13F);
            this.BtnWriteFile.ForeColor = System.Drawing.Color.Green;
            this.BtnWriteFile.Location = new System.Drawing.Point(10, 534);
            this.BtnWriteFile.Name = "BtnWriteFile";
            this.BtnWriteFile.Size = new System.Drawing.Size(240, 36);
            this.BtnWriteFile.TabIndex = 12;
            this.BtnWriteFile.Text = "生成文件";
            this.BtnWriteFile.UseVisualStyleBackColor = true;
            this.BtnWriteFile.Click += new System.EventHandler(this.BtnWriteFile_Click);
            this.BtnWriteFile.MouseLeave += new System.EventHandler(this.BtnWriteFile_MouseLeave);
            this.BtnWriteFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnWriteFile_MouseMove);
            // 
            // CBCandle
            // 
            this.CBCandle.AutoSize = true;
            this.CBCandle.Enabled = false;
            this.CBCandle.Location = new System.Drawing.Point(360, 325);
            this.CBCandle.Name = "CBCandle";
            this.CBCandle.Size = new System.Drawing.Size(72, 16);
            this.CBCandle.TabIndex = 5;
            this.CBCandle.Text = "烛火自用";
            this.CBCandle.UseVisualStyleBackColor = true;
            this.CBCandle.CheckedChanged += new System.EventHandler(this.CBCandle_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.BtnGetPassword);
            this.groupBox6.Location = new System.Drawing.Point(350, 356);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(300, 60);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "VIP";
            this.groupBox6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // BtnGetPassword
            // 
            this.BtnGetPassword.Location = new System.Drawing.Point(10, 20);
            this.BtnGetPassword.Name = "BtnGetPassword";
            this.BtnGetPassword.Size = new System.Drawing.Size(130, 28);
            this.BtnGetPassword.TabIndex = 0;
            this.BtnGetPassword.Text = "申请VIP";
            this.BtnGetPassword.UseVisualStyleBackColor = true;
            this.BtnGetPassword.Click += new System.EventHandler(this.BtnGetPassword_Click);
            // 
            // Btn_Money
            // 
            this.Btn_Money.Location = new System.Drawing.Point(500, 320);
            this.Btn_Money.Name = "Btn_Money";
            this.Btn_Money.Size = new System.Drawing.Size(140, 28);
            this.Btn_Money.TabIndex = 6;
            this.Btn_Money.Text = "捐助";
            this.Btn_Money.UseVisualStyleBackColor = true;
            this.Btn_Money.Click += new System.EventHandler(this.Btn_Money_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.comboBoxShader);
            this.groupBox7.Controls.Add(this.comboBox_CMD);
            this.groupBox7.Controls.Add(this.BTN_Cmd);
            this.groupBox7.Location = new System.Drawing.Point(12, 460);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(638, 132);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "命令";
            this.groupBox7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            // 
            // comboBoxShader
            // 
            this.comboBoxShader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShader.Enabled = false;
            this.comboBoxShader.FormattingEnabled = true;
            this.comboBoxShader.Items.AddRange(new object[] {
            "NORMAL",
            "TRANSP 水体+wallair"});
            this.comboBoxShader.Location = new System.Drawing.Point(10, 24);
            this.comboBoxShader.Name = "comboBoxShader";
            this.comboBoxShader.Size = new System.Drawing.Size(300, 20);
            this.comboBoxShader.TabIndex = 0;
            // 
            // comboBox_CMD
            // 
            this.comboBox_CMD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CMD.FormattingEnabled = true;
            this.comboBox_CMD.Items.AddRange(new object[] {
            "tpz模型材质整理工具 (贴图整理)",
            "GMB查看坐标",
            "重新启动",
            "烛火文件包",
            "武器属性",
            "gmb转gmc",
            "gmc转gmb",
            "COB转COT",
            "创建注册表",
            "帮助文件",
            "退出"});
            this.comboBox_CMD.Location = new System.Drawing.Point(10, 60);
            this.comboBox_CMD.Name = "comboBox_CMD";
            this.comboBox_CMD.Size = new System.Drawing.Size(300, 20);
            this.comboBox_CMD.TabIndex = 1;
            // 
            // BTN_Cmd
            // 
            this.BTN_Cmd.Location = new System.Drawing.Point(320, 56);
            this.BTN_Cmd.Name = "BTN_Cmd";
            this.BTN_Cmd.Size = new System.Drawing.Size(100, 28);
            this.BTN_Cmd.TabIndex = 2;
            this.BTN_Cmd.Text = "执行";
            this.BTN_Cmd.UseVisualStyleBackColor = true;
            this.BTN_Cmd.Click += new System.EventHandler(this.BTN_Cmd_Click);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1272, 604);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.CBCandle);
            this.Controls.Add(this.Btn_Money);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.KeyPreview = true;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GMB编辑工具";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOpaque)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
