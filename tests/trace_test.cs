/*
 * Tests drive the trace editor through gui helpers and read back what the library stores with
 * stored(). The positive test links SVIDs from the picker and saves TR_A, then saves TR_C. It then
 * reloads TR_A into every field from the list and finally deletes, restores and closes it. The
 * second test expects each bad field or missing pick to be refused with one message and no trace
 * stored.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    public class trace_test
    {
        // What the library holds for a trace: "name dsper totsmp repgsz svid,svid,... flag=N", or null.
        static string stored(string trid)
        {
            TTRACE_INFO info = new TTRACE_INFO();
            // A negative result makes the helper return null, which the refusal test uses for TR_
            // and TR_B.
            if (prilavel_api.GemGetTrInfo(0, trid, ref info) < 0) return null;
            int[] svid = new int[info.svid_count];
            // With no SVIDs the copy is skipped and the list part stays empty.
            if (info.svid_count > 0) Marshal.Copy(info.svid_list, svid, 0, info.svid_count);
            string s = class_lib.get_ptr_str(info.name) + " " + class_lib.get_ptr_str(info.dsper) + " " + info.totsmp + " " + info.repgsz
                       + " " + string.Join(",", svid) + " flag=" + info.flag;
            // The string is finished before info goes to PrilavelFreeTTRACE_INFO, so every pointer
            // read happens first.
            prilavel_lib.PrilavelFreeTTRACE_INFO(ref info);
            return s;
        }

        /// <summary>
        /// Clicking both grids before the button gives it the picker row and the target row to act
        /// on.
        /// </summary>
        static void link(formTrace f, int pick_row, string button, int var_row)
        {
            gui.cell_click(gui.grid(f, "dgvSelVid"), pick_row);
            gui.cell_click(gui.grid(f, "dgvVar"), var_row);
            gui.click(f, button);
        }

        static void fill(formTrace f, string trid, string dsper, string totsmp, string repgsz)
        {
            gui.text(f, "edtID", trid);
            gui.text(f, "edtDsper", dsper);
            gui.text(f, "edtTotSmp", totsmp);
            gui.text(f, "edtRepgsz", repgsz);
        }

        [Fact]
        public void trace_links_svids_and_is_saved_edited_deleted_and_restored()
        {
            gui.run(() =>
            {
                formTrace f = gui.open<formTrace>("btnTrace");
                DataGridView vars = gui.grid(f, "dgvVar");
                DataGridView list = gui.grid(f, "dgvList");
                Assert.Equal(new[] { "2001 Clock", "2002 ControlState" }, gui.rows(gui.grid(f, "dgvSelVid"), 2));

                gui.click(f, "btnNew");
                fill(f, "TR_A", "500", "10", "2");
                gui.text(f, "edtName", "温度");
                link(f, 1, "btnReplace", 0);
                link(f, 4, "btnReplace", 1);
                link(f, 0, "btnRpIns", 1);
                // Traced: picker row 1 puts 2002 at row 0, row 4 puts 2005 at row 1, and inserting
                // row 0 at row 1 places 2001 between them.
                Assert.Equal(new[] { "2002 ControlState", "2001 Clock", "2005 ChamberTemperature", " " }, gui.rows(vars, 4));
                gui.cell_click(vars, 0);
                gui.click(f, "btnRpDel");
                Assert.Equal(new[] { "2001 Clock", "2005 ChamberTemperature", " " }, gui.rows(vars, 3));

                Assert.Empty(gui.click(f, "btnOK"));
                // The test expects dsper "500" to be read back as "00000500", and only 2001,2005
                // to be stored without the blank row.
                Assert.Equal("温度 00000500 10 2 2001,2005 flag=0", stored("TR_A"));
                int row = gui.row_of(list, "TR_A");
                Assert.Equal("温度", list[2, row].Value);

                // 新規 starts the next trace with no SVIDs: only its own picks are stored, and one
                // put on a row below the last goes after it.
                gui.click(f, "btnNew");
                fill(f, "TR_C", "500", "5", "1");
                // With one SVID in the grid, the pick at row 3 lands second, so TR_C stores
                // 2002,2001 and TR_A is unchanged.
                link(f, 1, "btnReplace", 0);
                link(f, 0, "btnReplace", 3);
                Assert.Empty(gui.click(f, "btnOK"));
                Assert.Equal("TR_C 00000500 5 1 2002,2001 flag=0", stored("TR_C"));
                Assert.Equal("温度 00000500 10 2 2001,2005 flag=0", stored("TR_A"));

                gui.click(f, "btnReset");
                // The double-click refills all five fields and the SVID rows of TR_A from its list
                // row.
                gui.cell_double_click(list, row);
                Assert.Equal(new[] { "TR_A", "温度", "00000500", "10", "2" },
                             new[] { "edtID", "edtName", "edtDsper", "edtTotSmp", "edtRepgsz" }.Select(n => gui.ctl<TextBox>(f, n).Text));
                Assert.Equal(new[] { "2001 Clock", "2005 ChamberTemperature", " " }, gui.rows(vars, 3));

                // stored is passed so the helper can read what the library holds for TR_A.
                gui.delete_restore_close(f, "TR_A", "温度", () => stored("TR_A"));
            });
        }

        [Fact]
        public void trace_refusals_store_nothing()
        {
            gui.run(() =>
            {
                formTrace f = gui.open<formTrace>("btnTrace");

                // "TR_" is refused with the ID message even though the other fields are valid.
                fill(f, "TR_", "500", "10", "2");
                Assert.Equal(new[] { "TraceIDを設定してください。" }, gui.click(f, "btnOK"));
                fill(f, "TR_B", "500", "10", "2");
                Assert.Equal(new[] { "SVIDが設定されていません。" }, gui.click(f, "btnOK"));

                // This puts one SVID in the grid, so the later refusals concern dsper and totsmp
                // rather than missing SVIDs.
                link(f, 0, "btnReplace", 0);
                gui.cell_click(gui.grid(f, "dgvSelVid"), 20);
                // A click on a column header keeps the rows chosen before.
                gui.header_click(gui.grid(f, "dgvSelVid"));
                gui.header_click(gui.grid(f, "dgvList"), "CellDoubleClickEvent");
                // After the row 20 click and both header clicks, the replace finds no variable
                // chosen.
                Assert.Equal(new[] { "変数が選択されていません。" }, gui.click(f, "btnReplace"));

                // "5s" for dsper and "0" for totsmp are each refused, and neither ID reaches the
                // library.
                fill(f, "TR_B", "5s", "10", "2");
                Assert.Equal(new[] { "dsperが設定されていません。" }, gui.click(f, "btnOK"));
                fill(f, "TR_B", "500", "0", "2");
                Assert.Equal(new[] { "totsmpが設定されていません。" }, gui.click(f, "btnOK"));
                Assert.Null(stored("TR_"));
                Assert.Null(stored("TR_B"));
            });
        }
    }
}
