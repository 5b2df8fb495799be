/*
 * Keeps one process-wide choice of program settings and GRIB2 section layout in public static
 * fields, filled in two steps. Select_Application_Type takes a program number from 1 to 10, copies
 * that program's name, version, title, group and file-type list into the current fields, and
 * clears any earlier data-type choice. Select_Grib_DataType then matches substrings of a file name
 * against that program's patterns to get a data-type number from 1 to 11. It copies that type's
 * name, nine section strings and nine case strings into SECTION0 to SECTION8. Callers must run the
 * two methods in that order, then read the fields and the two error codes.
 */
using System;

namespace Grib2Tools
{
    /// <summary>
    /// The attribute keeps the class hidden from COM clients. All state lives in public static
    /// fields, so every caller in the process shares one current selection. A later call from
    /// anywhere overwrites what an earlier call left behind.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( false )]
    public class clsGribDataType
    {
        /// <summary>
        /// Its values run from 1 to 11, the same range of data-type numbers that the second switch
        /// in Select_Grib_DataType handles. The methods below store plain ints rather than this
        /// enum.
        /// </summary>
        public enum GRIB_DataType { D_Rain1h = 1, D_Rain20m_narrowrange = 2, D_Rain10m_narrowrange = 3, D_Rain10m_Add_narrowrange = 4, D_Rain20m_Add_narrowrange = 5, D_Rain5m_Add_narrowrange = 6, D_Level_Value = 7, D_Level_Value2 = 8, D_Level_Value3 = 9, D_Level_Value24_narrowrange = 10, D_Level_Value24 = 11 }
        /// <summary>
        /// Program number that selects which group of _01 to _10 settings is copied, and which
        /// filename patterns Select_Grib_DataType tries. It starts at 9, so a Select_Grib_DataType
        /// call made before any Select_Application_Type call uses program 9's patterns.
        /// </summary>
        public static int GRIB_PROGTYPE_NUMBER = 9;
        /// <summary>
        /// Holds 0 after a successful Select_Application_Type. It holds -9000 when the last program
        /// number fell outside 1 to 10.
        /// </summary>
        public static int GRIB_PROGTYPE_ERROR = 0;
        /// <summary>
        /// Data-type number chosen by Select_Grib_DataType: 1 to 11 when a table was loaded, or 0
        /// when the program number was unknown.
        /// </summary>
        public static int GRIB_DATATYPE_NUMBER = 1;
        /// <summary>
        /// Holds 0 after a clean match and -9000 after a failed one. It can be -9000 even while
        /// Select_Grib_DataType returns true, because an unmatched filename falls back to a default
        /// type. Callers must check this field and not just the return value.
        /// </summary>
        public static int GRIB_DATATYPE_ERROR = 0;
        /// <summary>
        /// These current fields start out equal to the _01 set. Select_Application_Type blanks them
        /// and then overwrites them with the chosen program's set.
        /// </summary>
        public static string APP_NAME = "AMEDAS DATA(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME = "AMEDASGRIB";
        public static string RSIRIAL_GROUP = "F112";
        /// <summary>
        /// Select_Application_Type assigns this a reference to the chosen DEF_FILE_TYPE_nn array,
        /// not a copy. After that, changing an element through either name changes both.
        /// </summary>
        public static string[] DEF_FILE_TYPE = new string[] {"BIN","CSV"};
        public static string APP_VER = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string RSIRIAL_NUMBER = "";
        /// <summary>
        /// Set by Select_Grib_DataType to the chosen TYPE_NAMEnn. It is left empty when no table
        /// was loaded.
        /// </summary>
        public static string FILE_TYPE_NAME = "";
        /// <summary>
        /// Section slots 0 through 8, each filled from the same index of the chosen TYPE_BYTESnn
        /// array by ToCharArray, so each call creates new arrays. All nine are null after either
        /// method's reset and stay null if no data type is chosen.
        /// </summary>
        public static char[] SECTION0_DATA = null;
        public static char[] SECTION1_DATA = null;
        public static char[] SECTION2_DATA = null;
        public static char[] SECTION3_DATA = null;
        public static char[] SECTION4_DATA = null;
        public static char[] SECTION5_DATA = null;
        public static char[] SECTION6_DATA = null;
        public static char[] SECTION7_DATA = null;
        public static char[] SECTION8_DATA = null;
        /// <summary>
        /// Case strings for sections 0 through 8, copied from the matching index of the chosen
        /// TYPE_CASEnn array. They are empty after a reset or a failed selection.
        /// </summary>
        public static string SECTION0_CASE = "";
        public static string SECTION1_CASE = "";
        public static string SECTION2_CASE = "";
        public static string SECTION3_CASE = "";
        public static string SECTION4_CASE = "";
        public static string SECTION5_CASE = "";
        public static string SECTION6_CASE = "";
        public static string SECTION7_CASE = "";
        public static string SECTION8_CASE = "";
        /// <summary>
        /// Ten parallel groups of six fields, suffixed _01 to _10. The program number passed to
        /// Select_Application_Type picks a group by its suffix: for example, program 3 copies
        /// APP_NAME_03, PROGRAM_NAME_03, RSIRIALGROUP_03 and so on into the current fields.
        /// </summary>
        public static string APP_NAME_01 = "AMEDAS DATA(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_01 = "AMEDASGRIB";
        public static string RSIRIALGROUP_01 = "F112";
        public static string[] DEF_FILE_TYPE_01 = new string[] {"BIN","CSV"};
        public static string APP_VER_01 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_01 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_02 = "降水量データ(GRIB2)抽出変換ソフトウェア Professional(USB)";
        public static string PROGRAM_NAME_02 = "GRIB2AP";
        public static string RSIRIALGROUP_02 = "F192";
        public static string[] DEF_FILE_TYPE_02 = new string[] {"BIN","CSV"};
        public static string APP_VER_02 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_02 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_03 = "土壌雨量指数(GRIB2)抽出変換ソフトウェア Professional(USB)";
        public static string PROGRAM_NAME_03 = "GRIB2RIS";
        public static string RSIRIALGROUP_03 = "F162";
        public static string[] DEF_FILE_TYPE_03 = new string[] {"BIN","CSV"};
        public static string APP_VER_03 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_03 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_04 = "土砂災害警戒判定メッシュ抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_04 = "GRIB2MESHSb";
        public static string RSIRIALGROUP_04 = "F172";
        public static string[] DEF_FILE_TYPE_04 = new string[] {"BIN","CSV"};
        public static string APP_VER_04 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_04 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_05 = "全国合成レーダー(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_05 = "GRIBSynthetic";
        public static string RSIRIALGROUP_05 = "F182";
        public static string[] DEF_FILE_TYPE_05 = new string[] {"BIN","CSV"};
        public static string APP_VER_05 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_05 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_06 = "GSM（日本域）客観解析データ(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_06 = "GRIB_GSM_JP";
        public static string RSIRIALGROUP_06 = "F132";
        /// <summary>
        /// This is the one group with three file types, and "GRB2" comes first. Code that reads
        /// DEF_FILE_TYPE must not assume two entries or that "BIN" sits at index 0.
        /// </summary>
        public static string[] DEF_FILE_TYPE_06 = new string[] {"GRB2","BIN","CSV"};
        public static string APP_VER_06 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_06 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_07 = "MSM メソ値予報モデル(GRIB2形式)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_07 = "GRIB_MSM_JP";
        public static string RSIRIALGROUP_07 = "F152";
        public static string[] DEF_FILE_TYPE_07 = new string[] {"BIN","CSV"};
        public static string APP_VER_07 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_07 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_08 = "CWM(日本域)沿岸波浪数値予報モデル(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_08 = "GRIB_CWM_JP";
        /// <summary>
        /// Holds the same value as RSIRIALGROUP_02. RSIRIAL_GROUP alone therefore cannot tell
        /// program 2 from program 8; GRIB_PROGTYPE_NUMBER can.
        /// </summary>
        public static string RSIRIALGROUP_08 = "F192";
        public static string[] DEF_FILE_TYPE_08 = new string[] {"BIN","CSV"};
        public static string APP_VER_08 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_08 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_09 = "1km メッシュ解析雨量・降水短時間予報GPV(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_09 = "GRIB_1KM";
        public static string RSIRIALGROUP_09 = "F122";
        public static string[] DEF_FILE_TYPE_09 = new string[] {"BIN","CSV"};
        public static string APP_VER_09 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_09 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        public static string APP_NAME_10 = "局地数値予報モデルGPV(GRIB2)抽出変換ソフトウェア Professional (USB)";
        public static string PROGRAM_NAME_10 = "GRIB_LFM";
        public static string RSIRIALGROUP_10 = "F142";
        public static string[] DEF_FILE_TYPE_10 = new string[] {"BIN","CSV"};
        public static string APP_VER_10 = "Ver.3.02 (USB)";
        public static string APP_ETCTITLE_10 = "Copyright 1996-2018 @ Sample-corp Co.,Ltd.";
        /// <summary>
        /// Each data type has a name plus two arrays of nine entries. Entry i of TYPE_BYTESnn
        /// becomes SECTIONi_DATA and entry i of TYPE_CASEnn becomes SECTIONi_CASE. Both arrays must
        /// therefore keep exactly nine entries, or the copy in Select_Grib_DataType throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string TYPE_NAME01 = "解析雨量値";
        public static string[] TYPE_BYTES01 = new string[] {"42118","412211121111111","","41141121141414444444144441","412211111211411411421111114111414888","41421221n","411","41n","4"};
        public static string[] TYPE_CASE01 = new string[] {"A","A","A","A","A","A","A","A","A"};
        public static string TYPE_NAME02 = "降水量予測値";
        public static string[] TYPE_BYTES02 = new string[] {"42118","412211121111111","","41141121141414444444144441","41221111121141141142111111411141488821n","41421221n","411","41n","4"};
        /// <summary>
        /// Matches TYPE_CASE01 except at index 4. TYPE_BYTES02 likewise differs from TYPE_BYTES01
        /// only in its index-4 string.
        /// </summary>
        public static string[] TYPE_CASE02 = new string[] {"A","A","A","A","B","A","A","A","A"};
        public static string TYPE_NAME03 = "土壌雨量指数(Psw)";
        public static string[] TYPE_BYTES03 = new string[] {"42118","412211121111111","","41141121141414444444144441","4122111112114114114","41421221n","411","41n","4"};
        public static string[] TYPE_CASE03 = new string[] {"A","A","A","A","C","A","A","A","A"};
        public static string TYPE_NAME04 = "土壌雨量指数(P-swi)";
        public static string[] TYPE_BYTES04 = new string[] {"42118","412211121111111","","41141121141414444444144441","412211111211411411421111114111414","41421221n","411","41n","4"};
        public static string[] TYPE_CASE04 = new string[] {"A","A","A","A","D","A","A","A","A"};
        public static string TYPE_NAME05 = "土砂災害警戒判定メッシュ";
        public static string[] TYPE_BYTES05 = new string[] {"42118","412211121111111","","41141121141414444444144441","4122111112114114114121121","41421221n","411","41n","4"};
        public static string[] TYPE_CASE05 = new string[] {"A","A","A","A","E","A","A","A","A"};
        public static string TYPE_NAME06 = "全国合成レーダー";
        public static string[] TYPE_BYTES06 = new string[] {"42118","412211121111111","","41141121141414444444144441","412211111211411411421111114111414888","41421221n","411","41n","4"};
        public static string[] TYPE_CASE06 = new string[] {"A","A","A","A","A","A","A","A","A"};
        public static string TYPE_NAME07 = "GSM 全球数値予報モデルGPV(日本域) 積算降水量";
        public static string[] TYPE_BYTES07 = new string[] {"42118","412211121111111","","41141121141414444444144441","412211111211411411421111114111414","414242211","411","41n","4"};
        /// <summary>
        /// The 07 and 07A tables differ only at index 4, in both the section string and the case
        /// letter (D versus C). Select_Grib_DataType picks 07A for filenames containing
        /// "_GSM_GPV_Rjp_L-pall_FD" and 07 for every other data-type-7 file. The 08/08A and 10/10A
        /// pairs are split the same way.
        /// </summary>
        public static string[] TYPE_CASE07 = new string[] {"A","A","A","A","D","B","A","B","A"};
        public static string TYPE_NAME07A = "GSM 全球数値予報モデルGPV(日本域) 積算降水量以外";
        public static string[] TYPE_BYTES07A = new string[] {"42118","412211121111111","","41141121141414444444144441","4122111112114114114","414242211","411","41n","4"};
        public static string[] TYPE_CASE07A = new string[] {"A","A","A","A","C","B","A","B","A"};
        public static string TYPE_NAME08 = "MSM メソ値予報モデルの地上物理量";
        public static string[] TYPE_BYTES08 = new string[] {"42118","412211121111111","","41141121141414444444144441","412211111211411411421111114111414","414242211","411","41n","4"};
        public static string[] TYPE_CASE08 = new string[] {"A","A","A","A","D","B","A","B","A"};
        public static string TYPE_NAME08A = "MSM メソ値予報モデルの気圧面物理量";
        public static string[] TYPE_BYTES08A = new string[] {"42118","412211121111111","","41141121141414444444144441","4122111112114114114","414242211","411","41n","4"};
        public static string[] TYPE_CASE08A = new string[] {"A","A","A","A","C","B","A","B","A"};
        public static string TYPE_NAME09 = "沿岸波浪数値予報モデル";
        public static string[] TYPE_BYTES09 = new string[] {"42118","412211121111111","","41141121141414444444144441","4122111112114114114","414242211","411","41n","4"};
        public static string[] TYPE_CASE09 = new string[] {"A","A","A","A","C","B","A","B","A"};
        public static string TYPE_NAME10 = "局地数値予報モデルの地上物理量";
        public static string[] TYPE_BYTES10 = new string[] {"42118","412211121111111","","41141121141414444444144441","412211111211411411421111114111414","414242211","411n","41n","4"};
        /// <summary>
        /// Unlike the 08 tables, the 10 and 10A tables carry "411n" at index 6, with case "B"
        /// there. Only data types 10 and 11 load these.
        /// </summary>
        public static string[] TYPE_CASE10 = new string[] {"A","A","A","A","D","B","B","B","A"};
        public static string TYPE_NAME10A = "局地数値予報モデルの気圧面物理量";
        public static string[] TYPE_BYTES10A = new string[] {"42118","412211121111111","","41141121141414444444144441","4122111112114114114","414242211","411n","41n","4"};
        public static string[] TYPE_CASE10A = new string[] {"A","A","A","A","C","B","B","B","A"};

