/*
 * Turns a decoded GRIB2 grid into regional-mesh CSV files, and builds the shared grid, date and
 * level tables that this writing depends on. FileRead_GRIB2_HeaderDataCore fills the static
 * latitude and longitude point arrays, the date strings and the level table from the section
 * objects, so it has to run before Write_GRIB2_DataMESH. Write_GRIB2_DataMESH scans those arrays
 * for the requested box, cuts the box into tiles of at most 80 by 80 points and writes the
 * accepted cells of each selected tile to a CSV. The Core_ wrappers pass their arguments through
 * static fields and run a core routine through RunParallelGRIBCore, which switches the process
 * working directory around the call and catches every exception. Make_Time_Data builds the
 * time-of-day labels for one day, using a step chosen from gHourIndex_MaxCnt, while static flags
 * decide whether the first write of a run overwrites or appends.
 */
using System;
using System.Text;
using System.IO;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {
        //********************************************************************************
        /// <summary>
        /// 地域メッシュ情報を作成
        /// </summary>
        /// <returns>0：正常、-1：異常</returns>
        /// <remarks></remarks>
        public static int Write_GRIB2_DataMESH(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType, int aMeshType)
        {
            // Returns 0 when aOutType is 0 or when every tile was written. Returns -1 on an empty
            // output path, a failed index scan or a failed list write, or when any single tile
            // fails; a failing tile does not stop later tiles. Indices are found in gIdo_XYData
            // and gKeido_XYData, but cell coordinates come from the _MESH arrays at the same
            // indices, so those arrays must share length and order.
            int i;
            int ii;
            int iiCnt_Ido = 0;                                          //緯度方向個数
            int iiCnt_Keido = 0;                                        //経度方向個数
            int iRet = 0;                                               //メッシュ書込みの結果

            try
            {
                // The zero-filled tables only supply the iteration count. The variable i carries
                // the grid index through each scan, and each scan stops at the first point that
                // fails its test.
                int[] wIdoIdxTable = new int[gIdo_Cnt];
                // gIdo_XYData falls as the index rises, so this scan leaves the start index on the
                // last point still at or above aIdo_Start; if point 0 is already below it, the
                // index stays 0. Example: points 48, 41, 34, 27, 20 with aIdo_Start 30 give index
                // 2, the point at 34.
                GRIB2_IdoS_IndexNo = 0; i = 0;
                foreach (int i_loopVariable in wIdoIdxTable)
                {
                    ii = i_loopVariable;
                    if (gIdo_XYData[i] >= aIdo_Start)
                    {
                        GRIB2_IdoS_IndexNo = i;
                    }
                    else
                    {
                        break;
                    }
                    i = i + 1;
                }

                // Same scan for the end, with 1e-9 of slack so that a point equal to aIdo_End
                // survives rounding. The default is the last point, and that default also stands
                // when point 0 already fails. Example: points 48, 41, 34, 27, 20 with aIdo_End 27
                // give index 3.
                GRIB2_IdoE_IndexNo = gIdo_Cnt - 1; i = 0;
                foreach (int i_loopVariable in wIdoIdxTable)
                {
                    ii = i_loopVariable;
                    if (gIdo_XYData[i] >= aIdo_End - 0.000000001)
                    {
                        GRIB2_IdoE_IndexNo = i;
                    }
                    else
                    {
                        break;
                    }
                    i = i + 1;
                }

                // Longitudes rise with the index, so the tests flip to <=. The start is the last
                // point not greater than aKeido_Start, or 0 when none is. Example: points 120,
                // 130, 140, 150 with aKeido_Start 135 give index 1.
                int[] wKeidoIdxTable = new int[gKeido_Cnt];
                GRIB2_KeidoS_IndexNo = 0; i = 0;
                foreach (int i_loopVariable in wKeidoIdxTable)
                {
                    ii = i_loopVariable;
                    if (gKeido_XYData[i] <= aKeido_Start)
                    {
                        GRIB2_KeidoS_IndexNo = i;
                    }
                    else
                    {
                        break;
                    }
                    i = i + 1;
                }

                // The end index is the last point not above aKeido_End plus 1e-9. It defaults to
                // the last point, including when point 0 already exceeds aKeido_End. With
                // aKeido_End 150, the example above gives index 3.
                GRIB2_KeidoE_IndexNo = gKeido_Cnt - 1; i = 0;
                foreach (int i_loopVariable in wKeidoIdxTable)
                {
                    ii = i_loopVariable;
                    if (gKeido_XYData[i] <= aKeido_End + 0.000000001)
                    {
                        GRIB2_KeidoE_IndexNo = i;
                    }
                    else
                    {
                        break;
                    }
                    i = i + 1;
                }

                // Inclusive point counts of the box. With the examples above, 3 - 2 + 1 gives 2
                // latitude rows and 3 - 1 + 1 gives 3 longitude columns.
                iiCnt_Ido = GRIB2_IdoE_IndexNo - GRIB2_IdoS_IndexNo + 1;
                iiCnt_Keido = GRIB2_KeidoE_IndexNo - GRIB2_KeidoS_IndexNo + 1;
            }
            catch (Exception ex)
            {
                string message = ex.Message;

                // Any failure in the scans is reported as 9120 in ERROR_CODE, and nothing has been
                // written yet.
                ERROR_CODE = 9120;
                return -1;
            }

            // This is checked only after the scans, so even a rejected call updates the
            // GRIB2_*_IndexNo fields.
            if (aOutFile.Trim() == "")
            {
                return -1;
            }

            // The header text is built for every output type and kept in gWRITE_DATETIME_MESH for
            // the list line written below.
            gWRITE_DATETIME_MESH = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER, true);

            // Output type 0 stops here: only the index fields and the header text are updated, and
            // nothing is written.
            if (aOutType == 0)
            {
                return 0;
            }
            else
            {
                // The first call after START_GRIB_FLAG is set overwrites the list file unless
                // FILE_WTITE_APPEND_FLAG is 1. Clearing the flag makes every later call append to
                // the list file.
                bool START_APPEND = true;
                if (START_GRIB_FLAG == true)
                {
                    START_APPEND = false;
                    if (FILE_WTITE_APPEND_FLAG == 1) { START_APPEND = true; }
                    START_GRIB_FLAG = false;
                }


                try
                {
                    // The list file is written only when gSECTION4_MAXCnt exceeds 1.
                    if (gSECTION4_MAXCnt > 1)
                    {
                        // The folder of aOutFile is the base for both the list folder and every
                        // mesh CSV. The list name comes from Get_File_Name_Without applied to the
                        // date-time file string built by FileRead_GRIB2_HeaderDataCore.
                        string folder = Get_Directory_Name(aOutFile);
                        string Work_File_YMDHM = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());

                        string path = "";
                        // The path is <folder>\<YYYY>_LIST\<MM>\<DD>, using the date parts cut by
                        // FileRead_GRIB2_HeaderDataCore. Missing folders are created before the
                        // file is opened.
                        path = folder.Trim() + "\\" + gGrib_DateYYYY.Trim() + "_LIST" + "\\" + gGrib_DateMMMM.Trim() + "\\" + gGrib_DateDDDD.Trim();
                        if (!System.IO.Directory.Exists(path))
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        path = path.Trim() + "\\" + Work_File_YMDHM.Trim() + "_Lists.txt";

                        //******************************************************************************************
                        //  NR
                        //******************************************************************************************
                        using (StreamWriter GFDPVFile = new StreamWriter(path, START_APPEND, System.Text.Encoding.Default))
                        {

                            //******************************************************************************************
                            //  NR
                            //******************************************************************************************
                            GFDPVFile.WriteLine(gGrib_DateTime.Trim() + gWRITE_DATETIME_MESH.Trim());
                            GFDPVFile.Close();
                            GFDPVFile.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    // A failure while creating folders or writing the list line aborts before any
                    // mesh file is touched, leaving 9100 in ERROR_CODE.
                    ERROR_CODE = 9100;
                    return -1;
                }


                //--------------------------------------------------------------------------------
                //指定地域緯度・経度の設定値（１）
                //--------------------------------------------------------------------------------
                int Idx1 = 0;
                // Idx1 and Idx2 receive the gGrib_Data row and column from Find_Mesh_DataIndex for
                // each mesh cell. outFile is shared by all tiles so that the catch blocks can
                // close whichever writer was open.
                int Idx2 = 0;
                StreamWriter outFile = null;
                // Same first-write rule as the list file, but with START_GRIBTIME_FLAG. When
                // START_APPEND1 is false, each tile file is recreated and gets its three header
                // rows; when it is true, only the data row is appended.
                bool START_APPEND1 = true;
                if (START_GRIBTIME_FLAG == true)
                {
                    START_APPEND1 = false;
                    if (FILE_WTITE_APPEND_FLAG == 1) { START_APPEND1 = true; }
                    START_GRIBTIME_FLAG = false;
                }

                //--------------------------------------------------------------------------------
                //指定地域緯度・経度の設定値（２）
                //--------------------------------------------------------------------------------
                //--------------------------------------------------------------------------------
                //地域メッシュ抽出方式（１）
                //--------------------------------------------------------------------------------
                if (aMeshType == 1)                                  //第一地域メッシュ
                {

                    // Tiles are at most 80 by 80 grid points. The global tile sizes are set here
                    // because the loops below read both the gD*Cnt and the gD*CntMESH names.
                    gDKeidoCnt = gDKeidoCntMESH = 80;
                    gDIdoCnt = gDIdoCntMESH = 80;

                    // Built once per call because every tile's data row starts with the same date
                    // and time columns.
                    string strWriteData = gGrib_DateTime.Replace(" ", ",").Trim();
                    string work_Output_FileNAME = "";
                    string Output_FileNAME = "";

                    // Ceiling division gives the tile count per axis. Example: 200 columns give
                    // 200 / 80 = 2, plus one for the remainder of 40, so 3 tiles.
                    int iKeidoLoopCnt = iiCnt_Keido / gDKeidoCntMESH;
                    if (iiCnt_Keido % gDKeidoCnt > 0) { iKeidoLoopCnt = iKeidoLoopCnt + 1; }

                    int iIdoLoopCnt = iiCnt_Ido / gDIdoCntMESH;
                    if (iiCnt_Ido % gDIdoCnt > 0) { iIdoLoopCnt = iIdoLoopCnt + 1; }

                    // The box limits found above stay fixed in the SG and EG variables, while
                    // SIdoIDX and SKeidoIDX move from tile to tile.
                    int SGIdoIDX = GRIB2_IdoS_IndexNo;
                    int EGIdoIDX = GRIB2_IdoE_IndexNo;
                    int SgKeidoIDX = GRIB2_KeidoS_IndexNo;
                    int EgKeidoIDX = GRIB2_KeidoE_IndexNo;

                    int SIdoIDX = SGIdoIDX;
                    int EIdoIDX = EGIdoIDX;
                    int SKeidoIDX = SgKeidoIDX;
                    int EKeidoIDX = EgKeidoIDX;

                    int iCnt_Ido = 0;
                    int iCnt_Keido = 0;
                    SIdoIDX = SGIdoIDX;
                    // Tiles advance along the latitude index in the outer loop and along the
                    // longitude index in the inner loop, starting from the box corner found above.
                    for (int iL = 0; iL < iIdoLoopCnt; iL++)
                    {

                        iCnt_Ido = gDIdoCnt;
                        EIdoIDX = SIdoIDX + iCnt_Ido - 1;

                        // Only the last tile on an axis can overrun the box, and it is clipped so
                        // that it ends on the box edge.
                        if (EIdoIDX > EGIdoIDX)
                        {
                            iCnt_Ido = EGIdoIDX - SIdoIDX + 1;
                            EIdoIDX = SIdoIDX + iCnt_Ido - 1;
                        }

                        // The longitude start is reset for each new row of tiles.
                        SKeidoIDX = SgKeidoIDX;
                        for (int iL2 = 0; iL2 < iKeidoLoopCnt; iL2++)
                        {
                            iCnt_Keido = gDKeidoCnt;
                            EKeidoIDX = SKeidoIDX + iCnt_Keido - 1;

                            // Example: a box from index 10 to 209 has 200 columns. The third
                            // longitude tile starts at 170 and would end at 249, so it is cut to
                            // 40 columns ending at 209.
                            if (EKeidoIDX > EgKeidoIDX)
                            {
                                iCnt_Keido = EgKeidoIDX - SKeidoIDX + 1;
                                EKeidoIDX = SKeidoIDX + iCnt_Keido - 1;
                            }

                            // If Get_Directory_Name throws, this root stays as the folder. Any
                            // failure in this block is swallowed, so the tile still tries to open
                            // its file.
                            work_Output_FileNAME = "C:\\";
                            try
                            {
                                work_Output_FileNAME = Get_Directory_Name(aOutFile);

                                if (System.IO.Directory.Exists(work_Output_FileNAME) == false)
                                {
                                    System.IO.Directory.CreateDirectory(work_Output_FileNAME);
                                    // Pending window messages are processed only when the folder
                                    // had to be created.
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = ex.Message;
                            }

                            try { 
                            // Each tile is named after the first-level code that Convert_Mesh1
                            // gives for its corner cell. The tile is written only if Select_Mesh1
                            // accepts that code for gLoad_MeshData1; a rejected tile produces no
                            // file and no error.
                            string MESH_FILENAME = Convert_Mesh1(SIdoIDX, SKeidoIDX);
                            // The CSV is placed in the folder of aOutFile, not at aOutFile itself.
                            Output_FileNAME = work_Output_FileNAME + "\\" + MESH_FILENAME.Trim() + ".CSV";
                            if (Select_Mesh1(MESH_FILENAME, GRIB2AppTools.clsCommon.gLoad_MeshData1))
                            {

                                //Mesh1 NHM出力
                                gKeidoDataSt_DEF_MESH1 = gKeido_XYData_MESH[SKeidoIDX] + gKeido_Dt_MESH * 0.5;
                                // Together with the longitude bound just above, the tile bounds
                                // sit half a cell off the corner points: longitude plus half of
                                // gKeido_Dt_MESH, and latitude minus half of gIdo_Dt_MESH.
                                // Example: a corner at 35.5 and 139.5, with gIdo_Dt_MESH 0.1 and
                                // gKeido_Dt_MESH 0.125, gives 35.45 and 139.5625.
                                gIdoDataSt_DEF_MESH1 = gIdo_XYData_MESH[SIdoIDX] - gIdo_Dt_MESH * 0.5;
                                gKeidoDataEd_DEF_MESH1 = gKeido_XYData_MESH[EKeidoIDX] + gKeido_Dt_MESH * 0.5;
                                gIdoDataEd_DEF_MESH1 = gIdo_XYData_MESH[EIdoIDX] - gIdo_Dt_MESH * 0.5;
                                // Both branches open the file the same way, but only a freshly
                                // created file gets the header rows, so appended runs add data
                                // lines under a single header.
                                if (START_APPEND1)
                                {
                                    outFile = new StreamWriter(Output_FileNAME, START_APPEND1, System.Text.Encoding.Default);
                                }
                                else
                                {
                                    outFile = new StreamWriter(Output_FileNAME, START_APPEND1, System.Text.Encoding.Default);

                                    // Each header row begins with one extra comma, and each cell
                                    // then adds a comma plus its field. This gives two leading
                                    // empty columns that line up with the date and time columns of
                                    // the data row. In this first-level mode, every cell column
                                    // repeats the tile's own code.
                                    outFile.Write(",");
                                    for (i = SIdoIDX; i <= EIdoIDX; i++)
                                    {
                                        for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                        {
                                            string work_Data = "";
                                            work_Data = MESH_FILENAME.Trim();
                                            outFile.Write("," + work_Data.Trim());
                                        }
                                    }
                                    // Ends the code row; the latitude and longitude rows follow
                                    // with the same column layout.
                                    outFile.WriteLine("");
                                    outFile.Write(",");
                                    // This row holds the latitude of each cell's row, and the next
                                    // row holds the longitude of each cell's column, printed with
                                    // at most seven decimals.
                                    for (i = SIdoIDX; i <= EIdoIDX; i++)
                                    {
                                        for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                        {
                                            outFile.Write("," + string.Format("{0:###0.######0}", gIdo_XYData_MESH[i]).Trim());
                                        }
                                    }
                                    outFile.WriteLine("");
                                    outFile.Write(",");
                                    for (i = SIdoIDX; i <= EIdoIDX; i++)
                                    {
                                        for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                        {
                                            outFile.Write("," + string.Format("{0:###0.######0}", gKeido_XYData_MESH[ii]).Trim());
                                        }
                                    }
                                    outFile.WriteLine("");
                                }

                                // The data row starts with gGrib_DateTime with its space turned
                                // into a comma, so date and time fill the two leading columns. One
                                // value per cell follows, in the same latitude-then-longitude
                                // order as the header rows.
                                outFile.Write(strWriteData);
                                for (i = SIdoIDX; i <= EIdoIDX; i++)
                                {
                                    for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                    {
                                        gIdoDataCenter_MESH1 = gIdo_XYData_MESH[i];
                                        gKeidoDataCenter_MESH1 = gKeido_XYData_MESH[ii];

                                        // Find_Mesh_DataIndex maps the cell's centre coordinates
                                        // to the gGrib_Data indices. The centre is also left in
                                        // the gIdoDataCenter_MESH1 and gKeidoDataCenter_MESH1
                                        // fields.
                                        Find_Mesh_DataIndex(gIdoDataCenter_MESH1, gKeidoDataCenter_MESH1, ref Idx1, ref Idx2);

                                        outFile.Write("," + gGrib_Data[Idx1, Idx2].ToString().Trim());
                                    }
                                }
                                outFile.WriteLine("");
                                // Lets pending window messages run between tiles during a long
                                // write.
                                System.Windows.Forms.Application.DoEvents();
                                outFile.Close();
                                outFile.Dispose();
                                }
                        }
                            catch (Exception ex)
                            {
                                // A failing tile closes its writer and marks the overall result as
                                // -1, and the loops go on with the next tile.
                                string message = ex.Message;
                                if (outFile != null) { outFile.Close(); }
                                iRet = -1;
                            }


                            // Stepping by the full tile size is enough, because only the last tile
                            // on each axis is clipped and no tile follows it.
                            SKeidoIDX = SKeidoIDX + gDKeidoCnt;
                        }
                        SIdoIDX = SIdoIDX + gDIdoCnt;
                    }
                }
                //--------------------------------------------------------------------------------
                //地域メッシュ抽出方式（２）
                //--------------------------------------------------------------------------------
                else if (aMeshType == 2)                              //第二地域メッシュ
                {

                    // Second-level mode uses the same 80 by 80 tiling, folder handling and file
                    // naming as mode 1.
                    gDKeidoCnt = gDKeidoCntMESH = 80;
                    gDIdoCnt = gDIdoCntMESH = 80;

                    string strWriteData = gGrib_DateTime.Replace(" ", ",").Trim();
                    string work_Output_FileNAME = "";
                    string Output_FileNAME = "";

                    int iKeidoLoopCnt = iiCnt_Keido / gDKeidoCntMESH;
                    if (iiCnt_Keido % gDKeidoCnt > 0) { iKeidoLoopCnt = iKeidoLoopCnt + 1; }

                    int iIdoLoopCnt = iiCnt_Ido / gDIdoCntMESH;
                    if (iiCnt_Ido % gDIdoCnt > 0) { iIdoLoopCnt = iIdoLoopCnt + 1; }

                    int SGIdoIDX = GRIB2_IdoS_IndexNo;
                    int EGIdoIDX = GRIB2_IdoE_IndexNo;
                    int SgKeidoIDX = GRIB2_KeidoS_IndexNo;
                    int EgKeidoIDX = GRIB2_KeidoE_IndexNo;

                    int SIdoIDX = SGIdoIDX;
                    int EIdoIDX = EGIdoIDX;
                    int SKeidoIDX = SgKeidoIDX;
                    int EKeidoIDX = EgKeidoIDX;


                    int iCnt_Ido = 0;
                    int iCnt_Keido = 0;
                    SIdoIDX = SGIdoIDX;
                    for (int iL = 0; iL < iIdoLoopCnt; iL++)
                    {

                        iCnt_Ido = gDIdoCnt;
                        EIdoIDX = SIdoIDX + iCnt_Ido - 1;

                        if (EIdoIDX > EGIdoIDX)
                        {
                            iCnt_Ido = EGIdoIDX - SIdoIDX + 1;
                            EIdoIDX = SIdoIDX + iCnt_Ido - 1;
                        }

                        SKeidoIDX = SgKeidoIDX;
                        for (int iL2 = 0; iL2 < iKeidoLoopCnt; iL2++)
                        {
                            iCnt_Keido = gDKeidoCnt;
                            EKeidoIDX = SKeidoIDX + iCnt_Keido - 1;

                            if (EKeidoIDX > EgKeidoIDX)
                            {
                                iCnt_Keido = EgKeidoIDX - SKeidoIDX + 1;
                                EKeidoIDX = SKeidoIDX + iCnt_Keido - 1;
                            }

                            work_Output_FileNAME = "C:\\";
                            try
                            {
                                work_Output_FileNAME = Get_Directory_Name(aOutFile);

                                if (System.IO.Directory.Exists(work_Output_FileNAME) == false)
                                {
                                    System.IO.Directory.CreateDirectory(work_Output_FileNAME);
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = ex.Message;
                            }


                            try
                            {
                                string MESH_FILENAME = "";

                                MESH_FILENAME = Convert_Mesh1(SIdoIDX, SKeidoIDX);
                                Output_FileNAME = work_Output_FileNAME + "\\" + MESH_FILENAME.Trim() + ".CSV";

                                // The tile file is opened only when Select_Mesh1 accepts the
                                // tile's first-level code for gLoad_MeshData2.
                                if (Select_Mesh1(MESH_FILENAME, GRIB2AppTools.clsCommon.gLoad_MeshData2))
                                {
                                    //Mesh2 NHM出力

                                    gKeidoDataSt_DEF_MESH1 = gKeido_XYData_MESH[SKeidoIDX] + gKeido_Dt_MESH * 0.5;
                                    gIdoDataSt_DEF_MESH1 = gIdo_XYData_MESH[SIdoIDX] - gIdo_Dt_MESH * 0.5;
                                    gKeidoDataEd_DEF_MESH1 = gKeido_XYData_MESH[EKeidoIDX] + gKeido_Dt_MESH * 0.5;
                                    gIdoDataEd_DEF_MESH1 = gIdo_XYData_MESH[EIdoIDX] - gIdo_Dt_MESH * 0.5;


                                    // As in mode 1, only a newly created file gets the header
                                    // rows.
                                    if (START_APPEND1)
                                    {
                                        outFile = new StreamWriter(Output_FileNAME, START_APPEND1, System.Text.Encoding.Default);
                                    }
                                    else
                                    {
                                        outFile = new StreamWriter(Output_FileNAME, START_APPEND1, System.Text.Encoding.Default);

                                        outFile.Write(",");
                                        for (i = SIdoIDX; i <= EIdoIDX; i++)
                                        {
                                            for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                            {
                                                string MESH_FILENAME2 = "";
                                                // Each cell's code is the tile's first-level code
                                                // plus the part Convert_Mesh2 works out from the
                                                // tile bounds and the cell indices. A cell gets a
                                                // column only if Select_Mesh2 accepts the full code.
                                                // The same test is repeated in all four passes, so
                                                // the code, latitude, longitude and value columns
                                                // stay aligned; changing the test in one pass alone
                                                // shifts the columns.
                                                MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                string work_I = "";
                                                work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim();
                                                if (Select_Mesh2(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData2))
                                                {
                                                    outFile.Write("," + work_I.Trim());
                                                }
                                            }
                                        }
                                        outFile.WriteLine("");
                                        outFile.Write(",");
                                        for (i = SIdoIDX; i <= EIdoIDX; i++)
                                        {
                                            for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                            {
                                                string MESH_FILENAME2 = "";
                                                MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                string work_I = "";
                                                work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim();
                                                if (Select_Mesh2(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData2))
                                                {
                                                    outFile.Write("," + string.Format("{0:###0.######0}", gIdo_XYData_MESH[i]).Trim());
                                                }
                                            }
                                        }
                                        outFile.WriteLine("");
                                        outFile.Write(",");
                                        for (i = SIdoIDX; i <= EIdoIDX; i++)
                                        {
                                            for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                            {
                                                string MESH_FILENAME2 = "";
                                                MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                string work_I = "";
                                                work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim();
                                                if (Select_Mesh2(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData2))
                                                {
                                                    outFile.Write("," + string.Format("{0:###0.######0}", gKeido_XYData_MESH[ii]).Trim());
                                                }
                                            }
                                        }
                                        outFile.WriteLine("");
                                    }

                                    // Data row: the date and time columns, then the value of each
                                    // accepted cell, found through its centre coordinates as in
                                    // mode 1.
                                    outFile.Write(strWriteData);
                                    for (i = SIdoIDX; i <= EIdoIDX; i++)
                                    {
                                        for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                        {
                                            string MESH_FILENAME2 = "";
                                            MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                            string work_I = "";
                                            work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim();
                                            if (Select_Mesh2(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData2))
                                            {
                                                gIdoDataCenter_MESH2 = gIdo_XYData_MESH[i];
                                                gKeidoDataCenter_MESH2 = gKeido_XYData_MESH[ii];
                                                Find_Mesh_DataIndex(gIdoDataCenter_MESH2, gKeidoDataCenter_MESH2, ref Idx1, ref Idx2);
                                                outFile.Write("," + gGrib_Data[Idx1, Idx2].ToString().Trim());
                                            }
                                        }
                                    }
                                    outFile.WriteLine("");
                                    System.Windows.Forms.Application.DoEvents();
                                    outFile.Close();
                                    outFile.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                // As in mode 1, a failed tile only sets the result to -1, and
                                // tiling continues.
                                string message = ex.Message;
                                if (outFile != null) { outFile.Close(); }
                                iRet = -1;
                            }


                            SKeidoIDX = SKeidoIDX + gDKeidoCnt;
                        }
                        SIdoIDX = SIdoIDX + gDIdoCnt;
                    }
                }
                //--------------------------------------------------------------------------------
                //地域メッシュ抽出方式（３）
                //--------------------------------------------------------------------------------
                else if (aMeshType == 3)                            //第三地域メッシュ
                {

                    // Third-level mode repeats the tiling and file naming.
                    gDKeidoCnt = gDKeidoCntMESH = 80;
                    gDIdoCnt = gDIdoCntMESH = 80;

                    string strWriteData = gGrib_DateTime.Replace(" ", ",").Trim();
                    string work_Output_FileNAME = "";
                    string Output_FileNAME = "";

                    int iKeidoLoopCnt = iiCnt_Keido / gDKeidoCntMESH;
                    if (iiCnt_Keido % gDKeidoCnt > 0) { iKeidoLoopCnt = iKeidoLoopCnt + 1; }

                    int iIdoLoopCnt = iiCnt_Ido / gDIdoCntMESH;
                    if (iiCnt_Ido % gDIdoCnt > 0) { iIdoLoopCnt = iIdoLoopCnt + 1; }

                    int SGIdoIDX = GRIB2_IdoS_IndexNo;
                    int EGIdoIDX = GRIB2_IdoE_IndexNo;
                    int SgKeidoIDX = GRIB2_KeidoS_IndexNo;
                    int EgKeidoIDX = GRIB2_KeidoE_IndexNo;

                    int SIdoIDX = SGIdoIDX;
                    int EIdoIDX = EGIdoIDX;
                    int SKeidoIDX = SgKeidoIDX;
                    int EKeidoIDX = EgKeidoIDX;

                    int iCnt_Ido = 0;
                    int iCnt_Keido = 0;
                    SIdoIDX = SGIdoIDX;
                    for (int iL = 0; iL < iIdoLoopCnt; iL++)
                    {

                        iCnt_Ido = gDIdoCnt;
                        EIdoIDX = SIdoIDX + iCnt_Ido - 1;

                        if (EIdoIDX > EGIdoIDX)
                        {
                            iCnt_Ido = EGIdoIDX - SIdoIDX + 1;
                            EIdoIDX = SIdoIDX + iCnt_Ido - 1;
                        }

                        SKeidoIDX = SgKeidoIDX;
                        for (int iL2 = 0; iL2 < iKeidoLoopCnt; iL2++)
                        {

                            iCnt_Keido = gDKeidoCnt;
                            EKeidoIDX = SKeidoIDX + iCnt_Keido - 1;

                            if (EKeidoIDX > EgKeidoIDX)
                            {
                                iCnt_Keido = EgKeidoIDX - SKeidoIDX + 1;
                                EKeidoIDX = SKeidoIDX + iCnt_Keido - 1;
                            }

                            work_Output_FileNAME = "C:\\";

                            try
                            {
                                work_Output_FileNAME = Get_Directory_Name(aOutFile);

                                if (System.IO.Directory.Exists(work_Output_FileNAME) == false)
                                {
                                    System.IO.Directory.CreateDirectory(work_Output_FileNAME);
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = ex.Message;
                            }


                            try
                            {
                                string MESH_FILENAME = "";

                                MESH_FILENAME = Convert_Mesh1(SIdoIDX, SKeidoIDX);
                                Output_FileNAME = work_Output_FileNAME + "\\" + MESH_FILENAME.Trim() + ".CSV";

                                // Tile selection here tests the first-level code against
                                // gLoad_MeshData3, in the same way mode 2 does against
                                // gLoad_MeshData2.
                                if (Select_Mesh1(MESH_FILENAME,GRIB2AppTools.clsCommon.gLoad_MeshData3))
                                {
                                    //Mesh3 NHM出力
                                    gKeidoDataSt_DEF_MESH1 = gKeido_XYData_MESH[SKeidoIDX] + gKeido_Dt_MESH * 0.5;
                                    gIdoDataSt_DEF_MESH1 = gIdo_XYData_MESH[SIdoIDX] - gIdo_Dt_MESH * 0.5;
                                    gKeidoDataEd_DEF_MESH1 = gKeido_XYData_MESH[EKeidoIDX] + gKeido_Dt_MESH * 0.5;
                                    gIdoDataEd_DEF_MESH1 = gIdo_XYData_MESH[EIdoIDX] - gIdo_Dt_MESH * 0.5;

                                    if (START_APPEND1)
                                    {
                                        outFile = new StreamWriter(Output_FileNAME, START_APPEND1, System.Text.Encoding.Default);
                                    }
                                    else
                                    {
                                        outFile = new StreamWriter(Output_FileNAME, START_APPEND1, System.Text.Encoding.Default);

                                        outFile.Write(",");
                                        for (i = SIdoIDX; i <= EIdoIDX; i++)
                                        {
                                            for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                            {
                                                string MESH_FILENAME2 = "";
                                                string MESH_FILENAME3 = "";
                                                MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                // The full cell code joins the tile code, the
                                                // Convert_Mesh2 part and the Convert_Mesh3 part, and
                                                // Select_Mesh3 decides for each cell. As in mode 2,
                                                // the same test guards every pass so that the
                                                // columns match across rows.
                                                MESH_FILENAME3 = Convert_Mesh3(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                string work_I = "";
                                                work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim() + MESH_FILENAME3.Trim();
                                                if (Select_Mesh3(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData3))
                                                {
                                                    outFile.Write("," + work_I.Trim());
                                                }
                                            }
                                        }
                                        outFile.WriteLine("");
                                        outFile.Write(",");
                                        for (i = SIdoIDX; i <= EIdoIDX; i++)
                                        {
                                            for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                            {
                                                string MESH_FILENAME2 = "";
                                                string MESH_FILENAME3 = "";
                                                MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                MESH_FILENAME3 = Convert_Mesh3(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                string work_I = "";
                                                work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim() + MESH_FILENAME3.Trim();
                                                if (Select_Mesh3(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData3))
                                                {
                                                    outFile.Write("," + string.Format("{0:###0.######0}", gIdo_XYData_MESH[i]).Trim());
                                                }
                                            }
                                        }
                                        outFile.WriteLine("");
                                        outFile.Write(",");
                                        for (i = SIdoIDX; i <= EIdoIDX; i++)
                                        {
                                            for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                            {
                                                string MESH_FILENAME2 = "";
                                                string MESH_FILENAME3 = "";
                                                MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                MESH_FILENAME3 = Convert_Mesh3(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                                string work_I = "";
                                                work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim() + MESH_FILENAME3.Trim();
                                                if (Select_Mesh3(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData3))
                                                {
                                                    outFile.Write("," + string.Format("{0:###0.######0}", gKeido_XYData_MESH[ii]).Trim());
                                                }
                                            }

                                        }
                                        outFile.WriteLine("");
                                    }

                                    outFile.Write(strWriteData);
                                    for (i = SIdoIDX; i <= EIdoIDX; i++)
                                    {
                                        for (ii = SKeidoIDX; ii <= EKeidoIDX; ii++)
                                        {
                                            string MESH_FILENAME2 = "";
                                            string MESH_FILENAME3 = "";
                                            MESH_FILENAME2 = Convert_Mesh2(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                            MESH_FILENAME3 = Convert_Mesh3(SIdoIDX, EIdoIDX, SKeidoIDX, EKeidoIDX, i, ii);
                                            string work_I = "";
                                            work_I = MESH_FILENAME.Trim() + MESH_FILENAME2.Trim() + MESH_FILENAME3.Trim();
                                            if (Select_Mesh3(work_I, GRIB2AppTools.clsCommon.gLoad_MeshData3))
                                            {
                                                // Only accepted third-level cells get a value, which
                                                // keeps the data row aligned with the three header
                                                // rows.
                                                gIdoDataCenter_MESH3 = gIdo_XYData_MESH[i];
                                                gKeidoDataCenter_MESH3 = gKeido_XYData_MESH[ii];

                                                Find_Mesh_DataIndex(gIdoDataCenter_MESH3, gKeidoDataCenter_MESH3, ref Idx1, ref Idx2);

                                                outFile.Write("," + gGrib_Data[Idx1, Idx2].ToString().Trim());
                                            }
                                        }
                                    }
                                    outFile.WriteLine("");
                                    System.Windows.Forms.Application.DoEvents();
                                    outFile.Close();
                                    outFile.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                string message = ex.Message;
                                if (outFile != null) { outFile.Close(); }
                                iRet = -1;
                            }

                            // Here the start moves by the clipped tile width. For every tile but
                            // the last this equals the 80 used in modes 1 and 2, and after the
                            // last tile the loop ends.
                            SKeidoIDX = SKeidoIDX + iCnt_Keido;                                      //経度方向
                        }
                        // The next row of tiles starts right after the clipped height of this one.
                        SIdoIDX = SIdoIDX + iCnt_Ido;                                                //緯度方向

                    }


                }


            }


            // Mesh types other than 1 to 3 write no mesh files and return 0 here.
            return iRet;
        }



        //********************************
        // 並列計算用
        //********************************
        public static void Core_Write_GPV_Data2()
        {
            // The conversion core takes no arguments. It runs through the shared wrapper to get
            // the directory switch and the exception logging.
            RunParallelGRIBCore(Write_GRIB2_Convert_DataCore2, "Write_GRIB2_Convert_DataCore2");
        }

        /// <summary>
        /// RunParallelGRIBCore discards the core's own return value. The count returned here is
        /// whatever Core_Count_GRIB_HeaderData_GribSectionCnt holds after the run.
        /// </summary>
        public static int Core_Count_GRIB_HeaderData()
        {
            RunParallelGRIBCore(Count_GRIB_HeaderDataCore, "Core_Count_GRIB_HeaderData");

            return Core_Count_GRIB_HeaderData_GribSectionCnt;
        }

        public static void Core_FileRead_GRIB2_HeaderData(int aSkipCnt)
        {
            // Func<int> cores take no parameters, so the skip count is passed through a static
            // field.
            Core_FileRead_GRIB2_HeaderData_SkipCnt = aSkipCnt;
            RunParallelGRIBCore(FileRead_GRIB2_HeaderDataCore, "Core_FileRead_GRIB2_HeaderData");
        }

        public static void Core_FileWrite_GRIB_Data(string aOutFileName, double aIdo_Start, double aKeido_Start,
            double aIdo_End, double aKeido_End, int aSkipCnt)
        {
            // The output file, box corners and skip count are staged in static fields for
            // FileWrite_GRIB_DataCore, which takes no arguments.
            FileWrite_GRIB_Data_OutFileName = aOutFileName;
            FileWrite_GRIB_Data_Ido_Start = aIdo_Start;
            FileWrite_GRIB_Data_Keido_Start = aKeido_Start;
            FileWrite_GRIB_Data_Ido_End = aIdo_End;
            FileWrite_GRIB_Data_Keido_End = aKeido_End;
            FileWrite_GRIB_Data_SkipCnt = aSkipCnt;

            RunParallelGRIBCore(FileWrite_GRIB_DataCore, "Core_FileWrite_GRIB_Data");
        }

        /// <summary>
        /// Runs a core with the process working directory set to Get_AppPath_Master, so relative
        /// paths inside the core resolve there, then restores the previous directory. Every
        /// exception is caught, and only its type is written to the console with the label. Callers
        /// therefore never see a failure, and the core's int result is dropped.
        /// </summary>
        public static void RunParallelGRIBCore(Func<int> action, string label)
        {
            GC.Collect();

            // The directory is saved through both Environment.CurrentDirectory and
            // Directory.GetCurrentDirectory, and restored through both setters below.
            string CurrentDirectoryStr = System.Environment.CurrentDirectory;

            string GetCurrentDirectoryStr = System.IO.Directory.GetCurrentDirectory();

            // Both setters change the same process-wide directory, which applies to every thread
            // while the core runs.
            System.Environment.CurrentDirectory = Get_AppPath_Master();
            System.IO.Directory.SetCurrentDirectory(Get_AppPath_Master());

            try
            {
                action();
            }
            catch (AggregateException ae)
            {
                // Returning true from Handle marks every inner exception as handled, so nothing is
                // rethrown, and each inner exception's type is logged separately.
                ae.Handle(ex =>
                {
                    System.Console.WriteLine("  {0}: Failed with exception type {1}  ", label, ex.GetType().ToString());
                    return true;
                });
            }
            catch (ParallelForExampleException ex)
            {
                // This catch must stay above the general one, because C# rejects a catch that an
                // earlier, broader catch already covers.
                System.Console.WriteLine("  {0}: Failed with unaggregated {1}  ", label, ex.GetType().ToString());
            }
            catch (Exception ex)
            {
                // Any other exception is logged with the same text and is likewise not rethrown.
                System.Console.WriteLine("  {0}: Failed with unaggregated {1}  ", label, ex.GetType().ToString());
            }

            // Reached both after success and after any caught exception, so the working directory
            // is put back.
            System.Environment.CurrentDirectory = CurrentDirectoryStr;
            System.IO.Directory.SetCurrentDirectory(GetCurrentDirectoryStr);
        }

        //********************************
        // 共通
        // メッシュ時刻データ作成
        //********************************
        public static int Make_Time_Data(ref string[] aTimeTable)
        {
            // Fills aTimeTable with HH:mm labels for one day, with the step and start chosen by
            // gHourIndex_MaxCnt. A count of 24 gives hourly labels from 01:00, 48 half-hourly
            // labels from 00:30, 144 ten-minute labels from 00:10 and 288 five-minute labels from
            // 00:05. Any other count of 24 or more gives hourly labels from 01:00. Returns 0, or
            // -1 with 9170 in ERROR_CODE on failure.
            try
            {
                int i;
                int work_MIN;
                string work_TIME_YMD;
                DateTime GetNow = DateTime.Now;

                // A count below 24, including zero and negative counts, is raised to 48 in the
                // shared field itself, so later readers of gHourIndex_MaxCnt also see 48.
                if (gHourIndex_MaxCnt < 24)
                    gHourIndex_MaxCnt = 48;   //１時間単位データが存在する場合

            {
                // The caller's array is replaced by a new one with exactly gHourIndex_MaxCnt
                // entries.
                aTimeTable = null;
                System.Array.Resize(ref aTimeTable, gHourIndex_MaxCnt);

                // Default start and step for the hourly case; the blocks below override them for
                // 48, 144 and 288 entries.
                work_MIN = 60;
                work_TIME_YMD = String.Format("{0:yyyy/MM/dd}", GetNow);
                // Only today's date is kept and the time is reset, so the labels do not depend on
                // the time of the call.
                GetNow = DateTime.Parse(work_TIME_YMD + " 01:00:00");

                //----------------------------------------------
                // 1時間毎の時刻データ作成
                //----------------------------------------------
                if (gHourIndex_MaxCnt == 24)
                {
                    // A count of 24 gets the same start and step as any count that is not listed.
                    work_MIN = 60;
                    GetNow = DateTime.Parse(work_TIME_YMD + " 01:00:00");
                }
                //----------------------------------------------
                // 30分毎の時刻データ作成
                //----------------------------------------------
                if (gHourIndex_MaxCnt == 48)
                {
                    work_MIN = 30;
                    GetNow = DateTime.Parse(work_TIME_YMD + " 00:30:00");
                }

                //----------------------------------------------
                // 10分毎の時刻データ作成
                //----------------------------------------------
                if (gHourIndex_MaxCnt == 144)
                {
                    work_MIN = 10;
                    GetNow = DateTime.Parse(work_TIME_YMD + " 00:10:00");
                }

                //----------------------------------------------
                // 5分毎の時刻データ作成
                //----------------------------------------------
                if (gHourIndex_MaxCnt == 288)
                {
                    work_MIN = 5;
                    GetNow = DateTime.Parse(work_TIME_YMD + " 00:05:00");
                }


                {
                    aTimeTable[0] = String.Format("{0:HH:mm}", GetNow);
                    // Each label is the previous time plus the step, so the last label is start +
                    // (count - 1) × step. Example: 48 entries from 00:30 every 30 minutes end at
                    // 24:00, which is printed as 00:00 because only hours and minutes are
                    // formatted.
                    for (i = 1;i < gHourIndex_MaxCnt; i++)
                    {
                    GetNow = GetNow.AddMinutes(work_MIN);
                    aTimeTable[i] = String.Format("{0:HH:mm}", GetNow);
                    }
                }
                work_TIME_YMD = null;
            }
            }
            catch (Exception ex)
            {
                string message = ex.Message;

                ERROR_CODE = 9170;
                return -1;
            }

            return 0;
        }

        //********************************
        //パラレル
        //********************************
        public static int FileRead_GRIB2_HeaderDataCore()
        {
            // Derives the static grid, date and level tables from the decoded Grib2Section1,
            // Grib2Section3 and Grib2Section5 objects. Those objects must be filled before this
            // runs, and Write_GRIB2_DataMESH relies on its results. Returns 0, or -1 with 9180 in
            // ERROR_CODE when any step throws.
            int iSkipCnt = Core_FileRead_GRIB2_HeaderData_SkipCnt;

            try
            {

                //緯度経度の設定
                gKeido_Cnt = Grib2Section3.DATA_31_34;
                gIdo_Cnt = Grib2Section3.DATA_35_38;

                // The corner coordinates are the section 3 integers scaled by DATA_RATIO. Each one
                // then goes through To_Half_Adjust with 6 before the grid is built from it.
                gIdo_Start = double.Parse(Grib2Section3.DATA_47_50.ToString()) * Grib2Section3.DATA_RATIO;
                gKeido_Start = double.Parse(Grib2Section3.DATA_51_54.ToString()) * Grib2Section3.DATA_RATIO;
                gIdo_End = double.Parse(Grib2Section3.DATA_56_59.ToString()) * Grib2Section3.DATA_RATIO;
                gKeido_End = double.Parse(Grib2Section3.DATA_60_63.ToString()) * Grib2Section3.DATA_RATIO;

                gIdo_Start = Grib2Tools.clsGrib2Control.To_Half_Adjust(gIdo_Start, 6);
                gKeido_Start = Grib2Tools.clsGrib2Control.To_Half_Adjust(gKeido_Start, 6);
                gIdo_End = Grib2Tools.clsGrib2Control.To_Half_Adjust(gIdo_End, 6);
                gKeido_End = Grib2Tools.clsGrib2Control.To_Half_Adjust(gKeido_End, 6);

                // Both arrays are dropped and resized, so they start fresh with exactly one slot
                // per grid point.
                gKeido_XYData = null;
                gIdo_XYData = null;

                System.Array.Resize(ref gKeido_XYData, gKeido_Cnt);
                System.Array.Resize(ref gIdo_XYData, gIdo_Cnt);

                int ii = 0;

                // The spacing is the absolute span divided over count - 1 intervals. Example:
                // latitude from 48 to 20 over 5 points gives 7, and longitude from 120 to 150 over
                // 4 points gives 10.
                gIdo_Delta = System.Math.Abs(gIdo_End - gIdo_Start) / (gIdo_Cnt - 1);
                gKeido_Delta = System.Math.Abs(gKeido_End - gKeido_Start) / (gKeido_Cnt - 1);

                // Latitudes are filled from the end: the last slot holds gIdo_End and each earlier
                // slot is one step higher. Index 0 therefore equals gIdo_Start only when
                // gIdo_Start is not below gIdo_End. With the example, the slots hold 48, 41, 34,
                // 27, 20, the falling order that the scans in Write_GRIB2_DataMESH expect.
                for (ii = 0; ii < gIdo_Cnt; ii++)
                    gIdo_XYData[gIdo_Cnt - 1 - ii] = gIdo_End + ii * gIdo_Delta;
                // Longitudes rise from gKeido_Start: 120, 130, 140, 150 in the example.
                for (ii = 0; ii < gKeido_Cnt; ii++)
                    gKeido_XYData[ii] = gKeido_Start + ii * gKeido_Delta;

                // Steps are taken between the first two points, so the latitude step is negative
                // for a falling grid (-7 in the example) and the longitude step is positive (10).
                // A grid with a single point has no second slot, so it throws here and the method
                // returns -1.
                gIdo_Dt = gIdo_XYData[1] - gIdo_XYData[0];
                gKeido_Dt = gKeido_XYData[1] - gKeido_XYData[0];

                // The date parts below are cut at fixed positions: year 0–3, month 5–6, day 8–9,
                // hour 11–12 and minute 14–15. A shorter string throws, and the method returns -1.
                gGrib_DateTime = Grib2Section1.DATA_JAPAN_TIMESTR.Trim();        //(YYYY年MM月DD日 HH時mm分)
                gGrib_DateYYYY = gGrib_DateTime.Substring(0, 4);                   //(YYYY    )
                gGrib_DateMMMM = gGrib_DateTime.Substring(5, 2);                   //( MM 月  )
                gGrib_DateDDDD = gGrib_DateTime.Substring(8, 2);                   //( DD日   )
                gGrib_DateHHHH = gGrib_DateTime.Substring(11, 2);                  //( HH時   )
                gGrib_Datemmmm = gGrib_DateTime.Substring(14, 2);                  //( mm分   )

                // The same time, formatted as yyyyMMdd_HHmmss plus .CSV, becomes the source of the
                // list file name in Write_GRIB2_DataMESH.
                gGrib_JAPAN_FILE_DATETIME_STR = string.Format("{0:yyyyMMdd_HHmmss}", Grib2Section1.DATA_JAPAN_TIME).Trim() + ".CSV";

                //項目
                LevelData_Cnt = Grib2Section5.DATA_15_16;                                 //項目数
                // Level values are stored scaled by a power of ten, so each one is divided by 10
                // to the power DATA_17. Example: a DATA_17 of 1 gives a factor of 10, which turns
                // a stored 125 into 12.5.
                LevelData_Fact = System.Math.Pow(10.0, Grib2Section5.DATA_17);            //代表値
                LevelData = null;
                // One extra slot is allocated: index 0 holds the missing-data marker and the
                // levels occupy indices 1 to LevelData_Cnt, so level number n maps straight to
                // LevelData[n].
                System.Array.Resize(ref LevelData, LevelData_Cnt + 1);
                LevelData[0] = Grib2Section5.LEVEL_NGDATA;                         //欠測値に設定されている値
                // Levels are copied with a one-place shift, so DATA_LEVEL[0] becomes LevelData[1].
                for (int i = 1; i <= LevelData_Cnt; i++)
                    LevelData[i] = Grib2Section5.DATA_LEVEL[i - 1] / LevelData_Fact;              //項目
            }
            catch (Exception ex)
            {
                string message = ex.Message;

                ERROR_CODE = 9180;
                return -1;
            }

            return 0;
        }

    }
}
