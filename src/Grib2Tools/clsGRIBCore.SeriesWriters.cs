/*
 * Exports the grid held in the class's shared fields as CSV time series, restricted to an index
 * window chosen from the requested start and end coordinates. One method writes one file per row
 * of gGrib_Data (each gIdo_XYData value) and the other writes one file per column (each
 * gKeido_XYData value). Each method builds the header string through GET_Headers_StringData, may
 * log it to a dated _Lists.txt file, then writes or appends lines to every file. Overwrite or
 * append is decided once by START_GRIB_FLAG and START_GRIBTIME_FLAG, and the first call of either
 * method clears them. Failures set ERROR_CODE and return -1, while success or a stop through
 * gEXEC_Stop_Flag returns 0.
 */
using System;
using System.Text;
using System.IO;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {
        #region "ＣＳＶ出力処理"

        #region "Write_GRIB2_DataTMIDO"
        /// <summary>
        /// Writes one CSV per gIdo_XYData row index in the selected window, with one value per
        /// selected gKeido_XYData column on each line. The grid fields, date strings and
        /// gSECTION4_MAXCnt must already be filled before the call.
        /// </summary>
        public static int Write_GRIB2_DataTMIDO(
            string aOutFile, double aIdo_Start, double aKeido_Start,
            double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType)
        {

            int I;
            int J;
            int cIdo_Start;
            int cIdo_End;
            int[] NO_KIJUN;
            int cKeido_Start;
            int cKeido_End;
            int[] NO_KIJUN_KEIDO;
            int Ido_Cnt;
            int Keido_Cnt;

            try
            {
                #region "増分範囲をセットする"
                // Only the length of this array is read, so the Ido scans below run over at most
                // gIdo_Cnt entries.
                NO_KIJUN = new int[gIdo_Cnt];
                cIdo_Start = 0;
                // Walks gIdo_XYData from index 0 while values stay at or above aIdo_Start and
                // keeps the last such index, so the data is read as descending. For {50, 49, 48,
                // 47} and aIdo_Start 48.5, indices 0 and 1 pass, 48 breaks the scan, and
                // cIdo_Start is 1. If index 0 already fails, the start stays 0.
                for (var tmpI = 0; tmpI < NO_KIJUN.Length; tmpI++)
                {
                    if ((gIdo_XYData[tmpI] >= aIdo_Start))
                    {
                        cIdo_Start = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                // Same scan against aIdo_End, lowered by 1e-9 so a value equal to the bound passes
                // despite rounding. With {50, 49, 48, 47} and aIdo_End 47, every entry passes and
                // cIdo_End is 3.
                cIdo_End = gIdo_Cnt - 1;
                for (var tmpI = 0; tmpI < NO_KIJUN.Length; tmpI++)
                {
                    if ((gIdo_XYData[tmpI] >= (aIdo_End - 0.000000001)))
                    {
                        cIdo_End = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                NO_KIJUN_KEIDO = new int[gKeido_Cnt];


                // Keido values are scanned as ascending. For {130, 131, 132, 133} and aKeido_Start
                // 131.5, indices 0 and 1 pass and cKeido_Start is 1.
                cKeido_Start = 0;
                for (var tmpI = 0; tmpI < NO_KIJUN_KEIDO.Length; tmpI++)
                {
                    if ((gKeido_XYData[tmpI] <= aKeido_Start))
                    {
                        cKeido_Start = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                cKeido_End = gKeido_Cnt - 1;
                for (var tmpI = 0; tmpI < NO_KIJUN_KEIDO.Length; tmpI++)
                {
                    // The bound is raised by 1e-9 so an exact match still counts. With aKeido_End
                    // 132 the scan stops at 133 and cKeido_End is 2.
                    if ((gKeido_XYData[tmpI] <= (aKeido_End + 0.000000001)))
                    {
                        cKeido_End = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                Ido_Cnt = (cIdo_End - cIdo_Start) + 1;
                Keido_Cnt = (cKeido_End - cKeido_Start) + 1;
                #endregion
            }
            catch (Exception ex)
            {
                var strReason = ex.Message;
                // Code 9150 marks a failure while choosing the index window, for example when a
                // coordinate array is shorter than its count field.
                ERROR_CODE = 9150;
                return -1;
            }


            // A blank output path returns -1 without touching ERROR_CODE, so the caller cannot
            // tell it from a window error by the code alone.
            if ((aOutFile.Trim() == ""))
            {
                return -1;
            }

            // The header string is kept in a shared field. Its second comma-separated field later
            // becomes the leading time columns of every data line.
            gWRITE_DATETIME_TMIDO = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER, true);



            // With aOutType 0 only the header string is refreshed. No file is written and the
            // append flags stay unchanged.
            if ((aOutType == 0))
            {
                return 0;
            }
            #region "出力処理１回目 WITE or APPEND 設定"
            // Append is the default. Only the first call after START_GRIB_FLAG is set overwrites,
            // and even then only when FILE_WTITE_APPEND_FLAG is not 1. The flag is then cleared
            // for this method and Write_GRIB2_DataTMKEIDO alike.
            var FileAppendFlag = true;


            if ((START_GRIB_FLAG == true))
            {

                FileAppendFlag = false;
                if ((FILE_WTITE_APPEND_FLAG == 1))
                {

                    FileAppendFlag = true;
                }

                START_GRIB_FLAG = false;
            }
            #endregion
            #region "ヘッダー情報出力"
            try
            {

                string tmpDataFileName;
                // The list file is written only when gSECTION4_MAXCnt is above 1. It goes under
                // <output dir>\<YYYY>_LIST\<MMMM>\<DDDD>, is named after
                // gGrib_JAPAN_FILE_DATETIME_STR, and receives gGrib_DateTime followed by the
                // header string.
                if ((gSECTION4_MAXCnt > 1))
                {

                    var tmpDirPath = Get_Directory_Name(aOutFile).Trim();
                    var tmpFiName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());
                    tmpDataFileName = "";
                    tmpDirPath = (tmpDirPath.Trim() + (@"\"
                                + (gGrib_DateYYYY.Trim() + (@"_LIST\" 
                                + (gGrib_DateMMMM.Trim() + (@"\" 
                                + gGrib_DateDDDD.Trim()))))));
                    if ((System.IO.Directory.Exists(tmpDirPath) == false))
                    {
                        System.IO.Directory.CreateDirectory(tmpDirPath);

                    }

                    tmpDataFileName = (tmpDirPath.Trim() + (@"\" 
                                + (tmpFiName.Trim() + "_Lists.txt")));
                    using (System.IO.StreamWriter outfs = new System.IO.StreamWriter(tmpDataFileName, FileAppendFlag, System.Text.Encoding.Default))
                    {
                        outfs.WriteLine((gGrib_DateTime.Trim() + gWRITE_DATETIME_TMIDO.Trim()));
                        outfs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                var strReason = ex.Message;
                // Code 9100 marks a failure while creating the list folder or writing the list
                // file.
                ERROR_CODE = 9100;
                return -1;
            }

            #endregion

            var strLineTegi = new System.Text.StringBuilder();
            var strLineIDO = new System.Text.StringBuilder();
            var strLineKEIDO = new System.Text.StringBuilder();
            // Data files go into a folder named by year beside aOutFile. This creation and the
            // split below lie outside the try blocks, so an exception from them reaches the caller
            // instead of a -1.
            var tmpOutputFolderDayIDO = (Get_Directory_Name(aOutFile) + ("\\"
                        + gGrib_DateYYYY.Trim()));
            if ((System.IO.Directory.Exists(tmpOutputFolderDayIDO) == false))
            {
                System.IO.Directory.CreateDirectory(tmpOutputFolderDayIDO);

            }


            var tmpDATETIME_TMIDO = gWRITE_DATETIME_TMIDO.Split(',');


            // Spaces in the second header field become commas, so a text "A B" yields the two
            // leading columns "A,B". A header with no comma leaves index 1 out of range.
            var tmpDataTextTIME = tmpDATETIME_TMIDO[1].Replace(" ", ",").Trim();

            #region "出力処理"
            try
            {

                // This separate flag governs the per-row CSV files in the same once-per-run way as
                // FileAppendFlag does for the list file.
                var FileAppendFlagTIMEKEY = true;


                if ((START_GRIBTIME_FLAG == true))
                {

                    FileAppendFlagTIMEKEY = false;
                    if ((FILE_WTITE_APPEND_FLAG == 1))
                    {

                        FileAppendFlagTIMEKEY = true;
                    }

                    START_GRIBTIME_FLAG = false;
                }




                // Each selected row gets its own file and is checked for a stop request after that
                // file is written.
                for (I = cIdo_Start; I <= cIdo_End; I++)
                {
                    #region "出力ファイル名（緯度ごと）取得"
                    string tmpOutputFileNIDO;
                    if ((gSECTION4_MAXCnt > 1))
                    {

                        // The file name uses the row value with seven decimal places and '.'
                        // replaced by '_'. For example, 35.5 becomes <YYYY>_35_5000000.CSV. Both
                        // branches build the same name.
                        tmpOutputFileNIDO = (tmpOutputFolderDayIDO.Trim() + ("\\" 
                                    + (gGrib_DateYYYY.Trim() + ("_" 
                                    + (String.Format("{0:###0.######0}", gIdo_XYData[I]).Replace(".", "_").Trim() + ".CSV")))));
                    }
                    else
                    {

                        tmpOutputFileNIDO = (tmpOutputFolderDayIDO.Trim() + ("\\" 
                                    + (gGrib_DateYYYY.Trim() + ("_" 
                                    + (String.Format("{0:###0.######0}", gIdo_XYData[I]).Replace(".", "_").Trim() + ".CSV")))));
                    }

                    #endregion
                    // In append mode each call adds one line to the row file: the time columns
                    // followed by gGrib_Data[I, J] across the selected columns.
                    if ((FileAppendFlagTIMEKEY == true))
                    {
                        strLineIDO = new System.Text.StringBuilder();


                        strLineIDO.Append(tmpDataTextTIME);

                        for (J = cKeido_Start; J <= cKeido_End; J++)
                        {
                            strLineIDO.Append(("," + gGrib_Data[I, J].ToString().Trim()));
                        }
                        using (System.IO.StreamWriter outfs = new System.IO.StreamWriter(tmpOutputFileNIDO, FileAppendFlagTIMEKEY, System.Text.Encoding.Default))
                        {
                            outfs.WriteLine(strLineIDO.ToString());
                            outfs.Close();
                        }
                    }
                    else
                    {

                        // In overwrite mode each file is recreated with two header lines before
                        // the data. Both header lines start with two empty cells. The first
                        // repeats this row's Ido value once per column, and the second lists each
                        // column's Keido value. With a two-field time text, the values line up
                        // over the data cells.
                        strLineTegi = new System.Text.StringBuilder();
                        strLineTegi.Append(",");
                        for (J = cKeido_Start; J <= cKeido_End; J++)
                        {
                            strLineTegi.Append((","
                                        + String.Format("{0:###0.######0}", gIdo_XYData[I]).Trim()));
                        }

                        strLineIDO = new System.Text.StringBuilder();
                        strLineIDO.Append(",");
                        for (J = cKeido_Start; J <= cKeido_End; J++)
                        {
                            strLineIDO.Append((","
                                        + String.Format("{0:###0.######0}", gKeido_XYData[J]).Trim()));
                        }


                        strLineKEIDO = new System.Text.StringBuilder();



                        strLineKEIDO.Append(tmpDataTextTIME);


                        for (J = cKeido_Start; J <= cKeido_End; J++)
                        {
                            strLineKEIDO.Append(("," + gGrib_Data[I, J].ToString().Trim()));
                        }

                        using (System.IO.StreamWriter outfs = new System.IO.StreamWriter(tmpOutputFileNIDO, FileAppendFlagTIMEKEY, System.Text.Encoding.Default))
                        {
                            outfs.WriteLine(strLineTegi.ToString());
                            outfs.WriteLine(strLineIDO.ToString());
                            outfs.WriteLine(strLineKEIDO.ToString());
                            outfs.Close();
                        }
                    }
                    // A stop request ends the loop after the current file is complete and still
                    // returns 0, leaving later rows unwritten.
                    if ((gEXEC_Stop_Flag == true))
                    {

                        break;

                    }
                }
            }
            catch (Exception ex)
            {
                var strReason = ex.Message;
                // Code 9160 marks a failure while writing a row file. Files written before the
                // failure stay on disk.
                ERROR_CODE = 9160;
                return -1;
            }

            #endregion
        
            return 0;
        }

        #endregion

        #region "Write_GRIB2_DataTMKEIDO"
        /// <summary>
        /// Mirrors Write_GRIB2_DataTMIDO with the axes swapped. It writes one CSV per gKeido_XYData
        /// column index, and each line holds gGrib_Data[J, I] down the selected rows. The window
        /// scans, error codes and append rules are the same.
        /// </summary>
        public static int  Write_GRIB2_DataTMKEIDO(
            string aOutFile, double aIdo_Start, double aKeido_Start, 
            double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType)
        {

            int I;
            int J;
            int cIdo_Start;
            int cIdo_End;
            int[] NO_KIJUN;
            int cKeido_Start;
            int cKeido_End;
            int[] NO_KIJUN_KEIDO;
            int Ido_Cnt;
            int Keido_Cnt;

            try
            {
                #region "増分範囲をセットする"
                // The four scans below choose the same index window as in Write_GRIB2_DataTMIDO:
                // Ido read as descending, Keido as ascending, and end bounds widened by 1e-9.
                NO_KIJUN = new int[gIdo_Cnt];
                cIdo_Start = 0;
                for (var tmpI = 0; tmpI < NO_KIJUN.Length; tmpI++)
                {
                    if ((gIdo_XYData[tmpI] >= aIdo_Start))
                    {
                        cIdo_Start = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                cIdo_End = gIdo_Cnt - 1;
                for (var tmpI = 0; tmpI < NO_KIJUN.Length; tmpI++)
                {
                    if ((gIdo_XYData[tmpI] >= (aIdo_End - 0.000000001)))
                    {
                        cIdo_End = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                NO_KIJUN_KEIDO = new int[gKeido_Cnt];


                cKeido_Start = 0;
                for (var tmpI = 0; tmpI < NO_KIJUN_KEIDO.Length; tmpI++)
                {
                    if ((gKeido_XYData[tmpI] <= aKeido_Start))
                    {
                        cKeido_Start = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                cKeido_End = gKeido_Cnt - 1;
                for (var tmpI = 0; tmpI < NO_KIJUN_KEIDO.Length; tmpI++)
                {
                    if ((gKeido_XYData[tmpI] <= (aKeido_End + 0.000000001)))
                    {
                        cKeido_End = tmpI;
                    }
                    else
                    {
                        break;
                    }
                }

                Ido_Cnt = (cIdo_End - cIdo_Start) + 1;
                Keido_Cnt = (cKeido_End - cKeido_Start) + 1;
                #endregion
            }
            catch (Exception ex)
            {
                var strReason = ex.Message;
                ERROR_CODE = 9150;
                return -1;
            }


            if ((aOutFile.Trim() == ""))
            {
                return -1;
            }

            // The header string goes to its own shared field, separate from the one
            // Write_GRIB2_DataTMIDO fills.
            gWRITE_DATETIME_TMKEIDO = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER, true);



            if ((aOutType == 0))
            {
                return 0;
            }
            #region "出力処理１回目 WITE or APPEND 設定"
            var FileAppendFlag = true;


            // START_GRIB_FLAG is shared with Write_GRIB2_DataTMIDO, so only whichever method runs
            // first after it is set can overwrite the list file.
            if ((START_GRIB_FLAG == true))
            {

                FileAppendFlag = false;
                if ((FILE_WTITE_APPEND_FLAG == 1))
                {

                    FileAppendFlag = true;
                }

                START_GRIB_FLAG = false;
            }
            #endregion
            #region "ヘッダー情報出力"
            try
            {

                string tmpDataFileName;
                if ((gSECTION4_MAXCnt > 1))
                {

                    var tmpDirPath = Get_Directory_Name(aOutFile).Trim();
                    var tmpFiName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());
                    tmpDataFileName = "";
                    tmpDirPath = (tmpDirPath.Trim() + (@"\"
                                + (gGrib_DateYYYY.Trim() + (@"_LIST\"
                                + (gGrib_DateMMMM.Trim() + (@"\"
                                + gGrib_DateDDDD.Trim()))))));
                    if ((System.IO.Directory.Exists(tmpDirPath) == false))
                    {
                        System.IO.Directory.CreateDirectory(tmpDirPath);

                    }

                    tmpDataFileName = (tmpDirPath.Trim() + (@"\"
                                + (tmpFiName.Trim() + "_Lists.txt")));
                    using (System.IO.StreamWriter outfs = new System.IO.StreamWriter(tmpDataFileName, FileAppendFlag, System.Text.Encoding.Default))
                    {
                        outfs.WriteLine((gGrib_DateTime.Trim() + gWRITE_DATETIME_TMKEIDO.Trim()));
                        outfs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                var strReason = ex.Message;
                ERROR_CODE = 9100;
                return -1;
            }

            #endregion

            var strLineTegi = new System.Text.StringBuilder();
            var strLineIDO = new System.Text.StringBuilder();
            var strLineKEIDO = new System.Text.StringBuilder();
            var tmpOutputFolderDayKEIDO = (Get_Directory_Name(aOutFile) + ("\\" 
                        + gGrib_DateYYYY.Trim()));
            if ((System.IO.Directory.Exists(tmpOutputFolderDayKEIDO) == false))
            {
                System.IO.Directory.CreateDirectory(tmpOutputFolderDayKEIDO);

            }


            var tmpDATETIME_TMKEIDO = gWRITE_DATETIME_TMKEIDO.Split(',');


            var tmpDataTextTIME = tmpDATETIME_TMKEIDO[1].Replace(" ", ",").Trim();

            #region "出力処理"
            try
            {

                var FileAppendFlagTIMEKEY = true;


                // START_GRIBTIME_FLAG is likewise shared. If Write_GRIB2_DataTMIDO ran first, this
                // method appends to its column files from the start.
                if ((START_GRIBTIME_FLAG == true))
                {

                    FileAppendFlagTIMEKEY = false;
                    if ((FILE_WTITE_APPEND_FLAG == 1))
                    {

                        FileAppendFlagTIMEKEY = true;
                    }

                    START_GRIBTIME_FLAG = false;
                }




                for (I = cKeido_Start; I <= cKeido_End; I++)
                {
                    #region "出力ファイル名（経度ごと）取得"
                    string tmpOutputFileNKEIDO;
                    if ((gSECTION4_MAXCnt > 1))
                    {

                        // The name comes from the column's Keido value in the same year folder and
                        // format. For example, 135.25 becomes <YYYY>_135_2500000.CSV.
                        tmpOutputFileNKEIDO = (tmpOutputFolderDayKEIDO.Trim() + ("\\" 
                                    + (gGrib_DateYYYY.Trim() + ("_" 
                                    + (String.Format("{0:###0.######0}", gKeido_XYData[I]).Replace(".", "_").Trim() + ".CSV")))));
                    }
                    else
                    {

                        tmpOutputFileNKEIDO = (tmpOutputFolderDayKEIDO.Trim() + ("\\" 
                                    + (gGrib_DateYYYY.Trim() + ("_" 
                                    + (String.Format("{0:###0.######0}", gKeido_XYData[I]).Replace(".", "_").Trim() + ".CSV")))));
                    }

                    #endregion
                    if ((FileAppendFlagTIMEKEY == true))
                    {
                        strLineIDO = new System.Text.StringBuilder();


                        strLineIDO.Append(tmpDataTextTIME);

                        // One value per selected row is taken down column I, in Ido scan order.
                        for (J = cIdo_Start; J <= cIdo_End; J++)
                        {
                            strLineIDO.Append(("," + gGrib_Data[J, I].ToString().Trim()));
                        }
                        using (System.IO.StreamWriter outfs = new System.IO.StreamWriter(tmpOutputFileNKEIDO, FileAppendFlagTIMEKEY, System.Text.Encoding.Default))
                        {
                            outfs.WriteLine(strLineIDO.ToString());
                            outfs.Close();}
                    }
                    else
                    {

                        // The first header line lists each row's Ido value and the second repeats
                        // this column's Keido value, so the row order of the header matches the
                        // other method's files.
                        strLineTegi = new System.Text.StringBuilder();
                        strLineTegi.Append(",");
                        for (J = cIdo_Start; J <= cIdo_End; J++)
                        {
                            strLineTegi.Append((","
                                        + String.Format("{0:###0.######0}", gIdo_XYData[J]).Trim()));
                        }

                        strLineIDO = new System.Text.StringBuilder();
                        strLineIDO.Append(",");
                        for (J = cIdo_Start; J <= cIdo_End; J++)
                        {
                            strLineIDO.Append((","
                                        + String.Format("{0:###0.######0}", gKeido_XYData[I]).Trim()));
                        }


                        strLineKEIDO = new System.Text.StringBuilder();



                        strLineKEIDO.Append(tmpDataTextTIME);


                        for (J = cIdo_Start; J <= cIdo_End; J++)
                        {
                            strLineKEIDO.Append(("," + gGrib_Data[J, I].ToString().Trim()));
                        }

                        using (System.IO.StreamWriter outfs = new System.IO.StreamWriter(tmpOutputFileNKEIDO, FileAppendFlagTIMEKEY, System.Text.Encoding.Default))
                        {
                            outfs.WriteLine(strLineTegi.ToString());
                            outfs.WriteLine(strLineIDO.ToString());
                            outfs.WriteLine(strLineKEIDO.ToString());
                            outfs.Close();
                        }
                    }
                    // As in the row loop, a stop request leaves the remaining columns unwritten
                    // and the method returns 0.
                    if ((gEXEC_Stop_Flag == true))
                    {

                        break;

                    }
                }
            }
            catch (Exception ex)
            {
                var strReason = ex.Message;
                // Code 9160 again marks a failure while writing a data file.
                ERROR_CODE = 9160;
                return -1;
            }

            #endregion
        
            return 0;
        }

        #endregion

        #endregion
    }
}
