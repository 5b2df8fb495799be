/*
 * Paints a gridded value field from a CSV file as translucent coloured boxes over the
 * ResIMAGE_JAPAN base image, using seven threshold bands the user can edit. Button1 picks a file
 * and Check_CSV_FileType classifies its layout. Only layout 0 goes on to OUTPUT_DATA_Screen, which
 * has clsGRIBCore load the grid into shared static fields (gGrib_Data, gIdo_XYData, gKeido_XYData
 * and the counts and bounds) and then draws it. Button3 repaints with whatever thresholds are
 * currently typed. Each band's colour is stored as the BackColor of its txtR textbox, set at Load
 * and changed through the btnR buttons. The FileRead_Type*_Data and FileRead_Select_DateTime*
 * methods parse other layouts into the same shared fields, using clsCommon.gVIEW_SET_DateTime to
 * pick one timestamp row and clsCommon.gVIEW_AppendData to choose between a fresh grid and adding
 * to the existing one.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Grib2Tools;

namespace GRIB2AppTools {
    public partial class frm004_View : System.Windows.Forms.Form {
        /// <summary>
        /// Builds the designer controls first, then attaches the closing handler in code; the
        /// designer only wires Load and the button clicks.
        /// </summary>
        public frm004_View()
        {
            InitializeComponent();
            FormClosing += new FormClosingEventHandler(Form_FormClosing);
        }

        /// <summary>
        /// Lets a close started by the user (title-bar X or Alt+F4) go ahead, even if an earlier
        /// handler set Cancel. Closes for any other reason keep whatever Cancel value they arrive
        /// with.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Brings the window to the front, sets its title and the default band colours, and loads
        /// the base map. No data is drawn until a file is read.
        /// </summary>
        private void frm004_View_Load(object sender, System.EventArgs e)
        {
            // The form is shown and made TopMost for a moment, with a DoEvents pump, so it is
            // painted and raised above other windows before the rest of the setup runs. TopMost is
            // then cleared so the window behaves normally afterwards.
            this.Visible = true;
            this.Show();
            this.TopMost = true;
            Application.DoEvents();
            this.ShowInTaskbar = true;
            this.Text = clsGribDataType.APP_NAME + " [データ表示]";
            this.WindowState = FormWindowState.Normal;
            this.TopMost = false;
            Application.DoEvents();

            // StretchImage scales the bitmap to the 512x672 box. All drawing later is done in the
            // bitmap's own pixel coordinates, and the scaling is applied only on display.
            PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

            try {
                PictureBox1.Image = Properties.Resources.ResIMAGE_JAPAN;
                // A band's colour is the BackColor of its threshold textbox. White marks a band
                // that is never painted, so by default values equal to the first threshold leave
                // the map showing through.
                txtR1.BackColor = Color.White;
                txtR2.BackColor = Color.Blue;
                txtR3.BackColor = Color.Aqua;
                txtR4.BackColor = Color.Yellow;
                txtR5.BackColor = Color.Green;
                txtR6.BackColor = Color.Magenta;
                txtR7.BackColor = Color.Red;
                chkWaku.Checked = false;
            } catch (Exception ex) {
                // Any failure here is swallowed. The form stays open with the designer's yellow
                // textboxes and no base image.
                string s = ex.Message;
            }
        }
        /// <summary>
        /// Close raises FormClosing and closes the window; the Dispose call then releases the form
        /// and its controls right away.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Lets the user choose a CSV and, only for layout 0, renders it with freshly derived
        /// thresholds. GroupBox1, which holds the threshold and colour settings, is enabled only
        /// after a successful render.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {

            int iRet = 0;
            string sDir;
            OpenFileDialog OpenFileDialog1;

            try {
                // The dialog opens in the folder of the last CSV if that file still exists,
                // otherwise at C:\. The backslash is appended because InitialDirectory is a folder
                // path.
                if (System.IO.File.Exists(clsCommon.gNow_CSV_File)) {
                    sDir = clsCommon.Get_Directory_Name(clsCommon.gNow_CSV_File) + @"\";
                } else {
                    sDir = @"C:\";
                }

                OpenFileDialog1 = new OpenFileDialog();
                OpenFileDialog1.FileName = "";
                OpenFileDialog1.InitialDirectory = sDir;
                OpenFileDialog1.Filter = "CSVファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
                OpenFileDialog1.FilterIndex = 1;
                OpenFileDialog1.Title = "CSV開くファイルを選択してください";
                OpenFileDialog1.RestoreDirectory = true;
                // CheckFileExists and CheckPathExists make the dialog itself refuse missing paths,
                // so OK always returns an existing file name.
                OpenFileDialog1.CheckFileExists = true;
                OpenFileDialog1.CheckPathExists = true;

                if (OpenFileDialog1.ShowDialog() == DialogResult.OK) {
                    // The path and its detected type go into globals before the format check. A
                    // rejected file therefore stays current, and a later Button3 repaint reaches
                    // OUTPUT_DATA_Screen with a nonzero type, which returns -9100.
                    clsCommon.gNow_CSV_File = OpenFileDialog1.FileName;
                    clsCommon.gCSV_FileType = Check_CSV_FileType(clsCommon.gNow_CSV_File);
                    // Only layout 0, whose second line starts with 初期緯度, can be rendered. Every
                    // other result, including the negative error codes, ends here with a warning.
                    if (clsCommon.gCSV_FileType != 0) {
                        MessageBox.Show("CSVファイルの書式が違います。" + Environment.NewLine + Environment.NewLine + "緯度経度マトリックス出力(日付_時間.CSV)を指定してください。", "CSVファイルの読み込み処理", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                } else {
                    return;
                }
            } catch (Exception ex) {
                // An exception during selection is swallowed and control falls through to
                // rendering with whatever file and type were already in the globals.
                string s = ex.Message;
            }

            try {
                // true asks OUTPUT_DATA_Screen to recompute the seven thresholds from the data
                // range, for the program types that support this.
                iRet = OUTPUT_DATA_Screen(true);
            } catch (Exception ex) {
                string s = ex.Message;
            }

            // The cursor is reset here as well, because an exception escaping OUTPUT_DATA_Screen
            // would skip its own resets.
            this.Cursor = Cursors.Default;
            if (iRet == 0) {
                GroupBox1.Enabled = true;
                MessageBox.Show("表示しました。", "表示確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                GroupBox1.Enabled = false;
                MessageBox.Show("表示できませんでした。 : " + iRet.ToString(), "表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Reloads the data, fills the info labels, optionally derives thresholds, and paints one
        /// box per grid cell onto a fresh copy of the base map. Returns 0 on success, -9000 if the
        /// base image could not be replaced, -9100 for a CSV type other than 0, -9300 if reading or
        /// drawing throws, and -9400 for a failure outside that block.
        /// </summary>
        private int OUTPUT_DATA_Screen(bool aSetUpFlag)
        {
            int iRet = 0;

            try {
                // A new copy of the base map is fetched from resources so that every render starts
                // from an unmarked map. The previous image is disposed only after the PictureBox
                // holds the new one, so the control never refers to a disposed bitmap.
                Image oldImage = PictureBox1.Image;
                PictureBox1.Image = Properties.Resources.ResIMAGE_JAPAN;
                if (oldImage != null) oldImage.Dispose();
            } catch (Exception ex) {
                string s = ex.Message;
                return -9000;
            }

            try {
                // Disabling the settings group and pumping messages shows the wait state before
                // the long drawing loop starts.
                GroupBox1.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                try {
                    // With no detected layout, or layout 0, the shared box size and append mode
                    // are reset. gVIEW_AppendData 0 is the value for which the FileRead_Type*_Data
                    // methods start a new grid filled with -1.
                    if (clsCommon.gCSV_FileType <= 0) {
                        //'CSV情報未取得時
                        clsCommon.gVIEW_BoxSize = 0.2F;
                        clsCommon.gVIEW_AppendData = 0;
                    }

                    // sLeft and sTop are pixel offsets added after scaling. The four bounds give
                    // the geographic extent the base image is taken to span: longitudes 118 to 150
                    // and latitudes 20 to 48. These values are reassigned to the same numbers
                    // further down.
                    double sLeft = 2;
                    double sTop = 17;
                    //'変換データの上下左右位置
                    double latNorth = 48;
                    double latSouth = 20;
                    double lonWest = 118;
                    double lonEast = 150;
                    double Lng_Rate;
                    double Lat_Rate;
                    int[] numLatGridCount;
                    int[] numLngGridCount;
                    double BoxSize_Width;
                    double BoxSize_Height;
                    int i;
                    int j;
                    int iL;
                    int iR;
                    double SData;
                    double SData_Max;
                    double SData_Min;
                    int iHalf;
                    int iP;
                    int iQ;
                    int iS;
                    Graphics imggrp;

                    double sR1;
                    double sR2;
                    double sR3;
                    double sR4;
                    double sR5;
                    double sR6;
                    double sR7;
                    RectangleF rect = new RectangleF();
                    double sg_X;
                    double sg_Y;
                    double Left_X;
                    double Left_Y;
                    double Right_X;
                    double Right_Y;
                    double W_BoxSize_Width;
                    double W_BoxSize_Height;
                    Pen myPen;

                    // Layout 0 is the only one read here. If Core_FileRead_CSV_Data throws, the
                    // inner catch returns -9300 rather than the -1 set just before the call.
                    switch (clsCommon.gCSV_FileType) {
                        case 0:
                            iRet = -1;
                            clsGRIBCore.Core_FileRead_CSV_Data(clsGribDataType.GRIB_PROGTYPE_NUMBER, clsCommon.gNow_CSV_File, 1);
                            iRet = 0;
                            break;
                        default:
                            iRet = -9100;
                            break;
                    }
                    // The early return restores the cursor and the settings group itself, because
                    // the callers only show a message for a nonzero code.
                    if (iRet < 0) {
                        this.Cursor = Cursors.Default;
                        Application.DoEvents();
                        GroupBox1.Enabled = true;
                        return iRet;
                    }


                    //'情報
                    lblDateTime.Text = clsGRIBCore.gGrib_DateTime;
                    // The format left-aligns each value in 24 characters, with digit grouping and
                    // one to seven decimals, so 35.5 shows as "35.5" and 140 as "140.0".
                    lblIdoSt.Text = string.Format("{0,-24:#,##0.######0}", clsGRIBCore.gIdo_Start);
                    lblKeidoSt.Text = string.Format("{0,-24:#,##0.######0}", clsGRIBCore.gKeido_Start);
                    lblIdoEd.Text = string.Format("{0,-24:#,##0.######0}", clsGRIBCore.gIdo_End);
                    lblKeidoEd.Text = string.Format("{0,-24:#,##0.######0}", clsGRIBCore.gKeido_End);
                    lblIdoCnt.Text = clsGRIBCore.gIdo_Cnt.ToString();
                    lblKeidoCnt.Text = clsGRIBCore.gKeido_Cnt.ToString();

                    //'変換データの上下左右位置
                    sLeft = 2;
                    sTop = 17;
                    latNorth = 48;
                    latSouth = 20;

                    //'経度緯度格子設定
                    lonWest = 118;
                    lonEast = 150;
                    // Converts degrees to bitmap pixels. The int numerator is divided by a double,
                    // so the result stays fractional. For a bitmap 322 pixels wide,
                    // (322-2)/(150-118) = 10 pixels per degree.
                    Lng_Rate = (PictureBox1.Image.Width - 2) / (lonEast - lonWest);
                    // latSouth − latNorth is negative, so this rate is negative and y grows as
                    // latitude falls. For a bitmap 282 pixels high, (282-2)/(20-48) = -10, and
                    // latitude 40 maps to (40-48)*-10+17 = 97.
                    Lat_Rate = (PictureBox1.Image.Height - 2) / (latSouth - latNorth);

                    // The elements of these arrays stay zero. Only their lengths are used, as the
                    // row and column bounds of the loops.
                    numLatGridCount = new int[clsGRIBCore.gIdo_Cnt];
                    numLngGridCount = new int[clsGRIBCore.gKeido_Cnt];

                    BoxSize_Width = clsCommon.gVIEW_BoxSize;
                    BoxSize_Height = clsCommon.gVIEW_BoxSize;

                    // Each box spans the spacing of the first two grid centres plus one pixel, so
                    // neighbouring boxes overlap slightly. With centres 118.125 and 118.375 and 10
                    // px/deg, the width is 2.5+1 = 3.5 px. Fewer than two points on either axis
                    // throws, which ends in -9300.
                    BoxSize_Width = Lng_Rate * (clsGRIBCore.gKeido_XYData[1] - clsGRIBCore.gKeido_XYData[0]) + 1;
                    // Because Lat_Rate is negative, the height is positive only when gIdo_XYData
                    // runs from north to south. For example, 21.75 then 21.25 at -10 px/deg gives
                    // 5+1 = 6 px.
                    BoxSize_Height = Lat_Rate * (clsGRIBCore.gIdo_XYData[1] - clsGRIBCore.gIdo_XYData[0]) + 1;

                    //'表示設定
                    SData_Max = 999000000000000;
                    SData_Min = clsGRIBCore.gGrib_Data[0, 0];
                    iS = 100;
                    iL = 0;
                    iR = 10;
                    iHalf = 2;

                    // Only a fresh load (from Button1) rewrites the thresholds; a repaint from
                    // Button3 keeps what the user typed.
                    if (aSetUpFlag == true) {

                        // Program types 3 to 7 derive thresholds from the data. Types 1, 2 and 8
                        // to 10, and any other value, leave the textboxes unchanged.
                        switch (clsGribDataType.GRIB_PROGTYPE_NUMBER) {
                            case 1:
                                break;
                            case 2:
                                break;
                            case 3:
                                // Full scan of the grid for its extremes. Cells the FileRead
                                // methods initialise to -1 also count toward the minimum.
                                for (i = 0; i <= numLatGridCount.Length - 1; i++) {
                                    iQ = numLatGridCount[i];
                                    for (j = 0; j <= numLngGridCount.Length - 1; j++) {
                                        iP = numLngGridCount[j];
                                        if (clsGRIBCore.gGrib_Data[i, j] < SData_Max) SData_Max = clsGRIBCore.gGrib_Data[i, j];
                                        if (clsGRIBCore.gGrib_Data[i, j] > SData_Min) SData_Min = clsGRIBCore.gGrib_Data[i, j];
                                    }
                                }

                                // The minimum and maximum become whole-number bounds. The step is
                                // a fifth of their spread, so six thresholds starting at iL span
                                // the range.
                                iL = (int)clsCommon.To_Half_Adjust(SData_Max, 0);
                                iR = (int)clsCommon.To_Half_Adjust(SData_Min, 0);

                                iHalf = (int)clsCommon.To_Half_Adjust((iR - iL) / 5.0, 0);
                                if (iHalf == 2) {
                                    SData_Max = 0;
                                    SData_Min = 10;
                                }
                                iS = 100;

                                // Fills the boxes as iL + k·iHalf, with the sixth value repeated
                                // in R7. For example, iL 0 and iHalf 5 give 0, 5, 10, 15, 20, 25,
                                // 25. Cases 4 to 7 repeat this block.
                                txtR1.Text = iL.ToString();
                                txtR2.Text = (iL + iHalf).ToString();
                                txtR3.Text = (iL + iHalf * 2).ToString();
                                txtR4.Text = (iL + iHalf * 3).ToString();
                                txtR5.Text = (iL + iHalf * 4).ToString();
                                txtR6.Text = (iL + iHalf * 5).ToString();
                                txtR7.Text = (iL + iHalf * 5).ToString();
                                break;
                            case 4:
                                for (i = 0; i <= numLatGridCount.Length - 1; i++) {
                                    iQ = numLatGridCount[i];
                                    for (j = 0; j <= numLngGridCount.Length - 1; j++) {
                                        iP = numLngGridCount[j];
                                        if (clsGRIBCore.gGrib_Data[i, j] < SData_Max) SData_Max = clsGRIBCore.gGrib_Data[i, j];
                                        if (clsGRIBCore.gGrib_Data[i, j] > SData_Min) SData_Min = clsGRIBCore.gGrib_Data[i, j];
                                    }
                                }

                                iL = (int)clsCommon.To_Half_Adjust(SData_Max, 0);
                                iR = (int)clsCommon.To_Half_Adjust(SData_Min, 0);

                                iHalf = (int)clsCommon.To_Half_Adjust((iR - iL) / 5.0, 0);
                                if (iHalf == 2) {
                                    SData_Max = 0;
                                    SData_Min = 10;
                                }
                                iS = 100;

                                txtR1.Text = iL.ToString();
                                txtR2.Text = (iL + iHalf).ToString();
                                txtR3.Text = (iL + iHalf * 2).ToString();
                                txtR4.Text = (iL + iHalf * 3).ToString();
                                txtR5.Text = (iL + iHalf * 4).ToString();
                                txtR6.Text = (iL + iHalf * 5).ToString();
                                txtR7.Text = (iL + iHalf * 5).ToString();
                                break;
                            case 5:
                                for (i = 0; i <= numLatGridCount.Length - 1; i++) {
                                    iQ = numLatGridCount[i];
                                    for (j = 0; j <= numLngGridCount.Length - 1; j++) {
                                        iP = numLngGridCount[j];
                                        if (clsGRIBCore.gGrib_Data[i, j] < SData_Max) SData_Max = clsGRIBCore.gGrib_Data[i, j];
                                        if (clsGRIBCore.gGrib_Data[i, j] > SData_Min) SData_Min = clsGRIBCore.gGrib_Data[i, j];
                                    }
                                }

                                iL = (int)clsCommon.To_Half_Adjust(SData_Max, 0);
                                iR = (int)clsCommon.To_Half_Adjust(SData_Min, 0);

                                iHalf = (int)clsCommon.To_Half_Adjust((iR - iL) / 5.0, 0);
                                if (iHalf == 2) {
                                    SData_Max = 0;
                                    SData_Min = 10;
                                }
                                iS = 100;

                                txtR1.Text = iL.ToString();
                                txtR2.Text = (iL + iHalf).ToString();
                                txtR3.Text = (iL + iHalf * 2).ToString();
                                txtR4.Text = (iL + iHalf * 3).ToString();
                                txtR5.Text = (iL + iHalf * 4).ToString();
                                txtR6.Text = (iL + iHalf * 5).ToString();
                                txtR7.Text = (iL + iHalf * 5).ToString();
                                break;
                            case 6:
                                for (i = 0; i <= numLatGridCount.Length - 1; i++) {
                                    iQ = numLatGridCount[i];
                                    for (j = 0; j <= numLngGridCount.Length - 1; j++) {
                                        iP = numLngGridCount[j];
                                        if (clsGRIBCore.gGrib_Data[i, j] < SData_Max) SData_Max = clsGRIBCore.gGrib_Data[i, j];
                                        if (clsGRIBCore.gGrib_Data[i, j] > SData_Min) SData_Min = clsGRIBCore.gGrib_Data[i, j];
                                    }
                                }

                                iL = (int)clsCommon.To_Half_Adjust(SData_Max, 0);
                                iR = (int)clsCommon.To_Half_Adjust(SData_Min, 0);

                                iHalf = (int)clsCommon.To_Half_Adjust((iR - iL) / 5.0, 0);
                                if (iHalf == 2) {
                                    SData_Max = 0;
                                    SData_Min = 10;
                                }
                                iS = 100;

                                txtR1.Text = iL.ToString();
                                txtR2.Text = (iL + iHalf).ToString();
                                txtR3.Text = (iL + iHalf * 2).ToString();
                                txtR4.Text = (iL + iHalf * 3).ToString();
                                txtR5.Text = (iL + iHalf * 4).ToString();
                                txtR6.Text = (iL + iHalf * 5).ToString();
                                txtR7.Text = (iL + iHalf * 5).ToString();
                                break;
                            case 7:
                                for (i = 0; i <= numLatGridCount.Length - 1; i++) {
                                    iQ = numLatGridCount[i];
                                    for (j = 0; j <= numLngGridCount.Length - 1; j++) {
                                        iP = numLngGridCount[j];
                                        if (clsGRIBCore.gGrib_Data[i, j] < SData_Max) SData_Max = clsGRIBCore.gGrib_Data[i, j];
                                        if (clsGRIBCore.gGrib_Data[i, j] > SData_Min) SData_Min = clsGRIBCore.gGrib_Data[i, j];
                                    }
                                }

                                iL = (int)clsCommon.To_Half_Adjust(SData_Max, 0);
                                iR = (int)clsCommon.To_Half_Adjust(SData_Min, 0);

                                iHalf = (int)clsCommon.To_Half_Adjust((iR - iL) / 5.0, 0);
                                if (iHalf == 2) {
                                    SData_Max = 0;
                                    SData_Min = 10;
                                }
                                // Program type 7 paints with alpha 16 instead of 100 (out of 255),
                                // so its boxes are much fainter.
                                iS = 16;

                                txtR1.Text = iL.ToString();
                                txtR2.Text = (iL + iHalf).ToString();
                                txtR3.Text = (iL + iHalf * 2).ToString();
                                txtR4.Text = (iL + iHalf * 3).ToString();
                                txtR5.Text = (iL + iHalf * 4).ToString();
                                txtR6.Text = (iL + iHalf * 5).ToString();
                                txtR7.Text = (iL + iHalf * 5).ToString();
                                break;
                            case 8:
                                break;
                            case 9:
                                break;
                            case 10:
                                break;
                        }

                    }

                    // The Graphics draws straight into the PictureBox bitmap and is disposed when
                    // the block ends, before Refresh shows the result.
                    using (imggrp = Graphics.FromImage(PictureBox1.Image)) {

                    //'指定テキストは数値であるか
                    if (!double.TryParse(txtR1.Text.Trim(), out sR1)) {
                        sR1 = 0;
                        txtR1.Text = "0";
                    }
                    if (!double.TryParse(txtR2.Text.Trim(), out sR2)) {
                        sR2 = 1;
                        txtR2.Text = "1";
                    }
                    if (!double.TryParse(txtR3.Text.Trim(), out sR3)) {
                        sR3 = 10;
                        txtR3.Text = "10";
                    }
                    if (!double.TryParse(txtR4.Text.Trim(), out sR4)) {
                        sR4 = 20;
                        txtR4.Text = "20";
                    }
                    if (!double.TryParse(txtR5.Text.Trim(), out sR5)) {
                        sR5 = 40;
                        txtR5.Text = "40";
                    }
                    if (!double.TryParse(txtR6.Text.Trim(), out sR6)) {
                        sR6 = 60;
                        txtR6.Text = "60";
                    }
                    // The 以上 ("or more") suffix is removed before parsing the last threshold, so
                    // text such as "60以上" is still read as 60.
                    if (!double.TryParse(txtR7.Text.Replace("以上", "").Trim(), out sR7)) {
                        sR7 = 60;
                        txtR7.Text = "60";
                    }

                    // Visits every cell in row-major order: i indexes latitude and gIdo_XYData, j
                    // indexes longitude and gKeido_XYData, matching gGrib_Data[i, j].
                    for (i = 0; i <= numLatGridCount.Length - 1; i++) {
                        iQ = numLatGridCount[i];

                        for (j = 0; j <= numLngGridCount.Length - 1; j++) {
                            iP = numLngGridCount[j];
                            sg_X = clsGRIBCore.gKeido_XYData[j];
                            sg_Y = clsGRIBCore.gIdo_XYData[i];
                            // Converts the cell centre to pixels and centres the box on it. At 10
                            // px/deg, longitude 135 gives (135-118)*10+2 = 172, and a 3.5 px box
                            // starts at 170.25.
                            Left_X = (sg_X - lonWest) * Lng_Rate + sLeft;
                            Left_Y = (sg_Y - latNorth) * Lat_Rate + sTop;
                            rect = new RectangleF((float)(Left_X - (BoxSize_Width * 0.5)), (float)(Left_Y - (BoxSize_Height * 0.5)), (float)BoxSize_Width, (float)BoxSize_Height);
                            SData = clsGRIBCore.gGrib_Data[i, j];

                            // Bands are tested in order. Below sR1 nothing is painted; exactly sR1
                            // uses R1; [sR1,sR2) and so on up to [sR5,sR6) use R2 to R6; sR7 and
                            // above use R7. With 0, 1, 10, 20, 40, 60, 60, a value of 15 paints
                            // R4, -1 paints nothing, and 60 paints R7. Values from sR6 up to just
                            // below sR7 fall through unpainted.
                            if (SData < sR1) {
                            } else if (SData == sR1) {
                                    // A white band is skipped. Otherwise a brush with alpha iS and
                                    // the band's RGB fills the box, so the map stays visible
                                    // underneath.
                                    if (txtR1.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR1.BackColor.R, txtR1.BackColor.G, txtR1.BackColor.B))) imggrp.FillRectangle(br, rect);
                            } else if (SData < sR2) {
                                    if (txtR2.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR2.BackColor.R, txtR2.BackColor.G, txtR2.BackColor.B))) imggrp.FillRectangle(br, rect);
                            } else if (SData < sR3) {
                                    if (txtR3.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR3.BackColor.R, txtR3.BackColor.G, txtR3.BackColor.B))) imggrp.FillRectangle(br, rect);
                            } else if (SData < sR4) {
                                    if (txtR4.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR4.BackColor.R, txtR4.BackColor.G, txtR4.BackColor.B))) imggrp.FillRectangle(br, rect);
                            } else if (SData < sR5) {
                                    if (txtR5.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR5.BackColor.R, txtR5.BackColor.G, txtR5.BackColor.B))) imggrp.FillRectangle(br, rect);
                            } else if (SData < sR6) {
                                    if (txtR6.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR6.BackColor.R, txtR6.BackColor.G, txtR6.BackColor.B))) imggrp.FillRectangle(br, rect);
                            } else if (SData >= sR7) {
                                    if (txtR7.BackColor != Color.White) using (SolidBrush br = new SolidBrush(Color.FromArgb(iS, txtR7.BackColor.R, txtR7.BackColor.G, txtR7.BackColor.B))) imggrp.FillRectangle(br, rect);
                            }

                            //'外すと表示がされないので注意
                            Application.DoEvents();

                        }
                    }

                    // Draws a rectangle through the first and last grid centres. It marks the
                    // centre extent, so it sits half a box inside the outer edge of the painted
                    // area.
                    if (chkWaku.Checked == true) {
                        //'範囲枠の表示
                        Left_X = clsGRIBCore.gKeido_XYData[0];
                        Left_Y = clsGRIBCore.gIdo_XYData[0];
                        Right_X = clsGRIBCore.gKeido_XYData[(clsGRIBCore.gKeido_Cnt - 1)];
                        Right_Y = clsGRIBCore.gIdo_XYData[(clsGRIBCore.gIdo_Cnt - 1)];

                        Left_X = (Left_X - lonWest) * Lng_Rate + sLeft;
                        Left_Y = (Left_Y - latNorth) * Lat_Rate + sTop;
                        Right_X = (Right_X - lonWest) * Lng_Rate + sLeft;
                        Right_Y = (Right_Y - latNorth) * Lat_Rate + sTop;

                        // Coordinates are truncated to int for DrawLine. The pen is disposed here
                        // by hand, while the Graphics is disposed by the using block.
                        myPen = new Pen(Color.Black, 0.1F);
                        imggrp.DrawLine(myPen, (int)Left_X, (int)Left_Y, (int)Right_X, (int)Left_Y);
                        imggrp.DrawLine(myPen, (int)Right_X, (int)Left_Y, (int)Right_X, (int)Right_Y);
                        imggrp.DrawLine(myPen, (int)Left_X, (int)Right_Y, (int)Right_X, (int)Right_Y);
                        imggrp.DrawLine(myPen, (int)Left_X, (int)Left_Y, (int)Left_X, (int)Right_Y);
                            myPen.Dispose();
                    }

                    }
                    // Refresh forces an immediate repaint, because the PictureBox is not told that
                    // its bitmap was drawn on.
                    PictureBox1.Refresh();

                    this.Cursor = Cursors.Default;
                } catch (Exception ex) {
                    string s = ex.Message;
                    this.Cursor = Cursors.Default;
                    // Any failure in reading, label filling, threshold derivation or drawing is
                    // reported as -9300. The cursor is reset, but GroupBox1 is left for the caller
                    // to set.
                    iRet = -9300;
                }
                this.Cursor = Cursors.Default;
            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9400;
            }
            return iRet;
        }

        /// <summary>
        /// Repaints the current file with the thresholds and colours now in the settings group,
        /// without reloading thresholds from the data.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            int iRet = 0;

            // The guard compares against an empty string. After a rejected file, the path is
            // non-empty but the stored type is not 0, and OUTPUT_DATA_Screen then returns -9100.
            if (clsCommon.gNow_CSV_File.Trim() == "") {
                GroupBox1.Enabled = false;
                MessageBox.Show("データ・ファイル(CSV)が指定されておりません。", "データ・ファイル(CSV)指定確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try {
                // false keeps the user's threshold text. OUTPUT_DATA_Screen still rereads the file
                // and redraws from a fresh base image.
                iRet = OUTPUT_DATA_Screen(false);
            } catch (Exception ex) {
                string s = ex.Message;
            }

            this.Cursor = Cursors.Default;
            if (iRet == 0) {
                GroupBox1.Enabled = true;
                MessageBox.Show("再表示しました。", "再表示確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                GroupBox1.Enabled = false;
                MessageBox.Show("再表示できませんでした。 : " + iRet.ToString(), "再表示確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Opens a colour picker seeded with band 1's colour and stores the choice back as the
        /// textbox BackColor, which the drawing loop reads. Cancel leaves the colour as it was.
        /// Choosing pure White turns the band off.
        /// </summary>
        private void btnR1_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR1.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR1.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Same pattern for band 2; the chosen colour becomes txtR2.BackColor.
        /// </summary>
        private void btnR2_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR2.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR2.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Same pattern for band 3, stored in txtR3.BackColor.
        /// </summary>
        private void btnR3_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR3.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR3.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Same pattern for band 4, stored in txtR4.BackColor.
        /// </summary>
        private void btnR4_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR4.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR4.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Same pattern for band 5, stored in txtR5.BackColor.
        /// </summary>
        private void btnR5_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR5.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR5.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Same pattern for band 6, stored in txtR6.BackColor.
        /// </summary>
        private void btnR6_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR6.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR6.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Same pattern for band 7, stored in txtR7.BackColor. The drawing loop uses it for values
        /// at or above the seventh threshold.
        /// </summary>
        private void btnR7_Click(object sender, EventArgs e)
        {
            try {
                ColorDialog cd = new ColorDialog();
                cd.Color = txtR7.BackColor;
                cd.AllowFullOpen = true;
                cd.SolidColorOnly = false;
                if (cd.ShowDialog() == DialogResult.OK) {
                    txtR7.BackColor = cd.Color;
                }
            } catch (Exception ex) {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Identifies the CSV layout by reopening the file for each probe in turn: 0, 1, 2, 3, then
        /// 4. The first probe that matches returns its number. A probe that throws, on a bad date,
        /// a missing field or a null line at end of file, just moves on to the next. If none
        /// matches, the result is -9000, or -9100 when the last probe threw.
        /// </summary>
        private int Check_CSV_FileType(string aFileName)
        {
            int iRet = -9000;
            string sBuff;
            string[] sValue;
            string st;
            string sns;
            System.IO.StreamReader sr = null;

            try {
                // Code page 932 is Shift_JIS, so the Japanese marker text in the header compares
                // correctly. Every probe and reader in this class opens files with it.
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                st = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sValue[0].Trim())).Trim();
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                sns = sValue[0].Trim();
                if (sns.Trim() == "初期緯度") {
                    //'気象庁メソほプレ用
                    iRet = 0;
                    sr.Close();
                    return iRet;
                }

            } catch (Exception ex) {
                string s = ex.Message;
            } finally {
                // The finally closes the reader on every path, including after the early return;
                // closing a StreamReader twice does no harm.
                if (sr != null) sr.Close();
            }

            //'CSV
            try {
                // Layout 1 probe: fields 0 and 1 of the first line, joined with a space, must
                // parse as one date and time. This matches the date-and-time-first rows
                // FileRead_Type1_Data reads.
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                st = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sValue[0].Trim() + " " + sValue[1].Trim())).Trim();
                iRet = 1;
                sr.Close();
                return iRet;
            } catch (Exception ex) {
                string s = ex.Message;
            } finally {
                if (sr != null) sr.Close();
            }

            //'豪雪
            try {
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                if (sValue[0].Trim() == "") {
                    sBuff = sr.ReadLine();
                    sValue = sBuff.Split(',');
                    if (sValue[0].Trim() == "") {
                        sBuff = sr.ReadLine();
                        sValue = sBuff.Split(',');
                        st = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sValue[0].Trim() + " " + sValue[1].Trim())).Trim();
                        iRet = 2;
                        sr.Close();
                        return iRet;
                    }
                }
            } catch (Exception ex) {
                string s = ex.Message;
            } finally {
                if (sr != null) sr.Close();
            }

            //'高温
            try {
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                if (sValue[0].Trim() == "") {
                    sBuff = sr.ReadLine();
                    sValue = sBuff.Split(',');
                    if (sValue[0].Trim() == "") {
                        sBuff = sr.ReadLine();
                        sValue = sBuff.Split(',');
                        if (sValue[0].Trim() == "") {
                            sBuff = sr.ReadLine();
                            sValue = sBuff.Split(',');
                            st = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sValue[0].Trim() + " " + sValue[1].Trim())).Trim();
                            iRet = 3;
                            sr.Close();
                            return iRet;
                        }
                    }
                }
            } catch (Exception ex) {
                string s = ex.Message;
            } finally {
                if (sr != null) sr.Close();
            }

            //'オホーツク
            try {
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                st = sValue[0].Trim();
                sBuff = sr.ReadLine();
                sValue = sBuff.Split(',');
                sns = sValue[0].Trim();
                if (st.Trim() == "") {
                    sns = sValue[1].Trim();
                    if (sns.Trim() == "開始緯度") {
                        iRet = 4;
                        sr.Close();
                        return iRet;
                    }
                }

            } catch (Exception ex) {
                string s = ex.Message;
                // Only an exception in this last probe changes the failure code to -9100. A file
                // that simply fails it keeps -9000.
                iRet = -9100;
            } finally {
                if (sr != null) sr.Close();
            }

            return iRet;

        }

        /// <summary>
        /// Records the first and last timestamps of a layout 1 file in gVIEW_DateTimeSt and
        /// gVIEW_DateTimeEd. Every line from the first on is treated as a data row with the date
        /// and time in fields 0 and 1. Any unparsable row stops the scan and returns -9000.
        /// </summary>
        private int FileRead_Select_DateTime1(string aFileName)
        {
            int iRet = 0;

            try {
                string Buff;
                string[] aBuff = null;
                System.IO.StreamReader sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));

                // The do-while reads at least one line. An empty file gives a null line, Split
                // throws, and the method returns -9000. Peek returning -1 marks end of stream and
                // ends the loop after the last row.
                int i = 0;
                do {
                    Buff = sr.ReadLine();
                    aBuff = Buff.Split(',');

                    if (i == 0) {
                        clsCommon.gVIEW_DateTimeSt = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    } else {
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    }
                    i = i + 1;
                } while (!(sr.Peek() == -1));

                sr.Close();
                sr = null;

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Same scan as FileRead_Select_DateTime1, after skipping the two header lines of layout 2.
        /// </summary>
        private int FileRead_Select_DateTime2(string aFileName)
        {
            int iRet = 0;
            try {
                string Buff;
                string[] aBuff = null;
                System.IO.StreamReader sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));

                Buff = sr.ReadLine();
                Buff = sr.ReadLine();

                int i = 0;
                do {
                    Buff = sr.ReadLine();
                    aBuff = Buff.Split(',');

                    if (i == 0) {
                        clsCommon.gVIEW_DateTimeSt = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    } else {
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    }
                    i = i + 1;
                } while (!(sr.Peek() == -1));

                sr.Close();
                sr = null;

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Same scan after skipping the three header lines of layout 3.
        /// </summary>
        private int FileRead_Select_DateTime3(string aFileName)
        {
            int iRet = 0;

            try {
                string Buff;
                string[] aBuff = null;
                System.IO.StreamReader sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));

                Buff = sr.ReadLine();
                Buff = sr.ReadLine();
                Buff = sr.ReadLine();

                int i = 0;
                do {
                    Buff = sr.ReadLine();
                    aBuff = Buff.Split(',');

                    if (i == 0) {
                        clsCommon.gVIEW_DateTimeSt = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    } else {
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    }
                    i = i + 1;
                } while (!(sr.Peek() == -1));

                sr.Close();
                sr = null;

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Same scan after skipping six lines, matching the four lines FileRead_Type4_Data skips
        /// plus its latitude and longitude lines.
        /// </summary>
        private int FileRead_Select_DateTime4(string aFileName)
        {
            int iRet = 0;

            try {
                string Buff;
                string[] aBuff = null;
                System.IO.StreamReader sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));

                Buff = sr.ReadLine();
                Buff = sr.ReadLine();
                Buff = sr.ReadLine();
                Buff = sr.ReadLine();
                Buff = sr.ReadLine();
                Buff = sr.ReadLine();

                int i = 0;
                do {
                    Buff = sr.ReadLine();
                    aBuff = Buff.Split(',');

                    if (i == 0) {
                        clsCommon.gVIEW_DateTimeSt = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    } else {
                        clsCommon.gVIEW_DateTimeEd = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(aBuff[0].Trim() + " " + aBuff[1].Trim())).Trim();
                    }
                    i = i + 1;
                } while (!(sr.Peek() == -1));
                sr.Close();
                sr = null;

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Places one point value into the shared grid. The point's latitude and longitude come
        /// from the file name, and its value comes from the row whose timestamp is
        /// gVIEW_SET_DateTime. Grid size, origin and spacing must already be in clsGRIBCore; this
        /// method does not set them. Returns 0, or -9000 if anything throws.
        /// </summary>
        private int FileRead_Type1_Data(string aFileName)
        {
            int iRet = 0;
            int[] iXPoint = null;
            int[] iYPoint = null;
            double[] idXP = null;
            double[] idYP = null;
            double[] idData = null;
            int iCnt;
            int wcnt;
            string sFile;
            string sBuff;
            string[] aBuff;
            string sns;
            System.IO.StreamReader sr;
            int i;
            int j;

            try {
                aBuff = null;
                sr = null;
                iCnt = 0;
                // The file name without its extension is split on underscores. Part 0 is the
                // latitude and part 1 the longitude, so a name such as 35.5_139.7 gives idYP 35.5
                // and idXP 139.7.
                sFile = clsCommon.Get_File_Name_Without(aFileName);
                sFile = sFile.Replace("_", ",");
                aBuff = sFile.Split(',');
                iCnt = 1;
                idXP = new double[iCnt];
                idYP = new double[iCnt];
                iXPoint = new int[iCnt];
                iYPoint = new int[iCnt];
                Array.Clear(iXPoint, 0, iCnt);
                Array.Clear(iYPoint, 0, iCnt);
                idYP[0] = double.Parse(aBuff[0].Trim());
                idXP[0] = double.Parse(aBuff[1].Trim());

                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                do {
                    sBuff = sr.ReadLine();
                    aBuff = sBuff.Split(',');
                    // Each row holds date and time in fields 0 and 1 and values from field 2 on.
                    // The shared date fields are updated for every row read, so they end up at the
                    // chosen row, or at the last row if none matches.
                    sns = aBuff[0].Trim() + " " + aBuff[1].Trim();
                    clsGRIBCore.gGrib_DateTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sns.Trim())).Trim();
                    // The fixed positions assume the formatted string looks like yyyy/MM/dd. In a
                    // custom format, "/" is the culture's date separator, so these positions need
                    // a one-character separator.
                    clsGRIBCore.gGrib_DateYYYY = clsGRIBCore.gGrib_DateTime.Substring(0, 4);
                    clsGRIBCore.gGrib_DateMMMM = clsGRIBCore.gGrib_DateTime.Substring(5, 2);
                    clsGRIBCore.gGrib_DateDDDD = clsGRIBCore.gGrib_DateTime.Substring(8, 2);
                    // With no timestamp chosen yet, the first row wins and its timestamp becomes
                    // the shared choice. Later reads of other files then pick rows with this same
                    // timestamp.
                    if (clsCommon.gVIEW_SET_DateTime.Trim() == "") {
                        clsCommon.gVIEW_SET_DateTime = clsGRIBCore.gGrib_DateTime.Trim();
                        wcnt = aBuff.Length - 2;
                        idData = new double[wcnt];
                        for (i = 0; i <= wcnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    } else if (clsCommon.gVIEW_SET_DateTime.Trim() == clsGRIBCore.gGrib_DateTime.Trim()) {
                        wcnt = aBuff.Length - 2;
                        idData = new double[wcnt];
                        for (i = 0; i <= wcnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    }
                    // Keeps the window responsive while scanning long files.
                    Application.DoEvents();
                } while (!(sr.Peek() == -1));
                sr.Close();
                sr = null;
            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }

            try {
                // The coordinate arrays are always rebuilt. The grid is reallocated when missing
                // or when its Length is below gKeido_Cnt*gIdo_Cnt−1; otherwise existing values
                // survive.
                clsGRIBCore.gKeido_XYData = new double[clsGRIBCore.gKeido_Cnt];
                clsGRIBCore.gIdo_XYData = new double[clsGRIBCore.gIdo_Cnt];
                if (clsGRIBCore.gGrib_Data == null) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                } else {
                    if (clsGRIBCore.gGrib_Data.Length < clsGRIBCore.gKeido_Cnt * clsGRIBCore.gIdo_Cnt - 1) {
                        clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    }
                }
                //'初期化
                if (clsCommon.gVIEW_AppendData == 0) {
                    // With append mode 0, the grid is replaced and every cell set to -1. In any
                    // other mode, values from files read earlier stay in place and this file's
                    // points are added.
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                        for (j = 0; j <= clsGRIBCore.gKeido_Cnt - 1; j++) {
                            clsGRIBCore.gGrib_Data[i, j] = -1;
                        }
                        Application.DoEvents();
                    }
                }
                // Latitude centres run north to south: index Cnt−1−i holds gIdo_End +
                // (i+0.5)·gIdo_Dt. With End 20, Dt 0.5 and Cnt 4, indexes 3 to 0 hold 20.25,
                // 20.75, 21.25 and 21.75.
                for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                    clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] = clsGRIBCore.gIdo_End + (i + 1 - 0.5F) * clsGRIBCore.gIdo_Dt;
                    for (j = 0; j <= iCnt - 1; j++) {
                        // Because i walks from the south, the last centre not above the point
                        // (within 1e-7) wins. A point at 21.0 matches 20.25 and 20.75 and so lands
                        // on index 2. A point south of every centre keeps the cleared index 0.
                        if (clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] <= idYP[j] + 1E-07F) {
                            iYPoint[j] = clsGRIBCore.gIdo_Cnt - 1 - i;
                        }
                    }
                    Application.DoEvents();
                }

                for (i = 0; i <= clsGRIBCore.gKeido_Cnt - 1; i++) {
                    // Longitude centres run west to east: gKeido_Start + (i+0.5)·gKeido_Delta.
                    // With Start 118 and Delta 0.25, they are 118.125, 118.375 and so on.
                    clsGRIBCore.gKeido_XYData[i] = clsGRIBCore.gKeido_Start + (i + 1 - 0.5f) * clsGRIBCore.gKeido_Delta;
                    for (j = 0; j <= iCnt - 1; j++) {
                        // The last centre at or below the point wins, so 118.3 lands on column 0.
                        // A point west of every centre keeps column 0.
                        if (clsGRIBCore.gKeido_XYData[i] <= idXP[j] + 1E-07F) {
                            iXPoint[j] = i;
                        }
                    }
                    Application.DoEvents();
                }

                for (i = 0; i <= iCnt - 1; i++) {
                    // Writes each point into its cell. Points that share a cell overwrite each
                    // other, and the last one in file order remains.
                    clsGRIBCore.gGrib_Data[iYPoint[i], iXPoint[i]] = idData[i];
                }

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }

        private int FileRead_Type2_Data(string aFileName)
        {
            int iRet = 0;
            int[] iXPoint = null;
            int[] iYPoint = null;
            double[] idXP = null;
            double[] idYP = null;
            double[] idData = null;
            int iCnt = 0;
            int nCnt;
            string sFile;
            string sBuff;
            string[] aBuff;
            string sns;
            System.IO.StreamReader sr;
            int i;
            int j;

            try {
                aBuff = null;
                sr = null;
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                //配信時間行
                sBuff = sr.ReadLine();
                aBuff = sBuff.Split(',');
                // The number of point columns also becomes both gIdo_Cnt and gKeido_Cnt, so the
                // grid and coordinate arrays below are square with that many rows and columns.
                iCnt = aBuff.Length - 2;
                clsGRIBCore.gIdo_Cnt = iCnt;
                clsGRIBCore.gKeido_Cnt = iCnt;
                idXP = new double[iCnt];
                idYP = new double[iCnt];
                iXPoint = new int[iCnt];
                iYPoint = new int[iCnt];
                Array.Clear(iXPoint, 0, iCnt);
                Array.Clear(iYPoint, 0, iCnt);
                for (i = 0; i <= iCnt - 1; i++) {
                    // Parsing uses the current culture. A blank or non-numeric header field throws
                    // and the method returns -9000 before any shared data changes.
                    idYP[i] = double.Parse(aBuff[i + 2].Trim());
                }
                //緯度経度行
                sBuff = sr.ReadLine();
                aBuff = sBuff.Split(',');
                for (i = 0; i <= iCnt - 1; i++) {
                    idXP[i] = double.Parse(aBuff[i + 2].Trim());
                }

                // The row scan, timestamp selection, grid preparation and point placement below
                // work the same way as in FileRead_Type1_Data, but with one value per header
                // column.
                do {
                    sBuff = sr.ReadLine();
                    aBuff = sBuff.Split(',');
                    sns = aBuff[0].Trim() + " " + aBuff[1].Trim();
                    clsGRIBCore.gGrib_DateTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sns.Trim())).Trim();
                    clsGRIBCore.gGrib_DateYYYY = clsGRIBCore.gGrib_DateTime.Substring(0, 4);
                    clsGRIBCore.gGrib_DateMMMM = clsGRIBCore.gGrib_DateTime.Substring(5, 2);
                    clsGRIBCore.gGrib_DateDDDD = clsGRIBCore.gGrib_DateTime.Substring(8, 2);
                    if (clsCommon.gVIEW_SET_DateTime.Trim() == "") {
                        clsCommon.gVIEW_SET_DateTime = clsGRIBCore.gGrib_DateTime.Trim();
                        nCnt = aBuff.Length - 2;
                        idData = new double[nCnt];
                        for (i = 0; i <= nCnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    } else if (clsCommon.gVIEW_SET_DateTime.Trim() == clsGRIBCore.gGrib_DateTime.Trim()) {
                        nCnt = aBuff.Length - 2;
                        idData = new double[nCnt];
                        for (i = 0; i <= nCnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    }
                    Application.DoEvents();
                } while (!(sr.Peek() == -1));
                sr.Close();
                sr = null;
            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }

            try {
                clsGRIBCore.gKeido_XYData = new double[clsGRIBCore.gKeido_Cnt];
                clsGRIBCore.gIdo_XYData = new double[clsGRIBCore.gIdo_Cnt];
                if (clsGRIBCore.gGrib_Data == null) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                } else {
                    if (clsGRIBCore.gGrib_Data.Length < clsGRIBCore.gKeido_Cnt * clsGRIBCore.gIdo_Cnt - 1) {
                        clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    }
                }
                //'初期化
                if (clsCommon.gVIEW_AppendData == 0) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                        for (j = 0; j <= clsGRIBCore.gKeido_Cnt - 1; j++) {
                            clsGRIBCore.gGrib_Data[i, j] = -1;
                        }
                        Application.DoEvents();
                    }
                }
                for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                    clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] = clsGRIBCore.gIdo_End + (i + 1 - 0.5F) * clsGRIBCore.gIdo_Dt;
                    for (j = 0; j <= iCnt - 1; j++) {
                        if (clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] <= idYP[j] + 1E-07F) {
                            iYPoint[j] = clsGRIBCore.gIdo_Cnt - 1 - i;
                        }
                    }
                    Application.DoEvents();
                }

                for (i = 0; i <= clsGRIBCore.gKeido_Cnt - 1; i++) {
                    clsGRIBCore.gKeido_XYData[i] = clsGRIBCore.gKeido_Start + (i + 1 - 0.5f) * clsGRIBCore.gKeido_Delta;
                    for (j = 0; j <= iCnt - 1; j++) {
                        if (clsGRIBCore.gKeido_XYData[i] <= idXP[j] + 1E-07F) {
                            iXPoint[j] = i;
                        }
                    }
                    Application.DoEvents();
                }

                for (i = 0; i <= iCnt - 1; i++) {
                    clsGRIBCore.gGrib_Data[iYPoint[i], iXPoint[i]] = idData[i];
                }

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }
        private int FileRead_Type3_Data(string aFileName)
        {
            int iRet = 0;
            int[] iXPoint = null;
            int[] iYPoint = null;
            double[] idXP = null;
            double[] idYP = null;
            double[] idData = null;
            int iCnt;
            int nCnt;
            string sFile;
            string sBuff;
            string[] aBuff;
            string sns;
            System.IO.StreamReader sr;
            int i;
            int j;

            try {
                aBuff = null;
                sr = null;
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                //配信時間行
                sBuff = sr.ReadLine();
                //緯度経度行
                sBuff = sr.ReadLine();
                aBuff = sBuff.Split(',');
                // Two leading fields (label columns) are excluded, so a line with 12 fields
                // describes 10 points. The longitude line must have at least as many fields or
                // parsing throws.
                iCnt = aBuff.Length - 2;
                idXP = new double[iCnt];
                idYP = new double[iCnt];
                iXPoint = new int[iCnt];
                iYPoint = new int[iCnt];
                Array.Clear(iXPoint, 0, iCnt);
                Array.Clear(iYPoint, 0, iCnt);
                for (i = 0; i <= iCnt - 1; i++) {
                    idYP[i] = double.Parse(aBuff[i + 2].Trim());
                }
                //緯度経度行
                sBuff = sr.ReadLine();
                aBuff = sBuff.Split(',');
                for (i = 0; i <= iCnt - 1; i++) {
                    idXP[i] = double.Parse(aBuff[i + 2].Trim());
                }
                do {
                    sBuff = sr.ReadLine();
                    aBuff = sBuff.Split(',');
                    sns = aBuff[0].Trim() + " " + aBuff[1].Trim();
                    clsGRIBCore.gGrib_DateTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sns.Trim())).Trim();
                    clsGRIBCore.gGrib_DateYYYY = clsGRIBCore.gGrib_DateTime.Substring(0, 4);
                    clsGRIBCore.gGrib_DateMMMM = clsGRIBCore.gGrib_DateTime.Substring(5, 2);
                    clsGRIBCore.gGrib_DateDDDD = clsGRIBCore.gGrib_DateTime.Substring(8, 2);
                    if (clsCommon.gVIEW_SET_DateTime.Trim() == "") {
                        clsCommon.gVIEW_SET_DateTime = clsGRIBCore.gGrib_DateTime.Trim();
                        nCnt = aBuff.Length - 2;
                        idData = new double[nCnt];
                        for (i = 0; i <= nCnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    } else if (clsCommon.gVIEW_SET_DateTime.Trim() == clsGRIBCore.gGrib_DateTime.Trim()) {
                        nCnt = aBuff.Length - 2;
                        idData = new double[nCnt];
                        for (i = 0; i <= nCnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    }
                    Application.DoEvents();
                } while (!(sr.Peek() == -1));
                sr.Close();
                sr = null;
            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }

            try {
                clsGRIBCore.gKeido_XYData = new double[clsGRIBCore.gKeido_Cnt];
                clsGRIBCore.gIdo_XYData = new double[clsGRIBCore.gIdo_Cnt];
                if (clsGRIBCore.gGrib_Data == null) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                } else {
                    if (clsGRIBCore.gGrib_Data.Length < clsGRIBCore.gKeido_Cnt * clsGRIBCore.gIdo_Cnt - 1) {
                        clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    }
                }
                //'初期化
                if (clsCommon.gVIEW_AppendData == 0) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                        for (j = 0; j <= clsGRIBCore.gKeido_Cnt - 1; j++) {
                            clsGRIBCore.gGrib_Data[i, j] = -1;
                        }
                        Application.DoEvents();
                    }
                }
                for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                    clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] = clsGRIBCore.gIdo_End + (i + 1 - 0.5F) * clsGRIBCore.gIdo_Dt;
                    for (j = 0; j <= iCnt - 1; j++) {
                        if (clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] <= idYP[j] + 1E-07F) {
                            iYPoint[j] = clsGRIBCore.gIdo_Cnt - 1 - i;
                        }
                    }
                    Application.DoEvents();
                }

                for (i = 0; i <= clsGRIBCore.gKeido_Cnt - 1; i++) {
                    clsGRIBCore.gKeido_XYData[i] = clsGRIBCore.gKeido_Start + (i + 1 - 0.5f) * clsGRIBCore.gKeido_Delta;
                    for (j = 0; j <= iCnt - 1; j++) {
                        if (clsGRIBCore.gKeido_XYData[i] <= idXP[j] + 1E-07F) {
                            iXPoint[j] = i;
                        }
                    }
                    Application.DoEvents();
                }

                // Writes idData[i] for each header point. A data row with fewer values than header
                // columns throws here and returns -9000.
                for (i = 0; i <= iCnt - 1; i++) {
                    clsGRIBCore.gGrib_Data[iYPoint[i], iXPoint[i]] = idData[i];
                }

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }

        private int FileRead_Type4_Data(string aFileName)
        {
            int iRet = 0;
            int[] iXPoint = null;
            int[] iYPoint = null;
            double[] idXP = null;
            double[] idYP = null;
            double[] idData = null;
            int iCnt;
            int nCnt;
            string sFile;
            string sBuff;
            string[] aBuff;
            string sns;
            System.IO.StreamReader sr;
            int i;
            int j;

            try {
                aBuff = null;
                sr = null;
                sr = new System.IO.StreamReader(aFileName, System.Text.Encoding.GetEncoding(932));
                //配信時間行
                sBuff = sr.ReadLine();
                //注記行
                sBuff = sr.ReadLine();
                //緯度経度行
                sBuff = sr.ReadLine();
                //空白行
                sBuff = sr.ReadLine();
                //緯度経度行
                sBuff = sr.ReadLine();
                // The point count comes from the fifth line. Its first two fields are treated as
                // labels, like the header lines of the other layouts.
                aBuff = sBuff.Split(',');
                iCnt = aBuff.Length - 2;
                idXP = new double[iCnt];
                idYP = new double[iCnt];
                iXPoint = new int[iCnt];
                iYPoint = new int[iCnt];
                Array.Clear(iXPoint, 0, iCnt);
                Array.Clear(iYPoint, 0, iCnt);
                for (i = 0; i <= iCnt - 1; i++) {
                    idYP[i] = double.Parse(aBuff[i + 2].Trim());
                }
                //緯度経度行
                sBuff = sr.ReadLine();
                aBuff = sBuff.Split(',');
                for (i = 0; i <= iCnt - 1; i++) {
                    idXP[i] = double.Parse(aBuff[i + 2].Trim());
                }
                do {
                    sBuff = sr.ReadLine();
                    aBuff = sBuff.Split(',');
                    sns = aBuff[0].Trim() + " " + aBuff[1].Trim();
                    clsGRIBCore.gGrib_DateTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(sns.Trim())).Trim();
                    clsGRIBCore.gGrib_DateYYYY = clsGRIBCore.gGrib_DateTime.Substring(0, 4);
                    clsGRIBCore.gGrib_DateMMMM = clsGRIBCore.gGrib_DateTime.Substring(5, 2);
                    clsGRIBCore.gGrib_DateDDDD = clsGRIBCore.gGrib_DateTime.Substring(8, 2);
                    if (clsCommon.gVIEW_SET_DateTime.Trim() == "") {
                        clsCommon.gVIEW_SET_DateTime = clsGRIBCore.gGrib_DateTime.Trim();
                        nCnt = aBuff.Length - 2;
                        idData = new double[nCnt];
                        for (i = 0; i <= nCnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    } else if (clsCommon.gVIEW_SET_DateTime.Trim() == clsGRIBCore.gGrib_DateTime.Trim()) {
                        nCnt = aBuff.Length - 2;
                        idData = new double[nCnt];
                        for (i = 0; i <= nCnt - 1; i++) {
                            idData[i] = double.Parse(aBuff[i + 2].Trim());
                        }
                        break;
                    }
                    Application.DoEvents();
                } while (!(sr.Peek() == -1));
                sr.Close();
                sr = null;
            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }

            try {
                clsGRIBCore.gKeido_XYData = new double[clsGRIBCore.gKeido_Cnt];
                clsGRIBCore.gIdo_XYData = new double[clsGRIBCore.gIdo_Cnt];
                if (clsGRIBCore.gGrib_Data == null) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                } else {
                    if (clsGRIBCore.gGrib_Data.Length < clsGRIBCore.gKeido_Cnt * clsGRIBCore.gIdo_Cnt - 1) {
                        clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    }
                }
                //'初期化
                if (clsCommon.gVIEW_AppendData == 0) {
                    clsGRIBCore.gGrib_Data = new double[clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt];
                    for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                        for (j = 0; j <= clsGRIBCore.gKeido_Cnt - 1; j++) {
                            clsGRIBCore.gGrib_Data[i, j] = -1;
                        }
                        Application.DoEvents();
                    }
                }
                for (i = 0; i <= clsGRIBCore.gIdo_Cnt - 1; i++) {
                    clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] = clsGRIBCore.gIdo_End + (i + 1 - 0.5F) * clsGRIBCore.gIdo_Dt;
                    for (j = 0; j <= iCnt - 1; j++) {
                        if (clsGRIBCore.gIdo_XYData[clsGRIBCore.gIdo_Cnt - 1 - i] <= idYP[j] + 1E-07F) {
                            iYPoint[j] = clsGRIBCore.gIdo_Cnt - 1 - i;
                        }
                    }
                    Application.DoEvents();
                }

                for (i = 0; i <= clsGRIBCore.gKeido_Cnt - 1; i++) {
                    clsGRIBCore.gKeido_XYData[i] = clsGRIBCore.gKeido_Start + (i + 1 - 0.5f) * clsGRIBCore.gKeido_Delta;
                    for (j = 0; j <= iCnt - 1; j++) {
                        if (clsGRIBCore.gKeido_XYData[i] <= idXP[j] + 1E-07F) {
                            iXPoint[j] = i;
                        }
                    }
                    Application.DoEvents();
                }

                // Each point goes to the cell found by the same nearest-centre-at-or-below search
                // used for the other layouts. Points that share a cell keep only the last value
                // written.
                for (i = 0; i <= iCnt - 1; i++) {
                    clsGRIBCore.gGrib_Data[iYPoint[i], iXPoint[i]] = idData[i];
                }

            } catch (Exception ex) {
                string s = ex.Message;
                iRet = -9000;
                return iRet;
            }
            return iRet;
        }
    }
}
