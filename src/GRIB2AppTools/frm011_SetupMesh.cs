/*
 * Dialog for choosing the reference mesh. On load it lists the generated first-level codes,
 * selects the ones saved earlier and sets the type radio button. For types 2 and 3, the setup
 * button opens frm012_SetupMesh2 or frm013_SetupMesh3 once for each selected first-level code,
 * passing the code in gDEF_MESH_NAME1, and stops at the first cancel. OK saves the selected codes
 * for type 1, or requires the second- or third-level data that those dialogs filled for types 2
 * and 3. It then stores the type and sets gOk_CancelFlag to true. Every other way of closing
 * leaves the flag false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Grib2Tools;
using System.Windows.Forms;

namespace GRIB2AppTools
{
	// 基準地域メッシュ(1/2/3次)指定
	public class frm011_SetupMesh : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.GroupBox grpMeshType;
		internal System.Windows.Forms.RadioButton rBtnMesh1;
		internal System.Windows.Forms.RadioButton rBtnMesh2;
		internal System.Windows.Forms.RadioButton rBtnMesh3;
		internal System.Windows.Forms.Button btnSetupMesh;
		internal System.Windows.Forms.GroupBox grpMesh1Code;
		internal System.Windows.Forms.ListBox lstMesh1Code;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components = null;

		// 設定で閉じたか
		private bool pOk_Flag = false;

		public frm011_SetupMesh()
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
			this.grpMeshType = new System.Windows.Forms.GroupBox();
			this.rBtnMesh1 = new System.Windows.Forms.RadioButton();
			this.rBtnMesh2 = new System.Windows.Forms.RadioButton();
			this.rBtnMesh3 = new System.Windows.Forms.RadioButton();
			this.btnSetupMesh = new System.Windows.Forms.Button();
			this.grpMesh1Code = new System.Windows.Forms.GroupBox();
			this.lstMesh1Code = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpMeshType.SuspendLayout();
			this.grpMesh1Code.SuspendLayout();
			this.SuspendLayout();
			//
			// rBtnMesh1
			//
			this.rBtnMesh1.AutoSize = true;
			this.rBtnMesh1.Checked = true;
			this.rBtnMesh1.Location = new System.Drawing.Point(14, 20);
			this.rBtnMesh1.Name = "rBtnMesh1";
			this.rBtnMesh1.Size = new System.Drawing.Size(83, 16);
			this.rBtnMesh1.TabIndex = 0;
			this.rBtnMesh1.TabStop = true;
			this.rBtnMesh1.Text = "1次メッシュ";
			this.rBtnMesh1.UseVisualStyleBackColor = true;
			this.rBtnMesh1.CheckedChanged += new System.EventHandler(this.rBtnMesh_CheckedChanged);
			//
			// rBtnMesh2
			//
			this.rBtnMesh2.AutoSize = true;
			this.rBtnMesh2.Location = new System.Drawing.Point(14, 44);
			this.rBtnMesh2.Name = "rBtnMesh2";
			this.rBtnMesh2.Size = new System.Drawing.Size(83, 16);
			this.rBtnMesh2.TabIndex = 1;
			this.rBtnMesh2.Text = "2次メッシュ";
			this.rBtnMesh2.UseVisualStyleBackColor = true;
			this.rBtnMesh2.CheckedChanged += new System.EventHandler(this.rBtnMesh_CheckedChanged);
			//
			// rBtnMesh3
			//
			this.rBtnMesh3.AutoSize = true;
			this.rBtnMesh3.Location = new System.Drawing.Point(14, 68);
			this.rBtnMesh3.Name = "rBtnMesh3";
			this.rBtnMesh3.Size = new System.Drawing.Size(83, 16);
			this.rBtnMesh3.TabIndex = 2;
			this.rBtnMesh3.Text = "3次メッシュ";
			this.rBtnMesh3.UseVisualStyleBackColor = true;
			this.rBtnMesh3.CheckedChanged += new System.EventHandler(this.rBtnMesh_CheckedChanged);
			//
			// grpMeshType
			//
			this.grpMeshType.Controls.Add(this.rBtnMesh1);
			this.grpMeshType.Controls.Add(this.rBtnMesh2);
			this.grpMeshType.Controls.Add(this.rBtnMesh3);
			this.grpMeshType.Location = new System.Drawing.Point(6, 4);
			this.grpMeshType.Name = "grpMeshType";
			this.grpMeshType.Size = new System.Drawing.Size(200, 96);
			this.grpMeshType.TabIndex = 0;
			this.grpMeshType.TabStop = false;
			this.grpMeshType.Text = "メッシュ種別";
			//
			// btnSetupMesh
			//
			this.btnSetupMesh.Enabled = false;
			this.btnSetupMesh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSetupMesh.Location = new System.Drawing.Point(6, 108);
			this.btnSetupMesh.Name = "btnSetupMesh";
			this.btnSetupMesh.Size = new System.Drawing.Size(200, 40);
			this.btnSetupMesh.TabIndex = 1;
			this.btnSetupMesh.Text = "2次/3次メッシュの指定";
			this.btnSetupMesh.UseVisualStyleBackColor = true;
			this.btnSetupMesh.Click += new System.EventHandler(this.btnSetupMesh_Click);
			//
			// lstMesh1Code
			//
			this.lstMesh1Code.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lstMesh1Code.FormattingEnabled = true;
			this.lstMesh1Code.ItemHeight = 19;
			this.lstMesh1Code.Location = new System.Drawing.Point(8, 18);
			this.lstMesh1Code.Name = "lstMesh1Code";
			this.lstMesh1Code.ScrollAlwaysVisible = true;
			this.lstMesh1Code.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstMesh1Code.Size = new System.Drawing.Size(164, 270);
			this.lstMesh1Code.TabIndex = 0;
			//
			// grpMesh1Code
			//
			this.grpMesh1Code.Controls.Add(this.lstMesh1Code);
			this.grpMesh1Code.Location = new System.Drawing.Point(214, 4);
			this.grpMesh1Code.Name = "grpMesh1Code";
			this.grpMesh1Code.Size = new System.Drawing.Size(180, 300);
			this.grpMesh1Code.TabIndex = 2;
			this.grpMesh1Code.TabStop = false;
			this.grpMesh1Code.Text = "1次メッシュ番号一覧";
			//
			// btnOK
			//
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(6, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(200, 40);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "設　　定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(6, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(200, 40);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// frm011_SetupMesh
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(400, 312);
			this.Controls.Add(this.grpMeshType);
			this.Controls.Add(this.btnSetupMesh);
			this.Controls.Add(this.grpMesh1Code);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm011_SetupMesh";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm011_SetupMesh";
			this.Load += new System.EventHandler(this.frm011_SetupMesh_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm011_SetupMesh_FormClosing);
			this.grpMeshType.ResumeLayout(false);
			this.grpMeshType.PerformLayout();
			this.grpMesh1Code.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		//
		//--------------------
		// 画面Load
		//--------------------
		private void frm011_SetupMesh_Load(System.Object sender, System.EventArgs e)
		{
			this.Text = clsGribDataType.APP_NAME + " [基準地域メッシュ指定]";

			//'1次メッシュ番号一覧
			lstMesh1Code.Items.Clear();
			// Each entry is trimmed before it is added, and the saved codes below are compared
			// against these trimmed values.
			if (clsCommon.gDEF_Mesh1Code != null)
			{
				for (int i = 0; i < clsCommon.gDEF_Mesh1Code.Length; i++)
				{
					lstMesh1Code.Items.Add(clsCommon.gDEF_Mesh1Code[i].Trim());
				}
			}

			//'指定済みの1次メッシュ番号を選択
			if (clsCommon.gLoad_MeshData1 != null)
			{
				for (int i = 0; i < clsCommon.gLoad_MeshData1.Length; i++)
				{
					// Saved codes that are not in the list give -1 and are skipped.
					int wIndex = lstMesh1Code.Items.IndexOf(clsCommon.gLoad_MeshData1[i].Trim());
					if (wIndex >= 0) lstMesh1Code.SetSelected(wIndex, true);
				}
			}

			//'メッシュ種別
			if (clsCommon.gDEF_MESH_TYPE == 2)
			{
				// Checking a button fires CheckedChanged, which enables btnSetupMesh for types 2
				// and 3; type 0 and any other value fall through to type 1.
				rBtnMesh2.Checked = true;
			}
			else if (clsCommon.gDEF_MESH_TYPE == 3)
			{
				rBtnMesh3.Checked = true;
			}
			else
			{
				rBtnMesh1.Checked = true;
			}
		}

		//'選択中のメッシュ種別(1/2/3)
		private int Get_Mesh_Type()
		{
			// Exactly one of the three buttons is checked, so this maps the selection to 1, 2 or
			// 3.
			if (rBtnMesh2.Checked) return 2;
			if (rBtnMesh3.Checked) return 3;
			return 1;
		}

		//'選択中の1次メッシュ番号
		private string[] Get_Selected_Codes()
		{
			// SelectedItems returns the codes in list order, not the order the user clicked them.
			string[] wCodes = new string[lstMesh1Code.SelectedItems.Count];
			for (int i = 0; i < wCodes.Length; i++)
			{
				wCodes[i] = lstMesh1Code.SelectedItems[i].ToString().Trim();
			}
			return wCodes;
		}

		//
		//------------------
		// メッシュ種別の切り替え
		//------------------
		private void rBtnMesh_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires for both the button being unchecked and the one being checked; both calls
			// compute the same result.
			btnSetupMesh.Enabled = (Get_Mesh_Type() != 1);
		}

		//
		//------------------
		// 2次/3次メッシュの指定（選択した1次メッシュ番号ごと）
		//------------------
		private void btnSetupMesh_Click(System.Object sender, System.EventArgs e)
		{
			if (lstMesh1Code.SelectedItems.Count == 0)
			{
				MessageBox.Show("1次メッシュ番号を選択してください。", "メッシュ設定確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string[] wCodes = Get_Selected_Codes();

			for (int i = 0; i < wCodes.Length; i++)
			{
				//'1次メッシュ番号
				clsCommon.gDEF_MESH_NAME1 = wCodes[i].Trim();
				// Reset before each child dialog, so the loop goes on only if that dialog sets the
				// flag back to true.
				clsCommon.gOk_CancelFlag = false;

				System.Windows.Forms.Form wForm;
				if (Get_Mesh_Type() == 2)
				{
					wForm = new frm012_SetupMesh2();
				}
				else
				{
					wForm = new frm013_SetupMesh3();
				}
				wForm.ShowInTaskbar = false;
				wForm.ShowDialog();
				// フォームによる占有リソースの解放
				wForm.Dispose();
				Application.DoEvents();

				//'キャンセルの場合は以降を中止
				if (clsCommon.gOk_CancelFlag == false)
				{
					// Stops the remaining codes; whatever the earlier dialogs stored stays in
					// place.
					break;
				}
			}
		}

		//
		//------------------
		// 設定
		//------------------
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			int wMeshType = Get_Mesh_Type();

			if (wMeshType == 1)
			{
				//'選択した1次メッシュ番号
				if (lstMesh1Code.SelectedItems.Count == 0)
				{
					MessageBox.Show("1次メッシュ番号を選択してください。", "メッシュ設定確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// Only type 1 stores the list selection here; types 2 and 3 rely on the data the
				// child dialogs wrote.
				clsCommon.gLoad_MeshData1 = Get_Selected_Codes();
			}
			else if (wMeshType == 2)
			{
				// Setting type 2 requires at least one second-level entry, written by
				// frm012_SetupMesh2.
				if (clsCommon.gLoad_MeshData2 == null || clsCommon.gLoad_MeshData2.Length == 0)
				{
					MessageBox.Show("2次メッシュが設定されておりません。", "メッシュ設定確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			else
			{
				// Setting type 3 requires at least one third-level entry, written by
				// frm013_SetupMesh3.
				if (clsCommon.gLoad_MeshData3 == null || clsCommon.gLoad_MeshData3.Length == 0)
				{
					MessageBox.Show("3次メッシュが設定されておりません。", "メッシュ設定確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}

			//'メッシュタイプ
			clsCommon.gDEF_MESH_TYPE = wMeshType;

			//'OK・CancelFlag
			clsCommon.gOk_CancelFlag = true;
			// Set before Close so that FormClosing does not clear the OK result.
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
		private void frm011_SetupMesh_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// This runs on every close, including the close box; unless OK was used, the caller
			// sees false.
			if (pOk_Flag == false)
			{
				clsCommon.gOk_CancelFlag = false;
			}
		}
	}
}
