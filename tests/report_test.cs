/*
 * Tests drive the report editor through gui helpers and check what the library stores, read back
 * with stored(). The positive test follows one path: it picks variables from switched picker
 * lists, links them, and saves RP_A. It then saves RP_B, reloads RP_A from the list, edits it
 * after a refresh, and finally deletes, restores and closes. The second test expects each refused
 * save to return one message and store nothing.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    public class report_test
    {
        // What the library holds for a report: "name vid,vid,... flag=N", or null.
        static string stored(uint rpid)
        {
            TRP_INFO info = new TRP_INFO();
            // A negative result from GemGetRpInfo makes the helper return null, which the refusal
            // test uses to show nothing was stored.
            if (prilavel_api.GemGetRpInfo(0, rpid, ref info) < 0) return null;
            int[] vid = new int[info.v_count];
            // With no linked variables the copy is skipped and the middle part is empty, giving
            // for example "RP_X  flag=0".
            if (info.v_count > 0) Marshal.Copy(info.vid, vid, 0, info.v_count);
            string s = class_lib.get_ptr_str(info.name) + " " + string.Join(",", vid) + " flag=" + info.flag;
            // The string is finished before info goes to PrilavelFreeTRP_INFO, so every read
            // through its pointers happens first.
            prilavel_lib.PrilavelFreeTRP_INFO(ref info);
            return s;
        }

        // Picks the picker's row and puts it with the button at the row of the report's list.
        static void link(formReport f, int pick_row, string button, int var_row)
        {
            // Both grids are clicked before the button, so the button runs with the picker row and
            // the variable row already chosen.
            gui.cell_click(gui.grid(f, "dgvSelVid"), pick_row);
            gui.cell_click(gui.grid(f, "dgvVar"), var_row);
            gui.click(f, button);
        }

        [Fact]
        public void report_links_variables_and_is_saved_edited_deleted_and_restored()
        {
            gui.run(() =>
            {
                formReport f = gui.open<formReport>("btnReport");
                DataGridView pick = gui.grid(f, "dgvSelVid");
                DataGridView vars = gui.grid(f, "dgvVar");
                DataGridView list = gui.grid(f, "dgvList");
                Assert.Equal(new[] { "2001 Clock", "2002 ControlState" }, gui.rows(pick, 2));

                gui.click(f, "btnNew");
                gui.text(f, "edtID", "101");
                gui.text(f, "edtName", "RP_A");
                gui.cell_click(pick, 4);
                // The row 4 pick is left behind by the switch, whose list starts with 1001.
                gui.click(f, "btnEC");
                Assert.Equal(new[] { "1001 EstablishCommTimeout" }, gui.rows(pick, 1));
                gui.click(f, "btnReplace");     // the first row, which the switch selects
                gui.click(f, "btnSV");
                link(f, 2, "btnReplace", 1);
                gui.click(f, "btnDV");
                link(f, 0, "btnVIns", 1);
                gui.click(f, "btnEC");
                link(f, 1, "btnVIns", 0);
                // Traced: the switched row puts 1001 at row 0, SV row 2 replaces row 1 with 2003,
                // DV row 0 is inserted at row 1 as 3001, and EC row 1 is inserted at row 0 as
                // 1002, pushing the rest down.
                Assert.Equal(new[] { "1002 MaxSpoolTransmit", "1001 EstablishCommTimeout", "3001 LotID", "2003 ProcessState", " " }, gui.rows(vars, 5));
                gui.cell_click(vars, 1);
                gui.click(f, "btnVDel");
                Assert.Equal(new[] { "1002 MaxSpoolTransmit", "3001 LotID", "2003 ProcessState", " " }, gui.rows(vars, 4));

                Assert.Empty(gui.click(f, "btnOK"));
                // The trailing blank row is not stored: after 1001 is deleted, only 1002,3001,2003
                // reach the library.
                Assert.Equal("RP_A 1002,3001,2003 flag=0", stored(101));
                // The row is kept for the later double-click; column 2 holds the name.
                int row = gui.row_of(list, "101");
                Assert.Equal("RP_A", list[2, row].Value);

                // 新規 starts the next report with no links: only its own picks are stored, and one
                // put on a row below the last goes after it.
                gui.click(f, "btnNew");
                gui.text(f, "edtID", "103");
                gui.text(f, "edtName", "RP_B");
                // The picker still shows the EC list, so rows 0 and 1 give 1001 and 1002, and row
                // 3 of a one-row list lands second.
                link(f, 0, "btnReplace", 0);
                link(f, 1, "btnReplace", 3);
                Assert.Empty(gui.click(f, "btnOK"));
                Assert.Equal("RP_B 1001,1002 flag=0", stored(103));
                Assert.Equal("RP_A 1002,3001,2003 flag=0", stored(101));

                // After the reset only the blank row remains, so the rows seen next come from the
                // double-click on RP_A.
                gui.click(f, "btnReset");
                Assert.Equal(" ", gui.rows(vars, 1)[0]);
                gui.cell_double_click(list, row);
                Assert.Equal("101", gui.ctl<TextBox>(f, "edtID").Text);
                Assert.Equal(new[] { "1002 MaxSpoolTransmit", "3001 LotID", "2003 ProcessState", " " }, gui.rows(vars, 4));

                // 更新 keeps the variables being edited.
                gui.click(f, "btnRefresh");
                // Picker row 0 at row 3 adds 1001 after the three kept variables instead of
                // reloading them.
                link(f, 0, "btnReplace", 3);
                Assert.Equal(new[] { "1002 MaxSpoolTransmit", "3001 LotID", "2003 ProcessState", "1001 EstablishCommTimeout" }, gui.rows(vars, 4));

                // stored is passed so the helper can read what the library holds for report 101.
                gui.delete_restore_close(f, "101", "RP_A", () => stored(101));
            });
        }

        [Fact]
        public void report_refusals_store_nothing()
        {
            gui.run(() =>
            {
                formReport f = gui.open<formReport>("btnReport");

                gui.text(f, "edtID", "0");
                Assert.Equal(new[] { "レポートIDの値を 0 以外の値にしてください。" }, gui.click(f, "btnOK"));
                Assert.Null(stored(0));
                // A non-numeric ID gets the same refusal as 0.
                gui.text(f, "edtID", "1a");
                Assert.Equal(new[] { "レポートIDの値を 0 以外の値にしてください。" }, gui.click(f, "btnOK"));

                gui.text(f, "edtID", "102");
                // A valid ID with an empty name brings the other message, and 102 stays unstored.
                gui.text(f, "edtName", "");
                Assert.Equal(new[] { "レポートIDまたはレポート名が設定されていません。" }, gui.click(f, "btnOK"));
                Assert.Null(stored(102));
            });
        }
    }
}
