/*
 * Shows the header of a GRIB2 file the user picks. The button handler opens a file dialog and
 * calls Read_GRIB2_Info. That method reads the file through clsGRIBCore with logging switched on,
 * then builds a text report from the static fields the read filled in (reference times, record
 * count, grid bounds, spacing and levels) and adds the captured log. A file counts as the wrong
 * kind when the read leaves no reference year. In that case the method returns -1 and clears the
 * text box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Grib2Tools;

namespace GRIB2AppTools
{
	public class frm001_Grib2Info : System.Windows.Forms.Form
	{
		# region "使用者宣言"
		internal System.Windows.Forms.Button btnOpen;
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.TextBox txtInfo;
		# endregion
		private System.ComponentModel.IContainer components = null;

		public frm001_Grib2Info() : base()
		{
			this.InitializeComponent();
		}

		private void frm001_Grib2Info_Load(System.Object sender, System.EventArgs e)
		{
			this.Text = clsGribDataType.APP_NAME + " [GRIBファイル情報]";
		}
		/*******************************************************************************/
		private void btnOpen_Click(System.Object sender, System.EventArgs e)
		{
			// Starts as null so the finally block can tell whether the dialog was ever created
			// before disposing it.
			OpenFileDialog OpenFileDialog1 = null;

			try
			{
				OpenFileDialog1 = new OpenFileDialog();
				OpenFileDialog1.FileName = "";
				OpenFileDialog1.Filter = "GRIB2ファイル(*.bin;*.grb2)|*.bin;*.grb2|すべてのファイル(*.*)|*.*";
				OpenFileDialog1.FilterIndex = 1;
				OpenFileDialog1.Title = "GRIB2ファイルを選択してください";
				OpenFileDialog1.RestoreDirectory = true;
				OpenFileDialog1.CheckFileExists = true;
				OpenFileDialog1.CheckPathExists = true;

				if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				this.Cursor = Cursors.WaitCursor;
				Application.DoEvents();
				// A nonzero result means the read produced no reference date; an exception thrown
				// inside goes to the catch below instead.
				if (Read_GRIB2_Info(OpenFileDialog1.FileName) != 0)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show("違う種類のGRIBファイルが指定されております。", "GRIBファイル種類確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				string MSG = ex.Message;
				// An exception inside Read_GRIB2_Info skips its own reset of the log flag, so it
				// is switched off here so later reads do not keep logging.
				clsGrib2Control.GRIB2LOG_FLAG = false;
				this.Cursor = Cursors.Default;
				MessageBox.Show(MSG, "GRIBファイル読み込み確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (OpenFileDialog1 != null) OpenFileDialog1.Dispose();
			}
			this.Cursor = Cursors.Default;
		}
		/*******************************************************************************/
		//GRIB2ファイルのヘッダ情報を読み込んで表示
		public int Read_GRIB2_Info(string aFileName)
		{
			// Result is 0 on success and -1 when no reference year was read. It also writes the
			// report, or an empty string, into txtInfo.
			int iRet = 0;
			int iCnt;
			StringBuilder sb = new StringBuilder();

			// Clears the year first; otherwise a previous file's year would survive a failed read
			// and pass the check below.
			clsGRIBCore.gGrib_DateYYYY = "";
			clsGrib2Control.GRIB2LOG_FLAG = true;
			clsGRIBCore.Core_Read_GRIB2_DataFileA(aFileName, "", 9999, 0);
			iCnt = clsGRIBCore.Core_Count_GRIB_HeaderData();
			// Logging stays on only for this one read, so GRIB2LOG_DATA holds this file's output.
			clsGrib2Control.GRIB2LOG_FLAG = false;

			if (clsGRIBCore.gGrib_DateYYYY.Trim() == "")
			{
				iRet = -1;
			}
			else
			{
				sb.Append("ファイル名      : " + aFileName + Environment.NewLine);
				sb.Append("データ種類      : " + clsGribDataType.GRIB_DATATYPE_NUMBER.ToString() + " " + clsGribDataType.FILE_TYPE_NAME + Environment.NewLine);
				sb.Append("基準時刻(UTC)   : " + Grib2Section1.DATA_BASE_TIMESTR + Environment.NewLine);
				sb.Append("基準時刻(JST)   : " + Grib2Section1.DATA_JAPAN_TIMESTR + Environment.NewLine);
				sb.Append("レコード数      : " + iCnt.ToString() + Environment.NewLine);
				sb.Append("開始緯度        : " + clsGRIBCore.gIdo_Start.ToString() + Environment.NewLine);
				sb.Append("終了緯度        : " + clsGRIBCore.gIdo_End.ToString() + Environment.NewLine);
				sb.Append("緯度格子数      : " + clsGRIBCore.gIdo_Cnt.ToString() + Environment.NewLine);
				sb.Append("緯度格子間隔    : " + clsGRIBCore.gIdo_Dt.ToString() + Environment.NewLine);
				sb.Append("開始経度        : " + clsGRIBCore.gKeido_Start.ToString() + Environment.NewLine);
				sb.Append("終了経度        : " + clsGRIBCore.gKeido_End.ToString() + Environment.NewLine);
				sb.Append("経度格子数      : " + clsGRIBCore.gKeido_Cnt.ToString() + Environment.NewLine);
				sb.Append("経度格子間隔    : " + clsGRIBCore.gKeido_Dt.ToString() + Environment.NewLine);
				sb.Append("レベル数        : " + clsGRIBCore.LevelData_Cnt.ToString() + Environment.NewLine);
				// Lists every element of the LevelData array with a right-aligned index, for
				// example "  レベル   2    : ...".
				for (int i = 0; i < clsGRIBCore.LevelData.Length; i++)
				{
					sb.Append("  レベル " + i.ToString().PadLeft(3) + "    : " + clsGRIBCore.LevelData[i].ToString() + Environment.NewLine);
				}
				sb.Append(Environment.NewLine);
				// Adds the log that was collected while GRIB2LOG_FLAG was true.
				sb.Append(clsGrib2Control.GRIB2LOG_DATA.ToString());
			}

			// On failure sb is still empty, so the box is cleared rather than showing the previous
			// file's report.
			txtInfo.Text = sb.ToString();
			return iRet;
		}
		/*******************************************************************************/
		private void btnClose_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(12, 12);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(182, 35);
			this.btnOpen.TabIndex = 0;
			this.btnOpen.Text = "GRIBファイル選択";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(418, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(182, 35);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// txtInfo
			// 
			this.txtInfo.Font = new System.Drawing.Font("MS Gothic", 9F);
			this.txtInfo.Location = new System.Drawing.Point(12, 57);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtInfo.Size = new System.Drawing.Size(588, 420);
			this.txtInfo.TabIndex = 1;
			this.txtInfo.WordWrap = false;
			// 
			// frm001_Grib2Info
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(612, 489);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frm001_Grib2Info";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm001_Grib2Info";
			this.Load += new System.EventHandler(this.frm001_Grib2Info_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
