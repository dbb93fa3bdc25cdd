/*
 * Tests the recipe editor. A recipe with a body and name and value parameter pairs is saved, read
 * back as text, reloaded, deleted and restored. Incomplete input is refused with nothing stored.
 * stored() reads para_count pointers to TRCP_PARA and appends each pair as name=value after the
 * body.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    public class rcp_test
    {
        // What the library holds for a recipe: "rcpbody name=value ... flag=N", or null.
        static string stored(string rcpspec)
        {
            TRCP_INFO info = new TRCP_INFO();
            // A negative return means no recipe with this ID, and null lets callers assert that
            // nothing was stored.
            if (prilavel_api.GemGetRcpInfo(0, rcpspec, ref info) < 0) return null;
            string s = class_lib.get_ptr_str(info.rcpbody);
            for (int i = 0; i < info.para_count; i++)
            {
                // Element i of the pointer array sits at offset i * IntPtr.Size.
                TRCP_PARA para = (TRCP_PARA)Marshal.PtrToStructure(Marshal.ReadIntPtr(info.para_list, i * IntPtr.Size), typeof(TRCP_PARA));
                s += " " + class_lib.get_ptr_str(para.rcpparnm) + "=" + class_lib.get_ptr_str(para.rcpparval);
            }
            s += " flag=" + info.flag;
            // Freed only after every pair has been read into s.
            prilavel_lib.PrilavelFreeTRCP_INFO(ref info);
            return s;
        }

        [Fact]
        public void recipe_is_saved_listed_edited_deleted_and_restored()
        {
            gui.run(() =>
            {
                formRcp f = gui.open<formRcp>("btnRcp");
                DataGridView list = gui.grid(f, "dgvList");
                DataGridView def = gui.grid(f, "dgvDef");

                gui.click(f, "btnNew");
                gui.text(f, "edtID", "RCP_A01");
                gui.text(f, "edtName", "レシピA");
                // Row 0 holds rcpbody, then each parameter takes two rows, name then value: rows 1
                // and 2, then 3 and 4.
                def[2, 0].Value = "BODY-1";
                def[2, 1].Value = "TEMP";
                def[2, 2].Value = "350";
                def[2, 3].Value = "TIME";
                def[2, 4].Value = "90";
                Assert.Empty(gui.click(f, "btnOK"));
                // The two pairs come back in grid order after the body.
                Assert.Equal("BODY-1 TEMP=350 TIME=90 flag=0", stored("RCP_A01"));
                int row = gui.row_of(list, "RCP_A01");
                Assert.Equal("レシピA", list[2, row].Value);

                gui.click(f, "btnReset");
                Assert.Equal("", class_dgv.get_dgv_cell_str(def, 2, 0));

                // This reload selects the row and presses btnEdit instead of double-clicking it.
                gui.cell_click(list, row);
                gui.click(f, "btnEdit");
                // One empty name row follows the last stored pair.
                Assert.Equal(new[] { "rcpbody BODY-1", "ParaName-1 TEMP", " ParaVal-1 350", "ParaName-2 TIME", " ParaVal-2 90", "ParaName-3 " },
                             Enumerable.Range(0, 6).Select(i => def[1, i].Value + " " + def[2, i].Value));

                // 復活 lists the name that the library stored with the recipe.
                gui.delete_restore_close(f, "RCP_A01", "レシピA", () => stored("RCP_A01"));
            });
        }

        [Fact]
        public void recipe_refusals_store_nothing()
        {
            gui.run(() =>
            {
                formRcp f = gui.open<formRcp>("btnRcp");
                DataGridView def = gui.grid(f, "dgvDef");

                gui.click(f, "btnNew");
                // Parameters set while the ID is still at the "RCP_" prefix are refused on the ID
                // first.
                def[2, 1].Value = "TEMP";
                def[2, 2].Value = "350";
                Assert.Equal(new[] { "RCPIDを設定してください。" }, gui.click(f, "btnOK"));
                Assert.Null(stored("RCP_"));

                gui.text(f, "edtID", "RCP_B01");
                // A second name with no value is refused with its position 2, and nothing is
                // stored or listed.
                def[2, 3].Value = "TIME";
                Assert.Equal(new[] { "ﾊﾟﾗﾒｰﾀ値が設定されていません。 2番目" }, gui.click(f, "btnOK"));
                Assert.Null(stored("RCP_B01"));
                Assert.Equal(-1, gui.row_of(gui.grid(f, "dgvList"), "RCP_B01"));
            });
        }
    }
}
