/*
 * Lets the user tick which output items to produce. Load builds one checked entry per element of
 * clsParameterCategorys.SELECT_OUT, with a label made from parallel arrays that may be shorter or
 * null. OK copies each tick back as 1 or 0 and saves through WRITE_Category_Data. Cancel closes
 * without changing anything, because nothing is written before OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Grib2Tools;
using System.Windows.Forms;

namespace GRIB2AppTools
{
	// 出力項目の選択
	public class frm006_SelectOut : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.CheckedListBox chkListSelectOut;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components = null;

		public frm006_SelectOut()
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
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.chkListSelectOut = new System.Windows.Forms.CheckedListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// chkListSelectOut
			//
			this.chkListSelectOut.CheckOnClick = true;
			this.chkListSelectOut.FormattingEnabled = true;
			this.chkListSelectOut.HorizontalScrollbar = true;
			this.chkListSelectOut.Location = new System.Drawing.Point(8, 18);
			this.chkListSelectOut.Name = "chkListSelectOut";
			this.chkListSelectOut.Size = new System.Drawing.Size(440, 312);
			this.chkListSelectOut.TabIndex = 0;
			//
			// GroupBox1
			//
			this.GroupBox1.Controls.Add(this.chkListSelectOut);
			this.GroupBox1.Location = new System.Drawing.Point(6, 4);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(456, 340);
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "出力項目一覧";
			//
			// btnOK
			//
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(126, 352);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "設　　定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(242, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// frm006_SelectOut
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(468, 392);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm006_SelectOut";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm006_SelectOut";
			this.Load += new System.EventHandler(this.frm006_SelectOut_Load);
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		//
		//--------------------
		// 画面Load
		//--------------------
		private void frm006_SelectOut_Load(System.Object sender, System.EventArgs e)
		{
			this.Text = clsGribDataType.APP_NAME + " [出力項目の選択]";

			//'レコード(カテゴリ)一覧
			chkListSelectOut.Items.Clear();
			// With no SELECT_OUT the list stays empty, and OK then saves nothing.
			if (clsParameterCategorys.SELECT_OUT == null)
			{
				return;
			}

			string wStrData;
			for (int i = 0; i < clsParameterCategorys.SELECT_OUT.Length; i++)
			{
				// Produces labels like "3 : NAME TYPE VALUE", numbered from 1; a missing name,
				// type or value entry becomes an empty string.
				wStrData = (i + 1).ToString().Trim() + " : "
					+ Get_Category_Item(clsParameterCategorys.SELECT_CNAME, i) + " "
					+ Get_Category_Item(clsParameterCategorys.SELECT_TYPE, i) + " "
					+ Get_Category_Item(clsParameterCategorys.GSELECT_VALUE, i);
				// The hour suffix, such as " (+6)", is added only when SELECT_ADDHOUR has an entry
				// for this index.
				if (clsParameterCategorys.SELECT_ADDHOUR != null && i < clsParameterCategorys.SELECT_ADDHOUR.Length)
				{
					wStrData = wStrData.Trim() + " (+" + clsParameterCategorys.SELECT_ADDHOUR[i].ToString().Trim() + ")";
				}
				// Checked only when the value is exactly 1; any other value shows unchecked and
				// becomes 0 after OK.
				chkListSelectOut.Items.Add(wStrData.Trim(), clsParameterCategorys.SELECT_OUT[i] == 1);
			}
		}

		//'カテゴリ名等の取得（配列が短い場合は空）
		private string Get_Category_Item(string[] aItems, int aIndex)
		{
			// Null arrays, short arrays and null entries all give "" so the label never throws.
			if (aItems == null || aIndex >= aItems.Length || aItems[aIndex] == null)
			{
				return "";
			}
			return aItems[aIndex].Trim();
		}

		//
		//------------------
		// 設定
		//------------------
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			if (clsParameterCategorys.SELECT_OUT != null)
			{
				//'選択(1)・非選択(0)の格納
				for (int i = 0; i < clsParameterCategorys.SELECT_OUT.Length && i < chkListSelectOut.Items.Count; i++)
				{
					// The loop stops at the shorter of SELECT_OUT and the list, so neither one is
					// indexed past its end.
					clsParameterCategorys.SELECT_OUT[i] = chkListSelectOut.GetItemChecked(i) ? 1 : 0;
				}

				//'選択の保存
				if (clsParameterCategorys.WRITE_Category_Data(clsParameterCategorys.SELECT_OUT) != 0)
				{
					// A nonzero result means the save failed. SELECT_OUT in memory has already
					// been updated, and the form still closes.
					MessageBox.Show("出力項目の保存に失敗しました。", "出力項目の保存確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			//'終了
			Close();
		}

		//
		//------------------
		// キャンセル
		//------------------
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			//'終了
			Close();
		}
	}
}
