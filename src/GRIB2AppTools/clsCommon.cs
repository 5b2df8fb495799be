/*
 * Static state shared by all the forms, plus a few small helpers. Forms talk to each other through
 * these fields. A caller fills the fields, shows a dialog with ShowDialog, and reads the fields
 * back after the dialog closes. gOk_CancelFlag tells the caller whether the dialog was confirmed.
 * The rounding helpers convert to decimal, so the midpoint is judged on the decimal value. The
 * file and folder helpers pass their work to clsGRIBCore, and GetAllFiles also re-sorts what
 * clsGRIBCore returns.
 */
using System;
using System.IO;
using Grib2Tools;

namespace GRIB2AppTools
{
    public static class clsCommon
    {
        //------------------------------------------------------------------------------------
        //--- メッシュ選択データ（1次／2次／3次）
        //------------------------------------------------------------------------------------
        public static string[] gLoad_MeshData1;
        /// <summary>
        /// Null until something assigns it; frm011_SetupMesh will not accept mesh type 2 while this
        /// is null or empty.
        /// </summary>
        public static string[] gLoad_MeshData2;
        /// <summary>
        /// Null until something assigns it; frm011_SetupMesh will not accept mesh type 3 while this
        /// is null or empty.
        /// </summary>
        public static string[] gLoad_MeshData3;
        //------------------------------------------------------------------------------------
        //--- ライセンス／お試し版
        //------------------------------------------------------------------------------------
        public static bool gVersion_Demo = true;
        public static bool gCPU_LICENSE_FLAG = false;
        public static bool DEF_DEMO_DEMO_FLAG = false;
        //------------------------------------------------------------------------------------
        //--- 基準地域メッシュ
        //------------------------------------------------------------------------------------
        public static bool gDEF_MESH_MODULE_ONOFF_FLAG = true;
        public static string gDEF_MESH_NAME1 = "";
        /// <summary>
        /// Starts empty; frm000_Startup replaces it with the generated codes, and frm011_SetupMesh
        /// lists them.
        /// </summary>
        public static string[] gDEF_Mesh1Code = new string[0];
        /// <summary>
        /// Starts at 0, which frm011_SetupMesh shows as type 1 (any value other than 2 or 3 does);
        /// on OK that form stores 1, 2 or 3.
        /// </summary>
        public static int gDEF_MESH_TYPE = 0;
        //------------------------------------------------------------------------------------
        //--- 実行制御
        //------------------------------------------------------------------------------------
        public static bool gOk_CancelFlag = false;
        public static bool gEXEC_Stop_Flag = false;
        //------------------------------------------------------------------------------------
        //--- 入出力先
        //------------------------------------------------------------------------------------
        public static string DEF_INPUT_DIR = "";
        public static string DEF_OUTPUT_DIR = "";
        /// <summary>
        /// Set once, the first time clsCommon is used; frm000_Startup creates the folder at this
        /// same path if it does not exist.
        /// </summary>
        public static string DEF_FILE_INI_FILE = clsGRIBCore.Get_UserPath();
        //------------------------------------------------------------------------------------
        //--- 緯度経度範囲（frm003_IdoKeido 受け渡し）
        //------------------------------------------------------------------------------------
        public static string glblIdoStStr = "";
        /// <summary>
        /// North (St) and south (Ed) latitude, then west (St) and east (Ed) longitude, kept as the
        /// trimmed text typed into frm003_IdoKeido and not as numbers; that form checks north &gt;=
        /// south and west &lt;= east before writing them.
        /// </summary>
        public static string glblIdoEdStr = "";
        public static string glblKeidoStStr = "";
        public static string glblKeidoEdStr = "";
        //------------------------------------------------------------------------------------
        //--- 抽出日時範囲
        //------------------------------------------------------------------------------------
        public static DateTime gDATA_DateSt;
        public static DateTime gDATA_DateEd;
        //------------------------------------------------------------------------------------
        //--- 表示（frm004_View）
        //------------------------------------------------------------------------------------
        public static string gNow_CSV_File = "";
        public static int gCSV_FileType = -1;
        public static float gVIEW_BoxSize = 0.2F;
        public static int gVIEW_AppendData = 0;
        public static string gVIEW_DateTimeSt = "";
        public static string gVIEW_DateTimeEd = "";
        public static string gVIEW_SET_DateTime = "";

        //------------------------------------------------------------------------------------
        //--- 四捨五入
        //------------------------------------------------------------------------------------
        public static double To_Half_Adjust(double dValue, int iDigits)
        {
            // Rounds half away from zero, so 2.5 with 0 digits gives 3 and -2.5 gives -3, where
            // Math.Round's default would give 2. The cast to decimal throws OverflowException for
            // NaN, infinity or values above about 7.9e28, and Round throws for iDigits outside
            // 0..28.
            return (double)Math.Round((decimal)dValue, iDigits, MidpointRounding.AwayFromZero);
        }
        public static string To_Half_AdjustStr(double dValue, int iDigits)
        {
            // The "F" format keeps trailing zeros: 1.2 with 2 digits becomes "1.20". The decimal
            // separator follows the current culture.
            return Math.Round((decimal)dValue, iDigits, MidpointRounding.AwayFromZero).ToString("F" + iDigits.ToString());
        }

        //------------------------------------------------------------------------------------
        //--- ファイル／フォルダ
        //------------------------------------------------------------------------------------
        public static string Get_AppPath()
        {
            return clsGRIBCore.Get_AppPath_Master();
        }
        public static string Get_Directory_Name(string aPath)
        {
            return clsGRIBCore.Get_Directory_Name(aPath);
        }
        public static string Get_File_Name(string aPath)
        {
            return clsGRIBCore.Get_File_Name(aPath);
        }
        public static string Get_File_Name_Without(string aPath)
        {
            return clsGRIBCore.Get_File_Name_Without(aPath);
        }
        public static void GetSubfolders(string folderName, ref string[] subFolders, ref int aCnt)
        {
            clsGRIBCore.GetSubfolders(folderName, ref subFolders, ref aCnt);
        }
        //ファイル名順（＝時刻順）に並べて返す
        public static void GetAllFiles(string folder, string searchPattern, ref string[] files, ref int aCnt)
        {
            clsGRIBCore.GetAllFiles(folder, searchPattern, ref files, ref aCnt);
            // Sorts by file name alone (ordinal), and uses the full path only to break ties, so
            // same-named files in different folders get a fixed order. Example: "b\20191231.bin"
            // comes before "a\20200101.bin". Because the compare is character by character,
            // "9.bin" sorts after "10.bin", so name order matches time order only when the names
            // have fixed-width digits.
            if (files != null) Array.Sort(files, (a, b) => { int r = string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)); return (r != 0) ? r : string.CompareOrdinal(a, b); });
        }
    }
}
