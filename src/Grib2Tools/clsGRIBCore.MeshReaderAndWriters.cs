/*
 * Reads a GRIB2 file record by record. For each field selected for output, it decodes the grid and
 * passes it to the mesh writer. The other methods write the decoded grid, held in shared static
 * fields (gGrib_Data, gIdo_XYData, gKeido_XYData and their counts), to files.
 * Read_GRIB2_DataFileMESHCore takes its inputs from static Core_Read_GRIB2_DataFileMESH_* fields,
 * uses two flags to decide which sections the next pass reads, and logs to
 * clsGrib2Control.GRIB2LOG_DATA. Write_GRIB2_DataTM_TIME reuses the window indices
 * Write_GRIB2_DataTM stores in static fields, and the same work-file names, so it must run after
 * it. Failures come back as negative codes, with ERROR_CODE set when an exception was caught.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using Grib2Tools;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {
        //
        // Grib2 MESH読み取り
        //
        public static int Read_GRIB2_DataFileMESHCore()
        {
            // The method takes no arguments: every input is copied from the static
            // Core_Read_GRIB2_DataFileMESH_* fields, so the caller must set them all before
            // calling.
            string aInFileCore = Core_Read_GRIB2_DataFileMESH_InFileCore;
            string aOutFileCore = Core_Read_GRIB2_DataFileMESH_OutFileCore;
            int aSkipCntCore = Core_Read_GRIB2_DataFileMESH_SkipCntCore;
            int aInfoFlagCore = Core_Read_GRIB2_DataFileMESH_InfoFlagCore;
            // A bound pair left as 0 and 0 is later replaced by the extent of the decoded grid.
            double aIdo_Start = Core_Read_GRIB2_DataFileMESH_Ido_Start;
            double aKeido_Start = Core_Read_GRIB2_DataFileMESH_Keido_Start;
            double aIdo_End = Core_Read_GRIB2_DataFileMESH_Ido_End;
            double aKeido_End = Core_Read_GRIB2_DataFileMESH_Keido_End;
            int aMeshType = Core_Read_GRIB2_DataFileMESH_MeshType;

            // Reset to 0 at the top of every pass, so only a value picked from SELECT_OUT for the
            // current field can switch output on.
            int aDataFlag = 1;

        try
        {
            //--------------------------
            // Initialize GRIB2 Log
            //--------------------------
            clsGrib2Control.GRIB2LOG_DATA = new StringBuilder();

            //--------------------------
            // Initialize GRIB2
            //--------------------------
            Boolean ret = clsGrib2Control.GRIB2_Initialize(aInFileCore);
            // Any exception thrown from here on outside the record loop lands in the outer catch,
            // which returns -9999 with ERROR_CODE 9040.
            if (ret == false)
            {
                clsGrib2Control.GRIB2_CloseFile();
                throw new ApplicationException("Grib2 data type to find end of types");
            }

            if (clsGrib2Control.raf == null)
            {
                clsGrib2Control.GRIB2_CloseFile();
                throw new ApplicationException("Grib2 called without file");
            }

            // get to 4 bytes from the end
            if (clsGrib2Control.raf.Position > 4)
            {
                // When initialization has left the stream past its first 4 bytes, the reader steps
                // back 4 bytes and requires a valid section 8 there before the record loop starts.
                clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 4, System.IO.SeekOrigin.Begin);
                ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                if (ret == false)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    throw new ApplicationException("Grib2 failed to find end of record");
                }
            }

            //
            // loop through records 
            int index = 0;
            // Stream offset of the most recently read section 3.
            long section3StartPos = 0;

            // These two flags drive the loop. firstSection makes the next pass read sections 0 and
            // 1, and section2present makes it read sections 2 and 3 before section 4. Both are set
            // from the bytes that follow each section 7.
            bool firstSection = true;
            bool section2present = true;

            //
            // SECTION SET MAX CNT
            //
            clsGrib2Control.SECTION4_COUNTS = 0;


            // Each pass reads one field, sections 4 to 7, plus whatever header sections the flags
            // ask for. The loop ends at end of stream, at an overrun, at the skip limit, or on
            // error.
            while (clsGrib2Control.raf.Position < clsGrib2Control.raf.Length)
            {
                // Lets the Windows Forms message loop run between records so the UI stays
                // responsive during long files.
                System.Windows.Forms.Application.DoEvents();

                // read sections
                aDataFlag = 0;
                try
                {
                    if (clsGrib2Control.GRIB2LOG_FLAG == false)
                    {
                        // SECTION4_COUNTS is read before this pass increments it, so it is the
                        // zero-based number of the field being read. A SELECT_OUT value of 1 marks
                        // it for output. A field beyond the end of SELECT_OUT raises an exception,
                        // and the method returns -9999.
                        aDataFlag = clsParameterCategorys.SELECT_OUT[clsGrib2Control.SECTION4_COUNTS];
                    }

                    if (firstSection == true)
                    {
                        // Sections 0 and 1 are read only at the start of a message: on the first
                        // pass, and after a pass that found the end marker or a section 8.
                        ret = Grib2Section0.Read_Section0(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 0 of record. error code : " + Grib2Section0.ERROR_CODE.ToString());
                        }

                        ret = Grib2Section1.Read_Section1(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 1 of record. error code : " + Grib2Section1.ERROR_CODE.ToString());
                        }
                    }
                    firstSection = false;

                    if (section2present == true)
                    {
                        // Skipped when the previous field was followed directly by a section 4.
                        // The grid description read earlier then stays in effect for this field.
                        ret = Grib2Section2.Read_Section2(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 2 of record. error code : " + Grib2Section2.ERROR_CODE.ToString());
                        }

                        // save off where section 3 starts so we can reload it if needed				
                        section3StartPos = clsGrib2Control.raf.Position;
                        ret = Grib2Section3.Read_Section3(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            throw new ApplicationException("Grib2 failed to find section 3 of record. error code : " + Grib2Section3.ERROR_CODE.ToString());
                        }

                    }

                    long section4StartPos = clsGrib2Control.raf.Position;
                    ret = Grib2Section4.Read_Section4(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 4 of record. error code : " + Grib2Section4.ERROR_CODE.ToString());
                    }
                    // Incremented only after section 4 reads successfully. The next pass's
                    // SELECT_OUT lookup then refers to the next field.
                    clsGrib2Control.SECTION4_COUNTS++; // SECTION SET MAX CNT 

                    ret = Grib2Section5.Read_Section5(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 5 of record. error code : " + Grib2Section5.ERROR_CODE.ToString());
                    }

                    ret = Grib2Section6.Read_Section6(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 6 of record. error code : " + Grib2Section6.ERROR_CODE.ToString());
                    }

                    //---------------------------------------------------------------------------
                    //  LOGだけ出力するか、データ部分も出力するかの判定を行なう
                    //---------------------------------------------------------------------------
                    if (aSkipCntCore == 9999)
                    {
                        // A skip count of 9999 means log only: section 7 is read with false for
                        // every record, whatever SELECT_OUT says.
                        ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);

                    }else{
                        if (aDataFlag == 1)
                        {
                            // Only fields selected through SELECT_OUT pass true to Read_Section7.
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, true);
                        }
                        else
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                        }
                    }
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        throw new ApplicationException("Grib2 failed to find section 7 of record. error code : " + Grib2Section7.ERROR_CODE.ToString());
                    }

                    clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Record count: {0} ------------", index + 1);
                    clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

                    // If section 7 consumed more than the file holds, the overrun is logged, the
                    // stream is rewound, and the loop stops. The method still returns 0.
                    if (clsGrib2Control.raf.Position > clsGrib2Control.raf.Length)
                    {
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ ending 7777 missing ----------");
                        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                        clsGrib2Control.raf.Seek(0, SeekOrigin.Begin);
                        break;
                    }

                    // read bottom 4 bytes see what we have
                    int end_index = GribNumbers.int4(clsGrib2Control.raf);
                    // The value that the comment labels "7777" ends the message. The next pass
                    // then starts a new one with sections 0 and 1.
                    if (end_index == 926365495) // "7777"
                    {
                        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ]");
                        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", 7777);
                        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

                        firstSection = true;
                        section2present = true;
                    }
                    else
                    {
                        // Otherwise the next byte is taken as a section number. Seeking back 5
                        // bytes (the 4-byte value plus this byte) leaves the stream where those
                        // bytes began, so the next reader starts at that section.
                        int section_num = GribNumbers.int1(clsGrib2Control.raf);
                        clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 5, System.IO.SeekOrigin.Begin);

                        // A section 3 next means a new grid description: the next pass goes
                        // through the section 2/3 branch without sections 0 and 1.
                        if (section_num == 3)
                        {
                            firstSection = false;
                            section2present = true;
                        }
                        else if (section_num == 4)
                        {
                            // A section 4 next means another field on the same grid: the next pass
                            // starts directly at section 4.
                            firstSection = false;
                            section2present = false;
                        }
                        else
                        {
                            // Any other number: the rewound bytes must form a section 8, and the
                            // next pass begins a new message.
                            ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                            if (ret == false)
                            {
                                clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Read_Section8 error ----------");
                                clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

                                clsGrib2Control.GRIB2_CloseFile();
                                throw new ApplicationException("Grib2 failed to find end of record");
                            }

                            firstSection = true;
                            section2present = true;
                        }
                    }

                    //----------------------------
                    //  GRIB2の出力
                    //----------------------------
                    if (aDataFlag == 1)
                    {

                        //---------------------------------------
                        //  オプション作成
                        //---------------------------------------
                        int ret_val;
                        //
                        // TIMEのテーブルを作成する
                        //
                        ret_val = Make_Time_Data(ref gGRIB_TimeTable);
                        // These returns do not throw. The inner catch is bypassed, so -1 and -2
                        // reach the caller with ERROR_CODE unchanged.
                        if (ret_val != 0)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            return (-1);
                        }

                        // One less than the record index. For the first record (index 0) this
                        // stores -1.
                        Core_FileRead_GRIB2_HeaderData_SkipCnt = index - 1;
                        //
                        // ヘッダ情報の設定
                        //
                        ret_val = FileRead_GRIB2_HeaderDataCore();
                        if (ret_val != 0)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            return (-2);
                        }

                        //
                        // 値の取得
                        //
                        Write_GRIB2_Convert_DataCore2();

                        // Defaulting happens only while both values are zero. Once replaced, the
                        // bounds keep those values for every later field in the same call.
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

                        //
                        // MESH
                        //
                        GRIB2_MESH_ProcessDelegate proc = new GRIB2_MESH_ProcessDelegate(Write_GRIB2_DataMESH);
                        // Write_GRIB2_DataMESH writes the mesh for this record. A nonzero result
                        // becomes an exception, which the inner catch turns into -9999.
                        ret_val = proc(aOutFileCore, aIdo_Start, aKeido_Start, aIdo_End, aKeido_End, index, aDataFlag, aMeshType);
                        if (ret_val != 0)
                        {
                            throw new NotSupportedException("Grib2 failed to find data of record");
                        }
                        // Forces a collection after each written field.
                        System.GC.Collect();

                    }

                    // The index is compared before it is incremented, so a skip count of 0 stops
                    // after the first record and 2 stops after the third.
                    if (index == aSkipCntCore)
                    {
                        break;
                    }

                    index++;
                }
                catch (Exception ex)
                {
                    // Every failure inside the loop ends here, including the section reader
                    // failures that already closed the file. The method reports ERROR_CODE 9040
                    // and returns -9999.
                    string msg = ex.Message;
                    ERROR_CODE = 9040;
                    clsGrib2Control.GRIB2_CloseFile();
                    return (-9999);
                }
            }

            // Reached when the loop ends at end of stream, at an overrun, or at the skip limit.
            clsGrib2Control.GRIB2_CloseFile();

        }
        catch (Exception ex)
        {
            string msg = ex.Message;
            ERROR_CODE = 9040;
            return (-9999);
        }

           return (0);
        }

        //
        // Grib2 CSV出力
        //
        public static int Write_GRIB2_DataA(string aOutFile, int aOutFlag, int aSkipCnt)
        {
            // Despite its name, this flag is passed as StreamWriter's append argument below.
            bool bHEADER_FLAG = true;


            //------------------------------------------------------
            // END
            //------------------------------------------------------
            // ファイル出力でない場合
            if (aOutFlag == 0)
            {
                // An output flag of 0 means no file is written, and the method reports success.
                return (0);
            }

            string wWriteOutFile = aOutFile;

            //
            // 日付の作成
            //
            gWRITE_DATETIME_A = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER,false);

            //
            //  ヘッダーを付けたり、付けなかったり
            //
            bHEADER_FLAG = true;
            // The first call after START_GRIB_FLAG is set truncates the list file; every later
            // call appends to it.
            if (START_GRIB_FLAG == true)
            {
                bHEADER_FLAG = false;
                START_GRIB_FLAG = false;
            }

            try
            {
                // The list file is kept only when the input holds more than one field. Its path is
                // <output dir>\<year>_LIST\<month>\<day>\<name>_Lists.txt, and <name> comes from
                // gGrib_JAPAN_FILE_DATETIME_STR, not from aOutFile.
                if (gSECTION4_MAXCnt > 1)
                {
                    string wOutDirectory = Get_Directory_Name(aOutFile);
                    string wOutFileName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());
                    string wOutFileCsv = "";

                    wOutDirectory = wOutDirectory.Trim() + '\\' + gGrib_DateYYYY.Trim()
                                                    + "_LIST\\" + gGrib_DateMMMM.Trim()
                                                    + '\\' + gGrib_DateDDDD.Trim();
                    if (System.IO.Directory.Exists(wOutDirectory) != true)
                    {
                        System.IO.Directory.CreateDirectory(wOutDirectory);
                    }
                    wOutFileCsv = wOutDirectory.Trim() + '\\' + wOutFileName.Trim() + "_Lists.txt";

                    using (StreamWriter wStrmWriter = new StreamWriter(wOutFileCsv, bHEADER_FLAG, Encoding.Default))
                    {
                        wStrmWriter.WriteLine(Get_File_Name(aOutFile) + "," + gGrib_DateTime.Trim() + gWRITE_DATETIME_A.Trim());
                        wStrmWriter.Close();
                        wStrmWriter.Dispose();
                    }

                }

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9060;
                return (-1);
            }

            //
            // マルチタスクを実行する
            //
            int wThreadRet = 0;
            try
            {
                // The worker catches its own exceptions, because exceptions thrown on the worker
                // thread would not reach the outer catch.
                ThreadStart wThreadStart = new ThreadStart(delegate ()
                {
                try
                {

                    // Latitude starts at the first grid latitude and advances by gIdo_Dt per row.
                    double wIdo = gIdo_XYData[0];
                    double wKeido = gKeido_XYData[0];

                    //------------------------------
                    // Byte Order番号の取得
                    //------------------------------
                    int wByteOrder = Grib2Tools.clsByteOrding.ByteOrdering();

                    string wOutFileNA;

                    //------------------------------
                    // O/Pファイルの名称取得
                    //------------------------------
                    string wOutFilename = "GRIB2_NetCdf_Old.dat";

                    //------------------------------
                    // 出力先ディレクトリ
                    //------------------------------
                    string wOutDirectory = "";


                    String wDataType_Name = "DATA";

                    wOutFileNA = wDataType_Name.Trim();
                    // The binary file goes to <aOutFile directory>\<year>\ and keeps aOutFile's
                    // base name and extension.
                    wOutDirectory = Get_Directory_Name(wWriteOutFile);
                    wOutDirectory = wOutDirectory + "\\" + gGrib_DateYYYY.Trim();

                    if (System.IO.Directory.Exists(wOutDirectory.Trim()) == false)
                    {
                        System.IO.Directory.CreateDirectory(wOutDirectory);
                    }
                    string wOutFileCsv = wOutDirectory.Trim() + "\\" +　Get_File_Name_Without(wWriteOutFile.Trim()) + '.' + Get_File_Extension(wWriteOutFile.Trim());

                    // FileMode.Create overwrites any existing file. Each call therefore leaves
                    // only the current field.
                    using (FileStream fs_out = new FileStream(wOutFileCsv, FileMode.Create))
                    using (BinaryWriter bw_out = new BinaryWriter(fs_out,System.Text.Encoding.ASCII))
                    {
                        //---------------------
                        // グリッド情報
                        //---------------------
                        string wGidInfo = "";

                        
                        //--------------------------------------------
                        // グリッド 情報
                        //--------------------------------------------
                        // 年
                        String wDayStr;
                        switch (Get_Headers_31())
                        {
                            case 1:
                                wDayStr = "31";
                                break;
                            case 2:
                                wDayStr = "32";
                                break;
                            case 3:
                                wDayStr = "33";
                                break;
                            case 4:
                                wDayStr = "34";
                                break;
                            default:　//ここには来ない
                                wDayStr = "35";
                                break;
                        }

                        // Rebuilt with true; the second comma-separated field, with its spaces
                        // changed to commas, is written as the date string.
                        gWRITE_DATETIME_A = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER,true);
                        string[] sTimeTable = gWRITE_DATETIME_A.Trim().Split(',');
                        string wWriteDateTime = sTimeTable[1].Replace(" ", ",").Trim();
                        
                        //---------------------------------------------
                        // 気温・降水量を--一時ファイルのデータを読み
                        // データを取得し--Nio ファイル出力
                        //---------------------------------------------
                        int iCnt = 0;

                        try
                        {
                            // Each latitude row gets a record: the current latitude,
                            // gKeido_XYData[0] as longitude, and the column count. After it come
                            // gKeido_Cnt pairs of date string and grid value, with BinaryWriter's
                            // length-prefixed string encoding.
                            for (int I_CNT = 0; I_CNT < gIdo_Cnt; I_CNT++)
                            {
                                bw_out.Write(wIdo);
                                bw_out.Write(wKeido);
                                bw_out.Write(gKeido_Cnt);
                                for (int J_CNT = 0; J_CNT < gKeido_Cnt; J_CNT++)
                                {
                                    // iCnt is reset after every row and stays below gKeido_Cnt for
                                    // each column, so the date string precedes every value, not
                                    // just the first.
                                    if (iCnt < gKeido_Cnt)
                                    {
                                        bw_out.Write(wWriteDateTime);
                                        iCnt++;
                                    }
                                    bw_out.Write(gGrib_Data[I_CNT, J_CNT]);
                                    wKeido = wKeido + 0.0125;
                                }

                                iCnt = 0;
                                // A stop request ends the file after the current row. The method
                                // still returns 0.
                                if (gEXEC_Stop_Flag == true)
                                {
                                    break;
                                }
                                wIdo = wIdo + gIdo_Dt;
                                wKeido = gKeido_XYData[0];
                            }
                        }
                        catch (Exception e1)　// 一般的な例外が発生した場合
                        {
                            string wERR_MSG = e1.Message.ToString();
                            ERROR_CODE = 9080;
                            wThreadRet = -4;
                            bw_out.Close();
                            bw_out.Dispose();
                            fs_out.Close();
                            fs_out.Dispose();
                            return;
                        }
                        bw_out.Close();
                        bw_out.Dispose();
                        fs_out.Close();
                        fs_out.Dispose();
                    }

                }
                catch (Exception e2)　// スレッド内の例外はここで受ける
                {
                    // Anything else in the worker, such as a date string with no comma, sets
                    // ERROR_CODE 9070.
                    string wERR_MSG = e2.Message.ToString();
                    ERROR_CODE = 9070;
                    wThreadRet = -4;
                }
                }); //------匿名メソッドにて記述

                Thread wThread = new Thread(wThreadStart);

                // Join blocks the caller until the worker finishes, so the write is effectively
                // synchronous.
                wThread.Start();
                wThread.Join();

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9070;
                return (-4);
            }
            return (wThreadRet);
        }

        //
        // Grib2 CSV出力
        //
        public static int Write_GRIB2_DataS(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType)
        {
            int[] wIdxTable;
            int I_CNT = 0;
            int J_CNT = 0;

            string wOutDirectory;
            string wOutFileName;
            String wOutFileCsv = "";

            int wIdoS_IndexNo;
            int wIdoE_IndexNo;
            int wKeidoS_IndexNo;
            int wKeidoE_IndexNo;

            // A blank output path is rejected before any work, returning -1 with ERROR_CODE
            // unchanged.
            if (aOutFile.Trim() == "")
            {
                return (-1);
            }

            //-----------------------------------
            // 緯度 指定間のデータを調べる
            // 南 ～ 北
            //-----------------------------------
            try
            {
                // The array only sets how many times each loop runs. I_CNT supplies the actual
                // index.
                wIdxTable = new Int32[gIdo_Cnt];

                wIdoS_IndexNo = 0;
                I_CNT = 0;
                // The start row is the last leading row whose latitude is at least aIdo_Start.
                // With latitudes 36.0, 35.5, 35.0, 34.5 and a start of 35.2, rows 0 and 1 pass and
                // 35.0 stops the scan, giving index 1. If row 0 already fails, the index stays 0.
                foreach (int wr in wIdxTable)
                {
                    if (gIdo_XYData[I_CNT] >= aIdo_Start)
                    {
                        wIdoS_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                wIdoE_IndexNo= gIdo_Cnt - 1;
                I_CNT = 0;
                foreach ( int wr in wIdxTable)
                {
                    // The end row is the last leading row at or above aIdo_End. The 1e-9 margin
                    // keeps a row whose value equals the bound except for rounding. With the
                    // latitudes above and an end of 34.5, this gives index 3.
                    if (gIdo_XYData[I_CNT] >= aIdo_End - (0.000000001))
                    {
                        wIdoE_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                //-----------------------------------
                // 経度 指定間のデータを調べる
                // 西 ～ 東
                //-----------------------------------
                wIdxTable = new Int32[gKeido_Cnt];

                wKeidoS_IndexNo = 0;
                I_CNT = 0;
                // Longitudes are scanned upward: the start column is the last leading column at or
                // below aKeido_Start. With 130.0, 130.5, 131.0, 131.5 and a start of 130.7, this
                // gives 1. With an end of 131.0, the next scan gives 2.
                foreach(int wr in wIdxTable )
                {
                    if (gKeido_XYData[I_CNT] <= aKeido_Start)
                    {
                        wKeidoS_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                wKeidoE_IndexNo = gKeido_Cnt - 1;
                I_CNT = 0;
                foreach(int wr in wIdxTable )
                {
                    if (gKeido_XYData[I_CNT] <= aKeido_End + (0.000000001))
                    {
                        wKeidoE_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                int gIdo_Cnt_query = wIdoE_IndexNo - wIdoS_IndexNo + 1;
                int gKeido_Cnt_query = wKeidoE_IndexNo　- wKeidoS_IndexNo + 1;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9080;
                // An index past the end of the coordinate arrays lands here, with ERROR_CODE 9080.
                return (-1);
            }

            //
            // 日付の作成
            //
            gWRITE_DATETIME_S = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER,false);


            if (aOutType == 0)
            {
                return (0);
            }

            try
            {
                //
                // 出力ディレクトリの作成
                //
                wOutDirectory = Get_Directory_Name(aOutFile);
                wOutFileName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());

                wOutDirectory = wOutDirectory.Trim() + '\\' + gGrib_DateYYYY.Trim()
                                                + '\\' + gGrib_DateMMMM.Trim()
                                                + '\\' + gGrib_DateDDDD.Trim();

                if (System.IO.Directory.Exists(wOutDirectory) != true)
                {
                    System.IO.Directory.CreateDirectory(wOutDirectory);
                }

                wOutFileCsv = wOutDirectory.Trim() + '\\' + wOutFileName.Trim();

                if (gSECTION4_MAXCnt > 1)
                {
                    // With several fields, the two-digit field number is appended: aSkipCnt 4
                    // gives _05.CSV.
                    wOutFileCsv = wOutFileCsv + "_" + string.Format("{0,2:0#}", aSkipCnt + 1).Trim() + ".CSV";
                }
                else
                {
                    wOutFileCsv += ".CSV";
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9090;
                return (-1);
            }

            //
            //  ヘッダーを付けたり、付けなかったり
            //
            bool　bHEADER_FLAG;

            // Used as the append flag: the list file is truncated on the first call after
            // START_GRIB_FLAG is set, and appended on later calls.
            bHEADER_FLAG = true;
            if (START_GRIB_FLAG == true)
            {
                bHEADER_FLAG = false;
                START_GRIB_FLAG = false;
            }


            try
            {
                // The list line names the CSV just chosen and the date text.
                if (gSECTION4_MAXCnt > 1)
                {
                    wOutDirectory = Get_Directory_Name(aOutFile);
                    wOutFileName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());
                    String wOutFileList = "";

                    wOutDirectory = wOutDirectory.Trim() + '\\' + gGrib_DateYYYY.Trim()
                                                    + "_LIST\\" + gGrib_DateMMMM.Trim()
                                                    + '\\' + gGrib_DateDDDD.Trim();

                    if (System.IO.Directory.Exists(wOutDirectory) != true)
                    {
                        System.IO.Directory.CreateDirectory(wOutDirectory);
                    }

                    wOutFileList = wOutDirectory.Trim() + '\\' + wOutFileName.Trim() + "_Lists.txt";

                    using (StreamWriter wStrmWriter = new StreamWriter(wOutFileList, bHEADER_FLAG, Encoding.Default))
                    {
                        wStrmWriter.WriteLine(Get_File_Name(wOutFileCsv) + "," + gGrib_DateTime.Trim() + gWRITE_DATETIME_S.Trim());
                        wStrmWriter.Close();
                        wStrmWriter.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9100;
                return (-1);
            }

            try
            {
                // Layout: a date line; start, spacing and count for latitude, then for longitude;
                // a row of longitudes; one row per latitude with its values.
                StringBuilder wWriteData = new StringBuilder();

                //----------------------------------
                //  日付
                //----------------------------------
                wWriteData.Append(gGrib_DateTime.Trim() + gWRITE_DATETIME_S);
                wWriteData.Append(Environment.NewLine);

                //----------------------------------
                //  開始緯度　格子間隔　格子数
                //----------------------------------
                wWriteData.Append("初期緯度," + String.Format("{0:###0.######0}", gIdo_XYData[wIdoS_IndexNo]).Trim());
                wWriteData.Append(Environment.NewLine);

                wWriteData.Append("格子間隔," + String.Format("{0:###0.######0}", gIdo_Dt).Trim());
                wWriteData.Append(Environment.NewLine);

                // The count is inclusive: start index 1 and end index 3 give 3.
                wWriteData.Append("格子数  ," + (wIdoE_IndexNo - wIdoS_IndexNo + 1).ToString().Trim());
                wWriteData.Append(Environment.NewLine);
                
                //----------------------------------
                // 開始経度　格子間隔　格子数
                //----------------------------------
                wWriteData.Append("初期経度," + String.Format("{0:###0.######0}", gKeido_XYData[wKeidoS_IndexNo]).Trim());
                wWriteData.Append(Environment.NewLine);

                wWriteData.Append("格子間隔," + String.Format("{0:###0.######0}", gKeido_Dt).Trim());
                wWriteData.Append(Environment.NewLine);

                wWriteData.Append("格子数  ," + (wKeidoE_IndexNo - wKeidoS_IndexNo + 1).ToString().Trim());
                wWriteData.Append(Environment.NewLine);
                
                //----------------------------------------
                // １行目 経度
                //----------------------------------------
                for (J_CNT = wKeidoS_IndexNo; J_CNT <= wKeidoE_IndexNo; J_CNT++)
                {
                    wWriteData.Append("," + String.Format("{0:###0.######0}", gKeido_XYData[J_CNT]).Trim());
                }
                wWriteData.Append(Environment.NewLine);

                //----------------------------------------
                // ２行目以降 緯度　DATA
                //----------------------------------------
                for (I_CNT = wIdoS_IndexNo; I_CNT <= wIdoE_IndexNo; I_CNT++)
                {
                    wWriteData.Append(String.Format("{0:###0.######0}", gIdo_XYData[I_CNT]).Trim());

                    for (J_CNT = wKeidoS_IndexNo; J_CNT <= wKeidoE_IndexNo; J_CNT++)
                    {
                        wWriteData.Append("," + gGrib_Data[I_CNT, J_CNT].ToString().Trim());
                    }
                    wWriteData.Append(Environment.NewLine);
                }

                // WriteAllText replaces any existing file with the same name.
                System.IO.File.WriteAllText(wOutFileCsv, wWriteData.ToString(), Encoding.Default);
                
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9110;
                return (-1);
            }
            return (0);

        }

        //
        // Grib2 緯度ごとのCSV出力
        //
        public static int Write_GRIB2_DataTM(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType)
        {
            int[] wIdxTable;
            int I_CNT = 0;
            int J_CNT = 0;

            //-----------------------------------
            // 緯度 指定間のデータを調べる
            // 南 ～ 北
            //-----------------------------------
            try
            {
                // The window search matches Write_GRIB2_DataS, with the same scans and tolerances.
                wIdxTable = new Int32[gIdo_Cnt];

                // The window indices go into static fields, not locals, because
                // Write_GRIB2_DataTM_TIME reads them later. They are updated even when aOutType is
                // 0.
                GRIB2_IdoS_IndexNo = 0;
                I_CNT = 0;
                foreach (int wr in wIdxTable)
                {
                    if (gIdo_XYData[I_CNT] >= aIdo_Start)
                    {
                        GRIB2_IdoS_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                GRIB2_IdoE_IndexNo = gIdo_Cnt - 1;
                I_CNT = 0;
                foreach ( int wr in wIdxTable)
                {
                    if (gIdo_XYData[I_CNT] >= aIdo_End - (0.000000001))
                    {
                        GRIB2_IdoE_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                //-----------------------------------
                // 経度 指定間のデータを調べる
                // 西 ～ 東
                //-----------------------------------
                wIdxTable = new Int32[gKeido_Cnt];

                GRIB2_KeidoS_IndexNo = 0;
                I_CNT = 0;
                foreach(int wr in wIdxTable )
                {
                    if (gKeido_XYData[I_CNT] <= aKeido_Start)
                    {
                        GRIB2_KeidoS_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                GRIB2_KeidoE_IndexNo = gKeido_Cnt - 1;
                I_CNT = 0;
                foreach(int wr in wIdxTable )
                {
                    if (gKeido_XYData[I_CNT] <= aKeido_End + (0.000000001))
                    {
                        GRIB2_KeidoE_IndexNo = I_CNT;
                    }
                    else
                    {
                        break;
                    }
                    I_CNT++;
                }

                int gIdo_Cnt_query = GRIB2_IdoE_IndexNo - GRIB2_IdoS_IndexNo + 1;
                int gKeido_Cnt_query = GRIB2_KeidoE_IndexNo - GRIB2_KeidoS_IndexNo + 1;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9120;
                return (-1);
            }
            
            // Unlike Write_GRIB2_DataS, the blank-path check runs after the window indices have
            // been stored.
            if (aOutFile.Trim() == "")
            {
                return(-1);
            }

            //
            // 日付の作成
            //
            gWRITE_DATETIME_TM = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER,true);

            if (aOutType == 0)
            {
                return (0);
            }
            //
            //  ヘッダーの有無の判定
            //
            bool bHEADER_FLAG = true;
            // Used as the append flag. The first call after START_GRIB_FLAG is set truncates the
            // work files, unless FILE_WTITE_APPEND_FLAG is 1, in which case even the first call
            // appends.
            if (START_GRIB_FLAG == true)
            {
                bHEADER_FLAG = false;
                if (FILE_WTITE_APPEND_FLAG == 1)
                    bHEADER_FLAG = true;
                START_GRIB_FLAG = false;
            }

            String wOutDirectory;
            String wOutFileName;
            String wOutFileCsv;

            try
            {
                if (gSECTION4_MAXCnt > 1)
                {
                    wOutDirectory = Get_Directory_Name(aOutFile);
                    wOutFileName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());
                    wOutFileCsv = "";

                    wOutDirectory = wOutDirectory.Trim() + '\\' + gGrib_DateYYYY.Trim()
                                                    + "_LIST\\" + gGrib_DateMMMM.Trim()
                                                    + '\\' + gGrib_DateDDDD.Trim();

                    if (System.IO.Directory.Exists(wOutDirectory) != true)
                    {
                        System.IO.Directory.CreateDirectory(wOutDirectory);
                    }

                    wOutFileCsv = wOutDirectory.Trim() + '\\' + wOutFileName.Trim() + "_Lists.txt";

                    // This list line holds only the date text, without a file name.
                    using (StreamWriter wStrmWriter = new StreamWriter(wOutFileCsv, bHEADER_FLAG, Encoding.Default))
                    {
                        wStrmWriter.WriteLine(gGrib_DateTime.Trim() + gWRITE_DATETIME_TM.Trim());
                        wStrmWriter.Close();
                        wStrmWriter.Dispose();
                    }

                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                ERROR_CODE = 9100;
                return (-1);
            }

            //----------------------------------------------
            //  緯度ごとに出力する
            //----------------------------------------------
            StringBuilder wWriteData = new StringBuilder();
            StringBuilder wWriteDataH1 = new StringBuilder();
            StringBuilder wWriteDataH2 = new StringBuilder();

            // The per-latitude work files live under the user path in a folder named for the year.
            String wWorkPathName = Get_UserPath() + '\\' + gGrib_DateYYYY.Trim();

            if (System.IO.Directory.Exists(wWorkPathName) != true)
            {
                System.IO.Directory.CreateDirectory(wWorkPathName);
            }

            //---------------------------
            // 日付時刻
            //---------------------------
            string[] sTimeTable = gWRITE_DATETIME_TM.Split(',');
            string wWorkGridFile = "";
            // Takes the second comma-separated field and turns its spaces into commas, so each
            // part gets its own CSV column. "A B" becomes "A,B".
            string wWriteDateTime = sTimeTable[1].Replace(" ", ",").Trim();

            try
            {
                for (I_CNT = GRIB2_IdoS_IndexNo; I_CNT <= GRIB2_IdoE_IndexNo; I_CNT++)
                {
                    if (gSECTION4_MAXCnt > 1)
                    {
                        // One work file per latitude, named <year>_<latitude>.CSV with the decimal
                        // point replaced by '_'. Write_GRIB2_DataTM_TIME builds the same names to
                        // find these files.
                        wWorkGridFile = wWorkPathName.Trim() + '\\' + 
                                gGrib_DateYYYY.Trim() + '_' +
                                String.Format("{0:###0.######0}", gIdo_XYData[I_CNT]).Replace(".", "_").Trim() + 
                                ".CSV";
                    }
                    else
                    {
                        wWorkGridFile = wWorkPathName.Trim() + '\\' +
                                gGrib_DateYYYY.Trim() + '_' +
                                String.Format("{0:###0.######0}", gIdo_XYData[I_CNT]).Replace(".", "_").Trim() + 
                                ".CSV";
                    }

                    // An existing file being appended to gets just the new date-and-values line.
                    if (System.IO.File.Exists(wWorkGridFile) == true && bHEADER_FLAG == true)
                    {
                        wWriteData = new StringBuilder();
                        wWriteData.Append(wWriteDateTime);
                        for (J_CNT = GRIB2_KeidoS_IndexNo; J_CNT <= GRIB2_KeidoE_IndexNo; J_CNT++)
                        {
                            wWriteData.Append("," + gGrib_Data[I_CNT, J_CNT].ToString().Trim());
                        }

                        using (StreamWriter wStrmWriter = new StreamWriter(wWorkGridFile, bHEADER_FLAG, Encoding.Default))
                        {
                            wStrmWriter.WriteLine(wWriteData.ToString());
                            wStrmWriter.Close();
                            wStrmWriter.Dispose();
                        }

                    }
                    else
                    {

                        // Otherwise the file is created or overwritten. Two header rows come
                        // first: the row latitude repeated once per column, then the column
                        // longitudes.
                        wWriteDataH1 = new StringBuilder();
                        wWriteDataH1.Append(",");
                        for (J_CNT = GRIB2_KeidoS_IndexNo; J_CNT <= GRIB2_KeidoE_IndexNo; J_CNT++)
                        {
                            wWriteDataH1.Append("," + String.Format("{0:###0.######0}", gIdo_XYData[I_CNT]).Trim());
                        }

                        wWriteDataH2 = new StringBuilder();
                        wWriteDataH2.Append(",");
                        for (J_CNT = GRIB2_KeidoS_IndexNo; J_CNT <= GRIB2_KeidoE_IndexNo; J_CNT++)
                        {
                            wWriteDataH2.Append("," + String.Format("{0:###0.######0}", gKeido_XYData[J_CNT]).Trim());
                        }

                        wWriteData = new StringBuilder();
                        wWriteData.Append(wWriteDateTime);
                        for (J_CNT = GRIB2_KeidoS_IndexNo; J_CNT <= GRIB2_KeidoE_IndexNo; J_CNT++)
                        {
                            wWriteData.Append("," + gGrib_Data[I_CNT, J_CNT].ToString().Trim());
                        }

                        // When the file does not exist, append true still creates it, so a new
                        // file always starts with both header rows.
                        using (StreamWriter wStrmWriter = new StreamWriter(wWorkGridFile, bHEADER_FLAG, Encoding.Default))
                        {
                            wStrmWriter.WriteLine(wWriteDataH1.ToString());
                            wStrmWriter.WriteLine(wWriteDataH2.ToString());
                            wStrmWriter.WriteLine(wWriteData.ToString());
                            wStrmWriter.Close();
                            wStrmWriter.Dispose();
                        }

                    }

                    // A stop request leaves later latitude rows unwritten, and the method still
                    // returns 0.
                    if (gEXEC_Stop_Flag == true)
                    {
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // Any failure while writing work files sets ERROR_CODE 9160.
                ERROR_CODE = 9160;
                return (-1);
            }
            wWorkGridFile = null;
            wWriteDateTime = null;

            return (0);

        }

        //
        // TIME用CSV出力
        //
        public static int Write_GRIB2_DataTM_TIME(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType)
        {
            int I_CNT = 0;
            int chk = 0;

            int gIdo_Cnt_query = GRIB2_IdoE_IndexNo - GRIB2_IdoS_IndexNo + 1;
            int gKeido_Cnt_query = GRIB2_KeidoE_IndexNo - GRIB2_KeidoS_IndexNo + 1;

            // A blank path returns -1 and aOutType 0 returns 0. Neither writes anything.
            if (aOutFile.Trim() == "")
            {
                return (-1);
            }

            if (aOutType == 0)
            {
                return (0);
            }

            string wOutDirectory;
            // Converted files go to <aOutFile directory>\<year>\, which is created if missing.
            wOutDirectory = Get_Directory_Name(aOutFile.Trim())
                                            + '\\' + gGrib_DateYYYY.Trim();

            if (System.IO.Directory.Exists(wOutDirectory) != true)
            {
                System.IO.Directory.CreateDirectory(wOutDirectory);
            }

            // This must match the work-file folder Write_GRIB2_DataTM uses, so each latitude's
            // input is found.
            string wWorkGridFilePathName = Get_UserPath()
                                        + "\\" + gGrib_DateYYYY.Trim();
            string wWorkGridFile = "";

            //
            //  ヘッダーの有無の判定
            //
            bool bHEADER_FLAG;


            try
            {
                bHEADER_FLAG = true;

                // Has its own first-call flag, START_GRIBTIME_FLAG. It follows the same rule as
                // Write_GRIB2_DataTM: false on the first call unless FILE_WTITE_APPEND_FLAG is 1.
                if (START_GRIBTIME_FLAG == true)
                {
                    bHEADER_FLAG = false;
                    if (FILE_WTITE_APPEND_FLAG == 1)
                        bHEADER_FLAG = true;
                    START_GRIBTIME_FLAG = false;
                }

                // The rows come from GRIB2_IdoS_IndexNo and GRIB2_IdoE_IndexNo as
                // Write_GRIB2_DataTM left them, so that method must run first for the same grid.
                for (I_CNT = GRIB2_IdoS_IndexNo; I_CNT <= GRIB2_IdoE_IndexNo; I_CNT++)
                {
                    if (gSECTION4_MAXCnt > 1)
                    {
                        wWorkGridFile = wWorkGridFilePathName.Trim() + '\\' +
                                         gGrib_DateYYYY.Trim() + '_' +
                                         String.Format("{0:###0.######0}", gIdo_XYData[I_CNT]).Replace(".", "_").Trim() +
                                        ".CSV";
                    }
                    else
                    {
                        wWorkGridFile = wWorkGridFilePathName.Trim() + '\\' +
                                        gGrib_DateYYYY.Trim() + '_' +
                                        String.Format("{0:###0.######0}", gIdo_XYData[I_CNT]).Replace(".", "_").Trim() +
                                        ".CSV";
                    }

                    // Converts one latitude's work file into the output directory. A fixed string
                    // argument and the append flag are passed along.
                    chk = clsAmdHspd.MAKE_CSVTIMES_FILEs(wWorkGridFile, wOutDirectory, "19601208", bHEADER_FLAG);
                    // The first nonzero result stops the loop and becomes this method's return
                    // value.
                    if (chk != 0)
                    {
                        break;
                    }
                    if (gEXEC_Stop_Flag == true)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while building paths or converting returns -2 with ERROR_CODE 9140.
                string msg = ex.Message;
                ERROR_CODE = 9140;
                return (-2);
            }
            // Returns 0 if every row converted or a stop request ended the loop, otherwise the
            // first nonzero converter result.
            return(chk);
        }
    }
}
