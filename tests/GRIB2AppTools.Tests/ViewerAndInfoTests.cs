/*
 * Builds a 5 by 4 GRIB2 file at half-degree spacing and checks two forms on it. The info form
 * gives a text dump of the file and -1 for a non-GRIB2 file. The viewer draws a whole-grid matrix
 * CSV onto its map picture in the legend colours. The viewer's private methods and fields are
 * reached by reflection, and single map pixels are sampled at each grid point's position.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The two forms behind the licence check, opened directly: GRIB file info (J3) and the viewer (J15).</summary>
    public class ViewerAndInfoTests
    {
        /// <summary>
        /// (36 - 34.5) / 3 = 0.5 and (141 - 139) / 4 = 0.5 degrees.
        /// </summary>
        const int NI = 5, NJ = 4, LA1 = 36000000, LO1 = 139000000, LA2 = 34500000, LO2 = 141000000;   // 0.5 degree steps: 8 pixels on the map
        /// <summary>
        /// Row-major with the north row first; the trailing note gives the values written for
        /// levels 0 to 4.
        /// </summary>
        static readonly int[] Levels = { 1, 1, 1, 1, 2,
                                         2, 3, 4, 0, 1,
                                         0, 0, 1, 2, 3,
                                         4, 4, 4, 4, 4 };   // -1 (level 0), 0, 0.5, 1, 2

        static string GribFile()
        {
            DateTime utc = new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The same levels go into both records.
            return Grib2Builder.Write(Grib2Builder.TempDir(), utc, Grib2Builder.Message(utc, NI, NJ, LA1, LO1, LA2, LO2, Levels, Levels));
        }

        [Fact]
        public void GribInfo_ShowsTheHeaderAndTheSectionDump()   // J3
        {
            using (var form = new frm001_Grib2Info())
            {
                // Returns 0 on success; the text holds the header and a dump of each section.
                // 緯度格子数 4 is NJ and 経度格子数 5 is NI.
                Assert.Equal(0, form.Read_GRIB2_Info(GribFile()));
                string text = form.txtInfo.Text;
                Assert.Contains("基準時刻(UTC)   : 2025/01/01 00:00:00", text);
                Assert.Contains("基準時刻(JST)   : 2025/01/01 09:00:00", text);
                Assert.Contains("レコード数      : 2", text);
                Assert.Contains("緯度格子数      : 4", text);
                Assert.Contains("経度格子数      : 5", text);
                Assert.Contains("終了経度        : 141", text);
                Assert.Contains("[ SECTION 3 ]", text);

                string bad = Path.Combine(Grib2Builder.TempDir(), "x.bin");
                File.WriteAllText(bad, "not a grib2 file");
                Assert.Equal(-1, form.Read_GRIB2_Info(bad));
            }
        }

        static T Call<T>(Form form, string method, params object[] args)
        {
            // Invokes a private instance method by name and casts its result to T.
            return (T)form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void Viewer_DrawsAMatrixCsvInTheLegendColours()   // J15
        {
            string dir = Grib2Builder.TempDir(), o = Path.Combine(dir, "out");
            ExtractionTests.Run(new[] { GribFile() }, o, "DATA_MATRIX", 0, 0, true, 0, 0, 0, 0);   // the whole grid
            // The matrix CSV goes under year, month and day folders and is the one file ending in
            // _01.CSV.
            string csv = Directory.GetFiles(o + "/DATA_MATRIX/2025/01/01", "*_01.CSV").Single();
            using (var form = new frm004_View())
            {
                form.Show();   // Load sets the legend colours
                // OUTPUT_DATA_Screen takes no file, so the file and its type go into clsCommon
                // first; type 0 is the matrix kind.
                clsCommon.gNow_CSV_File = csv;
                clsCommon.gCSV_FileType = Call<int>(form, "Check_CSV_FileType", csv);
                Assert.Equal(0, clsCommon.gCSV_FileType);
                Assert.Equal(0, Call<int>(form, "OUTPUT_DATA_Screen", true));
                // The map image is read from the private PictureBox1 field.
                var image = (Bitmap)((PictureBox)form.GetType().GetField("PictureBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Image;

                // Maps a grid cell to a pixel. The map spans 118 to 150 E over Width - 2 pixels
                // from x = 2, and 48 down to 20 N over Height - 2 pixels from y = 17. For example,
                // cell(0, 4) is 141 E, 36 N.
                Func<int, int, Color> cell = (row, col) => image.GetPixel(
                    (int)((139.0 + col * 0.5 - 118) * (image.Width - 2) / 32 + 2),
                    (int)((48 - (36.0 - row * 0.5)) * (image.Height - 2) / 28 + 17));
                // cell(0, 4) is level 2 (0.5); cell(1, 2) and cell(3, 4) are level 4 (2).
                Color blue = cell(0, 4), aqua = cell(1, 2), last = cell(3, 4);
                Assert.True(blue.B == 255 && blue.G < 200, "0.5 in 青: " + blue);
                Assert.True(aqua.B == 255 && aqua.G == 255 && aqua.R < 200, "2 in 水色: " + aqua);
                Assert.Equal(aqua, last);   // the last row and column are drawn too
                // cell(1, 3) is level 0 (missing) and cell(0, 0) is level 1 (0); both stay white.
                Assert.Equal(Color.White.ToArgb(), cell(1, 3).ToArgb());   // missing (-1) is not drawn
                Assert.Equal(Color.White.ToArgb(), cell(0, 0).ToArgb());   // 0 is drawn in white: not painted
                form.Close();
            }
        }

        [Fact]
        public void Viewer_RefusesACsvOfAnotherKind()
        {
            string series = Path.Combine(Grib2Builder.TempDir(), "2025_35_9916670.CSV");
            // A series CSV: two coordinate lines, then time and value rows rather than a matrix,
            // so the type check returns nonzero.
            File.WriteAllText(series, ",,35.9916670\r\n,,139.0125000\r\n2025/01/01,09:00:00,1\r\n");
            using (var form = new frm004_View())
                Assert.NotEqual(0, Call<int>(form, "Check_CSV_FileType", series));
        }
    }
}
