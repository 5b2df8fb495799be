/*
 * Runs once at startup behind a small borderless-control dialog. It makes sure the user folder
 * exists, then builds the list of first-level mesh codes covering the grid and stores it in
 * clsCommon.gDEF_Mesh1Code. After that it closes itself, whether or not the work succeeded.
 */
using System;
using System.Windows.Forms;
using Grib2Tools;

namespace GRIB2AppTools
{
	public class frm000_Startup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		public frm000_Startup() : base()
		{
			this.InitializeComponent();
		}

		/******************************************************************************/
		//起動バッチの実行
		private void frm000_Startup_Load(System.Object sender, System.EventArgs e)
		{
			this.Text = clsGribDataType.APP_NAME;
			// Lets the new title paint before the work below blocks the UI thread.
			Application.DoEvents();

			try
			{
				//ユーザフォルダ
				string wUserPath = clsGRIBCore.Get_UserPath();
				if (!System.IO.Directory.Exists(wUserPath))
				{
					System.IO.Directory.CreateDirectory(wUserPath);
				}

				//1次メッシュコード（20-48N,118-150E）
				string[] wMesh1Code = new string[0];
				// Steps 80 grid cells at a time in each direction, so the number of codes is
				// ceil(gIdo_Cnt_MESH/80) × ceil(gKeido_Cnt_MESH/80). Example: 160 × 240 cells give
				// 2 × 3 = 6 codes, ordered by latitude first and longitude second.
				for (int i = 0; i < clsGRIBCore.gIdo_Cnt_MESH; i += 80)
				{
					for (int j = 0; j < clsGRIBCore.gKeido_Cnt_MESH; j += 80)
					{
						Array.Resize(ref wMesh1Code, wMesh1Code.Length + 1);
						wMesh1Code[wMesh1Code.Length - 1] = clsGRIBCore.Convert_Mesh1(i, j);
					}
				}
				// Stored only after the whole loop finishes, so if an exception occurs the field
				// keeps its earlier value (empty at first).
				clsCommon.gDEF_Mesh1Code = wMesh1Code;
			}
			catch (Exception ex)
			{
				string MSG = ex.Message;
				MessageBox.Show(MSG, "起動確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Reached on both the success path and the error path, so startup never stays stuck on
			// this form.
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
			this.SuspendLayout();
			// 
			// frm000_Startup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(300, 60);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frm000_Startup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm000_Startup";
			this.Load += new System.EventHandler(this.frm000_Startup_Load);
			this.ResumeLayout(false);
		}
	}
}
