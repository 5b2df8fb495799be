/*
 * Opens the main menu the way the program start does and checks that, without a licence, it runs
 * as the trial. That means a trial title, the mesh table loaded, the user folder made, the info
 * item refused with a message, and quitting only after OK. FormDriver answers each message box in
 * the order the answers were queued.
 */
using System.Linq;
using System.Windows.Forms;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The main menu as Program.Main runs it (J1, J2) and its licence gate (J16).</summary>
    public class StartTests
    {
        [Fact]
        public void MainMenu_OpensAsTheTrialAndRefusesTheLicensedItems()   // J1, J16
        {
            using (var form = new frm000_main())
            {
                form.Show();   // Load runs frm000_Startup, then the licence check
                Assert.EndsWith("[お試し版]", form.Text);
                Assert.True(clsCommon.gVersion_Demo);
                // The first-order mesh code table holds 1344 codes, among them 5339.
                Assert.Equal(1344, clsCommon.gDEF_Mesh1Code.Length);
                Assert.Contains("5339", clsCommon.gDEF_Mesh1Code);
                Assert.True(System.IO.Directory.Exists(clsGRIBCore.Get_UserPath()));

                // The one queued OK closes the message; Titles records the title of each message
                // box seen.
                using (var driver = new FormDriver().Answer(DialogResult.OK))
                {
                    form.btnInfo.PerformClick();
                    Assert.Equal(new[] { "「お試し版」" }, driver.Titles);
                }
                // In the trial the info item is refused, so no info window is left open.
                Assert.Empty(Application.OpenForms.OfType<frm001_Grib2Info>());
            }
        }

        [Fact]
        public void Quit_AsksAndEndsOnlyOnOk()   // J2
        {
            // Not in a using block: closing the form on OK disposes it, which the test checks.
            var form = new frm000_main();
            form.Show();
            using (var driver = new FormDriver().Answer(DialogResult.Cancel).Answer(DialogResult.OK))
            {
                // The first answer is Cancel and the form stays; the second press gets OK and the
                // form is disposed.
                form.btnQuit.PerformClick();
                Assert.False(form.IsDisposed);
                form.btnQuit.PerformClick();
                Assert.Equal(new[] { "終了確認", "終了確認" }, driver.Titles);
                Assert.True(form.IsDisposed);
            }
        }
    }
}
