/*
 * Lets the user pick third-level mesh codes inside the first-level mesh held in
 * clsCommon.gDEF_MESH_NAME1. It uses an 8×8 clickable grid of second-level meshes (PictureBox1)
 * and a 10×10 grid of third-level meshes for the chosen second-level mesh (PictureBox2).
 * Init_Mesh2 rebuilds both grid state arrays from the shared list clsCommon.gLoad_MeshData3, whose
 * codes are normally written "NNNN-NNNN". Init_Mesh3 redraws the detail grid and, when asked,
 * refills ListBox1 from the marked cells. Clicks, typed codes and CSV loading change the grids or
 * the list, and the detail-grid click, save and OK paths merge ListBox1 back into gLoad_MeshData3
 * after dropping blank entries. On opening, the list is snapshotted to a temp file so Cancel can
 * restore it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using GRIB2AppTools;
using Grib2Tools;

namespace GRIB2AppTools
{
	// 3次メッシュ指定選択
	public class frm013_SetupMesh3 : System.Windows.Forms.Form
	{

		//Form は、Dispose を上書きしてコンポーネントの一覧をクリーンアップします。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Windows フォーム デザイナで必要です。
		private System.ComponentModel.IContainer components;

		//メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使用して変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm013_SetupMesh3));
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.Button6 = new System.Windows.Forms.Button();
			this.txtMeshNo = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.lblMeshNo = new System.Windows.Forms.Label();
			this.Button4 = new System.Windows.Forms.Button();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.Button7 = new System.Windows.Forms.Button();
			this.lblMeshNo2 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.GroupBox4 = new System.Windows.Forms.GroupBox();
			this.PictureBox2 = new System.Windows.Forms.PictureBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.lblCounts = new System.Windows.Forms.Label();
			this.Button3 = new System.Windows.Forms.Button();
			this.Button5 = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button1 = new System.Windows.Forms.Button();
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.lblCount = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.GroupBox2.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
			this.GroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.PictureBox2).BeginInit();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//GroupBox2
			//
			this.GroupBox2.Controls.Add(this.Button6);
			this.GroupBox2.Controls.Add(this.txtMeshNo);
			this.GroupBox2.Controls.Add(this.Label1);
			this.GroupBox2.Controls.Add(this.lblMeshNo);
			this.GroupBox2.Location = new System.Drawing.Point(351, 2);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(178, 85);
			this.GroupBox2.TabIndex = 17;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "3次メッシュ情報";
			//
			//Button6
			//
			this.Button6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button6.Location = new System.Drawing.Point(122, 57);
			this.Button6.Name = "Button6";
			this.Button6.Size = new System.Drawing.Size(42, 22);
			this.Button6.TabIndex = 5;
			this.Button6.Text = "設定";
			this.Button6.UseVisualStyleBackColor = true;
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			//
			//txtMeshNo
			//
			this.txtMeshNo.Location = new System.Drawing.Point(8, 60);
			this.txtMeshNo.Name = "txtMeshNo";
			this.txtMeshNo.Size = new System.Drawing.Size(100, 19);
			this.txtMeshNo.TabIndex = 4;
			this.txtMeshNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtMeshNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMeshNo_KeyPress);
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(6, 15);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(86, 12);
			this.Label1.TabIndex = 3;
			this.Label1.Text = "3次メッシュ番号：";
			//
			//lblMeshNo
			//
			this.lblMeshNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMeshNo.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			this.lblMeshNo.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblMeshNo.Location = new System.Drawing.Point(6, 30);
			this.lblMeshNo.Name = "lblMeshNo";
			this.lblMeshNo.Size = new System.Drawing.Size(166, 25);
			this.lblMeshNo.TabIndex = 2;
			this.lblMeshNo.Text = "----";
			this.lblMeshNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Button4
			//
			this.Button4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button4.Location = new System.Drawing.Point(89, 279);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(75, 41);
			this.Button4.TabIndex = 3;
			this.Button4.Text = "抽出メッシュの保　存";
			this.Button4.UseVisualStyleBackColor = true;
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			//
			//GroupBox3
			//
			this.GroupBox3.Controls.Add(this.Button7);
			this.GroupBox3.Controls.Add(this.lblMeshNo2);
			this.GroupBox3.Controls.Add(this.Label2);
			this.GroupBox3.Controls.Add(this.PictureBox1);
			this.GroupBox3.Location = new System.Drawing.Point(4, 1);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(341, 173);
			this.GroupBox3.TabIndex = 21;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "2次メッシュ設定";
			//
			//Button7
			//
			this.Button7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button7.Location = new System.Drawing.Point(162, 136);
			this.Button7.Name = "Button7";
			this.Button7.Size = new System.Drawing.Size(75, 31);
			this.Button7.TabIndex = 13;
			this.Button7.Text = "クリア";
			this.Button7.UseVisualStyleBackColor = true;
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			//
			//lblMeshNo2
			//
			this.lblMeshNo2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMeshNo2.Font = new System.Drawing.Font("MS UI Gothic", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			this.lblMeshNo2.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblMeshNo2.Location = new System.Drawing.Point(160, 63);
			this.lblMeshNo2.Name = "lblMeshNo2";
			this.lblMeshNo2.Size = new System.Drawing.Size(175, 39);
			this.lblMeshNo2.TabIndex = 12;
			this.lblMeshNo2.Text = "----";
			this.lblMeshNo2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(162, 21);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(86, 12);
			this.Label2.TabIndex = 11;
			this.Label2.Text = "2次メッシュ番号：";
			//
			//PictureBox1
			//
			this.PictureBox1.BackColor = System.Drawing.Color.White;
			this.PictureBox1.Location = new System.Drawing.Point(6, 18);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(150, 150);
			this.PictureBox1.TabIndex = 10;
			this.PictureBox1.TabStop = false;
			this.PictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseDown);
			//
			//GroupBox4
			//
			this.GroupBox4.Controls.Add(this.PictureBox2);
			this.GroupBox4.Location = new System.Drawing.Point(4, 180);
			this.GroupBox4.Name = "GroupBox4";
			this.GroupBox4.Size = new System.Drawing.Size(341, 344);
			this.GroupBox4.TabIndex = 22;
			this.GroupBox4.TabStop = false;
			this.GroupBox4.Text = "3次メッシュ設定";
			//
			//PictureBox2
			//
			this.PictureBox2.BackColor = System.Drawing.Color.White;
			this.PictureBox2.Location = new System.Drawing.Point(9, 17);
			this.PictureBox2.Name = "PictureBox2";
			this.PictureBox2.Size = new System.Drawing.Size(320, 320);
			this.PictureBox2.TabIndex = 11;
			this.PictureBox2.TabStop = false;
			this.PictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox2_MouseDown);
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(8, 256);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(47, 12);
			this.Label3.TabIndex = 6;
			this.Label3.Text = "全総数：";
			//
			//lblCounts
			//
			this.lblCounts.AutoSize = true;
			this.lblCounts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCounts.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			this.lblCounts.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblCounts.Location = new System.Drawing.Point(50, 256);
			this.lblCounts.Name = "lblCounts";
			this.lblCounts.Size = new System.Drawing.Size(14, 13);
			this.lblCounts.TabIndex = 7;
			this.lblCounts.Text = "0";
			this.lblCounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Button3
			//
			this.Button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button3.Location = new System.Drawing.Point(8, 279);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(75, 41);
			this.Button3.TabIndex = 2;
			this.Button3.Text = "抽出メッシュの読み込み";
			this.Button3.UseVisualStyleBackColor = true;
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			//
			//Button5
			//
			this.Button5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button5.Location = new System.Drawing.Point(352, 474);
			this.Button5.Name = "Button5";
			this.Button5.Size = new System.Drawing.Size(177, 43);
			this.Button5.TabIndex = 20;
			this.Button5.Text = "キャンセル";
			this.Button5.UseVisualStyleBackColor = true;
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			//
			//Button2
			//
			this.Button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button2.Location = new System.Drawing.Point(352, 425);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(177, 43);
			this.Button2.TabIndex = 19;
			this.Button2.Text = "設　　定";
			this.Button2.UseVisualStyleBackColor = true;
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			//
			//Button1
			//
			this.Button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button1.Location = new System.Drawing.Point(89, 242);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(75, 31);
			this.Button1.TabIndex = 1;
			this.Button1.Text = "クリア";
			this.Button1.UseVisualStyleBackColor = true;
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			//
			//ListBox1
			//
			this.ListBox1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			this.ListBox1.FormattingEnabled = true;
			this.ListBox1.ItemHeight = 19;
			this.ListBox1.Location = new System.Drawing.Point(6, 17);
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.ScrollAlwaysVisible = true;
			this.ListBox1.Size = new System.Drawing.Size(165, 213);
			this.ListBox1.TabIndex = 0;
			this.ListBox1.Click += new System.EventHandler(this.ListBox1_Click);
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.lblCount);
			this.GroupBox1.Controls.Add(this.Label4);
			this.GroupBox1.Controls.Add(this.lblCounts);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Button4);
			this.GroupBox1.Controls.Add(this.Button3);
			this.GroupBox1.Controls.Add(this.Button1);
			this.GroupBox1.Controls.Add(this.ListBox1);
			this.GroupBox1.Location = new System.Drawing.Point(351, 93);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(178, 326);
			this.GroupBox1.TabIndex = 18;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "3次メッシュ番号一覧";
			//
			//lblCount
			//
			this.lblCount.AutoSize = true;
			this.lblCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCount.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(128));
			this.lblCount.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblCount.Location = new System.Drawing.Point(50, 233);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(14, 13);
			this.lblCount.TabIndex = 15;
			this.lblCount.Text = "0";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(19, 233);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(35, 12);
			this.Label4.TabIndex = 14;
			this.Label4.Text = "総数：";
			this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//frm013_SetupMesh3
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(532, 525);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.GroupBox3);
			this.Controls.Add(this.GroupBox4);
			this.Controls.Add(this.Button5);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.GroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frm013_SetupMesh3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm013_SetupMesh3";
			this.Load += new System.EventHandler(this.frm013_SetupMesh3_Load);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
			this.GroupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.PictureBox2).EndInit();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.Button Button6;
		internal System.Windows.Forms.TextBox txtMeshNo;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label lblMeshNo;
		internal System.Windows.Forms.Button Button4;
		internal System.Windows.Forms.GroupBox GroupBox3;
		internal System.Windows.Forms.Button Button7;
		internal System.Windows.Forms.Label lblMeshNo2;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.PictureBox PictureBox1;
		internal System.Windows.Forms.GroupBox GroupBox4;
		internal System.Windows.Forms.PictureBox PictureBox2;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label lblCounts;
		internal System.Windows.Forms.Button Button3;
		internal System.Windows.Forms.Button Button5;
		internal System.Windows.Forms.Button Button2;
		internal System.Windows.Forms.Button Button1;
		internal System.Windows.Forms.ListBox ListBox1;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblCount;
		internal System.Windows.Forms.Label Label4;
		/// <summary>
		/// Only builds the controls; pMeshCodeOnOff and pMeshCodeOnOff3 stay 0×0 until the Load
		/// handler sizes them, so the drawing and click methods that index them depend on Load
		/// having run first.
		/// </summary>
		public frm013_SetupMesh3()
		{
			InitializeComponent();
		}

		//メッシュファイル名
		string pDEF_MESH_FILE = "\\DATA\\PARAMETER_MESH.CSV";

		//メッシュファイル名
		string pLoad_FilePath3 = @"C:\";

		/// <summary>
		/// Default CSV location, made absolute under the user folder in Load; the load and save
		/// buttons overwrite it with the path last picked in their dialogs and use its folder, or
		/// the desktop when that file is gone, as the next starting directory.
		/// </summary>
		string pMesh_CSV_File3 = "\\SAMPLE\\SAMPLE_MESH_3.CSV";

		/// <summary>
		/// Cell states of the 8×8 second-level grid, row 0 at the top: 0 empty, 1 holds selections,
		/// 2 the second-level mesh now shown in the detail grid. Sized in Load and rebuilt from
		/// gLoad_MeshData3 by Init_Mesh2.
		/// </summary>
		int[,] pMeshCodeOnOff = new int[0, 0];
		/// <summary>
		/// Cell states of the 10×10 third-level grid for pMesh_Now_Code: 0 unselected, 1 selected
		/// and listed, 2 selected since the last redraw; Init_Mesh3 turns each 2 into 1 after
		/// drawing it.
		/// </summary>
		int[,] pMeshCodeOnOff3 = new int[0, 0];
		//選択メッシュコード
		string pMesh_Now_Code = "0000";

		//選択メッシュコード
		string pMesh_Now_Code3 = "0000";

		//想定する格子数(50KM格子,２０ｋｍ格子は今の所同じなので50kmで作る（処理は違うので以下２つの値は必要)
		int pDEF_PICBOX_MASU = 8;

		//描画する格子数(50KM格子,２０ｋｍ格子は今の所同じなので50kmで作る（処理は違うので以下２つの値は必要)
		float pDEF_PICBOX_SCAL = 0.8f;

		//描画幅
		float wX_Width = 0;

		//描画高さ
		float wY_Height = 0;

		//描画開始位置
		float wX_St = 0;

		//描画開始位置
		float wY_St = 0;

		//描画終了位置
		float wX_Ed = 0;

		//描画終了位置
		float wY_Ed = 0;

		//想定する格子数(50KM格子,２０ｋｍ格子は今の所同じなので50kmで作る（処理は違うので以下２つの値は必要)
		int pDEF_PICBOX_MASU3 = 10;

		//描画する格子数(50KM格子,２０ｋｍ格子は今の所同じなので50kmで作る（処理は違うので以下２つの値は必要)
		float pDEF_PICBOX_SCAL3 = 0.8f;

		//描画幅
		float wX_Width3 = 0;

		//描画高さ
		float wY_Height3 = 0;

		//描画開始位置
		float wX_St3 = 0;

		//描画開始位置
		float wY_St3 = 0;

		//描画終了位置
		float wX_Ed3 = 0;

		//描画終了位置
		float wY_Ed3 = 0;

		// 画面を開いて表示します
		void frm013_SetupMesh3_Load(System.Object sender, System.EventArgs e)
		{

			//タイトル設定
			this.Text = clsGribDataType.APP_NAME + " [3次メッシュ指定選択]";
			// Raising TopMost and dropping it again after DoEvents brings the dialog to the front
			// without leaving it pinned above other windows.
			WindowState = System.Windows.Forms.FormWindowState.Normal;
			TopMost = true;
			Application.DoEvents();
			TopMost = false;

			//メッシュ地図画像
			PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

			// Both paths are prefixed with the per-user folder from Get_UserPath, which also
			// creates that folder if needed.
			pLoad_FilePath3 = Get_UserPath() + pDEF_MESH_FILE.Trim();
			pMesh_CSV_File3 = Get_UserPath() + pMesh_CSV_File3.Trim();

			// Sizes come from the grid counts, 8 and 10; these allocations must happen before
			// Init_Mesh2 or Init_Mesh3 index the arrays.
			pMeshCodeOnOff = new int[pDEF_PICBOX_MASU, pDEF_PICBOX_MASU];
			pMeshCodeOnOff3 = new int[pDEF_PICBOX_MASU3, pDEF_PICBOX_MASU3];


			// Default second-level mesh is row digit 7, column 0, which maps to cell [0,0], the
			// top-left of the 8×8 grid; with a first-level code "5339" this gives "5339-70".
			pMesh_Now_Code = clsCommon.gDEF_MESH_NAME1.Trim() + "-70";
			pMeshCodeOnOff[0, 0] = 1;

			lblMeshNo2.Text = pMesh_Now_Code.Trim();

			// The default third-level code appends "00", e.g. "5339-7000", the bottom-left cell of
			// the detail grid.
			pMesh_Now_Code3 = pMesh_Now_Code.Trim() + "00";
			lblMeshNo.Text = pMesh_Now_Code3.Trim();
			txtMeshNo.Text = "";


			//メッシュ全描画
			if (clsCommon.gLoad_MeshData3 == null) {
				//指定なしで開いた場合は前回の控えを残さない（キャンセルで指定なしに戻す）
				File.Delete(Get_UserPath() + "\\Temp_MeshData3.dat");
				//メッシュ地図
				Init_Mesh2();
				//メッシュ地図
				Init_Mesh3(0);
			}
			else {

				// Entries of 8 characters are read as "NNNNNNNN" and 9 characters as "NNNN-NNNN".
				// For each entry in the current first-level mesh the second-level cell is marked,
				// and pMesh_Now_Code ends as the last such entry's second-level code. Init_Mesh2
				// clears and rebuilds the grid afterwards, so that chosen code is what this loop
				// leaves behind.
				try {

					string tWk;
					string tMeshcode1;
					string tMeshcode2;
					int i = 0;
					int j = 0;
					for (int k = 0; k <= clsCommon.gLoad_MeshData3.Length - 1; k++) {
						tWk = clsCommon.gLoad_MeshData3[k].Trim();
						// The first entry shorter than 8 or longer than 9 characters ends the
						// whole scan, so entries after it cannot choose the starting second-level
						// mesh; an exception from a non-digit is swallowed by the catch below.
						if (tWk.Length < 8) {
							break;
						}
						if (tWk.Length > 9) {
							break;
						}
						tMeshcode1 = tWk.Substring(0, 4);

						//メッシュ絞り込み			
						if (tMeshcode1.Trim() == clsCommon.gDEF_MESH_NAME1.Trim()) {

							if (tWk.Length == 8) {
								tMeshcode2 = tWk.Substring(4, 2);
								tWk = tMeshcode1.Trim() + "-" + tMeshcode2.Trim();
								// Rows count from the top: for "5339-45", i = 8 - 4 - 1 = 3 and j
								// = 5. A row digit of 8 or 9 makes i negative, and a column digit
								// of 8 or 9 exceeds 7; the range check then stops the loop.
								i = pDEF_PICBOX_MASU - int.Parse(tMeshcode2.Substring(0, 1)) - 1;
								j = int.Parse(tMeshcode2.Substring(1, 1));
								if (i < 0 || i > (pDEF_PICBOX_MASU - 1) || j < 0 || j > (pDEF_PICBOX_MASU - 1)) {
									break;
								}
								pMeshCodeOnOff[i, j] = 1;
								pMesh_Now_Code = tWk.Trim();
								lblMeshNo.Text = pMesh_Now_Code.Trim();
							}
							else if (tWk.Length == 9) {
								tMeshcode2 = tWk.Substring(5, 2);
								tWk = tMeshcode1.Trim() + "-" + tMeshcode2.Trim();
								i = pDEF_PICBOX_MASU - int.Parse(tMeshcode2.Substring(0, 1)) - 1;
								j = int.Parse(tMeshcode2.Substring(1, 1));
								if (i < 0 || i > (pDEF_PICBOX_MASU - 1) || j < 0 || j > (pDEF_PICBOX_MASU - 1)) {
									break;
								}
								pMeshCodeOnOff[i, j] = 1;
								pMesh_Now_Code = tWk.Trim();
								lblMeshNo.Text = pMesh_Now_Code.Trim();
							}


						}

					}
				}
				catch (Exception ex) {
					string wMsg = ex.Message;
				}

				// Snapshots the incoming list to Temp_MeshData3.dat for Cancel to reload through
				// Load_Mesh_Data; the null branch above deletes that file instead, so Cancel turns
				// the list back to null.
				Save_Mesh_Data();

				Application.DoEvents();

				//メッシュ地図
				Init_Mesh2();
				//メッシュ地図
				Init_Mesh3(0);

			}

		}

		//アプリケーション・ユーザデータフォルダ情報取得
		string Get_UserPath()
		{

			//ユーザデータフォルダ
			string tPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MISSION\\" + Grib2Tools.clsGribDataType.PROGRAM_NAME;

			//フォルダが無ければフォルダを作成
			if (!Directory.Exists(tPath)) {
				// Creating the folder here lets the snapshot file and the default paths be written
				// under it without further checks.
				Directory.CreateDirectory(tPath);
			}

			return tPath;

		}

		//メッシュ地図
		void Init_Mesh2()
		{

			//マップ座標計算
			wX_Width = PictureBox1.Width * pDEF_PICBOX_SCAL;
			wY_Height = PictureBox1.Height * pDEF_PICBOX_SCAL;

			// With the 150-pixel box and scale 0.8, the grid is 120 pixels wide, starts at (150 -
			// 120) × 0.5 = 15 and ends at 135, so each of the 8 cells is 15 pixels;
			// PictureBox1_MouseDown reuses these fields for hit testing.
			wX_St = (PictureBox1.Width - wX_Width) * 0.5f;
			wY_St = (PictureBox1.Height - wY_Height) * 0.5f;

			wX_Ed = wX_St + wX_Width;
			wY_Ed = wY_St + wY_Height;

			string wMeshCode = "";
			Pen wPen = new Pen(Color.Black, 0.1f);
			Bitmap bm = new Bitmap(PictureBox1.Width, PictureBox1.Height);
			Image wOldImage = PictureBox1.Image;
			PictureBox1.Image = bm;
			// The previous bitmap is disposed only after the new one is assigned, so the
			// PictureBox never holds a disposed image.
			if (wOldImage != null) wOldImage.Dispose();
			Graphics g = Graphics.FromImage(PictureBox1.Image);

			//描画を速く
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;

			try {

				//選択メッシュコード表示
				lblMeshNo2.Text = pMesh_Now_Code.Trim();

				//メッシュクリア
				Array.Clear(pMeshCodeOnOff, 0, pMeshCodeOnOff.Length);
				// Both state arrays, including the third-level grid, are rebuilt below from
				// gLoad_MeshData3, so a mark that exists only in an array and not in the list does
				// not survive this call.
				Array.Clear(pMeshCodeOnOff3, 0, pMeshCodeOnOff3.Length);

				int i = 0;
				int j = 0;
				// With no list, the default "-70" mesh becomes current whatever was chosen before,
				// and only its cell is marked.
				if (clsCommon.gLoad_MeshData3 == null) {
					pMesh_Now_Code = clsCommon.gDEF_MESH_NAME1.Trim() + "-70";
					pMeshCodeOnOff[0, 0] = 2;
					lblMeshNo2.Text = pMesh_Now_Code.Trim();
					lblMeshNo.Text = pMesh_Now_Code.Trim() + "00";
				}
				else {

					string wWk = "";
					string wMeshcode1 = "";
					string wMeshcode2 = "";
					string wMeshcode3 = "";
					for (int k = 0; k <= clsCommon.gLoad_MeshData3.Length - 1; k++) {

						wWk = clsCommon.gLoad_MeshData3[k].Trim();
						if (wWk.Trim() != "") {

							// Hyphenated 9-character entries skip position 4; every other length
							// is read in the unhyphenated 8-character layout, and an entry shorter
							// than 8 makes Substring throw into the catch below, aborting the
							// redraw with a warning.
							if (wWk.Length == 8) {
								wMeshcode1 = wWk.Substring(0, 4);
								wMeshcode2 = wWk.Substring(4, 2);
								wMeshcode3 = wWk.Substring(6, 2);
							}
							else if (wWk.Length == 9) {
								wMeshcode1 = wWk.Substring(0, 4);
								wMeshcode2 = wWk.Substring(5, 2);
								wMeshcode3 = wWk.Substring(7, 2);
							}
							else {
								wMeshcode1 = wWk.Substring(0, 4);
								wMeshcode2 = wWk.Substring(4, 2);
								wMeshcode3 = wWk.Substring(6, 2);
							}

							//メッシュ絞り込み
							if (wMeshcode1.Trim() == clsCommon.gDEF_MESH_NAME1.Trim()) {
								wWk = wMeshcode1.Trim() + "-" + wMeshcode2.Trim();
								i = pDEF_PICBOX_MASU - int.Parse(wMeshcode2.Substring(0, 1)) - 1;
								j = int.Parse(wMeshcode2.Substring(1, 1));
								pMeshCodeOnOff[i, j] = 1;
							}

							// wWk now holds "NNNN-NN" for entries in the current first-level mesh,
							// or the raw entry otherwise; containing pMesh_Now_Code means the
							// entry belongs to the second-level mesh on display, so its
							// third-level cell is marked and pMesh_Now_Code3 follows the last such
							// entry.
							if (wWk.IndexOf(pMesh_Now_Code.Trim()) >= 0) {
								wWk = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
								// Third-level rows also count from the top: for third-level digits
								// "37", i = 10 - 3 - 1 = 6 and j = 7.
								i = pDEF_PICBOX_MASU3 - int.Parse(wMeshcode3.Substring(0, 1)) - 1;
								j = int.Parse(wMeshcode3.Substring(1, 1));
								pMeshCodeOnOff3[i, j] = 1;
								pMesh_Now_Code3 = wWk.Trim();
							}
                        }
					}
					//上書き状態
					wWk = lblMeshNo2.Text.Trim();
					// lblMeshNo2 was set to pMesh_Now_Code at the top of the try, so characters
					// 5–6 of "NNNN-NN" locate the current second-level cell, set to 2 after the
					// loop so it is painted even when no entry marked it.
					wMeshcode1 = wWk.Substring(0, 4);
					wMeshcode2 = wWk.Substring(5, 2);
					i = pDEF_PICBOX_MASU - int.Parse(wMeshcode2.Substring(0, 1)) - 1;
					j = int.Parse(wMeshcode2.Substring(1, 1));
					pMeshCodeOnOff[i, j] = 2;
				}

				//枠作成
				g.DrawLine(wPen, wX_St, wY_St, wX_Ed, wY_St);
				g.DrawLine(wPen, wX_Ed, wY_St, wX_Ed, wY_Ed);
				g.DrawLine(wPen, wX_Ed, wY_Ed, wX_St, wY_Ed);
				g.DrawLine(wPen, wX_St, wY_St, wX_St, wY_Ed);

				//水平格子線作成
				float wWork;
				float wWorkX;
				wWork = wX_Width / pDEF_PICBOX_MASU;
				wWorkX = wX_St;
				// Only the MASU - 1 inner lines are drawn, because the frame above supplies both
				// outer edges; this loop draws the vertical dividers and the next one the
				// horizontal ones.
				for (i = 0; i < pDEF_PICBOX_MASU - 1; i++) {
					wWorkX = wWorkX + wWork;
					g.DrawLine(wPen, wWorkX, wY_St, wWorkX, wY_Ed);
				}

				//垂直格子線作成	
				float wWorkY;
				float wWorkY2;
				wWorkY = wY_Height / pDEF_PICBOX_MASU;
				wWorkY2 = wY_St;
				for (i = 0; i < pDEF_PICBOX_MASU - 1; i++) {
					wWorkY2 = wWorkY2 + wWorkY;
					g.DrawLine(wPen, wX_St, wWorkY2, wX_Ed, wWorkY2);
				}

				//ラベル
				Font wFont1 = new Font("MS UI Gothic", 10, FontStyle.Regular);
				Font wFont2 = new Font("MS UI Gothic", 10, FontStyle.Italic);
				wWorkX = wX_St + 30;
				wWorkY2 = wY_St - 15;
				g.DrawString(@"2次メッシュ", wFont1, Brushes.Black, wWorkX, wWorkY2);

				// Column numbers 0–7 are centred under each cell (half a cell in, less 7 pixels
				// for the glyph). The row numbers to the left run upward from the bottom row,
				// matching the reversed row index of the state arrays.
				wWorkX = wX_St + wWork * 0.5f - 7;
				wWorkY2 = wY_St + wY_Height + 1;
				for (i = 0; i < pDEF_PICBOX_MASU; i++) {
					g.DrawString(i.ToString().Trim(), wFont2, Brushes.Red, wWorkX, wWorkY2);
					wWorkX = wWorkX + wWork;
				}

				wWorkX = wX_St - 13;
				wWorkY2 = wY_St + wY_Height - wWorkY * 0.5f - 5;
				for (i = 0; i < pDEF_PICBOX_MASU; i++) {
					g.DrawString(i.ToString().Trim(), wFont2, Brushes.Red, wWorkX, wWorkY2);
					wWorkY2 = wWorkY2 - wWorkY;
				}

				//塗りつぶし
				float wWork1;
				float wWork2;
				float wWorkY1;
				float wWorkY4;
				RectangleF wRect;
				wWorkY1 = wY_St;
				wWorkY4 = wWorkY1 + wWorkY;
				for (i = 0; i < pDEF_PICBOX_MASU; i++) {
					wWork1 = wX_St;
					wWork2 = wWork1 + wWork;
					for (j = 0; j < pDEF_PICBOX_MASU; j++) {
						// States 1 and 2 are painted identically, a red fill with alpha 128 plus a
						// cell outline, so the current second-level mesh looks the same as other
						// cells with selections.
						if (pMeshCodeOnOff[i, j] == 1) {
							//確定済み
							wRect = new RectangleF(wWork1, wWorkY1, wWork2 - wWork1, wWorkY4 - wWorkY1);
							using (SolidBrush wBrush = new SolidBrush(Color.FromArgb(128, Color.Red))) g.FillRectangle(wBrush, wRect);
							wMeshCode = clsCommon.gDEF_MESH_NAME1.Trim() + "-" + (pDEF_PICBOX_MASU - i - 1).ToString().Trim() + j.ToString().Trim();
							g.DrawLine(wPen, wWork1, wWorkY1, wWork2, wWorkY1);
							g.DrawLine(wPen, wWork2, wWorkY1, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY4, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY1, wWork1, wWorkY4);
						}
						else if (pMeshCodeOnOff[i, j] == 2) {
							wRect = new RectangleF(wWork1, wWorkY1, wWork2 - wWork1, wWorkY4 - wWorkY1);
							using (SolidBrush wBrush = new SolidBrush(Color.FromArgb(128, Color.Red))) g.FillRectangle(wBrush, wRect);
							wMeshCode = clsCommon.gDEF_MESH_NAME1.Trim() + "-" + (pDEF_PICBOX_MASU - i - 1).ToString().Trim() + j.ToString().Trim();
							g.DrawLine(wPen, wWork1, wWorkY1, wWork2, wWorkY1);
							g.DrawLine(wPen, wWork2, wWorkY1, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY4, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY1, wWork1, wWorkY4);
						}

						wWork1 = wWork1 + wWork;
						wWork2 = wWork2 + wWork;

					}
					wWorkY1 = wWorkY1 + wWorkY;
					wWorkY4 = wWorkY4 + wWorkY;
				}


				//処理なしで残す場合
				g.Dispose();
				wPen.Dispose(); wFont1.Dispose(); wFont2.Dispose();

				//再描画
				PictureBox1.Refresh();

			}
			catch (Exception ex) {
				// Any failure while parsing or drawing, such as a non-digit in a code or an index
				// beyond the grid, ends here with only a warning; the state arrays keep whatever
				// was filled before the failure.
				string wMsg = ex.Message;
				g.Dispose();
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		//メッシュ地図(2)
		void Init_Mesh3(int aPutList)
		{

			//マップ座標計算
			wX_Width3 = PictureBox2.Width * pDEF_PICBOX_SCAL3;
			wY_Height3 = PictureBox2.Height * pDEF_PICBOX_SCAL3;

			// PictureBox2 is 320 pixels, so the grid is 256 wide, runs from 32 to 288 and has
			// 25.6-pixel cells; PictureBox2_MouseDown hit-tests with these fields.
			wX_St3 = (PictureBox2.Width - wX_Width3) * 0.5f;
			wY_St3 = (PictureBox2.Height - wY_Height3) * 0.5f;

			wX_Ed3 = wX_St3 + wX_Width3;
			wY_Ed3 = wY_St3 + wY_Height3;

			//マップ設定
			Pen wPen = new Pen(Color.Black, 0.1f);
			Bitmap bm = new Bitmap(PictureBox2.Width, PictureBox2.Height);
			Image wOldImage = PictureBox2.Image;
			PictureBox2.Image = bm;
			if (wOldImage != null) wOldImage.Dispose();
			Graphics g = Graphics.FromImage(PictureBox2.Image);

			//描画を速く
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;

			//いろいろ初期化
			try {

				//選択メッシュコード表示
				lblMeshNo.Text = pMesh_Now_Code3.Trim();

				//テキスト表示初期化
				txtMeshNo.Text = pMesh_Now_Code3.Trim();

				//リスト表示初期化
				if (aPutList == 1) {
					// With aPutList 1 the list is cleared here and refilled below from the marked
					// cells; with 0 it keeps its items, which ListBox1_Click relies on so the
					// user's selection stays.
					ListBox1.Items.Clear();
				}

				//枠作成
				g.DrawLine(wPen, wX_St3, wY_St3, wX_Ed3, wY_St3);
				g.DrawLine(wPen, wX_Ed3, wY_St3, wX_Ed3, wY_Ed3);
				g.DrawLine(wPen, wX_Ed3, wY_Ed3, wX_St3, wY_Ed3);
				g.DrawLine(wPen, wX_St3, wY_St3, wX_St3, wY_Ed3);

				//水平格子線作成
				float wWork;
				float wWorkX;
				wWork = wX_Width3 / pDEF_PICBOX_MASU3;
				wWorkX = wX_St3;
				int i;
				for (i = 0; i <= pDEF_PICBOX_MASU3 - 2; i++) {
					wWorkX = wWorkX + wWork;
					g.DrawLine(wPen, wWorkX, wY_St3, wWorkX, wY_Ed3);
				}

				//垂直格子線作成	
				float wWorkY;
				float wWorkY2;
				wWorkY = wY_Height3 / pDEF_PICBOX_MASU3;
				wWorkY2 = wY_St3;
				for (i = 0; i <= pDEF_PICBOX_MASU3 - 2; i++) {
					wWorkY2 = wWorkY2 + wWorkY;
					g.DrawLine(wPen, wX_St3, wWorkY2, wX_Ed3, wWorkY2);
				}

				//タイトル
				Font wFont1 = new Font("MS UI Gothic", 15, FontStyle.Regular);
				Font wFont2 = new Font("MS UI Gothic", 15, FontStyle.Italic);
				wWorkX = wX_St3 + 80;
				wWorkY2 = wY_St3 - 25;
				g.DrawString(@"3次メッシュ", wFont1, Brushes.Black, wWorkX, wWorkY2);

				wWorkX = wX_St3 + wWork * 0.5f - 7;
				wWorkY2 = wY_St3 + wY_Height3 + 1;
				for (i = 0; i <= pDEF_PICBOX_MASU3 - 1; i++) {
					g.DrawString(i.ToString().Trim(), wFont2, Brushes.Red, wWorkX, wWorkY2);
					wWorkX = wWorkX + wWork;
				}
				wWorkX = wX_St3 - 20;
				wWorkY2 = wY_St3 + wY_Height3 - wWorkY * 0.5f - 5;
				for (i = 0; i <= pDEF_PICBOX_MASU3 - 1; i++) {
					g.DrawString(i.ToString().Trim(), wFont2, Brushes.Red, wWorkX, wWorkY2);
					wWorkY2 = wWorkY2 - wWorkY;
				}

				string wMeshCode = "";

				//塗りつぶし	
				Font wFont3 = new Font("Arial", 8);
				RectangleF wRect;
				float wWork1;
				float wWork2;
				float wWorkY1;
				float wWorkY4;
				wWorkY1 = wY_St3;
				wWorkY4 = wWorkY1 + wWorkY;
				string wMeshCode1 = "";
				int j;
				for (i = 0; i <= pDEF_PICBOX_MASU3 - 1; i++) {
					wWork1 = wX_St3;
					wWork2 = wWork1 + wWork;
					for (j = 0; j <= pDEF_PICBOX_MASU3 - 1; j++) {

						// Each cell is labelled with its two third-level digits, row digit first;
						// the top-left cell (i = 0, j = 0) shows "90".
						wMeshCode1 =(pDEF_PICBOX_MASU3-1-i).ToString().Trim() + j.ToString().Trim();
						g.DrawString(wMeshCode1, wFont3, Brushes.Black, wWork1+5, (wWorkY1+wWorkY4)*0.5f);

						if (pMeshCodeOnOff3[i, j] == 1) {
							//確定済み
							wRect = new RectangleF(wWork1, wWorkY1, wWork2 - wWork1, wWorkY4 - wWorkY1);
							using (SolidBrush wBrush = new SolidBrush(Color.FromArgb(128, Color.Red))) g.FillRectangle(wBrush, wRect);
							// Codes join the current second-level code and the two digits: with
							// pMesh_Now_Code "5339-45", cell i = 6, j = 7 becomes "5339-4537", the
							// same form stored in gLoad_MeshData3.
							wMeshCode = pMesh_Now_Code.Trim() + (pDEF_PICBOX_MASU3 - i - 1).ToString().Trim() + j.ToString().Trim();

							// Items are added from the top row down and left to right, so the list
							// is ordered by descending row digit, then ascending column digit.
							if (aPutList == 1) {
								ListBox1.Items.Add(wMeshCode.Trim());
							}
							g.DrawLine(wPen, wWork1, wWorkY1, wWork2, wWorkY1);
							g.DrawLine(wPen, wWork2, wWorkY1, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY4, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY1, wWork1, wWorkY4);

						}
						else if (pMeshCodeOnOff3[i, j] == 2) {
							wRect = new RectangleF(wWork1, wWorkY1, wWork2 - wWork1, wWorkY4 - wWorkY1);
							using (SolidBrush wBrush = new SolidBrush(Color.FromArgb(128, Color.Red))) g.FillRectangle(wBrush, wRect);
							wMeshCode = pMesh_Now_Code.Trim() + (pDEF_PICBOX_MASU3 - i - 1).ToString().Trim() + j.ToString().Trim();

							if (aPutList == 1) {
								ListBox1.Items.Add(wMeshCode.Trim());
							}

							// 色変更なし！
							pMeshCodeOnOff3[i, j] = 1;
							g.DrawLine(wPen, wWork1, wWorkY1, wWork2, wWorkY1);
							g.DrawLine(wPen, wWork2, wWorkY1, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY4, wWork2, wWorkY4);
							g.DrawLine(wPen, wWork1, wWorkY1, wWork1, wWorkY4);
						}

						wWork1 = wWork1 + wWork;
						wWork2 = wWork2 + wWork;

					}
					wWorkY1 = wWorkY1 + wWorkY;
					wWorkY4 = wWorkY4 + wWorkY;
				}

				//処理なしで残す場合
				g.Dispose();
				wPen.Dispose(); wFont1.Dispose(); wFont2.Dispose(); wFont3.Dispose();

				//再描画
				PictureBox2.Refresh();

				//想定の番号があれば番号を選択する
				if (aPutList == 1) {
					// Reselects the item equal to pMesh_Now_Code3 and copies it to txtMeshNo; when
					// none matches, nothing is selected and the text box keeps pMesh_Now_Code3
					// from above.
					for (i = 0; i <= ListBox1.Items.Count - 1; i++) {
						if (ListBox1.Items[i].ToString().Trim() == pMesh_Now_Code3.Trim()) {
							ListBox1.SelectedIndex = i;
							txtMeshNo.Text = ListBox1.Items[i].ToString().Trim();
							break;
						}
					}
				}

				lblCount.Text = ListBox1.Items.Count.ToString().Trim();
				// lblCount counts only the listed cells of the current second-level mesh, while
				// lblCounts shows the full length of gLoad_MeshData3, including entries blanked
				// but not yet compacted.
				if (clsCommon.gLoad_MeshData3 != null) lblCounts.Text = clsCommon.gLoad_MeshData3.Length.ToString().Trim();

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				g.Dispose();
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		//２次メッシュピクチャー
		void PictureBox1_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{

			//クリック地点
			float X = e.X;
			float Y = e.Y;
			float wWork1;
			float wWork2;
			float wWorkY1;
			float wWorkY4;
			// Cell sizes come from the fields Init_Mesh2 last set, so the hit test matches the
			// drawn grid; a click outside the grid matches no cell, yet both grids are still
			// redrawn below.
			float wWork = wX_Width / pDEF_PICBOX_MASU;
			float wWorkY = wY_Height / pDEF_PICBOX_MASU;
			int i, j;

			try {

				//下方向から判定
				wWorkY1 = wY_St;
				wWorkY4 = wWorkY1 + wWorkY;
				// Cells are tested with half-open ranges, start ≤ X < end; a click at (20, 20)
				// falls in X 15–30 and Y 15–30, giving i = 0, j = 0 and a code ending in "-70".
				for (i = 0; i <= pDEF_PICBOX_MASU - 1; i++) {
					//左から判定
					wWork1 = wX_St;
					wWork2 = wWork1 + wWork;
					for (j = 0; j <= pDEF_PICBOX_MASU - 1; j++) {
						//左上が０
						if (((wWork1 <= X) & X < wWork2) && ((wWorkY1 <= Y) & Y < wWorkY4)) {

							//３次メッシュクリア
							Array.Clear(pMeshCodeOnOff3, 0, pMeshCodeOnOff3.Length);

							//選択メッシュコード
							pMesh_Now_Code = clsCommon.gDEF_MESH_NAME1.Trim() + "-" + (pDEF_PICBOX_MASU - i - 1).ToString().Trim() + j.ToString().Trim();
							// This mark lasts only until Init_Mesh2 clears the array and marks the
							// same cell as 2 through lblMeshNo2.
							pMeshCodeOnOff[i, j] = 1;

							//選択メッシュコード表示
							lblMeshNo2.Text = pMesh_Now_Code.Trim();

							// Changing the second-level mesh resets the third-level choice to
							// "00", the bottom-left cell of the detail grid.
							pMesh_Now_Code3 = pMesh_Now_Code.Trim() + "00";

							//選択メッシュコード表示
							lblMeshNo.Text = pMesh_Now_Code3.Trim();

							//メッシュファイル変更！
							if (clsCommon.gLoad_MeshData3 == null) {
								// An empty array rather than null keeps Init_Mesh2 from resetting
								// pMesh_Now_Code to the default "-70" mesh, so the clicked mesh
								// survives the redraw.
								clsCommon.gLoad_MeshData3 = new string[0];
							}

						}
						wWork1 = wWork1 + wWork;
						wWork2 = wWork2 + wWork;
					}
					wWorkY1 = wWorkY1 + wWorkY;
					wWorkY4 = wWorkY4 + wWorkY;
				}

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Init_Mesh2 must run first: it rebuilds pMeshCodeOnOff3 from the list for the new
			// second-level mesh, which Init_Mesh3 then draws and lists.
			Init_Mesh2();
			Init_Mesh3(1);

		}

		//３次メッシュピクチャー
		void PictureBox2_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{

			//クリック地点
			float X = e.X;
			float Y = e.Y;
			float wWork1;
			float wWork2;
			float wWorkY1;
			float wWorkY4;
			// Same half-open hit test as the second-level grid, with 25.6-pixel cells: a click at
			// (40, 270) gives j = 0 and i = 9, the third-level digits "00".
			float wWork = wX_Width3 / pDEF_PICBOX_MASU3;
			float wWorkY = wY_Height3 / pDEF_PICBOX_MASU3;

			try {

				//下方向から判定
				wWorkY1 = wY_St3;
				wWorkY4 = wWorkY1 + wWorkY;
				for (int i = 0; i <= pDEF_PICBOX_MASU3 - 1; i++) {
					//左から判定
					wWork1 = wX_St3;
					wWork2 = wWork1 + wWork;
					for (int j = 0; j <= pDEF_PICBOX_MASU3 - 1; j++) {

						//左上が０
						if (((wWork1 <= X) & X < wWork2) && ((wWorkY1 <= Y) & Y < wWorkY4)) {


							//選択メッシュコード
							pMesh_Now_Code3 = pMesh_Now_Code.Trim() + (pDEF_PICBOX_MASU3 - i - 1).ToString().Trim() + j.ToString().Trim();

							// A click toggles the cell. An empty cell becomes 2 and is added to
							// ListBox1 by the redraw. A selected cell is cleared, and its first
							// matching entry in gLoad_MeshData3 is blanked, to be compacted away
							// below.
							if (pMeshCodeOnOff3[i, j] == 0) {
								pMeshCodeOnOff3[i, j] = 2;
							} else {
								pMeshCodeOnOff3[i, j] = 0;
								//セットしておいたファイルは消す
								for (int k = 0; clsCommon.gLoad_MeshData3 != null && k <= clsCommon.gLoad_MeshData3.Length - 1; k++) {
									if (clsCommon.gLoad_MeshData3[k].Trim() == pMesh_Now_Code3.Trim()) {
										clsCommon.gLoad_MeshData3[k] = "";
										break;
									}
								}
							}

							//選択メッシュコード表示
							lblMeshNo.Text = pMesh_Now_Code3.Trim();

						}
						wWork1 = wWork1 + wWork;
						wWork2 = wWork2 + wWork;
					}
					wWorkY1 = wWorkY1 + wWorkY;
					wWorkY4 = wWorkY4 + wWorkY;
				}

				//再描画追加
				Init_Mesh3(1);

			} catch (Exception ex1) {
				string wMsg = ex1.Message;
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string wWork2a = "";
			int wCount2a = 0;
			// Fixed-size staging buffer; more than 8,601,600 combined entries would overflow it,
			// which the catches below report as a warning.
			string[] wMeshData = new string[8601600];

			//抽出メッシュの塗りつぶし
			if (clsCommon.gLoad_MeshData3 != null) {
				try {
					// Non-blank entries are copied first in their existing order, so blanked codes
					// drop out of the list.
					for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
						wWork2a = clsCommon.gLoad_MeshData3[i].Trim();
						if (wWork2a.Trim() != "") {
							wMeshData[wCount2a] = wWork2a.Trim();
							wCount2a++;
						}
					}
				} catch (Exception ex3) {
					string wMsg = ex3.Message;
					MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

			}

			//新規配列に塗りつぶしのメッシュデータを追加
			try {
				int wFound = 0;
				// Each listed code not already in gLoad_MeshData3 is then appended, so newly
				// selected cells join the list and a code already present is not added again.
				for (int i = 0; i <= ListBox1.Items.Count - 1; i++) {
					wWork2a = ListBox1.Items[i].ToString().Trim();
					wFound = 0;
					if (clsCommon.gLoad_MeshData3 != null) {
						for (int j = 0; j <= clsCommon.gLoad_MeshData3.Length - 1; j++) {
							string wMeshCode = clsCommon.gLoad_MeshData3[j].Trim();
							if (wWork2a.Trim() == wMeshCode.Trim()) {
								wFound = 1;
								break;
							}
						}
					}
					if (wFound == 0) {
						wMeshData[wCount2a] = wWork2a.Trim();
						wCount2a++;
					}
				}
				// The merged buffer replaces gLoad_MeshData3 with an exact-length array; the same
				// compact-and-merge sequence is repeated in Button4_Click and Button2_Click.
				clsCommon.gLoad_MeshData3 = new string[wCount2a];
				for (int i = 0; i <= wCount2a - 1; i++) {
					clsCommon.gLoad_MeshData3[i] = wMeshData[i];
				}
				wMeshData = null;
				lblCount.Text = ListBox1.Items.Count.ToString().Trim();
				if (clsCommon.gLoad_MeshData3 != null) lblCounts.Text = clsCommon.gLoad_MeshData3.Length.ToString().Trim();

			} catch (Exception ex2) {
				string wMsg = ex2.Message;
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		// 設定...
		void Button6_Click(System.Object sender, System.EventArgs e)
		{

			// Input may be 8 digits or "NNNN-NNNN"; text of any other length is rejected with a
			// message whose expected format depends on whether it contains a hyphen, and the text
			// is selected for retyping.
			string wWork = txtMeshNo.Text.Trim();
			if (wWork.Length < 8) {
				if (wWork.IndexOf("-") < 0) {
					MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else {
					MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}

				txtMeshNo.Focus();
				txtMeshNo.SelectAll();
			}
			else if (wWork.Length > 9) {
				if (wWork.IndexOf("-") < 0) {
					MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else {
					MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}

				txtMeshNo.Focus();
				txtMeshNo.SelectAll();
			}
			else {

				try {

					int i1 = 0;
					int j1 = 0;

					int wRetVal = 0;
					string wMeshcode1;
					string wMeshcode2;
					string wMeshcode3;

					if (wWork.Length == 8) {
						wMeshcode1 = wWork.Substring(0, 4);
						wMeshcode2 = wWork.Substring(4, 2);
						wMeshcode3 = wWork.Substring(6, 2);

						wRetVal = 0;
						// The first-level part must be listed in clsCommon.gDEF_Mesh1Code and,
						// just below, the second-level part must be the mesh currently shown,
						// since the detail grid holds only that mesh's cells.
						for (int j = 0; j <= clsCommon.gDEF_Mesh1Code.Length - 1; j++) {
							if (wMeshcode1.Trim() == clsCommon.gDEF_Mesh1Code[j].Trim()) {
								wRetVal = 1;
								break;
							}
						}
						//表示中の2次メッシュ番号のみ指定可
						if (wMeshcode1.Trim() + "-" + wMeshcode2.Trim() != pMesh_Now_Code.Trim()) {
							wRetVal = 0;
						}
						if (wRetVal == 0) {
							if (wWork.IndexOf("-") < 0) {
								MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else {
								MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}

							txtMeshNo.Focus();
							txtMeshNo.SelectAll();
							return;
						}

						wWork = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
						// Row index counts from the top as in the grids: "5339-4537" gives i1 = 10
						// - 3 - 1 = 6 and j1 = 7; a non-digit makes int.Parse throw into the catch
						// below, reported as a failed setting.
						i1 = pDEF_PICBOX_MASU3 - int.Parse(wMeshcode3.Substring(0, 1)) - 1;
						j1 = int.Parse(wMeshcode3.Substring(1, 1));
						if (i1 < 0 || i1 > (pDEF_PICBOX_MASU3 - 1) || j1 < 0 || j1 > (pDEF_PICBOX_MASU3 - 1)) {
							if (wWork.IndexOf("-") < 0) {
								MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else {
								MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}

							txtMeshNo.Focus();
							txtMeshNo.SelectAll();
							return;
						}
						pMeshCodeOnOff3[i1, j1] = 1;
						pMesh_Now_Code3 = wWork.Trim();
						lblMeshNo.Text = pMesh_Now_Code3.Trim();
					}
					else if (wWork.Length == 9) {
						wMeshcode1 = wWork.Substring(0, 4);
						wMeshcode2 = wWork.Substring(5, 2);
						wMeshcode3 = wWork.Substring(7, 2);

						wRetVal = 0;
						for (int j = 0; j <= clsCommon.gDEF_Mesh1Code.Length - 1; j++) {
							if (wMeshcode1.Trim() == clsCommon.gDEF_Mesh1Code[j].Trim()) {
								wRetVal = 1;
								break;
							}
						}
						//表示中の2次メッシュ番号のみ指定可
						if (wMeshcode1.Trim() + "-" + wMeshcode2.Trim() != pMesh_Now_Code.Trim()) {
							wRetVal = 0;
						}
						if (wRetVal == 0) {
							if (wWork.IndexOf("-") < 0) {
								MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else {
								MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}

							txtMeshNo.Focus();
							txtMeshNo.SelectAll();
							return;
						}

						wWork = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
						i1 = pDEF_PICBOX_MASU3 - int.Parse(wMeshcode3.Substring(0, 1)) - 1;
						j1 = int.Parse(wMeshcode3.Substring(1, 1));
						if (i1 < 0 || i1 > (pDEF_PICBOX_MASU3 - 1) || j1 < 0 || j1 > (pDEF_PICBOX_MASU3 - 1)) {
							if (wWork.IndexOf("-") < 0) {
								MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else {
								MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}

							txtMeshNo.Focus();
							txtMeshNo.SelectAll();
							return;
						}
						// An 8-character entry marks the cell 1 and a 9-character one marks it 2.
						// Either way, the redraw below draws and lists it. Only ListBox1 gains the
						// code here; gLoad_MeshData3 receives it when a later detail-grid click,
						// save or OK merges the list.
						pMeshCodeOnOff3[i1, j1] = 2;
						pMesh_Now_Code3 = wWork.Trim();
						lblMeshNo.Text = pMesh_Now_Code3.Trim();
					}

					//メッシュ地図
					Init_Mesh3(1);

				}
				catch (Exception ex) {
					string wMsg = ex.Message;
					MessageBox.Show("設定に失敗しました。", "設定確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

		}

		// クリア...
		void Button1_Click(System.Object sender, System.EventArgs e)
		{

			// Clears the listed cells of the current second-level mesh: the detail grid is emptied
			// and every listed code is blanked in gLoad_MeshData3, leaving other meshes' entries
			// in place.
			Array.Clear(pMeshCodeOnOff3, 0, pMeshCodeOnOff3.Length);
			lblMeshNo.Text = "----";
			txtMeshNo.Text = "";

			//選択メッシュコード
			pMesh_Now_Code = lblMeshNo2.Text.Trim();

			try {

				//表示用配列（余計なデータは削除する）				
				int wCount = 0;
				string[] wWk = new string[8601600];
				string wMeshCode, wMeshCode2;

				//選択未確定を削除
				for (int i = 0; i <= ListBox1.Items.Count - 1; i++) {
					//確定メッシュリスト
					wMeshCode = ListBox1.Items[i].ToString().Trim();

					//保存リスト
					if (clsCommon.gLoad_MeshData3 != null) {
						// Only the first matching entry for each listed code is blanked.
						for (int i2 = 0; i2 <= clsCommon.gLoad_MeshData3.Length - 1; i2++) {
							wMeshCode2 = clsCommon.gLoad_MeshData3[i2].Trim();
							if (wMeshCode.Trim() == wMeshCode2.Trim()) {
								//セットしておいたファイルは消す
								clsCommon.gLoad_MeshData3[i2] = "";
								break;
							}
						}
					}
				}

				//抽出メッシュ格納変数を表示用に変換
				wCount = 0;
				wMeshCode = "";
				// A null list becomes an empty array, so gLoad_MeshData3 is non-null after this
				// handler.
				if (clsCommon.gLoad_MeshData3 == null) {
					clsCommon.gLoad_MeshData3 = new string[0];
				}
				for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					wMeshCode = clsCommon.gLoad_MeshData3[i].Trim();
					if (wMeshCode.Trim() != "") {
						wWk[wCount] = wMeshCode.Trim();
						wCount++;
					}
				}
				// With the grid already cleared, the Init_Mesh3(1) call below leaves ListBox1
				// empty and lblCount at 0.
				clsCommon.gLoad_MeshData3 = new string[wCount];
				for (int i = 0; i <= wCount - 1; i++) {
					clsCommon.gLoad_MeshData3[i] = wWk[i];
				}
				wWk = null;

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("クリアに失敗しました。", "クリア確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			//メッシュ地図
			Init_Mesh3(1);

		}

		//抽出メッシュの読み込み
		void Button3_Click(System.Object sender, System.EventArgs e)
		{
			//総合ユーザ
			if (File.Exists(pMesh_CSV_File3)) {
				// The dialog starts in the folder of the last used file, or on the desktop if that
				// file is gone; from here the path holds only a folder ending in a backslash.
				pMesh_CSV_File3 = clsCommon.Get_Directory_Name(pMesh_CSV_File3) + "\\";
			} else {
				pMesh_CSV_File3 = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\";
			}

			//OpenFileDialog インスタンスを作成
			OpenFileDialog wDialog = new OpenFileDialog();
			wDialog.FileName = clsCommon.Get_File_Name(pMesh_CSV_File3);
			//初期ディレクトリの指定
			wDialog.InitialDirectory = clsCommon.Get_Directory_Name(pMesh_CSV_File3);
			//[ファイルの種類] ボックスに表示される選択肢を指定する
			wDialog.Filter = "CSVファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
			//[ファイルの種類] ボックスの初期表示を指定する
			//指定しない場合、一番始めに登録したものが初期表示になる
			wDialog.FilterIndex = 1;
			//タイトルを設定する
			wDialog.Title = "3次メッシュ抽出(CSV)開くファイルを選択してください";
			//ダイアログボックスを閉じる前に現在のディレクトリを復元する
			wDialog.RestoreDirectory = true;
			//存在しないファイルの名前が指定されたとき、警告を表示する
			//デフォルトでTrueなので指定する必要はない
			wDialog.CheckFileExists = true;
			//存在しないパスが指定されたとき警告を表示する
			//デフォルトでTrueなので指定する必要はない
			wDialog.CheckPathExists = true;


			//[ファイル名]で選択した値を返す
			//[OK]ボタンがクリックされたかどうかを判断する
			if (wDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				//変数に保存
				pMesh_CSV_File3 = wDialog.FileName;
			}
			else {
				// Cancelling the dialog returns before any mesh state is touched.
				return;
			}

			//ウインドウを置き換え可能に
			Application.DoEvents();

			try {

				//初期化（検査が済むまで表示中の指定は変えない）
				int[,] wMeshCodeOnOff3 = new int[pDEF_PICBOX_MASU3, pDEF_PICBOX_MASU3];

				//XYID
				int i = 0;
				int j = 0;
				string wWork = "";
				string wMeshcode1;
				string wMeshcode2;
				string wMeshcode3;

				// Code page 932 is Shift-JIS, the same encoding Button4_Click writes with.
				Encoding sjisEncoding = Encoding.GetEncoding(932);

				string[] wLoad_MeshData3 = File.ReadAllLines(pMesh_CSV_File3, sjisEncoding);

				for (int k = 0; k <= wLoad_MeshData3.Length - 1; k++) {

					//3次メッシュ変換

					//判定用値
					wWork = wLoad_MeshData3[k].Trim();

					// Every line must be 8 or 9 characters after trimming; one bad line, a blank
					// one included, aborts the load with a message before gLoad_MeshData3 or the
					// grids are replaced.
					if (wWork.Length < 8) {
						MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

					if (wWork.Length > 9) {
						MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

					wMeshcode1 = wWork.Substring(0, 4);
					// 8-character lines are rewritten in place as "NNNN-NNNN" so they match codes
					// built by Init_Mesh3; 9-character lines are kept as read.
					if (wWork.Length == 8) {
						wMeshcode1 = wWork.Substring(0, 4);
						wMeshcode2 = wWork.Substring(4, 2);
						wMeshcode3 = wWork.Substring(6, 2);
						wWork = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
						wLoad_MeshData3[k] = wWork.Trim();
					}
					else if (wWork.Length==9) {
						// The hyphenated form skips position 4, so the second-level digits are at
						// 5–6 and the third-level digits at 7–8.
						wMeshcode1 = wWork.Substring(0, 4);
						wMeshcode2 = wWork.Substring(5, 2);
						wMeshcode3 = wWork.Substring(7, 2);
						wWork = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
					}
					else {
						wMeshcode1 = wWork.Substring(0, 4);
						wMeshcode2 = wWork.Substring(4, 2);
						wMeshcode3 = wWork.Substring(6, 2);
						wWork = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
						wLoad_MeshData3[k] = wWork.Trim();
					}

					//メッシュ絞込
					if (wMeshcode1.Trim() == clsCommon.gDEF_MESH_NAME1.Trim()) {
						// Lines in the current first-level mesh are placed in the staging grid by
						// their last two digits alone; lines from other first-level meshes are
						// kept in the list but not shown.
						i = pDEF_PICBOX_MASU3 - int.Parse(wMeshcode3.Substring(0, 1)) - 1;
						j = int.Parse(wMeshcode3.Substring(1, 1));
						if (i < 0 || i > (pDEF_PICBOX_MASU3 - 1) || j < 0 || j > (pDEF_PICBOX_MASU3 - 1)) {
							MessageBox.Show("正しく3次メッシュ番号(########)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
						}
						wMeshCodeOnOff3[i, j] = 1;
						pMesh_Now_Code3 = wWork.Trim();

						//回転時にリストがなくなるので表示しておく
						lblMeshNo.Text = pMesh_Now_Code3.Trim();
					}

				}

				//全行が正しい場合のみ格納
				clsCommon.gLoad_MeshData3 = wLoad_MeshData3;
				// These assignments run only after every line passed; the Init_Mesh2 call that
				// follows still clears both grids and rebuilds them from the new list for the
				// current second-level mesh.
				Array.Clear(pMeshCodeOnOff, 0, pMeshCodeOnOff.Length);
				pMeshCodeOnOff3 = wMeshCodeOnOff3;

				//設定ＯＫを押したときの判定用として３次メッシュを設定、想定メッシュコードを取得
				clsCommon.gDEF_MESH_TYPE = 3;

				//メッシュ地図
				Init_Mesh2();
				//メッシュ地図
				Init_Mesh3(1);

				wWork = "3次メッシュ・ファイル(CSV)の読み込みを完了しました。" + Environment.NewLine + Environment.NewLine + Environment.NewLine + "本画面は指定3次メッシュ番号のデータのみ表示されます。";
				MessageBox.Show(wWork, "抽出メッシュ・データの読み込み", MessageBoxButtons.OK, MessageBoxIcon.Information);

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("3次メッシュ・ファイル(CSV)が正しく読み込めませんでした。", "抽出メッシュ・データの読み込み", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		}

		//３次メッシュ番号・選択番号ファイル書き込み
		void Button4_Click(System.Object sender, System.EventArgs e)
		{

			//総合ユーザ
			if (File.Exists(pMesh_CSV_File3)) {
				pMesh_CSV_File3 = clsCommon.Get_Directory_Name(pMesh_CSV_File3) + "\\";
			} else {
				pMesh_CSV_File3 = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\";
			}

			// SaveFileDialog インスタンスを作成
			SaveFileDialog wDialog = new SaveFileDialog();
			wDialog.FileName = clsCommon.Get_File_Name(pMesh_CSV_File3);
			//初期ディレクトリの指定
			wDialog.InitialDirectory = clsCommon.Get_Directory_Name(pMesh_CSV_File3);
			//[ファイルの種類] ボックスに表示される選択肢を指定する
			wDialog.Filter = "CSVファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
			//[ファイルの種類] ボックスの初期表示を指定する
			//指定しない場合、一番始めに登録したものが初期表示になる
			wDialog.FilterIndex = 1;
			//タイトルを設定する
			wDialog.Title = "抽出3次メッシュ設定の保存先のファイルを選択してください";
			//ダイアログボックスを閉じる前に現在のディレクトリを復元する
			wDialog.RestoreDirectory = true;
			//既に存在するファイル名を指定したとき警告する
			//デフォルトでTrueなので指定する必要はない
			wDialog.OverwritePrompt = true;
			//存在しないパスが指定されたとき警告を表示する
			//デフォルトでTrueなので指定する必要はない
			wDialog.CheckPathExists = true;


			// [ファイル名]で選択した値を返す
			// [OK]ボタンがクリックされたかどうかを判断する
			if (wDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				//変数に保存
				pMesh_CSV_File3 = wDialog.FileName.Trim();
			}
			else {
				return;
			}

			string wPathName;
			StreamWriter sw;

			try {
				//入力CSVファイルのパスを取得 
				wPathName = clsCommon.Get_Directory_Name(pMesh_CSV_File3);
				//パスがなければパス作成
				if (!Directory.Exists(wPathName)) {
					Directory.CreateDirectory(wPathName);
					Application.DoEvents();
				}

				// The file is overwritten (append false) in Shift-JIS; if creating the folder or
				// opening the file fails, the method returns before changing the list.
				sw = new System.IO.StreamWriter(pMesh_CSV_File3, false, System.Text.Encoding.GetEncoding(932));
			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("抽出3次メッシュの保に失敗しました。", "抽出メッシュ・データの保存", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			//絞込み用カウント値
			string wWk = "";
			int wWkCount = 0;

			string[] wMeshData = new string[8601600];

			//読込メッシュ
			try {
				// Merges the list exactly as PictureBox2_MouseDown does, so the file and
				// gLoad_MeshData3 end with the same compacted, deduplicated codes.
				for (int i = 0; clsCommon.gLoad_MeshData3 != null && i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					wWk = clsCommon.gLoad_MeshData3[i].Trim();
					if (wWk.Trim() != "") {
						wMeshData[wWkCount] = wWk.Trim();
						wWkCount++;
					}
				}
			} catch (Exception ex) {
				string wMsg = ex.Message;
				sw.Dispose();
				MessageBox.Show("抽出3次メッシュの保に失敗しました。", "抽出メッシュ・データの保存", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}


			//ＳＥＴ
			try {
				int wFound = 0;
				for (int i = 0; i <= ListBox1.Items.Count - 1; i++) {
					wWk = ListBox1.Items[i].ToString().Trim();
					wFound = 0;
					if (clsCommon.gLoad_MeshData3 != null) {
						for (int j = 0; j <= clsCommon.gLoad_MeshData3.Length - 1; j++) {
							string wWk2 = clsCommon.gLoad_MeshData3[j].Trim();
							if (wWk.Trim() == wWk2.Trim()) {
								wFound = 1;
								break;
							}
						}
					}
					if (wFound == 0) {
						wMeshData[wWkCount] = wWk.Trim();
						wWkCount++;
					}
				}

				clsCommon.gLoad_MeshData3 = new string[wWkCount];
				for (int i = 0; i <= wWkCount - 1; i++) {
					wWk = wMeshData[i].Trim();
					clsCommon.gLoad_MeshData3[i] = wWk.Trim();
					wWk = clsCommon.gLoad_MeshData3[i].Trim();
					// Hyphens are removed on write, so each line has the 8-digit form that
					// Button3_Click reads back and re-hyphenates.
					wWk = wWk.Replace("-", "");
					sw.WriteLine(wWk.Trim());
				}

				wMeshData = null;
				sw.Close();
				sw.Dispose();

				clsCommon.gDEF_MESH_TYPE = 3;
			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				sw.Dispose();
				MessageBox.Show("抽出3次メッシュの保存に失敗しました。", "抽出メッシュ・データの保存", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}


		}

		// 設定
		void Button2_Click(System.Object sender, System.EventArgs e)
		{
			//ここで使用するのは３次メッシュ
			clsCommon.gOk_CancelFlag = true;

			//表示用配列（余計なデータは削除する）				
			string wWk = "";
			int wCount = 0;
			// One buffer serves three passes: the merged third-level list, then distinct
			// first-level codes, then distinct second-level codes.
			string[] wWkData = new string[8601600];
			try {
				// Unlike the other merges, a failure here is shown with the exception text and the
				// method still goes on to the merge below.
				for (int i = 0; clsCommon.gLoad_MeshData3 != null && i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					wWk = clsCommon.gLoad_MeshData3[i].Trim();
					if (wWk.Trim() != "") {
						wWkData[wCount] = wWk.Trim();
						wCount++;
					}
				}
			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show(wMsg, "設定確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			try {
				int wFound = 0;
				for (int i = 0; i <= ListBox1.Items.Count - 1; i++) {
					wWk = ListBox1.Items[i].ToString().Trim();
					wFound = 0;
					if (clsCommon.gLoad_MeshData3 != null) {
						for (int j = 0; j <= clsCommon.gLoad_MeshData3.Length - 1; j++) {
							string wWk2 = clsCommon.gLoad_MeshData3[j].Trim();
							if (wWk.Trim() == wWk2.Trim()) {
								wFound = 1;
								break;
							}
						}
					}
					if (wFound == 0) {
						wWkData[wCount] = wWk.Trim();
						wCount++;
					}
				}

				clsCommon.gLoad_MeshData3 = new string[wCount];
				for (int i = 0; i <= wCount - 1; i++) {
					clsCommon.gLoad_MeshData3[i] = wWkData[i].Trim();
				}

				wWkData = new string[8601600];
				wCount = 0;

				//■1次メッシュ番号の取得
				for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					// First-level codes keep the order of first appearance: ["5339-4512",
					// "5339-4513", "5340-0001"] yields ["5339", "5340"].
					wWk = clsCommon.gLoad_MeshData3[i].Trim();
					string wMeshcode1 = wWk.Substring(0, 4);

					//1次メッシュとリストを照合
					wFound = 0;
					for (int j = 0; j <= wCount - 1; j++) {
						if (wMeshcode1.Trim() == wWkData[j]) {
							wFound = 1;
							break;
						}
					}
					//存在しなければ追加
					if (wFound == 0) {
						wWkData[wCount] = wMeshcode1.Trim();
						wCount++;
					}
				}

				//抽出メッシュ格納変数を変換
				clsCommon.gLoad_MeshData1 = new string[wCount];
				for (int i = 0; i <= wCount - 1; i++) {
					clsCommon.gLoad_MeshData1[i] = wWkData[i].Trim();
				}

				//配列の初期化（不要なデータをクリアする）
				wWkData = new string[8601600];
				wCount = 0;
				//■抽出３次データ(3次メッシュ番号をある程度元に戻して)
				for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {

					wWk = clsCommon.gLoad_MeshData3[i].Trim();
					//区切り「－」を除去
					wWk = wWk.Replace("-", "");
					//2次メッシュコードの取得
					string wMeshcode1 = wWk.Substring(0, 4);
					// After the hyphen is removed, characters 4–5 are the second-level digits,
					// re-joined as "NNNN-NN"; the same example yields ["5339-45", "5340-00"]. An
					// entry shorter than 6 characters makes Substring throw and the form stays
					// open.
					string wMeshcode2 = wWk.Substring(4, 2);

					//２次メッシュとリストを照合
					string wMeshcode = wMeshcode1.Trim() + "-" + wMeshcode2.Trim();
					wFound = 0;
					for (int j = 0; j <= wCount - 1; j++) {
						if (wMeshcode.Trim() == wWkData[j]) {
							wFound = 1;
							break;
						}
					}
					//存在しなければ追加
					if (wFound == 0) {
						wWkData[wCount] = wMeshcode.Trim();
						wCount++;
					}
				}

				//抽出メッシュ格納変数を変換
				clsCommon.gLoad_MeshData2 = new string[wCount];
				for (int i = 0; i <= wCount - 1; i++) {
					clsCommon.gLoad_MeshData2[i] = wWkData[i].Trim();
				}

				wWkData = null;

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("抽出3次メッシュの設定に失敗しました。", "抽出メッシュ設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// On failure the dialog stays open with gOk_CancelFlag already set to true.
				return;
			}

			//フォーム終了
			//この段階で緯度経度を生成しない理由は、全メッシュを対象にした場合は不要な処理のため
			//実行ボタンを押したときにセットする
			Close();


		}

		// キャンセル
		void Button5_Click(System.Object sender, System.EventArgs e)
		{

			//中止フラグセット
			clsCommon.gOk_CancelFlag = false;

			//マップ関連の配列をクリア！
			Array.Clear(pMeshCodeOnOff, 0, pMeshCodeOnOff.Length);
			// Load_Mesh_Data then restores gLoad_MeshData3 from the snapshot taken at Load, or
			// sets it to null when the form opened with no list.
			Array.Clear(pMeshCodeOnOff3, 0, pMeshCodeOnOff3.Length);

			//念のため
			Application.DoEvents();

			//設定情報の取り消し
			Load_Mesh_Data();

			//フォーム終了
			Close();

		}

		// リストクリック時
		void ListBox1_Click(System.Object sender, System.EventArgs e)
		{
			try {

				//メッシュ指定
				string wWork;
				string wMeshcode1;
				string wMeshcode2;
				string wMeshcode3;
				int iMC1 = 0;
				int iMC2 = 0;
				// Items have the "NNNN-NNNN" form built by Init_Mesh3, so characters 7–8 are the
				// third-level digits.
				if (ListBox1.SelectedItems.Count > 0) {
					wWork = ListBox1.SelectedItems[0].ToString().Trim();
					wMeshcode1 = wWork.Substring(0, 4);
					wMeshcode2 = wWork.Substring(5, 2);
					wMeshcode3 = wWork.Substring(7, 2);
					wWork = wMeshcode1.Trim() + "-" + wMeshcode2.Trim() + wMeshcode3.Trim();
					iMC1 = pDEF_PICBOX_MASU3 - int.Parse(wMeshcode3.Substring(0, 1)) - 1;
					iMC2 = int.Parse(wMeshcode3.Substring(1, 1));
					if (iMC1 < 0 || iMC1 > (pDEF_PICBOX_MASU3 - 1) || iMC2 < 0 || iMC2 > (pDEF_PICBOX_MASU3 - 1)) {
						MessageBox.Show("正しく3次メッシュ番号(####-####)を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
					// Marking 2 and redrawing with aPutList 0 moves the current code without
					// rebuilding ListBox1, so the clicked item stays selected; the cell is already
					// listed and reads as 1 after the redraw.
					pMeshCodeOnOff3[iMC1, iMC2] = 2;
					pMesh_Now_Code3 = wWork.Trim();
					lblMeshNo.Text = pMesh_Now_Code3.Trim();

					//メッシュ地図変更の場合は必要
					Init_Mesh3(0);
				}

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show(wMsg, "設定確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		}

		//クリア・・・
		void Button7_Click(System.Object sender, System.EventArgs e)
		{

			// Clears every entry of the current first-level mesh, not only the displayed
			// second-level mesh, then compacts the list and empties both grids and ListBox1.
			string wWork = "";

			//2次メッシュ項目削除
			string wMeshcode1 = "";
			int wCount = 0;
			string[] wWk = new string[8601600];
			try {
				if (clsCommon.gLoad_MeshData3 == null) {
					clsCommon.gLoad_MeshData3 = new string[0];
				}
				for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					wWork = clsCommon.gLoad_MeshData3[i].Trim();
					if (wWork.Trim() != "") {
						wMeshcode1 = wWork.Substring(0, 4);
						// Entries are blanked in this pass and dropped in the next, so the array
						// is never resized while it is being scanned.
						if (wMeshcode1.Trim() == clsCommon.gDEF_MESH_NAME1.Trim()) {
							clsCommon.gLoad_MeshData3[i] = "";
						}
					}
				}
				for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					wWork = clsCommon.gLoad_MeshData3[i].Trim();
					if (wWork.Trim() != "") {
						wWk[wCount] = wWork.Trim();
						wCount++;
					}
				}

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show(wMsg, "クリア確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			try {

				//格納変数を表示用に変換
				clsCommon.gLoad_MeshData3 = new string[wCount];
				for (int i = 0; i <= wCount - 1; i++) {
					clsCommon.gLoad_MeshData3[i] = wWk[i].Trim();
				}
				wWk = null;

				//マップ関連の配列をクリア！
				Array.Clear(pMeshCodeOnOff, 0, pMeshCodeOnOff.Length);
				// Init_Mesh2 then finds no entries for this first-level mesh, keeps pMesh_Now_Code
				// because the list is non-null, and marks only the current second-level cell.
				Array.Clear(pMeshCodeOnOff3, 0, pMeshCodeOnOff3.Length);

				//リスト削除
				ListBox1.Items.Clear();

				//メッシュ地図
				Init_Mesh2();
				//メッシュ地図
				Init_Mesh3(1);

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("抽出3次メッシュのクリアに失敗しました。", "抽出メッシュクリア", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		}

		//ENTERで確定メッシュコード処理
		void txtMeshNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter submits the text box exactly as the 設定 button does.
			if (e.KeyChar == '\r') {
				Button6_Click(sender, e);
			}

		}
		//抽出メッシュデータ保存
		void Save_Mesh_Data()
		{

			// Writes each entry trimmed, one per line, in Shift-JIS; a null list would throw into
			// the catch, and Load calls this only when the list is non-null.
			try {

				//保存場所
				string tFilePath = Get_UserPath() + "\\Temp_MeshData3.dat";

				//書込み
				StreamWriter sw = new StreamWriter(tFilePath, false, System.Text.Encoding.GetEncoding(932));

				//読込メッシュ				
				for (int i = 0; i <= clsCommon.gLoad_MeshData3.Length - 1; i++) {
					sw.WriteLine(clsCommon.gLoad_MeshData3[i].Trim());
				}

				sw.Close();
				sw.Dispose();

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("データの保存に失敗しました。", "データの保存確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		//抽出メッシュデータ読込
		void Load_Mesh_Data()
		{

			try {

				//保存場所
				string tFilePath = Get_UserPath() + "\\Temp_MeshData3.dat";

				// A missing snapshot means the form opened with no list, so the list is set back
				// to null.
				if (File.Exists(tFilePath)) {

					Encoding sjisEncoding = Encoding.GetEncoding(932);
					clsCommon.gLoad_MeshData3 = File.ReadAllLines(tFilePath, sjisEncoding);
				}
				else {
					//開いた時に指定なし
					clsCommon.gLoad_MeshData3 = null;
				}

			}
			catch (Exception ex) {
				string wMsg = ex.Message;
				MessageBox.Show("データの読み込みに失敗しました。", "データの読み込み確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

	}
}
