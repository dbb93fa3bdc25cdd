/*
 * Drives the collection-event editor through the shared gui helpers and checks what the library
 * stores for each event. stored() turns an event into one line of name, linked report IDs and
 * flag, and frees the native struct, so every check compares text. The first test links reports by
 * replace and insert and removes one. It then saves two events and reloads the first. The second
 * checks refusal messages and that nothing is stored. The third opens the editor while every
 * report is flagged deleted.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    public class ce_test
    {
        // What the library holds for an event: "name rpid,rpid,... flag=N", or null.
        static string stored(uint ceid)
        {
            TCE_INFO info = new TCE_INFO();
            // A negative return means no event with this ID, and null lets callers assert that
            // nothing was stored.
            if (prilavel_api.GemGetCeInfo(0, ceid, ref info) < 0) return null;
            // With rp_count 0 the array is empty and Marshal.Copy is skipped, so rpid is never
            // read.
            int[] rpid = new int[info.rp_count];
            if (info.rp_count > 0) Marshal.Copy(info.rpid, rpid, 0, info.rp_count);
            // E.g. name CE_A linked to 801 and 802 and not deleted gives "CE_A 801,802 flag=0".
            string s = class_lib.get_ptr_str(info.name) + " " + string.Join(",", rpid) + " flag=" + info.flag;
            // Freed only after every pointer has been read into s.
            prilavel_lib.PrilavelFreeTCE_INFO(ref info);
            return s;
        }

        /// <summary>
        /// Selects a report by its ID in the pick grid, then a target row in the event's report
        /// grid, then presses the given button, in that order.
        /// </summary>
        static void link(formCE f, string rpid, string button, int rpt_row)
        {
            DataGridView pick = gui.grid(f, "dgvSelRpid");
            gui.cell_click(pick, gui.row_of(pick, rpid));
            gui.cell_click(gui.grid(f, "dgvRpt"), rpt_row);
            gui.click(f, button);
        }

        [Fact]
        public void event_links_reports_and_is_saved_edited_deleted_and_restored()
        {
            gui.run(() =>
            {
                // Both reports are stored before the editor opens, so they are in dgvSelRpid when
                // it loads.
                gui.report(801, "RP_CE1");
                gui.report(802, "RP_CE2");
                formCE f = gui.open<formCE>("btnCE");
                DataGridView rpt = gui.grid(f, "dgvRpt");
                DataGridView list = gui.grid(f, "dgvList");

                gui.click(f, "btnNew");
                gui.text(f, "edtID", "51");
                gui.text(f, "edtName", "CE_A");
                // Trace: replace at row 0 puts 802 there; inserting 801 at row 0 pushes 802 to row
                // 1; replacing row 2 fills the empty row with 802, giving the four rows asserted
                // below.
                link(f, "802", "btnReplace", 0);
                link(f, "801", "btnRpIns", 0);
                link(f, "802", "btnReplace", 2);
                Assert.Equal(new[] { "801 RP_CE1", "802 RP_CE2", "802 RP_CE2", " " }, gui.rows(rpt, 4));
                gui.cell_click(rpt, 1);
                // The header click arrives as CellClick with row -1; row 1 must stay selected so
                // that btnRpDel removes row 1, leaving 801, 802 and a blank row.
                gui.header_click(rpt);          // a column header keeps row 1
                gui.click(f, "btnRpDel");
                Assert.Equal(new[] { "801 RP_CE1", "802 RP_CE2", " " }, gui.rows(rpt, 3));

                // An empty list means no message box appeared during the save.
                Assert.Empty(gui.click(f, "btnOK"));
                // Filled rows are stored in grid order, and the blank row adds nothing.
                Assert.Equal("CE_A 801,802 flag=0", stored(51));
                int row = gui.row_of(list, "51");
                Assert.Equal("CE_A", list[2, row].Value);

                // 新規 starts the next event with no links: only its own picks are stored, and one
                // put on a row below the last goes after it.
                gui.click(f, "btnNew");
                gui.text(f, "edtID", "53");
                gui.text(f, "edtName", "CE_B");
                link(f, "802", "btnReplace", 0);
                // Replacing at row 3 while only row 0 is filled still stores 801 right after 802,
                // as "802,801" shows.
                link(f, "801", "btnReplace", 3);
                Assert.Empty(gui.click(f, "btnOK"));
                Assert.Equal("CE_B 802,801 flag=0", stored(53));
                // Saving CE_B leaves CE_A's links unchanged.
                Assert.Equal("CE_A 801,802 flag=0", stored(51));

                // Reset clears the form first, so the asserts below show that the double-click
                // alone reloads event 51.
                gui.click(f, "btnReset");
                gui.cell_double_click(list, row);
                Assert.Equal("51", gui.ctl<TextBox>(f, "edtID").Text);
                Assert.Equal(new[] { "801 RP_CE1", "802 RP_CE2", " " }, gui.rows(rpt, 3));

                gui.delete_restore_close(f, "51", "CE_A", () => stored(51));
            });
        }

        [Fact]
        public void event_refusals_store_nothing()
        {
            gui.run(() =>
            {
                gui.report(801, "RP_CE1");
                formCE f = gui.open<formCE>("btnCE");

                gui.text(f, "edtID", "0");
                Assert.Equal(new[] { "レポートIDの値を 0 以外の値にしてください。" }, gui.click(f, "btnOK"));
                Assert.Null(stored(0));
                // An ID with a letter gets the same refusal as 0.
                gui.text(f, "edtID", "5x");
                Assert.Equal(new[] { "レポートIDの値を 0 以外の値にしてください。" }, gui.click(f, "btnOK"));

                gui.text(f, "edtID", "52");
                // A valid ID with an empty name is refused with a different message, and event 52
                // is not stored.
                gui.text(f, "edtName", "");
                Assert.Equal(new[] { "レポートIDまたはレポート名が設定されていません。" }, gui.click(f, "btnOK"));
                Assert.Null(stored(52));
            });
        }

        [Fact]
        public void event_editor_opens_with_no_report_defined()
        {
            gui.run(() =>
            {
                // Every listed report is deleted (flag 1) while the editor opens, then restored.
                IntPtr list_ptr = IntPtr.Zero;
                // The list is freed once its IDs are copied, so the lambda below works only from
                // rpid.
                prilavel_api.GemGetRpList(0, ref list_ptr);
                TBIN_DLIST reports = (TBIN_DLIST)Marshal.PtrToStructure(list_ptr, typeof(TBIN_DLIST));
                int[] rpid = new int[reports.count];
                if (reports.count > 0) Marshal.Copy(reports.id_list, rpid, 0, reports.count);
                prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr);
                // Each report is read, its flag changed and written back, and the read struct is
                // freed after the set.
                Action<int> set_flags = flag =>
                {
                    foreach (int id in rpid)
                    {
                        TRP_INFO info = new TRP_INFO();
                        prilavel_api.GemGetRpInfo(0, (uint)id, ref info);
                        info.flag = flag;
                        prilavel_api.GemSetRpInfo(0, ref info);
                        prilavel_lib.PrilavelFreeTRP_INFO(ref info);
                    }
                };
                set_flags(1);
                // The editor loads while every report is flagged 1, so its pick grid stays empty
                // even though the flags are reset on the next line.
                formCE f = gui.open<formCE>("btnCE");
                set_flags(0);

                Assert.Equal(0, gui.grid(f, "dgvSelRpid").RowCount);
                // Replace with nothing to pick shows a message instead of failing.
                Assert.Equal(new[] { "変数が選択されていません。" }, gui.click(f, "btnReplace"));
            });
        }
    }
}
