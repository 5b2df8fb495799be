/*
 * Dialog for entering a latitude/longitude box. On load it copies the four range strings from
 * clsCommon into text boxes. OK checks that all four parse as numbers, north >= south and west <=
 * east. It then writes the trimmed texts back and sets gOk_CancelFlag to true. Cancel, the close
 * box and every other way of closing leave the flag false, and pOk_Flag lets FormClosing tell the
 * OK path apart from the others.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Grib2Tools;
using System.Windows.Forms;

namespace GRIB2AppTools
{
	// 緯度／経度範囲指定
	public class frm003_IdoKeido : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.TextBox txtIdoSt;
		internal System.Windows.Forms.TextBox txtIdoEd;
		internal System.Windows.Forms.TextBox txtKeidoSt;
		internal System.Windows.Forms.TextBox txtKeidoEd;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components = null;

		// 設定で閉じたか
		private bool pOk_Flag = false;

		public frm003_IdoKeido()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.txtIdoSt = new System.Windows.Forms.TextBox();
			this.txtIdoEd = new System.Windows.Forms.TextBox();
			this.txtKeidoSt = new System.Windows.Forms.TextBox();
			this.txtKeidoEd = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(139, 9);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(61, 12);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "北端(緯度)";
			//
			// txtIdoSt
			//
			this.txtIdoSt.Location = new System.Drawing.Point(110, 24);
			this.txtIdoSt.Name = "txtIdoSt";
			this.txtIdoSt.Size = new System.Drawing.Size(120, 19);
			this.txtIdoSt.TabIndex = 1;
			this.txtIdoSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(39, 54);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(61, 12);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "西端(経度)";
			//
			// txtKeidoSt
			//
			this.txtKeidoSt.Location = new System.Drawing.Point(10, 69);
			this.txtKeidoSt.Name = "txtKeidoSt";
			this.txtKeidoSt.Size = new System.Drawing.Size(120, 19);
			this.txtKeidoSt.TabIndex = 3;
			this.txtKeidoSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(239, 54);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(61, 12);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "東端(経度)";
			//
			// txtKeidoEd
			//
			this.txtKeidoEd.Location = new System.Drawing.Point(210, 69);
			this.txtKeidoEd.Name = "txtKeidoEd";
			this.txtKeidoEd.Size = new System.Drawing.Size(120, 19);
			this.txtKeidoEd.TabIndex = 5;
			this.txtKeidoEd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(139, 99);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(61, 12);
			this.Label4.TabIndex = 6;
			this.Label4.Text = "南端(緯度)";
			//
			// txtIdoEd
			//
			this.txtIdoEd.Location = new System.Drawing.Point(110, 114);
			this.txtIdoEd.Name = "txtIdoEd";
			this.txtIdoEd.Size = new System.Drawing.Size(120, 19);
			this.txtIdoEd.TabIndex = 7;
			this.txtIdoEd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			// btnOK
			//
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(64, 148);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 32);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "設　　定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(176, 148);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 32);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// frm003_IdoKeido
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(340, 192);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtIdoSt);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.txtKeidoSt);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.txtKeidoEd);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.txtIdoEd);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm003_IdoKeido";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm003_IdoKeido";
			this.Load += new System.EventHandler(this.frm003_IdoKeido_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm003_IdoKeido_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		//
		//--------------------
		// 画面Load
		//--------------------
		private void frm003_IdoKeido_Load(System.Object sender, System.EventArgs e)
		{
			this.Text = clsGribDataType.APP_NAME + " [緯度/経度 範囲指定]";

			// 緯度／経度の表示
			txtIdoSt.Text = clsCommon.glblIdoStStr;
			txtIdoEd.Text = clsCommon.glblIdoEdStr;
			txtKeidoSt.Text = clsCommon.glblKeidoStStr;
			txtKeidoEd.Text = clsCommon.glblKeidoEdStr;
		}

		//
		//------------------
		// 設定
		//------------------
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			double wIdoSt, wIdoEd, wKeidoSt, wKeidoEd;

			//'数値の確認
			if (!double.TryParse(txtIdoSt.Text.Trim(), out wIdoSt) || !double.TryParse(txtIdoEd.Text.Trim(), out wIdoEd)
				|| !double.TryParse(txtKeidoSt.Text.Trim(), out wKeidoSt) || !double.TryParse(txtKeidoEd.Text.Trim(), out wKeidoEd))
			{
				// All four boxes must parse (using the current culture); if any fails, nothing is
				// stored and the dialog stays open.
				MessageBox.Show("緯度/経度を数値で入力してください。", "緯度/経度 範囲指定確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			//'範囲の確認（北端 >= 南端、西端 <= 東端）
			if (wIdoSt < wIdoEd)
			{
				// Equal values pass (35 and 35), but north 34 with south 35 is rejected.
				MessageBox.Show("北端(緯度)は南端(緯度)以上を指定してください。", "緯度/経度 範囲指定確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtIdoSt.Focus(); txtIdoSt.SelectAll();
				return;
			}
			// West must not exceed east, so a range across the 180° meridian, such as 170 to -170,
			// is rejected.
			if (wKeidoSt > wKeidoEd)
			{
				MessageBox.Show("西端(経度)は東端(経度)以下を指定してください。", "緯度/経度 範囲指定確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtKeidoSt.Focus(); txtKeidoSt.SelectAll();
				return;
			}

			//'緯度／経度の格納
			clsCommon.glblIdoStStr = txtIdoSt.Text.Trim();
			clsCommon.glblIdoEdStr = txtIdoEd.Text.Trim();
			clsCommon.glblKeidoStStr = txtKeidoSt.Text.Trim();
			clsCommon.glblKeidoEdStr = txtKeidoEd.Text.Trim();

			//'OK・CancelFlag
			clsCommon.gOk_CancelFlag = true;
			// Set before Close so that the FormClosing handler, which Close fires, does not reset
			// gOk_CancelFlag.
			pOk_Flag = true;

			//'終了
			Close();
		}

		//
		//------------------
		// キャンセル
		//------------------
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			//'OK・CancelFlag
			clsCommon.gOk_CancelFlag = false;

			//'終了
			Close();
		}

		//
		//------------------
		// 閉じる（×ボタンを含む）
		//------------------
		private void frm003_IdoKeido_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// FormClosing runs for every way of closing, including the close box and Cancel, so
			// the flag stays true only after OK.
			if (pOk_Flag == false)
			{
				clsCommon.gOk_CancelFlag = false;
			}
		}
	}
}
