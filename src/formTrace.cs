/*
 * Edits the trace definitions kept by the native library behind prilavel_api. On load the form
 * reads the trace ID list and the SVID catalogue into fixed 1024-slot managed arrays, fills the
 * left and right grids, and clears the edit panel. Editing a trace loads its record into the text
 * boxes and into the L_vid_list/L_vname_list pair shown in dgvVar. The user then changes that pair
 * by picking SVIDs in dgvSelVid and overwriting, inserting or deleting rows. OK checks the panel,
 * writes the record back and updates the list row. The row_list, row_L_vid and row_sel_vid fields
 * carry the rows chosen by the cell-click handlers into the button handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CalvoNor
{
    public class formTrace : Form
    {
        /// <summary>
        /// formTrace_Load calls fm.set_icon, so this must be assigned before the form is shown, or
        /// loading throws a NullReferenceException.
        /// </summary>
        public formMain fm = null;

        /// <summary>
        /// Receives change notices: btnOK_Click calls set_changed and set_change_flag sets changed
        /// to 1. It must be assigned before those paths run.
        /// </summary>
        public formVMenu f_menu = null;

        /// <summary>
        /// Holds the native list pointer returned by GemGetTrList, and later by GemGetSvList. Each
        /// caller reads the list and frees it at once, so the pointer is only valid between those
        /// two steps.
        /// </summary>
        IntPtr list_ptr = new IntPtr();
        TTEXT_DLIST text_list = new TTEXT_DLIST();

        /// <summary>
        /// Parallel arrays for the trace list. The *_ptr_list arrays receive the raw native string
        /// pointers and id_list/name_list their managed copies. Only the first id_count slots are
        /// meaningful.
        /// </summary>
        IntPtr[] id_ptr_list = new IntPtr[1024];
        string[] id_list = new string[1024];
        IntPtr[] name_ptr_list = new IntPtr[1024];
        string[] name_list = new string[1024];
        int id_count;

        /// <summary>
        /// ROW_MAX matches the 1024-slot arrays. The *_size arrays give column widths in character
        /// units, turned into pixels by multiplying by 8, e.g. 12 * 8 = 96.
        /// </summary>
        int ROW_HEIGHT = 16;
        int ROW_MAX = 1024;
        int[] dgvList_size = { 5, 12, 16 };
        string[] dgv_list_header = { "番 号", "TRID", "名 前" };

        /// <summary>
        /// Row last clicked in dgvList; starts at 0 to match the first-row selection made on load.
        /// </summary>
        int row_list;

        /// <summary>
        /// SVID catalogue from GemGetSvList: numbers in vid_list, names in vname_list, vid_count
        /// valid entries.
        /// </summary>
        TBIN_DLIST vbin_list = new TBIN_DLIST();
        int[] vid_list = new int[1024];
        IntPtr[] vname_ptr_list = new IntPtr[1024];
        string[] vname_list = new string[1024];
        int vid_count;
        uint vid;
        /// <summary>
        /// Row last clicked in dgvSelVid; get_dgv_vid reads the SVID to add from this row.
        /// </summary>
        int row_sel_vid;

        /// <summary>
        /// SVIDs of the trace being edited, in trace order. Only the first L_vid_count slots count;
        /// the list operations compact the array so that no gaps appear inside that range.
        /// </summary>
        int L_vid_count;
        int[] L_vid_list = new int[1024];
        string[] L_vname_list = new string[1024];

        IntPtr[] p_list = new IntPtr[1024];

        /// <summary>
        /// Only ck_prop uses this field, to hold the trimmed trace ID as a native ANSI string.
        /// Other methods declare their own local TTRACE_INFO.
        /// </summary>
        TTRACE_INFO tr_info = new TTRACE_INFO();

        /// <summary>
        /// Target row in dgvVar for overwrite, insert and delete; overwrite and insert advance it
        /// by one after writing.
        /// </summary>
        int row_L_vid;
        int[] dgvVar_size = { 5, 6, 22 };
        string[] dgv_var_header = { "番 号", "SVID", "名 前" };
        int[] dgvSelVid_size = { 5, 6, 22 };
        string[] dgvSelVid_header = { "番 号", "SVID", "名 前" };

        /// <summary>
        /// Last SVID number and name read from dgvSelVid by get_dgv_vid.
        /// </summary>
        int vvid;
        string vv_name = "";

        private System.ComponentModel.IContainer components = null;
        private Button btnRestore;
        private Button btnCancel;
        private Button btnReset;
        private Button btnOK;
        private DataGridView dgvVar;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridView dgvList;
        private DataGridViewTextBoxColumn clmNumber;
        private DataGridViewTextBoxColumn clmItem;
        private Button btnEdit;
        private Button btnNew;
        private Button btnDel;
        private Button btnRefresh;
        private GroupBox groupBox1;
        private Label labCeon;
        private TextBox edtRepgsz;
        private Label label7;
        private TextBox edtTotSmp;
        private Label label6;
        private TextBox edtDsper;
        private Label label3;
        private TextBox edtName;
        private Label label2;
        private TextBox edtID;
        private Label label1;
        private DataGridView dgvSelVid;
        private GroupBox grpLV;
        private Button btnRpDel;
        private Button btnRpIns;
        private Button btnReplace;
        private Label label4;
        private ToolTip toolTip1;

        public formTrace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. Each grid is formatted before it is filled, because the setup
        /// methods clear every row. The edit panel is reset only after dgvVar exists, since
        /// reset_all_tr_info clears that grid.
        /// </summary>
        private void formTrace_Load(object sender, EventArgs e)
        {
            fm.set_icon(this);

            this.Top = 0;
            this.Left = 0;

            get_trid_list();
            setup_dgv_list();
            disp_list();

            disp_svid_list();
            setup_dgv_var();

            reset_all_tr_info();

            // Selects the ID cell of row 0, matching row_list's initial value.
            dgvList[1, 0].Selected = true;

            setup_hint();
        }

        private void formTrace_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Clears and reformats the grid, then rereads the list from the library and redraws it;
        /// the beep confirms the refresh.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            setup_dgv_list();
            get_trid_list();
            disp_list();

            class_lib.beep();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            TTRACE_INFO tr_info = new TTRACE_INFO();

            // The ID cell of an unused row is empty after init_dgvList, so such a row stops the
            // delete here.
            string del_id = dgvList[1, row_list].Value.ToString();

            if (del_id.Trim() == "") return;

            string id = del_id;
            string del_name = dgvList[2, row_list].Value.ToString();

            DialogResult ret = MessageBox.Show(
              "ﾄﾚｰｽID=" + del_id + " 名前=" + del_name + " を削除しますか？",
                "確認", MessageBoxButtons.YesNo);
            if (ret == DialogResult.No) return;

            // Deletion is a flag, not a removal. The record is read, its flag set to 1 and written
            // back, then the memory the library filled into the record is released. The row is
            // marked "***" only when both the read and the write return 0.
            int jdg = 0;
            jdg = prilavel_api.GemGetTrInfo(0, id, ref tr_info);
            if (jdg == 0)
            {
                tr_info.flag = 1;
                jdg = prilavel_api.GemSetTrInfo(0, ref tr_info);
                prilavel_lib.PrilavelFreeTTRACE_INFO(ref tr_info);
            }
            if (jdg == 0)
            {
                // btnRestore_Click and btnEdit_Click recognise deleted traces by this exact text.
                dgvList[2, row_list].Value = "***";
            }

            set_change_flag();

            prilavel_lib.PrilavelBeep(1, 50);
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            TTRACE_INFO tr_info = new TTRACE_INFO();

            int jdg = 0;

            // Uses id_list[i] for grid row i, which relies on disp_list placing entry i in row i.
            for (int i = 0; i < dgvList.RowCount; i++)
            {
                if (dgvList[2, i].Value.ToString() == "***")
                {
                    string id = id_list[i];
                    jdg = prilavel_api.GemGetTrInfo(0, id, ref tr_info);
                    if (jdg == 0)
                    {
                        // Clearing the flag undoes btnDel_Click. The list is then reread, so the
                        // stored names replace the "***" marks.
                        tr_info.flag = 0;
                        jdg = prilavel_api.GemSetTrInfo(0, ref tr_info);
                        prilavel_lib.PrilavelFreeTTRACE_INFO(ref tr_info);
                    }
                }
            }
            get_trid_list();
            disp_list();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            reset_all_tr_info();
            edtID.Focus();
        }

        private void reset_all_tr_info()
        {
            // "TR_" is a prefix placeholder; ck_prop treats an ID or name of exactly "TR_" as not
            // entered.
            edtID.Text     = "TR_";
            edtName.Text   = "TR_";
            edtDsper.Text  = "";
            edtTotSmp.Text = "";
            edtRepgsz.Text = "";

            init_dgvVar();
            // With the count at 0, later list operations treat every row of dgvVar as empty.
            L_vid_count = 0;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int jdg = 0;
            TTRACE_INFO tr_info = new TTRACE_INFO();

            // Clearing first means an early return below leaves an empty panel, not the fields of
            // the previous trace.
            reset_all_tr_info();

            string id = dgvList[1, row_list].Value.ToString();
            if (id == "") return;

            string s = dgvList[2, row_list].Value.ToString();
            if (s == "***")
            {
                MessageBox.Show("!! trid = " + id + " は削除されています。確認してください。");
                return;
            }

            edtID.Text   = id;
            // The name comes from the grid row, not from the record read below.
            edtName.Text = dgvList[2, row_list].Value.ToString();

            IntPtr name_buf;

            L_vid_count = 0;

            jdg = prilavel_api.GemGetTrInfo(0, id, ref tr_info);
            // The SVID array is copied into L_vid_list before PrilavelFreeTTRACE_INFO releases it.
            // One 128-byte buffer is reused for every name lookup.
            if (jdg >= 0)
            {
                // dsper arrives as a native string pointer and is converted with
                // class_lib.get_ptr_str.
                edtDsper.Text = class_lib.get_ptr_str(tr_info.dsper);
                edtTotSmp.Text = tr_info.totsmp.ToString();
                edtRepgsz.Text = tr_info.repgsz.ToString();

                L_vid_count = tr_info.svid_count;

                if (L_vid_count > 0)
                {
                    Marshal.Copy(tr_info.svid_list, L_vid_list, 0, L_vid_count);
                    name_buf = Marshal.AllocCoTaskMem(128);
                    for (int i = 0; i < L_vid_count; i++)
                    {
                        L_vname_list[i] = "";
                        jdg = prilavel_api.GemGetSvName(0, (uint)L_vid_list[i], name_buf);

                        if (jdg >= 0)
                        {
                            // If GemGetSvName fails, the name stays "". update_vid_list skips
                            // entries with an empty name.
                            L_vname_list[i] = Marshal.PtrToStringAnsi(name_buf);
                        }
                    }
                    Marshal.FreeCoTaskMem(name_buf);
                }
            }

            prilavel_lib.PrilavelFreeTTRACE_INFO(ref tr_info);

            // The grid is cleared before the copied list is drawn, so rows left over from a longer
            // previous trace do not remain.
            init_dgvVar();
            disp_dgvVarList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ck_prop() < 0)
            {
                class_lib.err_beep();
                return;
            }

            // Writes to the library only after every field passes ck_prop. The list row is then
            // added or updated from the trimmed ID and name, unless the library refused it.
            if (set_tr_info() < 0)
            {
                class_lib.err_beep();
                return;
            }

            // row_list and id_count are passed by reference, so this call may move the selection
            // and change the count kept by this form.
            class_dgv.put_str_id_list(dgvList, ref row_list, edtID.Text.Trim(), edtName.Text.Trim(),
                ref id_count, id_list, name_list);

            class_lib.beep();
            f_menu.set_changed();
        }

        /// <summary>
        /// Builds a fresh TTRACE_INFO from the panel and sends it to GemSetTrInfo. Every native
        /// block is allocated here and freed here after the call returns. The return value is the
        /// library's result, and a negative value means failure.
        /// </summary>
        private int set_tr_info()
        {
            TTRACE_INFO tr_info = new TTRACE_INFO();

            tr_info.trid = Marshal.StringToCoTaskMemAnsi(edtID.Text.Trim());
            tr_info.name = Marshal.StringToCoTaskMemAnsi(edtName.Text.Trim());

            string dsper = edtDsper.Text.Trim();
            // Pads dsper to the eight HHMMSSCC digits named on its label, e.g. "1500" becomes
            // "00001500".
            dsper = dsper.PadLeft(8, '0');
            tr_info.dsper = Marshal.StringToCoTaskMemAnsi(dsper);

            // The conversion relies on ck_prop having accepted these strings first.
            tr_info.totsmp = System.Convert.ToInt32(edtTotSmp.Text.Trim());
            tr_info.repgsz = System.Convert.ToInt32(edtRepgsz.Text.Trim());
            tr_info.svid_count = L_vid_count;

            // Allocates a native int array of L_vid_count elements, e.g. 4 × 3 = 12 bytes for
            // three SVIDs, and copies the managed list into it.
            IntPtr p_vid = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(int)) * L_vid_count);

            Marshal.Copy(L_vid_list, 0, p_vid, L_vid_count);
            tr_info.svid_list = p_vid;

            int jdg = prilavel_api.GemSetTrInfo(0, ref tr_info);

            Marshal.FreeCoTaskMem(tr_info.trid);
            Marshal.FreeCoTaskMem(tr_info.name);
            Marshal.FreeCoTaskMem(tr_info.dsper);
            Marshal.FreeCoTaskMem(tr_info.svid_list);

            if (jdg < 0)
            {
                MessageBox.Show("トレース情報の設定に失敗しました。");
            }
            return jdg;
        }

        /// <summary>
        /// Checks the panel field by field. At the first failure it shows a message and returns -1.
        /// It returns 0 only when all fields pass.
        /// </summary>
        private int ck_prop()
        {
            int jdg = -1;
            string ss;
            ss = edtID.Text.Trim();
            if (ss == "" || ss == "TR_")
            {
                System.Windows.Forms.MessageBox.Show(
                "TraceIDを設定してください。");
                return jdg;
            }
            ss = edtName.Text.Trim();
            if (ss == "" || ss == "TR_")
            {
                // A blank or placeholder name takes the ID's text, so a trace always has a name
                // when written.
                edtName.Text = edtID.Text;
            }

            // Releases the previous native ID string held in the field before replacing it.
            Marshal.FreeCoTaskMem(tr_info.trid);
            tr_info.trid = Marshal.StringToCoTaskMemAnsi(edtID.Text.Trim());

            // A trace must list at least one SVID.
            if (L_vid_count <= 0)
            {
                System.Windows.Forms.MessageBox.Show(
                "SVIDが設定されていません。");
                return jdg;
            }

            ss = edtDsper.Text.Trim();
            if (ss == "" || (class_lib.check_num_string(ss) == false))
            {
                System.Windows.Forms.MessageBox.Show(
                "dsperが設定されていません。");
                return jdg;
            }
            // totsmp must be a number above zero: "0" is refused and "5" accepted. dsper and
            // repgsz are only checked by check_num_string.
            ss = edtTotSmp.Text.Trim();
            if (ss == "" || (class_lib.check_num_string(ss) == false)
                || System.Convert.ToInt32(ss) <= 0)
            {
                System.Windows.Forms.MessageBox.Show(
                "totsmpが設定されていません。");
                return jdg;
            }
            ss = edtRepgsz.Text.Trim();
            if (ss == "" || (class_lib.check_num_string(ss) == false))
            {
                System.Windows.Forms.MessageBox.Show(
                "repgszが設定されていません。");
                return jdg;
            }

            jdg = 0;
            return jdg;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            reset_all_tr_info();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clicks on a column header report RowIndex -1 and are ignored.
        /// </summary>
        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_list = e.RowIndex;
        }

        /// <summary>
        /// Double-clicking a row selects it and opens it for editing in one step.
        /// </summary>
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_list = e.RowIndex;
            btnEdit_Click(sender, e);
        }


        /// <summary>
        /// Clicking a row in dgvVar sets the target row for overwrite, insert and delete.
        /// </summary>
        private void dgvVid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_L_vid = e.RowIndex;
        }

        private void dgvVid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_L_vid = e.RowIndex;
        }

        /// <summary>
        /// Formats dgvList with three columns and ROW_MAX rows. The widths come out as 5, 12 and 16
        /// characters × 8 = 40, 96 and 128 pixels.
        /// </summary>
        private void setup_dgv_list()
        {
            class_dgv.dgv_init(dgvList, 3, ROW_MAX, 18, class_const.cl_TR_header);

            for (int i = 0; i < 3; i++)
            {
                dgvList.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvList.Columns[i].HeaderText = dgv_list_header[i];
                dgvList.Columns[i].Width = dgvList_size[i] * 8;
            }
            init_dgvList();
        }

        /// <summary>
        /// Numbers every row from 1 and empties the ID and name cells. The empty ID cell is how the
        /// button handlers detect an unused row.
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
        /// Reads the trace list into the managed arrays and then frees the native list. The strings
        /// are copied before the free, so they stay valid afterwards.
        /// </summary>
        private int get_trid_list()
        {
            int jdg = prilavel_api.GemGetTrList(0, ref list_ptr);
            setup_id_list();
            prilavel_lib.PrilavelFreeTTEXT_DLIST(list_ptr);
            return jdg;
        }

        /// <summary>
        /// list_ptr points to a TTEXT_DLIST header whose id_list and name_list fields point to
        /// arrays of string pointers. id_count pointers are copied from each array, then each
        /// string is converted.
        /// </summary>
        private int setup_id_list()
        {
            text_list = (TTEXT_DLIST)Marshal.PtrToStructure(list_ptr,
                typeof(TTEXT_DLIST));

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
            // With no entries the grid is left as it is.
            if (id_count > 0)
            {
                init_dgvList();
                for (int i = 0; i < id_count; i++)
                {
                    dgvList[0, i].Value = (i + 1).ToString();

                    dgvList.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvList[1, i].Value = id_list[i];
                    dgvList[2, i].Value = name_list[i];
                }
            }
        }

        /// <summary>
        /// Same read, copy and free pattern as the trace list, for the SVID catalogue. When the
        /// catalogue is not empty, its first row is selected and that SVID is parsed into vid.
        /// </summary>
        private void disp_svid_list()
        {
            int jdg;

            vid_count = 0;

            jdg = prilavel_api.GemGetSvList(0, ref list_ptr);

            setup_svid_list();
            prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr);

            init_dgv_sel_sv();
            do_disp_svid_list();

            if (vid_count > 0)
            {
                dgvSelVid[1, 0].Selected = true;
                vid = System.Convert.ToUInt32(
                    dgvSelVid[1, 0].Value.ToString());
            }
        }

        /// <summary>
        /// In TBIN_DLIST the IDs are plain ints copied directly. Only the names need pointer
        /// conversion.
        /// </summary>
        private int setup_svid_list()
        {
            vbin_list = (TBIN_DLIST)Marshal.PtrToStructure(list_ptr,
                typeof(TBIN_DLIST));

            vid_count = vbin_list.count;

            if (vid_count > 0)
            {
                Marshal.Copy(vbin_list.id_list, vid_list, 0, vid_count);
                Marshal.Copy(vbin_list.name_list, vname_ptr_list, 0, vid_count);
                for (int i = 0; i < vid_count; i++)
                {
                    vname_list[i] = Marshal.PtrToStringAnsi(vname_ptr_list[i]);
                }
            }
            return vid_count;
        }

        /// <summary>
        /// GemGetRpAllVid receives a reference to L_vid_list[0] and fills the array from there. It
        /// returns the count, or a negative value, which empties the list.
        /// </summary>
        private void setup_L_vid_list(int rpid)
        {
            int jdg = prilavel_api.GemGetRpAllVid(0, rpid, ref L_vid_list[0]);
            if (jdg < 0)
            {
                L_vid_count = 0;
                return;
            }

            L_vid_count = jdg;
        }

        /// <summary>
        /// Column widths come out as 5, 6 and 22 × 8 = 40, 48 and 176 pixels.
        /// </summary>
        private void setup_dgv_var()
        {
            class_dgv.dgv_init(dgvVar, 3, ROW_MAX, 18, class_const.cl_TR_SV_header);

            for (int i = 0; i < 3; i++)
            {
                dgvVar.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvVar.Columns[i].HeaderText = dgv_var_header[i];
                dgvVar.Columns[i].Width = dgvVar_size[i] * 8;
            }
            init_dgvVar();
        }

        /// <summary>
        /// Clears every row, not only the used ones. disp_dgvVarList writes just the first
        /// L_vid_count rows, so this must run first whenever the list may have shrunk.
        /// </summary>
        private void init_dgvVar()
        {
            for (int i = 0; i < dgvVar.RowCount; i++)
            {
                dgvVar.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvVar.Rows[i].Height = ROW_HEIGHT;

                dgvVar[0, i].Value = (i + 1).ToString();
                dgvVar[1, i].Value = "";
                dgvVar[2, i].Value = "";

                dgvVar[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvVar[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvVar[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                dgvVar[0, i].Style.BackColor = class_const.cl_number;
                dgvVar[1, i].Style.BackColor = class_const.cl_item;
                dgvVar[2, i].Style.BackColor = class_const.cl_item;
            }
        }

        /// <summary>
        /// Writes the SVID and name of each entry into rows 0 to L_vid_count - 1 and leaves the
        /// rows below them untouched.
        /// </summary>
        private void disp_dgvVarList()
        {
            for (int i = 0; i < L_vid_count; i++)
            {
                dgvVar[1, i].Value = L_vid_list[i].ToString();
                dgvVar[2, i].Value = L_vname_list[i];
            }
        }

        /// <summary>
        /// Rebuilds dgvSelVid with three columns; dgvSelVid starts with no designer columns.
        /// </summary>
        private void init_dgv_sel_sv()
        {
            class_dgv.dgv_init(dgvSelVid, 3, ROW_MAX, ROW_HEIGHT, class_const.cl_EC_header);

            for (int i = 0; i < 3; i++)
            {
                dgvSelVid.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvSelVid.Columns[i].HeaderText = dgvSelVid_header[i];
                dgvSelVid.Columns[i].Width = dgvSelVid_size[i] * 8;
            }
            init_dgvSelVid_do();
        }

        /// <summary>
        /// The SVID catalogue rows use the cl_refer colour, which sets them apart from the editable
        /// grids.
        /// </summary>
        private void init_dgvSelVid_do()
        {
            for (int i = 0; i < dgvSelVid.RowCount; i++)
            {
                dgvSelVid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvSelVid.Rows[i].Height = ROW_HEIGHT;

                dgvSelVid[0, i].Value = (i + 1).ToString();
                dgvSelVid[1, i].Value = "";
                dgvSelVid[2, i].Value = "";

                dgvSelVid[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvSelVid[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvSelVid[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                dgvSelVid[0, i].Style.BackColor = class_const.cl_number;
                dgvSelVid[1, i].Style.BackColor = class_const.cl_refer;
                dgvSelVid[2, i].Style.BackColor = class_const.cl_refer;
            }
        }

        /// <summary>
        /// Runs the full grid setup again before filling, so a shorter catalogue leaves no old rows
        /// behind.
        /// </summary>
        private void do_disp_svid_list()
        {
            if (vid_count > 0)
            {
                init_dgv_sel_sv();
                for (int i = 0; i < vid_count; i++)
                {
                    dgvSelVid[0, i].Value = (i + 1).ToString();

                    dgvSelVid[1, i].Value = vid_list[i].ToString();
                    dgvSelVid[2, i].Value = vname_list[i];
                }
            }
        }

        private void dgvSelVid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            row_sel_vid = e.RowIndex;
        }

        private void dgvSelVid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Returns the chosen SVID and stores it with its name in vvid and vv_name. An empty cell
        /// gives a message and -1, which callers treat as no selection.
        /// </summary>
        private int get_dgv_vid()
        {
            string sid = dgvSelVid[1, row_sel_vid].Value.ToString();
            if (sid == "")
            {
                MessageBox.Show("変数が選択されていません。");
                return -1;
            }

            vvid = Convert.ToInt32(sid);
            vv_name = dgvSelVid[2, row_sel_vid].Value.ToString();

            return vvid;
        }

        private void set_change_flag() { f_menu.changed = 1; }

        /// <summary>
        /// Compacts the list in place and drops entries whose name is empty, keeping their order.
        /// from_i scans the source and to_i the destination until L_vid_count entries are gathered.
        /// Example: names [a,"",c] with count 2 → a stays at 0, slot 1 is skipped, c moves to 1,
        /// giving [a,c].
        /// </summary>
        private void update_vid_list()
        {
            int to_i = 0;
            int from_i = 0;
            while (to_i < L_vid_count)
            {
                if (L_vname_list[from_i] != "")
                {
                    L_vid_list[to_i] = L_vid_list[from_i];
                    L_vname_list[to_i] = L_vname_list[from_i];
                    to_i++;
                }
                from_i++;
            }
        }

        /// <summary>
        /// Overwriting an empty row adds a new entry after the last one, so the count grows.
        /// Overwriting a filled row keeps it. Afterwards the selection moves one row down, ready
        /// for the next pick.
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (get_dgv_vid() < 0) return;

            if (dgvVar[1, row_L_vid].Value.ToString() == "")
            {
                // Example: with 3 entries and an empty row 7 clicked, the SVID is written to row 3
                // and the count becomes 4.
                row_L_vid = L_vid_count;
                L_vid_count++;
            }

            L_vid_list[row_L_vid] = vvid;
            L_vname_list[row_L_vid] = vv_name;

            update_vid_list();
            disp_dgvVarList();

            if (row_L_vid < L_vid_count)
            {
                dgvVar[1, row_L_vid + 1].Selected = true;
            }
            row_L_vid++;

            class_lib.beep();
        }

        private void btnRpIns_Click(object sender, EventArgs e)
        {
            if (get_dgv_vid() < 0) return;

            int start_row = row_L_vid;

            // On a filled row, entries from start_row to the end move up one slot. The loop runs
            // from the end downward so no entry is overwritten before it is moved, e.g. [a,b,c]
            // with an insert at 1 gives [a,new,b,c]. On an empty row nothing shifts, and the new
            // entry goes after the last one.
            if (dgvVar[1, start_row].Value.ToString() != "")
            {
                row_L_vid = start_row;

                for (int i = L_vid_count - 1; i >= start_row; i--)
                {
                    L_vid_list[i + 1] = L_vid_list[i];
                    L_vname_list[i + 1] = L_vname_list[i];
                }
            }
            else
            {
                row_L_vid = L_vid_count;
            }
            L_vid_list[row_L_vid] = vvid;
            L_vname_list[row_L_vid] = vv_name;
            // The count grows in both branches, since each one adds exactly one entry.
            L_vid_count++;

            update_vid_list();

            disp_dgvVarList();
            if (row_L_vid < L_vid_count)
            {
                dgvVar[1, row_L_vid + 1].Selected = true;
            }
            row_L_vid++;

            class_lib.beep();
        }

        private void btnRpDel_Click(object sender, EventArgs e)
        {
            // Only a filled row can be deleted; clicking an empty row does nothing.
            int start_row = row_L_vid;

            if (dgvVar[1, start_row].Value.ToString() != "")
            {
                string sid = dgvVar[1, start_row].Value.ToString();
                string s_name = dgvVar[2, start_row].Value.ToString();

                DialogResult ret = MessageBox.Show(
                  "SVID=" + sid + " 名前=" + s_name + " を削除しますか？",
                    "確認", MessageBoxButtons.YesNo);
                if (ret == DialogResult.No) return;

                // Blanking the name marks the entry for update_vid_list, which then closes the
                // gap. The count drops first, so the compaction gathers exactly the remaining
                // entries.
                L_vid_list[start_row] = 0;
                L_vname_list[start_row] = "";
                L_vid_count--;

                update_vid_list();

                // Clears the whole grid first, because the old last row would otherwise stay
                // visible after the list shrinks.
                init_dgvVar();
                disp_dgvVarList();

                class_lib.beep();
            }
        }

        /// <summary>
        /// Attaches help text to the trace list grid and to each button of the list and edit
        /// panels.
        /// </summary>
        private void setup_hint()
        {
            toolTip1.SetToolTip(dgvList,
                "ID一覧表です。ｾﾙを選択し、編集ﾎﾞﾀﾝをｸﾘｯｸします。ﾀﾞﾌﾞﾙｸﾘｯｸで編集に進むことができます。");
            toolTip1.SetToolTip(btnRefresh,
                "ID一覧表を更新します。");
            toolTip1.SetToolTip(btnDel,
                "ID一覧表の選択IDを削除します。名前が *** 表示されます。");
            toolTip1.SetToolTip(btnRestore,
                "選択位置の、*** 表示の削除したIDを復活させます。");
            toolTip1.SetToolTip(btnNew,
                "新規IDを登録します。");
            toolTip1.SetToolTip(btnEdit,
                "選択されているｾﾙのIDの編集を行います。右画面に設定情報が表示されます。");
            toolTip1.SetToolTip(btnOK,
                "設定したID情報を内部に登録します。");
            toolTip1.SetToolTip(btnReset,
                "IDの情報編集画面の設定値をﾘｾｯﾄします。");
            toolTip1.SetToolTip(btnCancel,
                "本画面を閉じます。");
        }

        /// <summary>
        /// components owns toolTip1, so disposing it releases the tooltip with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their events. The grids get their final
        /// three-column layout later, from the setup methods called on load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgvVar = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.clmNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labCeon = new System.Windows.Forms.Label();
            this.edtRepgsz = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.edtTotSmp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtDsper = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvSelVid = new System.Windows.Forms.DataGridView();
            this.grpLV = new System.Windows.Forms.GroupBox();
            this.btnRpDel = new System.Windows.Forms.Button();
            this.btnRpIns = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelVid)).BeginInit();
            this.grpLV.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(113, 7);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(48, 23);
            this.btnRestore.TabIndex = 30;
            this.btnRestore.Text = "復活";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(506, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "閉じる";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(380, 7);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 23);
            this.btnReset.TabIndex = 28;
            this.btnReset.Text = "全ﾃﾞｰﾀﾘｾｯﾄ";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(302, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 27;
            this.btnOK.Text = "確定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvVar
            // 
            this.dgvVar.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvVar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dgvVar.Location = new System.Drawing.Point(291, 180);
            this.dgvVar.Name = "dgvVar";
            this.dgvVar.RowHeadersVisible = false;
            this.dgvVar.RowTemplate.Height = 21;
            this.dgvVar.Size = new System.Drawing.Size(284, 422);
            this.dgvVar.TabIndex = 26;
            this.dgvVar.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVid_CellDoubleClick);
            this.dgvVar.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVid_CellClick);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "番号";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 40;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "項目名";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dgvList
            // 
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvList.ColumnHeadersHeight = 18;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNumber,
            this.clmItem});
            this.dgvList.Location = new System.Drawing.Point(2, 37);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 21;
            this.dgvList.Size = new System.Drawing.Size(284, 565);
            this.dgvList.TabIndex = 25;
            this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            this.dgvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            // 
            // clmNumber
            // 
            this.clmNumber.HeaderText = "番号";
            this.clmNumber.Name = "clmNumber";
            this.clmNumber.ReadOnly = true;
            this.clmNumber.Width = 40;
            // 
            // clmItem
            // 
            this.clmItem.HeaderText = "項目名";
            this.clmItem.Name = "clmItem";
            this.clmItem.ReadOnly = true;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(223, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(48, 23);
            this.btnEdit.TabIndex = 24;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(168, 7);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(48, 23);
            this.btnNew.TabIndex = 23;
            this.btnNew.Text = "新規";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(58, 7);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(48, 23);
            this.btnDel.TabIndex = 22;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(4, 7);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(48, 23);
            this.btnRefresh.TabIndex = 21;
            this.btnRefresh.Text = "更新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.labCeon);
            this.groupBox1.Controls.Add(this.edtRepgsz);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.edtTotSmp);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.edtDsper);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.edtName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.edtID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(291, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 143);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "トレース";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(50, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "ｻｲｽﾞ";
            // 
            // labCeon
            // 
            this.labCeon.AutoSize = true;
            this.labCeon.Location = new System.Drawing.Point(185, 65);
            this.labCeon.Name = "labCeon";
            this.labCeon.Size = new System.Drawing.Size(95, 12);
            this.labCeon.TabIndex = 14;
            this.labCeon.Text = "HHMMSSCC(8桁)";
            // 
            // edtRepgsz
            // 
            this.edtRepgsz.Location = new System.Drawing.Point(87, 114);
            this.edtRepgsz.Name = "edtRepgsz";
            this.edtRepgsz.Size = new System.Drawing.Size(96, 19);
            this.edtRepgsz.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 115);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "ﾚﾎﾟｰﾄｸﾞﾙｰﾌﾟ";
            // 
            // edtTotSmp
            // 
            this.edtTotSmp.Location = new System.Drawing.Point(87, 88);
            this.edtTotSmp.Name = "edtTotSmp";
            this.edtTotSmp.Size = new System.Drawing.Size(96, 19);
            this.edtTotSmp.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "合計ｻﾝﾌﾟﾙ数";
            // 
            // edtDsper
            // 
            this.edtDsper.Location = new System.Drawing.Point(86, 62);
            this.edtDsper.Name = "edtDsper";
            this.edtDsper.Size = new System.Drawing.Size(96, 19);
            this.edtDsper.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "時間周期";
            // 
            // edtName
            // 
            this.edtName.Location = new System.Drawing.Point(58, 38);
            this.edtName.Name = "edtName";
            this.edtName.Size = new System.Drawing.Size(139, 19);
            this.edtName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "名前";
            // 
            // edtID
            // 
            this.edtID.Location = new System.Drawing.Point(58, 14);
            this.edtID.Name = "edtID";
            this.edtID.Size = new System.Drawing.Size(139, 19);
            this.edtID.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ﾄﾚｰｽID";
            // 
            // dgvSelVid
            // 
            this.dgvSelVid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSelVid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelVid.Location = new System.Drawing.Point(581, 71);
            this.dgvSelVid.MultiSelect = false;
            this.dgvSelVid.Name = "dgvSelVid";
            this.dgvSelVid.RowHeadersVisible = false;
            this.dgvSelVid.RowTemplate.Height = 21;
            this.dgvSelVid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSelVid.Size = new System.Drawing.Size(284, 531);
            this.dgvSelVid.TabIndex = 33;
            this.dgvSelVid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelVid_CellClick);
            // 
            // grpLV
            // 
            this.grpLV.Controls.Add(this.btnRpDel);
            this.grpLV.Controls.Add(this.btnRpIns);
            this.grpLV.Controls.Add(this.btnReplace);
            this.grpLV.Location = new System.Drawing.Point(581, 6);
            this.grpLV.Name = "grpLV";
            this.grpLV.Size = new System.Drawing.Size(284, 60);
            this.grpLV.TabIndex = 32;
            this.grpLV.TabStop = false;
            this.grpLV.Text = "ﾄﾚｰｽ対象にするSVIDの選択";
            // 
            // btnRpDel
            // 
            this.btnRpDel.Location = new System.Drawing.Point(162, 27);
            this.btnRpDel.Name = "btnRpDel";
            this.btnRpDel.Size = new System.Drawing.Size(59, 23);
            this.btnRpDel.TabIndex = 13;
            this.btnRpDel.Text = "削除";
            this.btnRpDel.UseVisualStyleBackColor = true;
            this.btnRpDel.Click += new System.EventHandler(this.btnRpDel_Click);
            // 
            // btnRpIns
            // 
            this.btnRpIns.Location = new System.Drawing.Point(84, 27);
            this.btnRpIns.Name = "btnRpIns";
            this.btnRpIns.Size = new System.Drawing.Size(59, 23);
            this.btnRpIns.TabIndex = 12;
            this.btnRpIns.Text = "挿入";
            this.btnRpIns.UseVisualStyleBackColor = true;
            this.btnRpIns.Click += new System.EventHandler(this.btnRpIns_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(6, 27);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(59, 23);
            this.btnReplace.TabIndex = 11;
            this.btnReplace.Text = "上書き";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // formTrace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 603);
            this.Controls.Add(this.dgvSelVid);
            this.Controls.Add(this.grpLV);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvVar);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnRefresh);
            this.Name = "formTrace";
            this.Text = "Trace\u3000トレースIDの定義";
            this.Load += new System.EventHandler(this.formTrace_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formTrace_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelVid)).EndInit();
            this.grpLV.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
