using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
namespace GRIB2AppTools {
    public partial class frm004_View : System.Windows.Forms.Form
    {
        //フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Windows フォーム デザイナで必要です。
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.Label lblIdoEd;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Label lblKeidoSt;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.Label lblKeidoEd;
        internal System.Windows.Forms.Button Button3;
        internal System.Windows.Forms.Button btnR7;
        internal System.Windows.Forms.Button btnR6;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Button btnR5;
        internal System.Windows.Forms.Button btnR4;
        internal System.Windows.Forms.Label lblIdoSt;
        internal System.Windows.Forms.Button btnR3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Button btnR2;
        internal System.Windows.Forms.Label lblDateTime;
        internal System.Windows.Forms.Button btnR1;
        internal System.Windows.Forms.TextBox txtR7;
        internal System.Windows.Forms.GroupBox GroupBox5;

        internal System.Windows.Forms.TextBox txtR6;
        internal System.Windows.Forms.TextBox txtR5;
        internal System.Windows.Forms.TextBox txtR4;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label lblIdoCnt;
        internal System.Windows.Forms.TextBox txtR3;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.TextBox txtR2;
        internal System.Windows.Forms.TextBox txtR1;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.CheckBox chkWaku;
        internal System.Windows.Forms.Label lblKeidoCnt;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.GroupBox GroupBox6;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label1;
        //メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使用して変更できます。  
        //コード エディタを使って変更しないでください。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm004_View));
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.lblIdoEd = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.lblKeidoSt = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.lblKeidoEd = new System.Windows.Forms.Label();
            this.Button3 = new System.Windows.Forms.Button();
            this.btnR7 = new System.Windows.Forms.Button();
            this.btnR6 = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.btnR5 = new System.Windows.Forms.Button();
            this.btnR4 = new System.Windows.Forms.Button();
            this.lblIdoSt = new System.Windows.Forms.Label();
            this.btnR3 = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.btnR2 = new System.Windows.Forms.Button();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.btnR1 = new System.Windows.Forms.Button();
            this.txtR7 = new System.Windows.Forms.TextBox();
            this.GroupBox5 = new System.Windows.Forms.GroupBox();
            this.txtR6 = new System.Windows.Forms.TextBox();
            this.txtR5 = new System.Windows.Forms.TextBox();
            this.txtR4 = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.lblIdoCnt = new System.Windows.Forms.Label();
            this.txtR3 = new System.Windows.Forms.TextBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.txtR2 = new System.Windows.Forms.TextBox();
            this.txtR1 = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.Button1 = new System.Windows.Forms.Button();
            this.chkWaku = new System.Windows.Forms.CheckBox();
            this.lblKeidoCnt = new System.Windows.Forms.Label();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.GroupBox6 = new System.Windows.Forms.GroupBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            //PictureBox1
            //
            this.PictureBox1.BackColor = System.Drawing.Color.White;
            this.PictureBox1.Location = new System.Drawing.Point(3, 1);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(512, 672);
            this.PictureBox1.TabIndex = 5;
            this.PictureBox1.TabStop = false;
            //
            //Label13
            //
            this.Label13.AutoSize = true;
            this.Label13.Location = new System.Drawing.Point(83, 219);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(29, 12);
            this.Label13.TabIndex = 20;
            this.Label13.Text = "以上";
            //
            //lblIdoEd
            //
            this.lblIdoEd.AutoSize = true;
            this.lblIdoEd.ForeColor = System.Drawing.Color.Black;
            this.lblIdoEd.Location = new System.Drawing.Point(70, 119);
            this.lblIdoEd.Name = "lblIdoEd";
            this.lblIdoEd.Size = new System.Drawing.Size(19, 12);
            this.lblIdoEd.TabIndex = 7;
            this.lblIdoEd.Text = "0.0";
            //
            //Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(11, 119);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(59, 12);
            this.Label7.TabIndex = 6;
            this.Label7.Text = "終了緯度：";
            //
            //Label12
            //
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(83, 186);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(29, 12);
            this.Label12.TabIndex = 19;
            this.Label12.Text = "未満";
            //
            //Label11
            //
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(83, 153);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(29, 12);
            this.Label11.TabIndex = 18;
            this.Label11.Text = "未満";
            //
            //lblKeidoSt
            //
            this.lblKeidoSt.AutoSize = true;
            this.lblKeidoSt.ForeColor = System.Drawing.Color.Black;
            this.lblKeidoSt.Location = new System.Drawing.Point(70, 81);
            this.lblKeidoSt.Name = "lblKeidoSt";
            this.lblKeidoSt.Size = new System.Drawing.Size(19, 12);
            this.lblKeidoSt.TabIndex = 5;
            this.lblKeidoSt.Text = "0.0";
            //
            //Label10
            //
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(83, 120);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(29, 12);
            this.Label10.TabIndex = 17;
            this.Label10.Text = "未満";
            //
            //Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(11, 138);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(59, 12);
            this.Label5.TabIndex = 8;
            this.Label5.Text = "終了経度：";
            //
            //Label8
            //
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(83, 88);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(29, 12);
            this.Label8.TabIndex = 16;
            this.Label8.Text = "未満";
            //
            //GroupBox4
            //
            this.GroupBox4.Location = new System.Drawing.Point(11, 106);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(174, 3);
            this.GroupBox4.TabIndex = 11;
            this.GroupBox4.TabStop = false;
            //
            //Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(83, 55);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(29, 12);
            this.Label4.TabIndex = 15;
            this.Label4.Text = "未満";
            //
            //GroupBox3
            //
            this.GroupBox3.Location = new System.Drawing.Point(11, 49);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(174, 3);
            this.GroupBox3.TabIndex = 10;
            this.GroupBox3.TabStop = false;
            //
            //lblKeidoEd
            //
            this.lblKeidoEd.AutoSize = true;
            this.lblKeidoEd.ForeColor = System.Drawing.Color.Black;
            this.lblKeidoEd.Location = new System.Drawing.Point(70, 138);
            this.lblKeidoEd.Name = "lblKeidoEd";
            this.lblKeidoEd.Size = new System.Drawing.Size(19, 12);
            this.lblKeidoEd.TabIndex = 9;
            this.lblKeidoEd.Text = "0.0";
            //
            //Button3
            //
            this.Button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Button3.Location = new System.Drawing.Point(35, 256);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(133, 43);
            this.Button3.TabIndex = 14;
            this.Button3.Text = "設定/再表示";
            this.Button3.UseVisualStyleBackColor = true;
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            //
            //btnR7
            //
            this.btnR7.Location = new System.Drawing.Point(123, 212);
            this.btnR7.Name = "btnR7";
            this.btnR7.Size = new System.Drawing.Size(62, 27);
            this.btnR7.TabIndex = 13;
            this.btnR7.Text = "色";
            this.btnR7.UseVisualStyleBackColor = true;
            this.btnR7.Click += new System.EventHandler(this.btnR7_Click);
            //
            //btnR6
            //
            this.btnR6.Location = new System.Drawing.Point(123, 179);
            this.btnR6.Name = "btnR6";
            this.btnR6.Size = new System.Drawing.Size(62, 27);
            this.btnR6.TabIndex = 12;
            this.btnR6.Text = "色";
            this.btnR6.UseVisualStyleBackColor = true;
            this.btnR6.Click += new System.EventHandler(this.btnR6_Click);
            //
            //Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(11, 81);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(59, 12);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "開始経度：";
            //
            //btnR5
            //
            this.btnR5.Location = new System.Drawing.Point(123, 146);
            this.btnR5.Name = "btnR5";
            this.btnR5.Size = new System.Drawing.Size(62, 27);
            this.btnR5.TabIndex = 11;
            this.btnR5.Text = "色";
            this.btnR5.UseVisualStyleBackColor = true;
            this.btnR5.Click += new System.EventHandler(this.btnR5_Click);
            //
            //btnR4
            //
            this.btnR4.Location = new System.Drawing.Point(123, 113);
            this.btnR4.Name = "btnR4";
            this.btnR4.Size = new System.Drawing.Size(62, 27);
            this.btnR4.TabIndex = 10;
            this.btnR4.Text = "色";
            this.btnR4.UseVisualStyleBackColor = true;
            this.btnR4.Click += new System.EventHandler(this.btnR4_Click);
            //
            //lblIdoSt
            //
            this.lblIdoSt.AutoSize = true;
            this.lblIdoSt.ForeColor = System.Drawing.Color.Black;
            this.lblIdoSt.Location = new System.Drawing.Point(70, 62);
            this.lblIdoSt.Name = "lblIdoSt";
            this.lblIdoSt.Size = new System.Drawing.Size(19, 12);
            this.lblIdoSt.TabIndex = 3;
            this.lblIdoSt.Text = "0.0";
            //
            //btnR3
            //
            this.btnR3.Location = new System.Drawing.Point(123, 81);
            this.btnR3.Name = "btnR3";
            this.btnR3.Size = new System.Drawing.Size(62, 27);
            this.btnR3.TabIndex = 9;
            this.btnR3.Text = "色";
            this.btnR3.UseVisualStyleBackColor = true;
            this.btnR3.Click += new System.EventHandler(this.btnR3_Click);
            //
            //Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(11, 62);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(59, 12);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "開始緯度：";
            //
            //btnR2
            //
            this.btnR2.Location = new System.Drawing.Point(123, 48);
            this.btnR2.Name = "btnR2";
            this.btnR2.Size = new System.Drawing.Size(62, 27);
            this.btnR2.TabIndex = 8;
            this.btnR2.Text = "色";
            this.btnR2.UseVisualStyleBackColor = true;
            this.btnR2.Click += new System.EventHandler(this.btnR2_Click);
            //
            //lblDateTime
            //
            this.lblDateTime.AutoSize = true;
            this.lblDateTime.ForeColor = System.Drawing.Color.Black;
            this.lblDateTime.Location = new System.Drawing.Point(70, 25);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(109, 12);
            this.lblDateTime.TabIndex = 1;
            this.lblDateTime.Text = "----/--/-- 00:00:00";
            //
            //btnR1
            //
            this.btnR1.Location = new System.Drawing.Point(123, 15);
            this.btnR1.Name = "btnR1";
            this.btnR1.Size = new System.Drawing.Size(62, 27);
            this.btnR1.TabIndex = 7;
            this.btnR1.Text = "色";
            this.btnR1.UseVisualStyleBackColor = true;
            this.btnR1.Click += new System.EventHandler(this.btnR1_Click);
            //
            //txtR7
            //
            this.txtR7.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR7.Location = new System.Drawing.Point(11, 216);
            this.txtR7.Name = "txtR7";
            this.txtR7.Size = new System.Drawing.Size(66, 19);
            this.txtR7.TabIndex = 6;
            this.txtR7.Text = "60";
            this.txtR7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //GroupBox5
            //
            this.GroupBox5.Location = new System.Drawing.Point(11, 162);
            this.GroupBox5.Name = "GroupBox5";
            this.GroupBox5.Size = new System.Drawing.Size(174, 3);
            this.GroupBox5.TabIndex = 12;
            this.GroupBox5.TabStop = false;
            //
            //txtR6
            //
            this.txtR6.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR6.Location = new System.Drawing.Point(11, 183);
            this.txtR6.Name = "txtR6";
            this.txtR6.Size = new System.Drawing.Size(66, 19);
            this.txtR6.TabIndex = 5;
            this.txtR6.Text = "60";
            this.txtR6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //txtR5
            //
            this.txtR5.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR5.Location = new System.Drawing.Point(11, 150);
            this.txtR5.Name = "txtR5";
            this.txtR5.Size = new System.Drawing.Size(66, 19);
            this.txtR5.TabIndex = 4;
            this.txtR5.Text = "40";
            this.txtR5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //txtR4
            //
            this.txtR4.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR4.Location = new System.Drawing.Point(11, 117);
            this.txtR4.Name = "txtR4";
            this.txtR4.Size = new System.Drawing.Size(66, 19);
            this.txtR4.TabIndex = 3;
            this.txtR4.Text = "20";
            this.txtR4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //Label9
            //
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(11, 173);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(71, 12);
            this.Label9.TabIndex = 13;
            this.Label9.Text = "緯度格子数：";
            //
            //lblIdoCnt
            //
            this.lblIdoCnt.AutoSize = true;
            this.lblIdoCnt.ForeColor = System.Drawing.Color.Black;
            this.lblIdoCnt.Location = new System.Drawing.Point(88, 173);
            this.lblIdoCnt.Name = "lblIdoCnt";
            this.lblIdoCnt.Size = new System.Drawing.Size(11, 12);
            this.lblIdoCnt.TabIndex = 14;
            this.lblIdoCnt.Text = "0";
            //
            //txtR3
            //
            this.txtR3.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR3.Location = new System.Drawing.Point(11, 85);
            this.txtR3.Name = "txtR3";
            this.txtR3.Size = new System.Drawing.Size(66, 19);
            this.txtR3.TabIndex = 2;
            this.txtR3.Text = "10";
            this.txtR3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //GroupBox1
            //
            this.GroupBox1.Controls.Add(this.Label13);
            this.GroupBox1.Controls.Add(this.Label12);
            this.GroupBox1.Controls.Add(this.Label11);
            this.GroupBox1.Controls.Add(this.Label10);
            this.GroupBox1.Controls.Add(this.Label8);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.Button3);
            this.GroupBox1.Controls.Add(this.btnR7);
            this.GroupBox1.Controls.Add(this.btnR6);
            this.GroupBox1.Controls.Add(this.btnR5);
            this.GroupBox1.Controls.Add(this.btnR4);
            this.GroupBox1.Controls.Add(this.btnR3);
            this.GroupBox1.Controls.Add(this.btnR2);
            this.GroupBox1.Controls.Add(this.btnR1);
            this.GroupBox1.Controls.Add(this.txtR7);
            this.GroupBox1.Controls.Add(this.txtR6);
            this.GroupBox1.Controls.Add(this.txtR5);
            this.GroupBox1.Controls.Add(this.txtR4);
            this.GroupBox1.Controls.Add(this.txtR3);
            this.GroupBox1.Controls.Add(this.txtR2);
            this.GroupBox1.Controls.Add(this.txtR1);
            this.GroupBox1.Location = new System.Drawing.Point(521, 319);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(195, 305);
            this.GroupBox1.TabIndex = 8;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "データ表示設定";
            //
            //txtR2
            //
            this.txtR2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR2.Location = new System.Drawing.Point(11, 52);
            this.txtR2.Name = "txtR2";
            this.txtR2.Size = new System.Drawing.Size(66, 19);
            this.txtR2.TabIndex = 1;
            this.txtR2.Text = "1";
            this.txtR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //txtR1
            //
            this.txtR1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtR1.Location = new System.Drawing.Point(11, 19);
            this.txtR1.Name = "txtR1";
            this.txtR1.Size = new System.Drawing.Size(66, 19);
            this.txtR1.TabIndex = 0;
            this.txtR1.Text = "0";
            this.txtR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            //btnClose
            //
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(521, 630);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(195, 43);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            //Button1
            //
            this.Button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Button1.Location = new System.Drawing.Point(521, 12);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(195, 43);
            this.Button1.TabIndex = 6;
            this.Button1.Text = "抽出変換CSVファイル読み込み";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            //
            //chkWaku
            //
            this.chkWaku.AutoSize = true;
            this.chkWaku.Location = new System.Drawing.Point(13, 230);
            this.chkWaku.Name = "chkWaku";
            this.chkWaku.Size = new System.Drawing.Size(94, 16);
            this.chkWaku.TabIndex = 17;
            this.chkWaku.Text = "範囲枠の表示";
            this.chkWaku.UseVisualStyleBackColor = true;
            //
            //lblKeidoCnt
            //
            this.lblKeidoCnt.AutoSize = true;
            this.lblKeidoCnt.ForeColor = System.Drawing.Color.Black;
            this.lblKeidoCnt.Location = new System.Drawing.Point(88, 192);
            this.lblKeidoCnt.Name = "lblKeidoCnt";
            this.lblKeidoCnt.Size = new System.Drawing.Size(11, 12);
            this.lblKeidoCnt.TabIndex = 16;
            this.lblKeidoCnt.Text = "0";
            //
            //GroupBox2
            //
            this.GroupBox2.Controls.Add(this.GroupBox6);
            this.GroupBox2.Controls.Add(this.chkWaku);
            this.GroupBox2.Controls.Add(this.lblKeidoCnt);
            this.GroupBox2.Controls.Add(this.Label6);
            this.GroupBox2.Controls.Add(this.lblIdoCnt);
            this.GroupBox2.Controls.Add(this.Label9);
            this.GroupBox2.Controls.Add(this.GroupBox5);
            this.GroupBox2.Controls.Add(this.GroupBox4);
            this.GroupBox2.Controls.Add(this.GroupBox3);
            this.GroupBox2.Controls.Add(this.lblKeidoEd);
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Controls.Add(this.lblIdoEd);
            this.GroupBox2.Controls.Add(this.Label7);
            this.GroupBox2.Controls.Add(this.lblKeidoSt);
            this.GroupBox2.Controls.Add(this.Label3);
            this.GroupBox2.Controls.Add(this.lblIdoSt);
            this.GroupBox2.Controls.Add(this.Label2);
            this.GroupBox2.Controls.Add(this.lblDateTime);
            this.GroupBox2.Controls.Add(this.Label1);
            this.GroupBox2.Location = new System.Drawing.Point(521, 61);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(195, 252);
            this.GroupBox2.TabIndex = 9;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "表示情報";
            //
            //GroupBox6
            //
            this.GroupBox6.Location = new System.Drawing.Point(11, 221);
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.Size = new System.Drawing.Size(174, 3);
            this.GroupBox6.TabIndex = 13;
            this.GroupBox6.TabStop = false;
            //
            //Label6
            //
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(11, 192);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(71, 12);
            this.Label6.TabIndex = 15;
            this.Label6.Text = "経度格子数：";
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(11, 25);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(59, 12);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "日付時刻：";
            //
            //frm004_View
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(718, 674);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.GroupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "frm004_View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm004_View";
            this.Load += new System.EventHandler(this.frm004_View_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }

}
