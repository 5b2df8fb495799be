using System;

namespace GRIB2AppTools
{
	public partial class frm002_AreaSelect : System.Windows.Forms.Form
	{
		//Form は、コンポーネント一覧に後処理を実行するために dispose をオーバーライドします。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Windows フォーム デザイナで必要です。
		private System.ComponentModel.IContainer components = null;

		//メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使って変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm002_AreaSelect));
			this.grpSetupDate = new System.Windows.Forms.GroupBox();
			this.cmbEd5 = new System.Windows.Forms.ComboBox();
			this.label32 = new System.Windows.Forms.Label();
			this.cmbSt5 = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.cmbSt4 = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cmbEd4 = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.cmbSt1 = new System.Windows.Forms.ComboBox();
			this.cmbSt2 = new System.Windows.Forms.ComboBox();
			this.cmbSt3 = new System.Windows.Forms.ComboBox();
			this.cmbEd1 = new System.Windows.Forms.ComboBox();
			this.cmbEd2 = new System.Windows.Forms.ComboBox();
			this.cmbEd3 = new System.Windows.Forms.ComboBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label9 = new System.Windows.Forms.Label();
			this.Label10 = new System.Windows.Forms.Label();
			this.Label11 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label17 = new System.Windows.Forms.Label();
			this.chkSaveIdoKeidoDir = new System.Windows.Forms.CheckBox();
			this.Label30 = new System.Windows.Forms.Label();
			this.Label29 = new System.Windows.Forms.Label();
			this.Label28 = new System.Windows.Forms.Label();
			this.Label27 = new System.Windows.Forms.Label();
			this.grpOutDataDir = new System.Windows.Forms.GroupBox();
			this.btnOutFiles = new System.Windows.Forms.Button();
			this.txtGRIBFileOut = new System.Windows.Forms.TextBox();
			this.chkSaveKeidoDir = new System.Windows.Forms.CheckBox();
			this.chkSaveIdoDir = new System.Windows.Forms.CheckBox();
			this.cmbOutType = new System.Windows.Forms.ComboBox();
			this.txtSubFile = new System.Windows.Forms.ComboBox();
			this.lblFileTypeMsg = new System.Windows.Forms.Label();
			this.grpInDataDir = new System.Windows.Forms.GroupBox();
			this.lblFileDemoMsg = new System.Windows.Forms.Label();
			this.btnInFiles = new System.Windows.Forms.Button();
			this.txtGRIBFileIn = new System.Windows.Forms.TextBox();
			this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblMsgSt = new System.Windows.Forms.ToolStripStatusLabel();
			this.proBarLog = new System.Windows.Forms.ToolStripProgressBar();
			this.lblMsgEd = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnSetup = new System.Windows.Forms.Button();
			this.Label26 = new System.Windows.Forms.Label();
			this.Label25 = new System.Windows.Forms.Label();
			this.txtKeidoCnt = new System.Windows.Forms.TextBox();
			this.lblMsg02 = new System.Windows.Forms.Label();
			this.Label24 = new System.Windows.Forms.Label();
			this.Label23 = new System.Windows.Forms.Label();
			this.chkStop = new System.Windows.Forms.CheckBox();
			this.lblMsg01 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.Label22 = new System.Windows.Forms.Label();
			this.Label21 = new System.Windows.Forms.Label();
			this.Label16 = new System.Windows.Forms.Label();
			this.txtIdoCnt = new System.Windows.Forms.TextBox();
			this.Label20 = new System.Windows.Forms.Label();
			this.Label18 = new System.Windows.Forms.Label();
			this.Label19 = new System.Windows.Forms.Label();
			this.btnGo = new System.Windows.Forms.Button();
			this.Label5 = new System.Windows.Forms.Label();
			this.txtIdoEd = new System.Windows.Forms.TextBox();
			this.chkAllArea = new System.Windows.Forms.CheckBox();
			this.txtKeidoEd = new System.Windows.Forms.TextBox();
			this.txtIdoSt = new System.Windows.Forms.TextBox();
			this.grpSetupIdoKeido = new System.Windows.Forms.GroupBox();
			this.txtKeidoSt = new System.Windows.Forms.TextBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.grpSetupOptions = new System.Windows.Forms.GroupBox();
			this.rBtnFileAdd = new System.Windows.Forms.RadioButton();
			this.rBtnFileNew = new System.Windows.Forms.RadioButton();
			this.grpSetupType = new System.Windows.Forms.GroupBox();
			this.lblMeshType = new System.Windows.Forms.Label();
			this.btnSwlectOut = new System.Windows.Forms.Button();
			this.grpSetupDate.SuspendLayout();
			this.grpOutDataDir.SuspendLayout();
			this.grpInDataDir.SuspendLayout();
			this.StatusStrip1.SuspendLayout();
			this.grpSetupIdoKeido.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
			this.grpSetupOptions.SuspendLayout();
			this.grpSetupType.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSetupDate
			// 
			this.grpSetupDate.Controls.Add(this.cmbEd5);
			this.grpSetupDate.Controls.Add(this.label32);
			this.grpSetupDate.Controls.Add(this.cmbSt5);
			this.grpSetupDate.Controls.Add(this.label31);
			this.grpSetupDate.Controls.Add(this.cmbSt4);
			this.grpSetupDate.Controls.Add(this.label15);
			this.grpSetupDate.Controls.Add(this.cmbEd4);
			this.grpSetupDate.Controls.Add(this.label14);
			this.grpSetupDate.Controls.Add(this.Label13);
			this.grpSetupDate.Controls.Add(this.cmbSt1);
			this.grpSetupDate.Controls.Add(this.cmbSt2);
			this.grpSetupDate.Controls.Add(this.cmbSt3);
			this.grpSetupDate.Controls.Add(this.cmbEd1);
			this.grpSetupDate.Controls.Add(this.cmbEd2);
			this.grpSetupDate.Controls.Add(this.cmbEd3);
			this.grpSetupDate.Controls.Add(this.Label1);
			this.grpSetupDate.Controls.Add(this.Label9);
			this.grpSetupDate.Controls.Add(this.Label10);
			this.grpSetupDate.Controls.Add(this.Label11);
			this.grpSetupDate.Controls.Add(this.Label8);
			this.grpSetupDate.Controls.Add(this.Label7);
			this.grpSetupDate.Controls.Add(this.Label6);
			this.grpSetupDate.Controls.Add(this.Label4);
			this.grpSetupDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSetupDate.Location = new System.Drawing.Point(6, 125);
			this.grpSetupDate.Name = "grpSetupDate";
			this.grpSetupDate.Size = new System.Drawing.Size(806, 70);
			this.grpSetupDate.TabIndex = 27;
			this.grpSetupDate.TabStop = false;
			this.grpSetupDate.Text = "日付時刻範囲指定";
			// 
			// cmbEd5
			// 
			this.cmbEd5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEd5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbEd5.FormattingEnabled = true;
			this.cmbEd5.Location = new System.Drawing.Point(701, 30);
			this.cmbEd5.Name = "cmbEd5";
			this.cmbEd5.Size = new System.Drawing.Size(40, 20);
			this.cmbEd5.TabIndex = 35;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(742, 33);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(17, 12);
			this.label32.TabIndex = 36;
			this.label32.Text = "分";
			// 
			// cmbSt5
			// 
			this.cmbSt5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSt5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbSt5.FormattingEnabled = true;
			this.cmbSt5.Location = new System.Drawing.Point(302, 31);
			this.cmbSt5.Name = "cmbSt5";
			this.cmbSt5.Size = new System.Drawing.Size(40, 20);
			this.cmbSt5.TabIndex = 33;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(343, 34);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(17, 12);
			this.label31.TabIndex = 34;
			this.label31.Text = "分";
			// 
			// cmbSt4
			// 
			this.cmbSt4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSt4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbSt4.FormattingEnabled = true;
			this.cmbSt4.Location = new System.Drawing.Point(238, 31);
			this.cmbSt4.Name = "cmbSt4";
			this.cmbSt4.Size = new System.Drawing.Size(40, 20);
			this.cmbSt4.TabIndex = 31;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(279, 34);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(17, 12);
			this.label15.TabIndex = 32;
			this.label15.Text = "時";
			// 
			// cmbEd4
			// 
			this.cmbEd4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEd4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbEd4.FormattingEnabled = true;
			this.cmbEd4.Location = new System.Drawing.Point(641, 30);
			this.cmbEd4.Name = "cmbEd4";
			this.cmbEd4.Size = new System.Drawing.Size(40, 20);
			this.cmbEd4.TabIndex = 29;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(682, 33);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(17, 12);
			this.label14.TabIndex = 30;
			this.label14.Text = "時";
			// 
			// Label13
			// 
			this.Label13.AutoSize = true;
			this.Label13.Location = new System.Drawing.Point(394, 35);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(17, 12);
			this.Label13.TabIndex = 28;
			this.Label13.Text = "～";
			// 
			// cmbSt1
			// 
			this.cmbSt1.BackColor = System.Drawing.SystemColors.Window;
			this.cmbSt1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSt1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbSt1.FormattingEnabled = true;
			this.cmbSt1.Location = new System.Drawing.Point(40, 32);
			this.cmbSt1.Name = "cmbSt1";
			this.cmbSt1.Size = new System.Drawing.Size(56, 20);
			this.cmbSt1.TabIndex = 15;
			this.cmbSt1.SelectedIndexChanged += new System.EventHandler(this.cmbSt1_SelectedIndexChanged);
			// 
			// cmbSt2
			// 
			this.cmbSt2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSt2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbSt2.FormattingEnabled = true;
			this.cmbSt2.Location = new System.Drawing.Point(116, 31);
			this.cmbSt2.Name = "cmbSt2";
			this.cmbSt2.Size = new System.Drawing.Size(40, 20);
			this.cmbSt2.TabIndex = 16;
			this.cmbSt2.SelectedIndexChanged += new System.EventHandler(this.cmbSt2_SelectedIndexChanged);
			// 
			// cmbSt3
			// 
			this.cmbSt3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSt3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbSt3.FormattingEnabled = true;
			this.cmbSt3.Location = new System.Drawing.Point(174, 31);
			this.cmbSt3.Name = "cmbSt3";
			this.cmbSt3.Size = new System.Drawing.Size(40, 20);
			this.cmbSt3.TabIndex = 19;
			// 
			// cmbEd1
			// 
			this.cmbEd1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEd1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbEd1.FormattingEnabled = true;
			this.cmbEd1.Location = new System.Drawing.Point(441, 31);
			this.cmbEd1.Name = "cmbEd1";
			this.cmbEd1.Size = new System.Drawing.Size(56, 20);
			this.cmbEd1.TabIndex = 22;
			this.cmbEd1.SelectedIndexChanged += new System.EventHandler(this.cmbEd1_SelectedIndexChanged);
			// 
			// cmbEd2
			// 
			this.cmbEd2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEd2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbEd2.FormattingEnabled = true;
			this.cmbEd2.Location = new System.Drawing.Point(518, 30);
			this.cmbEd2.Name = "cmbEd2";
			this.cmbEd2.Size = new System.Drawing.Size(40, 20);
			this.cmbEd2.TabIndex = 23;
			this.cmbEd2.SelectedIndexChanged += new System.EventHandler(this.cmbEd2_SelectedIndexChanged);
			// 
			// cmbEd3
			// 
			this.cmbEd3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEd3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbEd3.FormattingEnabled = true;
			this.cmbEd3.Location = new System.Drawing.Point(577, 30);
			this.cmbEd3.Name = "cmbEd3";
			this.cmbEd3.Size = new System.Drawing.Size(40, 20);
			this.cmbEd3.TabIndex = 26;
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(618, 33);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(17, 12);
			this.Label1.TabIndex = 27;
			this.Label1.Text = "日";
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.Location = new System.Drawing.Point(560, 33);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(17, 12);
			this.Label9.TabIndex = 25;
			this.Label9.Text = "月";
			// 
			// Label10
			// 
			this.Label10.AutoSize = true;
			this.Label10.Location = new System.Drawing.Point(500, 34);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(17, 12);
			this.Label10.TabIndex = 24;
			this.Label10.Text = "年";
			// 
			// Label11
			// 
			this.Label11.AutoSize = true;
			this.Label11.Location = new System.Drawing.Point(439, 16);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(77, 12);
			this.Label11.TabIndex = 21;
			this.Label11.Text = "終了日付時刻";
			// 
			// Label8
			// 
			this.Label8.AutoSize = true;
			this.Label8.Location = new System.Drawing.Point(215, 34);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(17, 12);
			this.Label8.TabIndex = 20;
			this.Label8.Text = "日";
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.Location = new System.Drawing.Point(157, 34);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(17, 12);
			this.Label7.TabIndex = 18;
			this.Label7.Text = "月";
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(98, 35);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(17, 12);
			this.Label6.TabIndex = 17;
			this.Label6.Text = "年";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(38, 17);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(77, 12);
			this.Label4.TabIndex = 9;
			this.Label4.Text = "開始日付時刻";
			// 
			// Label17
			// 
			this.Label17.AutoSize = true;
			this.Label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label17.ForeColor = System.Drawing.Color.White;
			this.Label17.Location = new System.Drawing.Point(160, 126);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(17, 12);
			this.Label17.TabIndex = 39;
			this.Label17.Text = "↓";
			// 
			// chkSaveIdoKeidoDir
			// 
			this.chkSaveIdoKeidoDir.AutoSize = true;
			this.chkSaveIdoKeidoDir.Location = new System.Drawing.Point(18, 50);
			this.chkSaveIdoKeidoDir.Name = "chkSaveIdoKeidoDir";
			this.chkSaveIdoKeidoDir.Size = new System.Drawing.Size(324, 16);
			this.chkSaveIdoKeidoDir.TabIndex = 32;
			this.chkSaveIdoKeidoDir.Text = "緯度x経度単位出力(低速)   出力ファイル名 : 緯度x経度.csv";
			this.chkSaveIdoKeidoDir.UseVisualStyleBackColor = true;
			this.chkSaveIdoKeidoDir.CheckedChanged += new System.EventHandler(this.chkSaveIdoKeidoDir_CheckedChanged);
			// 
			// Label30
			// 
			this.Label30.AutoSize = true;
			this.Label30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label30.ForeColor = System.Drawing.Color.White;
			this.Label30.Location = new System.Drawing.Point(270, 119);
			this.Label30.Name = "Label30";
			this.Label30.Size = new System.Drawing.Size(17, 12);
			this.Label30.TabIndex = 54;
			this.Label30.Text = "→";
			// 
			// Label29
			// 
			this.Label29.AutoSize = true;
			this.Label29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label29.ForeColor = System.Drawing.Color.White;
			this.Label29.Location = new System.Drawing.Point(256, 119);
			this.Label29.Name = "Label29";
			this.Label29.Size = new System.Drawing.Size(17, 12);
			this.Label29.TabIndex = 53;
			this.Label29.Text = "―";
			// 
			// Label28
			// 
			this.Label28.AutoSize = true;
			this.Label28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label28.ForeColor = System.Drawing.Color.White;
			this.Label28.Location = new System.Drawing.Point(200, 119);
			this.Label28.Name = "Label28";
			this.Label28.Size = new System.Drawing.Size(17, 12);
			this.Label28.TabIndex = 52;
			this.Label28.Text = "―";
			// 
			// Label27
			// 
			this.Label27.AutoSize = true;
			this.Label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label27.ForeColor = System.Drawing.Color.White;
			this.Label27.Location = new System.Drawing.Point(188, 119);
			this.Label27.Name = "Label27";
			this.Label27.Size = new System.Drawing.Size(17, 12);
			this.Label27.TabIndex = 51;
			this.Label27.Text = "―";
			// 
			// grpOutDataDir
			// 
			this.grpOutDataDir.Controls.Add(this.btnOutFiles);
			this.grpOutDataDir.Controls.Add(this.txtGRIBFileOut);
			this.grpOutDataDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpOutDataDir.Location = new System.Drawing.Point(6, 75);
			this.grpOutDataDir.Name = "grpOutDataDir";
			this.grpOutDataDir.Size = new System.Drawing.Size(806, 44);
			this.grpOutDataDir.TabIndex = 31;
			this.grpOutDataDir.TabStop = false;
			this.grpOutDataDir.Text = "抽出変換先のディレクトリ指定";
			// 
			// btnOutFiles
			// 
			this.btnOutFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOutFiles.Location = new System.Drawing.Point(752, 15);
			this.btnOutFiles.Name = "btnOutFiles";
			this.btnOutFiles.Size = new System.Drawing.Size(46, 20);
			this.btnOutFiles.TabIndex = 16;
			this.btnOutFiles.Text = "...";
			this.btnOutFiles.Click += new System.EventHandler(this.btnOutFiles_Click);
			// 
			// txtGRIBFileOut
			// 
			this.txtGRIBFileOut.BackColor = System.Drawing.Color.White;
			this.txtGRIBFileOut.Location = new System.Drawing.Point(7, 16);
			this.txtGRIBFileOut.Name = "txtGRIBFileOut";
			this.txtGRIBFileOut.ReadOnly = true;
			this.txtGRIBFileOut.Size = new System.Drawing.Size(738, 19);
			this.txtGRIBFileOut.TabIndex = 15;
			// 
			// chkSaveKeidoDir
			// 
			this.chkSaveKeidoDir.AutoSize = true;
			this.chkSaveKeidoDir.Location = new System.Drawing.Point(18, 72);
			this.chkSaveKeidoDir.Name = "chkSaveKeidoDir";
			this.chkSaveKeidoDir.Size = new System.Drawing.Size(308, 16);
			this.chkSaveKeidoDir.TabIndex = 31;
			this.chkSaveKeidoDir.Text = "経度単位出力       (高速)   出力ファイル名 : 年_経度.csv";
			this.chkSaveKeidoDir.UseVisualStyleBackColor = true;
			this.chkSaveKeidoDir.CheckedChanged += new System.EventHandler(this.chkSaveKeidoDir_CheckedChanged);
			// 
			// chkSaveIdoDir
			// 
			this.chkSaveIdoDir.AutoSize = true;
			this.chkSaveIdoDir.Location = new System.Drawing.Point(18, 94);
			this.chkSaveIdoDir.Name = "chkSaveIdoDir";
			this.chkSaveIdoDir.Size = new System.Drawing.Size(308, 16);
			this.chkSaveIdoDir.TabIndex = 30;
			this.chkSaveIdoDir.Text = "緯度単位出力       (中速)   出力ファイル名 : 年_緯度.csv";
			this.chkSaveIdoDir.UseVisualStyleBackColor = true;
			this.chkSaveIdoDir.CheckedChanged += new System.EventHandler(this.chkSaveIdoDir_CheckedChanged);
			// 
			// cmbOutType
			// 
			this.cmbOutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOutType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmbOutType.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.cmbOutType.FormattingEnabled = true;
			this.cmbOutType.Location = new System.Drawing.Point(6, 18);
			this.cmbOutType.Name = "cmbOutType";
			this.cmbOutType.Size = new System.Drawing.Size(298, 20);
			this.cmbOutType.TabIndex = 17;
			this.cmbOutType.SelectedIndexChanged += new System.EventHandler(this.cmbOutType_SelectedIndexChanged);
			// 
			// txtSubFile
			// 
			this.txtSubFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtSubFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.txtSubFile.FormattingEnabled = true;
			this.txtSubFile.Location = new System.Drawing.Point(680, 15);
			this.txtSubFile.Name = "txtSubFile";
			this.txtSubFile.Size = new System.Drawing.Size(63, 20);
			this.txtSubFile.TabIndex = 27;
			this.txtSubFile.SelectedIndexChanged += new System.EventHandler(this.txtSubFile_SelectedIndexChanged);
			// 
			// lblFileTypeMsg
			// 
			this.lblFileTypeMsg.Location = new System.Drawing.Point(385, 18);
			this.lblFileTypeMsg.Name = "lblFileTypeMsg";
			this.lblFileTypeMsg.Size = new System.Drawing.Size(289, 17);
			this.lblFileTypeMsg.TabIndex = 23;
			this.lblFileTypeMsg.Text = "アメダス元データの拡張子(BIN,CSV)";
			this.lblFileTypeMsg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpInDataDir
			// 
			this.grpInDataDir.Controls.Add(this.lblFileDemoMsg);
			this.grpInDataDir.Controls.Add(this.txtSubFile);
			this.grpInDataDir.Controls.Add(this.lblFileTypeMsg);
			this.grpInDataDir.Controls.Add(this.btnInFiles);
			this.grpInDataDir.Controls.Add(this.txtGRIBFileIn);
			this.grpInDataDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpInDataDir.Location = new System.Drawing.Point(6, 2);
			this.grpInDataDir.Name = "grpInDataDir";
			this.grpInDataDir.Size = new System.Drawing.Size(806, 67);
			this.grpInDataDir.TabIndex = 29;
			this.grpInDataDir.TabStop = false;
			this.grpInDataDir.Text = "GPV形式(GRIB2)ファイルのディレクトリ指定";
			// 
			// lblFileDemoMsg
			// 
			this.lblFileDemoMsg.ForeColor = System.Drawing.Color.Red;
			this.lblFileDemoMsg.Location = new System.Drawing.Point(8, 27);
			this.lblFileDemoMsg.Name = "lblFileDemoMsg";
			this.lblFileDemoMsg.Size = new System.Drawing.Size(392, 12);
			this.lblFileDemoMsg.TabIndex = 28;
			this.lblFileDemoMsg.Text = "-";
			this.lblFileDemoMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnInFiles
			// 
			this.btnInFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnInFiles.Location = new System.Drawing.Point(752, 42);
			this.btnInFiles.Name = "btnInFiles";
			this.btnInFiles.Size = new System.Drawing.Size(46, 20);
			this.btnInFiles.TabIndex = 16;
			this.btnInFiles.Text = "...";
			this.btnInFiles.Click += new System.EventHandler(this.btnInFiles_Click);
			// 
			// txtGRIBFileIn
			// 
			this.txtGRIBFileIn.BackColor = System.Drawing.Color.White;
			this.txtGRIBFileIn.Location = new System.Drawing.Point(7, 42);
			this.txtGRIBFileIn.Name = "txtGRIBFileIn";
			this.txtGRIBFileIn.ReadOnly = true;
			this.txtGRIBFileIn.Size = new System.Drawing.Size(738, 19);
			this.txtGRIBFileIn.TabIndex = 15;
			// 
			// StatusStrip1
			// 
			this.StatusStrip1.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMsgSt,
            this.proBarLog,
            this.lblMsgEd,
            this.lblStatus});
			this.StatusStrip1.Location = new System.Drawing.Point(0, 397);
			this.StatusStrip1.Name = "StatusStrip1";
			this.StatusStrip1.Size = new System.Drawing.Size(816, 28);
			this.StatusStrip1.TabIndex = 30;
			this.StatusStrip1.Text = "StatusStrip1";
			// 
			// lblMsgSt
			// 
			this.lblMsgSt.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.lblMsgSt.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMsgSt.Name = "lblMsgSt";
			this.lblMsgSt.Size = new System.Drawing.Size(143, 23);
			this.lblMsgSt.Text = "2017/12/24 00:00:00";
			// 
			// proBarLog
			// 
			this.proBarLog.Font = new System.Drawing.Font("Times New Roman", 12F);
			this.proBarLog.Name = "proBarLog";
			this.proBarLog.Size = new System.Drawing.Size(250, 22);
			this.proBarLog.Value = 50;
			// 
			// lblMsgEd
			// 
			this.lblMsgEd.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
			this.lblMsgEd.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMsgEd.Name = "lblMsgEd";
			this.lblMsgEd.Size = new System.Drawing.Size(143, 23);
			this.lblMsgEd.Text = "2017/12/24 12:35:59";
			// 
			// lblStatus
			// 
			this.lblStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.lblStatus.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(263, 23);
			this.lblStatus.Spring = true;
			this.lblStatus.Text = "175[123/123] / 175  (01時間02分 )";
			// 
			// btnSetup
			// 
			this.btnSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSetup.Location = new System.Drawing.Point(341, 152);
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Size = new System.Drawing.Size(70, 34);
			this.btnSetup.TabIndex = 55;
			this.btnSetup.Text = "参　照";
			this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
			// 
			// Label26
			// 
			this.Label26.AutoSize = true;
			this.Label26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label26.ForeColor = System.Drawing.Color.White;
			this.Label26.Location = new System.Drawing.Point(217, 102);
			this.Label26.Name = "Label26";
			this.Label26.Size = new System.Drawing.Size(41, 12);
			this.Label26.TabIndex = 49;
			this.Label26.Text = "格子数";
			// 
			// Label25
			// 
			this.Label25.AutoSize = true;
			this.Label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label25.ForeColor = System.Drawing.Color.White;
			this.Label25.Location = new System.Drawing.Point(174, 119);
			this.Label25.Name = "Label25";
			this.Label25.Size = new System.Drawing.Size(17, 12);
			this.Label25.TabIndex = 48;
			this.Label25.Text = "―";
			// 
			// txtKeidoCnt
			// 
			this.txtKeidoCnt.BackColor = System.Drawing.Color.White;
			this.txtKeidoCnt.Location = new System.Drawing.Point(217, 116);
			this.txtKeidoCnt.Name = "txtKeidoCnt";
			this.txtKeidoCnt.ReadOnly = true;
			this.txtKeidoCnt.Size = new System.Drawing.Size(40, 19);
			this.txtKeidoCnt.TabIndex = 50;
			this.txtKeidoCnt.Text = "80";
			this.txtKeidoCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblMsg02
			// 
			this.lblMsg02.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMsg02.Location = new System.Drawing.Point(588, 496);
			this.lblMsg02.Name = "lblMsg02";
			this.lblMsg02.Size = new System.Drawing.Size(197, 21);
			this.lblMsg02.TabIndex = 34;
			this.lblMsg02.Text = "残り : 6日18時間";
			this.lblMsg02.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Label24
			// 
			this.Label24.AutoSize = true;
			this.Label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label24.ForeColor = System.Drawing.Color.White;
			this.Label24.Location = new System.Drawing.Point(144, 119);
			this.Label24.Name = "Label24";
			this.Label24.Size = new System.Drawing.Size(17, 12);
			this.Label24.TabIndex = 47;
			this.Label24.Text = "―";
			// 
			// Label23
			// 
			this.Label23.AutoSize = true;
			this.Label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label23.ForeColor = System.Drawing.Color.White;
			this.Label23.Location = new System.Drawing.Point(160, 119);
			this.Label23.Name = "Label23";
			this.Label23.Size = new System.Drawing.Size(17, 12);
			this.Label23.TabIndex = 46;
			this.Label23.Text = "┼";
			// 
			// chkStop
			// 
			this.chkStop.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkStop.Location = new System.Drawing.Point(707, 332);
			this.chkStop.Name = "chkStop";
			this.chkStop.Size = new System.Drawing.Size(105, 37);
			this.chkStop.TabIndex = 35;
			this.chkStop.Text = "中　止";
			this.chkStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkStop.UseVisualStyleBackColor = true;
			this.chkStop.CheckedChanged += new System.EventHandler(this.chkStop_CheckedChanged);
			// 
			// lblMsg01
			// 
			this.lblMsg01.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMsg01.Location = new System.Drawing.Point(429, 376);
			this.lblMsg01.Name = "lblMsg01";
			this.lblMsg01.Size = new System.Drawing.Size(383, 18);
			this.lblMsg01.TabIndex = 33;
			this.lblMsg01.Text = "-";
			this.lblMsg01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(707, 332);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(105, 37);
			this.btnClose.TabIndex = 32;
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new System.EventHandler(this.Button4_Click);
			// 
			// Label22
			// 
			this.Label22.AutoSize = true;
			this.Label22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label22.ForeColor = System.Drawing.Color.White;
			this.Label22.Location = new System.Drawing.Point(142, 119);
			this.Label22.Name = "Label22";
			this.Label22.Size = new System.Drawing.Size(17, 12);
			this.Label22.TabIndex = 45;
			this.Label22.Text = "―";
			// 
			// Label21
			// 
			this.Label21.AutoSize = true;
			this.Label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label21.ForeColor = System.Drawing.Color.White;
			this.Label21.Location = new System.Drawing.Point(130, 119);
			this.Label21.Name = "Label21";
			this.Label21.Size = new System.Drawing.Size(17, 12);
			this.Label21.TabIndex = 44;
			this.Label21.Text = "←";
			// 
			// Label16
			// 
			this.Label16.AutoSize = true;
			this.Label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label16.ForeColor = System.Drawing.Color.White;
			this.Label16.Location = new System.Drawing.Point(160, 61);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(17, 12);
			this.Label16.TabIndex = 38;
			this.Label16.Text = "↑";
			// 
			// txtIdoCnt
			// 
			this.txtIdoCnt.BackColor = System.Drawing.Color.White;
			this.txtIdoCnt.Location = new System.Drawing.Point(148, 88);
			this.txtIdoCnt.Name = "txtIdoCnt";
			this.txtIdoCnt.ReadOnly = true;
			this.txtIdoCnt.Size = new System.Drawing.Size(40, 19);
			this.txtIdoCnt.TabIndex = 43;
			this.txtIdoCnt.Text = "80";
			this.txtIdoCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label20
			// 
			this.Label20.AutoSize = true;
			this.Label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label20.ForeColor = System.Drawing.Color.White;
			this.Label20.Location = new System.Drawing.Point(148, 74);
			this.Label20.Name = "Label20";
			this.Label20.Size = new System.Drawing.Size(41, 12);
			this.Label20.TabIndex = 42;
			this.Label20.Text = "格子数";
			// 
			// Label18
			// 
			this.Label18.AutoSize = true;
			this.Label18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label18.ForeColor = System.Drawing.Color.White;
			this.Label18.Location = new System.Drawing.Point(160, 108);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(17, 12);
			this.Label18.TabIndex = 40;
			this.Label18.Text = "｜";
			// 
			// Label19
			// 
			this.Label19.AutoSize = true;
			this.Label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.Label19.ForeColor = System.Drawing.Color.White;
			this.Label19.Location = new System.Drawing.Point(160, 119);
			this.Label19.Name = "Label19";
			this.Label19.Size = new System.Drawing.Size(17, 12);
			this.Label19.TabIndex = 41;
			this.Label19.Text = "｜";
			// 
			// btnGo
			// 
			this.btnGo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnGo.Location = new System.Drawing.Point(596, 332);
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(105, 37);
			this.btnGo.TabIndex = 26;
			this.btnGo.Text = "実 行";
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(180, 19);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(61, 12);
			this.Label5.TabIndex = 9;
			this.Label5.Text = "北端(緯度)";
			// 
			// txtIdoEd
			// 
			this.txtIdoEd.Location = new System.Drawing.Point(146, 149);
			this.txtIdoEd.Name = "txtIdoEd";
			this.txtIdoEd.Size = new System.Drawing.Size(120, 19);
			this.txtIdoEd.TabIndex = 16;
			this.txtIdoEd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// chkAllArea
			// 
			this.chkAllArea.AutoSize = true;
			this.chkAllArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAllArea.Location = new System.Drawing.Point(10, 15);
			this.chkAllArea.Name = "chkAllArea";
			this.chkAllArea.Size = new System.Drawing.Size(93, 17);
			this.chkAllArea.TabIndex = 20;
			this.chkAllArea.Text = "すべての範囲";
			this.chkAllArea.UseVisualStyleBackColor = true;
			this.chkAllArea.CheckedChanged += new System.EventHandler(this.chkAllArea_CheckedChanged);
			// 
			// txtKeidoEd
			// 
			this.txtKeidoEd.Location = new System.Drawing.Point(293, 91);
			this.txtKeidoEd.Name = "txtKeidoEd";
			this.txtKeidoEd.Size = new System.Drawing.Size(120, 19);
			this.txtKeidoEd.TabIndex = 14;
			this.txtKeidoEd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtIdoSt
			// 
			this.txtIdoSt.Location = new System.Drawing.Point(146, 34);
			this.txtIdoSt.Name = "txtIdoSt";
			this.txtIdoSt.Size = new System.Drawing.Size(120, 19);
			this.txtIdoSt.TabIndex = 6;
			this.txtIdoSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// grpSetupIdoKeido
			// 
			this.grpSetupIdoKeido.Controls.Add(this.btnSetup);
			this.grpSetupIdoKeido.Controls.Add(this.Label17);
			this.grpSetupIdoKeido.Controls.Add(this.Label30);
			this.grpSetupIdoKeido.Controls.Add(this.Label29);
			this.grpSetupIdoKeido.Controls.Add(this.Label28);
			this.grpSetupIdoKeido.Controls.Add(this.Label27);
			this.grpSetupIdoKeido.Controls.Add(this.txtKeidoCnt);
			this.grpSetupIdoKeido.Controls.Add(this.Label26);
			this.grpSetupIdoKeido.Controls.Add(this.Label25);
			this.grpSetupIdoKeido.Controls.Add(this.Label24);
			this.grpSetupIdoKeido.Controls.Add(this.Label23);
			this.grpSetupIdoKeido.Controls.Add(this.Label22);
			this.grpSetupIdoKeido.Controls.Add(this.Label21);
			this.grpSetupIdoKeido.Controls.Add(this.txtIdoCnt);
			this.grpSetupIdoKeido.Controls.Add(this.Label20);
			this.grpSetupIdoKeido.Controls.Add(this.Label19);
			this.grpSetupIdoKeido.Controls.Add(this.Label18);
			this.grpSetupIdoKeido.Controls.Add(this.Label16);
			this.grpSetupIdoKeido.Controls.Add(this.chkAllArea);
			this.grpSetupIdoKeido.Controls.Add(this.txtIdoEd);
			this.grpSetupIdoKeido.Controls.Add(this.txtKeidoEd);
			this.grpSetupIdoKeido.Controls.Add(this.txtIdoSt);
			this.grpSetupIdoKeido.Controls.Add(this.txtKeidoSt);
			this.grpSetupIdoKeido.Controls.Add(this.Label12);
			this.grpSetupIdoKeido.Controls.Add(this.Label3);
			this.grpSetupIdoKeido.Controls.Add(this.Label2);
			this.grpSetupIdoKeido.Controls.Add(this.PictureBox1);
			this.grpSetupIdoKeido.Controls.Add(this.Label5);
			this.grpSetupIdoKeido.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSetupIdoKeido.Location = new System.Drawing.Point(6, 201);
			this.grpSetupIdoKeido.Name = "grpSetupIdoKeido";
			this.grpSetupIdoKeido.Size = new System.Drawing.Size(417, 192);
			this.grpSetupIdoKeido.TabIndex = 28;
			this.grpSetupIdoKeido.TabStop = false;
			this.grpSetupIdoKeido.Text = "緯度/経度 範囲指定";
			// 
			// txtKeidoSt
			// 
			this.txtKeidoSt.Location = new System.Drawing.Point(2, 91);
			this.txtKeidoSt.Name = "txtKeidoSt";
			this.txtKeidoSt.Size = new System.Drawing.Size(120, 19);
			this.txtKeidoSt.TabIndex = 15;
			this.txtKeidoSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label12
			// 
			this.Label12.AutoSize = true;
			this.Label12.Location = new System.Drawing.Point(31, 76);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(61, 12);
			this.Label12.TabIndex = 19;
			this.Label12.Text = "西端(経度)";
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(326, 76);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(61, 12);
			this.Label3.TabIndex = 18;
			this.Label3.Text = "東端(経度)";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(178, 171);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(61, 12);
			this.Label2.TabIndex = 17;
			this.Label2.Text = "南端(緯度)";
			// 
			// PictureBox1
			// 
			this.PictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.PictureBox1.Location = new System.Drawing.Point(128, 59);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(159, 84);
			this.PictureBox1.TabIndex = 13;
			this.PictureBox1.TabStop = false;
			// 
			// grpSetupOptions
			// 
			this.grpSetupOptions.Controls.Add(this.rBtnFileAdd);
			this.grpSetupOptions.Controls.Add(this.rBtnFileNew);
			this.grpSetupOptions.Location = new System.Drawing.Point(429, 327);
			this.grpSetupOptions.Name = "grpSetupOptions";
			this.grpSetupOptions.Size = new System.Drawing.Size(143, 42);
			this.grpSetupOptions.TabIndex = 38;
			this.grpSetupOptions.TabStop = false;
			this.grpSetupOptions.Text = "時系列保存オプション";
			// 
			// rBtnFileAdd
			// 
			this.rBtnFileAdd.AutoSize = true;
			this.rBtnFileAdd.Location = new System.Drawing.Point(80, 19);
			this.rBtnFileAdd.Name = "rBtnFileAdd";
			this.rBtnFileAdd.Size = new System.Drawing.Size(47, 16);
			this.rBtnFileAdd.TabIndex = 1;
			this.rBtnFileAdd.TabStop = true;
			this.rBtnFileAdd.Text = "追加";
			this.rBtnFileAdd.UseVisualStyleBackColor = true;
			// 
			// rBtnFileNew
			// 
			this.rBtnFileNew.AutoSize = true;
			this.rBtnFileNew.Location = new System.Drawing.Point(17, 18);
			this.rBtnFileNew.Name = "rBtnFileNew";
			this.rBtnFileNew.Size = new System.Drawing.Size(47, 16);
			this.rBtnFileNew.TabIndex = 0;
			this.rBtnFileNew.TabStop = true;
			this.rBtnFileNew.Text = "新規";
			this.rBtnFileNew.UseVisualStyleBackColor = true;
			// 
			// grpSetupType
			// 
			this.grpSetupType.Controls.Add(this.lblMeshType);
			this.grpSetupType.Controls.Add(this.btnSwlectOut);
			this.grpSetupType.Controls.Add(this.chkSaveIdoDir);
			this.grpSetupType.Controls.Add(this.chkSaveKeidoDir);
			this.grpSetupType.Controls.Add(this.chkSaveIdoKeidoDir);
			this.grpSetupType.Controls.Add(this.cmbOutType);
			this.grpSetupType.Location = new System.Drawing.Point(429, 201);
			this.grpSetupType.Name = "grpSetupType";
			this.grpSetupType.Size = new System.Drawing.Size(383, 120);
			this.grpSetupType.TabIndex = 39;
			this.grpSetupType.TabStop = false;
			this.grpSetupType.Text = "出力書式タイプ指定";
			// 
			// lblMeshType
			// 
			this.lblMeshType.AutoSize = true;
			this.lblMeshType.ForeColor = System.Drawing.Color.Black;
			this.lblMeshType.Location = new System.Drawing.Point(6, 44);
			this.lblMeshType.Name = "lblMeshType";
			this.lblMeshType.Size = new System.Drawing.Size(64, 12);
			this.lblMeshType.TabIndex = 37;
			this.lblMeshType.Text = "メッシュタイプ";
			this.lblMeshType.Visible = false;
			// 
			// btnSwlectOut
			// 
			this.btnSwlectOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSwlectOut.Location = new System.Drawing.Point(307, 17);
			this.btnSwlectOut.Name = "btnSwlectOut";
			this.btnSwlectOut.Size = new System.Drawing.Size(68, 27);
			this.btnSwlectOut.TabIndex = 33;
			this.btnSwlectOut.Text = "項目選択";
			this.btnSwlectOut.Click += new System.EventHandler(this.btnSwlectOut_Click);
			// 
			// frm002_AreaSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(816, 425);
			this.Controls.Add(this.grpSetupType);
			this.Controls.Add(this.grpSetupOptions);
			this.Controls.Add(this.grpSetupDate);
			this.Controls.Add(this.grpOutDataDir);
			this.Controls.Add(this.grpInDataDir);
			this.Controls.Add(this.StatusStrip1);
			this.Controls.Add(this.lblMsg02);
			this.Controls.Add(this.chkStop);
			this.Controls.Add(this.lblMsg01);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnGo);
			this.Controls.Add(this.grpSetupIdoKeido);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frm002_AreaSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm002_AreaSelect";
			this.Load += new System.EventHandler(this.frm002_AreaSelect_Load);
			this.grpSetupDate.ResumeLayout(false);
			this.grpSetupDate.PerformLayout();
			this.grpOutDataDir.ResumeLayout(false);
			this.grpOutDataDir.PerformLayout();
			this.grpInDataDir.ResumeLayout(false);
			this.grpInDataDir.PerformLayout();
			this.StatusStrip1.ResumeLayout(false);
			this.StatusStrip1.PerformLayout();
			this.grpSetupIdoKeido.ResumeLayout(false);
			this.grpSetupIdoKeido.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
			this.grpSetupOptions.ResumeLayout(false);
			this.grpSetupOptions.PerformLayout();
			this.grpSetupType.ResumeLayout(false);
			this.grpSetupType.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		internal System.Windows.Forms.GroupBox grpSetupDate;

		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.ComboBox cmbSt1;
		internal System.Windows.Forms.ComboBox cmbSt2;
		internal System.Windows.Forms.ComboBox cmbSt3;
		internal System.Windows.Forms.ComboBox cmbEd1;
		internal System.Windows.Forms.ComboBox cmbEd2;
		internal System.Windows.Forms.ComboBox cmbEd3;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label9;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.CheckBox chkSaveIdoKeidoDir;
		internal System.Windows.Forms.Label Label30;
		internal System.Windows.Forms.Label Label29;
		internal System.Windows.Forms.Label Label28;
		internal System.Windows.Forms.Label Label27;
		internal System.Windows.Forms.GroupBox grpOutDataDir;
		internal System.Windows.Forms.CheckBox chkSaveKeidoDir;
		internal System.Windows.Forms.CheckBox chkSaveIdoDir;
		internal System.Windows.Forms.ComboBox cmbOutType;
		internal System.Windows.Forms.Button btnOutFiles;
		internal System.Windows.Forms.TextBox txtGRIBFileOut;
		internal System.Windows.Forms.ComboBox txtSubFile;
		internal System.Windows.Forms.Label lblFileTypeMsg;
		internal System.Windows.Forms.GroupBox grpInDataDir;
		internal System.Windows.Forms.Button btnInFiles;
		internal System.Windows.Forms.TextBox txtGRIBFileIn;
		internal System.Windows.Forms.StatusStrip StatusStrip1;
		internal System.Windows.Forms.Button btnSetup;
		internal System.Windows.Forms.Label Label26;
		internal System.Windows.Forms.Label Label25;
		internal System.Windows.Forms.TextBox txtKeidoCnt;
		internal System.Windows.Forms.Label lblMsg02;
		internal System.Windows.Forms.Label Label24;
		internal System.Windows.Forms.Label Label23;
		internal System.Windows.Forms.CheckBox chkStop;
		internal System.Windows.Forms.Label lblMsg01;
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.Label Label22;
		internal System.Windows.Forms.Label Label21;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.TextBox txtIdoCnt;
		internal System.Windows.Forms.Label Label20;
		internal System.Windows.Forms.Label Label18;
		internal System.Windows.Forms.Label Label19;
		internal System.Windows.Forms.Button btnGo;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.TextBox txtIdoEd;
		internal System.Windows.Forms.CheckBox chkAllArea;
		internal System.Windows.Forms.TextBox txtKeidoEd;
		internal System.Windows.Forms.TextBox txtIdoSt;
		internal System.Windows.Forms.GroupBox grpSetupIdoKeido;
		internal System.Windows.Forms.TextBox txtKeidoSt;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.PictureBox PictureBox1;
		private System.Windows.Forms.GroupBox grpSetupOptions;
		private System.Windows.Forms.ToolStripStatusLabel lblMsgSt;
		private System.Windows.Forms.ToolStripProgressBar proBarLog;
		private System.Windows.Forms.ToolStripStatusLabel lblMsgEd;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.RadioButton rBtnFileAdd;
		private System.Windows.Forms.RadioButton rBtnFileNew;
		private System.Windows.Forms.GroupBox grpSetupType;
		internal System.Windows.Forms.Label lblFileDemoMsg;
		internal System.Windows.Forms.ComboBox cmbSt4;
		internal System.Windows.Forms.Label label15;
		internal System.Windows.Forms.ComboBox cmbEd4;
		internal System.Windows.Forms.Label label14;
		internal System.Windows.Forms.ComboBox cmbEd5;
		internal System.Windows.Forms.Label label32;
		internal System.Windows.Forms.ComboBox cmbSt5;
		internal System.Windows.Forms.Label label31;
		internal System.Windows.Forms.Button btnSwlectOut;
		internal System.Windows.Forms.Label lblMeshType;
	}
}
