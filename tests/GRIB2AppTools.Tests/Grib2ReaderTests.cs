/*
 * Builds small GRIB2 files with Grib2Builder and checks the reader on them. It covers the header
 * scan of GRIB2_ReadData, record-by-record Section 7 decoding, the trial check on the data's JST
 * day, the sign-and-magnitude number readers, file-type selection and half-adjust rounding. The
 * reader keeps its state in static fields: clsGrib2Control.raf, the DATA_ fields of the section
 * classes, and clsGribDataType. So each test reads those fields right after the call that sets
 * them. Tests that change clsGribDataType put its values back through KeepingDataTypes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The GRIB2 reader core: header scan, Section 7 decoding, the trial rule, numbers.</summary>
    public class Grib2ReaderTests
    {
        /// <summary>
        /// Grid corners are in millionths of a degree, since DATA_RATIO is 0.000001. Rows run from
        /// 36.000000 to 35.983334 over NJ - 1 = 2 steps, giving 1/120 degree per row. Columns run
        /// from 139.000000 to 139.037500 over 3 steps, giving 0.0125 degree per column.
        /// </summary>
        const int NI = 4, NJ = 3, LA1 = 36000000, LO1 = 139000000, LA2 = 35983334, LO2 = 139037500;
        /// <summary>
        /// Midnight UTC, so the JST strings read nine hours later on the same day.
        /// </summary>
        static readonly DateTime Jan1 = new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc);   // JST 09:00
        /// <summary>
        /// Twelve levels, one per point (NI * NJ), row by row; this is the first record of the test
        /// file.
        /// </summary>
        static readonly int[] Field1 = { 1, 1, 1, 1, 2, 2, 3, 4, 0, 0, 0, 1 };
        /// <summary>
        /// The second record: level 1 at every point, a single run over the whole grid.
        /// </summary>
        static readonly int[] Field2 = Enumerable.Repeat(1, NI * NJ).ToArray();

        /// <summary>
        /// Each call writes a new file in a fresh temp folder holding one message with the two
        /// records Field1 and Field2.
        /// </summary>
        static string TwoFieldFile(DateTime utc)
        {
            return Grib2Builder.Write(Grib2Builder.TempDir(), utc, Grib2Builder.Message(utc, NI, NJ, LA1, LO1, LA2, LO2, Field1, Field2));
        }

        /// <summary>Walks one message as the readers do and decodes record <paramref name="record"/>.</summary>
        static int[] Decode(string file, int record)
        {
            int[] data = null;
            // GRIB2_Initialize opens the file into the shared clsGrib2Control.raf, which each
            // section reader below advances in turn.
            clsGrib2Control.GRIB2_Initialize(file);
            FileStream raf = clsGrib2Control.raf;
            Assert.True(Grib2Section0.Read_Section0(raf) && Grib2Section1.Read_Section1(raf));
            Assert.True(Grib2Section2.Read_Section2(raf) && Grib2Section3.Read_Section3(raf));
            // Sections 0 to 3 come once per message and are read once. Sections 4 to 7 repeat per
            // record, so the loop reads them for every record up to the wanted one.
            for (int r = 0; r <= record; r++)
            {
                Assert.True(Grib2Section4.Read_Section4(raf) && Grib2Section5.Read_Section5(raf) && Grib2Section6.Read_Section6(raf));
                // The flag is true only for the wanted record, and DATA_nn is taken right after
                // that read. For record = 1, record 0 is first read with the flag false.
                Assert.True(Grib2Section7.Read_Section7(raf, r == record));
                if (r == record) data = Grib2Section7.DATA_nn;
            }
            clsGrib2Control.GRIB2_CloseFile();
            return data;
        }

        [Fact]
        public void ReadData_ScansTheHeaderOfEveryRecord()
        {
            string file = TwoFieldFile(Jan1);
            // The scan has to succeed and leave raf null, that is, with the file closed again. The
            // record count is the number of Section 4s, two here.
            Assert.True(clsGrib2Control.GRIB2_ReadData(file, 9999, 0, 1));

            Assert.Null(clsGrib2Control.raf);
            Assert.Equal(1, clsGribDataType.GRIB_DATATYPE_NUMBER);
            Assert.Equal(2, clsGrib2Control.SECTION4_COUNTS);
            Assert.Equal("2025/01/01 00:00:00", Grib2Section1.DATA_BASE_TIMESTR);
            Assert.Equal("2025/01/01 09:00:00", Grib2Section1.DATA_JAPAN_TIMESTR);
            // Section 3 keeps the corners as raw integers; multiplying by DATA_RATIO gives
            // degrees, e.g. 36000000 * 0.000001 = 36.0.
            Assert.Equal(new[] { NI, NJ, LA1, LO1, LA2, LO2 }, new[] { Grib2Section3.DATA_31_34, Grib2Section3.DATA_35_38,
                Grib2Section3.DATA_47_50, Grib2Section3.DATA_51_54, Grib2Section3.DATA_56_59, Grib2Section3.DATA_60_63 });
            Assert.Equal(0.000001, Grib2Section3.DATA_RATIO);
            // DATA_13_14 matches the value the builder wrote as MaxV.
            Assert.Equal(Grib2Builder.MaxV, Grib2Section5.DATA_13_14);
            Assert.Equal(20, Grib2Section5.DATA_LEVEL[3]);
        }

        [Fact]
        public void Section7_DecodesRunLengthFieldsThroughGribUnPack()
        {
            string file = TwoFieldFile(Jan1);
            // Decoding each record index separately checks that record 1 is reached past record 0
            // and that both come back in grid order.
            Assert.Equal(Field1, Decode(file, 0));
            Assert.Equal(Field2, Decode(file, 1));
        }

        [Fact]
        public void Section7_DecodesRunsOfSeveralDigitsAcrossByteBoundaries()
        {
            // 6-bit codes (range 58): runs of 5000 and 70000 need three base-58 digits, codes straddle octets
            int[] levels = Enumerable.Repeat(0, 5000).Concat(new[] { 3 }).Concat(Enumerable.Repeat(2, 70000)).Concat(new[] { 4, 1 }).ToArray();
            // Six bits per code with parameter 5; the same pair is passed as the last two
            // arguments of decode_data.
            byte[] packed = Grib2Builder.RunLength(levels, 6, 5);
            int[] output = new int[levels.Length];
            // Both arrays are pinned so their addresses stay fixed while decode_data works on raw
            // pointers; the handles are freed right after.
            var hOut = System.Runtime.InteropServices.GCHandle.Alloc(output, System.Runtime.InteropServices.GCHandleType.Pinned);
            var hIn = System.Runtime.InteropServices.GCHandle.Alloc(packed, System.Runtime.InteropServices.GCHandleType.Pinned);
            // The arguments are the output address, the packed address, the packed length in
            // octets, the room for values, then 5 and 6. The return is the count of values
            // written: 5000 + 1 + 70000 + 2 = 75003 here.
            int n = Grib2Section7.decode_data(hOut.AddrOfPinnedObject(), hIn.AddrOfPinnedObject(), packed.Length, output.Length, 5, 6);
            hOut.Free(); hIn.Free();
            Assert.Equal(levels.Length, n);
            Assert.Equal(levels, output);
        }

        [Fact]
        public void TrialRule_AcceptsOnlyDataOfFirstJanuary()
        {
            // A file of the base day passes, and the check closes the file again, leaving raf
            // null.
            Assert.True(clsGrib2Control.GRIB2_DEMO_CHECK(TwoFieldFile(Jan1)));
            Assert.Null(clsGrib2Control.raf);
            // 15:00 UTC is 00:00 JST of the next day, which fails. The check still sets
            // DATA_JAPAN_TIMESTR, so the refused day can be read back.
            Assert.False(clsGrib2Control.GRIB2_DEMO_CHECK(TwoFieldFile(Jan1.AddHours(15))));   // JST 2 January 00:00
            Assert.Equal("2025/01/02 00:00:00", Grib2Section1.DATA_JAPAN_TIMESTR);

            string dir = Grib2Builder.TempDir();
            // The two CSV files differ both in name and in the time on their first line. The day
            // rule is therefore checked whichever of the two the check reads.
            string jan1 = Path.Combine(dir, "20250101_090000.CSV"), jan2 = Path.Combine(dir, "20250102_000000.CSV");
            File.WriteAllText(jan1, "2025/01/01 09:00:00,2025/01/01 09:00:00,0\r\n初期緯度,36.0000000\r\n", Encoding.UTF8);
            File.WriteAllText(jan2, "2025/01/02 00:00:00,2025/01/02 00:00:00,0\r\n初期緯度,36.0000000\r\n", Encoding.UTF8);
            Assert.True(clsGrib2Control.CSV_DEMO_CHECK(jan1));
            Assert.False(clsGrib2Control.CSV_DEMO_CHECK(jan2));
        }

        [Fact]
        public void TrialRule_RefusesAFileThatIsNotGrib2()
        {
            // The name has the shape of a real data file, so only the content can cause the
            // refusal. Both the trial check and the full read return false rather than throwing.
            string bad = Path.Combine(Grib2Builder.TempDir(), "Z__C_RJTD_20250101000000_SRF_GPV_Ggis1km_Prr60lv_ANAL_grib2.bin");
            File.WriteAllBytes(bad, Encoding.ASCII.GetBytes("HELLO WORLD 1234567890"));
            Assert.False(clsGrib2Control.GRIB2_DEMO_CHECK(bad));
            Assert.False(clsGrib2Control.GRIB2_ReadData(bad, 9999, 0, 1));
        }

        [Fact]
        public void Numbers_AreBigEndianSignAndMagnitude()
        {
            // The numbers are big-endian sign and magnitude. 0x81 is -1, and 0xC3 0x58 is -0x4358
            // because the top bit is the sign. 0x80 00 00 05 is -5. Read unsigned, 0xC358 is
            // 50008, and 0x3F800000 is IEEE 1.0f.
            var s = new MemoryStream(new byte[] { 0x81, 0xC3, 0x58, 0x80, 0x00, 0x00, 0x05, 0xC3, 0x58, 0x3F, 0x80, 0x00, 0x00 });
            Assert.Equal(-1, GribNumbers.int1(s));
            Assert.Equal(-0x4358, GribNumbers.int2(s));
            Assert.Equal(-5, GribNumbers.int4(s));
            Assert.Equal(50008, GribNumbers.uint2(s));
            Assert.Equal(1.0f, GribNumbers.IEEEfloat4(s));
            // The five reads consume 1 + 2 + 4 + 2 + 4 = 13 octets, so skipping -5 moves back to
            // position 8.
            SupportClass.Skip(s, -5);
            Assert.Equal(8, s.Position);
        }

        [Fact]
        public void Section3_RefusesAnotherSectionNumber()
        {
            string file = Path.Combine(Grib2Builder.TempDir(), "s2.bin");
            // A six-octet section: length 6 in the first four octets, then section number 2.
            File.WriteAllBytes(file, new byte[] { 0, 0, 0, 6, 2, 0 });   // a Section 2 where Section 3 is due
            // Select_Grib_DataType sets SECTION3_CASE in normal use; here it is set by hand before
            // the read.
            clsGribDataType.SECTION3_CASE = "A";
            using (var raf = new FileStream(file, FileMode.Open))
                Assert.False(Grib2Section3.Read_Section3(raf));
            // The refusal is reported through the static ERROR_CODE, -9900 for a wrong section
            // number.
            Assert.Equal(-9900, Grib2Section3.ERROR_CODE);
        }

        /// <summary>Runs <paramref name="test"/>, then gives every static field of clsGribDataType its value back (product 9).</summary>
        static void KeepingDataTypes(Action test)
        {
            // Takes a snapshot of every public static field. The finally block restores them even
            // when an assertion inside test throws, so a failing test does not leave changed types
            // behind for other tests. Reference fields get back the same object, not a copy of its
            // earlier contents.
            FieldInfo[] fields = typeof(clsGribDataType).GetFields(BindingFlags.Public | BindingFlags.Static);
            object[] saved = fields.Select(f => f.GetValue(null)).ToArray();
            try { test(); }
            finally { for (int i = 0; i < fields.Length; i++) fields[i].SetValue(null, saved[i]); }
        }

        [Fact]
        public void DataTypes_ApplicationTypeSaysWhetherItIsKnown()
        {
            KeepingDataTypes(() =>
            {
                // 9 is a known application type and sets PROGRAM_NAME. 11 is not known, and the
                // refusal sets GRIB_PROGTYPE_ERROR to -9000.
                Assert.True(clsGribDataType.Select_Application_Type(9));
                Assert.Equal("GRIB_1KM", clsGribDataType.PROGRAM_NAME);
                Assert.False(clsGribDataType.Select_Application_Type(11));
                Assert.Equal(-9000, clsGribDataType.GRIB_PROGTYPE_ERROR);
            });
        }

        [Fact]
        public void DataTypes_PressureLevelFilesOfGsmAndMsmGetThePressureLevelLayout()
        {
            KeepingDataTypes(() =>
            {
                // Reads the nine section cases afresh on each call, so each comparison sees the
                // state left by the latest selection.
                Func<string[]> cases = () => new[] { clsGribDataType.SECTION0_CASE, clsGribDataType.SECTION1_CASE, clsGribDataType.SECTION2_CASE,
                    clsGribDataType.SECTION3_CASE, clsGribDataType.SECTION4_CASE, clsGribDataType.SECTION5_CASE, clsGribDataType.SECTION6_CASE,
                    clsGribDataType.SECTION7_CASE, clsGribDataType.SECTION8_CASE };
                // The L-pall names get the A layout and the Lsurf names the plain one, each under
                // the program type set just before.
                clsGribDataType.GRIB_PROGTYPE_NUMBER = 6;
                Assert.True(clsGribDataType.Select_Grib_DataType("Z__C_RJTD_20250101000000_GSM_GPV_Rjp_L-pall_FD0000-0312_grib2.bin"));
                Assert.Equal(7, clsGribDataType.GRIB_DATATYPE_NUMBER);
                Assert.Equal(clsGribDataType.TYPE_NAME07A, clsGribDataType.FILE_TYPE_NAME);
                Assert.Equal(clsGribDataType.TYPE_CASE07A, cases());
                // SECTION4_DATA is a char array, so it is turned into a string to compare with the
                // layout's Section 4 entry.
                Assert.Equal(clsGribDataType.TYPE_BYTES07A[4], new string(clsGribDataType.SECTION4_DATA));
                Assert.True(clsGribDataType.Select_Grib_DataType("Z__C_RJTD_20250101000000_GSM_GPV_Rjp_Lsurf_FD0000-0312_grib2.bin"));
                Assert.Equal(clsGribDataType.TYPE_CASE07, cases());

                clsGribDataType.GRIB_PROGTYPE_NUMBER = 7;
                Assert.True(clsGribDataType.Select_Grib_DataType("Z__C_RJTD_20250101000000_MSM_GPV_Rjp_L-pall_FH00-15_grib2.bin"));
                Assert.Equal(8, clsGribDataType.GRIB_DATATYPE_NUMBER);
                Assert.Equal(clsGribDataType.TYPE_NAME08A, clsGribDataType.FILE_TYPE_NAME);
                Assert.Equal(clsGribDataType.TYPE_CASE08A, cases());
                Assert.Equal(clsGribDataType.TYPE_BYTES08A[4], new string(clsGribDataType.SECTION4_DATA));
                Assert.True(clsGribDataType.Select_Grib_DataType("Z__C_RJTD_20250101000000_MSM_GPV_Rjp_Lsurf_FH00-15_grib2.bin"));
                Assert.Equal(clsGribDataType.TYPE_CASE08, cases());
            });
        }

        [Fact]
        public void HalfAdjust_RoundsHalfAwayFromZero()
        {
            // 47.995833000000004 at six places gives 47.995833. -2.5 at no places gives -3, away
            // from zero, where banker's rounding would give -2.
            Assert.Equal(47.995833, clsGrib2Control.To_Half_Adjust(47.995833000000004, 6));
            Assert.Equal(-3.0, clsGrib2Control.To_Half_Adjust(-2.5, 0));
            // The string form keeps trailing zeros up to the places asked for. The double nearest
            // 1.005 lies just below it, yet two places still give 1.01.
            Assert.Equal("47.9958330", clsCommon.To_Half_AdjustStr(47.995833, 7));
            Assert.Equal(1.01, clsCommon.To_Half_Adjust(1.005, 2));
        }
    }
}
