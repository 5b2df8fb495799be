/*
 * Moves a latitude-by-longitude grid between decoded GRIB2 values, a Shift_JIS CSV file and a CSV
 * output file, passing everything through static fields of the partial class rather than
 * parameters. Write_GRIB2_Convert_DataCore2 fills gGrib_Data row by row from the packed values in
 * Grib2Section7.DATA_nn. FileRead_CSV_DataCore instead fills the same grid, axis arrays and counts
 * from a CSV. FileWrite_GRIB_DataCore crops that grid to a latitude/longitude window and writes it
 * out as CSV; when gSECTION4_MAXCnt, which Count_GRIB_HeaderDataCore sets, exceeds 1, it also adds
 * a line to a dated list file. Callers set the Core_FileRead_CSV_Data_* or FileWrite_GRIB_Data_*
 * fields first, and the three grid methods return 0 on success and a negative value on failure,
 * mostly with ERROR_CODE set.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {
        /// <summary>
        /// Decodes the section 7 values into gGrib_Data in row-major order: the outer loop walks
        /// gIdo_XYData (rows) and the inner loop walks gKeido_XYData (columns). DATACNT advances
        /// once per filled cell, so with 200 longitudes cell [1,0] takes DATA_nn[200]. gIdo_Cnt,
        /// gKeido_Cnt and both axis arrays must already be set.
        /// </summary>
        public static int Write_GRIB2_Convert_DataCore2()
        {

            // 格納エリアを新設
            gGrib_Data = null;
            // The grid is sized from the counts, not from the axis arrays. If an axis array is
            // longer than its count, the fallback write in the inner catch throws again and the
            // outer handler returns -1 with 9190.
            gGrib_Data = new double[gIdo_Cnt, gKeido_Cnt];


            int X, Y;
            long DATACNT;
            double Ido, Keido;

            try
            {
                X = 0;
                Y = 0;
                DATACNT = 0;

                // The data type chooses between a table lookup and the GRIB2 simple-packing
                // formula; the loop shape is identical in every branch.
                switch (clsGribDataType.GRIB_DATATYPE_NUMBER)
                {
                    case (int)clsGribDataType.GRIB_DataType.D_Rain1h: // 降水量 (mm) r1hspv
                    case (int)clsGribDataType.GRIB_DataType.D_Rain20m_narrowrange: // 20分積算降水量のみ抽出　nn20
                    case (int)clsGribDataType.GRIB_DataType.D_Rain10m_narrowrange: // 10分積算降水量のみ抽出　nn10
                    case (int)clsGribDataType.GRIB_DataType.D_Rain10m_Add_narrowrange: // 10分積算降水量_増分のみ抽出　n10
                    case (int)clsGribDataType.GRIB_DataType.D_Rain20m_Add_narrowrange: // 20分積算降水量_増分のみ抽出　n20
                    case (int)clsGribDataType.GRIB_DataType.D_Rain5m_Add_narrowrange: // 5分積算降水量_増分のみ抽出　n05
                        DATACNT = 0;
                        X = 0;
                        // Rain types use each packed value as an index into LevelData, so a packed
                        // value of 3 yields LevelData[3].
                        foreach (double ido_w in gIdo_XYData)
                        {

                            Ido = ido_w;
                            Y = 0;
                            foreach (double keido_w in gKeido_XYData)
                            {
                                Keido = keido_w;
                                try
                                {
                                    // A cell that throws, for example because the index runs past
                                    // DATA_nn or LevelData, becomes 0.0. DATACNT is not advanced
                                    // in that case, so the next cell reads the same packed value
                                    // again.
                                    gGrib_Data[X, Y] = LevelData[Grib2Section7.DATA_nn[DATACNT]];
                                    DATACNT = DATACNT + 1;
                                }
                                catch (Exception ex)
                                {
                                    string ExpStr = ex.Message;
                                    gGrib_Data[X, Y] = 0.0;
                                }

                                Y = Y + 1;
                            }
                            X = X + 1;
                        }
                        break;

                    case (int)clsGribDataType.GRIB_DataType.D_Level_Value:
                        DATACNT = 0;
                        X = 0;
                        foreach (double ido_w in gIdo_XYData)
                        {
                            Ido = ido_w;
                            Y = 0;
                            foreach (double keido_w in gKeido_XYData)
                            {
                                Keido = keido_w;
                                try
                                {
                                    // This is GRIB2 simple unpacking, Y = (R + X·2^E) / 10^D, with
                                    // the section 5 reference value and the binary and decimal
                                    // scale factors. For example, R = 0, 2^E = 1, 10^D = 10 and X
                                    // = 253 give 25.3.
                                    gGrib_Data[X, Y] = (Grib2Section5.PARAM_RR + (Grib2Section5.PARAM_POW2E * Grib2Section7.DATA_nn[DATACNT])) / Grib2Section5.PARAM_POW10D;
                                    DATACNT = DATACNT + 1;
                                }
                                catch (Exception ex)
                                {
                                    string ExpStr = ex.Message;
                                    gGrib_Data[X, Y] = 0.0;
                                }

                                Y = Y + 1;
                            }
                            X = X + 1;
                        }
                        break;

                    // D_Level_Value2, D_Level_Value3 and the two D_Level_Value24 cases below
                    // decode exactly as D_Level_Value does.
                    case (int)clsGribDataType.GRIB_DataType.D_Level_Value2:
                        DATACNT = 0;
                        X = 0;
                        foreach (double ido_w in gIdo_XYData)
                        {
                            Ido = ido_w;
                            Y = 0;
                            foreach (double keido_w in gKeido_XYData)
                            {
                                Keido = keido_w;
                                try
                                {
                                    gGrib_Data[X, Y] = (Grib2Section5.PARAM_RR + (Grib2Section5.PARAM_POW2E * Grib2Section7.DATA_nn[DATACNT])) / Grib2Section5.PARAM_POW10D;
                                    DATACNT = DATACNT + 1;
                                }
                                catch (Exception ex)
                                {
                                    string ExpStr = ex.Message;
                                    gGrib_Data[X, Y] = 0.0;
                                }

                                Y = Y + 1;
                            }
                            X = X + 1;
                        }
                        break;

                    case (int)clsGribDataType.GRIB_DataType.D_Level_Value3:
                        DATACNT = 0;
                        X = 0;
                        foreach (double ido_w in gIdo_XYData)
                        {
                            Ido = ido_w;
                            Y = 0;
                            foreach (double keido_w in gKeido_XYData)
                            {
                                Keido = keido_w;
                                try
                                {
                                    gGrib_Data[X, Y] = (Grib2Section5.PARAM_RR + (Grib2Section5.PARAM_POW2E * Grib2Section7.DATA_nn[DATACNT])) / Grib2Section5.PARAM_POW10D;
                                    DATACNT = DATACNT + 1;
                                }
                                catch (Exception ex)
                                {
                                    string ExpStr = ex.Message;
                                    gGrib_Data[X, Y] = 0.0;
                                }

                                Y = Y + 1;
                            }
                            X = X + 1;
                        }
                        break;

                    case (int)clsGribDataType.GRIB_DataType.D_Level_Value24_narrowrange:
                    case (int)clsGribDataType.GRIB_DataType.D_Level_Value24:
                        DATACNT = 0;
                        X = 0;
                        foreach (double ido_w in gIdo_XYData)
                        {
                            Ido = ido_w;
                            Y = 0;
                            foreach (double keido_w in gKeido_XYData)
                            {
                                Keido = keido_w;
                                try
                                {
                                    gGrib_Data[X, Y] = (Grib2Section5.PARAM_RR + (Grib2Section5.PARAM_POW2E * Grib2Section7.DATA_nn[DATACNT])) / Grib2Section5.PARAM_POW10D;
                                    DATACNT = DATACNT + 1;
                                }
                                catch (Exception ex)
                                {
                                    string ExpStr = ex.Message;
                                    gGrib_Data[X, Y] = 0.0;
                                }

                                Y = Y + 1;
                            }
                            X = X + 1;
                        }
                        break;

                    // Any type not listed above falls back to the LevelData lookup used by the
                    // rain cases.
                    default:
                        DATACNT = 0;
                        X = 0;
                        foreach (double ido_w in gIdo_XYData)
                        {

                            Ido = ido_w;
                            Y = 0;
                            foreach (double keido_w in gKeido_XYData)
                            {
                                Keido = keido_w;
                                try
                                {
                                    gGrib_Data[X, Y] = LevelData[Grib2Section7.DATA_nn[DATACNT]];
                                    DATACNT = DATACNT + 1;
                                }
                                catch (Exception ex)
                                {
                                    string ExpStr = ex.Message;
                                    gGrib_Data[X, Y] = 0.0;
                                }

                                Y = Y + 1;
                            }
                            X = X + 1;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                string ExpStr = ex.Message;

                // Reached when an axis array is null or when a cell's fallback write is itself out
                // of range.
                ERROR_CODE = 9190;
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Copies clsGrib2Control.SECTION4_COUNTS into both gSECTION4_MAXCnt and
        /// Core_Count_GRIB_HeaderData_GribSectionCnt and returns it. FileWrite_GRIB_DataCore writes
        /// its list file only when gSECTION4_MAXCnt exceeds 1, so this call decides whether that
        /// happens.
        /// </summary>
        public static int Count_GRIB_HeaderDataCore()
        {

            // 予報時間が１から（１，６，１２，１８，２４・・）のとき 予報時間のMAX＝６
            // つまり１６：０５に予報データが取得できたとすれば１日分のデータ数は予報時間が１から５＋1回分なので
            // GRIBファイル中のセクション４の数は６となる。
            gSECTION4_MAXCnt = clsGrib2Control.SECTION4_COUNTS;

            Core_Count_GRIB_HeaderData_GribSectionCnt = gSECTION4_MAXCnt;

            return gSECTION4_MAXCnt;
        }

        /// <summary>
        /// Reads a grid CSV whose path, application variant and read mode come from the
        /// Core_FileRead_CSV_Data_* fields. The expected layout is: a header row whose first column
        /// is a date; six rows whose second column holds Y start, Y step, Y count, X start, X step
        /// and X count; a longitude row with an empty first cell; then one row per latitude with
        /// the latitude first. Any error not handled per cell returns -1 with 9200.
        /// </summary>
        public static int FileRead_CSV_DataCore()
        {
            int LineIndex;
            string inputStr;
            string[] WordArray;

            int AppNumber = Core_FileRead_CSV_Data_AppNumber;
            string FileName = Core_FileRead_CSV_Data_FileName;
            int ReadFlag = Core_FileRead_CSV_Data_ReadFlag;

            try
            {
                // Code page 932 is Shift_JIS. A missing line makes ReadLine return null, so the
                // following Split throws and the method ends in 9200.
                using (StreamReader sr = new StreamReader(FileName, System.Text.Encoding.GetEncoding(932)))
                {
                    CSV_FILE_HEADERSStr = sr.ReadLine(); // header
                    WordArray = CSV_FILE_HEADERSStr.Split(',');

                    // '2018/06/03 09:30:00' 部分
                    gGrib_DateTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", DateTime.Parse(WordArray[0].Trim())).Trim();
                    // The date is reformatted before slicing, so '2018/6/3 9:30' becomes
                    // '2018/06/03 09:30:00' and the fixed offsets yield 2018, 06, 03, 09 and 30.
                    // The offsets assume the current culture renders '/' and ':' as single
                    // characters.
                    gGrib_DateYYYY = gGrib_DateTime.Substring(0, 4);
                    gGrib_DateMMMM = gGrib_DateTime.Substring(5, 2);
                    gGrib_DateDDDD = gGrib_DateTime.Substring(8, 2);
                    gGrib_DateHHHH = gGrib_DateTime.Substring(11, 2);
                    gGrib_Datemmmm = gGrib_DateTime.Substring(14, 2);

                    // AppNumber decides which header columns feed Grib2Section4. SECTION4_ADDHOUR
                    // comes from column 2 in every variant except 5, which uses column 1, and
                    // cases 6, 7, 8 and 10 read the same six columns. A column missing where it is
                    // required throws and ends in 9200.
                    switch (AppNumber)
                    {
                        case 1:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            break;
                        case 2:
                            // Variant 2 accepts a header with only two columns and then keeps the
                            // previous SECTION4_ADDHOUR.
                            if (WordArray.Length > 2) Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            break;
                        case 3:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            // DATA_19_22 takes the same value as SECTION4_ADDHOUR.
                            Grib2Section4.DATA_19_22 = Grib2Section4.SECTION4_ADDHOUR;
                            Grib2Section4.DATA_11 = Convert.ToInt32(WordArray[3].Trim());
                            Grib2Section4.DATA_12 = Convert.ToInt32(WordArray[4].Trim());
                            Grib2Section4.DATA_23 = Convert.ToInt32(WordArray[5].Trim());
                            // Column 6 is optional here; without it, DATA_25_28 keeps its previous
                            // value.
                            if (WordArray.Length > 6) Grib2Section4.DATA_25_28 = Convert.ToInt32(WordArray[6].Trim());
                            break;
                        case 4:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            Grib2Section4.DATA_19_22 = Grib2Section4.SECTION4_ADDHOUR;
                            Grib2Section4.DATA_11 = Convert.ToInt32(WordArray[3].Trim());
                            Grib2Section4.DATA_35 = Convert.ToInt32(WordArray[4].Trim());
                            Grib2Section4.DATA_39 = Convert.ToInt32(WordArray[5].Trim());
                            break;
                        case 5:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[1].Trim());
                            break;
                        case 6:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            Grib2Section4.DATA_10 = Convert.ToInt32(WordArray[3].Trim());
                            Grib2Section4.DATA_11 = Convert.ToInt32(WordArray[4].Trim());
                            Grib2Section4.DATA_23 = Convert.ToInt32(WordArray[5].Trim());
                            Grib2Section4.DATA_24 = Convert.ToInt32(WordArray[6].Trim());
                            Grib2Section4.DATA_25_28 = Convert.ToInt32(WordArray[7].Trim());
                            break;
                        case 7:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            Grib2Section4.DATA_10 = Convert.ToInt32(WordArray[3].Trim());
                            Grib2Section4.DATA_11 = Convert.ToInt32(WordArray[4].Trim());
                            Grib2Section4.DATA_23 = Convert.ToInt32(WordArray[5].Trim());
                            Grib2Section4.DATA_24 = Convert.ToInt32(WordArray[6].Trim());
                            Grib2Section4.DATA_25_28 = Convert.ToInt32(WordArray[7].Trim());
                            break;
                        case 8:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            Grib2Section4.DATA_10 = Convert.ToInt32(WordArray[3].Trim());
                            Grib2Section4.DATA_11 = Convert.ToInt32(WordArray[4].Trim());
                            Grib2Section4.DATA_23 = Convert.ToInt32(WordArray[5].Trim());
                            Grib2Section4.DATA_24 = Convert.ToInt32(WordArray[6].Trim());
                            Grib2Section4.DATA_25_28 = Convert.ToInt32(WordArray[7].Trim());
                            break;
                        case 9:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            break;


                        case 10:
                            Grib2Section4.SECTION4_ADDHOUR = Convert.ToInt32(WordArray[2].Trim());
                            Grib2Section4.DATA_10 = Convert.ToInt32(WordArray[3].Trim());
                            Grib2Section4.DATA_11 = Convert.ToInt32(WordArray[4].Trim());
                            Grib2Section4.DATA_23 = Convert.ToInt32(WordArray[5].Trim());
                            Grib2Section4.DATA_24 = Convert.ToInt32(WordArray[6].Trim());
                            Grib2Section4.DATA_25_28 = Convert.ToInt32(WordArray[7].Trim());
                            break;

                        default:
                            // Unknown variants set these six fields to -9999 without reading the
                            // header. DATA_12, DATA_19_22, DATA_35 and DATA_39 keep whatever they
                            // held.
                            Grib2Section4.SECTION4_ADDHOUR = -9999;
                            Grib2Section4.DATA_10 = -9999;
                            Grib2Section4.DATA_11 = -9999;
                            Grib2Section4.DATA_23 = -9999;
                            Grib2Section4.DATA_24 = -9999;
                            Grib2Section4.DATA_25_28 = -9999;
                            break;
                    }

                    inputStr = sr.ReadLine(); // ydimension
                    WordArray = inputStr.Split(',');
                    // Only the second column of each of the six geometry rows is read; the first
                    // column is a label.
                    gIdo_Start = double.Parse(WordArray[1].Trim());

                    inputStr = sr.ReadLine(); // Y成分細分値
                    WordArray = inputStr.Split(',');
                    // The step is parsed with float precision, so it keeps only about seven
                    // significant digits.
                    gIdo_Dt = float.Parse(WordArray[1].Trim());

                    inputStr = sr.ReadLine();  // Y方向格子数
                    WordArray = inputStr.Split(',');
                    // This declared count sizes gGrib_Data and gIdo_XYData below, so the data rows
                    // must not exceed it.
                    gIdo_Cnt = int.Parse(WordArray[1].Trim());

                    inputStr = sr.ReadLine(); // xdimension
                    WordArray = inputStr.Split(',');
                    gKeido_Start = double.Parse(WordArray[1].Trim());

                    inputStr = sr.ReadLine(); // X成分細分値
                    WordArray = inputStr.Split(',');
                    gKeido_Dt = float.Parse(WordArray[1].Trim());

                    inputStr = sr.ReadLine(); // X方向格子数
                    WordArray = inputStr.Split(',');
                    gKeido_Cnt = int.Parse(WordArray[1].Trim());


                    // 格納エリアを新設
                    gGrib_Data = null;
                    gKeido_XYData = null;
                    gIdo_XYData = null;

                    // The grid keeps these declared dimensions even after the counts are later
                    // replaced by what was actually read.
                    gGrib_Data = new double[gIdo_Cnt, gKeido_Cnt];

                    // Resizing the null arrays simply allocates new zero-filled arrays of the
                    // requested length.
                    Array.Resize(ref gKeido_XYData, gKeido_Cnt);
                    Array.Resize(ref gIdo_XYData, gIdo_Cnt);


                    // ReadFlag 0 reads only the header and geometry, leaving the new grid and both
                    // axes all zero.
                    if (ReadFlag == 0)
                    {
                        inputStr = null;
                        WordArray = null;
                        return 0; // スキップ
                    }

                    // csv読み込み開始位置
                    inputStr = sr.ReadLine();
                    WordArray = inputStr.Split(',');

                    // X軸経度の読み込み
                    Parallel.For(1, WordArray.Length, i =>
                    {
                        // Each iteration writes only its own index, so the parallel parse needs no
                        // locking; column 0 is the empty corner cell and is skipped. If the row
                        // has more longitudes than the declared X count, an iteration throws, and
                        // the aggregated exception reaches the 9200 handler.
                        string str = WordArray[i].Trim();
                        gKeido_XYData[i - 1] = str.Length > 0 ? double.Parse(str) : 0.0;
                    });
                    // The longitude count is taken from the width of this row, not from the
                    // declared X count.
                    int KeidoCnt = WordArray.Length - 1;  // 経度の個数は経度の行から
                    LineIndex = 0;
                    // The loop reads to the end of the file; blank lines are skipped without using
                    // up a row index.
                    while (sr.Peek() > -1)
                    {
                        inputStr = sr.ReadLine();
                        if (inputStr.Trim() == "") continue;  // 空行は読み飛ばす
                        WordArray = inputStr.Split(',');
                        // A row beyond the declared Y count fails here, outside the per-cell
                        // handler, and ends in 9200.
                        gIdo_XYData[LineIndex] = double.Parse(WordArray[0].Trim()); // Y軸緯度

                        for (int i = 1; i < WordArray.Length; i++)
                        {
                            try
                            {
                                if (WordArray[i].Trim() == "")
                                {
                                    
                                    // An empty cell is stored as -1.0, keeping it distinct from a
                                    // cell that failed to parse, which becomes 0.0.
                                    gGrib_Data[LineIndex, i - 1] = -1.0; // null header value nn_save
                                }
                                else
                                {
                                    
                                    gGrib_Data[LineIndex, i - 1] = double.Parse(WordArray[i].Trim()); 
                                }
                            }
                            catch (Exception ex)
                            {
                                string ExpStr = ex.Message;

                                gGrib_Data[LineIndex, i - 1] = 0.0;
                            }
                        }

                        LineIndex++;
                    }
                    // 実際に読み込んだ範囲（格子数　終了緯度経度）
                    gIdo_Cnt = LineIndex;
                    // Both counts now describe what was actually read, not what the header
                    // declared. For example, if 100 rows are declared and only 80 are present,
                    // gIdo_Cnt becomes 80 while gGrib_Data stays 100 rows high.
                    gKeido_Cnt = KeidoCnt;
                    // With no data rows gIdo_Cnt is 0, so index -1 throws and the method returns
                    // -1 with 9200.
                    gIdo_End = gIdo_XYData[gIdo_Cnt - 1];
                    gKeido_End = gKeido_XYData[gKeido_Cnt - 1];
                    inputStr = null;
                    WordArray = null;
                }
            }
            catch (Exception ex)
            {
                string ExpStr = ex.Message;

                ERROR_CODE = 9200;
                return -1;
            }

            inputStr = null;
            WordArray = null;
            return 0;
        }

        /// <summary>
        /// Crops the current grid to the window given by FileWrite_GRIB_Data_Ido_Start/End and
        /// Keido_Start/End, optionally appends a line to a dated list file, then overwrites
        /// OutFileName with the cropped grid. The output uses the same layout FileRead_CSV_DataCore
        /// parses. Latitudes must descend and longitudes ascend along their arrays, because each
        /// search stops at the first value outside its bound.
        /// </summary>
        public static int FileWrite_GRIB_DataCore()
        {
            // 選択範囲の緯度経度に変換
            int kajiIDO_START;
            int kajIDO_END;
            int kajKeido_START;
            int kajKeido_END;

            int XLEN;
            int YLEN;

            int i;

            string OutFileName = FileWrite_GRIB_Data_OutFileName;
            double Ido_Start = FileWrite_GRIB_Data_Ido_Start;
            double Keido_Start = FileWrite_GRIB_Data_Keido_Start;
            double Ido_End = FileWrite_GRIB_Data_Ido_End;
            double Keido_End = FileWrite_GRIB_Data_Keido_End;
            int SkipCnt = FileWrite_GRIB_Data_SkipCnt;

            try
            {
                // kajiIDO_START becomes the last leading row whose latitude is still at least
                // Ido_Start. With rows 36.0, 35.9, 35.8, 35.7 and Ido_Start 35.85 it is 1 (35.9);
                // if row 0 is already below Ido_Start, it stays 0.
                kajiIDO_START = 0; // x
                for (i = 0; i < gIdo_Cnt; i++) // y
                {
                    if (gIdo_XYData[i] >= Ido_Start)
                    {
                        kajiIDO_START = i;
                    }
                    else
                    {
                        break;
                    }
                }

                // kajIDO_END becomes the last leading row at or above Ido_End, with a 1e-9
                // allowance for rounding; Ido_End 35.7 keeps all four rows and gives 3. If row 0
                // already falls below Ido_End, the loop exits at once and the end stays at the
                // last row.
                kajIDO_END = gIdo_Cnt - 1; // x

                for (i = 0; i < gIdo_Cnt; i++) // y
                {     // 誤差調整
                    if (gIdo_XYData[i] >= Ido_End - 0.000000001)
                    {
                        kajIDO_END = i;
                    }
                    else
                    {
                        break;
                    }
                }

                // Longitudes run the other way: kajKeido_START is the last leading column at or
                // below Keido_Start. For 139.0, 139.1, 139.2 and Keido_Start 139.05 it is 0.
                kajKeido_START = 0; // y
                for (i = 0; i < gKeido_Cnt; i++) // x
                {
                    if (gKeido_XYData[i] <= Keido_Start)
                    {
                        kajKeido_START = i;
                    }
                    else
                    {
                        break;
                    }
                }

                // kajKeido_END is the last leading column at or below Keido_End plus 1e-9, so a
                // stored 139.2000000001 still counts for Keido_End 139.2 and gives 2.
                kajKeido_END = gKeido_Cnt - 1; // y
                for (i = 0; i < gKeido_Cnt; i++) // x
                {     // 誤差調整
                    if (gKeido_XYData[i] <= Keido_End + 0.000000001)
                    {
                        kajKeido_END = i;
                    }
                    else
                    {
                        break;
                    }
                }

                // 縦横の数を求める
                XLEN = kajIDO_END - kajiIDO_START + 1; // x
                // XLEN counts rows (latitudes) and YLEN counts columns (longitudes), both ends
                // included; rows 1 to 3 give XLEN 3.
                YLEN = kajKeido_END - kajKeido_START + 1; // y

            }
            catch (Exception ex)
            {
                string ExpStr = ex.Message;
                // Reached, for example, when an axis array is null.
                ERROR_CODE = 9210;
                return -1;
            }

            // 書き込みファイル名の確認
            if (OutFileName.Trim() == "")
            {
                // An empty name returns -1 without setting ERROR_CODE, unlike the other failures.
                return -1;
            }


            string DateTimeStr;

            // DateTimeStr follows the grid date both in the list line and in the output header.
            DateTimeStr = GET_Headers_StringData(clsGribDataType.GRIB_DATATYPE_NUMBER, true);

            bool WriteFlag;

            WriteFlag = true;
            // START_GRIB_FLAG marks the first write of a run: that call truncates the list file
            // and clears the flag, and later calls append to it. The main output file is
            // overwritten on every call regardless.
            if (START_GRIB_FLAG == true)
            {
                WriteFlag = false;  // ファイル削除・新規ファイル
                START_GRIB_FLAG = false;
            }

            try
            {
                if (gSECTION4_MAXCnt > 1)
                {
                    // 情報ファイルを書き出し * "_Lists.txt" 日本時間

                    string GribInfoDirectory;
                    string GribInfoFileName;
                    string GribInfoFilePath;

                    // List files go under the directory Get_Directory_Name returns for
                    // OutFileName, named from gGrib_JAPAN_FILE_DATETIME_STR.
                    GribInfoDirectory = Get_Directory_Name(OutFileName);

                    GribInfoFileName = Get_File_Name_Without(gGrib_JAPAN_FILE_DATETIME_STR.Trim());

                    // 単一でそのまま，さらに下の階層に格納
                    GribInfoFilePath = "";

                    // Adds YYYY_LIST, MM and DD levels, so a grid dated 2018/06/03 lands in
                    // 2018_LIST/06/03. CreateDirectory also creates any missing parent folders.
                    GribInfoDirectory = GribInfoDirectory.Trim() + Path.DirectorySeparatorChar + gGrib_DateYYYY.Trim() + "_LIST" + Path.DirectorySeparatorChar + gGrib_DateMMMM.Trim() + Path.DirectorySeparatorChar + gGrib_DateDDDD.Trim();

                    if (!Directory.Exists(GribInfoDirectory))
                    {
                        Directory.CreateDirectory(GribInfoDirectory);
                    }

                    GribInfoFilePath = GribInfoDirectory.Trim() + Path.DirectorySeparatorChar + GribInfoFileName.Trim() + "_Lists.txt";

                    using (StreamWriter sw = new StreamWriter(GribInfoFilePath, WriteFlag, System.Text.Encoding.Default))
                    {
                        // Each call adds one line made of the output file name, the grid date and
                        // the header string.
                        sw.WriteLine(Get_File_Name(OutFileName) + "," + gGrib_DateTime.Trim() + DateTimeStr.Trim());
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                string ExpStr = ex.Message;

                ERROR_CODE = 9220;
                return -1;
            }


            try
            {
                StringBuilder InputStr = new StringBuilder();

                InputStr.Append(gGrib_DateTime.Trim() + DateTimeStr);

                InputStr.Append(Environment.NewLine);
                // The six geometry lines use the first kept row and column as start values and
                // XLEN/YLEN as counts, so reading the file back yields exactly the cropped window.
                // The steps are written unchanged.
                InputStr.Append("初期緯度," + string.Format("{0:###0.######0}", gIdo_XYData[kajiIDO_START]).Trim());

                InputStr.Append(Environment.NewLine);
                InputStr.Append("格子間隔," + string.Format("{0:###0.######0}", gIdo_Dt).Trim());

                InputStr.Append(Environment.NewLine);
                InputStr.Append("格子数  ," + XLEN.ToString().Trim());

                InputStr.Append(Environment.NewLine);
                InputStr.Append("初期経度," + string.Format("{0:###0.######0}", gKeido_XYData[kajKeido_START]).Trim());

                InputStr.Append(Environment.NewLine);
                InputStr.Append("格子間隔," + string.Format("{0:###0.######0}", gKeido_Dt).Trim());

                InputStr.Append(Environment.NewLine);
                InputStr.Append("格子数  ," + YLEN.ToString().Trim());

                // ヘッダー部
                InputStr.Append(Environment.NewLine);
                // The longitude header row starts with an empty cell so its columns line up with
                // the data rows, whose first cell is the latitude.
                for (i = kajKeido_START; i <= kajKeido_END; i++) // 経度
                {
                    InputStr.Append("," + string.Format("{0:###0.######0}", gKeido_XYData[i]).Trim());
                }

                // 本体
                InputStr.Append(Environment.NewLine);

                for (i = kajiIDO_START; i <= kajIDO_END; i++) // 緯度
                {
                    InputStr.Append(string.Format("{0:###0.######0}", gIdo_XYData[i]).Trim());

                    for (int j = kajKeido_START; j <= kajKeido_END; j++) // 経度
                    {
                        // Values are written with plain ToString, so -1.0 empty markers and 0.0
                        // parse failures from a CSV read come out as ordinary numbers.
                        InputStr.Append("," + gGrib_Data[i, j].ToString().Trim());
                    }
                    InputStr.Append(Environment.NewLine);
                }

                // The whole text is built in memory first and then written in a single call,
                // replacing any existing file.
                using (StreamWriter sw = new StreamWriter(OutFileName, false, System.Text.Encoding.Default))
                {
                    sw.WriteLine(InputStr.ToString());
                    sw.Close();
                    sw.Dispose();
                }
            }
            catch (Exception ex)
            {
                string ExpStr = ex.Message;

                ERROR_CODE = 9230;
                // A failure while building or writing the output returns -5 rather than -1, with
                // 9230.
                return -5;
            }



            return 0;
        }


    }
}
