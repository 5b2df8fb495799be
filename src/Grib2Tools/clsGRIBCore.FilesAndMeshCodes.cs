/*
 * Aggregates the loaded rain grid (gGrib_Data with its Ido and Keido centre arrays) over a chosen
 * rectangle cut into blocks, and appends one CSV row per rain threshold whenever any block reaches
 * that threshold. FileRead_GEMAX_Data must run first to fill the threshold list that
 * Get_Aria_RainData4 loops over. Around this sit file helpers that move a finished CSV into a
 * year/month/day folder, delete files, write the LevelData table, wrap System.IO.Path calls and
 * gather sorted subfolders or files filtered by extension. A second group builds an evenly spaced
 * mesh, turns grid indices into mesh number strings, checks them against prefix lists, and maps a
 * point back to grid indices using the step values that Get_Aria_RainData4 also sets. Failures
 * surface as negative return codes, empty strings or false, and many paths set the shared
 * ERROR_CODE.
 */
using System;
using System.Collections.Generic;
using System.Text;


using System.Reflection;
using System.Security.Principal;
using System.IO;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {
        /////////////////////////////
        //降雨ランキング用
        public static int Get_Aria_RainData4(string aFileName
                                            , double aIdo_Start
                                            , double aKeido_Start
                                            , double aIdo_End
                                            , double aKeido_End
                                            , int aOutType)
        {
            // Cuts the grid rectangle between the two corner coordinates into blocks of gDIdoCnt
            // rows by gDKeidoCnt columns. For each threshold in gData_GeMaxData it opens a CSV in
            // the directory of aFileName, named after the year, the start and end dates and the
            // whole-number threshold. A new file first gets six header rows giving each block's
            // edges and centre. A row prefixed by the GRIB date fields is then appended with each
            // block's value where it reaches the threshold, but only if at least one block does.
            // Returns 0 on success or stop, -1 or -2 on failure.
            int i, j;
            int idoStIndex, idoEdIndex;
            int keidoStIndex, keidoEdIndex;
            int idoCnt;
            int keidoCnt;
            try
            {
                // Ido centres are scanned as a descending list: the start row ends as the last
                // index whose centre is still at or above aIdo_Start, and stays 0 when even the
                // first centre is below it. Example: centres 46.0, 45.5, 45.0 with aIdo_Start 45.2
                // stop at 45.0, giving index 1.
                idoStIndex = 0;
                for (i = 0; i < gIdo_Cnt; i++)
                {
                    if (gIdo_XYData[i] >= aIdo_Start) idoStIndex = i;
                    else break;
                }

                idoEdIndex = gIdo_Cnt - 1;
                for (i = 0; i < gIdo_Cnt; i++)
                {
                    // The tiny tolerance lets a centre equal to aIdo_End, up to rounding error,
                    // still count as inside. For the end row to lie at or after the start row,
                    // aIdo_Start must be the larger bound.
                    if (gIdo_XYData[i] >= (aIdo_End - 0.000000001)) idoEdIndex = i;
                    else break;
                }

                keidoStIndex = 0;
                for (i = 0; i < gKeido_Cnt; i++)
                {
                    // Keido centres are scanned as an ascending list: the start column is the last
                    // index whose centre is at or below aKeido_Start. The end column uses
                    // aKeido_End plus the same tolerance.
                    if (gKeido_XYData[i] <= aKeido_Start) keidoStIndex = i;
                    else break;
                }

                keidoEdIndex = gKeido_Cnt - 1;
                for (i = 0; i < gKeido_Cnt; i++)
                {
                    if (gKeido_XYData[i] <= (aKeido_End + 0.000000001)) keidoEdIndex = i;
                    else break;
                }
                // Inclusive counts of rows and columns in the selected rectangle. Any index
                // failure in this block returns -1 with ERROR_CODE 9260.
                idoCnt = idoEdIndex - idoStIndex + 1;
                keidoCnt = keidoEdIndex - keidoStIndex + 1;
            }
            catch (System.Exception ex)
            {
                string ErrMessage = ex.Message;
                ERROR_CODE = 9260;
                return -1;
            }

            // A blank output path returns -1 without setting ERROR_CODE. The name is used only for
            // its directory.
            if (aFileName.Trim() == "") { return -1; }

            ///////////////////
            StreamWriter sw;

            // Spaces in the GRIB date-time become commas, so the date and time fill separate CSV
            // columns at the start of each data row.
            string dateStr = gGrib_DateTime.Replace(" ", ",").Trim();

            ////緯度方向を１０分割にして全出力
            int k, l;
            int dataNo;
            string wWriteOutFile, wDateSt, wDateEd;
            int ii, jj, kk, ll;

            ////緯度方向を１０分割にして全出力
            int jCnt = keidoCnt / gDKeidoCnt;
            // Block counts round up so a partial block is kept: 25 columns with gDKeidoCnt 10 give
            // jCnt 3, with blocks of 10, 10 and 5.
            if ((keidoCnt % gDKeidoCnt) > 0) jCnt++;
            ////経度方向を１０分割にして全出力
            int iCnt = idoCnt / gDIdoCnt;
            if ((idoCnt % gDIdoCnt) > 0) iCnt++;

            int GeMaxCnt = 0;
            int dataCnt = 0;
            double GeMaxRainVal = 0.0;
            double wIdoAreaS = 0.0;
            double wKeidoAreaS = 0.0;
            // The original bounds are saved because every pass below moves the working indices.
            // Each threshold and each header row must restart from the same rectangle.
            int wiStIndex = idoStIndex;
            int wiEdIndex = idoEdIndex;
            int wjStIndex = keidoStIndex;
            int wjEdIndex = keidoEdIndex;
            ////
            gIdo_Dt = gIdo_XYData[1] - gIdo_XYData[0];

            // Both steps are taken from the first two centres, so each axis needs at least two
            // entries. The Ido step is negative for a descending list, which is why the Ido header
            // rows use its absolute value. Find_Mesh_DataIndex reads these shared steps.
            gKeido_Dt = gKeido_XYData[1] - gKeido_XYData[0];

            string wDirectorystr = @"C:\";
            System.Text.StringBuilder sb = new StringBuilder();
            try
            {
                // Output files go into the directory of aFileName. A failure resolving it returns
                // -1 with ERROR_CODE 9270.
                wDirectorystr = clsGRIBCore.Get_Directory_Name(aFileName);
            }
            catch (System.Exception ex)
            {
                string ErrMessage = ex.Message;
                ERROR_CODE = 9270;
                return -1;
            }

            try
            {
                // One pass per threshold, each with its own writer that is closed at the end of
                // the pass. With no thresholds loaded, nothing is written and 0 is returned.
                for (dataNo = 0; dataNo < gData_GeMaxDataCnt; dataNo++)
                {
                    idoStIndex = wiStIndex;
                    idoEdIndex = wiEdIndex;
                    keidoStIndex = wjStIndex;
                    keidoEdIndex = wjEdIndex;
                    ////
                    ii = wiStIndex;
                    jj = wiEdIndex;
                    kk = wjStIndex;
                    ll = wjEdIndex;
                    sb.Length = 0;

                    try
                    {
                        // glblDateStStr and glblDateEdStr must parse as dates; a parse or open
                        // failure returns -2 with ERROR_CODE 9280. The threshold is truncated to
                        // an int, so thresholds such as 5.2 and 5.7 both write to the file ending
                        // _5.CSV.
                        wDateSt = System.DateTime.Parse(glblDateStStr.Trim()).ToString("MMdd");
                        wDateEd = System.DateTime.Parse(glblDateEdStr.Trim()).ToString("MMdd");
                        wWriteOutFile = wDirectorystr.Trim() + "\\" + gGrib_DateYYYY.Trim() + "_" + wDateSt.Trim() + "_" + wDateEd.Trim() + "_" + ((int)gData_GeMaxData[dataNo]).ToString().Trim() + ".CSV";
                        ////
                        if (System.IO.File.Exists(wWriteOutFile) == true)
                        {
                            // An existing file is appended to without new headers, so repeated
                            // runs over the same period add rows under the headers written the
                            // first time.
                            sw = new System.IO.StreamWriter(wWriteOutFile, true, System.Text.Encoding.Default);
                        }
                        else
                        {
                            // A new file gets six header rows. Each starts with a label cell and
                            // then has one cell per block, in the same order as the data cells:
                            // rows outer, columns inner.
                            sw = new System.IO.StreamWriter(wWriteOutFile, false, System.Text.Encoding.Default);

                            /////////////////
                            sw.Write("," + "開始緯度");
                            ////
                            kk = keidoStIndex;
                            ll = keidoEdIndex;
                            idoStIndex = ii;
                            for (i = 0; i < iCnt; i++)
                            {
                                // Each block spans gDIdoCnt rows, clipped so the last block ends
                                // at row jj. Every loop below repeats this clipping, and the same
                                // clipping of columns against ll.
                                idoCnt = gDIdoCnt;
                                idoEdIndex = (idoStIndex + idoCnt - 1);
                                if (idoEdIndex > jj)
                                {
                                    idoCnt = jj - idoStIndex + 1;
                                    idoEdIndex = (idoStIndex + idoCnt - 1);
                                }
                                /////
                                keidoStIndex = kk;
                                for (j = 0; j < jCnt; j++)
                                {
                                    keidoCnt = gDKeidoCnt;
                                    keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    if (keidoEdIndex > ll)
                                    {
                                        keidoCnt = ll - keidoStIndex + 1;
                                        keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    }
                                    ///
                                    sw.Write("," + String.Format("{0:###0.######0}", gIdo_XYData[idoStIndex] + (System.Math.Abs(gIdo_Dt) * 0.5)).Trim());

                                    ///
                                    keidoStIndex = keidoStIndex + gDKeidoCnt;
                                }
                                ////
                                idoStIndex = idoStIndex + gDIdoCnt;
                            }
                            sw.WriteLine("");

                            ////////////////////////////////
                            sw.Write("," + "終了緯度");
                            ////
                            keidoStIndex = kk;
                            keidoEdIndex = ll;
                            idoStIndex = ii;
                            for (i = 0; i < iCnt; i++)
                            {
                                idoCnt = gDIdoCnt;
                                idoEdIndex = (idoStIndex + idoCnt - 1);
                                if (idoEdIndex > jj)
                                {
                                    idoCnt = jj - idoStIndex + 1;
                                    idoEdIndex = (idoStIndex + idoCnt - 1);
                                }
                                /////
                                keidoStIndex = kk;
                                for (j = 0; j < jCnt; j++)
                                {
                                    keidoCnt = gDKeidoCnt;
                                    keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    if (keidoEdIndex > ll)
                                    {
                                        keidoCnt = ll - keidoStIndex + 1;
                                        keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    }
                                    ///
                                    sw.Write("," + String.Format("{0:###0.######0}", gIdo_XYData[idoEdIndex] - (System.Math.Abs(gIdo_Dt) * 0.5)).Trim());

                                    ///
                                    keidoStIndex = keidoStIndex + gDKeidoCnt;
                                }
                                ////
                                idoStIndex = idoStIndex + gDIdoCnt;
                            }
                            sw.WriteLine("");

                            ///////////////////////////////
                            sw.Write("," + "開始経度");
                            ////
                            keidoStIndex = kk;
                            keidoEdIndex = ll;
                            idoStIndex = ii;
                            for (i = 0; i < iCnt; i++)
                            {
                                idoCnt = gDIdoCnt;
                                idoEdIndex = (idoStIndex + idoCnt - 1);
                                if (idoEdIndex > jj)
                                {
                                    idoCnt = jj - idoStIndex + 1;
                                    idoEdIndex = (idoStIndex + idoCnt - 1);
                                }
                                /////
                                keidoStIndex = kk;
                                for (j = 0; j < jCnt; j++)
                                {
                                    keidoCnt = gDKeidoCnt;
                                    keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    if (keidoEdIndex > ll)
                                    {
                                        keidoCnt = ll - keidoStIndex + 1;
                                        keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    }
                                    ///
                                    sw.Write("," + String.Format("{0:###0.######0}", gKeido_XYData[keidoStIndex] - gKeido_Dt * 0.5).Trim());
                                    ///
                                    keidoStIndex = keidoStIndex + gDKeidoCnt;
                                }
                                ////
                                idoStIndex = idoStIndex + gDIdoCnt;
                            }
                            sw.WriteLine("");

                            /////////////////////////////
                            sw.Write("," + "終了経度");
                            ////
                            keidoStIndex = kk;
                            keidoEdIndex = ll;
                            idoStIndex = ii;
                            for (i = 0; i < iCnt; i++)
                            {
                                idoCnt = gDIdoCnt;
                                idoEdIndex = (idoStIndex + idoCnt - 1);
                                if (idoEdIndex > jj)
                                {
                                    idoCnt = jj - idoStIndex + 1;
                                    idoEdIndex = (idoStIndex + idoCnt - 1);
                                }
                                /////
                                keidoStIndex = kk;
                                for (j = 0; j < jCnt; j++)
                                {
                                    keidoCnt = gDKeidoCnt;
                                    keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    if (keidoEdIndex > ll)
                                    {
                                        keidoCnt = ll - keidoStIndex + 1;
                                        keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    }
                                    ///
                                    sw.Write("," + String.Format("{0:###0.######0}", gKeido_XYData[keidoEdIndex] + gKeido_Dt * 0.5).Trim());
                                    ///
                                    keidoStIndex = keidoStIndex + gDKeidoCnt;
                                }
                                ////
                                idoStIndex = idoStIndex + gDIdoCnt;
                            }
                            sw.WriteLine("");

                            /////////////////////////////
                            sw.Write("," + "中心緯度");
                            ////
                            keidoStIndex = kk;
                            keidoEdIndex = ll;
                            idoStIndex = ii;
                            for (i = 0; i < iCnt; i++)
                            {
                                idoCnt = gDIdoCnt;
                                idoEdIndex = (idoStIndex + idoCnt - 1);
                                if (idoEdIndex > jj)
                                {
                                    idoCnt = jj - idoStIndex + 1;
                                    idoEdIndex = (idoStIndex + idoCnt - 1);
                                }
                                /////
                                keidoStIndex = kk;
                                for (j = 0; j < jCnt; j++)
                                {
                                    keidoCnt = gDKeidoCnt;
                                    keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    if (keidoEdIndex > ll)
                                    {
                                        keidoCnt = ll - keidoStIndex + 1;
                                        keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    }
                                    ///
                                    wIdoAreaS = (gIdo_XYData[idoStIndex] + gIdo_XYData[idoEdIndex]) * 0.5;
                                    sw.Write("," + String.Format("{0:###0.######0}", wIdoAreaS).Trim());
                                    ///
                                    keidoStIndex = keidoStIndex + gDKeidoCnt;
                                }
                                ////
                                idoStIndex = idoStIndex + gDIdoCnt;
                            }
                            sw.WriteLine("");

                            /////////////////////////////
                            sw.Write("," + "中心経度");
                            ////
                            keidoStIndex = kk;
                            keidoEdIndex = ll;
                            idoStIndex = ii;
                            for (i = 0; i < iCnt; i++)
                            {
                                idoCnt = gDIdoCnt;
                                idoEdIndex = (idoStIndex + idoCnt - 1);
                                if (idoEdIndex > jj)
                                {
                                    idoCnt = jj - idoStIndex + 1;
                                    idoEdIndex = (idoStIndex + idoCnt - 1);
                                }
                                /////
                                keidoStIndex = kk;
                                for (j = 0; j < jCnt; j++)
                                {
                                    keidoCnt = gDKeidoCnt;
                                    keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    if (keidoEdIndex > ll)
                                    {
                                        keidoCnt = ll - keidoStIndex + 1;
                                        keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                                    }
                                    ///
                                    wKeidoAreaS = (gKeido_XYData[keidoStIndex] + gKeido_XYData[keidoEdIndex]) * 0.5;
                                    sw.Write("," + String.Format("{0:###0.######0}", wKeidoAreaS).Trim());
                                    ///
                                    keidoStIndex = keidoStIndex + gDKeidoCnt;
                                }
                                ////
                                idoStIndex = idoStIndex + gDIdoCnt;
                            }
                            sw.WriteLine("");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        string ErrMessage = ex.Message;
                        ERROR_CODE = 9280;
                        return -2;
                    }

                    ////内容修正
                    gGeMaxRain_Flag = 0;
                    keidoStIndex = kk;
                    keidoEdIndex = ll;
                    idoStIndex = ii;
                    for (i = 0; i < iCnt; i++)
                    {
                        idoCnt = gDIdoCnt;
                        idoEdIndex = (idoStIndex + idoCnt - 1);
                        if (idoEdIndex > jj)
                        {
                            idoCnt = jj - idoStIndex + 1;
                            idoEdIndex = (idoStIndex + idoCnt - 1);
                        }
                        ////
                        keidoStIndex = kk;
                        for (j = 0; j < jCnt; j++)
                        {
                            keidoCnt = gDKeidoCnt;
                            keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                            if (keidoEdIndex > ll)
                            {
                                keidoCnt = ll - keidoStIndex + 1;
                                keidoEdIndex = (keidoStIndex + keidoCnt - 1);
                            }

                            try
                            {
                                // The counters and the running value restart for every block.
                                dataCnt = 0;                        //配列の中に有効データの出来高
                                GeMaxCnt = 0;                       //参考用（最大値の代入回数を計算）
                                GeMaxRainVal = 0;

                                for (k = idoStIndex; k <= idoEdIndex; k++)
                                {
                                    for (l = keidoStIndex; l <= keidoEdIndex; l++)
                                    {
                                        // With gAveRain_Flag 1 the block value is the mean of its
                                        // positive cells only. Otherwise it is the largest cell,
                                        // starting from 0, so a block with no positive cell yields
                                        // 0. Example cells 0, 3.5, 1.0: mean mode gives 4.5 / 2 =
                                        // 2.25, max mode gives 3.5.
                                        if (gAveRain_Flag == 1)
                                        {
                                            /////累積値
                                            if (gGrib_Data[k, l] > 0)
                                            {
                                                GeMaxRainVal = GeMaxRainVal + gGrib_Data[k, l];
                                                dataCnt++;
                                            }
                                            GeMaxCnt++;
                                        }
                                        else
                                        {
                                            if (gGrib_Data[k, l] > GeMaxRainVal) GeMaxRainVal = gGrib_Data[k, l];
                                            GeMaxCnt++;
                                        }
                                    }
                                }

                                // GeMaxCnt counts visited cells, so every non-empty block adds
                                // exactly one cell to the row. That cell holds the value when it
                                // is at or above the threshold, otherwise it is empty, which keeps
                                // the columns aligned with the headers.
                                if (GeMaxCnt > 0)
                                {
                                    if (gAveRain_Flag == 1)
                                    {
                                        if (dataCnt > 0)
                                        {
                                            GeMaxRainVal = GeMaxRainVal / dataCnt;
                                        }
                                        else
                                        {
                                            // A block with no positive cell in mean mode gives 0,
                                            // which still reaches a threshold of 0.
                                            GeMaxRainVal = 0;
                                        }

                                        if (GeMaxRainVal >= gData_GeMaxData[dataNo])
                                        {
                                            sb.Append("," + String.Format("{0:###0.#0}", GeMaxRainVal).Trim());
                                            gGeMaxRain_Flag = 1;
                                        }
                                        else
                                        {
                                            sb.Append(",");
                                        }
                                    }
                                    else
                                    {
                                        if (GeMaxRainVal >= gData_GeMaxData[dataNo])
                                        {
                                            sb.Append("," + String.Format("{0:###0.#0}", GeMaxRainVal).Trim());
                                            gGeMaxRain_Flag = 1;
                                        }
                                        else
                                        {
                                            sb.Append(",");
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                string ErrMessage = ex.Message;
                                ERROR_CODE = 9290;
                                return -2;
                            }

                            // The stop flag is checked after each block. Stopping closes the file
                            // with the current row unwritten, skips the remaining thresholds and
                            // returns 0.
                            if (gEXEC_Stop_Flag)
                            {
                                sw.Close();
                                sw.Dispose();
                                sw = null;
                                return 0;
                            }

                            ///
                            keidoStIndex = keidoStIndex + gDKeidoCnt;
                        }
                        ////
                        idoStIndex = idoStIndex + gDIdoCnt;
                    }


                    try
                    {
                        // The row is the date fields followed by the block cells collected in sb.
                        // A failure writing it returns -2 without setting ERROR_CODE.
                        if (gGeMaxRain_Flag == 1) //（以上値存在するか？）
                        {
                            sw.Write(dateStr);
                            sw.WriteLine(sb);
                            ///
                        }
                    }
                    catch (System.Exception ex)
                    {
                        string ErrMessage = ex.Message;
                        return -2;
                    }
                    ////
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }
            catch (System.Exception ex)
            {
                // Any other failure in the threshold loop returns -1 with ERROR_CODE 9310.
                string ErrMessage = ex.Message;
                ERROR_CODE = 9310;
                return -1;
            }
            return 0;
        }
        ///////////////////////////////////////////////
        //日本測地系から世界測地測系への変換（国土地理院資料）
        public static int Japan_To_World(double aIdo, double aKeido, ref double aOutIdo, ref double aOutKeido)
        {
            // Each output coordinate is the input plus terms proportional to both input
            // coordinates plus a constant. World_To_Japan applies coefficients of nearly the same
            // size with opposite signs, so a round trip lands close to, not exactly on, the
            // starting pair.
            double wIdo = aIdo;
            double wKeido = aKeido;
            try
            {
                aOutIdo = wIdo - (0.00010694999946281314 * wIdo) + (1.746400084812194E-05 * wKeido) + 0.004601700231432915;
                aOutKeido = wKeido - (4.6037999709369615E-05 * aIdo) - (8.30429999041371E-05 * wKeido) + 0.010040000081062317;
            }
            catch (System.Exception ex)
            {
                string ErrMessage = ex.Message;
                ERROR_CODE = 9320;
                return -1;
            }
            return 0;
        }

        //世界測地測系から日本測地系への変換（国土地理院資料）
        public static int World_To_Japan(double aIdo, double aKeido, ref double aOutIdo, ref double aOutKeido)
        {
            // Applies the reverse linear formula to Japan_To_World: the proportional terms are
            // added and the constant offsets subtracted.
            double wIdo = aIdo;
            double wKeido = aKeido;
            try
            {
                aOutIdo = wIdo + (0.00010695999662857503 * wIdo) - (1.7467000361648388E-05 * wKeido) - 0.004602000117301941;
                aOutKeido = wKeido + (4.604700006893836E-05 * aIdo) + (8.30490025691688e-5 * wKeido) - 0.010041000321507454;
            }
            catch (System.Exception ex)
            {
                string ErrMessage = ex.Message;
                ERROR_CODE = 9330;
                return -1;
            }
            return 0;
        }


        //////////////////
        //CSVファイル名を設定フォルダに移動
        public static int Move_File_Data(string aFileName)
        {
            // Moves aFileName into a year\month\day subfolder of its own directory, built from
            // gGrib_DateYYYY, gGrib_DateMMMM and gGrib_DateDDDD, and creates the folders when
            // missing. Example: C:\out\a.CSV with parts Y, M and D goes to C:\out\Y\M\D\a.CSV. A
            // failure building the path returns -1 with ERROR_CODE 9340.
            string wDirectorystr;
            string wFilenamestr;
            string wOutFileName;
            try
            {
                wDirectorystr = Get_Directory_Name(aFileName);
                wFilenamestr = Get_File_Name(aFileName);
                wDirectorystr = wDirectorystr.Trim() + @"\" + gGrib_DateYYYY.Trim() + @"\" + gGrib_DateMMMM.Trim() + @"\" + gGrib_DateDDDD.Trim();
                if (System.IO.Directory.Exists(wDirectorystr) == false)
                {
                    System.IO.Directory.CreateDirectory(wDirectorystr);
                }
                wOutFileName = wDirectorystr.Trim() + @"\" + wFilenamestr.Trim();
                // The target path is published in gCSV_MOVE_FILE before the move, so it is set
                // even when the move below fails.
                clsGRIBCore.gCSV_MOVE_FILE = wOutFileName;
                wDirectorystr = null;
                wFilenamestr = null;
            }
            catch (System.Exception ex)
            {
                string ErrMessage = ex.Message;
                ERROR_CODE = 9340;
                return -1;
            }

            //////////////////////////////
            try
            {
                // An existing target is deleted first because File.Move does not overwrite an
                // existing file. A delete or move failure returns -2 without setting ERROR_CODE.
                if (System.IO.File.Exists(wOutFileName) == true)
                {
                    System.IO.File.Delete(wOutFileName);
                }
                System.IO.File.Move(aFileName, wOutFileName);
            }
            catch (System.Exception ex)
            {
                string ErrMessage = ex.Message;
                return -2;
            }
            /////////////////////////
            wOutFileName = null;
            return 0;
        }
        /////////////////
        //降雨量ファイルを読み込み格納
        public static int FileRead_GEMAX_Data(string aFileName)
        {
            // Loads the rain thresholds used by Get_Aria_RainData4, one number per line of a code
            // page 932 text file, and resizes gData_GeMaxData to the line count.
            int i;
            System.Text.Encoding enc;
            string[] lineData;
            /////
            try
            {
                enc = System.Text.Encoding.GetEncoding(932);

                lineData = System.IO.File.ReadAllLines(aFileName, enc);

                gData_GeMaxDataCnt = lineData.Length;
                System.Array.Resize(ref gData_GeMaxData, gData_GeMaxDataCnt);

                for (i = 0; i < gData_GeMaxDataCnt; i++)
                {
                    try
                    {
                        // float.Parse follows the current culture. A blank or non-numeric line
                        // returns -1 at once without ERROR_CODE: the count stays at the full line
                        // count, earlier entries are parsed and later ones are not updated.
                        gData_GeMaxData[i] = float.Parse(lineData[i].Trim());
                    }
                    catch (System.Exception ex)
                    {
                        string dbg = ex.Message;
                        return -1;
                    }
                }
                lineData = null;
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                // A read failure falls back to a single threshold of 0, so Get_Aria_RainData4
                // would still run one pass, and sets ERROR_CODE 9350.
                gData_GeMaxDataCnt = 1;
                System.Array.Resize(ref gData_GeMaxData, gData_GeMaxDataCnt);
                gData_GeMaxData[0] = 0;
                ERROR_CODE = 9350;
                return -1;
            }

            return 0;
        }
        //////////////CSVファイル削除
        //////////////CSVファイル削除
        public static int FILE_DELETE(string aInputFile)
        {
            try
            {
                // A missing file counts as success; only a failing delete returns -1.
                if (System.IO.File.Exists(aInputFile) == false) { return 0; } 

                System.IO.File.Delete(aInputFile);
            }

            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                return -1;
            }
            return 0;
        }

        //////////////////
        //単一ファイルのテーブル出力
        public static int FileWrite_Level_Data(string aOutFileName, string aDateSt, string aDateEd)
        {
            int i;
            int ret = 0;

            // A blank output name returns -1 before any folder is touched.
            if (aOutFileName.Trim() == "") { ret = -1; return ret; }

            System.IO.StreamWriter sw;

            /////
            string dateSt, dateEd;
            string dummyDirectoryName;
            try
            {
                dateSt = aDateSt.Replace("/", "");
                dateEd = aDateEd.Replace("/", "");
                // Only the directory of aOutFileName is kept, and it is created when missing. The
                // file name is rebuilt from the dates with slashes removed: dates A/B/C and D/E/F
                // give ABC_DEF_LEVEL_TABLE.CSV. A failure here returns -1 with ERROR_CODE 9360.
                dummyDirectoryName = Get_Directory_Name(aOutFileName);
                if (System.IO.Directory.Exists(dummyDirectoryName) == false)
                {
                    System.IO.Directory.CreateDirectory(dummyDirectoryName);
                }
                aOutFileName = dummyDirectoryName.Trim() + @"\" + dateSt.Trim() + "_" + dateEd.Trim() + "_" + "LEVEL_TABLE" + ".CSV";
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                ERROR_CODE = 9360;
                return -1;
            }
            //////////////////////////////
            try
            {
                // The table is always overwritten. It holds a count line, a column header, then
                // one row per LevelData entry with its index. A write failure returns -3 with
                // ERROR_CODE 9370.
                sw = new System.IO.StreamWriter(aOutFileName, false, System.Text.Encoding.Default);

                /////////////
                sw.WriteLine("Level Max Counts , " + LevelData.Length.ToString());
                //////////////
                sw.WriteLine("Level No. , Index number");
                for (i = 0; i < LevelData.Length; i++)
                {
                    sw.Write(String.Format("{0:###0}", i).Trim());
                    sw.Write(",");
                    sw.WriteLine(String.Format("{0:###0.##0}", LevelData[i]).Trim());
                }

                sw.Close();
                sw = null;
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                ERROR_CODE = 9370;
                return -3;
            }
            return ret;
        }
        ////////////////////////
        public static string Get_AppPath_Master()
        {
            // Directory that holds the executing assembly file.
            string wPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return wPath;
        }
        public static string Get_UserPath()
        {
            // Per-user application data folder with a fixed subfolder and the program name
            // appended. The folder is not created here.
            string wStr = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + @"MISSION" + @"\" + clsGribDataType.PROGRAM_NAME;
            return wStr;
        }

        public static string Change_Name(string aPath, string aName)
        {
            // Replaces the extension of aPath with aName.
            return System.IO.Path.ChangeExtension(aPath, aName);
        }

        public static string Get_Directory_Name(string aPath)
        {
            return System.IO.Path.GetDirectoryName(aPath);
        }

        public static string Get_File_Name(string aPath)
        {
            return System.IO.Path.GetFileName(aPath);
        }

        public static string Get_File_Name_Without(string aPath)
        {
            return System.IO.Path.GetFileNameWithoutExtension(aPath);
        }

        public static string Get_File_Extension(string aPath)
        {
            // Extension without its leading dot: a.csv gives csv.
            return System.IO.Path.GetExtension(aPath).TrimStart('.');
        }

        public static string Get_Path_Root(string aPath)
        {
            return System.IO.Path.GetPathRoot(aPath);
        }


        //指定フォルダ以下のサブフォルダ名を配列に格納
        //2010.12.02追加
        //受け渡し方　文字列配列
        public static void GetSubfolders(string folderName, ref string[] subFolders, ref int aCnt)
        {
            //受け渡し方だと最後のフォルダが１行目になってしまう
            subFolders = System.IO.Directory.GetDirectories(
                                folderName,
                                "*",
                                System.IO.SearchOption.AllDirectories
            );

            // GetDirectories above lists every subfolder at any depth. The names are sorted with
            // the default string comparer and written back into the same array, so subFolders and
            // aCnt describe one sorted list.
            List<string> listArr = new List<string>();

            for (int i = 0; i < subFolders.Length; i++)
            {
                listArr.Add(subFolders[i]);
            }
            listArr.Sort();

            for (int i = 0; i < listArr.Count; i++)
            {
                subFolders[i] = listArr[i];
            }

            aCnt = subFolders.Length;

            listArr.Clear();
            listArr = null;
        }

        //指定フォルダ内のすべてのファイル（フォルダを除く）に対して任意の命令を行う
        //2010.12.02追加
        public static void GetAllFiles(string folder, string searchPattern, ref string[] files, ref int aCnt)
        {
            // Appends to files the top-level entries of folder that match searchPattern and whose
            // path contains the chosen extension. The extension is the first of bin, rap, csv or
            // zip found in the pattern after its first character, defaulting to .BIN; a pattern of
            // *.csv selects .CSV.
            string gExtentionDummy = ".BIN";
            if (searchPattern.IndexOf("bin") > 0 || searchPattern.IndexOf("BIN") > 0)
            {
                gExtentionDummy = ".BIN";
            }
            else if (searchPattern.IndexOf("rap") > 0 || searchPattern.IndexOf("RAP") > 0)
            {
                gExtentionDummy = ".RAP";
            }
            else if (searchPattern.IndexOf("csv") > 0 || searchPattern.IndexOf("CSV") > 0)
            {
                gExtentionDummy = ".CSV";
            }
            else if (searchPattern.IndexOf("zip") > 0 || searchPattern.IndexOf("ZIP") > 0)
            {
                gExtentionDummy = ".ZIP";
            }            
            
            //カレントディレクトリのファイル一覧取得のみ
            //SearchOption.AllDirectoriesとすると再帰的に取得し、
            //認識しないデータが混在も最悪対応とにかく進むから困る
            string[] array = System.IO.Directory.GetFiles(
                                folder,
                                searchPattern,
                                System.IO.SearchOption.TopDirectoryOnly
                            );
            // With no matching files the method returns at once and leaves files and aCnt
            // unchanged.
            if (array.Length < 1) return;

            //RAPが有るか？
            int okFlag = 0;
            int foundNo = 0;
            int extentionCnt = 0;
            // A path counts only if the extension text appears after its first character, in all
            // upper or all lower case. The text may appear anywhere in the full path, and mixed
            // case such as .Csv is not counted.
            for (int i = 0; i < array.Length; i++)
            {
                okFlag = 0;
                /////
                foundNo = array[i].IndexOf(gExtentionDummy);
                if (foundNo > 0) okFlag = 1;
                /////
                foundNo = array[i].IndexOf(gExtentionDummy.ToLower());
                if (foundNo > 0) okFlag = 1;

                if (okFlag == 1)
                {
                    extentionCnt++;
                }
            }
            string[] arrayDummy = { "" };
            // The new array holds aCnt old entries plus the matches, so aCnt must equal the number
            // of entries already in files. Copy failures, such as files being null or longer than
            // aCnt, are ignored.
            System.Array.Resize(ref arrayDummy, (aCnt + extentionCnt));
            try
            {
                for (int i = 0; i < files.Length; i++) { arrayDummy[i] = files[i]; }
            }
            catch (System.Exception ex) { string dbgStr = ex.Message; }
            //////////////////////////
            int pCnt = aCnt;
            // Matches are appended from position aCnt in directory-listing order. Example: 3
            // earlier entries and 2 matching files give 5 entries and aCnt 5.
            for (int i = 0; i < array.Length; i++)
            {
                okFlag = 0;
                /////
                foundNo = array[i].IndexOf(gExtentionDummy);
                if (foundNo > 0) okFlag = 1;
                /////
                foundNo = array[i].IndexOf(gExtentionDummy.ToLower());
                if (foundNo > 0) okFlag = 1;

                if (okFlag == 1)
                {
                    arrayDummy[pCnt] = array[i].Trim();
                    pCnt++;
                }
            }

            // files is resized and overwritten with the combined list, and aCnt is then set to its
            // length.
            System.Array.Resize(ref files, arrayDummy.Length);
            for (int i = 0; i < arrayDummy.Length; i++)
            {
                files[i] = arrayDummy[i];
            }

            aCnt = files.Length;
        }

        //経度緯度配列
        public static bool Make_IdoKeido_Mesh()
        {
            // Divides the Ido span between 48 and 20 by gIdo_Cnt_MESH and the Keido span between
            // 118 and 150 by gKeido_Cnt_MESH. Ido centres run downward from the top of the span,
            // Keido centres upward. Example: 280 Ido cells give a step of 0.1, centres 47.95 down
            // to 20.05, and gIdo_Dt_MESH -0.1. Returns false when any step fails, for example when
            // a count is below 2.
            bool ret = false;
            try
            {
                double idoDataCenter = 48; ;							//経度		
                double idoDataDelta = 20;							//経度		
                double keidoDataCenter = 118;							//緯度（中央）
                double keidoDataDelta = 150;							//緯度（中央）
                gKeido_XYData_MESH = new double[gKeido_Cnt_MESH];
                gIdo_XYData_MESH = new double[gIdo_Cnt_MESH];
                //
                gIdo_Delta_MESH = System.Math.Abs(idoDataDelta - idoDataCenter) / gIdo_Cnt_MESH;
                gKeido_Delta_MESH = System.Math.Abs(keidoDataDelta - keidoDataCenter) / gKeido_Cnt_MESH;
                //
                for (int i = 0; i < gIdo_Cnt_MESH; i++)
                {
                    // Index cnt-1-i gets the i-th centre counted from the low end, so index 0
                    // holds the highest value.
                    gIdo_XYData_MESH[gIdo_Cnt_MESH - 1 - i] = idoDataDelta + ((i + 1) - 0.5) * gIdo_Delta_MESH;
                }

                for (int i = 0; i < gKeido_Cnt_MESH; i++)
                {
                    gKeido_XYData_MESH[i] = keidoDataCenter + ((i + 1) - 0.5) * gKeido_Delta_MESH;
                }

                gIdo_Dt_MESH = gIdo_XYData_MESH[1] - gIdo_XYData_MESH[0];
                gKeido_Dt_MESH = gKeido_XYData_MESH[1] - gKeido_XYData_MESH[0];

                ret = true;
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
            }
            return ret;
        }


        /////////////////////////////////////
        public static string Convert_Mesh1(int aIdoData, int aKeidoData)
        {
            // Builds a mesh number from grid indices. For the first part, the Ido value, offset by
            // 80 steps, is multiplied by 1.5 and rounded. The second part is the last two digits
            // of the rounded Keido value. Example with 280 and 320 mesh cells (steps -0.1 and
            // 0.1): indices 0 and 200 give Ido 40.0, so 60, and Keido 138.0, so 38, making 6038.
            string wMesh_Num = "";

            try
            {
                int divIdo2 = gIdo_Cnt_MESH;
                int divKeido2 = gKeido_Cnt_MESH;

                double idoDataCenter = 48;                                                  //20.0	経度	-S
                double idoDataDelta = 20;                                                   //48.0	経度	-E
                double keidoDataCenter = 118;                                               //118.0	緯度	-S
                double keidoDataDelta = 150;                                                //150.0 緯度	-E
                //

                double idoDelta = (idoDataDelta - idoDataCenter) / divIdo2;
                double keidoDelta = (keidoDataDelta - keidoDataCenter) / divKeido2;
                //
                double aIdo = idoDataCenter + (idoDelta * aIdoData) + (idoDelta * 80);
                double aKeido = keidoDataCenter + (keidoDelta * aKeidoData);
                //
                int intIDO = (int)(aIdo * 1.5 + 0.5);
                string wMesh_Num1 = intIDO.ToString().Trim();

                int intKEIDO = (int)(aKeido + 0.5);
                string wMesh_Num2 = intKEIDO.ToString().Trim();
                // Taking the last two digits throws for a value under 10, and the catch turns that
                // into an empty result.
                wMesh_Num2 = wMesh_Num2.Substring(wMesh_Num2.Length - 2, 2);

                wMesh_Num = wMesh_Num1.Trim() + wMesh_Num2.Trim();
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                wMesh_Num = "";
            }
            return wMesh_Num;
        }

        //1/8 8,8	10
        public static string Convert_Mesh2(int aIdoS, int aIdoE, int aKeidoS, int aKeidoE, int aIdoIdx, int aKeidoIdx)
        {
            string wMesh_Num = "";
            try
            {
                // Each offset from the start index is divided by 10 and truncated to pick a block.
                // The Ido digit counts down from 7 and the Keido digit up from 0. Example: aIdoIdx
                // 125 with aIdoS 100 gives 7 - 2 = 5, and aKeidoIdx 37 with aKeidoS 0 gives 3, so
                // 53.
                int iIdo = 7 - (int)(((float)aIdoIdx - (float)aIdoS) * 0.1f);
                int iKeido = (int)(((float)aKeidoIdx - (float)aKeidoS) * 0.1f);
                wMesh_Num = iIdo.ToString().Trim() + iKeido.ToString().Trim();
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                wMesh_Num = "";
            }
            return wMesh_Num;
        }

        //1/8 8,1	8
        public static string Convert_Mesh3(int aIdoS, int aIdoE, int aKeidoS, int aKeidoE, int aIdoIdx, int aKeidoIdx)
        {
            string wMesh_Num = "";
            try
            {
                // Uses the position inside the 10-index block: the remainder after removing whole
                // tens, counted down from 9 on Ido and up from 0 on Keido. Example: offsets 25 and
                // 37 leave 5 and 7, giving 9 - 5 = 4 and the result 47.
                int iIdo = (int)(((float)aIdoIdx - (float)aIdoS) * 0.1f);
                int iKeido = (int)(((float)aKeidoIdx - (float)aKeidoS) * 0.1f);
                //
                int idoS = 9 - (aIdoIdx - aIdoS - (iIdo * 10));
                int keidoS = (aKeidoIdx - aKeidoS - (iKeido * 10));
                //
                wMesh_Num = idoS.ToString().Trim() + keidoS.ToString().Trim();
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                wMesh_Num = "";
            }
            return wMesh_Num;
        }
        //
        public static bool Select_Mesh1(string aMesh_Num1, string[] aLoad_MeshData)
        {
            // True when any non-blank entry starts with the trimmed mesh number in its first four
            // characters; entries are compared as written, hyphens included. A non-blank entry
            // shorter than four characters throws inside the loop, and the catch returns false
            // without checking later entries.
            bool okFlag = false;
            try
            {
                for (int i = 0; i < aLoad_MeshData.Length; i++)
                {
                    if (aLoad_MeshData[i].Trim() != "")
                    {
                        if (aMesh_Num1.Trim() == aLoad_MeshData[i].Trim().Substring(0, 4))
                        {
                            okFlag = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                okFlag = false;
            }
            return okFlag;
        }

        /// <summary>
        /// Same search as Select_Mesh1, except hyphens are removed from each entry and the first
        /// six characters are compared. An entry shorter than six characters after removal ends the
        /// search with false.
        /// </summary>
        public static bool Select_Mesh2(string aMesh_Num2, string[] aLoad_MeshData)
        {
            bool okFlag = false;
            try
            {
                string wMeshNumDummy = "";
                for (int i = 0; i < aLoad_MeshData.Length; i++)
                {
                    wMeshNumDummy = aLoad_MeshData[i].Trim();
                    wMeshNumDummy = wMeshNumDummy.Replace("-", "");

                    if (wMeshNumDummy.Trim() != "")
                    {
                        if (aMesh_Num2.Trim() == wMeshNumDummy.Trim().Substring(0, 6))
                        {
                            okFlag = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                okFlag = false;
            }
            return okFlag;
        }

        /// <summary>
        /// Eight-character form of Select_Mesh2, with the same hyphen removal and the same false
        /// result on a short entry.
        /// </summary>
        public static bool Select_Mesh3(string aMesh_Num3, string[] aLoad_MeshData)
        {
            bool okFlag = false;
            try
            {
                string wMeshNumDummy = "";
                for (int i = 0; i < aLoad_MeshData.Length; i++)
                {
                    wMeshNumDummy = aLoad_MeshData[i].Trim();
                    wMeshNumDummy = wMeshNumDummy.Replace("-", "");

                    if (wMeshNumDummy.Trim() != "")
                    {
                        if (aMesh_Num3.Trim() == wMeshNumDummy.Trim().Substring(0, 8))
                        {
                            okFlag = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
                okFlag = false;
            }
            return okFlag;
        }

        /////////発生区間内の「緯度」配列を算出
        public static void Find_Mesh_DataIndex(double aIdoDataCenter_MESH3, double aKeidoDataCenter_MESH3, ref int aipIdx, ref int ajpIdx)
        {
            // Finds the grid row and column whose cell contains the given point, using the shared
            // gIdo_Dt and gKeido_Dt, which must already be set, for example by Get_Aria_RainData4.
            // When no cell matches, the index stays 0, so 0 also stands for not found.
            try
            {
                aipIdx = 0;
                double aIdoS;
                double aIdoE;

                for (int i = 0; i < gIdo_Cnt; i++)
                {
                    aIdoS = gIdo_XYData[i] - gIdo_Dt * 0.5;
                    aIdoE = gIdo_XYData[i] + gIdo_Dt * 0.5;
                    // The Ido test expects a negative step, as in a descending list, so the start
                    // edge is the larger value; with a positive step no row passes. A point on a
                    // shared edge goes to the lower index.
                    if ((aIdoS >= aIdoDataCenter_MESH3) && (aIdoDataCenter_MESH3 >= aIdoE))
                    {
                        aipIdx = i;
                        break;
                    }
                }

                ajpIdx = 0;
                double aKeidoS;
                double aKeidoE;
                for (int i = 0; i < gKeido_Cnt; i++)
                {
                    aKeidoS = gKeido_XYData[i] - gKeido_Dt * 0.5;
                    aKeidoE = gKeido_XYData[i] + gKeido_Dt * 0.5;
                    // The Keido test expects an ascending list with a positive step; a point on a
                    // shared edge goes to the lower index.
                    if ((aKeidoS <= aKeidoDataCenter_MESH3) && (aKeidoDataCenter_MESH3 <= aKeidoE))
                    {
                        ajpIdx = i;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string dbgStr = ex.Message;
            }
            return;
        }

        /// <summary>
        /// Private exception type with only a parameterless constructor and no members of its own.
        /// </summary>
        private class ParallelForExampleException : System.Exception
        {
            public ParallelForExampleException()
            {
            }
        }

    }
}
