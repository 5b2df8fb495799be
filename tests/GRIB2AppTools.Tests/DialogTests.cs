/*
 * Opens the extraction window's dialogs in-process, presses their buttons in code and checks what
 * they leave in the static fields of clsCommon and clsParameterCategorys. Every test shares those
 * fields, so each test first sets the ones it reads. Where a click opens a modal form, message box
 * or file dialog, a FormDriver is built before the click. Its queued steps run from timer ticks
 * inside the modal loop, in queue order, and driver.Titles records each caption in that same
 * order.
 */
using System;
using System.IO;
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
            // Show fills the four text boxes from these globals, so setting them first fixes what
            // the check below reads, whatever an earlier test left.
            clsCommon.glblIdoStStr = "47.9958330"; clsCommon.glblIdoEdStr = "20.0041670";
            clsCommon.glblKeidoStStr = "118.0062500"; clsCommon.glblKeidoEdStr = "149.9937500";
            using (var form = new frm003_IdoKeido())
            {
                form.Show();
                Assert.Equal("47.9958330", form.txtIdoSt.Text);
                form.txtIdoSt.Text = "36.5"; form.txtIdoEd.Text = "35.0"; form.txtKeidoSt.Text = "139.0"; form.txtKeidoEd.Text = "140.5";
                // OK copies the typed texts back into the globals and sets gOk_CancelFlag true, as
                // the two asserts after the using block check.
                form.btnOK.PerformClick();
            }
            Assert.True(clsCommon.gOk_CancelFlag);
            Assert.Equal(new[] { "36.5", "35.0", "139.0", "140.5" }, new[] { clsCommon.glblIdoStStr, clsCommon.glblIdoEdStr, clsCommon.glblKeidoStStr, clsCommon.glblKeidoEdStr });

            // A fresh form starts from the 36.5 the first OK wrote; Cancel after typing 40 must
            // clear the flag and keep 36.5.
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
            // Three entries give the checked list three items, and unchecking index 1 then
            // pressing OK should turn the array into 1, 0, 1.
            clsParameterCategorys.SELECT_OUT = new[] { 1, 1, 1 };
            using (var form = new frm006_SelectOut())
            {
                form.Show();
                Assert.Equal(3, form.chkListSelectOut.Items.Count);
                form.chkListSelectOut.SetItemChecked(1, false);
                form.btnOK.PerformClick();
            }
            Assert.Equal(new[] { 1, 0, 1 }, clsParameterCategorys.SELECT_OUT);
            // Nulling the array and reloading three records from the saved choice shows that OK
            // also wrote the choice out, not only into memory.
            clsParameterCategorys.SELECT_OUT = null;
            clsParameterCategorys.READ_Category_Data(3);
            Assert.Equal(new[] { 1, 0, 1 }, clsParameterCategorys.SELECT_OUT);
            // ExtractionTests' ReadHeader reloads this saved choice through READ_Category_Data, so
            // it is put back to all selected.
            clsParameterCategorys.WRITE_Category_Data(new[] { 1, 1, 1 });   // the other tests' records stay selected
        }
    
        [Fact]
        public void Mesh_OrderOneTakesTheChosenCodesAndOrderTwoTheChildsMeshes()   // J11
        {
            new frm000_Startup().ShowDialog();   // the 1st-order codes, as at start
            // Cleared first so the asserts below can only pass on values written by this test's
            // OK.
            clsCommon.gDEF_MESH_TYPE = 0;
            clsCommon.gLoad_MeshData1 = clsCommon.gLoad_MeshData2 = null;
            using (var form = new frm011_SetupMesh())
            {
                form.Show();
                form.rBtnMesh1.Checked = true;
                // IndexOf gives -1 when the code is not in the list, and SetSelected then throws,
                // so a missing code fails here.
                form.lstMesh1Code.SetSelected(form.lstMesh1Code.Items.IndexOf("5339"), true);
                form.lstMesh1Code.SetSelected(form.lstMesh1Code.Items.IndexOf("5440"), true);
                form.btnOK.PerformClick();
            }
            Assert.True(clsCommon.gOk_CancelFlag);
            Assert.Equal(1, clsCommon.gDEF_MESH_TYPE);
            Assert.Equal(new[] { "5339", "5440" }, clsCommon.gLoad_MeshData1.OrderBy(c => c));

            // The step waits for frm012_SetupMesh2, which btnSetupMesh opens modally; that click
            // returns only after the step has closed the child, so Done is settled by the assert.
            using (var form = new frm011_SetupMesh())
            using (var driver = new FormDriver().Then("frm012_SetupMesh2", child =>
            {
                // The private MouseDown handler is invoked by reflection with a null sender in
                // place of a mouse press at (60, 60), the cell later expected in gLoad_MeshData2.
                child.GetType().GetMethod("PictureBox1_MouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(child, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0) });
                FormDriver.Field<Button>(child, "Button2").PerformClick();   // 設定
            }))
            {
                form.Show();
                form.rBtnMesh2.Checked = true;
                // Clears whatever the list shows selected, so 5339 alone is the parent for the
                // second-order dialog.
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

        /// <summary>Opens frm012/frm013 for 1st-order mesh 5339 as frm011 does (its Load takes long under Mono); the driver acts on it.</summary>
        static void SetupMesh5339(Form child, FormDriver driver)
        {
            // The parent code comes from gDEF_MESH_NAME1, and the flag starts true so that a later
            // false can only come from the dialog's cancel.
            new frm000_Startup().ShowDialog();   // the 1st-order codes, as at start
            clsCommon.gDEF_MESH_NAME1 = "5339";
            clsCommon.gOk_CancelFlag = true;   // キャンセル sets it false
            // ShowDialog blocks while the driver's timers act on the child; the using disposes it
            // once the steps have closed it.
            using (child) child.ShowDialog();
            // Done stays false when the driver's 120-second deadline cancelled the dialogs before
            // every step ran.
            Assert.True(driver.Done);
        }

        /// <summary>
        /// Looks up the form's private handler named after the picture box; a wrong name gives a
        /// null method and a NullReferenceException on Invoke.
        /// </summary>
        static void Click(Form form, string pictureBox, int x, int y)
        {
            form.GetType().GetMethod(pictureBox + "_MouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static string[] Items(ListBox list) { return list.Items.Cast<object>().Select(o => o.ToString()).ToArray(); }

        [Fact]
        public void Mesh2_TypedCodeOfAnotherMeshBadFileLockedSaveAndCancel()   // J11: frm012
        {
            // bad.csv ends in a blank line and is expected to be refused, and good.csv holds two
            // codes. locked.csv is held open without sharing below, so the save into it cannot
            // write.
            string dir = Grib2Builder.TempDir(), bad = Path.Combine(dir, "bad.csv"), good = Path.Combine(dir, "good.csv"), locked = Path.Combine(dir, "locked.csv");
            File.WriteAllLines(bad, new[] { "533945", "" });   // a blank last line
            File.WriteAllLines(good, new[] { "533945", "5440-12" });
            File.WriteAllText(locked, "");
            clsCommon.gLoad_MeshData2 = null;
            clsCommon.gLoad_MeshData3 = new[] { "5339-4512" };
            string[] typed = null, afterBad = null, shown = null;
            Exception escaped = null;
            // The frm012 step dequeues itself before it runs, so while its clicks wait in modal
            // boxes the next queued step is at the head and its timer answers them. Titles
            // therefore holds the form at 0, then each box and file dialog as it appeared.
            using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))   // open in another program
            using (var driver = new FormDriver().Then("frm012_SetupMesh2", child =>
            {
                var form = (frm012_SetupMesh2)child;
                form.txtMeshNo.Text = "5440-12";
                form.Button6.PerformClick();   // 直接指定: a code of another 1st-order mesh
                typed = Items(form.ListBox1);
                Click(form, "PictureBox1", 60, 60);   // 5339-70
                form.Button3.PerformClick();   // 読み込み: refused
                afterBad = clsCommon.gLoad_MeshData2;
                Click(form, "PictureBox1", 100, 60);   // 5339-71
                shown = Items(form.ListBox1);
                form.Button3.PerformClick();   // 読み込み
                try { form.Button4.PerformClick(); }   // 保存
                catch (Exception ex) { escaped = ex; }
                form.Button5.PerformClick();   // キャンセル
            }).Answer(DialogResult.OK).File(bad).Answer(DialogResult.OK).File(good).Answer(DialogResult.OK)
              .File(locked).Answer(DialogResult.Yes).Answer(DialogResult.OK))
            {
                SetupMesh5339(new frm012_SetupMesh2(), driver);
                // Index 1 is the box after the typed code, 3 the box after the bad file, and 8 the
                // last box answered, the OK after the Yes.
                Assert.Equal("メッシュ番号入力設定", driver.Titles[1]);
                Assert.Equal("メッシュ番号入力設定", driver.Titles[3]);
                Assert.Equal("抽出メッシュ・データの保存確認", driver.Titles[8]);
            }
            // A typed code of another first-order mesh adds nothing, and the refused file leaves
            // gLoad_MeshData2 null. Both clicked cells are listed before the good file is read.
            Assert.Empty(typed);
            Assert.Null(afterBad);
            Assert.Equal(new[] { "5339-70", "5339-71" }, shown);
            // The failed save into the locked file does not throw out of the Button4 click.
            Assert.Null(escaped);
            Assert.False(clsCommon.gOk_CancelFlag);
            Assert.Null(clsCommon.gLoad_MeshData2);   // as at open
            Assert.Equal(new[] { "5339-4512" }, clsCommon.gLoad_MeshData3);
        }

        [Fact]
        public void Mesh3_TypedCodeOfAnotherMeshBadFileAndCancel()   // J11: frm013
        {
            string bad = Path.Combine(Grib2Builder.TempDir(), "bad.csv");
            File.WriteAllLines(bad, new[] { "53394512", "" });
            clsCommon.gLoad_MeshData3 = null;
            string[] typed = null, afterBad = null, afterClick = null;
            using (var driver = new FormDriver().Then("frm013_SetupMesh3", child =>
            {
                var form = (frm013_SetupMesh3)child;   // shows 2nd-order mesh 5339-70
                form.txtMeshNo.Text = "5339-4612";
                form.Button6.PerformClick();   // 設定: a code of another 2nd-order mesh
                typed = Items(form.ListBox1);
                Click(form, "PictureBox2", 40, 40);   // 5339-7090
                form.Button3.PerformClick();   // 読み込み: refused
                afterBad = clsCommon.gLoad_MeshData3;
                Click(form, "PictureBox2", 70, 40);   // 5339-7091
                afterClick = clsCommon.gLoad_MeshData3;
                form.Button5.PerformClick();   // キャンセル
            }).Answer(DialogResult.OK).File(bad).Answer(DialogResult.OK))
            {
                SetupMesh5339(new frm013_SetupMesh3(), driver);
                Assert.Equal("メッシュ番号入力設定", driver.Titles[1]);
            }
            Assert.Empty(typed);
            // frm013 puts each clicked cell into gLoad_MeshData3 as soon as it is clicked. So the
            // refused file leaves only 5339-7090, the next click adds 5339-7091, and cancel sets
            // the list back to null.
            Assert.Equal(new[] { "5339-7090" }, afterBad);
            Assert.Equal(new[] { "5339-7090", "5339-7091" }, afterClick);
            Assert.Null(clsCommon.gLoad_MeshData3);   // as at open
        }
    }
}