        // Select_Application_Type クラスの初期化をする
        public static bool Select_Application_Type(int aAppType)
        {
            // Starts true. Only the default branch below sets it to false.
            bool retSelect_Application_Type = true;
            // The number is stored before the reset. An invalid value therefore stays in
            // GRIB_PROGTYPE_NUMBER, which then makes Select_Grib_DataType take its own default
            // branch.
            GRIB_PROGTYPE_NUMBER = aAppType;
            GRIB_PROGTYPE_ERROR = 0;
            APP_NAME = "";
            APP_VER = "";
            APP_ETCTITLE = "";
            PROGRAM_NAME = "";
            // Every other string is blanked, but the group gets "R100". That value is what remains
            // when the switch below hits default.
            RSIRIAL_GROUP = "R100";
            FILE_TYPE_NAME = "";
            // The section data and case strings are cleared here as well. Changing the program
            // thus discards any earlier data-type selection, and Select_Grib_DataType must be
            // called again before SECTIONn fields are read.
            SECTION0_DATA = null;
            SECTION1_DATA = null;
            SECTION2_DATA = null;
            SECTION3_DATA = null;
            SECTION4_DATA = null;
            SECTION5_DATA = null;
            SECTION6_DATA = null;
            SECTION7_DATA = null;
            SECTION8_DATA = null;
            SECTION0_CASE = "";
            SECTION1_CASE = "";
            SECTION2_CASE = "";
            SECTION3_CASE = "";
            SECTION4_CASE = "";
            SECTION5_CASE = "";
            SECTION6_CASE = "";
            SECTION7_CASE = "";
            SECTION8_CASE = "";
            // Cases 1 to 10 copy the matching _nn group. DEF_FILE_TYPE is not reset above, so on
            // an unknown number it keeps whatever array the previous call or the initializer left.
            switch( GRIB_PROGTYPE_NUMBER )
            {
			case 1:
                //アメダス
                APP_NAME = APP_NAME_01;
                APP_VER = APP_VER_01;
                APP_ETCTITLE = APP_ETCTITLE_01;
                PROGRAM_NAME = PROGRAM_NAME_01;
                RSIRIAL_GROUP = RSIRIALGROUP_01;
                DEF_FILE_TYPE = DEF_FILE_TYPE_01;
                break;
			case 2:
                APP_NAME = APP_NAME_02;
                APP_VER = APP_VER_02;
                APP_ETCTITLE = APP_ETCTITLE_02;
                PROGRAM_NAME = PROGRAM_NAME_02;
                RSIRIAL_GROUP = RSIRIALGROUP_02;
                DEF_FILE_TYPE = DEF_FILE_TYPE_02;
                break;
			case 3:
                APP_NAME = APP_NAME_03;
                APP_VER = APP_VER_03;
                APP_ETCTITLE = APP_ETCTITLE_03;
                PROGRAM_NAME = PROGRAM_NAME_03;
                RSIRIAL_GROUP = RSIRIALGROUP_03;
                DEF_FILE_TYPE = DEF_FILE_TYPE_03;
                break;
			case 4:
                APP_NAME = APP_NAME_04;
                APP_VER = APP_VER_04;
                APP_ETCTITLE = APP_ETCTITLE_04;
                PROGRAM_NAME = PROGRAM_NAME_04;
                RSIRIAL_GROUP = RSIRIALGROUP_04;
                DEF_FILE_TYPE = DEF_FILE_TYPE_04;
                break;
			case 5:
                APP_NAME = APP_NAME_05;
                APP_VER = APP_VER_05;
                APP_ETCTITLE = APP_ETCTITLE_05;
                PROGRAM_NAME = PROGRAM_NAME_05;
                RSIRIAL_GROUP = RSIRIALGROUP_05;
                DEF_FILE_TYPE = DEF_FILE_TYPE_05;
                break;
			case 6:
                APP_NAME = APP_NAME_06;
                APP_VER = APP_VER_06;
                APP_ETCTITLE = APP_ETCTITLE_06;
                PROGRAM_NAME = PROGRAM_NAME_06;
                RSIRIAL_GROUP = RSIRIALGROUP_06;
                // After program 6, DEF_FILE_TYPE has three entries instead of two.
                DEF_FILE_TYPE = DEF_FILE_TYPE_06;
                break;
			case 7:
                APP_NAME = APP_NAME_07;
                APP_VER = APP_VER_07;
                APP_ETCTITLE = APP_ETCTITLE_07;
                PROGRAM_NAME = PROGRAM_NAME_07;
                RSIRIAL_GROUP = RSIRIALGROUP_07;
                DEF_FILE_TYPE = DEF_FILE_TYPE_07;
                break;
			case 8:
                APP_NAME = APP_NAME_08;
                APP_VER = APP_VER_08;
                APP_ETCTITLE = APP_ETCTITLE_08;
                PROGRAM_NAME = PROGRAM_NAME_08;
                RSIRIAL_GROUP = RSIRIALGROUP_08;
                DEF_FILE_TYPE = DEF_FILE_TYPE_08;
                break;
			case 9:
                APP_NAME = APP_NAME_09;
                APP_VER = APP_VER_09;
                APP_ETCTITLE = APP_ETCTITLE_09;
                PROGRAM_NAME = PROGRAM_NAME_09;
                RSIRIAL_GROUP = RSIRIALGROUP_09;
                DEF_FILE_TYPE = DEF_FILE_TYPE_09;
                break;
			case 10:
                APP_NAME = APP_NAME_10;
                APP_VER = APP_VER_10;
                APP_ETCTITLE = APP_ETCTITLE_10;
                PROGRAM_NAME = PROGRAM_NAME_10;
                RSIRIAL_GROUP = RSIRIALGROUP_10;
                DEF_FILE_TYPE = DEF_FILE_TYPE_10;
                break;
			default:
                // For example, aAppType 0 or 11 leaves the names empty, the group "R100",
                // GRIB_PROGTYPE_ERROR -9000 and GRIB_PROGTYPE_NUMBER at 0 or 11, and returns
                // false.
                GRIB_PROGTYPE_ERROR = -9000;
                retSelect_Application_Type = false;
                break;
            }
            return retSelect_Application_Type;
        }
        // Select_Grib_DataType クラスの初期化をする
        public static bool Select_Grib_DataType(string aFilename)
        {
            // Starts false. It becomes true only when the second switch loads one of the eleven
            // tables.
            bool retSelect_Grib_DataType = false;
            // Resetting first means that a failed call leaves no section data from an earlier file
            // behind. If aFilename is null, the IndexOf calls below throw NullReferenceException
            // after this reset has already happened.
            GRIB_DATATYPE_ERROR = 0;
            FILE_TYPE_NAME = "";
            SECTION0_DATA = null;
            SECTION1_DATA = null;
            SECTION2_DATA = null;
            SECTION3_DATA = null;
            SECTION4_DATA = null;
            SECTION5_DATA = null;
            SECTION6_DATA = null;
            SECTION7_DATA = null;
            SECTION8_DATA = null;
            SECTION0_CASE = "";
            SECTION1_CASE = "";
            SECTION2_CASE = "";
            SECTION3_CASE = "";
            SECTION4_CASE = "";
            SECTION5_CASE = "";
            SECTION6_CASE = "";
            SECTION7_CASE = "";
            SECTION8_CASE = "";
            // Zero marks "no pattern matched yet". Each program case tests for it after its
            // pattern checks.
            GRIB_DATATYPE_NUMBER = 0;
            // The first switch turns the filename into a data-type number. Within a case the if
            // tests are independent, so every pattern is tried and the last one that matches
            // decides the number. Most tests use IndexOf(...)>0, which rejects a pattern that
            // starts at index 0 of the filename. Only case 10 and the "GANAL_JP_" test use >=0.
            switch( GRIB_PROGTYPE_NUMBER )
            {
			case 1:
                //アメダス
                GRIB_DATATYPE_NUMBER = 0;
                //解析雨量値(毎時_降水短時間予報_00分)
                if( aFilename.IndexOf( "_SRF_GPV_Ggis1km_Prr60lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 1;
                }
                //解析雨量値(毎時_降水短時間予報_30分)
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 1;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 1;
                }
                break;
			case 2:
                //降水量予測値
                GRIB_DATATYPE_NUMBER = 0;
                //解析雨量値(毎時_降水短時間予報_00分)
                if( aFilename.IndexOf( "_SRF_GPV_Ggis1km_Prr60lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 1;
                }
                //降水量予報値(毎時_降水短時間予報_00分)
                if( aFilename.IndexOf( "_SRF_GPV_Ggis1km_Prr60lv_FH01-06_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //解析雨量値(毎時_降水短時間予報_30分)
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 1;
                }
                //降水量予報値(毎時_降水短時間予報_30分	1時間以内)
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_FH0010-0100_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //降水量予報値(毎時_降水短時間予報_30分	3時間以内)
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_FH0010-0300_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //降水量予報値(毎時_降水短時間予報_30分	4～6時間以内)
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_FH0310-0600_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 2;
                }
                break;
			case 3:
                //土壌雨量指数 系列(保留中)
                GRIB_DATATYPE_NUMBER = 0;
                //土壌雨量指数(Psw)（速報版）
                if( aFilename.IndexOf( "_Psw_ANAL_" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 3;
                }
                //土壌雨量指標 スイッチ指標(P-swi)（速報版）
                if( aFilename.IndexOf( "_P-swi_ANAL_" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 4;
                }
                //土壌雨量指数(Psw)
                if( aFilename.IndexOf( "_Psw_FH" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 3;
                }
                //土壌雨量指標 スイッチ指標(P-swi)
                if( aFilename.IndexOf( "_P-swi_FH" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 4;
                }
                //土壌雨量指数(Psw)（速報版）
                if( aFilename.IndexOf( "_SRF_GPV_Gll5km_Psw_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 3;
                }
                //土壌雨量指数(Psw)
                if( aFilename.IndexOf( "_SRF_GPV_Gll5km_Psw_FH01-06_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 3;
                }
                //土壌雨量指数(P-swi)（速報版）
                if( aFilename.IndexOf( "_SRF_GPV_Gll5km_P-swi_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 4;
                }
                //土壌雨量指数(P-swi)
                if( aFilename.IndexOf( "_SRF_GPV_Gll5km_P-swi_FH01-06_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 4;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 3;
                }
                break;
			case 4:
                //土砂災害警戒判定メッシュ
                GRIB_DATATYPE_NUMBER = 0;
                //土壌雨量指数(実況・指数)
                if( aFilename.IndexOf( "_MET_INF_Jdosha_Ggis" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 5;
                }
                //土壌雨量指数(実況・指数)
                if( aFilename.IndexOf( "_MET_INF_Jdosha_Ggis5km_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 5;
                }
                //土壌雨量指数(予測)
                if( aFilename.IndexOf( "_MET_INF_Jdosha_Ggis1km_FH00-03_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 5;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 5;
                }
                break;
			case 5:
                //全国合成レーダー
                GRIB_DATATYPE_NUMBER = 0;
                //全国合成レーダ 系列
                if( aFilename.IndexOf( "_RDR_JMAGPV_Gll" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 6;
                }
                //全国合成レーダ 系列
                if( aFilename.IndexOf( "_RDR_JMAGPV_Ggis" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 6;
                }
                //一時間高分解能データ
                if( aFilename.IndexOf( "_RDR_JMAGPV_Gll2p5km_Phhlv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 6;
                }
                //分解能1km毎の２０分間隔推計値
                if( aFilename.IndexOf( "_RDR_JMAGPV_Ggis1km_Prr10lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 6;
                }
                //分解能1km毎の１０分間隔推計値
                if( aFilename.IndexOf( "_RDR_JMAGPV_Ggis1km_Prr05lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 6;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 6;
                }
                break;
			case 6:
                //GSM(日本域)客観解析データ
                GRIB_DATATYPE_NUMBER = 0;
                //GSM(日本域)客観解析データ
                if( aFilename.IndexOf( "GANAL_JP_" )>=0 && aFilename.IndexOf( ".grb2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域）
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_Lsurf_FD" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域）
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_L-pall_FD" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域）海の波
                if( aFilename.IndexOf( "_GWM_GPV_Rgl_" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0000-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_Lsurf_FD0000-0312_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0315-0800
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_Lsurf_FD0315-0800_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0803-1100
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_Lsurf_FD0803-1100_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0000-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_L-pall_FD0000-0312_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0318-0800
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_L-pall_FD0318-0800_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0806-1100
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_L-pall_FD0806-1100_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0000-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0000_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0006-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0006_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0012-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0012_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0018-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0018_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0100-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0100_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0106-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0106_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0112-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0112_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0118-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0118_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0200-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0200_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0206-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0206_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0212-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0212_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0218-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0218_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0300-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0300_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0306-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0306_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域) FD0312-0312
                if( aFilename.IndexOf( "_GSM_GPV_Rgl_FD0312_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //GSM 全球数値予報モデルGPV(日本域）海の波 FD0000-0312
                if( aFilename.IndexOf( "_GWM_GPV_Rgl_Gll0p5deg_FD0000-0312_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 7;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 7;
                }
                break;
			case 7:
                //MSM メソ値予報モデル 系列(本作業には影響しない)
                GRIB_DATATYPE_NUMBER = 0;
                //MSM メソ値予報モデル 系列
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_Lsurf_FH" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル 系列
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_L-pall_FH" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル FH00-15
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_Lsurf_FH00-15_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル FH16-33
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_Lsurf_FH16-33_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル FH34-39
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_Lsurf_FH34-39_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル FH00-15
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_L-pall_FH00-15_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル FH18-33
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_L-pall_FH18-33_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //MSM メソ値予報モデル FH36-39
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_L-pall_FH36-39_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 8;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 8;
                }
                break;
			case 8:
                //CWM(日本域)沿岸波浪数値予報モデル 系列
                GRIB_DATATYPE_NUMBER = 0;
                //CWM(日本域)沿岸波浪数値予報モデル 系列
                if( aFilename.IndexOf( "_CWM_GPV_Rjp_" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 9;
                }
                //CWM(日本域)沿岸波浪数値予報モデル FD0000-0300
                if( aFilename.IndexOf( "_CWM_GPV_Rjp_Gll0p05deg_FD0000-0300_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 9;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 9;
                }
                break;
			case 9:
                //1km メッシュ解析雨量・降水短時間予報GPV 系列
                GRIB_DATATYPE_NUMBER = 0;
                //1km メッシュ解析雨量・降水短時間予報GPV
                if( aFilename.IndexOf( "_SRF_GPV_Ggis1km_Prr60lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 1;
                }
                //1km メッシュ解析雨量・降水短時間予報GPV
                if( aFilename.IndexOf( "_SRF_GPV_Ggis1km_Prr60lv_FH01-06_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //1km メッシュ解析雨量・降水短時間予報GPV
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_ANAL_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 1;
                }
                //1km メッシュ解析雨量・降水短時間予報GPV　1時間以内
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_FH0010-0100_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //1km メッシュ解析雨量・降水短時間予報GPV 3時間以内
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_FH0010-0300_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //1km メッシュ解析雨量・降水短時間予報GPV 4～6時間以内
                if( aFilename.IndexOf( "_NOWC_GPV_Ggis1km_Prr10lv_FH0310-0600_grib2" )>0 )
                {
                    GRIB_DATATYPE_NUMBER = 2;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 2;
                }
                break;
			case 10:
                //局地数値予報モデルGPV 系列
                GRIB_DATATYPE_NUMBER = 0;
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0000_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0030_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0100_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0130_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0200_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0230_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0300_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0330_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0400_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0430_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0500_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0530_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0600_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0630_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0700_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0730_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0800_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0830_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_Lsurf_FH0900_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 10;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0000_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0100_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0200_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0300_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0400_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0500_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0600_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0700_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0800_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //局地数値予報モデルGPV
                if( aFilename.IndexOf( "LFM_GPV_Rjp_L-pall_FH0900_grib2" )>=0 )
                {
                    GRIB_DATATYPE_NUMBER = 11;
                }
                //SYSTEM_ERROR
                if( GRIB_DATATYPE_NUMBER==0 )
                {
                    GRIB_DATATYPE_ERROR = -9000; //※エラー
                    GRIB_DATATYPE_NUMBER = 10;
                }
                break;
			default:
                // This branch is reached when GRIB_PROGTYPE_NUMBER is outside 1 to 10, for example
                // when Select_Application_Type failed. The number 0 then sends the second switch
                // to its default branch too, so nothing is loaded.
                GRIB_DATATYPE_ERROR = -9000; //※エラー
                GRIB_DATATYPE_NUMBER = 0;
                retSelect_Grib_DataType = false;
                break;
            }
            // GRIB_DATATYPE_NUMBER
            switch( GRIB_DATATYPE_NUMBER )
            {
			case 1:
                // Data type 1 is reached from programs 1, 2 and 9, and from the program-1
                // fallback.
                FILE_TYPE_NAME = TYPE_NAME01;
                SECTION0_DATA = TYPE_BYTES01[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES01[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES01[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES01[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES01[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES01[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES01[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES01[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES01[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE01[0];
                SECTION1_CASE = TYPE_CASE01[1];
                SECTION2_CASE = TYPE_CASE01[2];
                SECTION3_CASE = TYPE_CASE01[3];
                SECTION4_CASE = TYPE_CASE01[4];
                SECTION5_CASE = TYPE_CASE01[5];
                SECTION6_CASE = TYPE_CASE01[6];
                SECTION7_CASE = TYPE_CASE01[7];
                SECTION8_CASE = TYPE_CASE01[8];
                retSelect_Grib_DataType = true;
                break;
			case 2:
                // Data type 2 is reached from forecast names under programs 2 and 9, and from
                // their fallbacks.
                FILE_TYPE_NAME = TYPE_NAME02;
                SECTION0_DATA = TYPE_BYTES02[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES02[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES02[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES02[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES02[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES02[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES02[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES02[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES02[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE02[0];
                SECTION1_CASE = TYPE_CASE02[1];
                SECTION2_CASE = TYPE_CASE02[2];
                SECTION3_CASE = TYPE_CASE02[3];
                SECTION4_CASE = TYPE_CASE02[4];
                SECTION5_CASE = TYPE_CASE02[5];
                SECTION6_CASE = TYPE_CASE02[6];
                SECTION7_CASE = TYPE_CASE02[7];
                SECTION8_CASE = TYPE_CASE02[8];
                retSelect_Grib_DataType = true;
                break;
			case 3:
                // Data type 3 is reached only from program 3.
                FILE_TYPE_NAME = TYPE_NAME03;
                SECTION0_DATA = TYPE_BYTES03[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES03[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES03[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES03[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES03[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES03[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES03[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES03[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES03[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE03[0];
                SECTION1_CASE = TYPE_CASE03[1];
                SECTION2_CASE = TYPE_CASE03[2];
                SECTION3_CASE = TYPE_CASE03[3];
                SECTION4_CASE = TYPE_CASE03[4];
                SECTION5_CASE = TYPE_CASE03[5];
                SECTION6_CASE = TYPE_CASE03[6];
                SECTION7_CASE = TYPE_CASE03[7];
                SECTION8_CASE = TYPE_CASE03[8];
                retSelect_Grib_DataType = true;
                break;
			case 4:
                // Data type 4 is reached only from "_P-swi_" names under program 3.
                FILE_TYPE_NAME = TYPE_NAME04;
                SECTION0_DATA = TYPE_BYTES04[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES04[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES04[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES04[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES04[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES04[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES04[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES04[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES04[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE04[0];
                SECTION1_CASE = TYPE_CASE04[1];
                SECTION2_CASE = TYPE_CASE04[2];
                SECTION3_CASE = TYPE_CASE04[3];
                SECTION4_CASE = TYPE_CASE04[4];
                SECTION5_CASE = TYPE_CASE04[5];
                SECTION6_CASE = TYPE_CASE04[6];
                SECTION7_CASE = TYPE_CASE04[7];
                SECTION8_CASE = TYPE_CASE04[8];
                retSelect_Grib_DataType = true;
                break;
			case 5:
                // Data type 5 is reached only from program 4.
                FILE_TYPE_NAME = TYPE_NAME05;
                SECTION0_DATA = TYPE_BYTES05[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES05[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES05[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES05[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES05[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES05[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES05[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES05[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES05[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE05[0];
                SECTION1_CASE = TYPE_CASE05[1];
                SECTION2_CASE = TYPE_CASE05[2];
                SECTION3_CASE = TYPE_CASE05[3];
                SECTION4_CASE = TYPE_CASE05[4];
                SECTION5_CASE = TYPE_CASE05[5];
                SECTION6_CASE = TYPE_CASE05[6];
                SECTION7_CASE = TYPE_CASE05[7];
                SECTION8_CASE = TYPE_CASE05[8];
                retSelect_Grib_DataType = true;
                break;
			case 6:
                // Data type 6 is reached only from program 5. Its tables carry the same strings as
                // tables 01.
                FILE_TYPE_NAME = TYPE_NAME06;
                SECTION0_DATA = TYPE_BYTES06[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES06[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES06[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES06[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES06[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES06[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES06[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES06[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES06[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE06[0];
                SECTION1_CASE = TYPE_CASE06[1];
                SECTION2_CASE = TYPE_CASE06[2];
                SECTION3_CASE = TYPE_CASE06[3];
                SECTION4_CASE = TYPE_CASE06[4];
                SECTION5_CASE = TYPE_CASE06[5];
                SECTION6_CASE = TYPE_CASE06[6];
                SECTION7_CASE = TYPE_CASE06[7];
                SECTION8_CASE = TYPE_CASE06[8];
                retSelect_Grib_DataType = true;
                break;
			case 7:
                //GSM 全球数値予報モデルGPV(日本域) 気圧面
                if( aFilename.IndexOf( "_GSM_GPV_Rjp_L-pall_FD" )>0 )
                {
                    FILE_TYPE_NAME = TYPE_NAME07A;
                    SECTION0_DATA = TYPE_BYTES07A[0].ToCharArray();
                    SECTION1_DATA = TYPE_BYTES07A[1].ToCharArray();
                    SECTION2_DATA = TYPE_BYTES07A[2].ToCharArray();
                    SECTION3_DATA = TYPE_BYTES07A[3].ToCharArray();
                    SECTION4_DATA = TYPE_BYTES07A[4].ToCharArray();
                    SECTION5_DATA = TYPE_BYTES07A[5].ToCharArray();
                    SECTION6_DATA = TYPE_BYTES07A[6].ToCharArray();
                    SECTION7_DATA = TYPE_BYTES07A[7].ToCharArray();
                    SECTION8_DATA = TYPE_BYTES07A[8].ToCharArray();
                    SECTION0_CASE = TYPE_CASE07A[0];
                    SECTION1_CASE = TYPE_CASE07A[1];
                    SECTION2_CASE = TYPE_CASE07A[2];
                    SECTION3_CASE = TYPE_CASE07A[3];
                    SECTION4_CASE = TYPE_CASE07A[4];
                    SECTION5_CASE = TYPE_CASE07A[5];
                    SECTION6_CASE = TYPE_CASE07A[6];
                    SECTION7_CASE = TYPE_CASE07A[7];
                    SECTION8_CASE = TYPE_CASE07A[8];
                    retSelect_Grib_DataType = true;
                    break;
                }
                FILE_TYPE_NAME = TYPE_NAME07;
                SECTION0_DATA = TYPE_BYTES07[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES07[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES07[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES07[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES07[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES07[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES07[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES07[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES07[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE07[0];
                SECTION1_CASE = TYPE_CASE07[1];
                SECTION2_CASE = TYPE_CASE07[2];
                SECTION3_CASE = TYPE_CASE07[3];
                SECTION4_CASE = TYPE_CASE07[4];
                SECTION5_CASE = TYPE_CASE07[5];
                SECTION6_CASE = TYPE_CASE07[6];
                SECTION7_CASE = TYPE_CASE07[7];
                SECTION8_CASE = TYPE_CASE07[8];
                retSelect_Grib_DataType = true;
                break;
			case 8:
                //MSM メソ値予報モデル 気圧面
                if( aFilename.IndexOf( "_MSM_GPV_Rjp_L-pall_FH" )>0 )
                {
                    FILE_TYPE_NAME = TYPE_NAME08A;
                    SECTION0_DATA = TYPE_BYTES08A[0].ToCharArray();
                    SECTION1_DATA = TYPE_BYTES08A[1].ToCharArray();
                    SECTION2_DATA = TYPE_BYTES08A[2].ToCharArray();
                    SECTION3_DATA = TYPE_BYTES08A[3].ToCharArray();
                    SECTION4_DATA = TYPE_BYTES08A[4].ToCharArray();
                    SECTION5_DATA = TYPE_BYTES08A[5].ToCharArray();
                    SECTION6_DATA = TYPE_BYTES08A[6].ToCharArray();
                    SECTION7_DATA = TYPE_BYTES08A[7].ToCharArray();
                    SECTION8_DATA = TYPE_BYTES08A[8].ToCharArray();
                    SECTION0_CASE = TYPE_CASE08A[0];
                    SECTION1_CASE = TYPE_CASE08A[1];
                    SECTION2_CASE = TYPE_CASE08A[2];
                    SECTION3_CASE = TYPE_CASE08A[3];
                    SECTION4_CASE = TYPE_CASE08A[4];
                    SECTION5_CASE = TYPE_CASE08A[5];
                    SECTION6_CASE = TYPE_CASE08A[6];
                    SECTION7_CASE = TYPE_CASE08A[7];
                    SECTION8_CASE = TYPE_CASE08A[8];
                    retSelect_Grib_DataType = true;
                    break;
                }
                FILE_TYPE_NAME = TYPE_NAME08;
                SECTION0_DATA = TYPE_BYTES08[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES08[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES08[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES08[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES08[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES08[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES08[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES08[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES08[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE08[0];
                SECTION1_CASE = TYPE_CASE08[1];
                SECTION2_CASE = TYPE_CASE08[2];
                SECTION3_CASE = TYPE_CASE08[3];
                SECTION4_CASE = TYPE_CASE08[4];
                SECTION5_CASE = TYPE_CASE08[5];
                SECTION6_CASE = TYPE_CASE08[6];
                SECTION7_CASE = TYPE_CASE08[7];
                SECTION8_CASE = TYPE_CASE08[8];
                retSelect_Grib_DataType = true;
                break;
			case 9:
                // Data type 9 is reached only from program 8.
                FILE_TYPE_NAME = TYPE_NAME09;
                SECTION0_DATA = TYPE_BYTES09[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES09[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES09[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES09[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES09[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES09[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES09[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES09[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES09[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE09[0];
                SECTION1_CASE = TYPE_CASE09[1];
                SECTION2_CASE = TYPE_CASE09[2];
                SECTION3_CASE = TYPE_CASE09[3];
                SECTION4_CASE = TYPE_CASE09[4];
                SECTION5_CASE = TYPE_CASE09[5];
                SECTION6_CASE = TYPE_CASE09[6];
                SECTION7_CASE = TYPE_CASE09[7];
                SECTION8_CASE = TYPE_CASE09[8];
                retSelect_Grib_DataType = true;
                break;
			case 10:
                // Data type 10 is reached from "Lsurf" names under program 10 and from that
                // program's fallback.
                FILE_TYPE_NAME = TYPE_NAME10;
                SECTION0_DATA = TYPE_BYTES10[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES10[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES10[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES10[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES10[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES10[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES10[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES10[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES10[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE10[0];
                SECTION1_CASE = TYPE_CASE10[1];
                SECTION2_CASE = TYPE_CASE10[2];
                SECTION3_CASE = TYPE_CASE10[3];
                SECTION4_CASE = TYPE_CASE10[4];
                SECTION5_CASE = TYPE_CASE10[5];
                SECTION6_CASE = TYPE_CASE10[6];
                SECTION7_CASE = TYPE_CASE10[7];
                SECTION8_CASE = TYPE_CASE10[8];
                retSelect_Grib_DataType = true;
                break;
			case 11:
                // Data type 11 is reached only from listed "L-pall" names under program 10.
                // Because the first switch chose the number, this case does not need to check the
                // filename again.
                FILE_TYPE_NAME = TYPE_NAME10A;
                SECTION0_DATA = TYPE_BYTES10A[0].ToCharArray();
                SECTION1_DATA = TYPE_BYTES10A[1].ToCharArray();
                SECTION2_DATA = TYPE_BYTES10A[2].ToCharArray();
                SECTION3_DATA = TYPE_BYTES10A[3].ToCharArray();
                SECTION4_DATA = TYPE_BYTES10A[4].ToCharArray();
                SECTION5_DATA = TYPE_BYTES10A[5].ToCharArray();
                SECTION6_DATA = TYPE_BYTES10A[6].ToCharArray();
                SECTION7_DATA = TYPE_BYTES10A[7].ToCharArray();
                SECTION8_DATA = TYPE_BYTES10A[8].ToCharArray();
                SECTION0_CASE = TYPE_CASE10A[0];
                SECTION1_CASE = TYPE_CASE10A[1];
                SECTION2_CASE = TYPE_CASE10A[2];
                SECTION3_CASE = TYPE_CASE10A[3];
                SECTION4_CASE = TYPE_CASE10A[4];
                SECTION5_CASE = TYPE_CASE10A[5];
                SECTION6_CASE = TYPE_CASE10A[6];
                SECTION7_CASE = TYPE_CASE10A[7];
                SECTION8_CASE = TYPE_CASE10A[8];
                retSelect_Grib_DataType = true;
                break;
			default:
                // Only the number 0 from the first switch's default branch reaches here. The
                // program cases never leave 0 behind, because each of them falls back to a default
                // type.
                GRIB_DATATYPE_ERROR = -9000; //※エラー
                GRIB_DATATYPE_NUMBER = 0;
                retSelect_Grib_DataType = false;
                break;
            }
            // A true result means a table was loaded, but GRIB_DATATYPE_ERROR may still be -9000
            // if the filename matched no pattern and a default type was used.
            return retSelect_Grib_DataType;
        }
    }
}
