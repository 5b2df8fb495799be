/*
 * Formats header fields and writes CSV output from GRIB2 data that is already decoded into shared
 * static fields of this partial class. GET_Headers_StringData turns the reference time in
 * gGrib_DateTime plus the Grib2Section4 forecast offset into a comma-led CSV fragment, and its
 * extra columns depend on a data type number. Get_Headers_31 classifies the year held in
 * gGrib_DateYYYY by its place in a four-year cycle. Get_Aria_RainData2 maps a latitude/longitude
 * box onto indices of gIdo_XYData and gKeido_XYData, splits that box into tiles of gDIdoCnt by
 * gDKeidoCnt cells, and appends one row of gGrib_Data values to a CSV file for each tile. All
 * three read those shared fields, so their output is only meaningful once the fields hold the
 * current message.
 */
using System;
using System.Text;
using System.IO;

namespace Grib2Tools
{
    /// <summary>
    /// GRIB-CORE
    /// </summary>
    public static partial class clsGRIBCore
    {
        /// <summary>
        /// ヘッダ文字列データの取得
        /// </summary>
        /// <param name="aGRIB_DATATYPE_NUMBER">データタイプ</param>
        /// <param name="aTimeDataFlag">代表時刻データの存在 True:Yes</param>
        public static string GET_Headers_StringData(int aGRIB_DATATYPE_NUMBER, bool aTimeDataFlag)
        {
            string ret = "";
            string dt = "";
            string st = "";
            string SpForm = "";
            try
            {
                // The separator is a comma whether or not aTimeDataFlag is set, so the flag does
                // not change the result. Every result therefore starts with a comma and can be
                // appended after an existing field.
                SpForm = ",";
                if (aTimeDataFlag) SpForm = ",";

                st = "";
                // Types 1 to 6 add SECTION4_ADDHOUR to the reference time as minutes, and types 7
                // to 11 add it as hours. Every type emits the shifted time and the raw offset, and
                // most append further section fields. Any other number yields ",-9999".
                switch (aGRIB_DATATYPE_NUMBER)
                {
                    case 1:
                        // Both branches build the same text, so gSECTION4_MAXCnt does not change
                        // the result for this type or for any other case below.
                        if (gSECTION4_MAXCnt >1)
                        {
                            // DateTime.Parse reads gGrib_DateTime with the current culture, and in
                            // the custom format '/' and ':' are the culture's date and time
                            // separators. A parse failure throws and becomes ",-9999" in the catch
                            // below.
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            // Example: with SECTION4_ADDHOUR 30 and a reference time of 00:00:00,
                            // the result is a comma, the same date at 00:30:00, a comma and 30.
                            st = SpForm.Trim() + dt.Trim() + "," +
                                Grib2Section4.SECTION4_ADDHOUR.ToString().Trim();
                        } else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," +
                                Grib2Section4.SECTION4_ADDHOUR.ToString().Trim();
                        }
                        break;
                    case 2:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," +
                                Grib2Section4.SECTION4_ADDHOUR.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," +
                                Grib2Section4.SECTION4_ADDHOUR.ToString().Trim();
                        }
                        break;
                    // Types 3 and 4 append DATA_11, DATA_12, DATA_23 and DATA_25_28 after the
                    // offset, which gives six comma-led fields in total.
                    case 3:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_12.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_12.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        break;
                    case 4:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_12.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_12.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        break;
                    // Type 5 appends a different set of extra fields: DATA_11, DATA_19_22, DATA_35
                    // and DATA_39.
                    case 5:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_19_22.ToString().Trim() +
                                    "," + Grib2Section4.DATA_35.ToString().Trim() +
                                    "," + Grib2Section4.DATA_39.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_19_22.ToString().Trim() +
                                    "," + Grib2Section4.DATA_35.ToString().Trim() +
                                    "," + Grib2Section4.DATA_39.ToString().Trim();
                        }
                        break;
                    // Type 6 produces the same two fields as types 1 and 2: the shifted time and
                    // the offset.
                    case 6:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddMinutes(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim();
                        }
                        break;
                    // From type 7 on, the offset is applied with AddHours, so a SECTION4_ADDHOUR
                    // of 6 moves the time by six hours here but by six minutes in types 1 to 6.
                    // Types 7, 8, 10 and 11 append DATA_10, DATA_11, DATA_23, DATA_24 and
                    // DATA_25_28.
                    case 7:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        break;
                    case 8:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        break;
                    // Type 9 is the only case that reads a Section 0 value. Grib2Section0.DATA_7
                    // is placed before DATA_10 and DATA_11.
                    case 9:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section0.DATA_7.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section0.DATA_7.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim();
                        }
                        break;
                    // Types 10 and 11 build exactly the same fields as types 7 and 8.
                    case 10:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        break;
                    case 11:
                        if (gSECTION4_MAXCnt > 1)
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        else
                        {
                            dt = string.Format("{0:yyyy/MM/dd HH:mm:ss}",
                                System.DateTime.Parse(gGrib_DateTime.Trim()).AddHours(Grib2Section4.SECTION4_ADDHOUR)).Trim();
                            st = SpForm.Trim() + dt.Trim() + "," + Grib2Section4.SECTION4_ADDHOUR.ToString().Trim() +
                                    "," + Grib2Section4.DATA_10.ToString().Trim() +
                                    "," + Grib2Section4.DATA_11.ToString().Trim() +
                                    "," + Grib2Section4.DATA_23.ToString().Trim() +
                                    "," + Grib2Section4.DATA_24.ToString().Trim() +
                                    "," + Grib2Section4.DATA_25_28.ToString().Trim();
                        }
                        break;
                    default:
                        // Unknown type numbers give the -9999 marker, so callers still get a
                        // comma-led field in the expected position.
                        st = ",-9999";
                        break;
                }
                ret = st;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unparsable or null gGrib_DateTime, falls back to the
                // same ",-9999" marker as an unknown type. The exception message is kept only in a
                // local variable and is not reported.
                dt = ex.Message;
                st = ",-9999";
                ret = st;
            }
            return ret;
        }

        /// <summary>
        /// ヘッダ年区分の取得（閏年周期 1:閏年 2～4:閏年後1～3年目）
        /// </summary>
        public static int Get_Headers_31()
        {
            int wYear = 0;
            // If gGrib_DateYYYY is not a whole number, TryParse leaves wYear at 0 and the method
            // returns 1.
            int.TryParse(gGrib_DateYYYY.Trim(), out wYear);
            // The cycle position comes from divisibility by four alone. A year that divides by
            // four gives 1, and remainders 1, 2 and 3 give 2, 3 and 4.
            return (wYear % 4) + 1;
        }

        /// <summary>
        /// 矩形データ出力
        /// </summary>
        /// <param name="aFileName">出力ファイル名</param>
        /// <param name="aIdo_Start">出力範囲：開始緯度</param>
        /// <param name="aKeido_Start">出力範囲：開始経度</param>
        /// <param name="aIdo_End">出力範囲：終了緯度</param>
        /// <param name="aKeido_End">出力範囲：終了経度</param>
        /// <param name="aOutType">出力データタイプ</param>
        public static int Get_Aria_RainData2(string aFileName, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aOutType)
        {
            StreamWriter fw;
            int i, j, i_ido_satrt, i_ido_end, i_keido_start, i_keido_end;
            int ido_cnt, keido_cnt;
            int i_keido_no, i_ido_no, i_loop, j_loop, iido_start, iido_end;
            int ikeido_start, ikeido_end;
            Exception exx;
            string str_err;

            try
            {
                i_ido_satrt = 0;
                i_ido_end = 0;

                i_keido_start = 0;
                i_keido_end = 0;

                //----------------
                //出力範囲格子(開始緯度)
                //----------------
                i_ido_satrt = 0;
                // gIdo_XYData is scanned from index 0 while values stay at or above aIdo_Start, so
                // latitudes must decrease with the index, and the last such row is kept. Example:
                // latitudes 36.0, 35.9, 35.8, 35.7 with aIdo_Start 35.9 give i_ido_satrt 1. If the
                // first latitude is already below aIdo_Start, the index stays 0.
                for (i = 0; i < gIdo_Cnt; i++)
                {
                    if (gIdo_XYData[i] >= aIdo_Start)
                    {
                        i_ido_satrt = i;
                    }
                    else
                    {
                        break;
                    }
                }
                //----------------
                //出力範囲格子(終了緯度)
                //----------------
                i_ido_end = gIdo_Cnt - 1;
                // This is the same scan for the end row, with aIdo_End lowered by 1e-9 so that a
                // bound equal to a grid latitude still matches despite rounding. With the
                // latitudes above and aIdo_End 35.75, rows 0 to 2 qualify and i_ido_end is 2.
                // aIdo_Start is therefore expected to be the northern bound.
                for (i = 0; i < gIdo_Cnt; i++)
                {
                    if (gIdo_XYData[i] >= (aIdo_End - 0.000000001))
                    {
                        i_ido_end = i;
                    }
                    else
                    {
                        break;
                    }
                }

                //----------------
                //出力範囲格子(開始経度)
                //----------------
                i_keido_start = 0;
                // Longitudes are scanned the other way round: values at or below aKeido_Start are
                // accepted. The grid must therefore increase with the index, and the start column
                // is the last one not greater than the bound. Example: 139.0, 139.1, 139.2, 139.3
                // with aKeido_Start 139.05 give column 0.
                for (i = 0; i < gKeido_Cnt; i++)
                {
                    if (gKeido_XYData[i] <= aKeido_Start)
                    {
                        i_keido_start = i;
                    }
                    else
                    {
                        break;
                    }
                }
                //----------------
                //出力範囲格子(終了経度)
                //----------------
                i_keido_end = gKeido_Cnt - 1;
                // aKeido_End is raised by 1e-9 for the same rounding reason. With the longitudes
                // above and aKeido_End 139.2, columns 0 to 2 qualify and i_keido_end is 2.
                for (i = 0; i < gKeido_Cnt; i++)
                {
                    if (gKeido_XYData[i] <= (aKeido_End + 0.000000001))
                    {
                        i_keido_end = i;
                    }
                    else
                    {
                        break;
                    }
                }
                //----------------
                ido_cnt = i_ido_end - i_ido_satrt + 1;
                // Both counts are inclusive, so the examples above give 2 rows and 3 columns. If
                // an end index falls before its start, the count is zero or negative, and with
                // positive tile sizes the tile loops below write nothing.
                keido_cnt = i_keido_end - i_keido_start + 1;

            }
            catch (Exception ex)
            {
                exx = ex;
                str_err = exx.Message;
                // Failures in the index search set ERROR_CODE 9240 before returning -1, which lets
                // the caller tell them apart from tiling failures (9250).
                ERROR_CODE = 9240;
                return -1;
            }
            // An empty or blank file name ends the method with -1 and does not set ERROR_CODE. The
            // name is used only for its directory, because each tile gets its own file name.
            if (aFileName.Trim() == "")
            {
                return -1;
            }

            try
            {
                // Replacing spaces with commas splits the reference date and time into separate
                // CSV columns. This is why each header row below starts with an extra empty
                // column.
                string lst = gGrib_DateTime.Replace(" ", ",").Trim();
                string out_FileName2;
                string out_Dir2;
                // Tile counts are ceilings. For example, 25 columns with gDKeidoCnt 10 give i_loop
                // 3, with widths 10, 10 and 5. A tile size of zero throws DivideByZeroException,
                // which is reported as 9250.
                i_loop = keido_cnt / gDKeidoCnt;
                if ((keido_cnt % gDKeidoCnt) > 0)
                {
                    i_loop = i_loop + 1;
                }
                j_loop = ido_cnt / gDIdoCnt;
                if ((ido_cnt % gDIdoCnt) > 0)
                {
                    j_loop = j_loop + 1;
                }
                // The full index box is saved here because the i_ido and i_keido variables are
                // reused below as the bounds of the current tile.
                iido_start = i_ido_satrt;
                iido_end = i_ido_end;
                ikeido_start = i_keido_start;
                ikeido_end = i_keido_end;
                i_ido_satrt = iido_start;
                for (j = 0; j < j_loop; j++)
                {
                    // Each band is gDIdoCnt rows tall except the last, which is clipped to end at
                    // iido_end. With 25 rows and a size of 10, the bands cover rows 0-9, 10-19 and
                    // 20-24 counted from the start.
                    ido_cnt = gDIdoCnt;
                    i_ido_end = i_ido_satrt + ido_cnt - 1;
                    if (i_ido_end > iido_end)
                    {
                        ido_cnt = iido_end - i_ido_satrt + 1;
                        i_ido_end = i_ido_satrt + ido_cnt - 1;
                    }

                    // Every latitude band restarts at the first column of the box.
                    i_keido_start = ikeido_start;
                    for (i = 0; i < i_loop; i++)
                    {
                        keido_cnt = gDKeidoCnt;
                        i_keido_end = i_keido_start + keido_cnt - 1;
                        if (i_keido_end > ikeido_end)
                        {
                            keido_cnt = ikeido_end - i_keido_start + 1;
                            i_keido_end = i_keido_start + keido_cnt - 1;
                        }

                        // If Get_Directory_Name throws, the error is swallowed and this drive-root
                        // default is used as the directory.
                        out_Dir2 = "C:\\";
                        try
                        {
                            out_Dir2 = Get_Directory_Name(aFileName);
                        }
                        catch (Exception ex)
                        {
                            exx = ex;
                            str_err = exx.Message;
                        }
                        try
                        {
                            // The file name is the latitude of the tile's first row and the
                            // longitude of its first column. The trailing 0 placeholder gives each
                            // seven decimal places, e.g. 35.9000000_139.0000000.CSV. The same tile
                            // on a later call therefore maps to the same file.
                            out_FileName2 = out_Dir2.Trim() + "\\" + string.Format("{0:###0.######0}", gIdo_XYData[i_ido_satrt]).Trim() +
                                                "_" + string.Format("{0:###0.######0}", gKeido_XYData[i_keido_start]).Trim() + ".CSV";



                            //-------------------------------------------
                            //緯度・経度データ出力
                            //-------------------------------------------
                            if (System.IO.File.Exists(out_FileName2))
                            {
                                // An existing tile file is appended to without headers, so
                                // repeated calls for successive times add one row per call.
                                fw = new System.IO.StreamWriter(out_FileName2, true, Encoding.Default);
                            }
                            else
                            {
                                // A new file gets two header rows before any data row: the
                                // latitude of every cell, then the longitude of every cell.
                                fw = new System.IO.StreamWriter(out_FileName2, false, Encoding.Default);
                                //緯度データ出力
                                fw.Write(",");
                                // Cells are listed row by row, with latitude as the outer loop and
                                // longitude as the inner loop. The data loop below uses the same
                                // order, so each file column is one grid cell. A 2 by 3 tile gives
                                // six cells, with each latitude repeated three times.
                                for (i_ido_no = i_ido_satrt; i_ido_no <= i_ido_end; i_ido_no++)
                                {
                                    for (i_keido_no = i_keido_start; i_keido_no <= i_keido_end; i_keido_no++)
                                    {
                                        fw.Write("," + string.Format("{0:###0.######0}", gIdo_XYData[i_ido_no]).Trim());
                                    }
                                }
                                fw.WriteLine("");

                                //経度データ出力
                                fw.Write(",");
                                for (i_ido_no = i_ido_satrt; i_ido_no <= i_ido_end; i_ido_no++)
                                {
                                    for (i_keido_no = i_keido_start; i_keido_no <= i_keido_end; i_keido_no++)
                                    {
                                        fw.Write("," + string.Format("{0:###0.######0}", gKeido_XYData[i_keido_no]).Trim());
                                    }
                                }
                                fw.WriteLine("");
                            }

                            //----------------
                            //データ出力
                            //----------------
                            fw.Write(lst);
                            // One data row is written: the date and time columns from lst,
                            // followed by the value of each cell of the tile in header order.
                            for (i_ido_no = i_ido_satrt; i_ido_no <= i_ido_end; i_ido_no++)
                            {
                                for (i_keido_no = i_keido_start; i_keido_no <= i_keido_end; i_keido_no++)
                                {
                                    // Negative values are written as empty fields, so they read as
                                    // missing cells while the columns stay aligned.
                                    if (gGrib_Data[i_ido_no, i_keido_no] < 0)
                                    {
                                        fw.Write(",");
                                    }
                                    else
                                    {
                                        fw.Write("," + gGrib_Data[i_ido_no, i_keido_no].ToString().Trim());
                                    }
                                }
                            }
                            fw.WriteLine("");

                            // The writer is closed for each tile before the loop moves on, so
                            // every file is flushed before the next tile opens another.
                            fw.Close();
                            fw.Dispose();
                            fw = null;
                        }
                        catch (Exception ex)
                        {
                            exx = ex;
                            str_err = exx.Message;
                            // A failure while naming or writing a tile returns -1 at once without
                            // setting ERROR_CODE. Tiles already written stay on disk.
                            return -1;
                        }
                        // The start column advances by the full tile width. The clipped tile is
                        // always the last one of the band, so no columns are skipped.
                        i_keido_start = i_keido_start + gDKeidoCnt;
                        // gEXEC_Stop_Flag is checked after each tile is written and ends the
                        // column loop of the current band.
                        if (gEXEC_Stop_Flag) break;
                    }
                    // The start row moves down one full band, mirroring the column step.
                    i_ido_satrt = i_ido_satrt + gDIdoCnt;
                }
            }
            catch (Exception ex)
            {
                exx = ex;
                str_err = exx.Message;
                // Failures while tiling, such as a zero tile size, set ERROR_CODE 9250.
                ERROR_CODE = 9250;
                return -1;
            }
            fw = null;
            // 0 is returned when no step failed. This includes the cases where the stop flag cut
            // the output short or the box held no cells.
            return 0;
        }
    }
}
