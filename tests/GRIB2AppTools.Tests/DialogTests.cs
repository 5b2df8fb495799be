using System;
using System.Linq;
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
    
        [Fact]
        public void Mesh_OrderOneTakesTheChosenCodesAndOrderTwoTheChildsMeshes()   // J11
        {
            new frm000_Startup().ShowDialog();   // the 1st-order codes, as at start
            clsCommon.gDEF_MESH_TYPE = 0;
            clsCommon.gLoad_MeshData1 = clsCommon.gLoad_MeshData2 = null;
            using (var form = new frm011_SetupMesh())
            {
                form.Show();
                form.rBtnMesh1.Checked = true;
                form.lstMesh1Code.SetSelected(form.lstMesh1Code.Items.IndexOf("5339"), true);
                form.lstMesh1Code.SetSelected(form.lstMesh1Code.Items.IndexOf("5440"), true);
                form.btnOK.PerformClick();
            }
            Assert.True(clsCommon.gOk_CancelFlag);
            Assert.Equal(1, clsCommon.gDEF_MESH_TYPE);
            Assert.Equal(new[] { "5339", "5440" }, clsCommon.gLoad_MeshData1.OrderBy(c => c));

            using (var form = new frm011_SetupMesh())
            using (var driver = new FormDriver().Then("frm012_SetupMesh2", child =>
            {
                child.GetType().GetMethod("PictureBox1_MouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(child, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0) });
                FormDriver.Field<Button>(child, "Button2").PerformClick();   // 設定
            }))
            {
                form.Show();
                form.rBtnMesh2.Checked = true;
                form.lstMesh1Code.ClearSelected();
                form.lstMesh1Code.SetSelected(form.lstMesh1Code.Items.IndexOf("5339"), true);
                form.btnSetupMesh.PerformClick();
                Assert.True(driver.Done);
                form.btnOK.PerformClick();
            }
            Assert.True(clsCommon.gOk_CancelFlag);
            Assert.Equal(2, clsCommon.gDEF_MESH_TYPE);
            Assert.Equal(new[] { "5339-70" }, clsCommon.gLoad_MeshData2);   // the top-left cell
        }
    }
}
