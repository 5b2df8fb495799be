/*
 * Builds small GRIB2 files with Grib2Builder, runs the extraction cores in the order the area
 * form's buttons call them, and checks the CSV and binary files they write. The cores pass data
 * between calls through static fields of clsGRIBCore, clsGrib2Control and clsParameterCategorys.
 * The header read sets grid bounds, counts and the record selection, and flags choose new or
 * appended output and GRIB2 or CSV input. Run chooses one core per file from convType and
 * timeType. Tests that change a flag put it back in a finally block for the tests after them.
 */
using System;
using System.IO;
using System.Linq;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The extraction cores, called in the sequence frm002_AreaSelect's 参照 and 実行 call them.</summary>
    public class ExtractionTests
    {
        /// <summary>
        /// Section3's steps in 1e-6 degrees give 0.0125 between columns and 0.008333 between rows.
        /// So the five columns run from 139.0 to 139.05, and the four rows from 36.0 down to
        /// 35.975001.
        /// </summary>
        const int NI = 5, NJ = 4, LA1 = 36000000, LO1 = 139000000, LA2 = 35975001, LO2 = 139050000;
        /// <summary>
        /// Level numbers go row by row from the north: 1 to 4 decode to 0, 0.5, 1 and 2, and 0 is
        /// written as -1. In the area, row 1 columns 1-2 are levels 3 and 4, written 1,2; row 2
        /// holds 0 and 1, written -1,0.
        /// </summary>
        static readonly int[] Base = { 1, 1, 1, 1, 2,
                                       2, 3, 4, 0, 1,
                                       0, 0, 1, 2, 3,
                                       4, 4, 4, 4, 4 };
        // rows 1-2, columns 1-2 of the grid
        const double IdoSt = 35.9916, KeidoSt = 139.0126, IdoEd = 35.9833, KeidoEd = 139.0251;

        /// <summary>Hourly files of 1 January from JST 09:00; file k holds the levels shifted by k.</summary>
        static string[] HourlyFiles(string dir, int count, int first = 0)
        {
            return Enumerable.Range(first, count).Select(k =>
            {
                // File k has reference hour k UTC, and the outputs show it nine hours later, so k
                // = 0 appears as 09:00.
                DateTime utc = new DateTime(2025, 1, 1, k, 0, 0, DateTimeKind.Utc);
                // A missing 0 stays 0, and any other level moves forward by k within 1-4. For k =
                // 1, level 3 becomes 4 (2.0) and level 4 wraps to 1 (0.0).
                int[] levels = Base.Select(v => v == 0 ? 0 : (v - 1 + k) % 4 + 1).ToArray();
                return Grib2Builder.Write(dir, utc, Grib2Builder.Message(utc, NI, NJ, LA1, LO1, LA2, LO2, levels));
            }).ToArray();
        }

        /// <summary>btnInFiles_Click's header read of one file.</summary>
        static int ReadHeader(string file)
        {
            // The selection array is sized and zeroed before the header pass; READ_Category_Data
            // then refills it for the counted records from the saved choice.
            Array.Resize(ref clsParameterCategorys.SELECT_OUT, 7777);
            Array.Clear(clsParameterCategorys.SELECT_OUT, 0, 7777);
            clsGrib2Control.GRIB2LOG_FLAG = true;
            clsGRIBCore.Core_Read_GRIB2_DataFileA(file, "", 9999, 0);
            int count = clsGRIBCore.Core_Count_GRIB_HeaderData();
            clsGrib2Control.GRIB2LOG_FLAG = false;
            clsParameterCategorys.READ_Category_Data(count);
            return count;
        }

        /// <summary>btnGo_Click: convType 0 matrix, 1 time series, 2 mesh; timeType 0 lat x lon, 1 latitude, 2 longitude.</summary>
        internal static void Run(string[] files, string outDir, string sub, int convType, int timeType, bool fileNew,
                                 double idoSt = IdoSt, double keidoSt = KeidoSt, double idoEd = IdoEd, double keidoEd = KeidoEd)
        {
            // CSV input skips the header read and leaves max at 1, while GRIB2 input uses the
            // record count; each core is given max + 1.
            bool csv = clsGRIBCore.FILETYPE_CSV_FLAG == 1;
            // A new run writes fresh files and sets both start flags, and a later run appends rows
            // to the files already there, as the per-point test checks.
            clsGRIBCore.FILE_WTITE_APPEND_FLAG = fileNew ? 0 : 1;
            clsGRIBCore.START_GRIB_FLAG = clsGRIBCore.START_GRIBTIME_FLAG = fileNew;
            int max = 1;
            if (csv) clsGRIBCore.Core_FileRead_CSV_Data(clsGribDataType.GRIB_PROGTYPE_NUMBER, files[0], 1);
            else max = ReadHeader(files[0]);   // 参照, then 実行's own header read
            // The cores write under year, month and day folders beside this name, not into the
            // name itself, as the paths read back show.
            string outFile = outDir + "\\" + sub + "\\GRIB2_Temp.CSV";
            Directory.CreateDirectory(clsCommon.Get_Directory_Name(outFile));
            if (convType == 2) clsGRIBCore.Make_IdoKeido_Mesh();
            foreach (string f in files)
            {
                Assert.True(csv ? clsGrib2Control.CSV_DEMO_CHECK(f) : clsGrib2Control.GRIB2_DEMO_CHECK(f));
                if (convType == 0) clsGRIBCore.Core_Read_GRIB2_DataFileS(f, outFile, max + 1, 0, idoSt, keidoSt, idoEd, keidoEd);
                else if (convType == 2) clsGRIBCore.Core_Read_GRIB2_DataFileMESH(f, outFile, max + 1, 0, idoSt, keidoSt, idoEd, keidoEd, clsCommon.gDEF_MESH_TYPE);
                else if (csv)
                {
                    clsGRIBCore.Core_Read_CSV_DataFileS_OutType = timeType;
                    clsGRIBCore.Core_Read_CSV_DataFileS(clsGribDataType.GRIB_PROGTYPE_NUMBER, f, outFile, 1, idoSt, keidoSt, idoEd, keidoEd);
                }
                else if (timeType == 0) clsGRIBCore.Core_Read_GRIB2_DataFileTM(f, outFile, max + 1, 0, idoSt, keidoSt, idoEd, keidoEd);
                else if (timeType == 1) clsGRIBCore.Core_Read_GRIB2_DataFileTMIDO(f, outFile, max + 1, 0, idoSt, keidoSt, idoEd, keidoEd);
                else clsGRIBCore.Core_Read_GRIB2_DataFileTMKEIDO(f, outFile, max + 1, 0, idoSt, keidoSt, idoEd, keidoEd);
            }
        }

        /// <summary>
        /// The path is the assert message, so a missing output names itself.
        /// </summary>
        static string[] Lines(string path) { Assert.True(File.Exists(path), path); return File.ReadAllLines(path); }

        [Fact]
        public void Header_GivesTheGridOfTheFile()
        {
            string[] files = HourlyFiles(Grib2Builder.TempDir(), 1);
            // Each message carries one record. The bounds are Section3's corners divided by 1e6,
            // and the counts are 4 rows by 5 columns.
            Assert.Equal(1, ReadHeader(files[0]));
            Assert.Equal("2025", clsGRIBCore.gGrib_DateYYYY);
            Assert.Equal(new[] { 36.0, 35.975001, 139.0, 139.05 }, new[] { clsGRIBCore.gIdo_Start, clsGRIBCore.gIdo_End, clsGRIBCore.gKeido_Start, clsGRIBCore.gKeido_End });
            Assert.Equal(new[] { NJ, NI }, new[] { clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt });
        }

        [Fact]
        public void MatrixPerTime_WritesTheAreaOfEachFile()   // J7
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            Run(HourlyFiles(dir, 2), o, "DATA_MATRIX", 0, 0, true);
            string[] m = Lines(o + "/DATA_MATRIX/2025/01/01/20250101_090000.CSV");
            Assert.Equal("2025/01/01 09:00:00,2025/01/01 09:00:00,0", m[0]);
            Assert.Equal(new[] { ",139.0125000,139.0250000", "35.9916670,1,2", "35.9833340,-1,0" }, m.Skip(7));
            Assert.Equal("35.9916670,2,0", Lines(o + "/DATA_MATRIX/2025/01/01/20250101_100000.CSV")[8]);
        }

        [Fact]
        public void TimeSeries_PerLatitudePerLongitudeAndPerGridPoint()   // J8, J9, J10
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            string[] files = HourlyFiles(dir, 3);
            Run(files, o, "TIME_IDO", 1, 1, true);
            // Each latitude gets one file, its name using an underscore for the dot. Two heading
            // lines give each column's latitude and longitude, then one row per input follows:
            // levels 3 and 4 give 1,2 at k = 0, 2,0 at k = 1 and 0,0.5 at k = 2.
            Assert.Equal(new[] { ",,35.9916670,35.9916670", ",,139.0125000,139.0250000", "2025/01/01,09:00:00,1,2", "2025/01/01,10:00:00,2,0", "2025/01/01,11:00:00,0,0.5" },
                Lines(o + "/TIME_IDO/2025/2025_35_9916670.CSV"));
            Run(files, o, "TIME_KEIDO", 1, 2, true);
            // Longitude 139.0125 takes column 1 of rows 1 and 2, levels 3 and 0, written 1 and -1.
            Assert.Equal("2025/01/01,09:00:00,1,-1", Lines(o + "/TIME_KEIDO/2025/2025_139_0125000.CSV")[2]);
            Run(files, o, "TIME_MATRIX", 1, 0, true);
            // One file for each of the 2 x 2 points, holding rows with no heading lines.
            Assert.Equal(4, Directory.GetFiles(o + "/TIME_MATRIX/2025").Length);
            string point = o + "/TIME_MATRIX/2025/35.9916670_139.0125000.CSV";
            Assert.Equal(new[] { "2025/01/01,09:00:00,1", "2025/01/01,10:00:00,2", "2025/01/01,11:00:00,0" }, Lines(point));

            // k = 3 turns level 3 into 2, so the appended row is 0.5 and the file grows from three
            // rows to four.
            Run(HourlyFiles(dir, 1, 3), o, "TIME_MATRIX", 1, 0, false);   // a later file appended
            Assert.Equal("2025/01/01,12:00:00,0.5", Lines(point).Last());
            Assert.Equal(4, Lines(point).Length);
        }

        [Fact]
        public void CsvInput_TurnsMatrixCsvsIntoTheSameTimeSeries()   // J12
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out"), oc = Path.Combine(dir, "outcsv");
            string[] files = HourlyFiles(dir, 2);
            Run(files, o, "DATA_MATRIX", 0, 0, true);
            Run(files, o, "TIME_IDO", 1, 1, true);
            string[] csvs = Directory.GetFiles(o + "/DATA_MATRIX/2025/01/01", "*.CSV").OrderBy(x => x).ToArray();
            clsGRIBCore.FILETYPE_CSV_FLAG = 1;
            try
            {
                clsGRIBCore.Core_FileRead_CSV_Data(clsGribDataType.GRIB_PROGTYPE_NUMBER, csvs[0], 1);
                // The bounds come back as the rounded latitudes written to the file. They are then
                // passed as the area, so the CSV run selects the same 2 x 2 points.
                Assert.Equal(new[] { 35.991667, 35.983334 }, new[] { clsGRIBCore.gIdo_Start, clsGRIBCore.gIdo_End });
                Run(csvs, oc, "TIME_IDO", 1, 1, true, clsGRIBCore.gIdo_Start, clsGRIBCore.gKeido_Start, clsGRIBCore.gIdo_End, clsGRIBCore.gKeido_End);
            }
            finally { clsGRIBCore.FILETYPE_CSV_FLAG = 0; }
            Assert.Equal(Lines(o + "/TIME_IDO/2025/2025_35_9916670.CSV"), Lines(oc + "/TIME_IDO/2025/2025_35_9916670.CSV"));
        }

        [Fact]
        public void MatrixPerTime_HeaderStatesTheCountsOfTheWrittenArea()   // J7
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            Run(HourlyFiles(dir, 1), o, "DATA_MATRIX", 0, 0, true);
            string[] m = Lines(o + "/DATA_MATRIX/2025/01/01/20250101_090000.CSV");
            // Both counts are 2, those of the written area, not the 4 x 5 grid.
            Assert.Equal(new[] { "初期緯度,35.9916670", "格子数  ,2", "初期経度,139.0125000", "格子数  ,2" }, new[] { m[1], m[3], m[4], m[6] });
        }

        [Fact]
        public void CsvInput_ReadsAMatrixCsvEndingInABlankLineOrAShortRow()   // J12
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            Run(HourlyFiles(dir, 1), o, "DATA_MATRIX", 0, 0, true);
            string csv = o + "/DATA_MATRIX/2025/01/01/20250101_090000.CSV";
            string[] m = Lines(csv);
            // Two endings of the same file: one with an extra blank line, and one whose last row
            // is cut to its latitude and -1, with the 0 dropped.
            foreach (string[] lines in new[] { m.Concat(new[] { "" }).ToArray(), m.Take(9).Concat(new[] { "35.9833340,-1" }).ToArray() })
            {
                File.WriteAllLines(csv, lines, System.Text.Encoding.Default);
                // Zeroed so that the checks below show the ends were read again from this file.
                clsGRIBCore.gIdo_End = clsGRIBCore.gKeido_End = 0;
                clsGRIBCore.Core_FileRead_CSV_Data(clsGribDataType.GRIB_PROGTYPE_NUMBER, csv, 1);
                Assert.Equal(new[] { 2, 2 }, new[] { clsGRIBCore.gIdo_Cnt, clsGRIBCore.gKeido_Cnt });
                Assert.Equal(new[] { 35.983334, 139.025 }, new[] { clsGRIBCore.gIdo_End, clsGRIBCore.gKeido_End });
                // The -1 of the last row is read in both cases as gGrib_Data[1, 0].
                Assert.Equal(-1.0, clsGRIBCore.gGrib_Data[1, 0]);
            }
        }

        [Fact]
        public void BinaryGrid_WritesEachRowAtItsLatitudeAndLongitude()   // the binary writer of Write_GRIB2_DataA
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            string[] files = HourlyFiles(dir, 1);
            Run(files, o, "DATA_MATRIX", 0, 0, true);   // decodes the field
            clsGRIBCore.Core_Read_GRIB2_DataFileA(files[0], o + "\\DATA\\GRIB2_Temp.CSV", 0, 1);
            double[] value = { -1, 0, 0.5, 1, 2 };
            // Each row holds its latitude and first longitude as doubles and its column count as
            // an int32. Then each point follows as a length-prefixed date-time string and its
            // decoded value.
            using (BinaryReader r = new BinaryReader(File.OpenRead(o + "/DATA/2025/GRIB2_Temp.CSV"), System.Text.Encoding.ASCII))
                for (int row = 0; row < NJ; row++)
                {
                    Assert.Equal(36.0 - row * 0.008333, r.ReadDouble(), 6);
                    Assert.Equal(139.0, r.ReadDouble(), 6);
                    Assert.Equal(NI, r.ReadInt32());
                    for (int col = 0; col < NI; col++)
                    {
                        Assert.Equal("2025/01/01,09:00:00", r.ReadString());
                        Assert.Equal(value[Base[row * NI + col]], r.ReadDouble());
                    }
                }

            Directory.CreateDirectory(o + "/DATA2");
            // A file with the year folder's name keeps that folder from being made; ERROR_CODE is
            // zeroed first, so 9010 can only come from this call.
            File.WriteAllText(o + "/DATA2/2025", "");   // the year folder cannot be made
            clsGRIBCore.ERROR_CODE = 0;
            clsGRIBCore.Core_Read_GRIB2_DataFileA(files[0], o + "\\DATA2\\GRIB2_Temp.CSV", 0, 1);
            Assert.Equal(9010, clsGRIBCore.ERROR_CODE);
        }

        [Fact]
        public void RainRanking_MaximumModeWritesTheBlocksReachingTheThreshold()   // Get_Aria_RainData4
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            Run(HourlyFiles(dir, 1), o, "DATA_MATRIX", 0, 0, true);
            int idoCnt = clsGRIBCore.gDIdoCnt, keidoCnt = clsGRIBCore.gDKeidoCnt;
            // Blocks of 2 x 2 points are tested against one threshold of 1.0. The old counts and
            // the dates are put back in the finally block.
            clsGRIBCore.gDIdoCnt = clsGRIBCore.gDKeidoCnt = 2;
            clsGRIBCore.gData_GeMaxDataCnt = 1;
            clsGRIBCore.gData_GeMaxData = new[] { 1.0 };
            clsGRIBCore.glblDateStStr = clsGRIBCore.glblDateEdStr = "2025/01/01";
            clsGRIBCore.gAveRain_Flag = 0;   // maximum of each block
            Directory.CreateDirectory(o + "/RANK");
            try { Assert.Equal(0, clsGRIBCore.Get_Aria_RainData4(o + "\\RANK\\GRIB2_Temp.CSV", 36.0, 139.0, 35.975001, 139.05, 0)); }
            finally
            {
                clsGRIBCore.gDIdoCnt = idoCnt; clsGRIBCore.gDKeidoCnt = keidoCnt;
                clsGRIBCore.glblDateStStr = clsGRIBCore.glblDateEdStr = "";
            }
            string[] r = Lines(o + "/RANK/2025_0101_0101_1.CSV");
            Assert.Equal(7, r.Length);
            // Blocks run across, then down, over the 4 x 5 grid, and the fifth column forms blocks
            // one point wide. Their maxima are 1 (levels 1,1,2,3), 2, 0.5, 2, 2 and 2. The 0.5 is
            // under 1.0 and left blank, while the 1, equal to the threshold, is written.
            Assert.Equal("2025/01/01,09:00:00,1.00,2.00,,2.00,2.00,2.00", r[6]);
        }

        [Fact]
        public void Stop_EndsTheRunInsideAFile()   // J13
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            string[] files = HourlyFiles(dir, 1);
            clsGRIBCore.FILE_WTITE_APPEND_FLAG = 0;
            clsGRIBCore.START_GRIB_FLAG = clsGRIBCore.START_GRIBTIME_FLAG = true;
            Directory.CreateDirectory(o + "/TIME_IDO");
            // With the stop flag set before the call, the core ends after its first latitude file;
            // the finally clears the flag for later tests.
            clsCommon.gEXEC_Stop_Flag = true;   // 中止 ticked during the run
            try { clsGRIBCore.Core_Read_GRIB2_DataFileTMIDO(files[0], o + "\\TIME_IDO\\GRIB2_Temp.CSV", 2, 0, 0, 0, 0, 0); }
            finally { clsCommon.gEXEC_Stop_Flag = false; }
            Assert.Single(Directory.GetFiles(o + "/TIME_IDO/2025"));   // 1 of 4 latitudes
        }
    }
}
