/*
 * Holds the shared static state and entry points that convert GRIB2 files, and CSV files, into
 * output files. Each public Core_* entry copies its arguments into matching static fields and
 * passes a parameterless worker, with a string label, to RunParallelGRIBCore; the worker reads
 * those fields back. The GRIB2 workers drive clsGrib2Control and the Grib2Section readers over the
 * open stream clsGrib2Control.raf, then call FileRead_GRIB2_HeaderDataCore, Make_Time_Data,
 * Write_GRIB2_Convert_DataCore2 and a writer delegate. Grid extents such as gIdo_Start and
 * gKeido_End, the time table gGRIB_TimeTable and ERROR_CODE are static and shared, so each run
 * reads and overwrites the values the previous run left.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {

        /// <summary>
        /// Set to 9010 when Read_GRIB2_DataFileACore catches an exception and to 9020 in
        /// Read_GRIB2_DataFileSCore and Read_CSV_DataFileSCore. Those workers return -9999 at the
        /// same moment, so this field is what tells the paths apart. Nothing in these workers sets
        /// it back to 0, so it keeps the code of the last failure.
        /// </summary>
        public static int ERROR_CODE = 0;
        public static int FILETYPE_CSV_FLAG = 0;
        
        public static double gGrib_NG_Data = -9999;
        public static string gGrib_MASTER_FILE_STR = "";
        public static string gGrib_JAPAN_FILE_DATETIME_STR = "";
        public static string gGrib_DateTime = "";

        public static string gGrib_DateYYYY = "";
        public static string gGrib_DateMMMM = "";
        public static string gGrib_DateDDDD = "";
        public static string gGrib_DateHHHH = "";
        public static string gGrib_Datemmmm = "";

        public static string gWRITE_DATETIME_A = "";
        public static string gWRITE_DATETIME_S = "";
        public static string gWRITE_DATETIME_TM = "";
        public static string gWRITE_DATETIME_TMIDO = "";
        public static string gWRITE_DATETIME_TMKEIDO = "";
        public static string gWRITE_DATETIME_MESH = "";

        public static int gHourIndex_MaxCnt = 0;
        /// <summary>
        /// Passed by ref to Make_Time_Data, which may therefore replace the array itself.
        /// Read_GRIB2_DataFileSCore rebuilds it for every selected record, so after a run it
        /// matches the last record written.
        /// </summary>
        public static string[] gGRIB_TimeTable;

        //------------------------------------------------------------------------------------
        //--- 経度データ開始
        //------------------------------------------------------------------------------------
        public static double gKeido_Start = 0;
        public static double gKeido_Dt = 0;
        public static int gKeido_Cnt = 0;
        /// <summary>
        /// gKeido_Start and gKeido_End are the fallback Keido bounds: Read_GRIB2_DataFileSCore and
        /// Read_CSV_DataFileSCore copy them in when a caller passes 0 for both the Keido start and
        /// the Keido end.
        /// </summary>
        public static double gKeido_End = 0;
        public static double gKeido_Delta = 0;
        //------------------------------------------------------------------------------------
        //--- 緯度データ開始
        //------------------------------------------------------------------------------------
        public static double gIdo_Start = 0;
        public static double gIdo_Dt = 0;
        public static int gIdo_Cnt = 0;
        /// <summary>
        /// gIdo_Start and gIdo_End play the same fallback role for the Ido bounds when a caller
        /// passes 0 for both of them.
        /// </summary>
        public static double gIdo_End = 0;
        public static double gIdo_Delta = 0;
        //------------------------------------------------------------------------------------
        //---
        //------------------------------------------------------------------------------------
        public static double[] gKeido_XYData;
        public static double[] gIdo_XYData;

        public static double[,] gGrib_Data;

        public static int LevelData_Cnt = 0;
        public static double LevelData_Fact = 1;
        public static double[] LevelData;

        //------------------------------------------------------------------------------------
        //---- 0：CVS 1:バイナリ
        //------------------------------------------------------------------------------------
        public static int gOutPut_Type = 0;
        //------------------------------------------------------------------------------------
        //---- 緯度経度総数
        //------------------------------------------------------------------------------------
        public static int gDIdoCnt = 0;
        public static int gDKeidoCnt = 0;
        //------------------------------------------------------------------------------------
        //-----
        //------------------------------------------------------------------------------------
        public static int gSECTION4_MAXCnt = 0;
        //------------------------------------------------------------------------------------
        //----
        //------------------------------------------------------------------------------------
        public static int gData_GeMaxDataCnt = 0;
        public static double[] gData_GeMaxData;
        public static string CSV_FILE_HEADERSStr = "";

        public static bool START_GRIB_FLAG = false;
        public static bool START_GRIBTIME_FLAG = false;
        
        public static int FILE_WTITE_APPEND_FLAG = 0;

        //------------------------------------------------------------------------------------
        //--- メッシュ用
        //------------------------------------------------------------------------------------
        public static int gDIdoCntMESH = 0;
        public static int gDKeidoCntMESH = 0;

        public static double[] gIdo_XYData_MESH;
        public static double[] gKeido_XYData_MESH;

        public static int gIdo_Cnt_MESH = 3360;
        public static int gKeido_Cnt_MESH = 2560;

        public static double gIdo_Delta_MESH = 0;
        public static double gKeido_Delta_MESH = 0;

        public static double gIdo_Dt_MESH = 0;
        public static double gKeido_Dt_MESH = 0;

        public static double gIdoDataSt_DEF_MESH1 = 0;
        public static double gIdoDataEd_DEF_MESH1 = 0;
        public static double gKeidoDataSt_DEF_MESH1 = 0;
        public static double gKeidoDataEd_DEF_MESH1 = 0;
        public static double gIdoDataCenter_MESH1 = 0;
        public static double gKeidoDataCenter_MESH1 = 0;

        public static double gIdoDataCenter_MESH2 = 0;
        public static double gKeidoDataCenter_MESH2 = 0;

        public static double gIdoDataCenter_MESH3 = 0;
        public static double gKeidoDataCenter_MESH3 = 0;

        //------------------------------------------------------------------------------------
        //--- GRIB2 実数　通常処理
        //------------------------------------------------------------------------------------
        public static string Core_Read_GRIB2_DataFileA_InFileCore = "";
        /// <summary>
        /// These fields carry the arguments of Core_Read_GRIB2_DataFileA to
        /// Read_GRIB2_DataFileACore, because the worker handed to RunParallelGRIBCore takes no
        /// parameters. Each call overwrites them, so they hold only the most recent request.
        /// </summary>
        public static string Core_Read_GRIB2_DataFileA_OutFileCore = "";
        public static int Core_Read_GRIB2_DataFileA_SkipCntCore = 0;
        public static int Core_Read_GRIB2_DataFileA_InfoFlagCore = 0;
        /// <summary>
        /// Stores its four arguments, then dispatches the worker. The method returns nothing, so
        /// the worker's return code does not reach the caller through it; failures show up in
        /// ERROR_CODE.
        /// </summary>
        public static void Core_Read_GRIB2_DataFileA(string aInFile, string aOutFile, int aSkipCnt, int aInfoFlag)
        {
            Core_Read_GRIB2_DataFileA_InFileCore = aInFile;
            Core_Read_GRIB2_DataFileA_OutFileCore = aOutFile;
            Core_Read_GRIB2_DataFileA_SkipCntCore = aSkipCnt;
            Core_Read_GRIB2_DataFileA_InfoFlagCore = aInfoFlag;
            // The fields above must be assigned before this call, since the worker reads them
            // rather than receiving arguments. The label names the entry point for
            // RunParallelGRIBCore.
            RunParallelGRIBCore(Read_GRIB2_DataFileACore, "Core_Read_GRIB2_DataFileA");
        }
        //------------------------------------------------------------------------------------
        //--- GRIB2 実数　範囲指定
        //------------------------------------------------------------------------------------
        public static string Core_Read_GRIB2_DataFileS_InFileCore = "";
        /// <summary>
        /// Arguments of Core_Read_GRIB2_DataFileS, read back by Read_GRIB2_DataFileSCore; a later
        /// call overwrites them.
        /// </summary>
        public static string Core_Read_GRIB2_DataFileS_OutFileCore = "";
        public static int Core_Read_GRIB2_DataFileS_SkipCntCore = 0;
        public static int Core_Read_GRIB2_DataFileS_InfoFlagCore = 0;
        public static double Core_Read_GRIB2_DataFileS_Ido_Start = 0;
        public static double Core_Read_GRIB2_DataFileS_Keido_Start = 0;
        public static double Core_Read_GRIB2_DataFileS_Ido_End = 0;
        public static double Core_Read_GRIB2_DataFileS_Keido_End = 0;
        /// <summary>
        /// aSkipCnt is the zero-based index of the last record the worker walks, and 9999 also
        /// switches section 7 to its non-output read. Passing 0 for both Ido bounds or both Keido
        /// bounds makes the worker use the grid extents gIdo_Start/gIdo_End or
        /// gKeido_Start/gKeido_End instead.
        /// </summary>
        public static void Core_Read_GRIB2_DataFileS(string aInFile, string aOutFile, int aSkipCnt, int aInfoFlag, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End)
        {
            Core_Read_GRIB2_DataFileS_InFileCore = aInFile;
            Core_Read_GRIB2_DataFileS_OutFileCore = aOutFile;
            Core_Read_GRIB2_DataFileS_SkipCntCore = aSkipCnt;
            Core_Read_GRIB2_DataFileS_InfoFlagCore = aInfoFlag;
            Core_Read_GRIB2_DataFileS_Ido_Start = aIdo_Start;
            Core_Read_GRIB2_DataFileS_Keido_Start = aKeido_Start;
            Core_Read_GRIB2_DataFileS_Ido_End = aIdo_End;
            Core_Read_GRIB2_DataFileS_Keido_End = aKeido_End;

            RunParallelGRIBCore(Read_GRIB2_DataFileSCore, "Core_Read_GRIB2_DataFileS");

        }
        //------------------------------------------------------------------------------------
        //--- CSV 指定範囲出力
        //------------------------------------------------------------------------------------
        public static int Core_Read_CSV_DataFileS_AppNumberCore = 0;
        /// <summary>
        /// Arguments of Core_Read_CSV_DataFileS, read back by Read_CSV_DataFileSCore.
        /// </summary>
        public static string Core_Read_CSV_DataFileS_InFileCore = "";
        public static string Core_Read_CSV_DataFileS_OutFileCore = "";
        public static int Core_Read_CSV_DataFileS_ReadFlagCore = 0;
        public static double Core_Read_CSV_DataFileS_Ido_Start = 0;
        public static double Core_Read_CSV_DataFileS_Keido_Start = 0;
        public static double Core_Read_CSV_DataFileS_Ido_End = 0;
        public static double Core_Read_CSV_DataFileS_Keido_End = 0;
        /// <summary>
        /// Chooses the writer in Read_CSV_DataFileSCore. 1 selects Write_GRIB2_DataTMIDO and 2
        /// selects Write_GRIB2_DataTMKEIDO. Any other value selects Write_GRIB2_DataTM, and only 0
        /// adds Write_GRIB2_DataTM_TIME after it. Core_Read_CSV_DataFileS does not assign it, so it
        /// keeps whatever was last set, 0 by default.
        /// </summary>
        public static int Core_Read_CSV_DataFileS_OutType = 0;
        /// <summary>
        /// Same store-then-dispatch pattern as the GRIB2 entries. The worker forwards aAppNumber
        /// and aReadFlag unchanged to Core_FileRead_CSV_Data.
        /// </summary>
        public static void Core_Read_CSV_DataFileS(int aAppNumber, string aInFile, string aOutFile, int aReadFlag, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End)
        {
            Core_Read_CSV_DataFileS_AppNumberCore = aAppNumber;
            Core_Read_CSV_DataFileS_InFileCore = aInFile;
            Core_Read_CSV_DataFileS_OutFileCore = aOutFile;
            Core_Read_CSV_DataFileS_ReadFlagCore = aReadFlag;
            Core_Read_CSV_DataFileS_Ido_Start = aIdo_Start;
            Core_Read_CSV_DataFileS_Keido_Start = aKeido_Start;
            Core_Read_CSV_DataFileS_Ido_End = aIdo_End;
            Core_Read_CSV_DataFileS_Keido_End = aKeido_End;
            RunParallelGRIBCore(Read_CSV_DataFileSCore, "Core_Read_CSV_DataFileS");
        }
        //------------------------------------------------------------------------------------
        //--- GRIB2 実数　TM出力
        //------------------------------------------------------------------------------------
        public static string Core_Read_GRIB2_DataFileTM_InFileCore = "";
        /// <summary>
        /// Arguments of Core_Read_GRIB2_DataFileTM for Read_GRIB2_DataFileTMCore, laid out like the
        /// range fields of the S entry.
        /// </summary>
        public static string Core_Read_GRIB2_DataFileTM_OutFileCore = "";
        public static int Core_Read_GRIB2_DataFileTM_SkipCntCore = 0;
        public static int Core_Read_GRIB2_DataFileTM_InfoFlagCore = 0;
        public static double Core_Read_GRIB2_DataFileTM_Ido_Start = 0;
        public static double Core_Read_GRIB2_DataFileTM_Keido_Start = 0;
        public static double Core_Read_GRIB2_DataFileTM_Ido_End = 0;
        public static double Core_Read_GRIB2_DataFileTM_Keido_End = 0;
        /// <summary>
        /// Stores the file names, skip count, info flag and Ido/Keido window, then dispatches
        /// Read_GRIB2_DataFileTMCore under its own label.
        /// </summary>
        public static void Core_Read_GRIB2_DataFileTM(string aInFile, string aOutFile, int aSkipCnt, int aInfoFlag, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End)
        {
            Core_Read_GRIB2_DataFileTM_InFileCore = aInFile;
            Core_Read_GRIB2_DataFileTM_OutFileCore = aOutFile;
            Core_Read_GRIB2_DataFileTM_SkipCntCore = aSkipCnt;
            Core_Read_GRIB2_DataFileTM_InfoFlagCore = aInfoFlag;
            Core_Read_GRIB2_DataFileTM_Ido_Start = aIdo_Start;
            Core_Read_GRIB2_DataFileTM_Keido_Start = aKeido_Start;
            Core_Read_GRIB2_DataFileTM_Ido_End = aIdo_End;
            Core_Read_GRIB2_DataFileTM_Keido_End = aKeido_End;
            RunParallelGRIBCore(Read_GRIB2_DataFileTMCore, "Core_Read_GRIB2_DataFileTM");
        }
        //------------------------------------------------------------------------------------
        //--- GRIB2 実数　TMIDO出力
        //------------------------------------------------------------------------------------
        public static string Core_Read_GRIB2_DataFileTMIDO_InFileCore = "";
        /// <summary>
        /// Arguments of Core_Read_GRIB2_DataFileTMIDO for Read_GRIB2_DataFileTMIDOCore.
        /// </summary>
        public static string Core_Read_GRIB2_DataFileTMIDO_OutFileCore = "";
        public static int Core_Read_GRIB2_DataFileTMIDO_SkipCntCore = 0;
        public static int Core_Read_GRIB2_DataFileTMIDO_InfoFlagCore = 0;
        public static double Core_Read_GRIB2_DataFileTMIDO_Ido_Start = 0;
        public static double Core_Read_GRIB2_DataFileTMIDO_Keido_Start = 0;
        public static double Core_Read_GRIB2_DataFileTMIDO_Ido_End = 0;
        public static double Core_Read_GRIB2_DataFileTMIDO_Keido_End = 0;
        /// <summary>
        /// Same pattern as Core_Read_GRIB2_DataFileTM, dispatching Read_GRIB2_DataFileTMIDOCore.
        /// </summary>
        public static void Core_Read_GRIB2_DataFileTMIDO(string aInFile, string aOutFile, int aSkipCnt, int aInfoFlag, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End)
        {
            Core_Read_GRIB2_DataFileTMIDO_InFileCore = aInFile;
            Core_Read_GRIB2_DataFileTMIDO_OutFileCore = aOutFile;
            Core_Read_GRIB2_DataFileTMIDO_SkipCntCore = aSkipCnt;
            Core_Read_GRIB2_DataFileTMIDO_InfoFlagCore = aInfoFlag;
            Core_Read_GRIB2_DataFileTMIDO_Ido_Start = aIdo_Start;
            Core_Read_GRIB2_DataFileTMIDO_Keido_Start = aKeido_Start;
            Core_Read_GRIB2_DataFileTMIDO_Ido_End = aIdo_End;
            Core_Read_GRIB2_DataFileTMIDO_Keido_End = aKeido_End;
            RunParallelGRIBCore(Read_GRIB2_DataFileTMIDOCore, "Core_Read_GRIB2_DataFileTMIDO");
        }
        //------------------------------------------------------------------------------------
        //--- GRIB2 実数　TMKEIDO出力
        //------------------------------------------------------------------------------------
        public static string Core_Read_GRIB2_DataFileTMKEIDO_InFileCore = "";
        /// <summary>
        /// Arguments of Core_Read_GRIB2_DataFileTMKEIDO for Read_GRIB2_DataFileTMKEIDOCore.
        /// </summary>
        public static string Core_Read_GRIB2_DataFileTMKEIDO_OutFileCore = "";
        public static int Core_Read_GRIB2_DataFileTMKEIDO_SkipCntCore = 0;
        public static int Core_Read_GRIB2_DataFileTMKEIDO_InfoFlagCore = 0;
        public static double Core_Read_GRIB2_DataFileTMKEIDO_Ido_Start = 0;
        public static double Core_Read_GRIB2_DataFileTMKEIDO_Keido_Start = 0;
        public static double Core_Read_GRIB2_DataFileTMKEIDO_Ido_End = 0;
        public static double Core_Read_GRIB2_DataFileTMKEIDO_Keido_End = 0;
        /// <summary>
        /// Same pattern again, dispatching Read_GRIB2_DataFileTMKEIDOCore.
        /// </summary>
        public static void Core_Read_GRIB2_DataFileTMKEIDO(string aInFile, string aOutFile, int aSkipCnt, int aInfoFlag, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End)
        {
            Core_Read_GRIB2_DataFileTMKEIDO_InFileCore = aInFile;
            Core_Read_GRIB2_DataFileTMKEIDO_OutFileCore = aOutFile;
            Core_Read_GRIB2_DataFileTMKEIDO_SkipCntCore = aSkipCnt;
            Core_Read_GRIB2_DataFileTMKEIDO_InfoFlagCore = aInfoFlag;
            Core_Read_GRIB2_DataFileTMKEIDO_Ido_Start = aIdo_Start;
            Core_Read_GRIB2_DataFileTMKEIDO_Keido_Start = aKeido_Start;
            Core_Read_GRIB2_DataFileTMKEIDO_Ido_End = aIdo_End;
            Core_Read_GRIB2_DataFileTMKEIDO_Keido_End = aKeido_End;
            
            RunParallelGRIBCore(Read_GRIB2_DataFileTMKEIDOCore, "Core_Read_GRIB2_DataFileTMKEIDO");
        }
        //------------------------------------------------------------------------------------
        //--- GRIB2 実数　MESH出力
        //------------------------------------------------------------------------------------
        public static string Core_Read_GRIB2_DataFileMESH_InFileCore = "";
        /// <summary>
        /// Arguments of Core_Read_GRIB2_DataFileMESH for Read_GRIB2_DataFileMESHCore, with the mesh
        /// type added.
        /// </summary>
        public static string Core_Read_GRIB2_DataFileMESH_OutFileCore = "";
        public static int Core_Read_GRIB2_DataFileMESH_SkipCntCore = 0;
        public static int Core_Read_GRIB2_DataFileMESH_InfoFlagCore = 0;
        public static double Core_Read_GRIB2_DataFileMESH_Ido_Start = 0;
        public static double Core_Read_GRIB2_DataFileMESH_Keido_Start = 0;
        public static double Core_Read_GRIB2_DataFileMESH_Ido_End = 0;
        public static double Core_Read_GRIB2_DataFileMESH_Keido_End = 0;
        public static int Core_Read_GRIB2_DataFileMESH_MeshType = 0;    // MESH1 MESH2 MESH3
        /// <summary>
        /// Like the other range entries, plus aMeshType, which is stored in
        /// Core_Read_GRIB2_DataFileMESH_MeshType for the worker.
        /// </summary>
        public static void Core_Read_GRIB2_DataFileMESH(string aInFile, string aOutFile, int aSkipCnt, int aInfoFlag, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aMeshType)
        {
            Core_Read_GRIB2_DataFileMESH_InFileCore = aInFile;
            Core_Read_GRIB2_DataFileMESH_OutFileCore = aOutFile;
            Core_Read_GRIB2_DataFileMESH_SkipCntCore = aSkipCnt;
            Core_Read_GRIB2_DataFileMESH_InfoFlagCore = aInfoFlag;
            Core_Read_GRIB2_DataFileMESH_Ido_Start = aIdo_Start;
            Core_Read_GRIB2_DataFileMESH_Keido_Start = aKeido_Start;
            Core_Read_GRIB2_DataFileMESH_Ido_End = aIdo_End;
            Core_Read_GRIB2_DataFileMESH_Keido_End = aKeido_End;
            Core_Read_GRIB2_DataFileMESH_MeshType = aMeshType;
            RunParallelGRIBCore(Read_GRIB2_DataFileMESHCore, "Core_Read_GRIB2_DataFileMESH");
        }

        public static int GRIB2_IdoS_IndexNo = 0;
        public static int GRIB2_IdoE_IndexNo = 0;
        public static int GRIB2_KeidoS_IndexNo = 0;
        public static int GRIB2_KeidoE_IndexNo = 0;
        //------------------------------------------------------------------------------------
        ///'''--- Core_FileRead_GRIB2_HeaderData
        //------------------------------------------------------------------------------------
        public static int Core_FileRead_GRIB2_HeaderData_SkipCnt = 0;
        public static int Core_Count_GRIB_HeaderData_GribSectionCnt = 0;
        //------------------------------------------------------------------------------------
        ///'''--- Core_FileRead_CSV_Data
        //------------------------------------------------------------------------------------
        public static int Core_FileRead_CSV_Data_AppNumber = 0;
        public static string Core_FileRead_CSV_Data_FileName = "";
        public static int Core_FileRead_CSV_Data_ReadFlag = 0;
        //------------------------------------------------------------------------------------
        //--- Core_FileWrite_GRIB2_DataAllXYZ
        //------------------------------------------------------------------------------------
        public static string FileWrite_GRIB_Data_OutFileName;
        public static double FileWrite_GRIB_Data_Ido_Start;
        public static double FileWrite_GRIB_Data_Keido_Start;
        public static double FileWrite_GRIB_Data_Ido_End;
        public static double FileWrite_GRIB_Data_Keido_End;
        public static int FileWrite_GRIB_Data_SkipCnt;
        /// <summary>
        /// Stores the CSV reader's arguments in the Core_FileRead_CSV_Data_* fields and runs
        /// FileRead_CSV_DataCore through RunParallelGRIBCore. Read_CSV_DataFileSCore is itself
        /// passed to RunParallelGRIBCore and calls this, so a second dispatch starts from inside
        /// the first worker.
        /// </summary>
        public static void Core_FileRead_CSV_Data(int aAppNumber, string aInFile, int aReadFlag)
        {
            Core_FileRead_CSV_Data_AppNumber = aAppNumber;
            Core_FileRead_CSV_Data_FileName = aInFile;
            Core_FileRead_CSV_Data_ReadFlag = aReadFlag;
            RunParallelGRIBCore(FileRead_CSV_DataCore, "Core_FileRead_CSV_Data");
        }

        public static string gCSV_DATA_FILE = "";
        public  static string gCSV_MOVE_FILE = "";
        
        /// <summary>
        /// Has no storage of its own. Reads and writes go straight to
        /// GRIB2AppTools.clsCommon.gEXEC_Stop_Flag, so setting either one sets both.
        /// </summary>
        public static bool gEXEC_Stop_Flag { get { return GRIB2AppTools.clsCommon.gEXEC_Stop_Flag; } set { GRIB2AppTools.clsCommon.gEXEC_Stop_Flag = value; } }

        public static string glblDateStStr = "";
        public static string glblDateEdStr = "";


        public static int gGeMaxRain_Flag = 0;
        public static int gAveRain_Flag = 0;

        /// <summary>
        /// Converts a whole GRIB2 file in one pass. clsGrib2Control.GRIB2_ReadData reads it, then
        /// the header fields and time table are built. Write_GRIB2_DataA writes the output only
        /// when aSkipCnt is not the 9999 sentinel and the output name is non-blank. Returns 0 on
        /// success, -9500 when the read fails, -2 when the header read fails and -1 when the time
        /// table fails. Any exception, including a nonzero writer result, gives -9999 with
        /// ERROR_CODE 9010.
        /// </summary>
        public static int Read_GRIB2_DataFileACore()
        {
            string aInFile = Core_Read_GRIB2_DataFileA_InFileCore;
            string aOutFile = Core_Read_GRIB2_DataFileA_OutFileCore;
            int aSkipCnt = Core_Read_GRIB2_DataFileA_SkipCntCore;
            int aInfoFlag = Core_Read_GRIB2_DataFileA_InfoFlagCore;

            try
            {
                // The category-table flag is cleared on every run and raised only for aSkipCnt
                // 9999, so an earlier sentinel run cannot leave it set for a normal conversion.
                clsGrib2Control.GRIB2CATEGORY_TABLE_FLAG = false;
                if (aSkipCnt == 9999) clsGrib2Control.GRIB2CATEGORY_TABLE_FLAG = true;

                // A false result ends the run with -9500 before the header or time table are
                // touched.
                bool ret = clsGrib2Control.GRIB2_ReadData(aInFile, aSkipCnt, aInfoFlag, 1);

                if (!ret) return -9500;

                // The header reader takes its index from this static field, not a parameter, so
                // the field must be assigned before FileRead_GRIB2_HeaderDataCore runs.
                Core_FileRead_GRIB2_HeaderData_SkipCnt = aSkipCnt;
                if (FileRead_GRIB2_HeaderDataCore() != 0)
                {
                    return -2;
                }

                // In this path the header is read before the time table; Read_GRIB2_DataFileSCore
                // builds the time table first.
                if (Make_Time_Data(ref gGRIB_TimeTable) != 0)
                {
                    return -1;
                }

                // With the 9999 sentinel the run ends after reading, header and time table, and
                // writes no output.
                if (aSkipCnt != 9999)
                {
                    if (aOutFile.Trim() != "")
                    {
                        // Write_GRIB2_Convert_DataCore2 is called just before the writer in both
                        // GRIB2 paths shown here; keep that order when adding a writer.
                        Write_GRIB2_Convert_DataCore2();

                        // The writer is called through a GRIB2_ALL_ProcessDelegate. A nonzero
                        // result is turned into an exception, so it ends in the catch block as
                        // -9999.
                        GRIB2_ALL_ProcessDelegate proc = new GRIB2_ALL_ProcessDelegate(Write_GRIB2_DataA);
                        int iRet = proc.Invoke(aOutFile, aInfoFlag, aSkipCnt);
                        if (iRet != 0)
                        {
                            throw new NotSupportedException("Grib2 failed to find data of record");
                        }
                    }
                }

                // Forces a full garbage collection at the end of each successful run.
                System.GC.Collect();

            }
            catch (Exception ex)
            {
                string aB = ex.Message;
                // The exception message is discarded; only ERROR_CODE 9010 and the -9999 return
                // report the failure.
                ERROR_CODE = 9010;
                return -9999;
            }

            return 0;
        }

        /// <summary>
        /// Walks a GRIB2 file record by record over clsGrib2Control.raf, reading sections 0 through
        /// 8 and deciding after each record which sections the next pass repeats. Records whose
        /// clsParameterCategorys.SELECT_OUT entry is 1 get a rebuilt time table and header and a
        /// Write_GRIB2_DataS call for the requested Ido/Keido window. Returns 0 on success, -1 or
        /// -2 for a time-table or header failure, and -9999 with ERROR_CODE 9020 for any exception.
        /// The file is closed on every one of these exits.
        /// </summary>
        public static int Read_GRIB2_DataFileSCore()
        {
            string aInFile = Core_Read_GRIB2_DataFileS_InFileCore;
            string aOutFile = Core_Read_GRIB2_DataFileS_OutFileCore;
            int aSkipCnt = Core_Read_GRIB2_DataFileS_SkipCntCore;
            int aInfoFlag = Core_Read_GRIB2_DataFileS_InfoFlagCore;
            double aIdo_Start = Core_Read_GRIB2_DataFileS_Ido_Start;
            double aKeido_Start = Core_Read_GRIB2_DataFileS_Keido_Start;
            double aIdo_End = Core_Read_GRIB2_DataFileS_Ido_End;
            double aKeido_End = Core_Read_GRIB2_DataFileS_Keido_End;

            // iSelect is 1 when the current record is to be written; it is recomputed at the top
            // of each loop pass.
            int iSelect = 1;
            bool ret = false;

            try
            {
                // A fresh log buffer for each run; every record appends its count and any section
                // 8 details to it.
                clsGrib2Control.GRIB2LOG_DATA = new StringBuilder();

                // Opens the file into clsGrib2Control.raf. Each check below closes the file before
                // throwing, and the catch block turns the exception into -9999.
                ret = clsGrib2Control.GRIB2_Initialize(aInFile);
                if (!ret)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    throw new ApplicationException("Grib2 data type to find end of types");
                }


                if (clsGrib2Control.raf == null)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    throw new ApplicationException("Grib2 called without file");
                }


                bool section8readed;
                // If initialization left the stream past its fourth byte, the position steps back
                // 4 so Read_Section8 re-reads those four bytes as an end marker, and a mismatch
                // aborts the run. At position 4 or less the check is skipped.
                if (clsGrib2Control.raf.Position > 4)
                {
                    clsGrib2Control.raf.Seek((clsGrib2Control.raf.Position - 4), SeekOrigin.Begin);
                    section8readed = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                    if (!section8readed)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find end of record");
                    }
                }

                int i = 0;

                long pos = 0;

                // These two flags choose what the next pass reads: section0readed covers sections
                // 0 and 1, and section2readed covers sections 2 and 3. Both start true because the
                // first record begins a new message.
                bool section0readed = true;
                bool section2readed = true;

                // SECTION4_COUNTS indexes SELECT_OUT, so it restarts at 0 for each file and rises
                // by one for each section 4 read.
                clsGrib2Control.SECTION4_COUNTS = 0;

                while (clsGrib2Control.raf.Position < clsGrib2Control.raf.Length)
                {
                    // Lets the Windows Forms message loop run once per record so the interface
                    // keeps responding on long files.
                    Application.DoEvents();

                    // When GRIB2LOG_FLAG is set, iSelect stays 0 for every record, so the file is
                    // only walked and logged and nothing is written.
                    iSelect = 0;
                    if (!clsGrib2Control.GRIB2LOG_FLAG)
                    {
                        iSelect = clsParameterCategorys.SELECT_OUT[clsGrib2Control.SECTION4_COUNTS];
                    }

                    if (section0readed)
                    {
                        ret = Grib2Section0.Read_Section0(clsGrib2Control.raf);
                        if (!ret)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 0 of record. error code : " + Grib2Section0.ERROR_CODE.ToString());
                        }

                        ret = Grib2Section1.Read_Section1(clsGrib2Control.raf);
                        if (!ret)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 1 of record. error code : " + Grib2Section1.ERROR_CODE.ToString());
                        }
                    }

                    // Cleared after each pass; only the end-of-record handling below turns it back
                    // on.
                    section0readed = false;

                    if (section2readed)
                    {
                        ret = Grib2Section2.Read_Section2(clsGrib2Control.raf);
                        if (!ret)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 2 of record. error code : " + Grib2Section2.ERROR_CODE.ToString());
                        }

                        pos = clsGrib2Control.raf.Position;

                        ret = Grib2Section3.Read_Section3(clsGrib2Control.raf);
                        if (!ret)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 3 of record. error code : " + Grib2Section3.ERROR_CODE.ToString());
                        }
                    }

                    long x4Pos = clsGrib2Control.raf.Position;

                    ret = Grib2Section4.Read_Section4(clsGrib2Control.raf);
                    if (!ret)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 4 of record. error code : " + Grib2Section4.ERROR_CODE.ToString());
                    }

                    // Counted only after section 4 reads successfully, so the next pass looks up
                    // the next SELECT_OUT entry.
                    clsGrib2Control.SECTION4_COUNTS++;

                    ret = Grib2Section5.Read_Section5(clsGrib2Control.raf);
                    if (!ret)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 5 of record. error code : " + Grib2Section5.ERROR_CODE.ToString());
                    }

                    ret = Grib2Section6.Read_Section6(clsGrib2Control.raf);
                    if (!ret)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 6 of record. error code : " + Grib2Section6.ERROR_CODE.ToString());
                    }

                    // Section 7 is read with true only for a selected record in a normal run. With
                    // the 9999 sentinel, or for an unselected record, it is read with false.
                    if (aSkipCnt == 9999)
                    {
                        ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                    }
                    else
                    {
                        if (iSelect == 1)
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, true);
                        }
                        else
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                        }
                    }
                    if (!ret)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 7 of record. error code : " + Grib2Section7.ERROR_CODE.ToString());
                    }

                    // i is zero-based, so the log shows 1 for the first record.
                    clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Record count: {0} ------------", i + 1);
                    clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);


                    // If reading ran past the end of the stream, the log records that the ending
                    // marker is absent, the stream is rewound to 0 and the loop ends. The
                    // selected-record output below is skipped for this record.
                    if (clsGrib2Control.raf.Position > clsGrib2Control.raf.Length)
                    {
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ ending 7777 missing ----------");
                        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                        clsGrib2Control.raf.Seek(0, SeekOrigin.Begin);
                        break;
                    }

                    //------------------------------------------------------------------------------------
                    //the 7777 at the end may be missing on some products
                    //------------------------------------------------------------------------------------
                    int s8 = GribNumbers.int4(clsGrib2Control.raf);
                    // A four-byte value equal to the constant that this branch logs as 7777 closes
                    // a complete message, so the next pass starts again at sections 0 and 1.
                    if (s8 == 926365495)
                    {
                        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ]");
                        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", 7777);
                        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                        section0readed = true;
                        section2readed = true;
                    }
                    else
                    {
                        /*
                        'the 7777 end_of_section may be missing.  The section number
                        'octet that follows is read and, depending upon its value,
                        'decides which sections are read on the next loop.
                        */

                        int section_num = GribNumbers.int1(clsGrib2Control.raf);
                        // Steps back over the four bytes and the one section-number byte just read
                        // (4 + 1 = 5), so the next read starts where the int4 read began.
                        clsGrib2Control.raf.Seek((clsGrib2Control.raf.Position - 5), SeekOrigin.Begin);

                        // A following section 3 means the message continues, so sections 0 and 1
                        // are skipped while the section 2 and 3 reads run again.
                        if (section_num == 3)
                        {
                            section0readed = false;
                            section2readed = true;
                        }
                        else if (section_num == 4)
                        {
                            // A following section 4 reuses the previous sections 2 and 3, so the
                            // next pass starts directly at section 4.
                            section0readed = false;
                            section2readed = false;
                        }
                        else
                        {
                            // For any other section number the stream is back at those four bytes,
                            // and Read_Section8 must accept them as an end marker or the run
                            // aborts.
                            section8readed = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                            if (section8readed)
                            {
                                //read sect 0,1, and 2 on next loop
                                section0readed = true;
                                section2readed = true;
                            }
                            else
                            {
                                clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Read_Section8 error ----------");
                                clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

                                clsGrib2Control.GRIB2_CloseFile();
                                throw new ApplicationException("Grib2 failed to find end of record");
                            }
                        }

                    }  // s8

                    // Output happens only for selected records, and only after the whole record
                    // and its end check have been read.
                    if (iSelect == 1)
                    {
                        if (Make_Time_Data(ref gGRIB_TimeTable) != 0)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            return -1;
                        }

                        // The header reader receives i - 1 through the static field, for example
                        // -1 for the first record and 0 for the second.
                        Core_FileRead_GRIB2_HeaderData_SkipCnt = (i - 1);
                        if (FileRead_GRIB2_HeaderDataCore() != 0)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            return -2;
                        }

                        if (aOutFile.Trim() != "")
                        {
                            Write_GRIB2_Convert_DataCore2();

                            // These locals persist across loop passes. On the first selected
                            // record a 0/0 Ido pair becomes gIdo_Start/gIdo_End, and later records
                            // keep those values unless both extents were 0. Example: with
                            // aIdo_Start = aIdo_End = 0 and gIdo_Start = 20, gIdo_End = 50, this
                            // record and every later one use 20 to 50.
                            if (aIdo_Start == 0 && aIdo_End == 0)
                            {
                                aIdo_Start = gIdo_Start;
                                aIdo_End = gIdo_End;
                            }
                            if (aKeido_Start == 0 && aKeido_End == 0)
                            {
                                aKeido_Start = gKeido_Start;
                                aKeido_End = gKeido_End;
                            }

                            GRIB2_SELECT_ProcessDelegate proc = new GRIB2_SELECT_ProcessDelegate(Write_GRIB2_DataS);
                            // Write_GRIB2_DataS receives the window plus the record index i and
                            // iSelect. A nonzero result becomes an exception, and the run returns
                            // -9999.
                            int iRet = proc.Invoke(aOutFile, aIdo_Start, aKeido_Start, aIdo_End, aKeido_End, i, iSelect);
                            if (iRet != 0)
                            {
                                throw new NotSupportedException("Grib2 failed to find data of record");
                            }
                        }

                        System.GC.Collect();
                    }

                    // Stops after the record with zero-based index aSkipCnt: aSkipCnt 2 processes
                    // records 0, 1 and 2. A negative value never matches, so the loop then runs to
                    // the end of the stream.
                    if (i == aSkipCnt) break;
                    i++;

                }   // clsGrib2Control.raf.Position
                // Normal exit: the file is closed here, while the early returns and the catch
                // block close it themselves.
                clsGrib2Control.GRIB2_CloseFile();

            }
            catch (Exception ex)
            {
                string aB = ex.Message;
                // The same 9020 code that the CSV worker uses, so ERROR_CODE alone does not tell
                // these two paths apart.
                ERROR_CODE = 9020;
                clsGrib2Control.GRIB2_CloseFile();
                return -9999;
            }

            return 0;
        }

        /// <summary>
        /// Reads a CSV file through Core_FileRead_CSV_Data. When an output name is given, it writes
        /// the requested window with the writer chosen by Core_Read_CSV_DataFileS_OutType. The
        /// read's own result is not checked. Returns 0 on success, or -9999 with ERROR_CODE 9020
        /// when a writer fails or anything throws.
        /// </summary>
        public static int Read_CSV_DataFileSCore()
        {
            int aAppNumber = Core_Read_CSV_DataFileS_AppNumberCore;
            string aInFile = Core_Read_CSV_DataFileS_InFileCore;
            string aOutFile = Core_Read_CSV_DataFileS_OutFileCore;
            int aReadFlag = Core_Read_CSV_DataFileS_ReadFlagCore;
            double aIdo_Start = Core_Read_CSV_DataFileS_Ido_Start;
            double aKeido_Start = Core_Read_CSV_DataFileS_Keido_Start;
            double aIdo_End = Core_Read_CSV_DataFileS_Ido_End;
            double aKeido_End = Core_Read_CSV_DataFileS_Keido_End;
            // Read from its static field, since Core_Read_CSV_DataFileS does not take it as an
            // argument.
            int aCSVOutType = Core_Read_CSV_DataFileS_OutType;

            try
            {
                //------------------------------------------------------------------------------------
                //--- CSV ファイル読込み
                //------------------------------------------------------------------------------------
                Core_FileRead_CSV_Data(aAppNumber, aInFile, aReadFlag);

                //------------------------------------------------------------------------------------
                //--- CSV ファイル書込み
                //------------------------------------------------------------------------------------
                if (aOutFile.Trim() != "")
                {
                    // Zero pairs fall back to gIdo_Start/gIdo_End and gKeido_Start/gKeido_End as
                    // they stand after the CSV read returns.
                    if (aIdo_Start == 0 && aIdo_End == 0)
                    {
                        aIdo_Start = gIdo_Start;
                        aIdo_End = gIdo_End;
                    }
                    if (aKeido_Start == 0 && aKeido_End == 0)
                    {
                        aKeido_Start = gKeido_Start;
                        aKeido_End = gKeido_End;
                    }

                    // Passed to the writers as the record index, with 1 as the select argument.
                    int aSELECT = 0;

                    // Example: type 1 calls only Write_GRIB2_DataTMIDO. Type 0 calls
                    // Write_GRIB2_DataTM and, only if that returned 0, Write_GRIB2_DataTM_TIME.
                    // Type 5 calls Write_GRIB2_DataTM alone.
                    GRIB2_SELECT_ProcessDelegate proc = new GRIB2_SELECT_ProcessDelegate(Write_GRIB2_DataTM); // 0:緯度x経度
                    if (aCSVOutType == 1) proc = Write_GRIB2_DataTMIDO;                                         // 1:緯度
                    if (aCSVOutType == 2) proc = Write_GRIB2_DataTMKEIDO;                                       // 2:経度
                    int iRet = proc.Invoke(aOutFile, aIdo_Start, aKeido_Start, aIdo_End, aKeido_End, aSELECT, 1);
                    if (iRet == 0 && aCSVOutType == 0) iRet = Write_GRIB2_DataTM_TIME(aOutFile, aIdo_Start, aKeido_Start, aIdo_End, aKeido_End, aSELECT, 1);
                    if (iRet != 0)
                    {
                        // A nonzero writer result is turned into an exception so that it leaves
                        // through the catch block with ERROR_CODE 9020.
                        throw new NotSupportedException("Grib2 failed to find data of record");
                    }
                }
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                string aB = ex.Message;
                // The exception message is discarded here too, so only ERROR_CODE and the -9999
                // return reach the caller.
                ERROR_CODE = 9020;
                return -9999;
            }

            return 0;
        }
    }

}
