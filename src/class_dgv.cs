/*
 * Static helpers that set up a DataGridView as a fixed-size table and keep an ID list in step with
 * it. dgv_init fixes the row count up front. Because of that, the list helpers write straight into
 * row n of the grid, and id_count must stay below both the row count and the array lengths. Both
 * list helpers find or append the ID in the first id_count entries, then share put_row. put_row
 * writes the 1-based number, ID and name into that row and passes the row back through row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalvoNor
{
    public class class_dgv
    {
        // DataGridView の列数、行数、ヘッダの高さと色を設定する
        public static void dgv_init(DataGridView dgv, int col_count, int row_count, int header_height, Color header_color)
        {
            // Turned off before RowCount is set, so the grid holds exactly row_count rows with no
            // extra new-row line.
            dgv.AllowUserToAddRows = false;
            dgv.Rows.Clear();
            dgv.ColumnCount = col_count;
            dgv.RowCount = row_count;

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersHeight = header_height;
            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = header_color;

            // 16ドットの行でも文字が表示されるように上下の余白を詰める
            dgv.DefaultCellStyle.Padding = new Padding(0, -2, 0, -2);
        }

        // セルの文字列を得る ( 空のセル、表にない行は空白 )
        public static string get_dgv_cell_str(DataGridView dgv, int col, int row)
        {
            // Rows outside the grid, such as -1 from a column header click, give an empty string
            // instead of an exception; col is not checked.
            if (row < 0 || row >= dgv.RowCount)
            {
                return "";
            }
            object value = dgv[col, row].Value;
            if (value == null)
            {
                return "";
            }
            return value.ToString();
        }

        // 文字列IDの一覧へ登録する ( 登録済みIDはその行を更新、未登録なら最後に追加 )
        public static void put_str_id_list(DataGridView dgv, ref int row, string id, string name,
                                           ref int id_count, string[] id_list, string[] name_list)
        {
            // Searches only the first id_count entries, so old values past the count never match;
            // e.g. with ids A,B and count 2, B updates row 1 and C is appended at row 2.
            int n = Array.IndexOf(id_list, id, 0, id_count);
            if (n < 0)
            {
                // Post-increment: n takes the old count as the new slot, and the count grows by
                // one only for an ID not found.
                n = id_count++;
            }
            id_list[n] = id;
            name_list[n] = name;
            put_row(dgv, ref row, n, id, name);
        }

        // 数値IDの一覧へ登録する
        public static void put_bin_id_list(DataGridView dgv, ref int row, string id, string name,
                                           ref int id_count, int[] id_list, string[] name_list)
        {
            // Convert.ToInt32 throws on non-digit or out-of-range text; writing value.ToString()
            // to the grid shows "007" as "7".
            int value = Convert.ToInt32(id);
            int n = Array.IndexOf(id_list, value, 0, id_count);
            if (n < 0)
            {
                n = id_count++;
            }
            id_list[n] = value;
            name_list[n] = name;
            put_row(dgv, ref row, n, value.ToString(), name);
        }

        /// <summary>
        /// The grid row is the list index, so entry n shows number n + 1; row receives n for the
        /// caller.
        /// </summary>
        private static void put_row(DataGridView dgv, ref int row, int n, string id, string name)
        {
            dgv[0, n].Value = (n + 1).ToString();
            dgv[1, n].Value = id;
            dgv[2, n].Value = name;
            row = n;
        }
    }
}
