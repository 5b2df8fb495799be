using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The main menu as Program.Main runs it (J1, J2) and its licence gate (J16).</summary>
    public class StartTests
    {
        /// <summary>Answers the message boxes that the next clicks show; gives their captions.</summary>
        static Timer Answer(DialogResult answer, List<string> captions)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    captions.Add(box.Text);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void MainMenu_OpensAsTheTrialAndRefusesTheLicensedItems()   // J1, J16
        {
            using (var form = new frm000_main())
            {
                form.Show();   // Load runs frm000_Startup, then the licence check
                Assert.EndsWith("[お試し版]", form.Text);
                Assert.True(clsCommon.gVersion_Demo);
                Assert.Equal(1344, clsCommon.gDEF_Mesh1Code.Length);
                Assert.Contains("5339", clsCommon.gDEF_Mesh1Code);
                Assert.True(System.IO.Directory.Exists(clsGRIBCore.Get_UserPath()));

                var captions = new List<string>();
                using (Answer(DialogResult.OK, captions))
                    form.btnInfo.PerformClick();
                Assert.Equal(new[] { "「お試し版」" }, captions);
                Assert.Empty(Application.OpenForms.OfType<frm001_Grib2Info>());
            }
        }

        [Fact]
        public void Quit_AsksAndEndsOnlyOnOk()   // J2
        {
            var form = new frm000_main();
            form.Show();
            var captions = new List<string>();
            using (Answer(DialogResult.Cancel, captions))
                form.btnQuit.PerformClick();
            Assert.False(form.IsDisposed);
            using (Answer(DialogResult.OK, captions))
                form.btnQuit.PerformClick();
            Assert.Equal(new[] { "終了確認", "終了確認" }, captions);
            Assert.True(form.IsDisposed);
        }
    }
}
