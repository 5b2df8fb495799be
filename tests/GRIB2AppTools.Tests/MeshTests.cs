/*
 * Runs the standard-area mesh output on one synthetic 1 km grid covering 20 to 48 N and 118 to 150
 * E. Meshes are chosen through the clsCommon mesh type and mesh lists. Each mesh CSV is checked as
 * four lines: codes, latitudes, longitudes and one data row. The grid file is built once and
 * reused, and every run writes into a fresh output folder.
 */
using System;
using System.IO;
using System.Linq;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>Standard-area mesh output (J11) on the full 1 km grid, 3360 x 2560 points, 80 x 80 per 1st-order mesh.</summary>
    public class MeshTests
    {
        /// <summary>
        /// Path of the shared grid file, set on first use by FullGrid and kept for every later test
        /// in the class.
        /// </summary>
        static string meshFile;

        /// <summary>Level (row + column) % 4 + 1 at each point (a 3rd-order mesh is one point).</summary>
        static string FullGrid()
        {
            if (meshFile != null) return meshFile;
            // Rows run from 47.995833 N down to 20.004167 N in 3359 steps of 1/120 degree. Columns
            // run from 118.00625 to 149.99375 E in 2559 steps of 0.0125 degree. So a 40-minute by
            // 1-degree mesh is 80 by 80 points.
            int ni = 2560, nj = 3360;
            int[] levels = new int[ni * nj];
            for (int r = 0; r < nj; r++)
                for (int c = 0; c < ni; c++) levels[r * ni + c] = (r + c) % 4 + 1;
            DateTime utc = new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            meshFile = Grib2Builder.Write(Grib2Builder.TempDir(), utc, Grib2Builder.Message(utc, ni, nj, 47995833, 118006250, 20004167, 149993750, levels));
            return meshFile;
        }

        static string[] RunMesh(int type, string[] list1, string[] list2, string[] list3, out string outDir)
        {
            // The extraction takes the mesh type and the three mesh lists from these globals.
            clsCommon.gDEF_MESH_TYPE = type;
            clsCommon.gLoad_MeshData1 = list1;
            clsCommon.gLoad_MeshData2 = list2;
            clsCommon.gLoad_MeshData3 = list3;
            outDir = Path.Combine(Grib2Builder.TempDir(), "out");
            ExtractionTests.Run(new[] { FullGrid() }, outDir, "DATA_MESH" + type, 2, 0, true, 0, 0, 0, 0);
            // Returns null when no CSV for 5339 was written, which the last case of the next test
            // relies on.
            string f = outDir + "/DATA_MESH" + type + "/5339.CSV";
            return File.Exists(f) ? File.ReadAllLines(f) : null;
        }

        [Fact]
        public void Mesh_WritesEachOrderForTheChosenMeshesOnly()
        {
            string o;
            string[] m1 = RunMesh(1, new[] { "5339" }, null, null, out o);
            Assert.Single(Directory.GetFiles(o, "*.CSV", SearchOption.AllDirectories), f => !f.Contains("_LIST"));   // 1 of 1344 meshes
            Assert.Equal(4, m1.Length);
            // Two empty leading fields plus 80 x 80 = 6400 points.
            Assert.Equal(6402, m1[0].Split(',').Length);
            Assert.StartsWith(",,5339,5339,", m1[0]);
            Assert.StartsWith(",,35.9958333,35.9958333,", m1[1]);
            Assert.StartsWith(",,139.0062500,139.0187500,", m1[2]);
            // Row 1440, column 1680 is the mesh's first point: (1440 + 1680) % 4 + 1 = level 1,
            // written as 0. Levels 2, 3 and 4 follow as 0.5, 1 and 2.
            Assert.StartsWith("2025/01/01,09:00:00,0,0.5,1,2,0,", m1[3]);

            string[] m2 = RunMesh(2, new[] { "5339" }, new[] { "5339-45" }, null, out o);
            // A second-order mesh is 10 x 10 points, so 2 + 100 fields.
            Assert.Equal(102, m2[0].Split(',').Length);
            Assert.StartsWith(",,533945,533945,", m2[0]);
            Assert.StartsWith(",,35.7458333,", m2[1]);
            Assert.StartsWith(",,139.6312500,139.6437500,", m2[2]);
            Assert.StartsWith("2025/01/01,09:00:00,0,0.5,1,2,", m2[3]);

            string[] m3 = RunMesh(3, new[] { "5339" }, new[] { "5339-45" }, new[] { "5339-4512" }, out o);
            // A third-order mesh is a single point. At 35.6791667 N, 139.65625 E that is row 1478,
            // column 1732, and (3210 % 4) + 1 = level 3, written as 1.
            Assert.Equal(new[] { ",,53394512", ",,35.6791667", ",,139.6562500", "2025/01/01,09:00:00,1" }, m3);

            // The third-order code lies under 5340, not the chosen 5339, so no 5339.CSV is
            // written.
            Assert.Null(RunMesh(3, new[] { "5339" }, new[] { "5339-45" }, new[] { "5340-4512" }, out o));
        }

        [Fact]
        public void Mesh_AreaOf130LongitudesWritesTwoBlocksOnly()
        {
            clsCommon.gDEF_MESH_TYPE = 1;
            clsCommon.gLoad_MeshData1 = new[] { "5338", "5339", "5340" };
            string o = Path.Combine(Grib2Builder.TempDir(), "out");
            // rows 1440-1519 (the 80 rows of 53xx), columns 1600-1729 (80 of 5338, 50 of 5339)
            ExtractionTests.Run(new[] { FullGrid() }, o, "DATA_MESH1", 2, 0, true, 35.99583, 138.0063, 35.3374, 139.6188);
            // Only meshes the area touches are written, although 5340 is in the list.
            Assert.Equal(new[] { "5338.CSV", "5339.CSV" }, Directory.GetFiles(o + "/DATA_MESH1", "*.CSV").Select(Path.GetFileName).OrderBy(f => f));
            // Two leading fields plus 80 rows by the 50 columns of 5339 that fall inside the area.
            Assert.Equal(2 + 80 * 50, File.ReadAllLines(o + "/DATA_MESH1/5339.CSV")[3].Split(',').Length);
        }
    }
}
