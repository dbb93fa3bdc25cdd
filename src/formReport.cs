/*
 * Edits report definitions held by the prilavel_api library across three grids. dgvList lists the
 * reports, dgvVar holds the variables linked to the report being edited, and dgvSelVid lists the
 * EC, SV or DV variables that can be linked. Each library list is read the same way: the call
 * returns a TBIN_DLIST pointer in list_ptr, the ids and names are copied into managed arrays, and
 * then the list is freed. Edit loads a report's VIDs into L_vid_list and L_vname_list, Replace,
 * Insert and Delete change those arrays at the row cursor row_L_vid, and OK reads dgvVar back,
 * marshals it into rp_info and stores it with GemSetRpInfo. Cell clicks set the shared cursors
 * row_list, row_L_vid and row_sel_vid, which the buttons then act on.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CalvoNor
{
    public partial class formReport : Form
    {

        /// <summary>
        /// Starting capacity of every buffer before the first report list is fetched; after that,
        /// resize_list uses the fetched count plus 256.
        /// </summary>
        const int            MAX_SIZE =  2048;
        /// <summary>
        /// Receives a TBIN_DLIST pointer from the library for the report list and for the EC, SV
        /// and DV lists alike; it is read only between the list call and PrilavelFreeTBIN_DLIST.
        /// </summary>
        private   IntPtr       list_ptr ;
        /// <summary>
        /// Managed copy of the list header; its id_list and name_list fields still point into
        /// library memory.
        /// </summary>
        private   TBIN_DLIST   bin_list ;

        /// <summary>
        /// formReport_Load calls fm.set_icon, so fm must be assigned before the form is loaded.
        /// </summary>
        public    formMain     fm ;
        /// <summary>
        /// set_change_flag writes f_menu.changed, so f_menu must be assigned before a report is
        /// deleted.
        /// </summary>
        public    formVMenu    f_menu ;

        /// <summary>
        /// Parallel arrays in list order: entry i fills row i of dgvList in disp_list, and
        /// btnRestore_Click reads id_list[i] for row i.
        /// </summary>
        private   int[]        id_list = new int[MAX_SIZE] ;
        private   IntPtr[]     name_ptr_list = new IntPtr[MAX_SIZE] ;
        private   string[]     name_list = new string[MAX_SIZE] ;
        /// <summary>
        /// Number of valid entries in the report arrays; it is also passed by reference to
        /// class_dgv.put_bin_id_list after OK.
        /// </summary>
        private   int          id_count ;

        /// <summary>
        /// Report ID taken from the selected list row by btnEdit_Click.
        /// </summary>
        private   int            t_rpid ;

        /// <summary>
        /// Pixel height set on every row of the three grids, and the row-height argument for
        /// dgvSelVid.
        /// </summary>
        int        ROW_HEIGHT = 16 ;
        /// <summary>
        /// Row count passed to dgv_init for dgvList and dgvVar; resize_list sets it to the current
        /// buffer size.
        /// </summary>
        int        ROW_MAX    = MAX_SIZE ;
        /// <summary>
        /// Row of dgvList chosen by a click; Delete and Edit read the ID and name from this row. It
        /// starts at 0.
        /// </summary>
        int        row_list ;
        int        current_row_size = MAX_SIZE ;
        /// <summary>
        /// The three report arrays are replaced by empty ones, and setup_id_list refills them.
        /// L_vid_list and L_vname_list are resized, which keeps their contents up to the new length
        /// and drops entries past it.
        /// </summary>
        private void resize_list( )
        {
            id_list        = new int[current_row_size] ;
            name_ptr_list  = new IntPtr[current_row_size] ;
            name_list      = new string[current_row_size] ;
            ROW_MAX    = current_row_size ;

            Array.Resize( ref L_vid_list , current_row_size ) ;
            Array.Resize( ref L_vname_list , current_row_size ) ;
            p_list         = new IntPtr[current_row_size] ;
        }

        // DataGridView サイズ定義
        int[]    dgvList_size =         { 5,  6,      22 }  ;
        /// <summary>
        /// Headers for dgvList; widths are size times 8, so the columns are 40, 48 and 176 pixels.
        /// </summary>
        string[] dgv_list_header = { "番 号", "RPID", "名 前" } ;

        public formReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the report list must be fetched before setup_dgv_var, because ROW_MAX
        /// comes from that fetch. disp_list then builds dgvList, and btnSV_Click fills dgvSelVid
        /// with the SV list.
        /// </summary>
        private void formReport_Load(object sender, EventArgs e)
        {
            fm.set_icon( this );    // 自画面の iconを共通定義の物に合わせる

            // Puts the form at the top-left corner of the screen.
            Top = 0 ;
            Left = 0 ;


            // 変数IDリストを取得する
            // 一覧リスト設定初期化
            get_rpid_list( ) ;
            // VarID変更の初期化 ( VarIDリストを取得してから設定する事 )
            setup_dgv_var() ;

            // 一覧リストの表示
            disp_list( ) ;

            // 初回は、装置状態変数選択状態にする
            btnSV_Click( sender , e ) ;                 // 装置状態変数ＳＶ選択状態にする

            // Selects the ID cell of the first list row so the grid starts with a selection.
            dgvList[1,0].Selected = true;               // DataGridView表示フォーカスを入れる
            // Runs after the SV list is loaded, so the edit side starts with no variables, ID 1
            // and name RP_.
            reset_all()  ;                             // リセットを実行する

            // Replaces the tooltip the designer set on dgvList and adds tooltips for the other
            // controls.
            setup_hint() ;	// hintの初期化
        }

        private void formReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // すべて代入文で行っているため、ここで解放処理を行っても不具合が発生する。
        }

        // *** 一覧リスト アクション *** //

        // *** 更新 *** //
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // disp_list rebuilds the grid again after the fetch, so the grid ends up sized by the
            // new ROW_MAX.
            setup_dgv_list() ;                      // 一覧リストを改めて初期化する
            get_rpid_list() ;                       // 変数を再取得
            disp_list( ) ;                          // 一覧リストを表示
            class_lib.beep() ;
        }

        // *** 削除 *** //	*.***は削除del
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Receives the stored entry for the selected report; it is written back with only flag
            // changed.
            TRP_INFO        info = new TRP_INFO() ;
            uint            rpid ;

            // 選択している変数IDを取得する
            string stext = class_dgv.get_dgv_cell_str( dgvList , 1 , row_list ) ;
            // A blank ID cell means the selected row is past the last report, so nothing is
            // deleted.
            if( stext.Trim() == "" ) return ;           // 空白の場合
            int idata = Convert.ToInt32( stext ) ;
            string sName = class_dgv.get_dgv_cell_str( dgvList , 2 , row_list ) ;

            // 削除確認
            DialogResult res ;
            string message = "ﾚﾎﾟｰﾄID=" + stext + " 名前=" + sName + "" + " を削除しますか？" ;
            res = MessageBox.Show( message , "確認" , MessageBoxButtons.YesNo) ;
            if( res == DialogResult.No ) return ;        // No なら中断

            // 変数IDの情報を取得する
            int iStatus = 0 ;
            // The ID text was parsed as int and is passed to the library as uint.
            rpid = ( uint )idata ;                                              // ﾚﾎﾟｰﾄIDを取得
            // A status of 0 means the entry was read. The returned info holds library memory,
            // which PrilavelFreeTRP_INFO releases once the updated copy has been stored.
            iStatus = prilavel_api.GemGetRpInfo( 0 , rpid , ref info ) ;             // 変数ＩＤ情報を取得
            if( iStatus == 0 )
            {
                // The entry is not removed: flag 1 is written back, the row stays in the list, and
                // btnRestore_Click can set flag 0 again.
                info.flag = 1 ;                                                 // 削除 flag
                iStatus = prilavel_api.GemSetRpInfo( 0 , ref info ) ;                // ﾚﾎﾟｰﾄIDを登録する
               prilavel_lib.PrilavelFreeTRP_INFO( ref info ) ;
            }

            // 削除するＩＤを画面から非表示にする
            if( iStatus == 0 )
            {
                // Only the name cell changes. The "***" marker is what btnEdit_Click refuses and
                // what btnRestore_Click searches for; the ID cell keeps the number.
                dgvList[2,row_list].Value = "***" ;
            }
            // Marks the menu form as changed.
            set_change_flag() ;

            // 終了ブザー
            prilavel_lib.PrilavelBeep( 1 , 50 ) ;
        }

        // *** 復活 *** //
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Every row showing "***" is restored, not only the selected one. The ID comes from
            // id_list[i], which matches row i because the list has not been refetched since
            // disp_list.
            TRP_INFO        info = new TRP_INFO() ;
            int             iStatus = 0 ;

            for( int i = 0 ; i < dgvList.RowCount ; i++)
            {
                string sName = class_dgv.get_dgv_cell_str( dgvList , 2 , i ) ;
                if( sName == "***" )
                {
                    uint   rpid = ( uint )id_list[i] ;                 // 変数IDの値を取得
                    iStatus = prilavel_api.GemGetRpInfo( 0 , rpid , ref info ) ;  // ﾚﾎﾟｰﾄIDの情報を取得
                    if( iStatus == 0 )
                    {
                        // Flag 0 makes the entry valid again; the stored copy is written back and
                        // the returned memory is freed.
                        info.flag = 0 ;                                 // 有効 Flag
                        iStatus = prilavel_api.GemSetRpInfo( 0 , ref info ) ; // ﾚﾎﾟｰﾄIDを登録する
                        prilavel_lib.PrilavelFreeTRP_INFO( ref info ) ;
                    }
                }
            }
            // 更新
            get_rpid_list( ) ;
            // Refetching and redisplaying replaces the "***" markers with the stored names.
            disp_list( ) ;
        }

        // *** 新規 *** //	
        private void btnNew_Click(object sender, EventArgs e)
        {
             // Clears the linked-variable grid and count and fills in the default ID and name, so
             // the next OK stores a new entry.
             reset_all() ;                              // 新規作成
             edtID.Focus() ;                            // ﾌｫｰｶｽ設定
        }

        // *** 編集 *** //
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // dgvVar is cleared first, so a report without variables shows an empty grid.
            int iStatus = 0 ;
            init_dgvVar() ;                             // 変数簡略表を初期化

            // 変数IDを取得する
            string stext = class_dgv.get_dgv_cell_str( dgvList , 1 , row_list ) ;
            // The ID text is not trimmed here, so only an empty cell stops the edit.
            if( stext == "" ) return ;                  // 空白文字の場合

            string sName = class_dgv.get_dgv_cell_str( dgvList , 2 , row_list ) ;
            if( sName == "***" )                        // 削除されているIDの場合
            {
                 MessageBox.Show ( "!! rpid = " + stext + " は削除されています。確認してください。" ) ;
                 return ;
            }
            t_rpid = Convert.ToInt32( stext ) ;         // ﾚﾎﾟｰﾄIDを取得

            // The count is reset first, so a status of zero or less leaves the report with no
            // variables.
            L_vid_count = 0 ;
            // Passing the first element by reference gives the library the start of L_vid_list to
            // write into. The return value is the number of VIDs written.
            iStatus = prilavel_api.GemGetRpAllVid( 0 , t_rpid , ref L_vid_list[0] ) ;  // 　ﾚﾎﾟｰﾄ内の変数IDを取得する
            if( iStatus > 0 )
            {
                L_vid_count = iStatus ;               // ﾚﾎﾟｰﾄ内の変数IDをbuffへ

                IntPtr vname_ptr;
                // One 256-byte buffer is reused for every name lookup and freed after the loop.
                vname_ptr = Marshal.AllocCoTaskMem(256) ;
                for(int i = 0 ; i < L_vid_count ; i++) { 				// 変数名称も取得する
                    iStatus = prilavel_api.GemGetVName( 0 , ( uint ) L_vid_list[i] , vname_ptr ) ; // 変数名称を取得
                    if( iStatus > 0 )
                    {
                        L_vname_list[i] = Marshal.PtrToStringAnsi(vname_ptr) ;
                    }
                    else
                    {

                        // An empty name has effects later: update_vid_list drops entries with
                        // empty names, and btnOK_Click skips rows whose name cell is empty.
                        L_vname_list[i] = "" ;

                    }
                }
                Marshal.FreeCoTaskMem( vname_ptr ) ;	// メモリ解放

                // 変数統合表を表示
                disp_dgvVarList() ;

                // Moves focus to the first VID cell so Replace and Insert have a visible target.
                dgvVar.Focus() ;								// DataGridView表示フオーカス
                dgvVar[1,0].Selected = true ;					// 行の１列目
                class_lib.beep() ;
            }

            // 表示画面へ変数IDを表示する
            sName = dgvList[2,row_list].Value.ToString() ;
            edtID.Text = t_rpid.ToString() ;
            edtName.Text = sName.ToString() ;
        }

		// *** V 操作 *** //

        // 左画面初期化
        private void setup_dgv_list()
        {
            // 項目を初期化する
            class_dgv.dgv_init( dgvList , 3 ,
                                 ROW_MAX, 18 , class_const.cl_RP_header ) ;
            // 列幅を変更する
            for( int i = 0 ; i < 3 ; i++)
            {
                // Width is size times 8: 40, 48 and 176 pixels for number, RPID and name.
                dgvList.Columns[i].HeaderCell.Style.Alignment =
                                       DataGridViewContentAlignment.MiddleCenter;
                dgvList.Columns[i].HeaderText = dgv_list_header[i] ;
                dgvList.Columns[i].Width      = dgvList_size[i] * 8 ;
            }
            // Fills every row with its number, empty ID and name cells, and the list colours.
            init_dgvList() ;                        // DataGridView 一覧表を初期化
        }

        // 全ﾃﾞｰﾀをクリアする
        private void init_dgvList()
        {
            for( int i = 0 ; i < ( dgvList.RowCount ) ; i++ )
            {
                dgvList.Columns[0].DefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleCenter ;
                dgvList.Rows[i].Height = ROW_HEIGHT ;
                // Row numbers are 1-based: row 0 shows "1".
                dgvList[0,i].Value = (i + 1).ToString() ;
                dgvList[1,i].Value = "" ;
                dgvList[2,i].Value = "" ;
                dgvList[0,i].Style.BackColor = class_const.cl_number ;
                dgvList[1,i].Style.BackColor = class_const.cl_item ;
                dgvList[2,i].Style.BackColor = class_const.cl_item ;
            }
        }

        // rpid一覧を取得する
        private int get_rpid_list()
        {
            // The order is required: GemGetRpList sets list_ptr, setup_id_list copies from it, and
            // only then is the list freed.
            int    iStatus = 0 ;
            iStatus = prilavel_api.GemGetRpList( 0 , ref list_ptr ) ; // ﾚﾎﾟｰﾄ一覧表を取得

            setup_id_list() ;

            // メモリ解放
            prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr) ;
            return iStatus ;
        }

        // rpid一覧のbuffをつくる
        private int setup_id_list()
        {
            int   iStatus ;
            // list_ptr is usable only between the list call and PrilavelFreeTBIN_DLIST, so ids and
            // names are copied into managed arrays here. The pointers left in name_ptr_list must
            // not be read after that free.
            bin_list = (TBIN_DLIST)Marshal.PtrToStructure( list_ptr, typeof( TBIN_DLIST ) );
            // The count decides both how much is copied and the new buffer size.
            id_count = bin_list.count ;
            iStatus = id_count ;

            // buff初期化
            current_row_size = id_count + 256 ;
            // Every buffer gets 256 slots beyond the fetched count, so 10 reports give 266
            // entries, and ROW_MAX, which is passed to dgv_init for both grids, becomes 266.
            // L_vid_list and L_vname_list are resized with their contents, so the linked
            // variables being edited stay.
            resize_list() ;

            // With no reports, the arrays stay empty and disp_list leaves the grid blank.
            if( id_count > 0 )
            {
                Marshal.Copy( bin_list.id_list   , id_list   , 0 , id_count ) ;
                // Only pointer values are copied here; the strings are read next with
                // PtrToStringAnsi, while list_ptr is still valid.
                Marshal.Copy( bin_list.name_list , name_ptr_list , 0 , id_count ) ;

                for( int n = 0 ; n < id_count ; n++ )
                {
                    name_list[n] = Marshal.PtrToStringAnsi( name_ptr_list[n] ) ;
                }
            }

            return iStatus ;
        }

        // rpidリストを表示する
        private void disp_list()
        {
            // Rebuilds and clears the grid, then writes rows 0 to id_count-1 in array order; the
            // rows after them stay blank.
            string stext ;
            setup_dgv_list() ;			// 基本一覧を再表示
            if( id_count > 0 )
            {
                init_dgvList() ;                                		// データをクリアする
                for( int i=0 ; i<id_count ; i++ )		         		// 変数数取得
                {
                    dgvList[0,i].Value = (i + 1).ToString() ;
                    dgvList.Columns[1].DefaultCellStyle.Alignment =
                         DataGridViewContentAlignment.MiddleRight ;
                    stext = id_list[i].ToString() ;
                    dgvList[1,i].Value = stext ;              	        // 変数ID
                    stext = name_list[i] ;
                    dgvList[2,i].Value = stext ;                        // 変数名称
                }
            }
        }

        // rpidでリンクしている変数IDを取得する
        private void setup_L_vid_list( int rpid )
        {
            // Fetches only the VIDs of a report, without names. A negative status gives a count of
            // 0, and so does a status of 0.
            int iStatus ;
            iStatus = prilavel_api.GemGetRpAllVid( 0 , rpid , ref L_vid_list[0] ) ; // 　ﾚﾎﾟｰﾄ内の変数IDを取得する
            if( iStatus < 0 )
            {
                L_vid_count = 0 ;
                return ;
            }
            L_vid_count = iStatus ;               						 // ﾚﾎﾟｰﾄ内の変数IDをbuffへ
        }

		// *** V 操作 *** //

        // レポートリンクしている変数ID一覧画面初期化
        int[]    dgvVar_size =         { 5,  6,      22 }  ;
        /// <summary>
        /// Headers for dgvVar, with the same 40, 48 and 176 pixel widths as the report list.
        /// </summary>
        string[] dgv_var_header = { "番 号", "VID", "名 前" } ;
        // 左画面初期化
        private void setup_dgv_var()
        {
            // 項目を初期化する
            class_dgv.dgv_init( dgvVar , 3 ,
                                  ROW_MAX , 18 , class_const.cl_RP_V_header ) ;
            // 列幅を変更する
            for( int i = 0 ; i < 3 ; i++)
            {
                // The row count comes from ROW_MAX, so this must run after the first report fetch.
                // It is called only from formReport_Load.
                dgvVar.Columns[i].HeaderCell.Style.Alignment =
                                       DataGridViewContentAlignment.MiddleCenter;
                dgvVar.Columns[i].HeaderText = dgv_var_header[i] ;
                dgvVar.Columns[i].Width      = dgvVar_size[i] * 8 ;
            }
            // DataGridView 一覧表を初期化
            init_dgvVar() ;
        }

        // ﾚﾎﾟｰﾄ内IDの画面全ﾃﾞｰﾀ初期化
        private void init_dgvVar()
        {
            // Clears the grid only; L_vid_list and L_vname_list are untouched, so callers set
            // L_vid_count themselves.
            for(int i=0 ; i<dgvVar.RowCount ; i++)
            {
                dgvVar.Columns[0].DefaultCellStyle.Alignment =
                       DataGridViewContentAlignment.MiddleCenter;    // 番号

                dgvVar.Rows[i].Height = ROW_HEIGHT ;
                dgvVar[0,i].Value = (i + 1).ToString( ) ;            // 番号
                dgvVar[1,i].Value = "" ;                             // VID
                dgvVar[2,i].Value = "" ;                             // 変数名称
                dgvVar[0,i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
                dgvVar[1,i].Style.Alignment = DataGridViewContentAlignment.MiddleRight ;
                dgvVar[2,i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft ;
                dgvVar[0,i].Style.BackColor = class_const.cl_number ;
                dgvVar[1,i].Style.BackColor = class_const.cl_item ;
                dgvVar[2,i].Style.BackColor = class_const.cl_item ;
            }
        }

        // ﾚﾎﾟｰﾄ内IDを画面へ表示する
        private void disp_dgvVarList( )
        {
            // Writes only the first L_vid_count rows, so rows after them keep what they showed.
            // btnVDel_Click clears the grid first because the count shrinks.
            for(int i = 0 ; i < L_vid_count ; i++) 	// 表への表示
            {
                dgvVar[1,i].Value = L_vid_list[i].ToString() ;
                dgvVar[2,i].Value = L_vname_list[i] ;
            }
        }
		
		// *** V 編集 *** //
		
        // *** 確定 *** //
        private TRP_INFO       rp_info = new TRP_INFO() ;

        /// <summary>
        /// The ID and name are checked, then the report is built from the rows of dgvVar, not from
        /// L_vid_list. It is stored with GemSetRpInfo, and the unmanaged copies are freed before
        /// the result is checked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string   cid , cName ;

            // 入力チェック
            cid = edtID.Text.Trim() ;
            cName = edtName.Text.Trim() ;
            // Both fields are trimmed before the check, so text of only spaces counts as missing.
            if( ( cid == "" ) || ( cName == "" ) )
            {
                MessageBox.Show ( "レポートIDまたはレポート名が設定されていません。" ) ;
                return ;
            }
            // 変数IDを編集する
            // Text that is not a whole number within uint range gives 0, and is refused as 0.
            uint.TryParse( cid , out rp_info.rpid ) ;                     // 変数識別ID
            if(rp_info.rpid == 0)
            {
                MessageBox.Show ( "レポートIDの値を 0 以外の値にしてください。" ) ;
                return ;
            }
            // The name is copied into task memory; free_rp_info releases it after GemSetRpInfo,
            // whether or not the call succeeded.
            rp_info.name = Marshal.StringToCoTaskMemAnsi( cName ) ;       // 名称編集

            // 変数IDの編集と入力
            var_count = 0 ;
            // Rows with an empty VID or name are skipped, so gaps close up. For example, rows
            // (10,"A"), empty and (12,"B") give var_count 2 and VIDs 10 and 12.
            for(int i=0 ; i<dgvVar.RowCount ; i++) {
                cid   = class_dgv.get_dgv_cell_str( dgvVar , 1 , i ) ;         // 変数ID
                cName = class_dgv.get_dgv_cell_str( dgvVar , 2 , i ) ;         // 変数名称
                if( ( cid != "" ) && ( cName != "" ) )
                {
                    var_id_list[var_count] = Convert.ToInt32( cid ) ;          // 変数ID
                    var_name_list[var_count++] = cName ;                       // 変数名称
                }
            }
            // The count written here is what free_rp_info later uses to know how much to release.
            rp_info.v_count = var_count ;

            if( var_count > 0 )
            {
                // vid is a uint, so each element takes 4 bytes; three variables need a 12-byte
                // block.
                rp_info.vid    = Marshal.AllocCoTaskMem( var_count *
                                 Marshal.SizeOf( vid ) ) ;
                Marshal.Copy( var_id_list , 0 , rp_info.vid , var_count ) ;

                IntPtr[] vname_ptrs = new IntPtr[var_count] ;
                for( int i=0 ; i<var_count ; i++ )
                {
                    vname_ptrs[i] = Marshal.StringToCoTaskMemAnsi( var_name_list[i] ) ;
                }
                // vname is an unmanaged copy of vname_ptrs. free_rp_info reads v_count string
                // pointers back through it.
                rp_info.vname = Marshal.AllocCoTaskMem( var_count * IntPtr.Size ) ;
                // The name array itself is unmanaged, so both the array and each string in it have
                // to be freed.
                Marshal.Copy( vname_ptrs , 0 , rp_info.vname , var_count ) ;
            }

            // ﾚﾎﾟｰﾄIDを登録する
            int iStatus = prilavel_api.GemSetRpInfo( 0 , ref rp_info ) ;


            // 一覧リストに登録した情報を表示する
            free_rp_info() ;
            // Any status of zero or more counts as success; on failure the list grid is left
            // unchanged.
            if( iStatus < 0 )
            {
                MessageBox.Show ( "レポート情報の設定に失敗しました。" ) ;
                class_lib.err_beep() ;
                return ;
            }
            // The list is not refetched here; the trimmed ID and name are passed to
            // class_dgv.put_bin_id_list, with row_list and id_count by reference.
            class_dgv.put_bin_id_list( dgvList , ref row_list, edtID.Text.Trim()
                                   , edtName.Text.Trim() , ref id_count, id_list , name_list ) ;
            class_lib.beep() ;
        }

        /// <summary>
        /// Releases what btnOK_Click allocated in rp_info and zeroes each pointer. rp_info is a
        /// field reused by every OK.
        /// </summary>
        private void free_rp_info()
        {
            // 解放処理
            if( rp_info.name != IntPtr.Zero )
            {
                Marshal.FreeCoTaskMem( rp_info.name ) ;
                rp_info.name = IntPtr.Zero ;
            }

            // ﾃﾞｰﾀ配列のﾒﾓﾘ解放
            if( rp_info.v_count > 0 )
            {
                Marshal.FreeCoTaskMem( rp_info.vid );
                rp_info.vid = IntPtr.Zero ;

                IntPtr[] vname_ptrs = new IntPtr[rp_info.v_count] ;
                // The string pointers are read back from the unmanaged array and freed before that
                // array itself is freed.
                Marshal.Copy( rp_info.vname , vname_ptrs , 0 , rp_info.v_count ) ;
                for( int i=0 ; i<rp_info.v_count ; i++ )
                {
                    Marshal.FreeCoTaskMem( vname_ptrs[i] ) ;
                }
                Marshal.FreeCoTaskMem( rp_info.vname ) ;
                rp_info.vname = IntPtr.Zero ;
            }
        }

        // *** 再ｾｯﾄ *** //
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Same reset as New, but focus stays where it was.
            reset_all() ;                                   // 装置状態変数部分のﾃﾞｰﾀ部をﾘｾｯﾄする
        }

        // 装置状態変数部分のﾃﾞｰﾀ部をﾘｾｯﾄする
        private void reset_all()
        {
            // Setting the count to 0 hides the old entries, although L_vid_list still holds them.
            init_dgvVar() ;
            L_vid_count = 0 ;
            edtID.Text = "1" ;
            edtName.Text = "RP_" ;
        }

        // *** 削除（閉じる） *** //
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing runs formReport_FormClosing.
            Close() ;
        }

        // 一覧画面をカーソル移動したときの処理
        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Delete and Edit act on this row. A click on a column header (RowIndex -1) keeps the row.
            if( e.RowIndex < 0 ) return ;
            row_list = e.RowIndex ;
        }

        // 一覧画面をダブルクリックしたときの処理
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click selects the row and then runs the same path as the Edit button.
            if( e.RowIndex < 0 ) return ;
            row_list = e.RowIndex ;
            btnEdit_Click( sender , e ) ;       // 内容を編集画面に反映する
        }

        // 編集対象変数IDをカーソル移動したときの処理
        int   row_L_vid = 0 ;
        /// <summary>
        /// Number of leading valid entries in L_vid_list and L_vname_list; rows 0 to count-1 of
        /// dgvVar show them.
        /// </summary>
        int L_vid_count ;
        /// <summary>
        /// Written by the library in btnEdit_Click and by Replace, Insert and Delete; resize_list
        /// resizes it and keeps its contents.
        /// </summary>
        int[] L_vid_list = new int[MAX_SIZE] ;
        string[] L_vname_list = new string[MAX_SIZE] ;
        IntPtr[] p_list = new IntPtr[MAX_SIZE] ;
        /// <summary>
        /// Sets row_L_vid, the row that Replace, Insert and Delete act on; header clicks are
        /// ignored.
        /// </summary>
        private void dgvVar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if( e.RowIndex < 0 ) return ;
            row_L_vid = e.RowIndex ;
        }

        // 編集対象変数IDをダブルクリックしたときの処理
        private void dgvVar_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click only moves the cursor, the same as a single click.
            if( e.RowIndex < 0 ) return ;
            row_L_vid = e.RowIndex ;
        }

		// *** 選択変数ID *** //
        int row_sel_vid ;

        /// <summary>
        /// Sets the row that get_dgv_vid reads the chosen variable from.
        /// </summary>
        private void dgvSelVid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if( e.RowIndex < 0 ) return ;
            row_sel_vid = e.RowIndex ;
        }

        private void dgvSelVid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

		// 変数IDを登録する
        // *** EC 選択 *** //
        int vtype;
        /// <summary>
        /// Set by disp_v_list to the first listed VID; btnOK_Click uses only its size.
        /// </summary>
        uint vid;
        int var_count = 0;
        /// <summary>
        /// Staging buffers for btnOK_Click, fixed at MAX_SIZE entries; resize_list does not change
        /// them.
        /// </summary>
        int[] var_id_list = new int[MAX_SIZE];
        string[] var_name_list = new string[MAX_SIZE];

        /// <summary>
        /// vtype 0 selects GemGetEcList in get_vid_list. Only the button of the current type is
        /// disabled, which shows which list is displayed.
        /// </summary>
        private void btnEC_Click(object sender, EventArgs e)
        {
            vtype = 0;
            btnEC.Enabled = false;
            btnSV.Enabled = true;
            btnDV.Enabled = true;
            disp_v_list();                  // ＶＩＤリストを表示
        }

        // *** SV 選択 *** //
        private void btnSV_Click(object sender, EventArgs e)
        {
            // vtype 1 selects the SV list; formReport_Load calls this to set the starting list.
            vtype = 1;
            btnEC.Enabled = true;
            btnSV.Enabled = false;
            btnDV.Enabled = true;
            disp_v_list();                  // ＶＩＤリストを表示
        }

        // *** DV 選択 *** //
        private void btnDV_Click(object sender, EventArgs e)
        {
            // vtype 2 selects the DV list.
            vtype = 2;
            btnEC.Enabled = true;
            btnSV.Enabled = true;
            btnDV.Enabled = false;
            disp_v_list();                  // ＶＩＤリストを表示
        }

        // *** 選択ＩＤを取得する *** //
        int vvid ;
        string vv_name = "" ;
        // 変数int[]
        int[] vid_list = new int[MAX_SIZE] ;
        IntPtr[] vname_ptr_list = new IntPtr[MAX_SIZE] ;
        string[] vname_list = new string[MAX_SIZE] ;
        int vid_count;
        TBIN_DLIST           vbin_list = new TBIN_DLIST() ;
        int[]    dgvSelVid_size =         { 5,  6,      22 }  ;
        string[] dgvSelVid_header = { "番 号", "VID", "名 前" } ;
        /// <summary>
        /// Returns -1 when the selected row has no VID. Callers stop on a negative result;
        /// otherwise vvid and vv_name are set and later used by Replace and Insert.
        /// </summary>
        private int get_dgv_vid()
        {
            // 選択している変数IDを取得する
            string stext = class_dgv.get_dgv_cell_str( dgvSelVid , 1 , row_sel_vid ) ;
            if( stext == "" )
            {
                MessageBox.Show ( "変数が選択されていません。" ) ;
                return -1 ;
            }
            vvid = Convert.ToInt32( stext ) ;                      // ﾚﾎﾟｰﾄIDを取得
            vv_name = class_dgv.get_dgv_cell_str( dgvSelVid , 2 , row_sel_vid ) ;
            return vvid ;
        }

        // 変数IDをつめる
        private void update_vid_list( )
        {
            // Compacts the list by copying each entry with a non-empty name down to the next kept
            // slot. j scans and i counts kept entries. For example, after a delete, (10,A),
            // (0,""), (12,C) with count 2 become (10,A), (12,C); the slot past the count keeps its
            // old value.
            int j = 0 ;
            for(int i = 0 ; i < L_vid_count ; )
            {
                if( L_vname_list[j] != "" )
                {
                    L_vid_list[i] =   L_vid_list[j] ;
                    L_vname_list[i] =   L_vname_list[j] ;
                    i++ ;
                }
                j++ ;
            }
        }

        // *** 上書き *** //
        private void btnReplace_Click(object sender, EventArgs e)
        {

            // 選択している変数IDを取得する
            if( get_dgv_vid() < 0 )  return ;       // 選択ＩＤなし
            // An empty VID cell at the cursor means a variable is being added, so the count grows
            // by one. For example, with 3 variables and the cursor on row 5, the entry goes to
            // index 3, after the last one.
            string stext = class_dgv.get_dgv_cell_str( dgvVar , 1 , row_L_vid ) ;
            if( stext == "" )                       // 変数件数が増える場合
            {
                // A blank cell at the cursor adds the entry at the end; a filled row is
                // overwritten and the count stays the same.
                row_L_vid = L_vid_count ;
                L_vid_count += 1 ;
            }

            // 指定位置へ変数を登録する
            L_vid_list[row_L_vid] = vvid ;
            L_vname_list[row_L_vid] = vv_name ;

            // ﾚﾎﾟｰﾄ内IDをつめる
            update_vid_list() ;

            // ﾚﾎﾟｰﾄ内IDを表示する
            disp_dgvVarList() ;

            // 次のセル位置へ編集フォーカスを移動する
            if( row_L_vid < L_vid_count )
            {
                // Selects the next row so consecutive Replace clicks fill rows one after another.
                dgvVar[1,row_L_vid+1].Selected = true ;
            }

            // 表示対象位置を次へ移動
            row_L_vid++ ;
            class_lib.beep() ;
        }

        // *** 挿入 *** //
        private void btnVIns_Click(object sender, EventArgs e)
        {

            // 選択している変数IDを取得する
            if( get_dgv_vid() < 0 )  return ;       // 選択ＩＤなし

            // 指定位置へ変数を挿入する
            int   save_Lrow = row_L_vid ;
            // Entries are shifted only when the cursor is on a filled row. On an empty row the new
            // variable is added after the last one.
            string stext = class_dgv.get_dgv_cell_str( dgvVar , 1 , save_Lrow ) ;
            if( stext != "" )
            {
                // 表示対象位置を挿入位置へ
                row_L_vid = save_Lrow ;

                // 挿入するスペースを作る
                for(int i = L_vid_count - 1 ; i >= save_Lrow ; i-- )
                {
                    L_vid_list[i+1] =   L_vid_list[i] ;
                    L_vname_list[i+1] =   L_vname_list[i] ;
                }
            }
            else
            {
                row_L_vid = L_vid_count ;
            }
            L_vid_list[row_L_vid] = vvid ;
            L_vname_list[row_L_vid] = vv_name ;
            // The count grows in both branches, because the entry is always new.
            L_vid_count += 1 ;

            // ﾚﾎﾟｰﾄ内IDをつめる
            update_vid_list() ;

            // ﾚﾎﾟｰﾄ内IDを表示する
            disp_dgvVarList() ;

            // 次のセル位置へ編集フォーカスを移動する
            if( row_L_vid < L_vid_count )
            {
                dgvVar[1,row_L_vid+1].Selected = true ;
            }

            // 表示対象位置を挿入した対象へ
            row_L_vid++ ;
            class_lib.beep();
        }

        // *** 削除 *** //
        private void btnVDel_Click(object sender, EventArgs e)
        {

            // 選択している位置へ変数を削除する
            int   save_Lrow = row_L_vid ;
            // Works only on a filled row; a blank row does nothing.
            if( dgvVar[1,save_Lrow].Value.ToString() != "" )
            {
                string stext = class_dgv.get_dgv_cell_str( dgvVar , 1 , save_Lrow ) ;
                string sName = class_dgv.get_dgv_cell_str( dgvVar , 2 , save_Lrow ) ;

                // 削除確認
                DialogResult      res ;
                string message = "変数ID=" + stext + " 名前=" + sName + "" + " を削除しますか？" ;
                res = MessageBox.Show( message, "確認", MessageBoxButtons.YesNo) ;
                if( res == DialogResult.No ) return ;        // No なら中断

                // The slot is marked empty by its blank name, and update_vid_list then closes the
                // gap.
                L_vid_list[save_Lrow] = 0 ;
                L_vname_list[save_Lrow] = "" ;
                L_vid_count -= 1 ;

                // ﾚﾎﾟｰﾄ内IDをつめる
                update_vid_list( ) ;

                // ﾚﾎﾟｰﾄ内IDを表示する
                init_dgvVar( ) ;
                // The grid is cleared first, because the shorter list would otherwise leave the
                // old last row showing; row_L_vid is not moved.
                disp_dgvVarList() ;
                class_lib.beep();
            }
        }

        // ＶＩＤリストを取得する
        private int get_vid_list()
        {
            int iStatus = 0 ;
            // Each case fetches, copies and frees in the same order; any other vtype leaves the
            // arrays unchanged and returns 0.
            switch( vtype )
            {
			    case 0 :						// 0= EC
                   // This uses the same list_ptr as the report list; the pointer is freed before
                   // the method returns.
                   iStatus = prilavel_api.GemGetEcList( 0 , ref list_ptr ) ;
                     // リスト取得の構造体を分解する
                    setup_vid_list() ;

                    // メモリ解放
                    prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr) ;
                    break ;

			    case 1 :						// 1= SV
                   iStatus = prilavel_api.GemGetSvList( 0 , ref list_ptr ) ;
                    setup_vid_list() ;
                    prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr) ;
                    break ;

			    case 2 :						// 2= DV
                   iStatus = prilavel_api.GemGetDvList( 0 , ref list_ptr ) ;
                    setup_vid_list() ;
                    prilavel_lib.PrilavelFreeTBIN_DLIST(list_ptr) ;
                    break ;
            }
            return iStatus ;
        }

        // ＶＩＤリスト取得の構造体を分解する
        private int setup_vid_list()
        {
            int  iStatus ;
            // Unlike setup_id_list, these arrays are replaced each time and sized exactly to the
            // count, with no extra slots.
            vbin_list = (TBIN_DLIST)Marshal.PtrToStructure( list_ptr, typeof( TBIN_DLIST ) );
            vid_count = vbin_list.count ;
            vid_list = new int[vid_count] ;
            vname_ptr_list = new IntPtr[vid_count] ;
            vname_list = new string[vid_count] ;
            iStatus = vid_count ;

            if( vid_count > 0 )
            {
                Marshal.Copy( vbin_list.id_list , vid_list , 0 , vid_count ) ;
                Marshal.Copy( vbin_list.name_list , vname_ptr_list, 0 , vid_count ) ;

                for( int n = 0 ; n < vid_count ; n++ )
                {
                    vname_list[n] = Marshal.PtrToStringAnsi( vname_ptr_list[n] ) ;
                }
            }
            return iStatus ;
        }

		// ＶＩＤリストを表示する
        private void disp_v_list()
        {
            // The count is reset before the fetch so the grid is built from the new list alone.
            vid_count = 0 ;
            get_vid_list( ) ;

            init_dgvSelVid();               // DataGridView初期化

            disp_vid_list() ;               // 名前一覧を表示

            // Replace and Insert use the first row until the user clicks another one.
            row_sel_vid = 0 ;               // 選択ＩＤも先頭行にする
            if( vid_count > 0 )
            {
                dgvSelVid[1,0].Selected = true ;
                // With an empty list, vid keeps its previous value.
                vid = Convert.ToUInt32( dgvSelVid[1,0].Value.ToString() ) ;
            }
        }

        // DataGridView初期化
        private void init_dgvSelVid()
        {
            // The grid gets one row for each fetched variable, and its value cells use the
            // reference colour.
            class_dgv.dgv_init( dgvSelVid , 3,
                                 vid_count, ROW_HEIGHT , class_const.cl_EC_header ) ;
            for( int i = 0 ; i < 3 ; i++)
            {
                dgvSelVid.Columns[i].HeaderCell.Style.Alignment =
                                       DataGridViewContentAlignment.MiddleCenter;
                dgvSelVid.Columns[i].HeaderText = dgvSelVid_header[i] ;
                dgvSelVid.Columns[i].Width      = dgvSelVid_size[i] * 8 ;
            }
            init_dgvSelVid_do() ;
        }

        private void init_dgvSelVid_do()
        {
            for(int i = 0 ; i < dgvSelVid.RowCount ; i++)
            {
                dgvSelVid.Columns[0].DefaultCellStyle.Alignment =
                       DataGridViewContentAlignment.MiddleCenter ;    // 番号
                // Each row gets its 1-based number, empty VID and name cells, and the alignment
                // and colours.
                dgvSelVid.Rows[i].Height = ROW_HEIGHT ;
                dgvSelVid[0,i].Value = ( i + 1 ).ToString() ;          // 番号
                dgvSelVid[1,i].Value = "" ;                            // ＥＣ値
                dgvSelVid[2,i].Value = "" ;                            // 変数名称
                dgvSelVid[0,i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
                dgvSelVid[1,i].Style.Alignment = DataGridViewContentAlignment.MiddleRight ;
                dgvSelVid[2,i].Style.Alignment = DataGridViewContentAlignment.MiddleLeft ;
                dgvSelVid[0,i].Style.BackColor = class_const.cl_number ;
                dgvSelVid[1,i].Style.BackColor = class_const.cl_refer ;
                dgvSelVid[2,i].Style.BackColor = class_const.cl_refer ;
            }
        }

        private void disp_vid_list()
        {
            // Nothing is written when the list is empty; otherwise the grid is rebuilt and filled
            // in list order.
            if ( vid_count > 0 )
            {
                init_dgvSelVid() ;		// データをクリアする
                for( int i=0 ; i<vid_count ; i++ )				// 変数数取得
                {
                    dgvSelVid[0,i].Value = ( i + 1 ).ToString() ;
                    dgvSelVid[1,i].Value = vid_list[i].ToString() ;
                    dgvSelVid[2,i].Value = vname_list[i] ;
                }
            }
        }

        /// <summary>
        /// Tells the menu form that report data has changed.
        /// </summary>
        private void set_change_flag()
        {
            f_menu.changed = 1 ;            // 変更フラグ ON
        }


        // Stetas --- hint
        private void setup_hint()
        {
            // Sets the hint text for every button and grid on the form.
            toolTip1.SetToolTip( dgvList , "ID一覧表です。ｾﾙを選択し、編集ﾎﾞﾀﾝをｸﾘｯｸします。ﾀﾞﾌﾞﾙｸﾘｯｸで編集に進むことができます。");
            toolTip1.SetToolTip( dgvVar , "ﾘﾝｸされている変数のID一覧表です。ｾﾙを選択し、変数の設定位置を指定します。");
            toolTip1.SetToolTip( dgvSelVid , "ﾘﾝｸしたい変数のID一覧表です。ｾﾙを選択し、上書き、挿入ﾎﾞﾀﾝで設定します。");
            toolTip1.SetToolTip( btnRefresh ,"ID一覧表を更新します。");
            toolTip1.SetToolTip( btnDel , "ID一覧表の選択IDを削除します。名前が *** 表示されます。");
            toolTip1.SetToolTip( btnRestore , "選択位置の、*** 表示の削除したIDを復活させます。");
            toolTip1.SetToolTip( btnNew , "新規IDを登録します。");
            toolTip1.SetToolTip( btnEdit , "選択されているｾﾙのIDの編集を行います。右画面に設定情報が表示されます。" );
            toolTip1.SetToolTip( btnOK , "設定したID情報を内部に登録します。");
            toolTip1.SetToolTip( btnReset , "IDの情報編集画面の設定値をﾘｾｯﾄします。");
            toolTip1.SetToolTip( btnCancel , "本画面を閉じます。");
            toolTip1.SetToolTip( btnEC , "EC 装置定数選択画面を表示します。");
            toolTip1.SetToolTip( btnSV , "SV 装置状態変数選択画面を表示します。");
            toolTip1.SetToolTip( btnDV , "DVVAL 装置ﾃﾞｰﾀ変数選択画面を表示します。");
            toolTip1.SetToolTip( btnReplace , "現在ｾﾙ位置に選択されている変数IDを設定します。");
            toolTip1.SetToolTip( btnVIns , "現在ｾﾙ位置の前に選択されている変数IDを挿入します。");
            toolTip1.SetToolTip( btnVDel , "現在ｾﾙ位置に選択されている変数IDを削除します。");
        }

    }
}
