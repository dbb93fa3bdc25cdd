/*
 * Edits CE definitions through prilavel_api. dgvList (left) shows each CE ID and name, dgvSelRpid
 * (right) shows each report ID, and dgvRpt (middle) holds the report IDs linked to the CE being
 * edited. Load copies both native lists into managed arrays, frees the native lists, and fills the
 * grids. Edit loads a CE's linked report IDs into L_rpid_list, which Replace, Insert and Delete
 * then change at the dgvRpt row last clicked. OK marshals the ID, the name and that list into
 * ce_info for GemSetCeInfo. The click handlers store row indexes that the buttons read, and fm and
 * f_menu must be assigned before the form loads or confirms.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CalvoNor
{
public partial class formCE : Form
{
// フォームインスタンス
public formMain fm;
/// <summary>
/// Used by btnOK_Click and set_change_flag to mark data as changed, so it must be set before either
/// runs.
/// </summary>
public formVMenu f_menu;

// テーブル
// ID一覧リスト
IntPtr list_ptr = IntPtr.Zero;
TBIN_DLIST bin_list = new TBIN_DLIST();
/// <summary>
/// Starting capacity of every array below. setup_id_list reallocates the CE arrays to the CE count
/// plus 256, but the report arrays keep this size.
/// </summary>
private const int MAX_SIZE = 2048;
 
/// <summary>
/// Parallel arrays: index i holds the CE shown in dgvList row i, and btnRestore_Click relies on
/// that match.
/// </summary>
int[] id_list = new int[MAX_SIZE];
IntPtr[] name_ptr_list = new IntPtr[MAX_SIZE];
string[] name_list = new string[MAX_SIZE];

int id_count = 0;
/// <summary>
/// CE ID read from the selected row in btnEdit_Click.
/// </summary>
int t_ceid = 0;

// DataGridView for CE リストの構成
int ROW_HEIGHT = 16;
/// <summary>
/// Row count passed to the dgvList and dgvRpt setup. resize_list makes it equal current_row_size.
/// </summary>
int ROW_MAX = MAX_SIZE;
/// <summary>
/// dgvList row last clicked. Delete, Edit and OK act on this row.
/// </summary>
int row_list = 0;

// 現在の行数領域サイズ
int current_row_size = MAX_SIZE;
/// <summary>
/// Column widths in units of 8 pixels: 5, 6 and 22 give 40, 48 and 176 pixels.
/// </summary>
int[] dgvList_size = new int[] { 5, 6, 22 };
string[] dgv_list_header = new string[] { "番 号", "CEID", "名 前" };

// 選択行に登録されているＶＩＤの一覧
int L_rpid_count = 0;
/// <summary>
/// Report IDs linked to the CE being edited, in dgvRpt order. Only the first L_rpid_count entries
/// are valid.
/// </summary>
int[] L_rpid_list = new int[MAX_SIZE];
string[] L_rpname_list = new string[MAX_SIZE];

// 確定動作用のポインタ
IntPtr[] p_list = new IntPtr[MAX_SIZE];
/// <summary>
/// Reused for each OK. Its unmanaged name and report buffers are freed by free_ce_info right after
/// GemSetCeInfo.
/// </summary>
TCE_INFO ce_info = new TCE_INFO();

// 選択行
int row_L_rpid;

// report関係
int[] dgvRpt_size = new int[] { 5, 6, 22 };
string[] dgv_rpt_header = new string[] { "番 号", "RPID", "名 前" };

/// <summary>
/// Filled in btnOK_Click from the non-blank dgvRpt rows.
/// </summary>
int report_count = 0;
int[] rpt_id_list = new int[MAX_SIZE];
string[] report_name_list = new string[MAX_SIZE];

//report access
TBIN_DLIST vbin_list = new TBIN_DLIST();
/// <summary>
/// Every report ID and name from GemGetRpList. These fill dgvSelRpid.
/// </summary>
int[] rpid_list = new int[MAX_SIZE];
IntPtr[] rpname_ptr_list = new IntPtr[MAX_SIZE];
string[] rpname_list = new string[MAX_SIZE];
int rpid_count = 0;

/// <summary>
/// Set to the first report ID at load. Its 4-byte size sets the bytes per report ID that
/// btnOK_Click allocates.
/// </summary>
uint vid;
/// <summary>
/// dgvSelRpid row last clicked. It stays 0 until a click, which matches the first row that
/// disp_rp_list selects.
/// </summary>
int row_sel_vid;
/// <summary>
/// Set by get_dgv_rpid and written into L_rpid_list by Replace and Insert.
/// </summary>
int rrpid;
string rrp_name = "";

int[] dgvSelRpid_size = new int[] { 5, 6, 22 };
string[] dgvSelRpid_header = new string[] { "番 号", "RPID", "名 前" };

// method
private void resize_list()
{
	// The CE arrays are reallocated empty, so setup_id_list fills them again after this call.
	id_list = new int[current_row_size];
	name_ptr_list = new IntPtr[current_row_size];
	name_list = new string[current_row_size];
	ROW_MAX = current_row_size;

	// The linked reports being edited are kept.
	Array.Resize(ref L_rpid_list, current_row_size);
	Array.Resize(ref L_rpname_list, current_row_size);

	// Example: 10 CEs give current_row_size 266, so each of these arrays gets 266 slots.
	p_list = new IntPtr[current_row_size];
}
public formCE()
{
InitializeComponent();
}

/// <summary>
/// The steps run in order: the CE list must be loaded before disp_list reads id_count, and
/// setup_dgv_rpt must come after it, because get_ceid_list resets ROW_MAX. reset_all then clears
/// the dgvRpt rows that were just created.
/// </summary>
private void formCE_Load(object sender, EventArgs e)
{
	fm.set_icon(this);

	// サーバと同じ位置、同じサイズ
	this.Top = 0;
	this.Left = 0;

	// ceid 一覧をセットする(CSﾊﾟﾗﾒｰﾀ)
	get_ceid_list();

	// グリッドに一覧を表示
	disp_list();

	// for report
	setup_dgv_rpt();
	disp_rp_list();

	// Row 0 is expected to exist even with no CEs, since the row count passed to setup is at least
	// 256.
	dgvList[1, 0].Selected = true;

	// プログラム内のみ
	reset_all();


	// コメント
	setup_hint();
}

private void formCE_FormClosing(
	object sender,
	System.Windows.Forms.FormClosingEventArgs e)
{

}
/// <summary>
/// setup_dgv_list clears the grid before reloading, and disp_list rebuilds it again from the fresh
/// arrays.
/// </summary>
void btnRefresh_Click(object sender, EventArgs e)
{
	// dgv クリア
	setup_dgv_list();

	// ceid 一覧をセットする(CSﾊﾟﾗﾒｰﾀ)
	get_ceid_list();

	// グリッドに一覧を表示
	disp_list();

	class_lib.beep();
}

/// <summary>
/// Deletion only marks the CE: its flag is set to 1 through the API, and the grid shows *** as its
/// name.
/// </summary>
private void btnDel_Click(object sender, EventArgs e)
{
	//変数ＩＤを削除、実際の削除ではなく、テキスト文字を消すだけ
	TCE_INFO m = new TCE_INFO();

	string vid_str = class_dgv.get_dgv_cell_str(dgvList, 1, row_list);

	// A blank ID cell means an unused row, so nothing is asked or changed.
	if (vid_str.Trim() == "")
	{
		return;
	}

	int ceid = Convert.ToInt32(vid_str);
	string vname = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);

	DialogResult dr;
	dr = MessageBox.Show("ｲﾍﾞﾝﾄID=" + vid_str + " 名前=" + vname + " を削除しますか？",
					 "確認", MessageBoxButtons.YesNo);
	if (dr == DialogResult.No)	return;

	int rc = 0;

	// Get, change the flag, then set, so every other field of the CE is written back unchanged.
	// The native copy is freed only when the get succeeded.
	rc = prilavel_api.GemGetCeInfo(0, (uint)ceid, ref m);
	if (rc == 0)
	{
		m.flag = 1;
		rc = prilavel_api.GemSetCeInfo(0, ref m);
		prilavel_lib.PrilavelFreeTCE_INFO(ref m);
	}

	// rc now holds the result of the set, so *** appears only when both calls returned 0.
	if (rc == 0)
	{
		dgvList[2, row_list].Value = "***";
	}

	set_change_flag();
	prilavel_lib.PrilavelBeep(1, 50);
}
/// <summary>
/// Every row whose name is *** has its flag returned to 0. Reloading the list then brings back the
/// real names.
/// </summary>
private void btnRestore_Click(object sender, EventArgs e)
{
	// ceid 削除復活
	TCE_INFO m = new TCE_INFO();
	int rc = 0;

	for( int i=0; i<dgvList.RowCount; i++ )
	{
		string vname = class_dgv.get_dgv_cell_str(dgvList, 2, i);

		if (vname == "***")
		{
			uint va_ceid = (uint)(id_list[i]);
			rc = prilavel_api.GemGetCeInfo(0, va_ceid, ref m);
			if (rc == 0)
			{
				m.flag = 0;
				rc = prilavel_api.GemSetCeInfo(0, ref m);
				prilavel_lib.PrilavelFreeTCE_INFO(ref m);
			}
		}
	}

	get_ceid_list();
	disp_list();
}

private void btnNew_Click(object sender, EventArgs e)
{
	reset_all();
	edtID.Focus();
}

private void reset_all()
{
	init_dgvRpt();
	L_rpid_count = 0;

	edtID.Text = "1";
	edtName.Text = "CE_";
}

/// <summary>
/// init_dgvRpt clears the middle grid first, so an unused row or a failed lookup leaves it empty.
/// </summary>
private void btnEdit_Click(object sender, EventArgs e)
{
	int rc = 0;
	// ｐｏｉｎｔｅｒ経由で値を得る

	init_dgvRpt();

	string ceid_str = class_dgv.get_dgv_cell_str(dgvList, 1, row_list);
	if (ceid_str == "")	return;

	string ceid_name = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);
	if (ceid_name == "***") {
		MessageBox.Show("!! ceid = " + ceid_str + " は削除されています。確認してください。");
		return;
	}

	t_ceid = Convert.ToInt32(ceid_str);

	// レポートデータベースから、この cceid に属する ｒｐｉｄ のリストを作成する
	L_rpid_count = 0;
	// The native call writes the report IDs into L_rpid_list from index 0 and returns how many.
	// The array must hold every one.
	rc = prilavel_api.GemGetCeAllRpid(0, t_ceid, ref L_rpid_list[0]);
	if (rc > 0)
	{
		L_rpid_count = rc;

		// lv再表示
		IntPtr ptr = Marshal.AllocCoTaskMem(256);
		for (int i = 0; i < L_rpid_count; i++)
		{
			rc = prilavel_api.GemGetRpName(0, (uint)(L_rpid_list[i]), ptr);
			if (rc > 0)
			{
				L_rpname_list[i] = Marshal.PtrToStringAnsi(ptr);
			}
			else
			{
				L_rpname_list[i] = "";
			}
		}

		Marshal.FreeCoTaskMem(ptr);

		disp_dgvRptList();

		dgvRpt.Focus();
		dgvRpt[1, 0].Selected = true;
		class_lib.beep();
	}

	// 選択行のｉｄ名を得る
	string ceid_refer = class_dgv.get_dgv_cell_str(dgvList, 2, row_list);
	edtID.Text = t_ceid.ToString();
	edtName.Text = ceid_refer;
}

/// <summary>
/// The header constant is passed to dgv_init, and the loop then replaces each header text and width
/// with the ones from this class.
/// </summary>
private void setup_dgv_list()
{
	// header
	class_dgv.dgv_init(dgvList, 3, ROW_MAX, 18,
					   class_const.cl_RP_header);

	// Columns の設定
	for (int i = 0; i < 3; i++)
	{
		dgvList.Columns[i].HeaderCell.Style.Alignment
					= DataGridViewContentAlignment.MiddleCenter;
		dgvList.Columns[i].HeaderText = dgv_list_header[i];
		dgvList.Columns[i].Width = dgvList_size[i] * 8;
	}

	init_dgvList();
}

private void init_dgvList()
{
	for (int i = 0; i < dgvList.RowCount; i++)
	{
		dgvList.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dgvList.Rows[i].Height = ROW_HEIGHT;
		// Row numbers are 1-based; the ID and name cells are cleared.
		dgvList[0, i].Value = (i + 1).ToString();
		dgvList[1, i].Value = "";
		dgvList[2, i].Value = "";

		dgvList[0, i].Style.BackColor = class_const.cl_number;
		dgvList[1, i].Style.BackColor = class_const.cl_item;
		dgvList[2, i].Style.BackColor = class_const.cl_item;
	}
}

// ＲＰＩＤ一覧をセットする
int get_ceid_list()
{
	int rcount = 0;

	// ＤｓｈＡＰＩ呼出し
	rcount = prilavel_api.GemGetCeList(0, ref list_ptr);

	// This must run before the free, because name_ptr_list points into that native block until
	// PtrToStringAnsi copies each name.
	setup_id_list();

	// 一覧メモリを解放する。
	prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr);

	return rcount;
}

int setup_id_list()
{
	// 構造体名 = Marshal.PtrToStructure(ポインタ,構造体名.GetType());
	bin_list = (TBIN_DLIST)Marshal.PtrToStructure(list_ptr, typeof(TBIN_DLIST));

	// 登録件数
	id_count = bin_list.count;

	// 行数を増やす
	current_row_size = id_count + 256;
	resize_list();

	// 各変数の登録内容取得
	if (id_count > 0)
	{
		// Marchal.Copy( 配列の最初のアドレス、コピー先配列、、コピー先の最初のindex、個数
		Marshal.Copy(bin_list.id_list, id_list, 0, id_count);
		Marshal.Copy(bin_list.name_list, name_ptr_list, 0, id_count);

		for (int i = 0; i < id_count; i++)
		{
			name_list[i] = Marshal.PtrToStringAnsi(name_ptr_list[i]);
		}
	}

	return id_count;
}

/// <summary>
/// Rows from id_count onward stay blank, and OK can place new IDs there.
/// </summary>
private void disp_list()
{
	setup_dgv_list();

	if (id_count > 0)
	{
		init_dgvList();

		for (int i = 0; i < id_count; i++)
		{
			dgvList[0, i].Value = (i + 1).ToString();

			dgvList.Columns[1].DefaultCellStyle.Alignment =
					DataGridViewContentAlignment.MiddleRight;

			dgvList[1, i].Value = id_list[i].ToString();
			dgvList[2, i].Value = name_list[i];
		}
	}
}

void setup_L_rpid_list(int ceid)
{
	int rc = prilavel_api.GemGetCeAllRpid(0, ceid, ref L_rpid_list[0]);
	if (rc < 0)
	{
		L_rpid_count = 0;
		return;
	}
	else
	{
		L_rpid_count = rc;
	}
}

private void setup_dgv_rpt()
{
	// dgv設定
	class_dgv.dgv_init(dgvRpt, 3, ROW_MAX, 18,
					   class_const.cl_CE_RP_header);
	// Columns の設定
	for (int m = 0; m < 3; m++)
	{
		dgvRpt.Columns[m].HeaderCell.Style.Alignment
					= DataGridViewContentAlignment.MiddleCenter;
		dgvRpt.Columns[m].HeaderText = dgv_rpt_header[m];
		dgvRpt.Columns[m].Width = dgvRpt_size[m] * 8;
	}

	init_dgvRpt();
}

/// <summary>
/// Every row is cleared, not only the used ones, so stale rows disappear when the list gets
/// shorter.
/// </summary>
private void init_dgvRpt()
{
	for (int i = 0; i < dgvRpt.RowCount; i++)
	{
		dgvRpt.Columns[0].DefaultCellStyle.Alignment
			 = DataGridViewContentAlignment.MiddleCenter;
		dgvRpt.Rows[i].Height = ROW_HEIGHT;
		dgvRpt[0, i].Value = (i + 1).ToString();
		dgvRpt[1, i].Value = "";
		dgvRpt[2, i].Value = "";

		// 文字の配置
		dgvRpt[0, i].Style.Alignment= DataGridViewContentAlignment.MiddleCenter;
		dgvRpt[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		dgvRpt[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

		dgvRpt[0, i].Style.BackColor = class_const.cl_number;
		dgvRpt[1, i].Style.BackColor = class_const.cl_item;
		dgvRpt[2, i].Style.BackColor = class_const.cl_item;
	}
}

/// <summary>
/// Only the first L_rpid_count rows are written, so callers that shorten the list clear the grid
/// first.
/// </summary>
private void disp_dgvRptList()
{
	// rtpid_list から一覧にセットする
	for (int i = 0; i < L_rpid_count; i++)
	{
		dgvRpt[1, i].Value = L_rpid_list[i].ToString();
		dgvRpt[2, i].Value = L_rpname_list[i];
	}
}

private void btnOK_Click(object sender, EventArgs e)
{
	// write into mem
	int i;
	// テキストから切り取る
	string va_ceid = edtID.Text.Trim();
	string name = edtName.Text.Trim();
	// Both fields are needed, since GemSetCeInfo gets the name and the ID together.
	if ((va_ceid == "") || (name == ""))
	{
		MessageBox.Show("レポートIDまたはレポート名が設定されていません。");
		return;
	}

	// Text that is not a whole number within uint range gives 0, and is refused as 0.
	uint.TryParse(va_ceid, out ce_info.ceid);

	if (ce_info.ceid == 0)
	{
		MessageBox.Show("レポートIDの値を 0 以外の値にしてください。");
		return;
	}
	ce_info.name = Marshal.StringToCoTaskMemAnsi(name);

	// get report data_list
	report_count = 0;
	// The loop variables are reused for each row's ID and name. Rows missing either one are
	// skipped, so gaps in dgvRpt are closed up.
	for (i = 0; i < dgvRpt.RowCount; i++)
	{
		va_ceid = class_dgv.get_dgv_cell_str(dgvRpt, 1, i);
		name = class_dgv.get_dgv_cell_str(dgvRpt, 2, i);
		if ((va_ceid == "") || (name == ""))
		{
			continue;
		}

		rpt_id_list[report_count] = Convert.ToInt32(va_ceid);
		report_name_list[report_count++] = name;
	}

	ce_info.rp_count = report_count;

	if (report_count > 0)
	{
		// Example: 3 reports give 3 × 4 = 12 bytes, and the ints are copied as-is.
		ce_info.rpid = Marshal.AllocCoTaskMem(report_count * Marshal.SizeOf(vid));
		Marshal.Copy(rpt_id_list, 0, ce_info.rpid, report_count);

		IntPtr[] list = new IntPtr[report_count];
		for (i = 0; i < report_count; i++)
		{
			// Each name is copied to unmanaged memory, and so is this array of their pointers.
			// free_ce_info reads these pointers back through rpname and frees each one.
			list[i] = Marshal.StringToCoTaskMemAnsi(report_name_list[i]);
		}
		// One pointer slot for each name: 3 names take 24 bytes when pointers are 8 bytes.
		ce_info.rpname = Marshal.AllocCoTaskMem(report_count * IntPtr.Size);
		Marshal.Copy(list, 0, ce_info.rpname, report_count);
	}

	// set
	int rc = prilavel_api.GemSetCeInfo(0, ref ce_info);

	// DataGrid を書き換える
	free_ce_info();
	if (rc < 0)
	{
		MessageBox.Show("イベント情報の設定に失敗しました。");
		class_lib.err_beep();
		return;
	}
	// Only when the set succeeds is the typed ID and name put into dgvList and the CE arrays.
	class_dgv.put_bin_id_list(dgvList,ref row_list, edtID.Text.Trim(), edtName.Text.Trim(),
		ref id_count, id_list, name_list);

	class_lib.beep();

	f_menu.set_changed();
}

/// <summary>
/// Each pointer is zeroed after freeing, so a later OK with no reports leaves rpid and rpname at
/// zero.
/// </summary>
private void free_ce_info()
{
	if (ce_info.name != (IntPtr)0)
	{
		Marshal.FreeCoTaskMem(ce_info.name);
		ce_info.name = (IntPtr)0;
	}

	if (ce_info.rp_count > 0)
	{
		Marshal.FreeCoTaskMem(ce_info.rpid);
		ce_info.rpid = (IntPtr)0;

		IntPtr[] list = new IntPtr[ce_info.rp_count];
		// The name pointers are read back before rpname itself is freed, because they live in that
		// block.
		Marshal.Copy(ce_info.rpname, list, 0, ce_info.rp_count);
		for (int i = 0; i < ce_info.rp_count; i++)
		{
			Marshal.FreeCoTaskMem(list[i]);
		}
		Marshal.FreeCoTaskMem(ce_info.rpname);
		ce_info.rpname = (IntPtr)0;
	}
}

/// <summary>
/// Clears only the edit fields and dgvRpt; no data is sent to the API.
/// </summary>
private void btnReset_Click(object sender, EventArgs e)
{
	// プログラム内のみ
	reset_all();
}

private void btnCancel_Click(object sender, EventArgs e)
{
	Close();
}

private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
{

	// A row index of -1 is the header row and is ignored.
	if (e.RowIndex < 0)	return;
	row_list = e.RowIndex;
}

private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
{

	if (e.RowIndex < 0)	return;
	row_list = e.RowIndex;
	// A double-click stores the row and then runs Edit, just as the Edit button does.
	btnEdit_Click(sender, e);
}

private void dgvRpt_CellClick(object sender, DataGridViewCellEventArgs e)
{

	if (e.RowIndex < 0)	return;
	row_L_rpid = e.RowIndex;
}

private void dgvRpt_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
{

	if (e.RowIndex < 0)	return;
	row_L_rpid = e.RowIndex;
}

private void dgvSelRpid_CellClick(object sender, DataGridViewCellEventArgs e)
{
	if (e.RowIndex < 0)	return;
	row_sel_vid = e.RowIndex;
}

private void dgvSelRpid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
{

}

/// <summary>
/// On success, the report's ID and name are left in rrpid and rrp_name for Replace and Insert. The
/// return value only signals failure with -1.
/// </summary>
private int get_dgv_rpid()
{
	// rpid を取得する

	// rpid は数値
	string va_vid = class_dgv.get_dgv_cell_str(dgvSelRpid, 1, row_sel_vid);
	if (va_vid == "")
	{
		MessageBox.Show("変数が選択されていません。");
		return -1;
	}

	rrpid = Convert.ToInt32(va_vid);
	rrp_name = class_dgv.get_dgv_cell_str(dgvSelRpid, 2, row_sel_vid);

	return rrpid;
}

/// <summary>
/// Compacts the list in place: entries with an empty name are dropped and the rest keep their
/// order. Example: names A, "", B with count 2 become A, B. It relies on the count having already
/// been adjusted.
/// </summary>
private void update_rpid_list()
{
	int lrpid = 0;
	int i = 0;
	while (i < L_rpid_count)
	{
		if (L_rpname_list[lrpid] != "")
		{
			L_rpid_list[i] = L_rpid_list[lrpid];
			L_rpname_list[i] = L_rpname_list[lrpid];
			i++;
		}
		lrpid++;
	}
}

private void btnReplace_Click(object sender, EventArgs e)
{
	if (get_dgv_rpid() < 0)	return;

	// 置き換え
	if (class_dgv.get_dgv_cell_str(dgvRpt, 1, row_L_rpid) == "")	row_L_rpid = L_rpid_count++;

	L_rpid_list[row_L_rpid] = rrpid;
	L_rpname_list[row_L_rpid] = rrp_name;

	update_rpid_list();
	disp_dgvRptList();

	// 一行進める
	if (row_L_rpid < L_rpid_count)
	{
		dgvRpt[1, row_L_rpid + 1].Selected = true;
	}
	++row_L_rpid;

	class_lib.beep();
}

private void btnRpIns_Click(object sender, EventArgs e)
{
	// 挿入
	if (get_dgv_rpid() < 0) return;

	int row_ins = row_L_rpid;
	// When the selected row is used, entries from it to the end move down one. The loop runs from
	// the end so nothing is overwritten. Example: 10, 20, 30 with 99 inserted at row 1 gives 10,
	// 99, 20, 30.
	if (class_dgv.get_dgv_cell_str(dgvRpt, 1, row_ins) != "")
	{
		row_L_rpid = row_ins;
		for (int i = L_rpid_count; i > row_ins; i--)
		{
			L_rpid_list[i] = L_rpid_list[i - 1];
			L_rpname_list[i] = L_rpname_list[i - 1];
		}
	}
	else	row_L_rpid = L_rpid_count;

	L_rpid_list[row_L_rpid] = rrpid;
	L_rpname_list[row_L_rpid] = rrp_name;
	L_rpid_count++;

	update_rpid_list();
	disp_dgvRptList();

	// 一行進める
	if (row_L_rpid < L_rpid_count)
	{
		dgvRpt[1, row_L_rpid + 1].Selected = true;
	}
	++row_L_rpid;

	class_lib.beep();
}

private void btnRpDel_Click(object sender, EventArgs e)
{
	// 選択行を消して上を詰める
	int row_ins = row_L_rpid;
	// Blank rows hold "", so clicking Delete on them does nothing.
	if (dgvRpt[1, row_ins].Value.ToString() != "")
	{
		string rpid_str = class_dgv.get_dgv_cell_str(dgvRpt, 1, row_ins);
		string rpname = class_dgv.get_dgv_cell_str(dgvRpt, 2, row_ins);

		DialogResult dr;
		dr = MessageBox.Show("変数ID=" + rpid_str + " 名前=" + rpname + " を削除しますか？",
						 "確認", MessageBoxButtons.YesNo);
		if (dr == DialogResult.No)
		{
			return;
		}

		// Emptying the name marks the entry for update_rpid_list, which closes the gap. Example:
		// deleting row 0 of 10, 20, 30 leaves 20, 30.
		L_rpid_list[row_ins] = 0;
		L_rpname_list[row_ins] = "";
		L_rpid_count--;

		update_rpid_list();
		// The grid is cleared first because the list is now one shorter and the old last row would
		// stay.
		init_dgvRpt();
		disp_dgvRptList();

		class_lib.beep();
	}
}

private int get_rpid_list()
{
	// PrilavelAPI呼び出し
	int rcount = 0;

	// list_ptr is shared with the CE list fetch. This is safe only because each fetch frees it
	// before the next one starts.
	rcount = prilavel_api.GemGetRpList(0, ref list_ptr);

	setup_rpid_list();

	// prilavel_common_l_rpid_listリストの領域を解放する。lptrはここで初めて解放可能
	prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr);

	return rcount;
}

private int setup_rpid_list()
{
	// 構造体名 = Marshal.PtrToStructure(ポインタ,構造体名.GetType());
	vbin_list = (TBIN_DLIST)Marshal.PtrToStructure(list_ptr, typeof(TBIN_DLIST));

	// 登録件数
	rpid_count = vbin_list.count;

	// 各変数の登録内容取得
	if (rpid_count > 0)
	{
		// Marchal.Copy( 配列の最初のアドレス、コピー先配列、、コピー先の最初のindex、個数
		Marshal.Copy(vbin_list.id_list, rpid_list, 0, rpid_count);
		Marshal.Copy(vbin_list.name_list, rpname_ptr_list, 0, rpid_count);

		for (int i = 0; i < rpid_count; i++)
		{
			rpname_list[i] = Marshal.PtrToStringAnsi(rpname_ptr_list[i]);
		}
	}

	return rpid_count;
}

/// <summary>
/// The count is reset before the fetch so that a failed read leaves no old rows.
/// </summary>
private void disp_rp_list()
{
	rpid_count = 0;

	// id 一覧をセットする
	get_rpid_list();

	// dgv一覧
	init_dgvSelRpid();

	// グリッドを表示
	disp_rpid_list();

	// 初期選択
	if (rpid_count == 0)	return;
	dgvSelRpid[1, 0].Selected = true;
	vid = Convert.ToUInt32(dgvSelRpid[1, 0].Value.ToString());
}

private void init_dgvSelRpid()
{
	// グリッド初期化
	class_dgv.dgv_init(dgvSelRpid, 3, rpid_count, 18,
				   class_const.cl_EC_header);

	for (int i = 0; i < 3; i++)
	{
		dgvSelRpid.Columns[i].HeaderCell.Style.Alignment
				= DataGridViewContentAlignment.MiddleCenter;
		dgvSelRpid.Columns[i].HeaderText = dgvSelRpid_header[i];
		dgvSelRpid.Columns[i].Width = dgvSelRpid_size[i] * 8;
	}

	init_dgvSelRpid_do();
}

private void init_dgvSelRpid_do()
{
	// ports
	for (int i = 0; i < dgvSelRpid.RowCount; i++)
	{
		dgvSelRpid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dgvSelRpid.Rows[i].Height = ROW_HEIGHT;
		dgvSelRpid[0, i].Value = (i + 1).ToString();
		dgvSelRpid[1, i].Value = "";
		dgvSelRpid[2, i].Value = "";

		// 文字の配置
		dgvSelRpid[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dgvSelRpid[1, i].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		dgvSelRpid[2, i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

		dgvSelRpid[0, i].Style.BackColor = class_const.cl_number;
		// Columns 1 and 2 use cl_refer here, while dgvList and dgvRpt use cl_item.
		dgvSelRpid[1, i].Style.BackColor = class_const.cl_refer;
		dgvSelRpid[2, i].Style.BackColor = class_const.cl_refer;
	}
}

private void disp_rpid_list()
{
	// 登録してある変数リストから id 一覧にセットする
	if (rpid_count > 0)
	{
		// The grid is built a second time before it is filled.
		init_dgvSelRpid();

		for (int i = 0; i < rpid_count; i++)
		{
			dgvSelRpid[0, i].Value = (i + 1).ToString();
			dgvSelRpid[1, i].Value = rpid_list[i].ToString();
			dgvSelRpid[2, i].Value = rpname_list[i];
		}
	}
}
////////////////////////////////////////
private void set_change_flag()
{
	// Sets the flag directly, while btnOK_Click goes through f_menu.set_changed().
	f_menu.changed = 1;
}
////////////////////////////////////////
// コメント
private void setup_hint()
{
	// この一行の列リストに現在の変数定義一覧を列で表示する
	toolTip1.SetToolTip(dgvList, "ID一覧表です。ｾﾙを選択し、編集ﾎﾞﾀﾝをｸﾘｯｸします。ﾀﾞﾌﾞﾙｸﾘｯｸで編集に進むことができます。");

	// 更新ボタン
	toolTip1.SetToolTip(btnRefresh, "ID一覧表を更新します。");

	// 削除ボタン
	toolTip1.SetToolTip(btnDel, "ID一覧表の選択IDを削除します。名前が *** 表示されます。");

	// 復活ボタン
	toolTip1.SetToolTip(btnRestore, "選択位置の、*** 表示の削除したIDを復活させます。");

	// 新規ボタン
	toolTip1.SetToolTip(btnNew, "新規IDを登録します。");

	// 編集ボタン
	toolTip1.SetToolTip(btnEdit, "選択されているｾﾙのIDの編集を行います。右画面に設定情報が表示されます。");

	// 確定
	toolTip1.SetToolTip(btnOK, "設定したID情報を内部に登録します。");

	// ﾘｾｯﾄ
	toolTip1.SetToolTip(btnReset, "IDの情報編集画面の設定値をﾘｾｯﾄします。");

	// 閉じる
	toolTip1.SetToolTip(btnCancel, "本画面を閉じます。");
}
} // end of class
} // end of namespace
