using System;
using System.Windows.Forms;
using Grib2Tools;
using Xunit;

namespace GRIB2AppTools.Tests
{
    /// <summary>The extraction window's dialogs, through their own buttons.</summary>
    public class DialogTests
    {
        [Fact]
        public void Area_OkWritesTheFourValuesBackAndCancelLeavesThem()   // J6
        {
            clsCommon.glblIdoStStr = "47.9958330"; clsCommon.glblIdoEdStr = "20.0041670";
            clsCommon.glblKeidoStStr = "118.0062500"; clsCommon.glblKeidoEdStr = "149.9937500";
            using (var form = new frm003_IdoKeido())
            {
                form.Show();
                Assert.Equal("47.9958330", form.txtIdoSt.Text);
                form.txtIdoSt.Text = "36.5"; form.txtIdoEd.Text = "35.0"; form.txtKeidoSt.Text = "139.0"; form.txtKeidoEd.Text = "140.5";
                form.btnOK.PerformClick();
            }
            Assert.True(clsCommon.gOk_CancelFlag);
            Assert.Equal(new[] { "36.5", "35.0", "139.0", "140.5" }, new[] { clsCommon.glblIdoStStr, clsCommon.glblIdoEdStr, clsCommon.glblKeidoStStr, clsCommon.glblKeidoEdStr });

            using (var form = new frm003_IdoKeido())
            {
                form.Show();
                form.txtIdoSt.Text = "40";
                form.btnCancel.PerformClick();
            }
            Assert.False(clsCommon.gOk_CancelFlag);
            Assert.Equal("36.5", clsCommon.glblIdoStStr);
        }

        [Fact]
        public void OutputItems_ChoiceReachesSelectOutAndTheSavedFile()   // J14
        {
            clsParameterCategorys.SELECT_OUT = new[] { 1, 1, 1 };
            using (var form = new frm006_SelectOut())
            {
                form.Show();
                Assert.Equal(3, form.chkListSelectOut.Items.Count);
                form.chkListSelectOut.SetItemChecked(1, false);
                form.btnOK.PerformClick();
            }
            Assert.Equal(new[] { 1, 0, 1 }, clsParameterCategorys.SELECT_OUT);
            clsParameterCategorys.SELECT_OUT = null;
            clsParameterCategorys.READ_Category_Data(3);
            Assert.Equal(new[] { 1, 0, 1 }, clsParameterCategorys.SELECT_OUT);
            clsParameterCategorys.WRITE_Category_Data(new[] { 1, 1, 1 });   // the other tests' records stay selected
        }
    }
}
