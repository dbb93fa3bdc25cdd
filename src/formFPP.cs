/*
 * Lists the FPP IDs that the prilavel_api layer returns and lets the user edit one of them in a
 * second grid, then write it back, mark it deleted or restore it. get_fpp_id_list copies the
 * native list into id_list and name_list, and disp_list shows them in dgvList. The row picked in
 * dgvList (row_list) drives Edit and Delete. Edit loads a TFPP_INFO into dgvDef with
 * setup_fpp_info, and OK rebuilds one from dgvDef with set_fpp_info before calling GemSetFppInfo.
 * In dgvDef, rows 0 and 1 hold mdln and softrev, and each ccode i owns a block of five rows
 * starting at row 5*i+2.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CalvoNor;

namespace CalvoNor
{
    public partial class formFPP : System.Windows.Forms.Form
    {
        /// <summary>
        /// Load calls fm.set_icon, so the caller must assign this before the form is shown.
        /// </summary>
        public formMain fm;
        /// <summary>
        /// Must also be set by the caller: Delete, OK and set_change_flag write to it to report
        /// that data changed.
        /// </summary>
        public formVMenu f_menu;

        const int MAX_CCODE = 8;
        const int MAX_PARA = 8;

        /// <summary>
        /// Native list filled by GemGetFppList; it is released in get_fpp_id_list right after its
        /// strings have been copied out.
        /// </summary>
        IntPtr list_ptr;
        TTEXT_DLIST text_list;
        /// <summary>
        /// The four arrays are sized 1024, the same as ROW_MAX; slot i of id_list and name_list
        /// matches grid row i of dgvList.
        /// </summary>
        IntPtr[] id_ptr_list = new IntPtr[1024];
        string[] id_list = new string[1024];
        IntPtr[] name_ptr_list = new IntPtr[1024];
        string[] name_list = new string[1024];
        /// <summary>
        /// Number of valid entries in id_list and name_list; disp_list and btnOK_Click read it.
        /// </summary>
        int id_count;

        int ROW_HEIGHT = 16;
        int ROW_MAX = 1024;

        /// <summary>
        /// Index of the dgvList row that Edit and Delete act on; it starts at 0 and only changes on
        /// a cell click or on OK.
        /// </summary>
        int row_list;

        /// <summary>
        /// Column widths in units of 8 pixels, so 12 gives a 96-pixel FPPID column.
        /// </summary>
        int[] dgvList_size = { 5, 12, 16 };
        string[] dgv_list_header ={"番 号", "FPPID", "名 前"};

        int[] dgvDef_size = { 5, 10, 25 };
        string[] dgv_def_header = { "番 号", "項目名", "値" };

        public formFPP()
        {
            InitializeComponent();
        }

        private void formFPP_Load(object sender, EventArgs e)
        {
            // Load order matters: the ID list is fetched first, then dgvList is built and filled,
            // and dgvDef is built before reset_all_fpp_info writes into its cells.
            fm.set_icon(this);

            Top = 0;
            Left = 0;

            get_fpp_id_list();

            setup_dgv_list();
            disp_list();
            // dgvList always has ROW_MAX rows after setup_dgv_list, so row 0 exists even when no
            // IDs came back.
            dgvList[1, 0].Selected = true;

            setup_dgv_def();

            reset_all_fpp_info();

            setup_hint();
        }

        private void formFPP_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            row_list = e.RowIndex;
        }

        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_list = e.RowIndex;

            // Reuses the Edit button handler, so a double-click behaves the same as selecting a
            // row and clicking Edit.
            btnEdit_Click(sender, e);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The grid is cleared first: disp_list writes nothing when id_count is 0, so without
            // this step an empty result would leave the old rows on screen.
            setup_dgv_list();
            get_fpp_id_list();
            disp_list();

            class_lib.beep();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int rsl;

            TFPP_INFO fpp_info = new TFPP_INFO();

            // Column 1 holds the FPPID and column 2 the name; a blank ID means an empty row was
            // selected.
            string id = class_dgv.get_dgv_cell_str(dgvList, 1, row_list);

            if (id.Trim() == "")
            {
                return;
            }

            string n_id = id;
            string name = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);

            DialogResult ans = MessageBox.Show("FPPID=" + id + " 名前=" + name +" を削除しますか？", "確認", MessageBoxButtons.YesNo);

            if (ans == DialogResult.No)
            {
                return;
            }

            rsl = 0;
            // The ID is deleted by setting flag to 1 on the stored record, not by removing it;
            // btnRestore_Click sets it back to 0.
            rsl = prilavel_api.GemGetFppInfo(0, n_id, ref fpp_info);
            if (rsl == 0)
            {
                fpp_info.flag = 1;
                rsl = prilavel_api.GemSetFppInfo(0, ref fpp_info);
                prilavel_lib.PrilavelFreeTFPP_INFO(ref fpp_info);
            }
            
            // The "***" marker in the name cell is what btnRestore_Click and btnEdit_Click later
            // check.
            if (rsl == 0)
            {
                dgvList[2, row_list].Value = "***";
            }

            // Runs even when the get or set call failed.
            set_change_flag();

            prilavel_lib.PrilavelBeep(1, 50);
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            int rsl;
            string id;

            TFPP_INFO fpp_info = new TFPP_INFO();
            rsl = 0;

            // Acts on every row whose name shows "***", not only the selected one.
            for (int i = 0; i < dgvList.RowCount; i++)
            {
                if (class_dgv.get_dgv_cell_str(dgvList, 2, i) == "***")
                {
                    // The ID comes from id_list, not from the grid, which relies on grid row i
                    // matching id_list[i].
                    id = id_list[i];
                    rsl = prilavel_api.GemGetFppInfo(0, id, ref fpp_info);
                    if (rsl == 0)
                    {
                        fpp_info.flag = 0;
                        rsl = prilavel_api.GemSetFppInfo(0, ref fpp_info);
                        prilavel_lib.PrilavelFreeTFPP_INFO(ref fpp_info);
                    }
                }
            }
            // Reloading replaces the "***" markers with the names the API now returns.
            get_fpp_id_list();
            disp_list();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            reset_all_fpp_info();
            edtID.Focus();
        }

        private void reset_all_fpp_info()
        {
            // "FPP_" is a default prefix; set_fpp_info refuses to save an ID left exactly as
            // "FPP_".
            edtID.Text = "FPP_";
            edtName.Text = "FPP_";

            init_dgvDef();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int rsl = 0;

            TFPP_INFO fpp_info = new TFPP_INFO();

            // The edit panel is cleared first, so nothing from the previous record is left in it
            // when the load stops early or the record has fewer ccodes.
            reset_all_fpp_info();

            string id = class_dgv.get_dgv_cell_str(dgvList, 1, row_list);
            if (id == "")
            {
                return;
            }

            string name = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);
            // Deleted entries cannot be edited until they are restored.
            if (name == "***")
            {
                MessageBox.Show("!! fppid = " + id + " は削除されています。確認してください。");
                return;
            }

            edtID.Text = id;
            edtName.Text = dgvList[2, row_list].Value.ToString();

            rsl = prilavel_api.GemGetFppInfo(0, id, ref fpp_info);
            // Any result of 0 or more is taken as success here, while Delete and Restore need
            // exactly 0.
            if (rsl >= 0)
            {
                setup_fpp_info(fpp_info);
            }
        }

        private void setup_fpp_info(TFPP_INFO fpp_info)
        {
            int i, j;

            edtID.Text = class_lib.get_ptr_str(fpp_info.ppid);          //ﾌﾟﾛｸﾞﾗﾑ番号
            edtName.Text = class_lib.get_ptr_str(fpp_info.name);        //品種名

            dgvDef[2, 0].Value = class_lib.get_ptr_str(fpp_info.mdln);
            dgvDef[2, 1].Value = class_lib.get_ptr_str(fpp_info.softrev);

            int ccode_count = fpp_info.ccode_count;

            if (ccode_count > 0)
            {
                // ccode_list is a native array of pointers, each pointing to a TFPP_CCODE.
                IntPtr[] ppccode_list = new IntPtr[ccode_count];
                Marshal.Copy(fpp_info.ccode_list, ppccode_list, 0, ccode_count);            //中身はTFPP_CCODE

                for (i = 0; i < ccode_count; i++)
                {
                    TFPP_CCODE ccode_data = new TFPP_CCODE();
                    ccode_data = (TFPP_CCODE)Marshal.PtrToStructure(ppccode_list[i], typeof(TFPP_CCODE));

                    // Row layout: for ccode index 1 the ccode goes in row 5*1+2 = 7 and its
                    // parameters in rows 8 to 11.
                    dgvDef[2, 5 * i + 2].Value = class_lib.get_ptr_str(ccode_data.ccode);

                    int ppara_count = ccode_data.ppara_count;
                    if (ppara_count > 0)
                    {
                        IntPtr[] ppara_list = new IntPtr[ppara_count];
                        Marshal.Copy(ccode_data.ppara_list, ppara_list, 0, ppara_count);

                        for (j = 0; j < ppara_count; j++)
                        {
                            TFPP_PARA para_info = new TFPP_PARA();
                            para_info = (TFPP_PARA)Marshal.PtrToStructure(ppara_list[j], typeof(TFPP_PARA));

                            dgvDef[2, 5 * i + 3 + j].Value = class_lib.get_ptr_str(para_info.ppara);

                            // Each parameter string is freed once it has been copied into the
                            // grid, and the parameter pointer array is freed after the inner loop.
                            prilavel_lib.PrilavelFreeMem(para_info.ppara);
                        }
                    }

                    prilavel_lib.PrilavelFreeMem(ccode_data.ppara_list);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ck_prop() < 0)
            {
                class_lib.err_beep();
                return;
            }
            if (set_fpp_info() < 0)
            {
                class_lib.err_beep();
                return;
            }

            // Updates the list grid from the saved ID and name, and may change row_list and
            // id_count through the ref arguments.
            class_dgv.put_str_id_list(dgvList, ref row_list, edtID.Text.Trim(), edtName.Text.Trim(), ref id_count,
                                        id_list, name_list);
            class_lib.beep();
            f_menu.set_changed();
        }

        /// <summary>
        /// Builds a native TFPP_INFO from edtID, edtName and dgvDef and stores it; returns a
        /// negative value on failure, and the caller stops there.
        /// </summary>
        private int set_fpp_info()
        {
            int rsl;
            TFPP_INFO fpp_info = new TFPP_INFO();

            int ccode_count = 0;
            string s_id, s_name;
            string mdln, softrev;
            string[] ccode = new string[MAX_CCODE];
            string[] ppara = new string[MAX_PARA];

            s_id = edtID.Text.Trim();
            // ck_prop accepts the "FPP_" defaults, so this is where an unchanged ID is rejected.
            if (s_id == "" || s_id == "FPP_")
            {
                MessageBox.Show("FPPIDを設定してください。");
                return -1;
            }

            s_name = edtName.Text.Trim();
            // A blank or default name is replaced by the ID, and the text box is updated to match.
            if (s_name == "" || s_name == "FPP_")
            {
                edtName.Text = s_name = s_id;
            }

            mdln = class_dgv.get_dgv_cell_str(dgvDef, 2, 0);
            softrev = class_dgv.get_dgv_cell_str(dgvDef, 2, 1);

            // ccodes are read in order and counting stops at the first blank ccode row: if ccode-1
            // and ccode-2 are filled and ccode-3 is empty, ccode_count is 2 and later blocks are
            // ignored.
            for (int i = 0; i < MAX_CCODE; i++)
            {
                ccode[i] = class_dgv.get_dgv_cell_str(dgvDef, 2, 5 * i + 2);
                if (ccode[i] == "")
                {
                    break;
                }

                ccode_count++;
            }

            //ﾒﾓﾘ確保
            prilavel_lib.PrilavelInitFppInfo(ref fpp_info, s_id, mdln, softrev, ccode_count);
            // The name is allocated here with CoTaskMem, apart from the fields set by
            // PrilavelInitFppInfo, and is freed here after the store call.
            fpp_info.name = Marshal.StringToCoTaskMemAnsi(s_name);     //品種名

            for (int i = 0; i < ccode_count; i++)
            {
                int ppara_count = 0;

                string[] para = new string[MAX_CCODE];

                // Up to four parameters per ccode, also cut off at the first blank: rows 3 and 4
                // filled and row 5 empty give ppara_count 2, and row 6 is ignored.
                for (int j = 0; j < 4; j++)
                {
                    para[j] = class_dgv.get_dgv_cell_str(dgvDef, 2, 5 * i + 3 + j);
                    if (para[j] == "")
                    {
                        break;
                    }

                    ppara_count++;
                }

                // The count passed here sets how many parameters PrilavelPutFppPParaInfo is then
                // called with for ccode index i.
                rsl = prilavel_lib.PrilavelPutFppCCode(ref fpp_info, 16, ccode[i].Length, ccode[i].Length + 1, ccode[i], ppara_count);
                if (rsl < 0)
                {
                    MessageBox.Show("CCODEの設定に失敗しました。 " + (i + 1).ToString() + "番目");
                    return -1;
                }

                for (int j = 0; j < ppara_count; j++)
                {
                    rsl = prilavel_lib.PrilavelPutFppPParaInfo(ref fpp_info, i, 16, para[j].Length, para[j].Length + 1, para[j]);
                    if (rsl < 0)
                    {
                        MessageBox.Show("Parameterの設定に失敗しました。 " + "CCODE " + (i + 1).ToString() + "番目 PARA " + (j + 1).ToString() + "番目");
                        return -1;
                    }
                }
            }

            rsl = prilavel_api.GemSetFppInfo(0, ref fpp_info);
            // The name is freed and set to zero before the rest of the struct is released, so the
            // struct holds no pointer to freed memory.
            Marshal.FreeCoTaskMem(fpp_info.name);
            fpp_info.name = IntPtr.Zero;
            prilavel_lib.PrilavelFreeTFPP_INFO(ref fpp_info);
            if (rsl < 0)
            {
                MessageBox.Show("FPP情報の設定に失敗しました。");
            }
            return rsl;
        }

        //妥当性チェック
        private int ck_prop()
        {
            // Returns 0 only when both the ID and the name are non-blank, and -1 otherwise after
            // showing which field is missing.
            int rsl = -1;
            string s_id = edtID.Text.Trim();

            if(s_id == "")
            {
                MessageBox.Show("FPPIDを設定してください。");
            }
            else
            {
                // s_id is reused here to hold the name.
                s_id = edtName.Text.Trim();
                if (s_id == "")
                {
                    MessageBox.Show("PP名を設定してください。");
                }
                else
                {
                    rsl = 0;
                }
            }

            return rsl;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            reset_all_fpp_info();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void setup_dgv_list()
        {
            /* 初期設定 */
            class_dgv.dgv_init(dgvList, 3, ROW_MAX, 18, class_const.cl_TR_header);

            for (int i = 0; i < 3; i++)
            {
                dgvList.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvList.Columns[i].HeaderText = dgv_list_header[i];
                // Widths are in units of 8 pixels, as for dgvList_size.
                dgvList.Columns[i].Width = dgvList_size[i] * 8;
            }

            init_dgvList();
       }

        //DataGridView 初期化
        private void init_dgvList()
        {
            // Clears every row and gives each one a 1-based number, so rows past id_count stay
            // blank when the list is shown.
            for (int i = 0; i < dgvList.RowCount; i++)
            {
                /* 初期設定 */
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

        //FPPID_一覧獲得
        private int get_fpp_id_list()
        {
            int rsl;
            // The return code is passed on to the caller; setup_id_list reads list_ptr whatever
            // the result.
            rsl = prilavel_api.GemGetFppList(0, ref list_ptr);

            setup_id_list();

            // Safe to free here because setup_id_list has already copied every string into managed
            // arrays.
            prilavel_lib.PrilavelFreeTTEXT_DLIST(list_ptr);

            return rsl;
        }

        private int setup_id_list()
        {
            // The native list holds a count and two parallel pointer arrays, one for IDs and one
            // for names.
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

        //IDリスト表示
        private void disp_list()
        {
            // When the count is 0 the grid is left as it was, so callers clear it first.
            if (id_count > 0)
            {
                init_dgvList();

                for(int i=0; i < id_count; i++)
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
            // Sets the flag directly, where btnOK_Click calls f_menu.set_changed instead.
            f_menu.changed = 1;
        }

        private void setup_dgv_def()
        {
            /* 初期設定 */
            class_dgv.dgv_init(dgvDef, 3, 24, 18, class_const.cl_RP_header);

            // dgvDef gets 24 rows; the fixed layout uses rows 0 to 21, that is two header rows
            // plus four blocks of five.
            for (int i = 0; i < 3; i++)
            {
                dgvDef.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvDef.Columns[i].HeaderText = dgv_def_header[i];
                dgvDef.Columns[i].Width = dgvDef_size[i] * 8;
            }

            init_dgvDef();
        }

        //DataGridView 初期化
        private void init_dgvDef()
        {
            int i, j;
            for (i = 0; i < dgvDef.RowCount; i++)
            {
                /* 初期設定 */
                dgvDef.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dgvDef.Rows[i].Height = ROW_HEIGHT;

                dgvDef[0, i].Value = (i + 1).ToString();
                dgvDef[1, i].Value = "";
                dgvDef[2, i].Value = "";

                dgvDef[0, i].Style.BackColor = class_const.cl_number;
                dgvDef[1, i].Style.BackColor = class_const.cl_item;
                dgvDef[2, i].Style.BackColor = class_const.cl_input;
            }

            // Column 1 holds fixed labels; only column 2, colored cl_input, holds values that the
            // user enters.
            dgvDef[1, 0].Value = "mdln";
            dgvDef[1, 1].Value = "softrev";

            for (i = 0; i < 4; i++)
            {
                dgvDef[1, 5 * i + 2].Value = "ccode-" + (i + 1).ToString();
                for (j = 0; j < 4; j++)
                {
                    dgvDef[1, 5 * i + 3 + j].Value = " pparam-" + (i + 1).ToString() + "-" + (j + 1).ToString();
                }
            }
        }

        private void setup_hint()
        {
            // Tooltips for the list grid and for each button.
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
