/*
 * Converts GRIB2 or CSV gridded data to CSV output. The user picks an input folder (or, in the
 * trial mode, one file), an output folder, a date-time window, a latitude/longitude box and an
 * output format, and each file in the window goes to a reader in Grib2Tools.clsGRIBCore. Control
 * passes from the Load handler, which restores saved settings and disables the setup groups, to
 * btnInFiles_Click, which collects files into pGRIB_Files, reads headers to fill the date and area
 * fields, and re-enables the groups. btnGo_Click then checks the inputs, finds the first and last
 * file inside the window, and converts each in turn. Most state is shared through static fields of
 * clsCommon and clsGRIBCore: the trial flag, the stop flag polled by the loop, the input and
 * output paths, the CSV flag and the header values of the last file read. Button4_Click writes the
 * settings back to the ini file before closing, and Load reads them on the next start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GRIB2AppTools
{
    public partial class frm002_AreaSelect : System.Windows.Forms.Form
    {
        /// <summary>
        /// License checker used by Load, btnInFiles_Click and btnGo_Click. A return value of 1
        /// means the full version; Load and btnGo_Click treat any other value as a failure, but
        /// btnInFiles_Click switches to the trial mode only on 0.
        /// </summary>
        private SirialNumbers.clsSirialNumbers SirialNumber = new SirialNumbers.clsSirialNumbers();
        /// <summary>
        /// Folder chosen in btnInFiles_Click and used as the root for the subfolder scan; the trial
        /// file path handler clears it because no folder is involved there.
        /// </summary>
        private string pSelectedPath = "";
        /// <summary>
        /// Subfolders of the chosen input folder, filled by clsCommon.GetSubfolders. When that call
        /// reports none, btnInFiles_Click replaces it with a one-element array holding the chosen
        /// folder itself, so the file scan always has at least one folder.
        /// </summary>
        private string[] pGRIB_Folders = new string[] { "" };
        /// <summary>
        /// Number of valid entries in pGRIB_Folders; it bounds the file-scan loop, not the array
        /// length.
        /// </summary>
        private int pGRIB_FoldersCnt = 0;
        /// <summary>
        /// Candidate input files. btnGo_Click searches this array by index, forward from a start
        /// guess and backward from an end guess, and copies the slice s1..s2 into pDATA_Files. Load
        /// sets it to null, btnInFiles_Click fills it through clsCommon.GetAllFiles, and the trial
        /// path replaces it with a one-element array holding the chosen file.
        /// </summary>
        private string[] pGRIB_Files = new string[] { "" };
        /// <summary>
        /// File count reported by GetAllFiles (or forced to 1 in the trial path). btnInFiles_Click
        /// branches on it: 1 reads one header, more than 1 reads the first and last files, and 0
        /// reports that no files were found.
        /// </summary>
        private int pGRIB_FilesCnt = 0;
        /// <summary>
        /// Output kind for the current run, copied from cmbOutType.SelectedIndex: 0 date/time
        /// matrix, 1 time series, 2 regional mesh. For CSV input it is forced to 1 because the CSV
        /// list has only the time-series entry at index 0.
        /// </summary>
        private int pDATA_CONV_TYPE = 0;
        /// <summary>
        /// Time-series layout chosen from the three check boxes: 0 latitude x longitude, 1 per
        /// latitude, 2 per longitude. It selects both the output subfolder and the reader method.
        /// </summary>
        private int pDATA_CONV_TIMETYPE = 0;
        /// <summary>
        /// Files actually converted in one run: the inclusive slice pGRIB_Files[s1..s2], filled
        /// just before the conversion loop.
        /// </summary>
        private string[] pDATA_Files = new string[] { "" };
        /// <summary>
        /// Length of pDATA_Files, s2 - s1 + 1; it is also the progress bar maximum and the total
        /// shown in the status text.
        /// </summary>
        private int pDATA_FilesCnt = 0;
        /// <summary>
        /// Number of GRIB header records found in the first file by Core_Count_GRIB_HeaderData, or
        /// 1 for CSV input. The conversion passes this count plus one to the readers, and in folder
        /// mode the first and last files must report the same count.
        /// </summary>
        private int pDATA_GribMaxCnt = 0;
        /// <summary>
        /// Input extension in upper case, "BIN" until a folder is chosen. btnInFiles_Click
        /// lower-cases it to build the search filter, e.g. "BIN" becomes "*.bin".
        /// </summary>
        private string pSubFileName = "BIN";

        /// <summary>
        /// Wires the closing handler after InitializeComponent so that all designer controls exist
        /// before any handler can run.
        /// </summary>
        public frm002_AreaSelect()
        {
            InitializeComponent();
            FormClosing += Form_FormClosing;
        }

        /// <summary>
        /// For a close started by the user (the title bar button), the handler clears Cancel so the
        /// form closes. It saves nothing; only the close button handler writes the ini settings.
        /// </summary>
        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Load handler. Steps run in a fixed order: license check and title, bringing the window
        /// forward, filling the combo boxes, restoring saved values, and finally disabling every
        /// setup group. Control values set here raise their change handlers, so some later
        /// assignments exist only to undo what a handler just did.
        /// </summary>
        private void frm002_AreaSelect_Load(object sender, EventArgs e)
        {
            // バージョン情報
            int rTF = SirialNumber.Sirial_Numbers(Grib2Tools.clsGribDataType.RSIRIAL_GROUP, ref Grib2Tools.clsGribDataType.RSIRIAL_NUMBER, "NORTHWIND-CO", clsCommon.gCPU_LICENSE_FLAG);
            // A result of 1 selects the full version; any other value selects the trial mode. The
            // trial mode shows a different title and, further down, asks for a single file instead
            // of a folder.
            if (rTF == 1)
            {
                clsCommon.gVersion_Demo = false;
                Text = Grib2Tools.clsGribDataType.APP_NAME + " [範囲指定 抽出変換]";
            }
            else
            {
                clsCommon.gVersion_Demo = true;
                Text = Grib2Tools.clsGribDataType.APP_NAME + " [お試し版] [範囲指定 抽出変換]";
            }

            // Showing the form as TopMost and then clearing TopMost brings the window to the front
            // once without keeping it above other windows. DoEvents lets it paint before the
            // slower fills below.
            Visible = true;
            ShowInTaskbar = true;
            TopMost = true;
            Show();
            WindowState = System.Windows.Forms.FormWindowState.Normal;
            TopMost = false;
            Application.DoEvents();
            // Builds the extension hint for lblFileTypeMsg while filling the extension combo. For
            // DEF_FILE_TYPE entries "BIN" and "CSV" the loop yields "(BIN,CSV,", the Substring
            // below drops the trailing comma, and the label ends with "(BIN,CSV)". The following
            // SelectedIndex = 0 expects at least one entry.
            string bFiletype = "(";
            txtSubFile.Items.Clear();
            foreach (string iFileType in Grib2Tools.clsGribDataType.DEF_FILE_TYPE)
            {
                {
                    txtSubFile.Items.Add(iFileType.Trim());
                    bFiletype = bFiletype + iFileType.Trim() + ",";
                }
            }

            // DEF_FILE_TYPE
            // ファイル種類表記
            txtSubFile.SelectedIndex = 0;
            // Removes the final comma added by the loop, e.g. "(BIN,CSV," becomes "(BIN,CSV".
            bFiletype = bFiletype.Substring(0, bFiletype.Length - 1);
            lblFileTypeMsg.Text = "変換元データの拡張子" + bFiletype.Trim() + ")";
            int cYEAR;
            // 年
            cYEAR = int.Parse(string.Format("{0:yyyy}", System.DateTime.Now));
            {
                // All ten date-time combos are emptied before refilling, so a repeated load cannot
                // duplicate items.
                cmbSt1.Items.Clear();
            }

            {
                cmbSt2.Items.Clear();
            }

            {
                cmbSt3.Items.Clear();
            }

            {
                cmbSt4.Items.Clear();
            }

            {
                cmbSt5.Items.Clear();
            }

            {
                cmbEd1.Items.Clear();
            }

            {
                cmbEd2.Items.Clear();
            }

            {
                cmbEd3.Items.Clear();
            }

            {
                cmbEd4.Items.Clear();
            }

            {
                cmbEd5.Items.Clear();
            }

            // Year items run from the current year downward and stop after 2006 is added, or after
            // 51 entries. For a current year of 2024 the list is 2024 down to 2006 (19 items), and
            // index 0 is the newest year.
            for (int i = 0; i <= 50; i++)
            {
                cmbSt1.Items.Add(cYEAR - i);
                cmbEd1.Items.Add(cYEAR - i);
                if (cYEAR - i <= 2006)
                    break;
            }

            // Setting index 0 raises cmbSt1_SelectedIndexChanged, which tries to rebuild the day
            // list. At this point cmbSt2 is still empty, so int.Parse fails inside that handler's
            // catch and the day combo stays as filled further down.
            cmbSt1.SelectedIndex = 0;
            cmbEd1.SelectedIndex = 0;
            // Months are added as "01" to "12". The format "{0,2:0#}" pads to two digits, and Trim
            // removes any alignment spaces.
            for (int i = 1; i <= 12; i++)
            {
                cmbSt2.Items.Add(string.Format("{0,2:0#}", i).Trim());
                cmbEd2.Items.Add(string.Format("{0,2:0#}", i).Trim());
            }

            cmbSt2.SelectedIndex = 0;
            cmbEd2.SelectedIndex = 0;
            // A fixed 31-day list is used here. The year and month handlers later rebuild it to
            // the real length of the chosen month.
            for (int i = 1; i <= 31; i++)
            {
                cmbSt3.Items.Add(string.Format("{0,2:0#}", i).Trim());
                cmbEd3.Items.Add(string.Format("{0,2:0#}", i).Trim());
            }

            cmbSt3.SelectedIndex = 0;
            cmbEd3.SelectedIndex = 0;
            // Hours run from "00" to "23". Start defaults to 00 and end to 23, so a default window
            // covers whole days.
            for (int i = 0; i <= 23; i++)
            {
                cmbSt4.Items.Add(string.Format("{0,2:0#}", i).Trim());
                cmbEd4.Items.Add(string.Format("{0,2:0#}", i).Trim());
            }

            cmbSt4.SelectedIndex = 0;
            cmbEd4.SelectedIndex = 23;
            // Minutes are added in 5-minute steps: mMM takes 0, 5, ..., 55, which gives 12 items.
            // End index 11 is "55", so the default end time of day is 23:55.
            int mMM = 0;
            for (int i = 0; i <= 11; i++)
            {
                cmbSt5.Items.Add(string.Format("{0,2:0#}", mMM).Trim());
                cmbEd5.Items.Add(string.Format("{0,2:0#}", mMM).Trim());
                mMM = mMM + 5;
            }

            cmbSt5.SelectedIndex = 0;
            cmbEd5.SelectedIndex = 11;
            // Start is built with seconds 00 and end with seconds 59, so the end bound includes
            // its whole minute, e.g. 23:55:00 to 23:55:59. These globals are set from the default
            // combo values, before any saved settings are restored.
            clsCommon.gDATA_DateSt = System.DateTime.Parse(cmbSt1.Text.Trim() + "/" + cmbSt2.Text.Trim() + "/" + cmbSt3.Text.Trim() + " " + cmbSt4.Text.Trim() + ": " + cmbSt5.Text.Trim() + ":00");
            clsCommon.gDATA_DateEd = System.DateTime.Parse(cmbEd1.Text.Trim() + "/" + cmbEd2.Text.Trim() + "/" + cmbEd3.Text.Trim() + " " + cmbEd4.Text.Trim() + ": " + cmbEd5.Text.Trim() + ":59");
            // The designer leaves this box unchecked, so checking it here raises
            // chkAllArea_CheckedChanged. That handler fills the four area fields from clsGRIBCore
            // values and makes them read-only; the "*" assignments below then replace the text
            // until real header values are read.
            chkAllArea.Checked = true;
            txtIdoSt.Text = "*";
            txtIdoEd.Text = "*";
            txtKeidoSt.Text = "*";
            txtKeidoEd.Text = "*";
            {
                // The mesh entry is added only when gDEF_MESH_MODULE_ONOFF_FLAG is set, so index 2
                // always means the regional mesh. Selecting index 0 raises
                // cmbOutType_SelectedIndexChanged, which sets check-box visibility.
                cmbOutType.Items.Clear();
                cmbOutType.Items.Add("指定範囲の緯度経度マトリックス出力(日付_時間.CSV)");
                cmbOutType.Items.Add("指定範囲の時系列出力");
                if (clsCommon.gDEF_MESH_MODULE_ONOFF_FLAG)
                    cmbOutType.Items.Add("基準地域メッシュ(1/2/3次)単位時系列(1次メッシュ番号.CSV)");
                cmbOutType.SelectedIndex = 0;
            }

            // In the designer, chkStop and btnClose share the same position and size. Hiding the
            // stop toggle here leaves the close button visible; the conversion swaps them.
            chkStop.Checked = false;
            chkStop.Visible = false;
            lblMsg01.Text = string.Format("-");
            lblMsg02.Text = string.Format("");
            // txtSubFile is a DropDownList, so assigning Text selects the matching item rather
            // than typing free text.
            txtSubFile.Text = pSubFileName.Trim();
            // The CSV flag is reset before any input is chosen; the saved extension read below
            // sets it again.
            Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG = 0;
            lblMsg01.Text = "";
            {
                // Default prompt for the full version; the trial branch just below replaces it
                // with a red message asking for a single file.
                lblFileDemoMsg.ForeColor = System.Drawing.Color.Black;
                lblFileDemoMsg.Text = "GRIBファイルのフォルダを指定してください。";
            }
            // ファイル種類
            if (clsCommon.gVersion_Demo)
            {
                grpInDataDir.Text = "GRIBファイル指定(お試し版はフォルダ指定ができません)";
                lblFileDemoMsg.ForeColor = System.Drawing.Color.Red;
                lblFileDemoMsg.Text = "お試し版：GRIBファイルを指定してください。(正規版はフォルダの指定となります。)";
            }
            // お試し
            string bID = "";
            string bFILENAME = "";
            string bOUTDIR = "";
            string bOUTTYPE = "";
            string bIDOPTNLY = "";
            string bStartDAY = "";
            string bEndDAY = "";
            string bHH_MM_SS = "";
            string bAREA_IDO_ST = "";
            string bAREA_IDO_ED = "";
            string bAREA_KEIDO_ST = "";
            string bAREA_KEIDO_ED = "";
            string bIDO_XY = "";
            string bKEIDO_XY = "";
            // Reads five saved system values by ref: input path, extension, output folder,
            // output-type index and time-series option. Button4_Click and btnGo_Click write them
            // with WriteIniSystem_Key.
            clsCreateIniFile.ReadIniSystem_Key(ref bID, ref bFILENAME, ref bOUTDIR, ref bOUTTYPE, ref bIDOPTNLY);
            clsCommon.DEF_INPUT_DIR = bID.Trim();
            txtGRIBFileIn.Text = clsCommon.DEF_INPUT_DIR.Trim();
            // pSelectedPath mirrors the saved input path, but no files are listed until
            // btnInFiles_Click runs again.
            pSelectedPath = bID.Trim();
            // Selecting the saved extension can raise txtSubFile_SelectedIndexChanged, which
            // rebuilds the cmbOutType list and sets the CSV flag. The explicit flag assignment
            // below gives the same result when the selection does not change.
            txtSubFile.Text = bFILENAME.Trim();
            // ファイル選択
            Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG = 0;
            if (txtSubFile.Text.Trim() == "CSV")
                Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG = 1;
            // The output folder is restored into both the global and the read-only text box.
            // btnGo_Click builds output paths from the text box and saves the global.
            clsCommon.DEF_OUTPUT_DIR = bOUTDIR.Trim();
            txtGRIBFileOut.Text = clsCommon.DEF_OUTPUT_DIR.Trim();
            // ファイル選択出力
            pGRIB_Folders = null;
            // Clearing the file lists means no conversion is possible until btnInFiles_Click runs;
            // the Go button is disabled at the end of this handler for the same reason.
            pGRIB_FoldersCnt = 0;
            pGRIB_Files = null;
            pGRIB_FilesCnt = 0;
            try
            {
                // With the mesh module on, the saved output type is ignored and index 0 is used.
                // Otherwise the saved index is applied; a non-numeric value or an index beyond the
                // list (e.g. "2" when only two items exist) throws, and the catch falls back to 0.
                if (clsCommon.gDEF_MESH_MODULE_ONOFF_FLAG == true)
                {
                    cmbOutType.SelectedIndex = 0;
                }
                else
                {
                    cmbOutType.SelectedIndex = int.Parse(bOUTTYPE);
                }
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbOutType.SelectedIndex = 0;
            }

            // Lat x lon is checked first; then a saved option of "1" checks per-latitude and "2"
            // checks per-longitude. Each check handler clears the other two boxes, so exactly one
            // stays checked; any other value keeps lat x lon.
            chkSaveIdoKeidoDir.Checked = true;
            if (bIDOPTNLY.Trim() == "1")
            {
                chkSaveIdoDir.Checked = true;
            }
            else if (bIDOPTNLY.Trim() == "2")
            {
                chkSaveKeidoDir.Checked = true;
            }

            // 出力タイプ
            clsCreateIniFile.ReadIniData_Key(ref bStartDAY, ref bEndDAY, ref bHH_MM_SS, ref bAREA_IDO_ST, ref bAREA_IDO_ED, ref bAREA_KEIDO_ST, ref bAREA_KEIDO_ED, ref bIDO_XY, ref bKEIDO_XY);
            // Each part of the saved start date is parsed separately, and only the failing combo
            // falls back to index 0. The order matters: setting the year and then the month each
            // raise a handler that rebuilds the day list and selects "01", so the saved day is set
            // afterwards and survives.
            try
            {
                cmbSt1.Text = string.Format("{0:yyyy}", System.DateTime.Parse(bStartDAY)).Trim();
            }
            // bStartDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbSt1.SelectedIndex = 0;
            }

            // Month is restored after the year so that the month handler rebuilds the day list for
            // the correct year before the day is set.
            try
            {
                cmbSt2.Text = string.Format("{0:MM}", System.DateTime.Parse(bStartDAY)).Trim();
            }
            // bStartDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbSt2.SelectedIndex = 0;
            }

            try
            {
                cmbSt3.Text = string.Format("{0:dd}", System.DateTime.Parse(bStartDAY)).Trim();
            }
            // bStartDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbSt3.SelectedIndex = 0;
            }

            try
            {
                cmbSt4.Text = string.Format("{0:HH}", System.DateTime.Parse(bStartDAY)).Trim();
            }
            // bStartDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbSt4.SelectedIndex = 0;
            }

            try
            {
                cmbSt5.Text = string.Format("{0:mm}", System.DateTime.Parse(bStartDAY)).Trim();
            }
            // bStartDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbSt5.SelectedIndex = 0;
            }

            // The end date is restored in the same order. The end year and month handlers select
            // the last day of the month, and the saved day set two steps later then replaces it.
            try
            {
                cmbEd1.Text = string.Format("{0:yyyy}", System.DateTime.Parse(bEndDAY)).Trim();
            }
            // bEndDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbEd1.SelectedIndex = 0;
            }

            try
            {
                cmbEd2.Text = string.Format("{0:MM}", System.DateTime.Parse(bEndDAY)).Trim();
            }
            // bEndDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbEd2.SelectedIndex = 0;
            }

            try
            {
                cmbEd3.Text = string.Format("{0:dd}", System.DateTime.Parse(bEndDAY)).Trim();
            }
            // bEndDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbEd3.SelectedIndex = 0;
            }

            try
            {
                cmbEd4.Text = string.Format("{0:HH}", System.DateTime.Parse(bEndDAY)).Trim();
            }
            // bEndDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbEd4.SelectedIndex = 0;
            }

            try
            {
                cmbEd5.Text = string.Format("{0:mm}", System.DateTime.Parse(bEndDAY)).Trim();
            }
            // bEndDAY
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                cmbEd5.SelectedIndex = 0;
            }

            // The saved key named for hours/minutes/seconds holds the all-area flag, written by
            // Button4_Click: "1" means checked and any other value unchecked. Unchecking makes the
            // area fields editable again.
            if (bHH_MM_SS.Trim() == "1")
            {
                chkAllArea.Checked = true;
            }
            else
            {
                chkAllArea.Checked = false;
            }

            // 数値でない範囲(閉じる時に保存された入力)はそのまま表示する
            double bAREA;
            // Numeric saved values are rounded to 7 places by To_Half_AdjustStr; non-numeric text
            // such as "*" is shown unchanged. The close handler saves whatever text the fields
            // hold, so free text survives a restart.
            txtIdoSt.Text = double.TryParse(bAREA_IDO_ST, out bAREA) ? clsCommon.To_Half_AdjustStr(bAREA, 7) : bAREA_IDO_ST;
            txtIdoEd.Text = double.TryParse(bAREA_IDO_ED, out bAREA) ? clsCommon.To_Half_AdjustStr(bAREA, 7) : bAREA_IDO_ED;
            txtKeidoSt.Text = double.TryParse(bAREA_KEIDO_ST, out bAREA) ? clsCommon.To_Half_AdjustStr(bAREA, 7) : bAREA_KEIDO_ST;
            txtKeidoEd.Text = double.TryParse(bAREA_KEIDO_ED, out bAREA) ? clsCommon.To_Half_AdjustStr(bAREA, 7) : bAREA_KEIDO_ED;
            // Grid counts are restored as saved text. Get_Ido_Keido_Counts recomputes them when a
            // conversion starts.
            txtIdoCnt.Text = bIDO_XY;
            txtKeidoCnt.Text = bKEIDO_XY;
            // Each load starts in "new file" mode, regardless of the last run.
            rBtnFileNew.Checked = true;
            {
                // Placeholder times and an empty progress bar until headers are read in
                // btnInFiles_Click.
                lblMsgSt.Text = "----/--/-- --:--:--";
                proBarLog.Value = 0;
                lblMsgEd.Text = "----/--/-- --:--:--";
                // 開始日時／終了日時／プログレスバー
                lblStatus.Text = "";
                // The prompt differs because the trial mode selects a file and the full version a
                // folder.
                if (clsCommon.gVersion_Demo)
                {
                    lblMsg01.Text = "変換元ファイルを指定してください。";
                }
                else
                {
                    lblMsg01.Text = "変換元フォルダを指定してください。";
                }
                // お試し版判定用
                btnSwlectOut.Visible = false;
            }

            // The item-select button is shown only for product numbers 6, 7, 8 and 10, the same
            // numbers for which btnSwlectOut_Click opens frm006_SelectOut. Every other number
            // leaves it hidden.
            switch (Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER)
            {
                case 1: // プロダクト－１
                    {
                        break;
                    }

                case 2: // プロダクト－２
                    {
                        break;
                    }

                case 3: // プロダクト－３
                    {
                        break;
                    }

                case 4: // プロダクト－４
                    {
                        break;
                    }

                case 5: // プロダクト－５
                    {
                        break;
                    }

                case 6: // プロダクト－６
                    {
                        btnSwlectOut.Visible = true;
                        break;
                    }

                case 7: // プロダクト－７
                    {
                        btnSwlectOut.Visible = true;
                        break;
                    }

                case 8: // プロダクト－８
                    {
                        btnSwlectOut.Visible = true;
                        break;
                    }

                case 9: // プロダクト－９
                    {
                        break;
                    }

                case 10: // プロダクト－１０
                    {
                        btnSwlectOut.Visible = true;
                        break;
                    }

                default:
                    {
                        btnSwlectOut.Visible = false;
                        break;
                    }
            }

            // Every setup group and the Go button stay disabled until btnInFiles_Click reads a
            // valid input. Only the input group and the close button stay usable.
            grpSetupDate.Enabled = false;
            grpSetupIdoKeido.Enabled = false;
            grpOutDataDir.Enabled = false;
            grpSetupType.Enabled = false;
            grpSetupOptions.Enabled = false;
            btnGo.Enabled = false;
            txtSubFile.Focus();
        }

        /// <summary>
        /// Changing the extension rebuilds the output-type list. CSV input offers only "time
        /// series" at index 0, which is why btnGo_Click forces the conversion type to 1 for CSV.
        /// Other extensions get the matrix and time-series items, plus mesh when the module flag is
        /// set. Selecting index 0 raises cmbOutType_SelectedIndexChanged. Any exception is
        /// swallowed, so the list may stay empty.
        /// </summary>
        private void txtSubFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtSubFile.Text.Trim() == "CSV")
                {
                    Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG = 1;
                    cmbOutType.Items.Clear();
                    cmbOutType.Items.Add("指定範囲の時系列出力");
                    cmbOutType.SelectedIndex = 0;
                }
                else
                {
                    Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG = 0;
                    cmbOutType.Items.Clear();
                    cmbOutType.Items.Add("指定範囲の緯度経度マトリックス出力(日付_時間.CSV)");
                    cmbOutType.Items.Add("指定範囲の時系列出力");
                    if (clsCommon.gDEF_MESH_MODULE_ONOFF_FLAG)
                        cmbOutType.Items.Add("基準地域メッシュ(1/2/3次)単位時系列(1次メッシュ番号.CSV)");
                    cmbOutType.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }


        ///   <summary>
        ///  抽出処理を中止するコントロール 
        /// </summary>
        private void chkStop_CheckedChanged(object sender, EventArgs e)
        {
            // The conversion loop calls Application.DoEvents, so this toggle can change during a
            // run. gEXEC_Stop_Flag is polled before and after each file, so the file being
            // processed finishes before the loop stops. Unchecking clears the flag and the message
            // again.
            if (chkStop.Checked == true)
            {
                lblMsg01.Text = "抽出変換を中止します。";
                chkStop.ForeColor = System.Drawing.Color.Red;
                clsCommon.gEXEC_Stop_Flag = true;
            }
            else
            {
                lblMsg01.Text = "";
                chkStop.ForeColor = System.Drawing.Color.Black;
                clsCommon.gEXEC_Stop_Flag = false;
            }
        }

        ///   <summary>
        ///  実行ボタンの処理 
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            // ライセンス認証
            int rTF = 0;
            // The license is checked again only in the full version; in the trial mode rTF stays 0
            // and is not inspected.
            if (!clsCommon.gVersion_Demo)
            {
                rTF = SirialNumber.Sirial_Numbers(Grib2Tools.clsGribDataType.RSIRIAL_GROUP, ref Grib2Tools.clsGribDataType.RSIRIAL_NUMBER, "NORTHWIND-CO", clsCommon.gCPU_LICENSE_FLAG);
            }

            if (!clsCommon.gVersion_Demo)
            {
                // A failed check in the full version switches the session to the trial mode, sets
                // the stop flag, restores the Go and close buttons, and returns without
                // converting.
                if (rTF != 1)
                {
                    Cursor = System.Windows.Forms.Cursors.Default;
                    lblMsg01.Text = "抽出変換を中止しました。";
                    clsCommon.gEXEC_Stop_Flag = true;
                    clsCommon.gVersion_Demo = true;
                    Text = Grib2Tools.clsGribDataType.APP_NAME + " [お試し版]";
                    System.Windows.Forms.MessageBox.Show("ライセンス認証に失敗しました。", "ライセンス認証確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    {
                        // withBlock is only an alias for btnGo; the lines below it act on other
                        // controls directly.
                        var withBlock = btnGo;
                        withBlock.Visible = true;
                        // 起動ボタン
                        btnClose.Visible = true;
                        // 閉じる
                        chkStop.Checked = false;
                        // ストップ
                        chkStop.Visible = false;
                        Application.DoEvents();
                        proBarLog.Value = 0;
                        lblStatus.Text = "";
                    }

                    return;
                }

                // DEMO
                if (System.IO.Directory.Exists(txtGRIBFileIn.Text.Trim()) == false)
                {
                    // In the full version the input must be an existing directory. On failure
                    // every setup group is disabled again, so the user has to choose the input
                    // anew.
                    System.Windows.Forms.MessageBox.Show("データのディレクトリが存在しません。" + Environment.NewLine + Environment.NewLine + "データのディレクトリを確認してください。", "データのディレクトリ確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    {
                        grpSetupDate.Enabled = false;
                        grpSetupIdoKeido.Enabled = false;
                        grpOutDataDir.Enabled = false;
                        grpSetupType.Enabled = false;
                        grpSetupOptions.Enabled = false;
                        btnGo.Enabled = false;
                        // 起動ボタン
                        Application.DoEvents();
                        txtGRIBFileIn.Focus();
                        proBarLog.Value = 0;
                        lblStatus.Text = "";
                    }

                    return;
                }
            }
            // GRIBファイルのディレクトリ指定確認
            else if (System.IO.File.Exists(txtGRIBFileIn.Text.Trim()) == false)
            {
                // In the trial mode the input must be an existing file, because the trial
                // selection stores a file path in DEF_INPUT_DIR.
                System.Windows.Forms.MessageBox.Show("データファイルが存在しません。" + Environment.NewLine + Environment.NewLine + "データファイルを確認してください。", "データファイル確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                {
                    grpSetupDate.Enabled = false;
                    grpSetupIdoKeido.Enabled = false;
                    grpOutDataDir.Enabled = false;
                    grpSetupType.Enabled = false;
                    grpSetupOptions.Enabled = false;
                    btnGo.Enabled = false;
                    // 起動ボタン
                    Application.DoEvents();
                    txtGRIBFileIn.Focus();
                    proBarLog.Value = 0;
                    lblStatus.Text = "";
                }

                return;
            }

            // DEMO
            // データファイルのディレクトリ指定確認
            System.Windows.Forms.DialogResult bYesNo;
            // A missing output folder is created later, only if the user answers Yes.
            // Directory.CreateDirectory also creates any missing parent folders. No restores the
            // buttons and returns.
            if (System.IO.Directory.Exists(txtGRIBFileOut.Text.Trim()) == false)
            {
                bYesNo = System.Windows.Forms.MessageBox.Show("変換出力のディレクトリが存在しません。" + Environment.NewLine + Environment.NewLine + "ディレクトリを作成して変換出力してもよろしいですか？", "変換出力のディレクトリ確認", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (bYesNo == System.Windows.Forms.DialogResult.No)
                {
                    {
                        btnGo.Visible = true;
                        // 起動ボタン
                        btnClose.Visible = true;
                        // 閉じる
                        chkStop.Checked = false;
                        // ストップ
                        chkStop.Visible = false;
                        Application.DoEvents();
                        txtGRIBFileOut.Focus();
                        proBarLog.Value = 0;
                        lblStatus.Text = "";
                    }

                    return;
                }
            }
            // 変換出力のディレクトリ指定確認
            if (pGRIB_Files.Length < 1)
            {
                // Rejects an empty file list. pGRIB_Files is filled by btnInFiles_Click, and the
                // Go button stays disabled until that handler succeeds.
                System.Windows.Forms.MessageBox.Show("抽出変換ファイルが見つかりません。", "抽出変換ファイル確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                {
                    grpSetupDate.Enabled = false;
                    grpSetupIdoKeido.Enabled = false;
                    grpOutDataDir.Enabled = false;
                    grpSetupType.Enabled = false;
                    grpSetupOptions.Enabled = false;
                    btnGo.Enabled = false;
                    // 起動ボタン
                    Application.DoEvents();
                    txtGRIBFileIn.Focus();
                    proBarLog.Value = 0;
                    lblStatus.Text = "";
                }

                return;
            }

            // DEMO
            if (Grib2Tools.clsGribDataType.GRIB_DATATYPE_ERROR < 0)
            {
                // A negative GRIB_DATATYPE_ERROR marks an unsupported data type. The user may
                // still continue; No is the default button.
                bYesNo = System.Windows.Forms.MessageBox.Show("取り扱えるファイルの種類が違います。" + Environment.NewLine + Environment.NewLine + "抽出変換を続けてもよろしいですか？", "抽出変換確認", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (bYesNo == System.Windows.Forms.DialogResult.No)
                {
                    {
                        btnGo.Visible = true;
                        // 起動ボタン
                        btnClose.Visible = true;
                        // 閉じる
                        chkStop.Checked = false;
                        // ストップ
                        chkStop.Visible = false;
                        Application.DoEvents();
                        txtGRIBFileIn.Focus();
                        proBarLog.Value = 0;
                        lblStatus.Text = "";
                    }

                    return;
                    // 終了
                }
            }


            // 変換出力のディレクトリ指定確認
            string iSubDir;
            // System settings are saved before the date check, so they persist even if the run is
            // later cancelled.
            string bID = txtGRIBFileIn.Text.Trim();
            string bFILENAME = txtSubFile.Text.Trim();
            string bOUTDIR = clsCommon.DEF_OUTPUT_DIR.Trim();
            string bOUTTYPE = cmbOutType.SelectedIndex.ToString();
            // If both the latitude and longitude boxes were checked, "2" would win, but the check
            // handlers keep at most one checked.
            string bIDOPTNLY = "0";
            if (chkSaveIdoDir.Checked)
                bIDOPTNLY = "1";

            if (chkSaveKeidoDir.Checked)
                bIDOPTNLY = "2";

            // Writes the same five keys that Load reads back through ReadIniSystem_Key.
            clsCreateIniFile.WriteIniSystem_Key(bID, bFILENAME, bOUTDIR, bOUTTYPE, bIDOPTNLY);
            System.DateTime sDate;
            System.DateTime eDate;
            // sDate and eDate use the same pattern as Load: start at second 00 and end at second
            // 59.
            sDate = System.DateTime.Parse(cmbSt1.Text.Trim() + "/" + cmbSt2.Text.Trim() + "/" + cmbSt3.Text.Trim() + " " + cmbSt4.Text.Trim() + ": " + cmbSt5.Text.Trim() + ":00");
            eDate = System.DateTime.Parse(cmbEd1.Text.Trim() + "/" + cmbEd2.Text.Trim() + "/" + cmbEd3.Text.Trim() + " " + cmbEd4.Text.Trim() + ": " + cmbEd5.Text.Trim() + ":59");
            // A start after the end only shows a message. Equal start and end minutes pass because
            // the end adds 59 seconds.
            if (sDate > eDate)
            {
                System.Windows.Forms.MessageBox.Show("開始日付時刻または終了日付時刻指定に誤りがあります。", "抽出変換ファイル確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            // 開始終了日付チェック
            else
            {
                // The wait cursor stays on during the file search; each exit path resets it.
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // 1900/01/01 00:00:00 is a sentinel meaning "no matching file found yet"; the
                // checks after the searches compare against it.
                System.DateTime sDT = System.DateTime.Parse("1900/01/01 00:00:00");
                System.DateTime sDateDt = System.DateTime.Parse("1900/01/01 00:00:00");
                System.DateTime eDateDt = System.DateTime.Parse("1900/01/01 00:00:00");
                string GRIBFileTime;
                int nn;
                int s1 = 0;
                int s2 = 0;
                bool s1Flag;
                bool bDemoTF;
                string aFile;
                string wFile;
                // The search key is the start time shifted nine hours earlier, formatted
                // yyyyMMddHH00 and matched as a substring of each file path. For example, a start
                // of 2024/01/01 09:30 becomes 2024/01/01 00:30 and the key "202401010000". The
                // matching index is only a starting point for the header scan that follows.
                iSubDir = string.Format("{0:yyyyMMddHH00}", sDate.AddHours(-9d));
                // "200912311500"    '-9
                nn = 0;
                // nn ends at the first path containing the key, or at the array length when none
                // does.
                foreach (string ImpGRIBFile in pGRIB_Files)
                {
                    if (ImpGRIBFile.IndexOf(iSubDir.Trim()) >= 0)
                        break;
                    nn = nn + 1;
                }

                // When the key is not found, the scan starts from the last file.
                if (nn >= pGRIB_Files.Length)
                    nn = pGRIB_Files.Length - 1;
                // 選択子ディレクトリ
                s1 = 0;
                s2 = 0;
                s1Flag = false;
                aFile = "";
                // Scans forward from nn. Reading each file's header sets
                // Grib2Section1.DATA_JAPAN_TIME, and the first file whose time falls inside
                // sDate..eDate becomes s1. The foreach variable is not used; iID drives the
                // indexing and stops the loop at the end of the array.
                int iID = nn;
                foreach (string ImpGRIBFile in pGRIB_Files)
                {
                    // aFile is taken by index rather than from the foreach variable, because the
                    // scan starts at nn and not at 0.
                    aFile = pGRIB_Files[iID];
                    {
                        lblMsg01.Text = "ファイル確認中．．．．．暫くお待ちください。";
                        lblMsg01.Update();
                        Application.DoEvents();
                        // 前方一致の最初位置を検索する
                        GRIBFileTime = clsCommon.Get_File_Name(aFile);
                        // The file type is decided from the name: ".csv" or ".CSV" at a position
                        // after the first character means CSV, anything else is read as GRIB2.
                        if (GRIBFileTime.IndexOf(".csv") > 0 || GRIBFileTime.IndexOf(".CSV") > 0)
                        {
                            // The CSV check returns whether the data passes the trial test and
                            // also sets DATA_JAPAN_TIME as a side effect; sDT is read right after.
                            bDemoTF = Grib2Tools.clsGrib2Control.CSV_DEMO_CHECK(aFile);
                            sDT = Grib2Tools.Grib2Section1.DATA_JAPAN_TIME;
                            // In the trial mode a single failing file stops the whole run; in the
                            // full version the check result is ignored.
                            if (clsCommon.gVersion_Demo && !bDemoTF)
                            {
                                Cursor = System.Windows.Forms.Cursors.Default;
                                System.Windows.Forms.MessageBox.Show("「お試し版」1月1日以外のデータが存在します。:" + Grib2Tools.Grib2Section1.DATA_JAPAN_TIMESTR, "「お試し版」確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                // 終了
                                return;
                            }
                        }
                        // 日本時間 _ 最小値
                        else
                        {
                            bDemoTF = Grib2Tools.clsGrib2Control.GRIB2_DEMO_CHECK(aFile);
                            sDT = Grib2Tools.Grib2Section1.DATA_JAPAN_TIME;
                            if (clsCommon.gVersion_Demo && !bDemoTF)
                            {
                                Cursor = System.Windows.Forms.Cursors.Default;
                                System.Windows.Forms.MessageBox.Show("「お試し版」1月1日以外のデータが存在します。:" + Grib2Tools.Grib2Section1.DATA_JAPAN_TIMESTR, "「お試し版」確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                // 終了
                                return;
                            }
                        }
                        // 日本時間 _ 最小値
                        if (sDate <= sDT && sDT <= eDate)
                        {
                            // The first in-window file found ends the forward scan; sDateDt
                            // records its time for the status bar.
                            if (s1Flag == false)
                            {
                                s1 = iID;
                                sDateDt = sDT;
                                s1Flag = true;
                                break;
                            }
                        }
                    }

                    // Moves to the next file and stops after the last one, so a start guess near
                    // the end still scans only forward.
                    iID = iID + 1;
                    if (iID >= pGRIB_Files.Length)
                        break;
                }

                // No file from the start guess onward has a time inside the window, so nothing is
                // converted.
                if (s1Flag == false)
                {
                    Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("範囲指定のデータが存在しません。", "範囲指定のデータ確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                // 終了
                else
                {
                    // The end key is the end time shifted eight hours earlier, one hour later than
                    // the start shift, so the backward scan begins at or after the last file in
                    // the window. For example, an end of 2024/01/01 23:55:59 gives 15:55:59 and
                    // the key "202401011500".
                    iSubDir = string.Format("{0:yyyyMMddHH00}", eDate.AddHours(-8d));
                    // "200912311500"    '-9
                    nn = 0;
                    foreach (string ImpGRIBFile in pGRIB_Files)
                    {
                        if (ImpGRIBFile.IndexOf(iSubDir.Trim()) >= 0)
                            break;
                        nn = nn + 1;
                    }

                    // When the end key is not found, the backward scan starts from the last file.
                    if (nn >= pGRIB_Files.Length)
                        nn = pGRIB_Files.Length - 1;
                    // 終了は一つ後にファイル検索する
                    s2 = 0;
                    wFile = "";
                    // Scans backward from the end guess; the first file whose header time is
                    // inside the window becomes s2, and eDateDt holds its time. The scan stops at
                    // index 0.
                    iID = nn;
                    foreach (string ImpGRIBFile in pGRIB_Files)
                    {
                        // wFile is taken by index so the scan can move backward while foreach only
                        // supplies the loop count.
                        wFile = pGRIB_Files[iID];
                        {
                            lblMsg01.Text = "ファイル確認中．．．．．暫くお待ちください。";
                            lblMsg01.Update();
                            Application.DoEvents();
                            // 前方一致の最初位置を検索する
                            GRIBFileTime = clsCommon.Get_File_Name(wFile);
                            if (GRIBFileTime.IndexOf(".csv") > 0 || GRIBFileTime.IndexOf(".CSV") > 0)
                            {
                                bDemoTF = Grib2Tools.clsGrib2Control.CSV_DEMO_CHECK(wFile);
                                sDT = Grib2Tools.Grib2Section1.DATA_JAPAN_TIME;
                                if (clsCommon.gVersion_Demo && !bDemoTF)
                                {
                                    Cursor = System.Windows.Forms.Cursors.Default;
                                    System.Windows.Forms.MessageBox.Show("「お試し版」1月1日以外のデータが存在します。:" + Grib2Tools.Grib2Section1.DATA_JAPAN_TIMESTR, "「お試し版」確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    // 終了
                                    return;
                                }
                            }
                            // 日本時間 _ 最小値
                            else
                            {
                                bDemoTF = Grib2Tools.clsGrib2Control.GRIB2_DEMO_CHECK(wFile);
                                sDT = Grib2Tools.Grib2Section1.DATA_JAPAN_TIME;
                                if (clsCommon.gVersion_Demo && !bDemoTF)
                                {
                                    System.Windows.Forms.MessageBox.Show("「お試し版」1月1日以外のデータが存在します。:" + Grib2Tools.Grib2Section1.DATA_JAPAN_TIMESTR, "「お試し版」確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                    // 終了
                                    return;
                                }
                            }
                            // 日本時間 _ 最小値
                            if (sDate <= sDT && sDT <= eDate)
                            {
                                // s2 is the latest in-window file reached by this backward scan;
                                // s1..s2 becomes the inclusive range to convert.
                                s2 = iID;
                                eDateDt = sDT;
                                break;
                            }

                            // Walks toward older files. If no in-window file is met before index
                            // 0, s2 stays 0 and eDateDt keeps its sentinel value.
                            iID = iID - 1;
                            if (iID < 0)
                                break;
                        }
                    }

                    // 前方一致の最初位置を検索する
                    Cursor = System.Windows.Forms.Cursors.Default;
                    // The sentinel still in sDateDt means no start file time was recorded.
                    if (sDateDt == System.DateTime.Parse("1900/01/01 00:00:00"))
                    {
                        lblMsgSt.Text = sDateDt.ToString("----/--/-- --:--:--");
                        System.Windows.Forms.MessageBox.Show("開始日付時刻指定に誤りがあります。", "抽出変換ファイル確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        lblMsgSt.Text = sDateDt.ToString("yyyy/MM/dd HH:mm:ss");
                    }

                    // If no end file time was recorded, a message is shown and nothing is
                    // converted; all conversion code sits in the else branch below.
                    if (eDateDt == System.DateTime.Parse("1900/01/01 00:00:00"))
                    {
                        lblMsgEd.Text = sDateDt.ToString("----/--/-- --:--:--");
                        System.Windows.Forms.MessageBox.Show("終了日付時刻指定に誤りがあります。", "抽出変換ファイル確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    // 終了年月日時分
                    else
                    {
                        lblMsgEd.Text = eDateDt.ToString("yyyy/MM/dd HH:mm:ss");
                        // メッシュタイプの表示
                        if (clsCommon.gDEF_MESH_MODULE_ONOFF_FLAG == true && cmbOutType.SelectedIndex == 2)
                        {
                            lblMeshType.Text = "1次/2次/3次メッシュ";
                            if (clsCommon.gDEF_MESH_TYPE == 1)
                            {
                                lblMeshType.Text = "( 1次メッシュ )";
                            }
                            else if (clsCommon.gDEF_MESH_TYPE == 2)
                            {
                                lblMeshType.Text = "( 2次メッシュ )";
                            }
                            else if (clsCommon.gDEF_MESH_TYPE == 3)
                            {
                                lblMeshType.Text = "( 3次メッシュ )";
                            }
                            else
                            {
                                lblMeshType.Text = "メッシュが設定されておりません。";
                                System.Windows.Forms.MessageBox.Show("メッシュが設定されておりません。", "メッシュ設定確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                return;
                            }
                        }

                        lblMsg01.Text = "抽出変換を開始します。";
                        // 確認
                        System.Windows.Forms.DialogResult result;
                        // Cancel is the default button (Button2), so pressing Enter does not start
                        // a long run by accident.
                        result = System.Windows.Forms.MessageBox.Show("抽出変換を開始しても、よろしいですか？", "抽出変換開始確認", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button2);

                        // 開始処理を抜ける
                        if (result == System.Windows.Forms.DialogResult.Cancel)
                        {
                            lblMsg01.Text = "設定が正しければ[実 行]ボタンを押してください。";
                        }
                        else
                        {
                            // These flags are set true here and then replaced a few lines below by
                            // the new/append choice; the stop flag is cleared so an earlier stop
                            // does not end this run at once.
                            Grib2Tools.clsGRIBCore.START_GRIB_FLAG = true;
                            Grib2Tools.clsGRIBCore.START_GRIBTIME_FLAG = true;
                            clsCommon.gEXEC_Stop_Flag = false;
                            {
                                // Hides Go and shows the stop toggle in the place of the close
                                // button, so the form cannot be closed through that button during
                                // a run.
                                btnGo.Visible = false;
                                // 起動ボタン
                                chkStop.Checked = false;
                                // ストップ
                                chkStop.Visible = true;
                                btnClose.Visible = false;
                                // 閉じる
                                Application.DoEvents();
                            }

                            // 初回+時系列のファイルオプションの設定
                            Grib2Tools.clsGRIBCore.FILE_WTITE_APPEND_FLAG = 1;
                            // The append flag is 1 for "add" and 0 for "new". The START flags
                            // follow the "new" choice, so "new" starts fresh files on the first
                            // write.
                            if (rBtnFileNew.Checked)
                                Grib2Tools.clsGRIBCore.FILE_WTITE_APPEND_FLAG = 0;
                            // 新規＋上書き
                            Grib2Tools.clsGRIBCore.START_GRIB_FLAG = rBtnFileNew.Checked;
                            Grib2Tools.clsGRIBCore.START_GRIBTIME_FLAG = rBtnFileNew.Checked;
                            // 作業中カーソル
                            Cursor = System.Windows.Forms.Cursors.WaitCursor;
                            // 変換種類選択
                            pDATA_CONV_TYPE = cmbOutType.SelectedIndex;
                            // CSV input always uses the time-series path; its single list entry
                            // sits at index 0.
                            if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                                pDATA_CONV_TYPE = 1;
                            // 単位時系列トランスポーズ方法
                            pDATA_CONV_TIMETYPE = 0;
                            // When none of the three boxes is checked (a user can uncheck the
                            // checked one), pDATA_CONV_TIMETYPE keeps 0, the lat x lon layout.
                            if (chkSaveIdoKeidoDir.Checked)
                                pDATA_CONV_TIMETYPE = 0;
                            else if (chkSaveIdoDir.Checked)
                                pDATA_CONV_TIMETYPE = 1;
                            else if (chkSaveKeidoDir.Checked)
                                pDATA_CONV_TIMETYPE = 2;
                            // 単位時系列トランスポーズ方法
                            double bArea_Ido_Start;
                            double bArea_Keido_Start;
                            double bArea_Ido_End;
                            double bArea_Keido_End;
                            // All four bounds must parse as double. The "*" placeholder or any
                            // other text fails, restores the buttons and focuses the north bound.
                            // This check comes after the confirmation prompt.
                            if (!double.TryParse(txtIdoSt.Text.Trim(), out bArea_Ido_Start) || !double.TryParse(txtKeidoSt.Text.Trim(), out bArea_Keido_Start) || !double.TryParse(txtIdoEd.Text.Trim(), out bArea_Ido_End) || !double.TryParse(txtKeidoEd.Text.Trim(), out bArea_Keido_End))
                            {
                                Cursor = System.Windows.Forms.Cursors.Default;
                                lblMsg01.Text = "設定が正しければ[実 行]ボタンを押してください。";
                                System.Windows.Forms.MessageBox.Show("緯度/経度を数値で入力してください。", "緯度/経度 範囲指定確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                btnGo.Visible = true;
                                // 起動ボタン
                                btnClose.Visible = true;
                                // 閉じる
                                chkStop.Visible = false;
                                // ストップ
                                txtIdoSt.Focus();
                                return;
                            }
                            // Recomputes the latitude and longitude grid counts shown in the form
                            // from the header coordinate arrays.
                            Get_Ido_Keido_Counts(bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End);
                            // Inclusive count, e.g. s1 = 3 and s2 = 7 give 5 files; pDATA_Files
                            // then holds pGRIB_Files[3] to pGRIB_Files[7].
                            pDATA_FilesCnt = s2 - s1 + 1;
                            // ファイル枚数
                            pDATA_Files = new string[pDATA_FilesCnt];
                            for (int i = s1; i <= s2; i++)
                                pDATA_Files[i - s1] = pGRIB_Files[i];
                            // ファイル枚数
                            {
                                // The maximum is the file count, and each finished file adds one.
                                // A single file fills the bar at once.
                                proBarLog.Minimum = 0;
                                proBarLog.Maximum = pDATA_FilesCnt;
                                proBarLog.Value = 0;
                                if (pDATA_FilesCnt == 1)
                                    proBarLog.Value = pDATA_FilesCnt;
                            }

                            lblStatus.Text = "";
                            string bFile;
                            string bOutFile;
                            // Reads the first selected file's header so that pDATA_GribMaxCnt
                            // matches the files of this run before the loop passes it to the
                            // readers.
                            bFile = pDATA_Files[0];
                            // Default output path, replaced by the switch below according to the
                            // output kind.
                            bOutFile = txtGRIBFileOut.Text.Trim() + @"\DATA_MATRIX\GRIB2_Temp.CSV";
                            if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                            {
                                Grib2Tools.clsGRIBCore.Core_FileRead_CSV_Data(Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER, pGRIB_Files[0], 1);
                                pDATA_GribMaxCnt = 1;
                            }
                            else
                            {
                                // ファイルのヘッダー内容読み込み
                                Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = false;
                                Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileA(bFile, "", 9999, 0);
                                // The header count is used as getFileNums - 1 for every file in
                                // the run.
                                pDATA_GribMaxCnt = Grib2Tools.clsGRIBCore.Core_Count_GRIB_HeaderData();
                            }

                            // Each output kind writes to its own subfolder of the output folder
                            // (DATA_MATRIX, TIME_MATRIX/TIME_IDO/TIME_KEIDO, DATA_MESH1-3, or
                            // ETC_MATRIX for other values). The readers receive the full path
                            // ending in GRIB2_Temp.CSV.
                            switch (pDATA_CONV_TYPE)
                            {
                                case 0:
                                    {
                                        bOutFile = txtGRIBFileOut.Text.Trim() + @"\DATA_MATRIX\GRIB2_Temp.CSV";
                                        break;
                                    }

                                case 1:
                                    {
                                        bOutFile = txtGRIBFileOut.Text.Trim() + @"\TIME_MATRIX\GRIB2_Temp.CSV";
                                        if (pDATA_CONV_TIMETYPE == 1)
                                            bOutFile = txtGRIBFileOut.Text.Trim() + @"\TIME_IDO\GRIB2_Temp.CSV";
                                        else if (pDATA_CONV_TIMETYPE == 2)
                                            bOutFile = txtGRIBFileOut.Text.Trim() + @"\TIME_KEIDO\GRIB2_Temp.CSV";
                                        break;
                                    }

                                case 2:
                                    {
                                        // Mesh output picks a subfolder by mesh type, and
                                        // Make_IdoKeido_Mesh prepares the mesh coordinates once,
                                        // before the loop.
                                        bOutFile = txtGRIBFileOut.Text.Trim() + @"\DATA_MESH\GRIB2_Temp.CSV";
                                        if (clsCommon.gDEF_MESH_TYPE == 1) // 1次
                                        {
                                            bOutFile = txtGRIBFileOut.Text.Trim() + @"\DATA_MESH1\GRIB2_Temp.CSV";
                                        }
                                        else if (clsCommon.gDEF_MESH_TYPE == 2) // 2次
                                        {
                                            bOutFile = txtGRIBFileOut.Text.Trim() + @"\DATA_MESH2\GRIB2_Temp.CSV";
                                        }
                                        else if (clsCommon.gDEF_MESH_TYPE == 3) // 3次
                                        {
                                            bOutFile = txtGRIBFileOut.Text.Trim() + @"\DATA_MESH3\GRIB2_Temp.CSV";
                                        }

                                        // ***** 地域メッシュ用の緯度経度の作成
                                        Grib2Tools.clsGRIBCore.Make_IdoKeido_Mesh();
                                        break;
                                    }

                                default:
                                    {
                                        bOutFile = txtGRIBFileOut.Text.Trim() + @"\ETC_MATRIX\GRIB2_Temp.CSV";
                                        break;
                                    }
                            }

                            // Creates the subfolder taken from bOutFile when it is missing; this
                            // also creates the output folder the user agreed to create earlier.
                            if (System.IO.Directory.Exists(clsCommon.Get_Directory_Name(bOutFile)) == false)
                            {
                                System.IO.Directory.CreateDirectory(clsCommon.Get_Directory_Name(bOutFile));
                                Application.DoEvents();
                            }

                            // Times each file so that the remaining-time estimate follows the real
                            // per-file speed.
                            var sw = new System.Diagnostics.Stopwatch();
                            string bTotalTime;
                            bTotalTime = "";
                            switch (pDATA_CONV_TYPE)
                            {
                                case 0:
                                    {
                                        bTotalTime = Total_ElapsedStr(2d, pDATA_FilesCnt);
                                        break;
                                    }

                                case 1:
                                    {
                                        if (pDATA_CONV_TIMETYPE == 0)
                                        {
                                            bTotalTime = Total_ElapsedStr(30d, pDATA_FilesCnt);
                                        }
                                        else if (pDATA_CONV_TIMETYPE == 1)
                                        {
                                            bTotalTime = Total_ElapsedStr(30d, pDATA_FilesCnt);
                                        }
                                        else if (pDATA_CONV_TIMETYPE == 2)
                                        {
                                            bTotalTime = Total_ElapsedStr(30d, pDATA_FilesCnt);
                                        }

                                        break;
                                    }

                                case 2:
                                    {
                                        bTotalTime = Total_ElapsedStr(2d, pDATA_FilesCnt);
                                        break;
                                    }

                                default:
                                    {
                                        bTotalTime = Total_ElapsedStr(2d, pDATA_FilesCnt);
                                        break;
                                    }
                            }

                            // 時系列出力
                            clsCommon.gEXEC_Stop_Flag = false;
                            bTotalTime = "";
                            // nn is 1-based: it counts the file being processed, and after the
                            // increment at the end of each iteration nn - 1 is the number of files
                            // done.
                            nn = 1;
                            // Per file: license check (from the second file), stop check, trial
                            // check, then the reader chosen by output kind, then the progress and
                            // estimate update.
                            foreach (string ImpGRIBFile in pDATA_Files)
                            {
                                // ************ ライセンス認証
                                if (nn > 1)
                                {
                                    // The license is checked again before every file after the
                                    // first. A failure switches to the trial mode and returns at
                                    // once, without the completion message or the final button
                                    // restore below.
                                    rTF = SirialNumber.Sirial_Numbers(Grib2Tools.clsGribDataType.RSIRIAL_GROUP, ref Grib2Tools.clsGribDataType.RSIRIAL_NUMBER, "NORTHWIND-CO", clsCommon.gCPU_LICENSE_FLAG);
                                    if (rTF != 1)
                                    {
                                        Cursor = System.Windows.Forms.Cursors.Default;
                                        lblMsg01.Text = "抽出変換を中止しました。";
                                        clsCommon.gEXEC_Stop_Flag = true;
                                        clsCommon.gVersion_Demo = true;
                                        Text = Grib2Tools.clsGribDataType.APP_NAME + " [お試し版]";
                                        System.Windows.Forms.MessageBox.Show("ライセンス認証に失敗しました。", "ライセンス認証確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        {
                                            var withBlock10 = btnGo;
                                            withBlock10.Visible = true;
                                            // 起動ボタン
                                            btnClose.Visible = true;
                                            // 閉じる
                                            chkStop.Checked = false;
                                            // ストップ
                                            chkStop.Visible = false;
                                            Application.DoEvents();
                                            proBarLog.Value = 0;
                                            lblStatus.Text = "";
                                        }

                                        // 終了
                                        return;
                                    }
                                }

                                // 抽出変換を中止した時
                                if (clsCommon.gEXEC_Stop_Flag)
                                {
                                    // A stop requested while the previous file was running ends
                                    // the loop before the next file is read.
                                    break;
                                }

                                // Reset and Start together restart the stopwatch at zero for each
                                // file.
                                sw.Reset();
                                sw.Start();
                                lblMsg01.Text = sDT.ToString("[ yyyy/MM/dd HH:mm:ss ]") + " ファイルを変換中...";
                                if (nn == 1)
                                {
                                    // The status shows "current / total" with two-digit padding,
                                    // e.g. "01 / 05"; later files also show the remaining-time
                                    // estimate.
                                    lblStatus.Text = string.Format("{0,2:0#}", nn).Trim() + " / " + string.Format("{0,2:0#}", pDATA_FilesCnt).Trim();
                                }
                                else
                                {
                                    lblStatus.Text = string.Format("{0,2:0#}", nn).Trim() + " / " + string.Format("{0,2:0#}", pDATA_FilesCnt).Trim() + "  (" + bTotalTime + ")";
                                }

                                // bFile takes the current file, replacing the first-file path used
                                // for the header read.
                                bFile = ImpGRIBFile;
                                GRIBFileTime = clsCommon.Get_File_Name(bFile);
                                // The same trial check as in the searches, but here a failure sets
                                // the stop flag and the loop breaks just below instead of
                                // returning, so the stopped message is shown.
                                if (GRIBFileTime.IndexOf(".csv") > 0 || GRIBFileTime.IndexOf(".CSV") > 0)
                                {
                                    bDemoTF = Grib2Tools.clsGrib2Control.CSV_DEMO_CHECK(ImpGRIBFile);
                                    sDT = Grib2Tools.Grib2Section1.DATA_JAPAN_TIME;
                                    if (clsCommon.gVersion_Demo && !bDemoTF)
                                    {
                                        System.Windows.Forms.MessageBox.Show("「お試し版」1月1日以外のデータが存在します。:" + Grib2Tools.Grib2Section1.DATA_JAPAN_TIMESTR, "「お試し版」確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        // 終了
                                        clsCommon.gEXEC_Stop_Flag = true;
                                    }
                                }
                                // 日本時間 _ 最小値
                                else
                                {
                                    bDemoTF = Grib2Tools.clsGrib2Control.GRIB2_DEMO_CHECK(ImpGRIBFile);
                                    sDT = Grib2Tools.Grib2Section1.DATA_JAPAN_TIME;
                                    if (clsCommon.gVersion_Demo && !bDemoTF)
                                    {
                                        System.Windows.Forms.MessageBox.Show("「お試し版」1月1日以外のデータが存在します。:" + Grib2Tools.Grib2Section1.DATA_JAPAN_TIMESTR, "「お試し版」確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        // 終了
                                        clsCommon.gEXEC_Stop_Flag = true;
                                    }
                                }
                                // 日本時間 _ 最小値
                                if (clsCommon.gEXEC_Stop_Flag)
                                {
                                    break;
                                }

                                int getFileNums;
                                int gStart;
                                // getFileNums is the header record count plus one, and gStart is
                                // 0. Every reader except the CSV one receives both.
                                getFileNums = pDATA_GribMaxCnt + 1;
                                gStart = 0;
                                // The record count is shown only when a file holds more than one
                                // record.
                                if (pDATA_GribMaxCnt > 1)
                                    lblMsg01.Text = sDT.ToString("[ yyyy/MM/dd HH:mm:ss ]") + " ファイルを変換中...  [" + pDATA_GribMaxCnt.ToString() + "] ";
                                Application.DoEvents();
                                // Dispatch by output kind. CSV input always goes through the
                                // time-series branch, where the layout is passed through
                                // Core_Read_CSV_DataFileS_OutType before the call. Values other
                                // than 0, 1 and 2 convert nothing.
                                switch (pDATA_CONV_TYPE)
                                {
                                    case 0:
                                        {
                                            Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileS(bFile, bOutFile, getFileNums, gStart, bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End);
                                            break;
                                        }

                                    case 1:
                                        {
                                            if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                                            {
                                                // The CSV reader takes its layout from this static
                                                // field instead of a parameter, so it must be set
                                                // before each call.
                                                Grib2Tools.clsGRIBCore.Core_Read_CSV_DataFileS_OutType = pDATA_CONV_TIMETYPE;
                                                Grib2Tools.clsGRIBCore.Core_Read_CSV_DataFileS(Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER, bFile, bOutFile, 1, bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End);
                                            }
                                            else if (pDATA_CONV_TIMETYPE == 0)
                                            {
                                                Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileTM(bFile, bOutFile, getFileNums, gStart, bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End);
                                            }
                                            else if (pDATA_CONV_TIMETYPE == 1)
                                            {
                                                Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileTMIDO(bFile, bOutFile, getFileNums, gStart, bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End);
                                            }
                                            else if (pDATA_CONV_TIMETYPE == 2)
                                            {
                                                Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileTMKEIDO(bFile, bOutFile, getFileNums, gStart, bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End);
                                            }

                                            break;
                                        }

                                    case 2:
                                        {
                                            Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileMESH(bFile, bOutFile, getFileNums, gStart, bArea_Ido_Start, bArea_Keido_Start, bArea_Ido_End, bArea_Keido_End, clsCommon.gDEF_MESH_TYPE);
                                            break;
                                        }
                                }

                                // Counts the file as done, and the progress bar shows files done.
                                nn = nn + 1;
                                proBarLog.Value = nn - 1;
                                Application.DoEvents();
                                sw.Stop();
                                string stime;
                                // Elapsed time is built as text "seconds.milliseconds" and parsed
                                // back, e.g. 3 s 250 ms gives "3.250" and 3.25.
                                stime = string.Format("{0:0}", (int)sw.Elapsed.TotalSeconds).Trim() + "." + string.Format("{0:000}", sw.Elapsed.Milliseconds).Trim();
                                double ftime;
                                // Adds half a second to each measurement, e.g. 3.25 becomes 3.75.
                                ftime = double.Parse(stime) + 0.5d;
                                // The estimate is the last file's time multiplied by the files
                                // still to do. With 10 files and nn = 4 (3 done), 7 remain, so
                                // 3.75 × 7 = 26.25 seconds before rounding in Total_ElapsedStr.
                                bTotalTime = Total_ElapsedStr(ftime, pDATA_FilesCnt - (nn - 1));
                                lblStatus.Text = string.Format("{0,2:0#}", nn - 1).Trim() + " / " + string.Format("{0,2:0#}", pDATA_FilesCnt).Trim() + "  (" + bTotalTime + ")";
                                if (clsCommon.gEXEC_Stop_Flag)
                                    break;
                            }

                            Cursor = System.Windows.Forms.Cursors.Default;
                            // Ends with a stop message or a finish message, depending on the flag
                            // set by the stop toggle, a trial failure or neither.
                            if (clsCommon.gEXEC_Stop_Flag)
                            {
                                lblMsg01.Text = "抽出変換を中止しました。";
                                System.Windows.Forms.MessageBox.Show("抽出変換を中止しました。", "抽出変換中止確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                lblMsg01.Text = "抽出変換が終了しました。";
                                System.Windows.Forms.MessageBox.Show("抽出変換が終了しました。", "抽出変換終了確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }

                            {
                                // Restores Go and close and hides the stop toggle. The progress
                                // bar goes back to zero after the message is closed.
                                btnGo.Visible = true;
                                // 起動ボタン
                                btnClose.Visible = true;
                                // 閉じる
                                chkStop.Checked = false;
                                // ストップ
                                chkStop.Visible = false;
                                Application.DoEvents();
                                proBarLog.Value = 0;
                            }
                        }
                    }
                }
            }
        }


        ///   <summary>
        ///  出力タイプによる残り時間の作成 
        /// </summary>
        private string Total_ElapsedStr(double aElapsedSec, int aFilesCnt)
        {
            string s;
            s = "";
            // Total estimate in seconds, per-file seconds times file count, e.g. 2 × 100 = 200.
            double cTotalTime = aElapsedSec * aFilesCnt;
            // Rounded by To_Half_Adjust to one decimal, then 0.5 is added and the value truncated
            // to whole seconds for the TimeSpan.
            int totalSec = (int)(clsCommon.To_Half_Adjust(cTotalTime, 1) + 0.5d);
            // TimeSpan splits the seconds into days, hours, minutes and seconds, e.g. 3725 s gives
            // 1 h 2 min 5 s.
            TimeSpan ts = new TimeSpan(0, 0, totalSec);
            int day = ts.Days;
            int hour = ts.Hours;
            int min = ts.Minutes;
            int sec = ts.Seconds;
            // Only the two largest units are shown: 45 s gives "45秒", 125 s gives "02分05秒", 3725 s
            // gives "01時間02分" and 90000 s (1 day 1 hour) gives "01日01時間".
            if (day < 1)
            {
                if (hour < 1)
                {
                    if (min < 1)
                    {
                        s = string.Format("{0,2:0#}", sec).Trim() + "秒";
                    }
                    else
                    {
                        s = string.Format("{0,2:0#}", min).Trim() + "分" + string.Format("{0,2:0#}", sec).Trim() + "秒";
                    }
                }
                else
                {
                    s = string.Format("{0,2:0#}", hour).Trim() + "時間" + string.Format("{0,2:0#}", min).Trim() + "分";
                }
            }
            else
            {
                s = string.Format("{0,2:0#}", day).Trim() + "日" + string.Format("{0,2:0#}", hour).Trim() + "時間";
            }

            return s;
        }

        ///   <summary>
        ///  閉じるボタンの処理 
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            // Close button: saves the system keys and the data keys that Load reads back, then
            // closes. The title bar close path does not call this.
            string bID = txtGRIBFileIn.Text.Trim();
            string bFILENAME = txtSubFile.Text.Trim();
            string bOUTDIR = clsCommon.DEF_OUTPUT_DIR.Trim();
            string bOUTTYPE = cmbOutType.SelectedIndex.ToString();
            // "0" is lat x lon, "1" per latitude, "2" per longitude, the values Load checks when
            // restoring.
            string bIDOPTNLY = "0";
            string bHH_MM_SS = "0";
            // This key stores the all-area flag, not a time: "1" when all-area is checked.
            if (chkSaveIdoDir.Checked)
                bIDOPTNLY = "1";

            if (chkSaveKeidoDir.Checked)
                bIDOPTNLY = "2";

            clsCreateIniFile.WriteIniSystem_Key(bID, bFILENAME, bOUTDIR, bOUTTYPE, bIDOPTNLY);
            string bStartDAY;
            string bEndDAY;
            string bAREA_IDO_ST;
            string bAREA_IDO_ED;
            string bAREA_KEIDO_ST;
            string bAREA_KEIDO_ED;
            string bIDO_XY;
            string bKEIDO_XY;
            // Start and end are saved as "yyyy/MM/dd HH:mm:00". Load parses them and restores each
            // combo separately, so the seconds are not used.
            bStartDAY = cmbSt1.Text.Trim() + "/" + cmbSt2.Text.Trim() + "/" + cmbSt3.Text.Trim() + " " + cmbSt4.Text.Trim() + ":" + cmbSt5.Text.Trim() + ":00";
            bEndDAY = cmbEd1.Text.Trim() + "/" + cmbEd2.Text.Trim() + "/" + cmbEd3.Text.Trim() + " " + cmbEd4.Text.Trim() + ":" + cmbEd5.Text.Trim() + ":00";
            bHH_MM_SS = "0";
            if (chkAllArea.Checked)
                bHH_MM_SS = "1";
            // Area bounds are saved as typed, including "*" or other text. Load shows non-numeric
            // text unchanged and rounds numbers to 7 places.
            bAREA_IDO_ST = txtIdoSt.Text.Trim();
            bAREA_IDO_ED = txtIdoEd.Text.Trim();
            bAREA_KEIDO_ST = txtKeidoSt.Text.Trim();
            bAREA_KEIDO_ED = txtKeidoEd.Text.Trim();
            // Grid counts are saved as text; Load copies them back without parsing.
            bIDO_XY = txtIdoCnt.Text.Trim();
            bKEIDO_XY = txtKeidoCnt.Text.Trim();

            // 格子数
            clsCreateIniFile.WriteIniData_Key(bStartDAY, bEndDAY, bHH_MM_SS, bAREA_IDO_ST, bAREA_IDO_ED, bAREA_KEIDO_ST, bAREA_KEIDO_ED, bIDO_XY, bKEIDO_XY);
            // Close followed by Dispose frees the form's resources as soon as this handler ends.
            Close();
            Dispose();             // フォームによる占有リソースの解放
        }

        ///   <summary>
        ///  GPV形式(GRIB)ファイルのディレクトリ指定ボタン 
        /// </summary>
        private void btnInFiles_Click(object sender, EventArgs e)
        {
            {
                // Every setup group is disabled first and re-enabled only when the whole handler
                // succeeds, so each early return leaves the form waiting for a new input.
                grpSetupDate.Enabled = false;
                // 日付時刻範囲指定
                grpSetupIdoKeido.Enabled = false;
                // 緯度/経度範囲指定
                grpOutDataDir.Enabled = false;
                // 抽出変換先のディレクトリ指定
                grpSetupType.Enabled = false;
                // 単位タイプ指定
                grpSetupOptions.Enabled = false;
                // 抽出ファイルオプション
                btnGo.Enabled = false;
            }

            // 起動ボタン
            // *****************ライセンス認証
            int rTF;
            // バージョン情報
            rTF = SirialNumber.Sirial_Numbers(Grib2Tools.clsGribDataType.RSIRIAL_GROUP, ref Grib2Tools.clsGribDataType.RSIRIAL_NUMBER, "NORTHWIND-CO", clsCommon.gCPU_LICENSE_FLAG);
            // Only a result of 0 switches to the trial mode here; any other failing value leaves
            // the current mode unchanged.
            if (rTF == 0)
            {
                clsCommon.gVersion_Demo = true;
                Text = Grib2Tools.clsGribDataType.APP_NAME + " [お試し版] [範囲指定 抽出変換]";
            }

            // 必ず一つだけ対象とすること
            if (clsCommon.gVersion_Demo)
            {
                // The trial mode selects one file through DEMO_btnInFiles_Click, which sets
                // gOk_CancelFlag to true only on success. On cancel or rejection the groups stay
                // disabled.
                DEMO_btnInFiles_Click(sender, e);
                if (!clsCommon.gOk_CancelFlag)
                    return;
            }
            else
            {
                // Full-version path: folder dialog, then a recursive listing of matching files.
                FolderBrowserDialog dFolder = null;
                try
                {
                    // データ入力先フォルダの指定
                    dFolder = new FolderBrowserDialog();
                    // The dialog opens at the last input folder, and creating new folders is not
                    // offered.
                    dFolder.Description = "GRIBファイルの親フォルダを指定してください。";
                    dFolder.RootFolder = Environment.SpecialFolder.Desktop;

                    // 最初に選択するフォルダを指定する 
                    dFolder.SelectedPath = clsCommon.DEF_INPUT_DIR;
                    dFolder.ShowNewFolderButton = false;
                    // フォルダを選択ダイアログ
                    if (dFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // テキストボックスに表示する
                        txtGRIBFileIn.Text = "";
                        // The global input folder is updated only when OK is chosen; a cancelled
                        // dialog returns before any file scan.
                        clsCommon.DEF_INPUT_DIR = dFolder.SelectedPath;
                        txtGRIBFileIn.Text = clsCommon.DEF_INPUT_DIR;
                        // 開始日時／終了日時／プログレスバー
                        lblMsgSt.Text = "----/--/-- --:--:--";
                        proBarLog.Value = 0;
                        lblMsgEd.Text = "----/--/-- --:--:--";
                        lblStatus.Text = "";
                    }
                    // ファイル選択
                    else
                    {
                        return;
                    }

                    // キャンセルされたので終了
                    pSubFileName = txtSubFile.Text.ToUpper().Trim();
                    string pFilter;
                    // Search pattern from the selected extension in lower case, e.g. "*.bin" or
                    // "*.csv".
                    pFilter = "*." + pSubFileName.ToLower().Trim();
                    pSelectedPath = clsCommon.DEF_INPUT_DIR;
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    pGRIB_FoldersCnt = 0;
                    // The subfolder count is reset to 0 before the call so the helper starts
                    // counting from scratch.
                    clsCommon.GetSubfolders(pSelectedPath, ref pGRIB_Folders, ref pGRIB_FoldersCnt);
                    // 子ディレクトリの数取得
                    if (pGRIB_FoldersCnt == 0)
                    {
                        // With no subfolders reported, the chosen folder alone becomes the folder
                        // to scan.
                        pGRIB_Folders = new string[] { "" };
                        pGRIB_Folders[0] = pSelectedPath;
                        pGRIB_FoldersCnt = 1;
                    }
                    // ひとつ子ディレクトリの数
                    pGRIB_FilesCnt = 0;
                    // pGRIB_FilesCnt starts at 0, and each GetAllFiles call receives the same
                    // array and counter by ref, so files from all folders go into one list.
                    for (int i = 0, loopTo = pGRIB_FoldersCnt - 1; i <= loopTo; i++)
                    {
                        clsCommon.GetAllFiles(pGRIB_Folders[i], pFilter, ref pGRIB_Files, ref pGRIB_FilesCnt);
                        Application.DoEvents();
                    }

                    // GRIBファイルのディレクトリ指定確認
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception ex)
                {
                    string ErrMsg = ex.Message;
                    // Any error in the dialog or the scan is shown, and all groups are disabled
                    // again before returning.
                    System.Windows.Forms.MessageBox.Show(ErrMsg, "入力ファイル指定確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    {
                        grpSetupDate.Enabled = false;
                        // 日付時刻範囲指定
                        grpSetupIdoKeido.Enabled = false;
                        // 緯度/経度範囲指定
                        grpOutDataDir.Enabled = false;
                        // 抽出変換先のディレクトリ指定
                        grpSetupType.Enabled = false;
                        // 単位タイプ指定
                        grpSetupOptions.Enabled = false;
                        // 抽出ファイルオプション
                        btnGo.Enabled = false;
                        // 起動ボタン
                        txtSubFile.Focus();
                    }

                    return;
                }
                finally
                {
                    // The dialog is disposed in finally, so it is released on success, cancel and
                    // error.
                    if (dFolder != null)
                        dFolder.Dispose();
                }
            }

            // 取り扱えるデータ種類検索(バイナリ)
            if (pGRIB_FilesCnt == 1)
            {
                // データの種類
                if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                {
                    // アメダス統合観測データ_時間
                    Grib2Tools.clsGRIBCore.Core_FileRead_CSV_Data(Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER, pGRIB_Files[0], 1);
                    // データの種類
                    pDATA_GribMaxCnt = 1;
                    // アメダス統合観測データ_時間
                }
                else
                {
                    // Single GRIB file: SELECT_OUT is resized to 7777 entries and cleared before
                    // the header read.
                    Array.Resize(ref Grib2Tools.clsParameterCategorys.SELECT_OUT, 7777);
                    Array.Clear(Grib2Tools.clsParameterCategorys.SELECT_OUT, 0, 7777);         // SELECT_OUT  全体出力
                    // The log flag is on only around this first-file read and is cleared right
                    // after the count.
                    Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = true;
                    Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileA(pGRIB_Files[0], "", 9999, 0);
                    // The header record count of this file is stored in pDATA_GribMaxCnt and
                    // passed to READ_Category_Data.
                    pDATA_GribMaxCnt = Grib2Tools.clsGRIBCore.Core_Count_GRIB_HeaderData();
                    Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = false;
                    Grib2Tools.clsParameterCategorys.READ_Category_Data(pDATA_GribMaxCnt);
                    // 配列長の再定義
                }

                // 配列長の再定義
                // 取り扱えるデータ種類検索(バイナリ)
                // ファイルの確認
                if (Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim() == "")
                {
                    // An empty year after the read means the header could not be read as the
                    // expected kind; the groups stay disabled.
                    System.Windows.Forms.MessageBox.Show("違う種類のGRIBファイルが指定されております。", "GRIBファイル種類確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    {
                        grpSetupDate.Enabled = false;
                        // 日付時刻範囲指定
                        grpSetupIdoKeido.Enabled = false;
                        // 緯度/経度範囲指定
                        grpOutDataDir.Enabled = false;
                        // 抽出変換先のディレクトリ指定
                        grpSetupType.Enabled = false;
                        // 単位タイプ指定
                        grpSetupOptions.Enabled = false;
                        // 抽出ファイルオプション
                        btnGo.Enabled = false;
                        // 起動ボタン
                        txtSubFile.Focus();
                    }

                    return;
                }

                // ファイルの確認
                {
                    // With one file, both year combos hold only that file's year. Selecting index
                    // 0 raises the year handler, which rebuilds the day list.
                    cmbSt1.Items.Clear();
                    cmbSt1.Items.Add(Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim());
                    cmbSt1.SelectedIndex = 0;
                    cmbSt1.Refresh();
                }

                {
                    cmbEd1.Items.Clear();
                    cmbEd1.Items.Add(Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim());
                    cmbEd1.SelectedIndex = 0;
                    cmbEd1.Refresh();
                }

                // The year is set before the month and the month before the day, so the day list
                // is rebuilt before the file's day is selected.
                cmbSt1.Text = Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim();
                cmbSt2.Text = Grib2Tools.clsGRIBCore.gGrib_DateMMMM.Trim();
                cmbSt3.Text = Grib2Tools.clsGRIBCore.gGrib_DateDDDD.Trim();
                cmbSt4.Text = Grib2Tools.clsGRIBCore.gGrib_DateHHHH.Trim();
                cmbSt5.Text = Grib2Tools.clsGRIBCore.gGrib_Datemmmm.Trim();
                cmbEd1.Text = Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim();
                // 日付
                cmbEd2.Text = Grib2Tools.clsGRIBCore.gGrib_DateMMMM.Trim();
                // 月
                cmbEd3.Text = Grib2Tools.clsGRIBCore.gGrib_DateDDDD.Trim();
                // 日
                cmbEd4.Text = Grib2Tools.clsGRIBCore.gGrib_DateHHHH.Trim();
                // 時
                cmbEd5.Text = Grib2Tools.clsGRIBCore.gGrib_Datemmmm.Trim();
                // 分
                {
                    // Unchecking all-area first makes the area fields editable when they were
                    // locked; they are then filled from the file header, rounded to 7 places.
                    chkAllArea.Checked = false;
                    // 範囲指定緯度経度
                    txtIdoSt.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gIdo_Start, 7);
                    // 緯度度分秒の変数は通常度少数タイプの下４桁を精度の最高
                    txtIdoEd.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gIdo_End, 7);
                    txtKeidoSt.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gKeido_Start, 7);
                    txtKeidoEd.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gKeido_End, 7);
                    txtIdoCnt.Text = Grib2Tools.clsGRIBCore.gIdo_Cnt.ToString().Trim();
                    txtKeidoCnt.Text = Grib2Tools.clsGRIBCore.gKeido_Cnt.ToString().Trim();
                    // 範囲指定緯度経度
                    lblMsgSt.Text = Grib2Tools.clsGRIBCore.gGrib_DateTime.Trim();
                    // With one file, the start and end labels both show that file's date-time.
                    lblMsgEd.Text = Grib2Tools.clsGRIBCore.gGrib_DateTime.Trim();
                }
                // 開始日時／終了日時
                // データの種類
            }

            // ファイルの確認
            // ファイルのディレクトリ指定確認
            else if (pGRIB_FilesCnt > 1)
            {
                // データの種類
                if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                {
                    // Several files: the first file's header gives the start date and the record
                    // count.
                    Grib2Tools.clsGRIBCore.Core_FileRead_CSV_Data(Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER, pGRIB_Files[0], 1);
                    pDATA_GribMaxCnt = 1;
                    // アメダス統合観測データ(一日)_時間
                }
                else
                {
                    Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = true;
                    Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileA(pGRIB_Files[0], "", 9999, 0);
                    pDATA_GribMaxCnt = Grib2Tools.clsGRIBCore.Core_Count_GRIB_HeaderData();
                    Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = false;
                    Grib2Tools.clsParameterCategorys.READ_Category_Data(pDATA_GribMaxCnt);
                    // 配列長の再定義
                }

                // データの種類
                // ファイルの確認(LGRIB)
                if (Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim() == "")
                {
                    // The same empty-year check as the single-file path, applied to the first
                    // file.
                    System.Windows.Forms.MessageBox.Show("違う種類のGRIBファイルが指定されております。", "GRIBファイル種類確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    {
                        grpSetupDate.Enabled = false;
                        // 日付時刻範囲指定
                        grpSetupIdoKeido.Enabled = false;
                        // 緯度/経度範囲指定
                        grpOutDataDir.Enabled = false;
                        // 抽出変換先のディレクトリ指定
                        grpSetupType.Enabled = false;
                        // 単位タイプ指定
                        grpSetupOptions.Enabled = false;
                        // 抽出ファイルオプション
                        btnGo.Enabled = false;
                        // 起動ボタン
                        txtSubFile.Focus();
                    }

                    return;
                }

                string bSTARTDT;
                string bSTARTDT1;
                string bSTARTDT2;
                string bSTARTDT3;
                string bSTARTDT4;
                string bSTARTDT_TIME;
                string bENDDT;
                int eFilecnt;
                int eDataCnt;
                // The first file's date parts are copied into locals now, because reading the last
                // file below overwrites the same gGrib_Date* static fields.
                bSTARTDT = Grib2Tools.clsGRIBCore.gGrib_DateTime.Trim();
                bSTARTDT1 = Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim();
                bSTARTDT2 = Grib2Tools.clsGRIBCore.gGrib_DateMMMM.Trim();
                bSTARTDT3 = Grib2Tools.clsGRIBCore.gGrib_DateDDDD.Trim();
                bSTARTDT4 = Grib2Tools.clsGRIBCore.gGrib_DateHHHH.Trim();
                bSTARTDT_TIME = Grib2Tools.clsGRIBCore.gGrib_Datemmmm.Trim();
                eFilecnt = 0;
                // The last file in the list gives the end date. eFilecnt holds its record count (1
                // for CSV) for the consistency check below.
                if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                {
                    Grib2Tools.clsGRIBCore.Core_FileRead_CSV_Data(Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER, pGRIB_Files[pGRIB_FilesCnt - 1], 1);
                    // 一番後の日付
                    eFilecnt = 1;
                }
                else
                {
                    Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = false;
                    Grib2Tools.clsGRIBCore.Core_Read_GRIB2_DataFileA(pGRIB_Files[pGRIB_FilesCnt - 1], "", 9999, 0);
                    // The log flag stays off for this read, so only the first file's read is
                    // logged.
                    eFilecnt = Grib2Tools.clsGRIBCore.Core_Count_GRIB_HeaderData();
                    Grib2Tools.clsGrib2Control.GRIB2LOG_FLAG = false;
                }

                // 一番後の日付の確認
                if (Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim() == "")
                {
                    // An empty year after reading the last file rejects the whole selection.
                    System.Windows.Forms.MessageBox.Show("違う種類のGRIBファイルが指定されております。", "GRIBファイル種類確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    {
                        grpSetupDate.Enabled = false;
                        // 日付時刻範囲指定
                        grpSetupIdoKeido.Enabled = false;
                        // 緯度/経度範囲指定
                        grpOutDataDir.Enabled = false;
                        // 抽出変換先のディレクトリ指定
                        grpSetupType.Enabled = false;
                        // 単位タイプ指定
                        grpSetupOptions.Enabled = false;
                        // 抽出ファイルオプション
                        btnGo.Enabled = false;
                        // 起動ボタン
                        txtSubFile.Focus();
                    }

                    return;
                }

                // 起点の年数値変換
                bENDDT = Grib2Tools.clsGRIBCore.gGrib_DateTime.Trim();
                // The year range runs from the first file's year to the last file's year, e.g.
                // 2020 and 2023 give the items 2020 to 2023.
                eDataCnt = int.Parse(bSTARTDT1.Trim());
                int i;
                i = int.Parse(Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim());
                cmbSt1.Items.Clear();
                // The start combo lists every year in the range and selects the first.
                for (int ID_NO = eDataCnt; ID_NO <= i; ID_NO++)
                    cmbSt1.Items.Add(ID_NO.ToString().Trim());
                // 年数値設定
                cmbSt1.SelectedIndex = 0;
                cmbSt1.Refresh();
                int n = 0;
                cmbEd1.Items.Clear();
                for (int ID_NO = eDataCnt; ID_NO <= i; ID_NO++)
                {
                    cmbEd1.Items.Add(ID_NO.ToString().Trim());
                    // 年数値設定
                    n = n + 1;
                }

                // n counts the items, so index n - 1 selects the last year, e.g. 2023 in a
                // 2020-2023 range.
                cmbEd1.SelectedIndex = n - 1;
                cmbEd1.Refresh();
                // The start parts come from the first-file copies and the end parts from the
                // static fields, which now hold the last file's values.
                cmbSt1.Text = bSTARTDT1.Trim();
                cmbSt2.Text = bSTARTDT2.Trim();
                cmbSt3.Text = bSTARTDT3.Trim();
                cmbSt4.Text = bSTARTDT4.Trim();
                cmbSt5.Text = bSTARTDT_TIME.Trim();
                lblMsgSt.Text = bSTARTDT.Trim();
                cmbEd1.Text = Grib2Tools.clsGRIBCore.gGrib_DateYYYY.Trim();
                cmbEd2.Text = Grib2Tools.clsGRIBCore.gGrib_DateMMMM.Trim();
                // 月
                cmbEd3.Text = Grib2Tools.clsGRIBCore.gGrib_DateDDDD.Trim();
                // 日
                cmbEd4.Text = Grib2Tools.clsGRIBCore.gGrib_DateHHHH.Trim();
                // 時
                cmbEd5.Text = Grib2Tools.clsGRIBCore.gGrib_Datemmmm.Trim();
                // 分
                lblMsgEd.Text = bENDDT.Trim();
                // 範囲指定緯度経度
                chkAllArea.Checked = false;
                // The area fields are filled from the static header values, which now come from
                // the last file.
                txtIdoSt.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gIdo_Start, 7);
                // 緯度度分秒の変数は通常度少数タイプの下４桁を精度の最高
                txtIdoEd.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gIdo_End, 7);
                txtKeidoSt.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gKeido_Start, 7);
                txtKeidoEd.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gKeido_End, 7);
                txtIdoCnt.Text = Grib2Tools.clsGRIBCore.gIdo_Cnt.ToString().Trim();
                txtKeidoCnt.Text = Grib2Tools.clsGRIBCore.gKeido_Cnt.ToString().Trim();
                // ファイルの確認(EGRIB)
                if (pDATA_GribMaxCnt != eFilecnt)
                {
                    // A different record count in the first and last files is treated as a mixed
                    // selection and rejected. For CSV both counts are 1, so this never rejects CSV
                    // input.
                    System.Windows.Forms.MessageBox.Show("違う種類のGRIBファイルが指定されております。", "GRIBファイル種類確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    {
                        grpSetupDate.Enabled = false;
                        // 日付時刻範囲指定
                        grpSetupIdoKeido.Enabled = false;
                        // 緯度/経度範囲指定
                        grpOutDataDir.Enabled = false;
                        // 抽出変換先のディレクトリ指定
                        grpSetupType.Enabled = false;
                        // 単位タイプ指定
                        grpSetupOptions.Enabled = false;
                        // 抽出ファイルオプション
                        btnGo.Enabled = false;
                        // 起動ボタン
                        txtSubFile.Focus();
                    }

                    return;
                }
            }
            // ファイル数が０だった時
            else
            {
                // GetAllFiles found no matching file, or the trial selection was not applied.
                System.Windows.Forms.MessageBox.Show("指定されたフォルダにファイルが見つかりません。", "入力ファイル指定確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                {
                    grpSetupDate.Enabled = false;
                    // 日付時刻範囲指定
                    grpSetupIdoKeido.Enabled = false;
                    // 緯度/経度範囲指定
                    grpOutDataDir.Enabled = false;
                    // 抽出変換先のディレクトリ指定
                    grpSetupType.Enabled = false;
                    // 単位タイプ指定
                    grpSetupOptions.Enabled = false;
                    // 抽出ファイルオプション
                    btnGo.Enabled = false;
                    // 起動ボタン
                    txtSubFile.Focus();
                }

                return;
            }

            // データの種類チェック
            if (Grib2Tools.clsGribDataType.GRIB_DATATYPE_ERROR < 0)
            {
                // A negative GRIB_DATATYPE_ERROR after the reads rejects the input, and the groups
                // stay disabled.
                System.Windows.Forms.MessageBox.Show("取り扱えるファイルの種類が違います。" + Environment.NewLine + Environment.NewLine + "データファイルを確認してください。" + Environment.NewLine + "取り扱えるデータファイルの種類についてお問合せください。", "データファイル種類確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                {
                    grpSetupDate.Enabled = false;
                    // 日付時刻範囲指定
                    grpSetupIdoKeido.Enabled = false;
                    // 緯度/経度範囲指定
                    grpOutDataDir.Enabled = false;
                    // 抽出変換先のディレクトリ指定
                    grpSetupType.Enabled = false;
                    // 単位タイプ指定
                    grpSetupOptions.Enabled = false;
                    // 抽出ファイルオプション
                    btnGo.Enabled = false;
                    // 起動ボタン
                    txtSubFile.Focus();
                }
            }
            // 起動ボタン
            else
            {
                {
                    // All checks passed: every setup group and the Go button are enabled, and the
                    // prompt asks for the output location.
                    grpSetupDate.Enabled = true;
                    // 日付時刻範囲指定
                    grpSetupIdoKeido.Enabled = true;
                    // 緯度/経度範囲指定
                    grpOutDataDir.Enabled = true;
                    // 抽出変換先のディレクトリ指定
                    grpSetupType.Enabled = true;
                    // 単位タイプ指定
                    grpSetupOptions.Enabled = true;
                    // 抽出ファイルオプション
                    btnGo.Enabled = true;
                    // 起動ボタン
                    if (clsCommon.gVersion_Demo)
                    {
                        lblMsg01.Text = "変換先ファイルを指定してください。";
                    }
                    else
                    {
                        lblMsg01.Text = "変換先フォルダを指定してください。";
                    }
                }
            }
        }

        ///   <summary>
        ///  抽出変換先のディレクトリ指定ボタン 
        /// </summary>
        private void btnOutFiles_Click(object sender, EventArgs e)
        {
            // Output folder dialog. Only OK updates the global and the text box; cancel leaves
            // both unchanged.
            try
            {
                // データ出力先フォルダの指定
                var dFolder = new FolderBrowserDialog();
                dFolder.Description = "GRIBファイルの親フォルダを指定してください。";
                dFolder.RootFolder = Environment.SpecialFolder.Desktop;

                // 最初に選択するフォルダを指定する 
                dFolder.SelectedPath = clsCommon.DEF_OUTPUT_DIR;
                // New folders cannot be created from this dialog; btnGo_Click offers to create a
                // missing output folder instead.
                dFolder.ShowNewFolderButton = false;
                // フォルダを選択ダイアログ
                if (dFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // テキストボックスに表示する
                    txtGRIBFileOut.Text = "";
                    // btnGo_Click builds the output paths from txtGRIBFileOut and saves
                    // DEF_OUTPUT_DIR to the ini file.
                    clsCommon.DEF_OUTPUT_DIR = dFolder.SelectedPath;
                    txtGRIBFileOut.Text = clsCommon.DEF_OUTPUT_DIR;
                    // 開始日時／終了日時／プログレスバー
                    lblMsgSt.Text = "----/--/-- --:--:--";
                    proBarLog.Value = 0;
                    lblMsgEd.Text = "----/--/-- --:--:--";
                    lblStatus.Text = "";
                }
                // ファイル選択
                else
                {
                    // キャンセルされたので終了
                    return;
                }
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                System.Windows.Forms.MessageBox.Show(ErrMsg, "出力ファイル指定確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // Reached only after OK; cancel and errors return earlier.
            lblMsg01.Text = "出力書式タイプを指定してください。";
        }

        ///   <summary>
        ///  緯度／経度範囲指定ボタン 
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The current bounds are handed to frm003_IdoKeido through clsCommon static
                // strings, and edited values come back through the same fields.
                clsCommon.glblIdoStStr = txtIdoSt.Text.Trim();
                clsCommon.glblIdoEdStr = txtIdoEd.Text.Trim();
                clsCommon.glblKeidoStStr = txtKeidoSt.Text.Trim();
                clsCommon.glblKeidoEdStr = txtKeidoEd.Text.Trim();
                // 緯度／経度のサブ画面
                var iForm = new frm003_IdoKeido();
                Application.DoEvents();
                // Modal: the code below runs after the dialog closes, and gOk_CancelFlag then
                // tells whether to apply the returned values.
                iForm.ShowDialog();
                // 緯度／経度の指定
                if (clsCommon.gOk_CancelFlag == false)
                {
                    Application.DoEvents();
                }
                else
                {
                    // Returned bounds are parsed and rounded to 7 places. A non-numeric value
                    // makes double.Parse throw; the catch swallows it, and the fields not yet
                    // assigned keep their text.
                    txtIdoSt.Text = clsCommon.To_Half_AdjustStr(double.Parse(clsCommon.glblIdoStStr.Trim()), 7);
                    txtIdoEd.Text = clsCommon.To_Half_AdjustStr(double.Parse(clsCommon.glblIdoEdStr.Trim()), 7);
                    txtKeidoSt.Text = clsCommon.To_Half_AdjustStr(double.Parse(clsCommon.glblKeidoStStr.Trim()), 7);
                    txtKeidoEd.Text = clsCommon.To_Half_AdjustStr(double.Parse(clsCommon.glblKeidoEdStr.Trim()), 7);
                }

                // DoEvents lets the form repaint after the modal dialog closes.
                Application.DoEvents();
                // フォームによる占有リソースの解放
                iForm.Dispose();
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }

        ///   <summary>
        ///  出力書式タイプの選択による表示の切り替え 
        /// </summary>
        private void cmbOutType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CSV input always shows the three layout boxes and the save options, whatever the
            // index, because CSV has only the time-series entry.
            if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
            {
                {
                    chkSaveIdoKeidoDir.Visible = true;
                    chkSaveKeidoDir.Visible = true;
                    chkSaveIdoDir.Visible = true;
                }

                grpSetupOptions.Visible = true;
            }
            else if (cmbOutType.SelectedIndex == 0)
            {
                {
                    // The date/time matrix has no time-series layout or new/append choice, so
                    // those controls are hidden.
                    chkSaveIdoKeidoDir.Visible = false;
                    chkSaveKeidoDir.Visible = false;
                    chkSaveIdoDir.Visible = false;
                }

                grpSetupOptions.Visible = false;
            }
            else if (cmbOutType.SelectedIndex == 1)
            {
                {
                    // Time-series output shows the layout boxes and the new/append option.
                    chkSaveIdoKeidoDir.Visible = true;
                    chkSaveKeidoDir.Visible = true;
                    chkSaveIdoDir.Visible = true;
                }

                grpSetupOptions.Visible = true;
            }
            else
            {
                // 出力書式タイプ(正規版)
                System.Windows.Forms.Form RightForm;
                // Index 2 exists only when the mesh module is enabled; it opens the mesh setup
                // dialog.
                if (cmbOutType.SelectedIndex == 2)
                {
                    {
                        chkSaveIdoKeidoDir.Visible = false;
                        chkSaveKeidoDir.Visible = false;
                        chkSaveIdoDir.Visible = false;
                    }

                    grpSetupOptions.Visible = true;
                    lblMsg01.Text = "[基準地域メッシュ(1/2/3次)単位時系列]が選択されました。";
                    // The flag is cleared before the dialog and read after it closes to tell
                    // whether the mesh setup was accepted.
                    clsCommon.gOk_CancelFlag = false;
                    RightForm = new frm011_SetupMesh();
                    // This form is minimized while the mesh dialog is open and restored after it
                    // closes.
                    WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    RightForm.ShowInTaskbar = false;
                    RightForm.ShowDialog();
                    // ツールの重ね合わせ
                    WindowState = System.Windows.Forms.FormWindowState.Normal;
                    // The dialog is disposed right after it closes; the mesh type is read from
                    // clsCommon.gDEF_MESH_TYPE afterwards.
                    RightForm.Dispose();
                    // フォームによる占有リソースの解放
                    // **** メッシュタイプ指定
                    if (clsCommon.gOk_CancelFlag)
                    {
                        {
                            // Mesh output enables the date group and disables the
                            // latitude/longitude group. A mesh type of 1, 2 or 3 is shown in
                            // lblMeshType, and any other value leaves the mesh unset.
                            grpSetupDate.Enabled = true;
                            // 日付時刻範囲指定
                            grpSetupIdoKeido.Enabled = false;
                            // 緯度／経度範囲指定
                            lblMeshType.Visible = true;
                            // メッシュタイプ表示
                            lblMeshType.Text = "";
                            if (clsCommon.gDEF_MESH_TYPE == 1) // 1次
                            {
                                lblMeshType.Text = "( 1次メッシュ )";
                                lblStatus.Text = "1次メッシュが設定されました。";
                            }
                            else if (clsCommon.gDEF_MESH_TYPE == 2) // 2次
                            {
                                lblMeshType.Text = "( 2次メッシュ )";
                                lblStatus.Text = "2次メッシュが設定されました。";
                            }
                            else if (clsCommon.gDEF_MESH_TYPE == 3) // 3次
                            {
                                lblMeshType.Text = "( 3次メッシュ )";
                                lblStatus.Text = "3次メッシュが設定されました。";
                            }
                            else
                            {
                                // With no valid mesh type the area group is disabled again;
                                // btnGo_Click rejects the run.
                                grpSetupIdoKeido.Enabled = false;
                                lblStatus.Text = "メッシュが設定されておりません。";
                            }
                        }
                    }
                    else
                    {
                        {
                            // On cancel the label still shows any mesh type set before, but the
                            // status text is cleared instead of reporting a new setting.
                            grpSetupDate.Enabled = true;
                            // 日付時刻範囲指定
                            grpSetupIdoKeido.Enabled = false;
                            // 緯度／経度範囲指定
                            lblMeshType.Visible = true;
                            // メッシュタイプ表示
                            lblMeshType.Text = "";
                            if (clsCommon.gDEF_MESH_TYPE == 1) // 1次
                            {
                                lblMeshType.Text = "( 1次メッシュ )";
                                lblStatus.Text = "";
                            }
                            else if (clsCommon.gDEF_MESH_TYPE == 2) // 2次
                            {
                                lblMeshType.Text = "( 2次メッシュ )";
                                lblStatus.Text = "";
                            }
                            else if (clsCommon.gDEF_MESH_TYPE == 3) // 3次
                            {
                                lblMeshType.Text = "( 3次メッシュ )";
                                lblStatus.Text = "";
                            }
                            else
                            {
                                grpSetupIdoKeido.Enabled = false;
                                lblStatus.Text = "メッシュが設定されておりません。";
                            }
                        }
                    }
                }
            }

            // 出力書式タイプ(正規版)
            lblMsg01.Text = "設定が正しければ[実 行]ボタンを押してください。";
        }

        ///   <summary>
        ///  緯度x経度単位出力の選択の処理 
        /// </summary>
        private void chkSaveIdoKeidoDir_CheckedChanged(object sender, EventArgs e)
        {
            // The three layout boxes act like radio buttons: checking one clears the other two.
            // Those clears raise the other handlers, which do nothing when unchecked. Unchecking
            // the checked box can leave none checked; btnGo_Click then uses layout 0.
            if (chkSaveIdoKeidoDir.Checked)
            {
                chkSaveIdoKeidoDir.Checked = true;
                chkSaveKeidoDir.Checked = false;
                chkSaveIdoDir.Checked = false;
            }
        }

        ///   <summary>
        ///  経度単位出力の選択の処理 
        /// </summary>
        private void chkSaveKeidoDir_CheckedChanged(object sender, EventArgs e)
        {
            // Same exclusion, keeping only the per-longitude box.
            if (chkSaveKeidoDir.Checked)
            {
                chkSaveIdoKeidoDir.Checked = false;
                chkSaveKeidoDir.Checked = true;
                chkSaveIdoDir.Checked = false;
            }
        }

        ///   <summary>
        ///  緯度単位出力の選択の処理 
        /// </summary>
        private void chkSaveIdoDir_CheckedChanged(object sender, EventArgs e)
        {
            // Same exclusion, keeping only the per-latitude box.
            if (chkSaveIdoDir.Checked)
            {
                chkSaveIdoKeidoDir.Checked = false;
                chkSaveKeidoDir.Checked = false;
                chkSaveIdoDir.Checked = true;
            }
        }

        ///   <summary>
        ///  GRIBファイルの表記について「すべて」チェック 
        /// </summary>
        private void chkAllArea_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked: the four bounds and grid counts are taken from clsGRIBCore header
                // values, which come from the last file read, and the fields are locked.
                // Unchecked: the fields are unlocked but keep their current values.
                if (chkAllArea.Checked)
                {
                    // Bounds are rounded to 7 places so that btnGo_Click parses the same values
                    // that are shown.
                    txtIdoSt.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gIdo_Start, 7);
                    // 緯度度分秒の変数は通常度少数タイプの下４桁を精度の最高
                    txtIdoEd.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gIdo_End, 7);
                    txtKeidoSt.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gKeido_Start, 7);
                    txtKeidoEd.Text = clsCommon.To_Half_AdjustStr(Grib2Tools.clsGRIBCore.gKeido_End, 7);
                    txtIdoCnt.Text = Grib2Tools.clsGRIBCore.gIdo_Cnt.ToString().Trim();
                    txtKeidoCnt.Text = Grib2Tools.clsGRIBCore.gKeido_Cnt.ToString().Trim();
                    txtIdoSt.ReadOnly = true;
                    txtIdoEd.ReadOnly = true;
                    txtKeidoSt.ReadOnly = true;
                    txtKeidoEd.ReadOnly = true;
                }
                else
                {
                    // Only the read-only state changes here; the values stay for the user to edit.
                    txtIdoSt.ReadOnly = false;
                    txtIdoEd.ReadOnly = false;
                    txtKeidoSt.ReadOnly = false;
                    txtKeidoEd.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }


        ///   <summary>
        ///  出力要素の選択ボタン 
        /// </summary>
        private void btnSwlectOut_Click(object sender, EventArgs e)
        {
            // The item-select form opens only for product numbers 6, 7, 8 and 10, the same numbers
            // that make this button visible in Load. For other numbers the click does nothing but
            // the window steps below.
            switch (Grib2Tools.clsGribDataType.GRIB_PROGTYPE_NUMBER)
            {
                case 1: // プロダクト－１
                    {
                        break;
                    }

                case 2: // プロダクト－２
                    {
                        break;
                    }

                case 3: // プロダクト－３
                    {
                        break;
                    }

                case 4: // プロダクト－４
                    {
                        break;
                    }

                case 5: // プロダクト－５
                    {
                        break;
                    }

                case 6: // プロダクト－６
                    {
                        try
                        {
                            // frm006_SelectOut is shown modally and disposed after it closes; any
                            // exception is swallowed.
                            var iForm = new frm006_SelectOut();
                            iForm.ShowDialog();
                            // 天気分布の出力項目
                            iForm.Dispose();
                            // フォームによる占有リソースの解放
                        }
                        catch (Exception ex)
                        {
                            string ErrMsg = ex.Message;
                        }

                        break;
                    }

                case 7: // プロダクト－７
                    {
                        try
                        {
                            var iForm = new frm006_SelectOut();
                            // 可降水量の出力項目
                            iForm.ShowDialog();
                            iForm.Dispose();
                            // フォームによる占有リソースの解放
                        }
                        catch (Exception ex)
                        {
                            string ErrMsg = ex.Message;
                        }

                        break;
                    }

                case 8: // プロダクト－８
                    {
                        try
                        {
                            var iForm = new frm006_SelectOut();
                            // 平均海面気圧等確率分布
                            iForm.ShowDialog();
                            // フォームによる占有リソースの解放
                            iForm.Dispose();
                        }
                        catch (Exception ex)
                        {
                            string ErrMsg = ex.Message;
                        }

                        break;
                    }

                case 9: // プロダクト－９
                    {
                        break;
                    }

                case 10: // プロダクト－１０
                    {
                        try
                        {
                            var iForm = new frm006_SelectOut();
                            iForm.ShowDialog();
                            // 天気分布の出力項目
                            iForm.Dispose();
                        }
                        catch (Exception ex)
                        {
                            string ErrMsg = ex.Message;
                        }

                        break;
                    }
            }

            // Setting TopMost and then clearing it brings this form to the front again after the
            // item dialog closes.
            TopMost = true;
            // 画面を再度表示可能
            ShowInTaskbar = true;
            TopMost = false;
        }

        ///   <summary>
        ///  マトリックス数量を自動で計算する 
        /// </summary>
        private void Get_Ido_Keido_Counts(double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End)
        {
            // Counts grid rows and columns inside the area bounds. The scans assume gIdo_XYData is
            // sorted from north to south (descending) and gKeido_XYData from west to east
            // (ascending); each scan stops at the first value that fails its test. Any exception
            // leaves the counts unchanged.
            try
            {
                int ID_s;
                int ID_e;
                int KD_s;
                int KD_e;

                // IDO
                ID_s = 0;
                // ID_s is the last index whose latitude is at least the north bound. For 48.0,
                // 47.5, 47.0, 46.5 and a north bound of 47.5, indexes 0 and 1 pass and 47.0 stops
                // the scan, so ID_s = 1.
                for (int IDO_NO = 0, loopTo = Grib2Tools.clsGRIBCore.gIdo_Cnt - 1; IDO_NO <= loopTo; IDO_NO++)
                {
                    if (Grib2Tools.clsGRIBCore.gIdo_XYData[IDO_NO] >= aIdo_Start)
                        ID_s = IDO_NO;
                    else
                        break;
                    Application.DoEvents();
                }

                ID_e = 0;
                for (int IDO_NO = 0, loopTo1 = Grib2Tools.clsGRIBCore.gIdo_Cnt - 1; IDO_NO <= loopTo1; IDO_NO++)
                {
                    // The end scan allows 1e-9 of tolerance below the south bound so that a grid
                    // value equal to it after rounding is still included. With a south bound of
                    // 46.5 on the same values all four pass, so ID_e = 3 and IDC = 3.
                    if (Grib2Tools.clsGRIBCore.gIdo_XYData[IDO_NO] >= aIdo_End - 0.000000001d)
                        ID_e = IDO_NO;
                    else
                        break;
                    Application.DoEvents();
                }
                // KEIDO
                KD_s = 0;
                // KD_s is the last index whose longitude is at most the west bound, e.g. 120.0,
                // 120.5, 121.0 with a west bound of 120.5 gives KD_s = 1.
                for (int KEIDO_NO = 0, loopTo2 = Grib2Tools.clsGRIBCore.gKeido_Cnt - 1; KEIDO_NO <= loopTo2; KEIDO_NO++)
                {
                    if (Grib2Tools.clsGRIBCore.gKeido_XYData[KEIDO_NO] <= aKeido_Start)
                        KD_s = KEIDO_NO;
                    else
                        break;
                    Application.DoEvents();
                }

                KD_e = 0;
                for (int KEIDO_NO = 0, loopTo3 = Grib2Tools.clsGRIBCore.gKeido_Cnt - 1; KEIDO_NO <= loopTo3; KEIDO_NO++)
                {
                    // The east bound also gets 1e-9 of tolerance. With an east bound of 121.0 the
                    // same values give KD_e = 2, so KDC = 2.
                    if (Grib2Tools.clsGRIBCore.gKeido_XYData[KEIDO_NO] <= aKeido_End + 0.000000001d)
                        KD_e = KEIDO_NO;
                    else
                        break;
                    Application.DoEvents();
                }
                int IDC;
                int KDC;
                // Inclusive counts: end index minus start index plus one.
                IDC = ID_e - ID_s + 1;
                KDC = KD_e - KD_s + 1;
                txtIdoCnt.Text = IDC.ToString().Trim();
                txtKeidoCnt.Text = KDC.ToString().Trim();
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }

        private void cmbSt1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iYYYY;
                int iMM;
                int iDD;
                // The start day list is rebuilt whenever the start year changes. An empty or
                // non-numeric year or month throws, and the catch leaves the day list unchanged.
                iYYYY = int.Parse(cmbSt1.Text.Trim());
                iMM = int.Parse(cmbSt2.Text.Trim());
                // DaysInMonth handles leap years, e.g. 2024/02 gives 29 items and 2023/02 gives
                // 28.
                iDD = System.DateTime.DaysInMonth(iYYYY, iMM);
                cmbSt3.Items.Clear();
                for (int i = 1; i <= iDD; i++)
                    cmbSt3.Items.Add(string.Format("{0,2:0#}", i).Trim());
                // The start day resets to "01" after each rebuild, so callers that restore a saved
                // day must set it after the year and month.
                cmbSt3.SelectedIndex = 0;
                cmbSt3.Refresh();
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }

        private void cmbSt2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iYYYY;
                int iMM;
                int iDD;
                // Same rebuild when the start month changes, so the day list always matches the
                // chosen year and month.
                iYYYY = int.Parse(cmbSt1.Text.Trim());
                iMM = int.Parse(cmbSt2.Text.Trim());
                iDD = System.DateTime.DaysInMonth(iYYYY, iMM);
                cmbSt3.Items.Clear();
                for (int i = 1; i <= iDD; i++)
                    cmbSt3.Items.Add(string.Format("{0,2:0#}", i).Trim());
                cmbSt3.SelectedIndex = 0;
                cmbSt3.Refresh();
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }

        private void cmbEd1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iYYYY;
                int iMM;
                int iDD;
                // End-side rebuild when the end year changes; the end month combo supplies the
                // month.
                iYYYY = int.Parse(cmbEd1.Text.Trim());
                iMM = int.Parse(cmbEd2.Text.Trim());
                iDD = System.DateTime.DaysInMonth(iYYYY, iMM);
                cmbEd3.Items.Clear();
                for (int i = 1; i <= iDD; i++)
                    cmbEd3.Items.Add(string.Format("{0,2:0#}", i).Trim());
                // The end day defaults to the last day of the month (e.g. "28" for 2023/02), so
                // the default end covers the whole month.
                cmbEd3.SelectedIndex = iDD - 1;
                cmbEd3.Refresh();
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }

        private void cmbEd2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iYYYY;
                int iMM;
                int iDD;
                iYYYY = int.Parse(cmbEd1.Text.Trim());
                iMM = int.Parse(cmbEd2.Text.Trim());
                iDD = System.DateTime.DaysInMonth(iYYYY, iMM);
                cmbEd3.Items.Clear();
                for (int i = 1; i <= iDD; i++)
                    cmbEd3.Items.Add(string.Format("{0,2:0#}", i).Trim());
                // The same last-day default applies after a month change.
                cmbEd3.SelectedIndex = iDD - 1;
                cmbEd3.Refresh();
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
            }
        }

        ///   <summary>
        ///  ＤＥＭＯ場合のディレクトリ指定ボタン 
        /// </summary>
        private void DEMO_btnInFiles_Click(object sender, EventArgs e)
        {
            // Trial-mode input: one file is chosen, checked with the trial test, and stored as a
            // one-element file list. gOk_CancelFlag tells btnInFiles_Click whether to continue.
            OpenFileDialog dOpenFile = null;
            try
            {
                // Cleared first, so any return before the end, including cancel and errors,
                // reports failure to the caller.
                clsCommon.gOk_CancelFlag = false;
                // ＤＥＭＯ場合のディレクトリ指定ボタン
                dOpenFile = new OpenFileDialog();
                // データ入力先ファイルの指定
                if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                {
                    // The dialog starts from the last input path's folder and file name, with the
                    // extension swapped to match the type being chosen. The Replace calls are
                    // case-sensitive, so only the exact spelling is swapped.
                    dOpenFile.FileName = clsCommon.Get_File_Name(clsCommon.DEF_INPUT_DIR).Replace(".bin", ".CSV");
                    // アメダス統合観測データ(一日)_時間
                    dOpenFile.InitialDirectory = clsCommon.Get_Directory_Name(clsCommon.DEF_INPUT_DIR);
                    // アメダス統合観測データ(一日)_時間
                    dOpenFile.Filter = "CSVファイル(*.CSV;*.CSV)|*.CSV;*.CSV|すべてのファイル(*.*)|*.*";
                }
                // ファイル種類表記
                else if (txtSubFile.Text.Trim() == "BIN")
                {
                    // BIN input gets the .bin file name and filter.
                    dOpenFile.FileName = clsCommon.Get_File_Name(clsCommon.DEF_INPUT_DIR).Replace(".CSV", ".bin");
                    dOpenFile.InitialDirectory = clsCommon.Get_Directory_Name(clsCommon.DEF_INPUT_DIR);
                    dOpenFile.Filter = "GRIB2ファイル(*.bin;*.bin)|*.bin;*.bin|すべてのファイル(*.*)|*.*";
                }
                // ファイル種類表記
                else if (txtSubFile.Text.Trim() == "GRB2")
                {
                    // GRB2 input gets the .grb2 file name and filter.
                    dOpenFile.FileName = clsCommon.Get_File_Name(clsCommon.DEF_INPUT_DIR).Replace(".CSV", ".grb2");
                    dOpenFile.InitialDirectory = clsCommon.Get_Directory_Name(clsCommon.DEF_INPUT_DIR);
                    dOpenFile.Filter = "GRIB2ファイル(*.grb2;*.grb2)|*.grb2;*.grb2|すべてのファイル(*.*)|*.*";
                }
                else
                {
                    // データ入力先ファイルの指定
                    dOpenFile.FileName = clsCommon.Get_File_Name(clsCommon.DEF_INPUT_DIR).Replace(".CSV", ".bin");
                    // Any other extension falls back to the .bin filter.
                    dOpenFile.InitialDirectory = clsCommon.Get_Directory_Name(clsCommon.DEF_INPUT_DIR);
                    dOpenFile.Filter = "GRIB2ファイル(*.bin;*.bin)|*.bin;*.bin|すべてのファイル(*.*)|*.*";
                }

                // The dialog must return an existing file on an existing path, so the checks below
                // can read it.
                dOpenFile.FilterIndex = 0;
                dOpenFile.Title = "開くファイルを選択してください";
                dOpenFile.RestoreDirectory = true;
                // Together with CheckPathExists, the dialog refuses names that do not exist.
                dOpenFile.CheckFileExists = true;
                dOpenFile.CheckPathExists = true;

                // ▼▼▼▼▼▼▼▼　データ入力先ファイルの指定
                if (dOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // テキストボックスに表示する
                    txtGRIBFileIn.Text = "";
                    // In the trial mode DEF_INPUT_DIR holds a file path, not a folder; btnGo_Click
                    // therefore checks File.Exists for this mode.
                    clsCommon.DEF_INPUT_DIR = dOpenFile.FileName;
                    txtGRIBFileIn.Text = clsCommon.DEF_INPUT_DIR;
                    // 開始日時／終了日時／プログレスバー
                    lblMsgSt.Text = "----/--/-- --:--:--";
                    proBarLog.Value = 0;
                    lblMsgEd.Text = "----/--/-- --:--:--";
                    lblStatus.Text = "";
                }
                // ファイル選択
                else
                {
                    // キャンセルされたので終了
                    return;
                }

                {
                    // Groups are disabled while the chosen file is checked and stay disabled if it
                    // fails.
                    grpSetupDate.Enabled = false;
                    // 日付時刻範囲指定
                    grpSetupIdoKeido.Enabled = false;
                    // 緯度/経度範囲指定
                    grpOutDataDir.Enabled = false;
                    // 抽出変換先のディレクトリ指定
                    grpSetupType.Enabled = false;
                    // 単位タイプ指定
                    grpSetupOptions.Enabled = false;
                    // 抽出ファイルオプション
                    btnGo.Enabled = false;
                    // 起動ボタン
                }

                // ▲▲▲▲▲▲▲▲　データ入力先ファイルの指定

                // ▼▼▼▼▼▼▼▼　データチェック
                bool rTF = false;
                // The trial test reads the chosen file with the CSV or GRIB2 checker, according to
                // the flag set from the extension combo.
                if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                {
                    // アメダス統合観測データ(一日)_時間
                    rTF = Grib2Tools.clsGrib2Control.CSV_DEMO_CHECK(clsCommon.DEF_INPUT_DIR);
                }
                else
                {
                    // ファイルのヘッダー内容読み込みDemoバージョンのみの日付時刻チェック
                    rTF = Grib2Tools.clsGrib2Control.GRIB2_DEMO_CHECK(clsCommon.DEF_INPUT_DIR);
                }

                // ▲▲▲▲▲▲▲▲　データチェック

                if (rTF == true)
                {
                    {
                        // A passing file gets a black prompt for the output folder.
                        var withBlock1 = lblMsg01;
                        withBlock1.ForeColor = System.Drawing.Color.Black;
                        withBlock1.Text = "変換先フォルダを指定してください。";
                    }

                    // 処理を継続する
                }
                else
                {
                    {
                        // A failing file gets a red message and a dialog, and the handler returns
                        // with the flag still false.
                        var withBlock2 = lblMsg01;
                        withBlock2.ForeColor = System.Drawing.Color.Red;
                        withBlock2.Text = "「お試し版」は、1月1日のデータ以外は取り扱えません。";
                    }

                    System.Windows.Forms.MessageBox.Show("「お試し版」は、1月1日のデータ以外は取り扱えません。" + Environment.NewLine + Environment.NewLine + "正規版は「フォルダ」指定による一括変換が可能です。", "お試し版確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // For CSV the record count is always 1. For GRIB the count is set later, when
                // btnInFiles_Click reads the single file's header.
                if (Grib2Tools.clsGRIBCore.FILETYPE_CSV_FLAG == 1)
                {
                    pDATA_GribMaxCnt = 1;
                }

                {
                    // Groups are enabled here, and btnInFiles_Click can disable them again if the
                    // header read fails.
                    grpSetupDate.Enabled = true;
                    // 日付時刻範囲指定
                    grpSetupIdoKeido.Enabled = true;
                    // 緯度/経度範囲指定
                    grpOutDataDir.Enabled = true;
                    // 抽出変換先のディレクトリ指定
                    grpSetupType.Enabled = true;
                    // 単位タイプ指定
                    grpSetupOptions.Enabled = true;
                    // 抽出ファイルオプション
                    btnGo.Enabled = true;
                    // 起動ボタン
                }

                // The folder state is cleared, and the list becomes exactly the chosen file, so
                // btnInFiles_Click takes its single-file branch and btnGo_Click converts one file.
                pSelectedPath = "";
                pGRIB_Folders = null;
                pGRIB_FoldersCnt = 0;
                pGRIB_FilesCnt = 1;
                pGRIB_Files = new string[] { "" };
                pGRIB_Files[0] = clsCommon.DEF_INPUT_DIR.Trim();
                // Set only after every step succeeded, so btnInFiles_Click continues to the header
                // read.
                clsCommon.gOk_CancelFlag = true;
            }
            catch (Exception ex)
            {
                string ErrMsg = ex.Message;
                // Any error is shown to the user, and the flag stays false.
                System.Windows.Forms.MessageBox.Show(ErrMsg, "入力ファイル指定確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // The dialog is disposed in finally, on every exit path.
                if (dOpenFile != null)
                    dOpenFile.Dispose();
            }
        }
    }
}
