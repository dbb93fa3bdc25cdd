/*
 * Edits the recipe IDs kept by the native library. On load it copies the library's ID/name list
 * into managed arrays, shows it in dgvList, and prepares dgvDef as an entry grid for one recipe
 * body plus name/value parameters. Edit reads one stored recipe into the ID and name boxes and
 * dgvDef; OK checks those fields, builds a native recipe structure, stores it and updates the list
 * row. Delete and restore switch the stored recipe's flag field, and the list shows a deleted
 * entry by putting "***" in its name cell. row_list, set by grid clicks, is the selected row that
 * delete, edit and OK work on.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalvoNor
{
    public partial class formRcp : Form
    {
        /// <summary>
        /// Number of parameter name/value pairs that dgvDef offers. It sets the grid's 33 rows: one
        /// body row plus 16 × 2 parameter rows.
        /// </summary>
        const int MAX_PARA = 16;

        // 親フォームのアドレス
        public formMain fm;
        /// <summary>
        /// Must be assigned before OK or delete is used, because both mark this menu as changed.
        /// </summary>
        public formVMenu f_menu;

        // DSHから取得する値
        private IntPtr list_ptr = new IntPtr();
        /// <summary>
        /// Managed copy of the native list header: the entry count and the two native pointer
        /// arrays.
        /// </summary>
        private TTEXT_DLIST text_list = new TTEXT_DLIST();

        /// <summary>
        /// Pointer buffers and the managed strings copied from them. Index i of id_list/name_list
        /// matches dgvList row i, because disp_list fills the rows in that order.
        /// </summary>
        private IntPtr[] id_ptr_list = new IntPtr[1024];
        private String[] id_list = new String[1024];
        private IntPtr[] name_ptr_list = new IntPtr[1024];
        private String[] name_list = new String[1024];

        /// <summary>
        /// Number of valid entries in id_list/name_list. put_str_id_list updates it by ref when OK
        /// adds an ID.
        /// </summary>
        private int id_count;

        private int ROW_HEIGHT = 16;
        private int ROW_MAX = 1024;
        /// <summary>
        /// Selected dgvList row. It starts at 0, matching the cell selected on load.
        /// </summary>
        int row_list;
        /// <summary>
        /// Column widths in units of 8 pixels, so 5, 12 and 16 give 40, 96 and 128 px. The array
        /// length also sets the column count.
        /// </summary>
        private int[] dgvList_size = { 5, 12, 16 };
        private String[] dgv_list_header = { "番 号", "RCPID", "名 前" };

        // 2023/05/10   追加：　DgvRcpの「値」の幅調整
        private int[] dgvDef_size = { 5, 10, 25 };
        /// <summary>
        /// Header texts for dgvDef; the value column is 25 × 8 = 200 px wide.
        /// </summary>
        private String[] dgv_def_header = { "番 号", "項目名", "値" };

        /// <summary>
        /// The constructor only builds the controls; the caller sets fm and f_menu afterwards.
        /// </summary>
        public formRcp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters. The list is fetched before setup_dgv_list and disp_list fill the
        /// grid, and dgvDef must be built before reset_all_rcp_info writes into its rows.
        /// </summary>
        private void formRcp_Load(object sender, EventArgs e)
        {
            fm.set_icon(this);
            this.Top = 0;
            this.Left = 0;

            get_rcp_id_list();
            setup_dgv_list();
            disp_list();
            // Selects the first ID cell, which agrees with row_list's starting value of 0.
            dgvList[1, 0].Selected = true;
            setup_dgv_def();
            reset_all_rcp_info();
            setup_hint();
        }

        private void formRcp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 1022 (E) GemSetが終了時にDSHのクリアAPIが複数回呼ばれる場合があるため、ここでは無効化する
        }

        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a column header reports RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            row_list = e.RowIndex;
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_list = e.RowIndex;
            // A double-click selects the row and then runs the same path as the Edit button.
            btnEdit_Click(sender, e); //edit
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the columns and blank rows, then fetches the list again and redraws it.
            setup_dgv_list();
            get_rcp_id_list();
            disp_list();
            class_lib.beep();
        }

        /// <summary>
        /// Deletes softly. It reads the stored recipe, sets flag to 1 and writes it back. On
        /// success the name cell shows "***", the marker that btnRestore and btnEdit look for.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            TRCP_INFO rcp_info = new TRCP_INFO();

            string scn = class_dgv.get_dgv_cell_str(dgvList, 1, row_list);
            // An empty ID cell is a blank row, so there is nothing to delete.
            if (scn.Trim() == "")
            {
                return;
            }

            string target_id = scn;
            string target_name = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);

            DialogResult result = MessageBox.Show("RCPID=" + scn + " 名前=" + target_name + " を削除しますか？", "確認", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                return;
            }

            int iRet = 0;
            iRet = prilavel_api.GemGetRcpInfo(0, target_id, ref rcp_info);
            if (iRet == 0)
            {
                rcp_info.flag = 1;
                iRet = prilavel_api.GemSetRcpInfo(0, ref rcp_info);

                // Releases the native memory filled by GemGetRcpInfo, once the write-back is done.
                prilavel_lib.PrilavelFreeTRCP_INFO(ref rcp_info);
            }

            if (iRet == 0)
            {
                dgvList[2, row_list].Value = "***";
            }

            set_change_flag();

            prilavel_lib.PrilavelBeep(1, 50);
        }

        /// <summary>
        /// Scans every row for "***" and takes the ID from id_list at the same index. It clears
        /// flag to 0 and writes the recipe back, then reloads the list so the real names appear
        /// again.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            TRCP_INFO rcp_info = new TRCP_INFO();

            int iRet = 0;

            for (int i = 0; i < dgvList.RowCount; i++)
            {
                if (class_dgv.get_dgv_cell_str(dgvList, 2, i) == "***")
                {
                    string target_id = id_list[i];

                    iRet = prilavel_api.GemGetRcpInfo(0, target_id, ref rcp_info);
                    if (iRet == 0)
                    {
                        rcp_info.flag = 0;
                        iRet = prilavel_api.GemSetRcpInfo(0, ref rcp_info);

                        prilavel_lib.PrilavelFreeTRCP_INFO(ref rcp_info);
                    }
                }
            }

            get_rcp_id_list();
            disp_list();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            reset_all_rcp_info();
            edtID.Focus();
        }

        private void reset_all_rcp_info()
        {
            // "RCP_" is a placeholder prefix; set_rcp_info treats a bare "RCP_" as not entered.
            edtID.Text = "RCP_";
            edtName.Text = "RCP_";

            init_dgvDef();
        }

        /// <summary>
        /// Clears the entry area first, so an empty or deleted row leaves blank fields. A row shown
        /// as "***" is refused with a message.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int iRet = 0;
            TRCP_INFO rcp_info = new TRCP_INFO();

            reset_all_rcp_info();

            string st = class_dgv.get_dgv_cell_str(dgvList, 1, row_list);
            if (st == "")
            {
                return;
            }
            if (class_dgv.get_dgv_cell_str(dgvList, 2, row_list) == "***")
            {
                MessageBox.Show("!! rcpid = " + st + " は削除されています。確認してください。");
                return;
            }

            edtID.Text = st;
            edtName.Text = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);

            iRet = prilavel_api.GemGetRcpInfo(0, st, ref rcp_info);
            if (iRet >= 0)
            {
                // Replaces the ID and name taken from the list with the values stored in the
                // recipe itself.
                setup_rcp_info(rcp_info);
            }
            prilavel_lib.PrilavelFreeTRCP_INFO(ref rcp_info);
        }

        /// <summary>
        /// Column 2 of dgvDef holds the body in row 0, the name of parameter i in row 2i+1 and its
        /// value in row 2i+2. For example, the fourth parameter (i = 3) fills rows 7 and 8.
        /// </summary>
        private void setup_rcp_info(TRCP_INFO rcp_info)
        {
            edtID.Text = class_lib.get_ptr_str(rcp_info.rcpspec);
            edtName.Text = class_lib.get_ptr_str(rcp_info.name);
            dgvDef[2, 0].Value = class_lib.get_ptr_str(rcp_info.rcpbody);

            int n = rcp_info.para_count;
            if (n > 0)
            {
                IntPtr[] para_list = new IntPtr[n];

                // Copies the n native pointers into a managed array; each is then marshalled to a
                // TRCP_PARA.
                Marshal.Copy(rcp_info.para_list, para_list, 0, n);
                for (int i = 0; i < n; i++)
                {
                    TRCP_PARA rcp_param = new TRCP_PARA();
                    rcp_param = (TRCP_PARA)Marshal.PtrToStructure(para_list[i], typeof(TRCP_PARA));

                    dgvDef[2, 2 * i + 1].Value = class_lib.get_ptr_str(rcp_param.rcpparnm);
                    dgvDef[2, 2 * i + 2].Value = class_lib.get_ptr_str(rcp_param.rcpparval);
                }
            }
        }

        /// <summary>
        /// ck_prop rejects empty boxes and set_rcp_info stores the recipe. Only when both succeed
        /// is the list row updated through put_str_id_list and the menu marked changed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 入力のチェック
            if (ck_prop() < 0)
            {
                class_lib.err_beep();
                return;
            }

            if (set_rcp_info() < 0)
            {
                class_lib.err_beep();
                return;
            }
            class_dgv.put_str_id_list(dgvList, ref row_list, edtID.Text.Trim(), edtName.Text.Trim(), ref id_count, id_list, name_list);

            class_lib.beep();
            f_menu.set_changed();
        }   

        /// <summary>
        /// Reads parameter pairs in order and stops at the first empty name; a name with no value
        /// aborts the save. Example: names in rows 1 and 3 and an empty row 5 give n = 2. It
        /// returns the library status, where a negative value means failure.
        /// </summary>
        private int set_rcp_info()
        {
            int iRet;
            TRCP_INFO rcp_info = new TRCP_INFO();

            int n = 0;

            String id, name, body;
            String[] para = new String[MAX_PARA];
            String[] val = new String[MAX_PARA];

            id = edtID.Text.Trim();
            if (id == "" || id == "RCP_")
            {
                MessageBox.Show("RCPIDを設定してください。");
                return -1;
            }

            name = edtName.Text.Trim();
            if (name == "" || name == "RCP_")
            {
                // An empty or placeholder name falls back to the ID, and the name box is updated
                // to show it.
                name = edtName.Text = id;
            }

            body = class_dgv.get_dgv_cell_str(dgvDef, 2, 0);

            for (int i = 0; i < MAX_PARA; i++)
            {
                para[i] = class_dgv.get_dgv_cell_str(dgvDef, 2, 2 * i + 1);
                if (para[i] == "")
                {
                    break;
                }
                val[i] = class_dgv.get_dgv_cell_str(dgvDef, 2, 2 * i + 2);
                if (val[i] == "")
                {
                    MessageBox.Show("ﾊﾟﾗﾒｰﾀ値が設定されていません。 " + (i + 1).ToString() +"番目");
                    return -1;
                }
                n++;
            }

            // The structure is sized for n parameters, and each one is then added in the loop
            // below.
            iRet = prilavel_lib.PrilavelInitRcpInfo(ref rcp_info, id, body, n);
            // The name is allocated here with CoTaskMem. After the store it is freed and zeroed,
            // so the later PrilavelFreeTRCP_INFO call is not handed a pointer that was already
            // released.
            rcp_info.name = Marshal.StringToCoTaskMemAnsi(name);

            for (int i = 0; i < n; i++)
            {
                iRet = prilavel_lib.PrilavelPutRcpPara(ref rcp_info, para[i], 16, val[i].Length, val[i]);
                if (iRet < 0)
                {
                    MessageBox.Show("Parameterの設定に失敗しました。 PARA " + (i + 1).ToString() + "番目");
                    return -1;
                }
            }

            iRet = prilavel_api.GemSetRcpInfo(0, ref rcp_info);
            Marshal.FreeCoTaskMem(rcp_info.name);
            rcp_info.name = IntPtr.Zero;
            prilavel_lib.PrilavelFreeTRCP_INFO(ref rcp_info);
            if (iRet < 0)
            {
                MessageBox.Show("RCP情報の設定に失敗しました。");
            }
            return iRet;
        }

        /// <summary>
        /// Checks only that the boxes are not empty, returning -1 or 0. A bare "RCP_" passes here
        /// and is caught by set_rcp_info.
        /// </summary>
        private int ck_prop()
        {
            int iRet = -1;
            String st;

            st = edtID.Text.Trim();
            if (st == "")
            {
                MessageBox.Show("RCPIDを設定してください。");
                return iRet;
            }

            st = edtName.Text.Trim();
            if (st == "")
            {
                MessageBox.Show("PP名を設定してください。");
                return iRet;
            }

            iRet = 0;
            return iRet;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            reset_all_rcp_info();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void setup_dgv_list()
        {
            // Creates dgvList with one column per entry of dgvList_size and ROW_MAX rows, then
            // sets the headers and widths.
            class_dgv.dgv_init(dgvList, dgvList_size.Length, ROW_MAX, 18, class_const.cl_TR_header);

            for (int i = 0; i < dgvList_size.Length; i++)
            {
                dgvList.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvList.Columns[i].HeaderText = dgv_list_header[i]; 
                dgvList.Columns[i].Width = dgvList_size[i] * 8;
            }

            init_dgvList();
        }

        /// <summary>
        /// Numbers every row from 1, blanks the ID and name cells and applies the colours.
        /// disp_list relies on this so that rows past id_count end up empty.
        /// </summary>
        private void init_dgvList()
        {
            for (int i = 0; i < dgvList.RowCount; i++)
            {
                dgvList.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvList.Rows[i].Height = ROW_HEIGHT;

                dgvList[0, i].Value = (i + 1).ToString();
                dgvList[1, i].Value = "";
                dgvList[2, i].Value = "";

                dgvList[0, i].Style.BackColor = class_const.cl_number;
                dgvList[1, i].Style.BackColor = class_const.cl_item;
                dgvList[2, i].Style.BackColor = class_const.cl_item;
            }
        }

        /// <summary>
        /// Returns the GemGetRcpList status; the count copied by setup_id_list is kept in id_count.
        /// </summary>
        private int get_rcp_id_list()
        {
            int iRet = prilavel_api.GemGetRcpList(0, ref list_ptr);

            // The native strings must be copied into managed strings before PrilavelFreeTTEXT_DLIST
            // releases the list. Do not move this call after the free.
            setup_id_list();

            prilavel_lib.PrilavelFreeTTEXT_DLIST(list_ptr);
            return iRet;
        }

        private int setup_id_list()
        {
            // Reads the native list header, then copies id_count pointers from each array and
            // converts each to an ANSI string.
            text_list = (TTEXT_DLIST)Marshal.PtrToStructure(list_ptr, typeof(TTEXT_DLIST));

            id_count = text_list.count;
            if (id_count > 0)
            {
                Marshal.Copy(text_list.id_list, id_ptr_list, 0, id_count);
                Marshal.Copy(text_list.name_list, name_ptr_list, 0, id_count);

                for (int i = 0; i < id_count; i++)
                {
                    id_list[i] = Marshal.PtrToStringAnsi(id_ptr_list[i]);
                    name_list[i] = Marshal.PtrToStringAnsi(name_ptr_list[i]);
                }
            }
            return id_count;
        }

        private void disp_list()
        {
            int i;

            // Rows are rewritten only when the library reported at least one ID.
            if (id_count > 0)
            {
                init_dgvList();
                for (i = 0; i < id_count; i++)
                {
                    dgvList[0, i].Value = (i + 1).ToString();
                    dgvList.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvList[1, i].Value = id_list[i];
                    dgvList[2, i].Value = name_list[i];
                }
            }
        }

        private void set_change_flag()
        {
            // Sets the menu flag directly, while OK goes through f_menu.set_changed.
            f_menu.changed = 1;
        }

        // 2023/05/10   追加
        private void setup_dgv_def()
        {
            // 3 columns and 33 rows, which is 1 + 2 × MAX_PARA.
            class_dgv.dgv_init(dgvDef, 3, 33, 18, class_const.cl_RP_header);

            for (int i = 0; i < 3;i=i+1)
            { 
                dgvDef.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvDef.Columns[i].HeaderText = dgv_def_header[i];
                dgvDef.Columns[i].Width = dgvDef_size[i] * 8; 
            }

            init_dgvDef();
        }

        /// <summary>
        /// Clears all three columns and then writes the labels in column 1: rcpbody in row 0, then
        /// ParaName-k and ParaVal-k in rows 2k-1 and 2k. For example, k = 16 uses rows 31 and 32.
        /// Column 2 gets the input colour, since that is where values are typed.
        /// </summary>
        private void init_dgvDef()
        {
            int i;
            for (i = 0; i < dgvDef.RowCount; i++)
            {
                dgvDef.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvDef.Rows[i].Height = ROW_HEIGHT;

                dgvDef[0, i].Value = (i + 1).ToString();
                dgvDef[1, i].Value = "";
                dgvDef[2, i].Value = "";

                dgvDef[0, i].Style.BackColor = class_const.cl_number;
                dgvDef[1, i].Style.BackColor = class_const.cl_item;
                dgvDef[2, i].Style.BackColor = class_const.cl_input;
            }

            // 特別処理
            dgvDef[1, 0].Value = "rcpbody";

            for (i = 0; i < MAX_PARA; i++)
            {
                dgvDef[1, 1 + 2 * i].Value = "ParaName-" + (i + 1).ToString();
                dgvDef[1, 1 + 2 * i + 1].Value = " ParaVal-" + (i + 1).ToString();
            }
        }

        /// <summary>
        /// Attaches help texts to the list grid and to each button.
        /// </summary>
        private void setup_hint()
        {
            toolTip1.SetToolTip(dgvList, "ID一覧表です。ｾﾙを選択し、編集ﾎﾞﾀﾝをｸﾘｯｸします。ﾀﾞﾌﾞﾙｸﾘｯｸで編集に進むことができます。");
            toolTip1.SetToolTip(btnRefresh, "ID一覧表を更新します。");
            toolTip1.SetToolTip(btnDel, "ID一覧表の選択IDを削除します。名前が *** 表示されます。");
            toolTip1.SetToolTip(btnRestore, "選択位置の、*** 表示の削除したIDを復活させます。");
            toolTip1.SetToolTip(btnNew, "新規IDを登録します。");
            toolTip1.SetToolTip(btnEdit, "選択されているｾﾙのIDの編集を行います。右画面に設定情報が表示されます。");
            toolTip1.SetToolTip(btnOK, "設定したID情報を内部に登録します。");
            toolTip1.SetToolTip(btnReset, "IDの情報編集画面の設定値をﾘｾｯﾄします。");
            toolTip1.SetToolTip(btnCancel, "本画面を閉じます。");
        }
    }
}
