/*
 * Main menu window of the GRIB2 tool. On load it shows a startup dialog, then runs the
 * serial-number check and records demo or full mode both in clsCommon.gVersion_Demo and in the
 * window title. Each menu button runs that check again, hides this window, opens one sub-window
 * modally, and restores this window when the sub-window closes or throws. Closing asks for
 * confirmation unless EXIT_FLAG was set by the quit button, which has already asked. Shared state
 * lives in clsCommon and clsGribDataType, and the license number field is passed by reference into
 * the check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using SirialNumbers;
using Grib2Tools;

namespace GRIB2AppTools
{
	/// <summary>
	/// Menu form whose buttons each open one modal sub-window; it never runs two sub-windows at
	/// once because each is shown with ShowDialog.
	/// </summary>
	public class frm000_main : System.Windows.Forms.Form
	{
		# region "使用者宣言"
		internal Label Label2;
		internal LinkLabel LinkLabel1;
		internal System.Windows.Forms.Button btnQuit;
		internal System.Windows.Forms.Button btnSelect;
		internal System.Windows.Forms.Button btnView;
		internal System.Windows.Forms.Button btnInfo;
        /***************  宣言部  ***************/
		private static Mutex mutex = new Mutex(false, clsGribDataType.PROGRAM_NAME);
		/// <summary>
		/// One checker instance is reused for the check at load and the check on each button click.
		/// </summary>
		SirialNumbers.clsSirialNumbers SirialNumber = new SirialNumbers.clsSirialNumbers();
		/****************************************/
		bool EXIT_FLAG = false;
		# endregion
		/// <summary>
		/// Designer container, released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the designer controls, then hooks FormClosing so that user-initiated closes pass
		/// through the confirmation in Form_FormClosing.
		/// </summary>
		public frm000_main() : base()
		{
			this.InitializeComponent();
			//-------------------------------------画面を表示//
			System.Windows.Forms.Application.EnableVisualStyles();
            //イベント処理
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
		}

        private void Form_FormClosing(Object sender, FormClosingEventArgs e)
        {

            // Only user-initiated closes are filtered, and a Close() call from code counts as one;
            // closes for other reasons pass without a prompt.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // btnQuit_Click sets EXIT_FLAG before calling Close, so its own confirmation is
                // not shown a second time here.
                if (EXIT_FLAG == true)
                {
                    e.Cancel = false;
                }
                else
                {
                    DialogResult result;
                    // Button2 (Cancel) is the default, so pressing Enter keeps the window open.
                    result = MessageBox.Show("終了してもよろしいですか？", "終了確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

                    if (result == DialogResult.OK)
                    {
                       e.Cancel = false;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
       }

        /******************************************************************************/
        /******************************************************************************/
        /******************************************************************************/
		private void frm_main_Load(System.Object sender, System.EventArgs e)
		{
            this.Text = clsGribDataType.APP_NAME;
            // Starts minimized so only the startup dialog is in view while it runs; the window is
            // restored at the end of this method.
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;

            //起動バッチの実行
            string MSG;
            frm000_Startup frm0000_Startup = null;
            // A failure in the startup dialog is reported but does not stop loading, and the
            // license check below still runs.
            try
            {
                frm0000_Startup = new frm000_Startup();
                frm0000_Startup.ShowDialog();
                frm0000_Startup.Dispose();
            }
            catch (Exception ex)
            {
                MSG = ex.Message;
                // Disposed here as well because the exception may come from ShowDialog, before the
                // Dispose inside the try block has run.
                if (frm0000_Startup != null) frm0000_Startup.Dispose();
                MessageBox.Show(MSG, "起動確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //ライセンスキー情報取得
            int Get_Rtn = SirialNumber.Sirial_Numbers(clsGribDataType.RSIRIAL_GROUP, ref  clsGribDataType.RSIRIAL_NUMBER, "NORRATIA", clsCommon.gCPU_LICENSE_FLAG);
            // Demo is the default, and only a return value of 1 from Sirial_Numbers switches to
            // full mode; for example, a return of 0 leaves demo mode on and the trial marker in
            // the title.
            clsCommon.gVersion_Demo = true;
            if (Get_Rtn == 1) //シリアル番号が存在していて、フル機能OK
            {
                clsCommon.gVersion_Demo = false;
                this.Text = clsGribDataType.APP_NAME;
            }
            else
            {
                clsCommon.gVersion_Demo = true;
                this.Text = clsGribDataType.APP_NAME + " [お試し版]";
            }

            // Briefly making the form topmost and pumping messages brings it in front of other
            // windows; TopMost is turned off again so it does not stay above them.
            TopMost = true;
            Application.DoEvents();
            TopMost = false;
            WindowState = System.Windows.Forms.FormWindowState.Normal;
            Application.DoEvents();
	    }
        /*******************************************************************************/
		private void btnInfo_Click(System.Object sender, System.EventArgs e)
		{
            //ライセンスキー情報取得
            int Get_Rtn = SirialNumber.Sirial_Numbers(clsGribDataType.RSIRIAL_GROUP, ref  clsGribDataType.RSIRIAL_NUMBER, "NORRATIA", clsCommon.gCPU_LICENSE_FLAG);

            // The license is checked again on every click, so demo mode can be switched on
            // mid-session here but never back off. In demo mode the information window is refused.
            if (Get_Rtn != 1) //シリアル番号が存在していて、フル機能OK
            {
                clsCommon.gVersion_Demo = true;
                this.Text = clsGribDataType.APP_NAME + " [お試し版]";
                MessageBox.Show("「お試し版」のため選択できません。", "「お試し版」", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
           
            try
            {
                frm001_Grib2Info frm001;

                frm001 = new frm001_Grib2Info();
                // The main window is minimized, removed from the taskbar and hidden, and DoEvents
                // lets that take effect before the modal window blocks.
                this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                this.Visible = false;
                Application.DoEvents();
                frm001.ShowDialog();
                frm001.Dispose();
                // Restored only after the modal window closes; the catch block restores the same
                // three properties, so an exception does not leave the main window hidden.
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Visible = true;
            }
            catch (Exception ex)
            {
                string MSG = ex.Message;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Visible = true;
                MessageBox.Show(MSG, "GRIBファイル情報確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /*******************************************************************************/
        private void btnSelect_Click(System.Object sender, System.EventArgs e)
        {
            //ライセンスキー情報取得
            int Get_Rtn = SirialNumber.Sirial_Numbers(clsGribDataType.RSIRIAL_GROUP, ref  clsGribDataType.RSIRIAL_NUMBER, "NORRATIA", clsCommon.gCPU_LICENSE_FLAG);
            // Unlike the info and view buttons, a failed check here only marks demo mode and
            // updates the title; the area-selection window still opens.
            if (Get_Rtn != 1) //シリアル番号が存在していて、フル機能OK
            {
                clsCommon.gVersion_Demo = true;
                this.Text = clsGribDataType.APP_NAME + " [お試し版]";
            }

            try
            {
                frm002_AreaSelect frm002;

                frm002 = new frm002_AreaSelect();
               
                this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                this.Visible = false;
                Application.DoEvents();
                frm002.ShowDialog();
                frm002.Dispose();
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Visible = true;
            }
            catch (Exception ex)
            {
                string MSG = ex.Message;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Visible = true;
                MessageBox.Show(MSG, "抽出変換確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

		}
        /*******************************************************************************/
        private void btnView_Click(System.Object sender, System.EventArgs e)
        {
            //ライセンスキー情報取得
            int Get_Rtn = SirialNumber.Sirial_Numbers(clsGribDataType.RSIRIAL_GROUP, ref  clsGribDataType.RSIRIAL_NUMBER, "NORRATIA", clsCommon.gCPU_LICENSE_FLAG);
            // Same gate as btnInfo_Click: in demo mode the view window is refused and the method
            // returns before hiding this form.
            if (Get_Rtn != 1)//シリアル番号が存在していて、フル機能OK
            {
                clsCommon.gVersion_Demo = true;
                this.Text = clsGribDataType.APP_NAME + " [お試し版]";
                MessageBox.Show("「お試し版」のため選択できません。", "「お試し版」", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            try
            {
                frm004_View frm004;

                frm004 = new frm004_View();
                this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                this.Visible = false;
                Application.DoEvents();
                frm004.ShowDialog();
                frm004.Dispose();
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Visible = true;
            }
            catch (Exception ex)
            {
                string MSG = ex.Message;
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.Visible = true;
                MessageBox.Show(MSG, "データ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
        /*******************************************************************************/
        private void btnQuit_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult result;
            result = MessageBox.Show("終了してもよろしいですか？", "終了確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);

            // On OK, EXIT_FLAG lets Form_FormClosing close without a second prompt; on Cancel the
            // window simply stays open.
            if (result == DialogResult.OK)
            {
                EXIT_FLAG = true;
                this.Close();
                this.Dispose();
            }

            // Cleared on both paths, so a later close from the title bar asks for confirmation
            // again.
            EXIT_FLAG= false;
        }
        /*******************************************************************************/
		protected override void Dispose(bool disposing)
		{
			// components is released only on an explicit dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//メモ:以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して変更できます。  
		//コード エディタは使用しないでください。
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm000_main));
            this.Label2 = new System.Windows.Forms.Label();
            this.LinkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(198, 241);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(201, 12);
            this.Label2.TabIndex = 15;
            this.Label2.Text = "Copyright (c) 2018 Sample Works Co.,Ltd.";
            // 
            // LinkLabel1
            // 
            this.LinkLabel1.AutoSize = true;
            this.LinkLabel1.Location = new System.Drawing.Point(142, 241);
            this.LinkLabel1.Name = "LinkLabel1";
            this.LinkLabel1.Size = new System.Drawing.Size(50, 12);
            this.LinkLabel1.TabIndex = 14;
            this.LinkLabel1.TabStop = true;
            this.LinkLabel1.Text = "サンプルワークス";
            // 
            // btnQuit
            // 
            this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnQuit.Location = new System.Drawing.Point(200, 182);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(182, 47);
            this.btnQuit.TabIndex = 13;
            this.btnQuit.Text = "終 了";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelect.Location = new System.Drawing.Point(200, 76);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(182, 47);
            this.btnSelect.TabIndex = 12;
            this.btnSelect.Text = "雨量データの抽出変換";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnView
            // 
            this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnView.Location = new System.Drawing.Point(200, 129);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(182, 47);
            this.btnView.TabIndex = 11;
            this.btnView.Text = "雨量データの表示";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnInfo.Location = new System.Drawing.Point(200, 23);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(182, 47);
            this.btnInfo.TabIndex = 10;
            this.btnInfo.Text = "GRIBファイル情報";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // frm000_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(583, 262);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.LinkLabel1);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frm000_main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "レーダーアメダス解析雨量GPV形式(GRIB2)データ抽出ソフトウェア";
            this.Load += new System.EventHandler(this.frm_main_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
