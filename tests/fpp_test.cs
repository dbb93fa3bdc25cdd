/*
 * Tests the formatted process program editor. A saved FPP's definition grid is read back from the
 * library, reloaded into the grid, deleted and restored. Refused input leaves nothing stored.
 * stored() walks the native struct: ccode_list is an array of pointers to TFPP_CCODE, each with
 * its own array of pointers to TFPP_PARA. An FPP with mdln, softrev and two command codes becomes
 * "mdln softrev C1(P11,P12) C2(P21) flag=0".
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    public class fpp_test
    {
        // What the library holds for an FPP: "mdln softrev ccode(ppara,..) ... flag=N", or null.
        static string stored(string ppid)
        {
            TFPP_INFO info = new TFPP_INFO();
            // A negative return means no FPP with this ID, and null lets callers assert that
            // nothing was stored.
            if (prilavel_api.GemGetFppInfo(0, ppid, ref info) < 0) return null;
            string s = class_lib.get_ptr_str(info.mdln) + " " + class_lib.get_ptr_str(info.softrev);
            for (int i = 0; i < info.ccode_count; i++)
            {
                // Element i of a pointer array sits at offset i * IntPtr.Size, so the read works
                // in 32-bit and 64-bit processes alike.
                TFPP_CCODE code = (TFPP_CCODE)Marshal.PtrToStructure(Marshal.ReadIntPtr(info.ccode_list, i * IntPtr.Size), typeof(TFPP_CCODE));
                string[] para = Enumerable.Range(0, code.ppara_count).Select(j => class_lib.get_ptr_str(
                    ((TFPP_PARA)Marshal.PtrToStructure(Marshal.ReadIntPtr(code.ppara_list, j * IntPtr.Size), typeof(TFPP_PARA))).ppara)).ToArray();
                // E.g. ccode C1 with P11 and P12 appends " C1(P11,P12)".
                s += " " + class_lib.get_ptr_str(code.ccode) + "(" + string.Join(",", para) + ")";
            }
            s += " flag=" + info.flag;
            // Freed only after every nested pointer has been read into s.
            prilavel_lib.PrilavelFreeTFPP_INFO(ref info);
            return s;
        }

        [Fact]
        public void fpp_is_saved_listed_edited_deleted_and_restored()
        {
            gui.run(() =>
            {
                formFPP f = gui.open<formFPP>("btnFPP");
                DataGridView list = gui.grid(f, "dgvList");
                DataGridView def = gui.grid(f, "dgvDef");

                gui.click(f, "btnNew");
                gui.text(f, "edtID", "FPP_A01");
                gui.text(f, "edtName", "品種A");
                // Column 2 holds the values: rows 0 and 1 are mdln and softrev, row 2 is the first
                // ccode and rows 3 to 6 its four parameters, so row 7 starts the second ccode.
                def[2, 0].Value = "MDL-1";
                def[2, 1].Value = "1.0.2";
                def[2, 2].Value = "C1";      // ccode-1
                def[2, 3].Value = "P11";
                def[2, 4].Value = "P12";
                def[2, 7].Value = "C2";      // ccode-2
                def[2, 8].Value = "P21";
                // Empty parameter rows are left out, so C1 stores two parameters and C2 one.
                Assert.Empty(gui.click(f, "btnOK"));
                Assert.Equal("MDL-1 1.0.2 C1(P11,P12) C2(P21) flag=0", stored("FPP_A01"));
                int row = gui.row_of(list, "FPP_A01");
                Assert.True(row >= 0);

                gui.click(f, "btnReset");
                // Reset puts the ID back to the "FPP_" prefix and clears the values.
                Assert.Equal("FPP_", gui.ctl<TextBox>(f, "edtID").Text);
                Assert.Equal("", class_dgv.get_dgv_cell_str(def, 2, 0));

                gui.cell_double_click(list, row);
                Assert.Equal("FPP_A01", gui.ctl<TextBox>(f, "edtID").Text);
                // After the reload, rows without a stored value show their label with an empty
                // value, hence the trailing spaces.
                Assert.Equal(new[] { "mdln MDL-1", "softrev 1.0.2", "ccode-1 C1", " pparam-1-1 P11", " pparam-1-2 P12", " pparam-1-3 ",
                                     " pparam-1-4 ", "ccode-2 C2", " pparam-2-1 P21", " pparam-2-2 " },
                             Enumerable.Range(0, 10).Select(i => def[1, i].Value + " " + def[2, i].Value));

                // 復活 lists the name that the library stored with the FPP.
                gui.delete_restore_close(f, "FPP_A01", "品種A", () => stored("FPP_A01"));
            });
        }

        [Fact]
        public void fpp_refusals_store_nothing()
        {
            gui.run(() =>
            {
                formFPP f = gui.open<formFPP>("btnFPP");
                DataGridView list = gui.grid(f, "dgvList");

                // The FPPID left at its "FPP_" placeholder
                gui.click(f, "btnNew");
                // A value alone is not enough: an ID still at the prefix is refused before
                // anything is stored or listed.
                gui.grid(f, "dgvDef")[2, 0].Value = "MDL-9";
                Assert.Equal(new[] { "FPPIDを設定してください。" }, gui.click(f, "btnOK"));
                Assert.Null(stored("FPP_"));
                Assert.Equal(-1, gui.row_of(list, "FPP_"));

                // A delete answered No, then an edit of a deleted FPP
                gui.text(f, "edtID", "FPP_N01");
                gui.click(f, "btnOK");
                int row = gui.row_of(list, "FPP_N01");
                gui.cell_click(list, row);
                // Answering No still shows exactly one box and leaves the listed name and stored
                // flag as they were.
                Assert.Single(gui.click(f, "btnDel", DialogResult.No));
                Assert.Equal("FPP_N01", list[2, row].Value);
                // Only mdln was set, so the empty softrev gives the double space before flag.
                Assert.Equal("MDL-9  flag=0", stored("FPP_N01"));

                gui.click(f, "btnDel");
                // After a delete answered Yes, the edit is refused with one message and the ID
                // returns to the prefix.
                Assert.Equal(new[] { "!! fppid = FPP_N01 は削除されています。確認してください。" }, gui.click(f, "btnEdit"));
                Assert.Equal("FPP_", gui.ctl<TextBox>(f, "edtID").Text);
            });
        }
    }
}
