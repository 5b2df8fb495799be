/*
 * Drives the extraction window through its real buttons and file dialog with FormDriver. Each Then
 * step runs when the named window comes up, and each Answer closes the next message box, in the
 * order queued; Done says whether all steps ran. One run extracts a whole small grid of the trial
 * day into a matrix CSV. One types a non-numeric latitude and sees the run refused with nothing
 * written. One opens a file of another day and finds the Go button disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The extraction window through its own buttons, as the trial version (J4, J5, J7).</summary>
    public class WindowTests
    {
        /// <summary>
        /// Clicks a private button found by its field name.
        /// </summary>
        static void Click(Form form, string button) { FormDriver.Field<Button>(form, button).PerformClick(); }

        static Control[] All(Control parent)
        {
            // Depth-first list of every control under parent, leaving out the parent itself.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        /// <summary>Types the file's name into the file dialog and opens it.</summary>
        static void Open(Form dialog, string file)
        {
            // The file name box is the combo whose text is not a filter pattern containing "(*";
            // the dialog's Open button then opens the typed file.
            All(dialog).OfType<ComboBox>().First(c => !c.Text.Contains("(*")).Text = file;
            All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
        }

        static string GribFile(DateTime utc)
        {
            // A 5 by 4 grid with every level 0, so every value is written as -1, missing.
            return Grib2Builder.Write(Grib2Builder.TempDir(), utc, Grib2Builder.Message(utc, 5, 4, 36000000, 139000000, 35975001, 139050000, new int[20]));
        }

        [Fact]
        public void ExtractionWindow_ChoosesAFileOfFirstJanuaryAndWritesItsMatrix()
        {
            // Startup runs first to make the settings folder the window uses.
            new frm000_Startup().ShowDialog();
            string file = GribFile(new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            string outDir = Path.Combine(Grib2Builder.TempDir(), "out");
            string area = null;
            using (var driver = new FormDriver()
                .Then("frm002_AreaSelect", f => Click(f, "btnInFiles"))
                .Then("DialogForm", d => Open(d, file))
                .Then("frm002_AreaSelect", f =>
                {
                    // Read before Go: with the whole area chosen, the boxes show the file's
                    // corners, which are checked below.
                    area = string.Join(",", new[] { "txtIdoSt", "txtIdoEd", "txtKeidoSt", "txtKeidoEd" }.Select(t => FormDriver.Field<TextBox>(f, t).Text));
                    FormDriver.Field<TextBox>(f, "txtGRIBFileOut").Text = outDir;
                    clsCommon.DEF_OUTPUT_DIR = outDir;
                    Click(f, "btnGo");
                })
                .Answer(DialogResult.Yes)    // create the output folder
                .Answer(DialogResult.OK)     // start
                .Answer(DialogResult.OK)     // 抽出変換が終了しました
                .Then("frm002_AreaSelect", f => Click(f, "btnClose")))
            {
                using (var form = new frm002_AreaSelect()) form.ShowDialog();
                // On failure the message lists the message box titles seen, showing where the
                // chain stopped.
                Assert.True(driver.Done, string.Join(" / ", driver.Titles));
            }
            Assert.Equal("36.0000000,35.9750010,139.0000000,139.0500000", area);
            // The file is named by the JST time of the data, nine hours after the UTC base time.
            string[] matrix = File.ReadAllLines(outDir + "/DATA_MATRIX/2025/01/01/20250101_090000.CSV");
            // Index 7 holds the longitudes, 0.05 / 4 = 0.0125 degree apart; the last line is the
            // southern row, all -1.
            Assert.Equal(",139.0000000,139.0125000,139.0250000,139.0375000,139.0500000", matrix[7]);
            Assert.Equal("35.9750010,-1,-1,-1,-1,-1", matrix.Last());
        }

        [Fact]
        public void ExtractionWindow_RefusesALatitudeThatIsNotANumber()
        {
            string file = GribFile(new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            string outDir = Path.Combine(Grib2Builder.TempDir(), "out");
            // The folder exists already, so no folder question comes up and only two answers are
            // queued.
            Directory.CreateDirectory(outDir);
            using (var driver = new FormDriver()
                .Then("frm002_AreaSelect", f => Click(f, "btnInFiles"))
                .Then("DialogForm", d => Open(d, file))
                .Then("frm002_AreaSelect", f =>
                {
                    // Unchecking the whole-area box makes the typed bounds count.
                    FormDriver.Field<CheckBox>(f, "chkAllArea").Checked = false;
                    FormDriver.Field<TextBox>(f, "txtIdoSt").Text = "abc";
                    FormDriver.Field<TextBox>(f, "txtGRIBFileOut").Text = outDir;
                    clsCommon.DEF_OUTPUT_DIR = outDir;
                    Click(f, "btnGo");
                })
                .Answer(DialogResult.OK)     // start
                .Answer(DialogResult.OK)     // 緯度/経度を数値で入力してください。
                .Then("frm002_AreaSelect", f =>
                {
                    // After the refusal Go is shown again and the wait cursor is gone.
                    Assert.True(FormDriver.Field<Button>(f, "btnGo").Visible);
                    Assert.Equal(Cursors.Default, f.Cursor);
                    Click(f, "btnClose");
                }))
            {
                using (var form = new frm002_AreaSelect()) form.ShowDialog();
                Assert.True(driver.Done, string.Join(" / ", driver.Titles));
                Assert.Equal("緯度/経度 範囲指定確認", driver.Titles[4]);
            }
            // Nothing was written.
            Assert.Empty(Directory.GetFileSystemEntries(outDir));
            using (var form = new frm002_AreaSelect())   // 閉じる saved the text: the window opens again and shows it
            {
                form.Show();
                Assert.Equal("abc", form.txtIdoSt.Text);
                // A valid latitude is put back before closing, so later windows that reopen with
                // the saved text get a number.
                form.txtIdoSt.Text = "47.9958330";
                form.btnClose.PerformClick();
            }
        }

        [Fact]
        public void ExtractionWindow_RefusesAFileOfAnotherDayInTheTrial()
        {
            Directory.CreateDirectory(Grib2Tools.clsGRIBCore.Get_UserPath());   // the settings folder, as at start (frm000_Startup)
            // Midnight UTC of the next day is 09:00 JST that day, outside the trial day.
            string file = GribFile(new DateTime(2025, 1, 2, 0, 0, 0, DateTimeKind.Utc));
            using (var driver = new FormDriver()
                .Then("frm002_AreaSelect", f => Click(f, "btnInFiles"))
                .Then("DialogForm", d => Open(d, file))
                .Answer(DialogResult.OK)
                .Then("frm002_AreaSelect", f =>
                {
                    // The refused file leaves Go disabled; the one queued OK closed the trial
                    // message before this step.
                    Assert.False(FormDriver.Field<Button>(f, "btnGo").Enabled);
                    Click(f, "btnClose");
                }))
            {
                using (var form = new frm002_AreaSelect()) form.ShowDialog();
                Assert.True(driver.Done, string.Join(" / ", driver.Titles));
                Assert.Equal("お試し版確認", driver.Titles[2]);
            }
        }
    }
}
