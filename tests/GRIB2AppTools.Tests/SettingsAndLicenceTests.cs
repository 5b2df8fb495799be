/*
 * Checks that the serial number check fails with no hardware key, and that the INI settings
 * round-trip. With no file the reader gives defaults, then it returns the values written,
 * including a non-ASCII path.
 */
using System.IO;
using SirialNumbers;
using Xunit;

namespace GRIB2AppTools.Tests
{
    public class SettingsAndLicenceTests
    {
        [Fact]
        public void Licence_IsRefusedWithoutTheDongle()   // J16
        {
            string number = "";
            // Either value of the last flag fails; any result other than 1 counts as a refusal
            // here.
            Assert.NotEqual(1, new clsSirialNumbers().Sirial_Numbers(Grib2Tools.clsGribDataType.RSIRIAL_GROUP, ref number, "NORRATIA", false));
            Assert.NotEqual(1, new clsSirialNumbers().Sirial_Numbers(Grib2Tools.clsGribDataType.RSIRIAL_GROUP, ref number, "NORTHWIND-CO", true));
        }

        [Fact]
        public void IniFile_GivesDefaultsThenWhatWasWritten()   // J4, through the kernel32 stand-in
        {
            string saved = clsCommon.DEF_FILE_INI_FILE;
            // Points the INI folder at a temp folder so no real settings are read or written. The
            // finally block puts it back because it is a static shared with other tests.
            clsCommon.DEF_FILE_INI_FILE = Grib2Builder.TempDir();
            try
            {
                string loadDir = "", loadType = "", saveDir = "", saveType = "", timeDirType = "";
                clsCreateIniFile.ReadIniSystem_Key(ref loadDir, ref loadType, ref saveDir, ref saveType, ref timeDirType);
                // With no file yet the reader returns defaults; timeDirType is not checked here.
                Assert.Equal(new[] { "C:\\GRIB2_BIN", "BIN", "C:\\GRIB2_CSV", "0" }, new[] { loadDir, loadType, saveDir, saveType });

                // The write returns 0, creates GRIB2Tools.ini in that folder, and the next read
                // returns all five values.
                Assert.Equal(0, clsCreateIniFile.WriteIniSystem_Key("/data/入力", "CSV", "/data/out", "1", "2"));
                clsCreateIniFile.ReadIniSystem_Key(ref loadDir, ref loadType, ref saveDir, ref saveType, ref timeDirType);
                Assert.Equal(new[] { "/data/入力", "CSV", "/data/out", "1", "2" }, new[] { loadDir, loadType, saveDir, saveType, timeDirType });
                Assert.True(File.Exists(Path.Combine(clsCommon.DEF_FILE_INI_FILE, "GRIB2Tools.ini")));
            }
            finally { clsCommon.DEF_FILE_INI_FILE = saved; }
        }
    }
}
