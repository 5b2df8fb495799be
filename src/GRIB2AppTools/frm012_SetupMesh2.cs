/*
 * Lets the user pick second-level mesh cells inside the single first-level mesh named by
 * clsCommon.gDEF_MESH_NAME1, on an 8×8 grid drawn in PictureBox1, and writes the result back to
 * the shared clsCommon mesh lists. Selections live in the static pMeshCodeOnOff array. Grid
 * clicks, typed codes, list clicks and CSV loading all change that array and then call Init_Mesh2,
 * which redraws the grid, rebuilds ListBox1 from the marked cells and updates the counts. Entries
 * in clsCommon.gLoad_MeshData2 for other first-level meshes are not drawn, but they are counted
 * and carried through saving and settling. On load the incoming list is backed up to
 * Temp_MeshData2.dat so Button5 can restore it. Button2 instead merges the grid with the kept
 * entries, derives the distinct first-level codes and drops third-level entries whose second-level
 * code is no longer listed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Grib2Tools;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace GRIB2AppTools
{
	/// <summary>
	/// Several fields are static and therefore keep their values between openings; the Load handler
	/// resets pMeshCodeOnOff and pMesh_Now_Code each time it runs.
	/// </summary>
	public class frm012_SetupMesh2 : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblCount;
		internal System.Windows.Forms.PictureBox PictureBox1;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Button Button5;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label lblCounts;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Button Button4;
		internal System.Windows.Forms.Button Button3;
		internal System.Windows.Forms.Button Button1;
		internal System.Windows.Forms.ListBox ListBox1;
		internal System.Windows.Forms.Label lblMeshNo;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.Button Button6;
		internal System.Windows.Forms.TextBox txtMeshNo;
		internal System.Windows.Forms.Button Button2;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Relative name that the Load handler appends to the user folder to form pLoad_FilePath2.
		/// </summary>
		public static string pDEF_MESH_FILE = "\\DATA\\PARAMETER_MESH.CSV";
		public static string pLoad_FilePath2 = "C:\\";

		/// <summary>
		/// Button3 and Button4 reduce this to a folder path ending in a backslash (or the desktop
		/// when the file is gone) to seed their dialog, then set it to the chosen file on OK; on
		/// cancel it stays a folder path.
		/// </summary>
		public string pMesh_CSV_File2 = "\\SAMPLE\\SAMPLE_MESH_2.CSV"; // 画面を開くたびにユーザフォルダを付ける
		/// <summary>
		/// Indexed [row from top, column]. A code's tens digit d maps to row 8 − d − 1 and its
		/// units digit to the column, so "-45" marks [3,5]. Value 2 is set by clicks, list clicks
		/// and seven-character entries, and the next Init_Mesh2 turns it into 1, treating both as
		/// selected.
		/// </summary>
		public static int[,] pMeshCodeOnOff = null; // 0:OFF 1:ON 2:last
		/// <summary>
		/// Current code in "XXXX-YY" form, shown in lblMeshNo and txtMeshNo; Init_Mesh2 also uses
		/// it to choose the selected list row.
		/// </summary>
		public static string pMesh_Now_Code = "0000";

		/// <summary>
		/// Cells per grid side; the range checks elsewhere hard-code 0..7 and the cell labels
		/// hard-code 7 − i, so they only agree with this value while it is 8.
		/// </summary>
		public static int pDEF_PICBOX_MASU = 8;
		/// <summary>
		/// Fraction of the picture box taken by the grid; the rest is split evenly into a margin
		/// for the axis labels.
		/// </summary>
		public static float pDEF_PICBOX_SCAL = 0.8f;
		/// <summary>
		/// Grid bounds computed by Init_Mesh2 and reused by PictureBox1_MouseDown for hit testing,
		/// so clicks map correctly only after Init_Mesh2 has run. With the 400×400 box and 0.8
		/// scale: width 320, start 40, end 360.
		/// </summary>
		public static float wX_Width = 0f, wY_Height = 0f, wX_St = 0f, wY_St = 0f, wX_Ed = 0f, wY_Ed = 0f;
		/// <summary>
		/// Number of stored entries whose first four characters differ from the displayed
		/// first-level code; added to the list count for lblCounts.
		/// </summary>
		public static int pMesh2_Data_Counts = 0;
		/// <summary>
		/// Captured in the Load handler before any handler can replace gLoad_MeshData3; Button5
		/// writes it back.
		/// </summary>
		private string[] pOpen_MeshData3 = null; // 画面を開いた時の3次メッシュ指定（キャンセル時に戻す）

		public frm012_SetupMesh2()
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

		/// <summary>
		/// Designer layout: the grid picture box fills the left 400×400 area; the right column
		/// holds the code display and entry group, the list group with Clear, file load and file
		/// save, then Button2 and Button5. The event hookups in each control block connect the
		/// handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm012_SetupMesh2));
			this.lblCount = new System.Windows.Forms.Label();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Button5 = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.lblCounts = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Button4 = new System.Windows.Forms.Button();
			this.Button3 = new System.Windows.Forms.Button();
			this.Button1 = new System.Windows.Forms.Button();
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.lblMeshNo = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.Button6 = new System.Windows.Forms.Button();
			this.txtMeshNo = new System.Windows.Forms.TextBox();
			this.Button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.GroupBox1.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.SuspendLayout();
			//
			// lblCount
			//
			this.lblCount.AutoSize = true;
			this.lblCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCount.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCount.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblCount.Location = new System.Drawing.Point(49, 120);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(14, 13);
			this.lblCount.TabIndex = 13;
			this.lblCount.Text = "0";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// PictureBox1
			//
			this.PictureBox1.BackColor = System.Drawing.Color.White;
			this.PictureBox1.Location = new System.Drawing.Point(-3, -3);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(400, 400);
			this.PictureBox1.TabIndex = 10;
			this.PictureBox1.TabStop = false;
			this.PictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseDown);
			//
			// Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(16, 120);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(35, 12);
			this.Label4.TabIndex = 12;
			this.Label4.Text = "総数：";
			this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Button5
			//
			this.Button5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button5.Location = new System.Drawing.Point(403, 353);
			this.Button5.Name = "Button5";
			this.Button5.Size = new System.Drawing.Size(178, 43);
			this.Button5.TabIndex = 14;
			this.Button5.Text = "キャンセル";
			this.Button5.UseVisualStyleBackColor = true;
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			//
			// GroupBox1
			//
			this.GroupBox1.Controls.Add(this.lblCount);
			this.GroupBox1.Controls.Add(this.Label4);
			this.GroupBox1.Controls.Add(this.lblCounts);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.Button4);
			this.GroupBox1.Controls.Add(this.Button3);
			this.GroupBox1.Controls.Add(this.Button1);
			this.GroupBox1.Controls.Add(this.ListBox1);
			this.GroupBox1.Location = new System.Drawing.Point(403, 92);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(178, 206);
			this.GroupBox1.TabIndex = 12;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "2次メッシュ番号一覧";
			//
			// lblCounts
			//
			this.lblCounts.AutoSize = true;
			this.lblCounts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCounts.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblCounts.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblCounts.Location = new System.Drawing.Point(48, 140);
			this.lblCounts.Name = "lblCounts";
			this.lblCounts.Size = new System.Drawing.Size(14, 13);
			this.lblCounts.TabIndex = 5;
			this.lblCounts.Text = "0";
			this.lblCounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(5, 140);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(47, 12);
			this.Label2.TabIndex = 4;
			this.Label2.Text = "全総数：";
			//
			// Button4
			//
			this.Button4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button4.Location = new System.Drawing.Point(89, 159);
			this.Button4.Name = "Button4";
			this.Button4.Size = new System.Drawing.Size(75, 41);
			this.Button4.TabIndex = 3;
			this.Button4.Text = "抽出メッシュの保　存";
			this.Button4.UseVisualStyleBackColor = true;
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			//
			// Button3
			//
			this.Button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button3.Location = new System.Drawing.Point(8, 159);
			this.Button3.Name = "Button3";
			this.Button3.Size = new System.Drawing.Size(75, 41);
			this.Button3.TabIndex = 2;
			this.Button3.Text = "抽出メッシュの読み込み";
			this.Button3.UseVisualStyleBackColor = true;
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			//
			// Button1
			//
			this.Button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button1.Location = new System.Drawing.Point(89, 123);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(75, 31);
			this.Button1.TabIndex = 1;
			this.Button1.Text = "クリア";
			this.Button1.UseVisualStyleBackColor = true;
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			//
			// ListBox1
			//
			this.ListBox1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ListBox1.FormattingEnabled = true;
			this.ListBox1.ItemHeight = 19;
			this.ListBox1.Location = new System.Drawing.Point(6, 18);
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.ScrollAlwaysVisible = true;
			this.ListBox1.Size = new System.Drawing.Size(165, 99);
			this.ListBox1.TabIndex = 0;
			this.ListBox1.Click += new System.EventHandler(this.ListBox1_Click);
			//
			// lblMeshNo
			//
			this.lblMeshNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMeshNo.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblMeshNo.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.lblMeshNo.Location = new System.Drawing.Point(6, 30);
			this.lblMeshNo.Name = "lblMeshNo";
			this.lblMeshNo.Size = new System.Drawing.Size(166, 25);
			this.lblMeshNo.TabIndex = 2;
			this.lblMeshNo.Text = "----";
			this.lblMeshNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(6, 15);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(86, 12);
			this.Label1.TabIndex = 3;
			this.Label1.Text = "2次メッシュ番号：";
			//
			// GroupBox2
			//
			this.GroupBox2.Controls.Add(this.Button6);
			this.GroupBox2.Controls.Add(this.txtMeshNo);
			this.GroupBox2.Controls.Add(this.Label1);
			this.GroupBox2.Controls.Add(this.lblMeshNo);
			this.GroupBox2.Location = new System.Drawing.Point(403, 1);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(178, 85);
			this.GroupBox2.TabIndex = 11;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "2次メッシュ情報";
			//
			// Button6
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
			// txtMeshNo
			//
			this.txtMeshNo.Location = new System.Drawing.Point(8, 60);
			this.txtMeshNo.Name = "txtMeshNo";
			this.txtMeshNo.Size = new System.Drawing.Size(100, 19);
			this.txtMeshNo.TabIndex = 4;
			this.txtMeshNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtMeshNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMeshNo_KeyPress);
			//
			// Button2
			//
			this.Button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Button2.Location = new System.Drawing.Point(403, 304);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(178, 43);
			this.Button2.TabIndex = 13;
			this.Button2.Text = "設　　定";
			this.Button2.UseVisualStyleBackColor = true;
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			//
			// frm012_SetupMesh2
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(579, 394);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.Button5);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.Button2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frm012_SetupMesh2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frm012_SetupMesh2";
			this.Load += new System.EventHandler(this.frm012_SetupMesh2_Load);
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.ResumeLayout(false);
		}

		//
		//--------------------
		// 画面Load
		//--------------------
		private void frm012_SetupMesh2_Load(System.Object sender, System.EventArgs e)
		{
			// Raising TopMost, pumping messages and lowering it again brings the form to the front
			// once without keeping it above other windows.
			this.Text = clsGribDataType.APP_NAME + " [2次メッシュ指定選択]";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.TopMost = true;
			System.Windows.Forms.Application.DoEvents(); this.TopMost = false;
			PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

			// ユーザフォルダを求める
			pLoad_FilePath2 = Get_UserPath() + "\\" + pDEF_MESH_FILE.Trim();
			// The user folder is prefixed onto the relative names here; pMesh_CSV_File2 is an
			// instance field, so each new form starts again from the sample name.
			pMesh_CSV_File2 = Get_UserPath() + "\\" + pMesh_CSV_File2.Trim();

			// Fresh all-zero grid; any grid left in the static field from an earlier opening is
			// discarded.
			pMeshCodeOnOff = new int[pDEF_PICBOX_MASU, pDEF_PICBOX_MASU];

			// Default current code is cell 00 of the displayed first-level mesh.
			pMesh_Now_Code = clsCommon.gDEF_MESH_NAME1.Trim() + "-00";
			lblMeshNo.Text = pMesh_Now_Code.Trim();
			txtMeshNo.Text = "";
			pOpen_MeshData3 = clsCommon.gLoad_MeshData3;

			// With no incoming list, any stale backup is removed, so Load_Mesh_Data on cancel
			// finds no file and restores null.
			if (clsCommon.gLoad_MeshData2 == null)
			{
				//'指定なしで開いた場合は前回の控えを残さない（キャンセルで指定なしに戻す）
				File.Delete(Get_UserPath() + "\\Temp_MeshData2.dat");
				Init_Mesh2(1);
			}
			else
			{
				int wRetVal = 0;
				try
				{
					string wStrData;
					string wCode, wCode2;
					wRetVal = 0;

					// Marks each incoming entry that belongs to the displayed first-level mesh.
					// Accepted forms are six characters ("XXXXYY") or seven with a separator at
					// index 4 ("XXXX-YY"); the separator character is not checked. The first entry
					// with a bad length or out-of-range digit ends the loop and leaves later
					// entries unmarked; a non-digit makes int.Parse throw, and the empty catch has
					// the same effect.
					for (int i = 0; i < clsCommon.gLoad_MeshData2.Length; i++)
					{
						wStrData = clsCommon.gLoad_MeshData2[i].Trim();

						if (wStrData.Length < 6)
						{
							break; // '指定エラー
						}

						if (wStrData.Length > 7)
						{
							break; // '指定エラー
						}

						wCode = wStrData.Substring(0, 4);

						if (wStrData.Length == 6)
						{
							wCode2 = wStrData.Substring(4, 2);
						}
						else if (wStrData.Length == 7)
						{
							wCode2 = wStrData.Substring(5, 2);
						}
						else
						{
							wCode2 = wStrData.Substring(4, 2);

						}

						if (wCode.Trim() == clsCommon.gDEF_MESH_NAME1.Trim())
						{
							wStrData = wCode.Trim() + "-" + wCode2.Trim();
							int wYoko, wTate;
							// For "-45": row 8 − 4 − 1 = 3, column 5. A tens digit of 8 or 9 gives
							// a negative row and a units digit of 8 or 9 a column above 7; either
							// stops the loop.
							wYoko = pDEF_PICBOX_MASU - int.Parse(wCode2.Substring(0, 1)) - 1;
							wTate = int.Parse(wCode2.Substring(1, 1));
							if (wYoko < 0 || wYoko > 7 || wTate < 0 || wTate > 7)
							{
								break; // '指定エラー
							}

							pMeshCodeOnOff[wYoko, wTate] = 1;
							// The last matching entry becomes the current code.
							pMesh_Now_Code = wStrData;
							lblMeshNo.Text = pMesh_Now_Code.Trim();
							wRetVal += 1;
						}
					}
				}
				catch (Exception ex)
				{
					string s = ex.Message;
				}

				// Backs up the incoming list unchanged, even when parsing stopped early, so
				// Button5 can restore it.
				Save_Mesh_Data();
				System.Windows.Forms.Application.DoEvents();

				Init_Mesh2(1);
			}
		}
		/// <summary>
		/// Returns the ApplicationData folder plus MISSION and the program name, creating it on
		/// first use; used for the backup file and the default file paths.
		/// </summary>
		private string Get_UserPath()
		{
			string wFolder_Name = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MISSION\\" + clsGribDataType.PROGRAM_NAME;

			if (!Directory.Exists(wFolder_Name))
			{
				System.IO.Directory.CreateDirectory(wFolder_Name);
			}

			return wFolder_Name;
		}
		//
		//------------------
		// 描画
		//   Init_Mesh2(情報リスト出力フラグ)
		//----------------------
		private void Init_Mesh2(int aPutList)
		{
			// 座標位置
			wX_Width = PictureBox1.Width * pDEF_PICBOX_SCAL;
			// Redraws the whole grid into a new bitmap from pMeshCodeOnOff. With aPutList 1 it
			// also rebuilds ListBox1 from the marked cells, top row first and left to right, and
			// reselects the current code; with 0 the list is left untouched. Each completed call
			// fills txtMeshNo with the current code, promotes state 2 to 1 and refreshes both
			// count labels.
			wY_Height = PictureBox1.Height * pDEF_PICBOX_SCAL;
			// Centers the grid: (400 − 320) × 0.5 = 40 px margin on each side.
			wX_St = (PictureBox1.Width - wX_Width) * 0.5f;
			wY_St = (PictureBox1.Height - wY_Height) * 0.5f;
			wX_Ed = wX_St + wX_Width;
			wY_Ed = wY_St + wY_Height;

			try
			{
				//'表題
				System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 0.1f);
				Bitmap bmp = new Bitmap(PictureBox1.Width, PictureBox1.Height);
				//'
				Image wOldImage = PictureBox1.Image;
				// The new bitmap is attached before the old image is disposed, so the box never
				// holds a disposed image.
				PictureBox1.Image = bmp;
				if (wOldImage != null) wOldImage.Dispose();

				//'
				System.Drawing.Graphics g =  System.Drawing.Graphics.FromImage(PictureBox1.Image);
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
				//'

				// 選択コード
				lblMeshNo.Text = pMesh_Now_Code.Trim();
				txtMeshNo.Text = pMesh_Now_Code.Trim();

				//'２次メッシュ番号指定リスト
				if (aPutList == 1) ListBox1.Items.Clear();

				//'ｘｙの座標軸の基本指定
				g.DrawLine(pen, wX_St, wY_St, wX_Ed, wY_St);
				g.DrawLine(pen, wX_Ed, wY_St, wX_Ed, wY_Ed);
				g.DrawLine(pen, wX_Ed, wY_Ed, wX_St, wY_Ed);
				g.DrawLine(pen, wX_St, wY_St, wX_St, wY_Ed);

				// 座標表示
				//'横線横軸
				float wStepX, wStepY, wX, wY;
				int i, j;
				System.Drawing.Font fnt, fnt1;

				wStepX = wX_Width / pDEF_PICBOX_MASU;
				wX = wX_St;
				// Only the 7 inner lines are drawn here; the four border lines above close the
				// outer edges.
				for (i = 0; i < pDEF_PICBOX_MASU - 1; i++)
				{
					wX = wX + wStepX;
					g.DrawLine(pen, wX, wY_St, wX, wY_Ed);
				}

				wStepY = wY_Height / pDEF_PICBOX_MASU;
				wY = wY_St;
				for (i = 0; i < pDEF_PICBOX_MASU - 1; i++)
				{
					wY = wY + wStepY;
					g.DrawLine(pen, wX_St, wY, wX_Ed, wY); // '必ず-１
				}

				// ｘｙの座標文字の基本指定
				fnt = new Font("MS UI Gothic", 20, FontStyle.Regular);
				fnt1 = new Font("MS UI Gothic", 20, FontStyle.Italic);
				wX = wX_St + 100;
				wY = wY_St - 30;
				g.DrawString("2次メッシュ", fnt, System.Drawing.Brushes.Black, wX, wY);

				//'横軸
				wX = wX_St + wStepX * 0.5f - 15;
				wY = wY_St + wY_Height + 3;
				for (i = 0; i < pDEF_PICBOX_MASU; i++)
				{
					g.DrawString(i.ToString().Trim(), fnt1, System.Drawing.Brushes.Red, wX, wY);
					wX = wX + wStepX;
				}

				//'縦軸
				wX = wX_St - 30;
				wY = wY_St + wY_Height - wStepY * 0.5f - 10;
				for (i = 0; i < pDEF_PICBOX_MASU; i++)
				{
					g.DrawString(i.ToString().Trim(), fnt1, System.Drawing.Brushes.Red, wX, wY);
					wY = wY - wStepY;
				}

				// 縦軸・横軸が交叉した範囲
				string wStrData = "";
				Font fnt2 = new Font("Arial", 8);
				string wCode = "";
				float wX1, wX2, wY1, wY2;
				System.Drawing.RectangleF rect;

				//'横軸
				wY1 = wY_St;
				wY2 = wY1 + wStepY;
				for (i = 0; i < pDEF_PICBOX_MASU; i++)
				{
					wX1 = wX_St;
					wX2 = wX1 + wStepX;
					for (j = 0; j < pDEF_PICBOX_MASU; j++)
					{
						// Cell text is the two-digit suffix; row i=1, column j=2 gives "62".
						wCode = (7 - i).ToString().Trim() + j.ToString().Trim();
						g.DrawString(wCode, fnt2, System.Drawing.Brushes.Black, (int)(wX1 + 13.5f), (int)(((wY1 + wY2) * 0.5f) + 0.5f));

						// メッシュが存在する場合
						if (pMeshCodeOnOff[i, j] == 1)
						{
							// 塗りつぶし
							rect = new System.Drawing.RectangleF(wX1, wY1, wX2 - wX1, wY2 - wY1);
							using (System.Drawing.SolidBrush wBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Red))) g.FillRectangle(wBrush, rect);

							// List entries use the hyphen form "XXXX-YY"; ListBox1_Click reads the
							// digits back from index 5.
							wStrData = clsCommon.gDEF_MESH_NAME1.Trim() + "-" + (pDEF_PICBOX_MASU - i - 1).ToString().Trim() + j.ToString().Trim();

							if (aPutList == 1)
							{
								ListBox1.Items.Add(wStrData.Trim());
							}

							//'小メッシュ表示
							g.DrawLine(pen, wX1, wY1, wX2, wY1);
							g.DrawLine(pen, wX2, wY1, wX2, wY2);
							g.DrawLine(pen, wX1, wY2, wX2, wY2);
							g.DrawLine(pen, wX1, wY1, wX1, wY2);
						}
						// '終了コード
						else if (pMeshCodeOnOff[i, j] == 2)
						{
							// 塗りつぶし
							rect = new System.Drawing.RectangleF(wX1, wY1, wX2 - wX1, wY2 - wY1);
							using (System.Drawing.SolidBrush wBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Red))) g.FillRectangle(wBrush, rect);


							// State 2 is drawn exactly like 1 and then stored as 1, so after a
							// full pass no cell holds 2.
							wStrData = clsCommon.gDEF_MESH_NAME1.Trim() + "-" + (pDEF_PICBOX_MASU - i - 1).ToString().Trim() + j.ToString().Trim();

							if (aPutList == 1)
							{
								ListBox1.Items.Add(wStrData.Trim());
							}

							// 全にも反映(1にする)
							pMeshCodeOnOff[i, j] = 1;

							//'小メッシュ表示
							g.DrawLine(pen, wX1, wY1, wX2, wY1);
							g.DrawLine(pen, wX2, wY1, wX2, wY2);
							g.DrawLine(pen, wX1, wY2, wX2, wY2);
							g.DrawLine(pen, wX1, wY1, wX1, wY2);
						}

						wX1 = wX1 + wStepX;
						wX2 = wX2 + wStepX;
					}
					wY1 = wY1 + wStepY;
					wY2 = wY2 + wStepY;
				}

				g.Dispose();
				pen.Dispose(); fnt.Dispose(); fnt1.Dispose(); fnt2.Dispose();
				// Refresh repaints the box at once with the finished bitmap.
				PictureBox1.Refresh();

				if (aPutList == 1)
				{
					//'リストの選択
					for (i = 0; i < ListBox1.Items.Count; i++)
					{
						// If the current code is not a marked cell, no row matches and the list is
						// left with no selection after the Clear above.
						if (ListBox1.Items[i].ToString().Trim() == pMesh_Now_Code.Trim())
						{
							ListBox1.SelectedIndex = i;
							break;
						}
					}
				}

				//  ２次メッシュ指定値の集計
				pMesh2_Data_Counts = 0;
				// Counts stored entries of other first-level meshes; entries of the displayed mesh
				// are skipped because they already appear in ListBox1. Example: stored {"1111-00",
				// "2222-01"}, displayed "1111", three marked cells gives lblCount 3 and lblCounts
				// 1 + 3 = 4.
				if (clsCommon.gLoad_MeshData2 != null)
				{
					//'ループ初期化
					wCode = "";
					//'ループ
					for (i = 0; i < clsCommon.gLoad_MeshData2.Length; i++)
					{
						//'コード
						wStrData = clsCommon.gLoad_MeshData2[i].Trim();
						wCode = wStrData.Substring(0, 4);
						//'２次メッシュ番号との判断
						if (wCode.Trim() != clsCommon.gDEF_MESH_NAME1.Trim())
						{
							pMesh2_Data_Counts++;
						}
					}
				}

				// 描画
				ListBox1.Refresh();

				//'一覧
				lblCount.Text = ListBox1.Items.Count.ToString().Trim();

				//'合計指定一覧
				lblCounts.Text = (pMesh2_Data_Counts + ListBox1.Items.Count).ToString().Trim();

			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
			}
		}
		//
		//------------------
		// クリック
		//------------------
		private void PictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Finds the cell under the pointer by walking the same rectangles Init_Mesh2 draws.
			// Each cell includes its left and top edges but not its right and bottom ones, so a
			// point hits at most one cell; a point in the margin hits none but still causes a
			// redraw. Example: (130, 100) with 40 px cells starting at 40 gives column 2 and row
			// 1, code "-62".
			int wX = e.X;
			int wY = e.Y;

			//'初期化
			int i, j;
			float wX1, wY1, wX2, wY2;
			float wStepX = wX_Width / pDEF_PICBOX_MASU;
			float wStepY = wY_Height / pDEF_PICBOX_MASU;
			try
			{
				wY1 = wY_St;
				wY2 = wY1 + wStepY;
				for (i = 0; i < pDEF_PICBOX_MASU; i++)
				{
					wX1 = wX_St;
					wX2 = wX1 + wStepX;
					for (j = 0; j < pDEF_PICBOX_MASU; j++)
					{
						if (wX1 <= wX && wX < wX2)
						{
							if (wY1 <= wY && wY < wY2)
							{
								pMesh_Now_Code = clsCommon.gDEF_MESH_NAME1.Trim() + "-" + (pDEF_PICBOX_MASU - i - 1).ToString().Trim() + j.ToString().Trim();
								// Toggle: an empty cell becomes 2 (shown as selected) and any
								// marked cell is cleared; the current code moves to the clicked
								// cell either way.
								if (pMeshCodeOnOff[i, j] == 0)
								{
									// はじめエンド位置
									pMeshCodeOnOff[i, j] = 2;
								}
								else
								{
									pMeshCodeOnOff[i, j] = 0;
								}

								lblMeshNo.Text = pMesh_Now_Code.Trim();
								txtMeshNo.Text = pMesh_Now_Code.Trim();
							}
						}

						wX1 = wX1 + wStepX;
						wX2 = wX2 + wStepX;
					}
					wY1 = wY1 + wStepY;
					wY2 = wY2 + wStepY;
				}
				// Rebuilds the list so it matches the toggled grid.
				Init_Mesh2(1);
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("地図のクリックに失敗しました。", "地図のクリック確認", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
			}
		}

		//
		//------------------
		// 直接指定
		//------------------
		private void Button6_Click(object sender, System.EventArgs e)
		{


			// Applies a typed code. Input of six characters ("XXXXYY") or seven ("XXXX-YY",
			// separator at index 4 not checked) is accepted only if its first four characters
			// appear in clsCommon.gDEF_Mesh1Code and equal the displayed first-level code. The
			// cell is only set and never cleared, so entering an already marked code just makes it
			// current.
			string wStrData = txtMeshNo.Text.Trim();
			if (wStrData.Length < 6)
			{
				// The hint shows the hyphen format when the input contains a hyphen, otherwise the
				// six-digit format.
				if (wStrData.IndexOf("-") < 0)
				{
					MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				txtMeshNo.Focus(); txtMeshNo.SelectAll();
			}
			else if (wStrData.Length > 7)
			{
				if (wStrData.IndexOf("-") < 0)
				{
					MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				txtMeshNo.Focus(); txtMeshNo.SelectAll();
			}
			else
			{
				try
				{
					int wYoko = 0, wTate = 0, wRetVal = 0;
					string wCode1, wCode2;

					if (wStrData.Length == 6)
					{
						wCode1 = wStrData.Substring(0, 4);
						wCode2 = wStrData.Substring(4, 2);
						wRetVal = 0;
						for (int wLoopCounter = 0; wLoopCounter < clsCommon.gDEF_Mesh1Code.Length; wLoopCounter++)
						{
							if (wCode1.Trim() == clsCommon.gDEF_Mesh1Code[wLoopCounter].Trim())
							{
								wRetVal = 1;
								break;
							}
						}
						//'表示中の1次メッシュ番号のみ指定可
						if (wCode1.Trim() != clsCommon.gDEF_MESH_NAME1.Trim()) wRetVal = 0;

						if (wRetVal == 0)
						{
							if (wStrData.IndexOf("-") < 0)
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							txtMeshNo.Focus(); txtMeshNo.SelectAll();
							return;
						}

						wStrData = wCode1.Trim() + "-" + wCode2.Trim();
						// Example "XXXX45": row 3, column 5; a digit 8 or 9 is rejected below, and
						// a non-digit throws into the catch at the end.
						wYoko = pDEF_PICBOX_MASU - int.Parse(wCode2.Substring(0, 1)) - 1;
						wTate = int.Parse(wCode2.Substring(1, 1));
						if (wYoko < 0 || wYoko > 7 || wTate < 0 || wTate > 7)
						{
							if (wStrData.IndexOf("-") < 0)
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							txtMeshNo.Focus(); txtMeshNo.SelectAll();
							return;
						}
						// Six-character input stores 1 and seven-character input stores 2;
						// Init_Mesh2 turns both into the same selected state.
						pMeshCodeOnOff[wYoko, wTate] = 1;
						pMesh_Now_Code = wStrData;
						lblMeshNo.Text = pMesh_Now_Code.Trim();
					} // 6
					else if (wStrData.Length == 7)
					{
						wCode1 = wStrData.Substring(0, 4);
						wCode2 = wStrData.Substring(5, 2);
						wRetVal = 0;
						for (int wLoopCounter = 0; wLoopCounter < clsCommon.gDEF_Mesh1Code.Length; wLoopCounter++)
						{
							if (wCode1.Trim() == clsCommon.gDEF_Mesh1Code[wLoopCounter].Trim())
							{
								wRetVal = 1;
								break;
							}
						}
						//'表示中の1次メッシュ番号のみ指定可
						if (wCode1.Trim() != clsCommon.gDEF_MESH_NAME1.Trim()) wRetVal = 0;

						if (wRetVal == 0)
						{
							if (wStrData.IndexOf("-") < 0)
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							txtMeshNo.Focus(); txtMeshNo.SelectAll();
							return;
						}

						wStrData = wCode1.Trim() + "-" + wCode2.Trim();
						wYoko = pDEF_PICBOX_MASU - int.Parse(wCode2.Substring(0, 1)) - 1;
						wTate = int.Parse(wCode2.Substring(1, 1));
						if (wYoko < 0 || wYoko > 7 || wTate < 0 || wTate > 7)
						{
							if (wStrData.IndexOf("-") < 0)
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							else
							{
								MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							txtMeshNo.Focus(); txtMeshNo.SelectAll();
							return;
						}
						pMeshCodeOnOff[wYoko, wTate] = 2;
						pMesh_Now_Code = wStrData;
						lblMeshNo.Text = pMesh_Now_Code.Trim();
					} // 7

					// Redraws and rebuilds the list, which also selects the new current code.
					Init_Mesh2(1);
				} // try
				catch (Exception ex)
				{
					string s = ex.Message;
					MessageBox.Show("設定に失敗しました。", "設定確認", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
				}
			}
		}
		//
		//------------------
		// クリア
		//------------------
		private void Button1_Click(System.Object sender, System.EventArgs e)
		{
			//'Sampleの２次メッシュ指定をクリア
			Array.Clear(pMeshCodeOnOff, 0, pMeshCodeOnOff.Length);
			// Clears only the 64 cells of the displayed mesh; other first-level entries in
			// clsCommon.gLoad_MeshData2 are untouched and still count in lblCounts. Init_Mesh2
			// then sets lblMeshNo and txtMeshNo to the reset code ending in "-00", replacing the
			// blanks written here.
			lblMeshNo.Text = "----"; // '0000
			txtMeshNo.Text = "";   // '0000-00
			pMesh_Now_Code = clsCommon.gDEF_MESH_NAME1.Trim() + "-00"; // '0000-00
			Init_Mesh2(1);
		}
		//
		//------------------
		// メッシュファイルの読み込み
		//------------------
		private void Button3_Click(System.Object sender, System.EventArgs e)
		{
			//'２次メッシュ番号指定ファイル（ファイル名を変更する場合はここで変更してください）
			if (File.Exists(pMesh_CSV_File2))
			{
				// Seeds the dialog from the last CSV's folder, or the desktop when that file no
				// longer exists.
				pMesh_CSV_File2 = clsCommon.Get_Directory_Name(pMesh_CSV_File2) + "\\";
			}
			else
			{
				pMesh_CSV_File2 = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\";
			}

			//'ファイル選択ダイアログ
			System.Windows.Forms.OpenFileDialog wDialog = new System.Windows.Forms.OpenFileDialog();
			wDialog.FileName = clsCommon.Get_File_Name(pMesh_CSV_File2);
			wDialog.InitialDirectory = clsCommon.Get_Directory_Name(pMesh_CSV_File2);
			wDialog.Filter = "CSVファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
			wDialog.FilterIndex = 1;
			wDialog.Title = "2次メッシュ抽出(CSV)開くファイルを選択してください";
			wDialog.RestoreDirectory = true;						//ダイアログボックスを閉じる前に現在のディレクトリを復元する
			wDialog.CheckFileExists = true;							//存在しないファイルの名前が指定された場合に警告を表示する
			wDialog.CheckPathExists = true;							//存在しないパスが指定された場合に警告を表示する
			//
			if (wDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) //ダイアログを表示し戻り値を確認
			{
				pMesh_CSV_File2 = wDialog.FileName; // '"2次メッシュ番号指定ファイル"
			}
			else
			{
				return;
			}
			System.Windows.Forms.Application.DoEvents();

			//
			//******
			try
			{
				//'パラメータ設定（検査が済むまで表示中の指定は変えない）
				int[,] wMeshCodeOnOff = new int[pDEF_PICBOX_MASU, pDEF_PICBOX_MASU];

				//'ローカル変数宣言
				int wYoko = 0, wTate = 0;
				// Every line is checked into a local grid first, and any bad line returns early,
				// so a rejected file leaves the grid and the shared lists unchanged; only
				// pMesh_Now_Code and lblMeshNo may already have moved.
				string wStrData = "";
				string wCode1, wCode2;


				// ※ファイルの文字コードは「シフトJIS」を指定しています。
				Encoding wEncode = Encoding.GetEncoding(932);

				//'ファイルからの読み込み
				string[] wLoad_MeshData2 = File.ReadAllLines(pMesh_CSV_File2, wEncode);

				//' 行ループ
				for (int i = 0; i < wLoad_MeshData2.Length; i++)
				{
					wStrData = wLoad_MeshData2[i].Trim();
					// Every line, blank ones included, must be six or seven characters after
					// trimming; unlike the Load handler, one bad line rejects the whole file.
					if (wStrData.Length < 6)
					{
						MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
						//'指定エラー
					}
					if (wStrData.Length > 7)
					{
						MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
						//'指定エラー
					}

					wCode1 = wStrData.Substring(0, 4);

					if (wStrData.Length == 6)
					{
						wCode2 = wStrData.Substring(4, 2);
					}
					else if (wStrData.Length == 7)
					{
						wCode2 = wStrData.Substring(5, 2);
					}
					else
					{
						wCode2 = wStrData.Substring(4, 2);

					}


					//'正規化したデータを格納
					wLoad_MeshData2[i] = wStrData.Trim();


					//'-------------------------
					//'正規化されたメッシュ番号
					//'-------------------------
					if (wCode1.Trim() == clsCommon.gDEF_MESH_NAME1.Trim())
					{
						//'メッシュ設定
						wStrData = wCode1.Trim() + "-" + wCode2.Trim();
						wYoko = pDEF_PICBOX_MASU - int.Parse(wCode2.Substring(0, 1)) - 1;
						wTate = int.Parse(wCode2.Substring(1, 1));
						if (wYoko < 0 || wYoko > 7 || wTate < 0 || wTate > 7)
						{
							MessageBox.Show("正しく2次メッシュ番号(" + "######" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
							//'指定エラー
						}
						// A second line for the same cell rejects the file, whether it is written
						// as "XXXXYY" or "XXXX-YY".
						if (wMeshCodeOnOff[wYoko, wTate] == 1)
						{
							MessageBox.Show(wStrData.Trim() + ":データが重複しております。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
							//'指定エラー
						}

						wMeshCodeOnOff[wYoko, wTate] = 1;
						pMesh_Now_Code = wStrData;

						// テキストBox
						lblMeshNo.Text = pMesh_Now_Code.Trim();
					}
				}

				//'全行が正しい場合のみ格納
				clsCommon.gLoad_MeshData2 = wLoad_MeshData2;
				// Commits only after every line passed: the file's lines replace the whole stored
				// list, including other first-level meshes, and the grid is swapped for the local
				// one. gLoad_MeshData3 is then set to null, though Button5 can still restore the
				// copy taken at open.
				pMeshCodeOnOff = wMeshCodeOnOff;

				//'3次メッシュ番号へのリストをリセット
				clsCommon.gLoad_MeshData3 = null;

				//'サンプルデータの読み込みタイプ を格納
				clsCommon.gDEF_MESH_TYPE = 2;

				//'表示
				Init_Mesh2(1);

				//'メッセージ
				wStrData = "2次メッシュ・ファイル(CSV)の読み込みを完了しました。" + Environment.NewLine + Environment.NewLine + Environment.NewLine + "本画面は指定2次メッシュ番号のデータのみ表示されます。";
				MessageBox.Show(wStrData, "抽出メッシュ・データの読み込み", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("2次メッシュ・ファイル(CSV)が正しく読み込めませんでした。", "抽出メッシュ・データの読み込み確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		//
		//------------------
		// 抽出メッシュの保存
		//------------------
		private void Button4_Click(System.Object sender, System.EventArgs e)
		{
			//'ファイル保存ダイアログ
			if (File.Exists(pMesh_CSV_File2))
			{
				// Same dialog seeding as the file-load handler.
				pMesh_CSV_File2 = clsCommon.Get_Directory_Name(pMesh_CSV_File2) + "\\";
			}
			else
			{
				pMesh_CSV_File2 = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\";
			}

			//'ファイル選択ダイアログ
			System.Windows.Forms.SaveFileDialog wDialog = new System.Windows.Forms.SaveFileDialog();
			wDialog.FileName = clsCommon.Get_File_Name(pMesh_CSV_File2);
			wDialog.InitialDirectory = clsCommon.Get_Directory_Name(pMesh_CSV_File2);
			wDialog.Filter = "CSVファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
			wDialog.FilterIndex = 1;
			wDialog.Title = "抽出2次メッシュ設定の保存先のファイルを選択してください";
			//ダイアログボックスを閉じる前に現在のディレクトリを復元
			wDialog.RestoreDirectory = true;
			//既に存在するファイル名を指定したとき警告する
			wDialog.OverwritePrompt = true;
			//存在しないパスが指定されたとき警告を表示する
			wDialog.CheckPathExists = true;
			//ダイアログを表示する
			if (wDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				pMesh_CSV_File2 = wDialog.FileName.Trim();
			}
			else
			{
				return;
			}

			//' 保存先のフォルダ
			string wDNam;
			System.IO.StreamWriter wSW;
			try
			{
				// The writer is opened in its own try so that failing to create the folder or file
				// ends the handler before anything is written; append is false, so an existing
				// file is overwritten.
				wDNam = clsCommon.Get_Directory_Name(pMesh_CSV_File2);
				if (!System.IO.Directory.Exists(wDNam))
				{
					System.IO.Directory.CreateDirectory(wDNam);
					System.Windows.Forms.Application.DoEvents();
				}

				//' ファイルへの書き込み


				// ※第２引数はファイルへの書き込む文字コードの指定
				//   ここでは「シフトJIS」系の文字コードを指定しています。
				//   値を省略すると「UTF-8」になります。

				wSW = new System.IO.StreamWriter(pMesh_CSV_File2, false, Encoding.GetEncoding(932));
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("抽出2次メッシュの保存に失敗しました。", "抽出メッシュ・データの保存確認", MessageBoxButtons.OK, MessageBoxIcon.Stop); return;
			}

			// Writes the kept entries of other first-level meshes first, then the list entries,
			// removing hyphens so that "XXXX-YY" entries become the six-character form Button3
			// accepts. The list reflects the grid as edited, even before Button2 commits it. A
			// failure in the first loop shows a message, but the list entries are still written
			// and the file closed.
			string wStrData, wCode2;
			try
			{
				//'表示中の1次メッシュ番号は除外
				for (int i = 0; clsCommon.gLoad_MeshData2 != null && i < clsCommon.gLoad_MeshData2.Length; i++)
				{
					wStrData = clsCommon.gLoad_MeshData2[i].Trim();
					wCode2 = wStrData.Substring(0, 4);

					if (wCode2.Trim() != clsCommon.gDEF_MESH_NAME1.Trim())
					{
						wStrData = wStrData.Replace("-", "");
						wSW.WriteLine(wStrData.Trim());
					}
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("抽出2次メッシュの保存に失敗しました。", "抽出メッシュ・データの保存確認", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			try
			{
				//'Clickの追加
				for (int i = 0; i < ListBox1.Items.Count; i++)
				{
					wStrData = ListBox1.Items[i].ToString().Trim();
					wStrData = wStrData.Replace("-", "");
					wSW.WriteLine(wStrData.Trim());
				}

				//'Streamをクローズ
				wSW.Close();

				//' サンプル３次メッシュの設定書き込みタイプ を格納
				clsCommon.gDEF_MESH_TYPE = 2;

			}
			catch (Exception ex)
			{
				// On failure the writer is disposed to release the file, and gDEF_MESH_TYPE is
				// left as it was.
				string s = ex.Message;
				wSW.Dispose();
				MessageBox.Show("抽出2次メッシュの保存に失敗しました。", "抽出メッシュ・データの保存確認", MessageBoxButtons.OK, MessageBoxIcon.Stop); return;
			}
		}

		//
		//------------------
		// 設定
		//------------------
		private void Button2_Click(System.Object sender, System.EventArgs e)
		{

			//====================================================
			//
			//  IN:  gLoad_MeshData2：従来登録の指定データ
			//       ListBox1.Items:  フォーム上の指定データ
			//  OUT: gLoad_MeshData1：指定の１次メッシュ番号
			//       gLoad_MeshData2：指定の２次メッシュ番号
			//
			//  OUT: gLoad_MeshData3：指定の３次メッシュ番号（登録されている2次メッシュ番号のみ残す）
			//
			//====================================================
			//'OK・CancelFlag
			clsCommon.gOk_CancelFlag = true;

			// gOk_CancelFlag is already true at this point, so a failure in the second block
			// leaves it true while the form stays open.
			string wStrData, wCode;
			int wFlag;

			//'格納配列の初期化
			int wCount = 0;
			// Scratch buffer reused for three passes; only the first wCount or wCount1 slots hold
			// data.
			string[] wInputData = new string[8601600];  //' (86016 * 100);

			//'1次メッシュ番号・2次メッシュ番号　を格納
			try
			{
				//'従来登録の指定データの洗い出し
				wCount = 0;

				// If gLoad_MeshData2 is null, reading Length throws and the empty catch leaves
				// wCount at 0, so only the grid's entries survive. Entries shorter than four
				// characters are dropped, and entries of the displayed first-level mesh are
				// dropped because the list below replaces them.
				for (int i = 0; i < clsCommon.gLoad_MeshData2.Length; i++)
				{
					wStrData = clsCommon.gLoad_MeshData2[i].Trim();

					// 確認（1次メッシュ番号に満たないデータは飛ばす）
					if (wStrData.Length < 4) continue;
					wCode = wStrData.Substring(0, 4);

					//'表示中の1次メッシュ番号のデータは除外
					if (wCode.Trim() != clsCommon.gDEF_MESH_NAME1.Trim())
					{
						wInputData[wCount] = wStrData.Trim();
						wCount++;
					}
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
			}

			try
			{
				//' フォームのListBox1にコードの追加
				for (int i = 0; i < ListBox1.Items.Count; i++)
				{
					// List entries are appended after the kept ones, so the new gLoad_MeshData2
					// holds other meshes' entries in their stored form followed by "XXXX-YY"
					// entries in grid order.
					wStrData = ListBox1.Items[i].ToString().Trim();
					wInputData[wCount] = wStrData.Trim();
					wCount = wCount + 1;
				}
				//'正規化された２次メッシュ番号データの格納
				clsCommon.gLoad_MeshData2 = new string[wCount];
				for (int i = 0; i < wCount; i++)
				{
					clsCommon.gLoad_MeshData2[i] = wInputData[i].Trim();
				}


				//'１次メッシュ番号の洗い出し（重複は除く）
				int wCount1 = 0;
				// Distinct first-level codes in order of first appearance, found by a linear
				// search over those collected so far. Example: {"2222-01", "1111-00", "2222-05"}
				// gives {"2222", "1111"}.
				wFlag = 0;
				wInputData = new string[8601600];
				for (int i = 0; i < clsCommon.gLoad_MeshData2.Length; i++)
				{
					wStrData = clsCommon.gLoad_MeshData2[i].Trim();
					wCode = wStrData.Substring(0, 4);

					wFlag = 0;
					for (int ii = 0; ii < wCount1; ii++)
					{
						if (wCode.Trim() == wInputData[ii])
						{
							wFlag = 1;
							break; // ' 重複エラー
						}
					}

					//'１次メッシュでの重複がなかった場合
					if (wFlag == 0)
					{
						wInputData[wCount1] = wCode.Trim();
						wCount1 = wCount1 + 1;
					}
				}
				//'正規化された１次メッシュ番号データの格納
				clsCommon.gLoad_MeshData1 = new string[wCount1];
				for (int i = 0; i < wCount1; i++)
				{
					clsCommon.gLoad_MeshData1[i] = wInputData[i].Trim();
				}


				//'３次メッシュ番号は登録されている２次メッシュ番号のものだけ残す
				wInputData = new string[8601600]; //'(86016x100+x100)

				//'３次メッシュデータの場所を格納
				if (clsCommon.gLoad_MeshData3 != null)
				{
					//'処理
					string wCode1;
					// A third-level entry survives if, with hyphens removed, its first six
					// characters equal a stored second-level code with hyphens removed:
					// "1111-00-34" → "111100" matches "1111-00" → "111100". An entry shorter than
					// six characters after removing hyphens makes Substring throw; the catch then
					// shows the message and keeps the form open, with gLoad_MeshData2 and
					// gLoad_MeshData1 already replaced.
					wCount1 = 0;

					//' ３次メッシュ番号ループ
					for (int i = 0; i < clsCommon.gLoad_MeshData3.Length; i++)
					{
						wStrData = clsCommon.gLoad_MeshData3[i].Trim();
						wCode1 = wStrData.Replace("-", "");

						wCode1 = wCode1.Substring(0, 6);

						//'-----------------------
						//'登録されている２次メッシュ番号ループ
						//'-----------------------
						wFlag = 0;
						for (int ii = 0; ii < clsCommon.gLoad_MeshData2.Length; ii++)
						{
							//'１次・２次メッシュ番号
							wCode = clsCommon.gLoad_MeshData2[ii].Trim();
							wCode = wCode.Replace("-", "");

							//'同じ
							if (wCode1 == wCode)
							{
								wFlag = 1;
								break; //'登録されているデータである
							}
						}

						//'登録されている地点のみ残す
						if (wFlag == 1)
						{
							wInputData[wCount1] = wStrData.Trim();
							wCount1 = wCount1 + 1;
						}
					}
					//'正規化された３次メッシュ番号データの格納
					clsCommon.gLoad_MeshData3 = new string[wCount1];
					for (int ii = 0; ii < wCount1; ii++)
					{
						clsCommon.gLoad_MeshData3[ii] = wInputData[ii].Trim();
					}
				}
				wInputData = new string[0];
			}

			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show(s, "設定確認", MessageBoxButtons.OK, MessageBoxIcon.Stop); return;
			}

			//'終了
			Close();
		}

		//
		//------------------
		// キャンセル
		//------------------
		private void Button5_Click(System.Object sender, System.EventArgs e)
		{

			// Restores gLoad_MeshData2 from the backup written at load (null when the form opened
			// with none) and gLoad_MeshData3 from the copy taken at load, undoing any change the
			// file-load handler made to them.
			Load_Mesh_Data();
			clsCommon.gLoad_MeshData3 = pOpen_MeshData3;
			System.Windows.Forms.Application.DoEvents();

			//'OK・CancelFlag
			clsCommon.gOk_CancelFlag = false;

			//'終了
			Close();

		}
		//
		//------------------
		// TXT指定の表示　ListBox1
		//------------------
		private void ListBox1_Click(System.Object sender, System.EventArgs e)
		{

			//----------------
			// ListBox1_Click
			//----------------
			try
			{
				// Makes the clicked list entry the current code, reading its digits from index 5
				// of the "XXXX-YY" form Init_Mesh2 writes. The cell is already marked, so storing
				// 2 keeps it selected, and Init_Mesh2(0) redraws without clearing the list, so the
				// clicked row stays selected.
				int wYoko2, wTate2;
				wYoko2 = 0;
				wTate2 = 0;
				if (ListBox1.SelectedItems.Count > 0)
				{
					string wCode = ListBox1.SelectedItems[0].ToString().Trim();

					string wCode1 = wCode.Substring(0, 4);
					string wCode2 = wCode.Substring(5, 2);

					wCode = wCode1.Trim() + "-" + wCode2.Trim();

					wYoko2 = pDEF_PICBOX_MASU - int.Parse(wCode2.Substring(0, 1)) - 1;
					wTate2 = int.Parse(wCode2.Substring(1, 1));
					if (wYoko2 < 0 || wYoko2 > 7 || wTate2 < 0 || wTate2 > 7)
					{
						MessageBox.Show("正しく2次メッシュ番号(" + "####-##" + ")を入力してください。", "メッシュ番号入力設定", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
						//'指定エラー
					}

					//'終了コード
					pMeshCodeOnOff[wYoko2, wTate2] = 2;
					pMesh_Now_Code = wCode; // テキスト
					lblMeshNo.Text = pMesh_Now_Code.Trim();

					//'ListBoxのリストを再描画しない
					Init_Mesh2(0);
				}

			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("メッシュ表示に失敗しました。", "メッシュ表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;

			}
		}
		//
		//---------------
		// Enterキー
		//---------------
		private void txtMeshNo_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the text box applies the code the same way Button6 does.
			if (e.KeyChar == '\r')
			{
				Button6_Click(sender, e);
			}
		}

		/// <summary>
		/// Writes each entry of clsCommon.gLoad_MeshData2, trimmed, one per line to
		/// Temp_MeshData2.dat in the user folder, replacing any earlier file. It is called from the
		/// Load handler only when that list is non-null, and Load_Mesh_Data reads it back with the
		/// same encoding.
		/// </summary>
		private void Save_Mesh_Data()
		{
			try
			{

				// ユーザフォルダを求める
				string wPath = Get_UserPath();
				string wFilePath = wPath + "\\Temp_MeshData2.dat";

				//'ファイル書き込み
				System.IO.StreamWriter sw = new System.IO.StreamWriter(wFilePath, false, Encoding.GetEncoding(932));

				//'正規化したデータを格納
				for (int ii = 0; ii < clsCommon.gLoad_MeshData2.Length; ii++)
				{
					sw.WriteLine(clsCommon.gLoad_MeshData2[ii].Trim());
				}

				//'Streamをクローズ
				sw.Close();

			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("データの保存に失敗しました。", "データの保存確認", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
			}
		}

		/// <summary>
		/// Reverse of Save_Mesh_Data: the file's lines become gLoad_MeshData2, and a missing file
		/// means the form opened with no list, so the list goes back to null. A read failure shows
		/// a warning and leaves the list unchanged.
		/// </summary>
		private void Load_Mesh_Data()
		{
			try
			{

				//' ユーザフォルダを求める
				string wPath = Get_UserPath();
				string wFilePath = wPath + "\\Temp_MeshData2.dat";

				//'ファイルの存在チェック
				if (File.Exists(wFilePath))
				{
					//'ファイルの読み込み
					Encoding wEncode = Encoding.GetEncoding(932);
					clsCommon.gLoad_MeshData2 = File.ReadAllLines(wFilePath, wEncode);

				}
				else
				{
					//'開いた時に指定なし
					clsCommon.gLoad_MeshData2 = null;
				}
			}
			catch (Exception ex)
			{
				string s = ex.Message;
				MessageBox.Show("データの読み込みに失敗しました。", "データの読み込み確認", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
			}
		}


	}

}
