namespace CalvoNor
{
    partial class formReport
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.clmNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDel = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dgvVar = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbID = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtName = new System.Windows.Forms.TextBox();
            this.edtID = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpLV = new System.Windows.Forms.GroupBox();
            this.btnVDel = new System.Windows.Forms.Button();
            this.btnVIns = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnDV = new System.Windows.Forms.Button();
            this.btnSV = new System.Windows.Forms.Button();
            this.btnEC = new System.Windows.Forms.Button();
            this.dgvSelVid = new System.Windows.Forms.DataGridView();
            this.btnRestore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVar)).BeginInit();
            this.gbID.SuspendLayout();
            this.grpLV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelVid)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvList
            // 
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvList.ColumnHeadersHeight = 18;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNumber,
            this.clmItem});
            this.dgvList.Location = new System.Drawing.Point(2, 36);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 21;
            this.dgvList.Size = new System.Drawing.Size(284, 565);
            this.dgvList.TabIndex = 10;
            this.toolTip1.SetToolTip(this.dgvList, "登録済みの変数ID表です。");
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
            this.btnEdit.Location = new System.Drawing.Point(224, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(48, 23);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "編集";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(169, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(48, 23);
            this.btnNew.TabIndex = 8;
            this.btnNew.Text = "新規";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(59, 6);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(48, 23);
            this.btnDel.TabIndex = 7;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(5, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(48, 23);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "更新";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // dgvVar
            // 
            this.dgvVar.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvVar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.dgvVar.Location = new System.Drawing.Point(292, 102);
            this.dgvVar.Name = "dgvVar";
            this.dgvVar.RowHeadersVisible = false;
            this.dgvVar.RowTemplate.Height = 21;
            this.dgvVar.Size = new System.Drawing.Size(284, 499);
            this.dgvVar.TabIndex = 13;
            this.dgvVar.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVar_CellDoubleClick);
            this.dgvVar.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVar_CellClick);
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
            // gbID
            // 
            this.gbID.Controls.Add(this.label2);
            this.gbID.Controls.Add(this.label1);
            this.gbID.Controls.Add(this.edtName);
            this.gbID.Controls.Add(this.edtID);
            this.gbID.Location = new System.Drawing.Point(292, 30);
            this.gbID.Name = "gbID";
            this.gbID.Size = new System.Drawing.Size(284, 63);
            this.gbID.TabIndex = 14;
            this.gbID.TabStop = false;
            this.gbID.Text = "ﾚﾎﾟｰﾄ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "ﾚﾎﾟｰﾄ名";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "RPID";
            // 
            // edtName
            // 
            this.edtName.Location = new System.Drawing.Point(57, 44);
            this.edtName.Name = "edtName";
            this.edtName.Size = new System.Drawing.Size(221, 19);
            this.edtName.TabIndex = 1;
            // 
            // edtID
            // 
            this.edtID.Location = new System.Drawing.Point(57, 18);
            this.edtID.Name = "edtID";
            this.edtID.Size = new System.Drawing.Size(73, 19);
            this.edtID.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(507, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "閉じる";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(381, 6);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 23);
            this.btnReset.TabIndex = 16;
            this.btnReset.Text = "全ﾃﾞｰﾀﾘｾｯﾄ";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(303, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "確定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpLV
            // 
            this.grpLV.Controls.Add(this.btnVDel);
            this.grpLV.Controls.Add(this.btnVIns);
            this.grpLV.Controls.Add(this.btnReplace);
            this.grpLV.Controls.Add(this.btnDV);
            this.grpLV.Controls.Add(this.btnSV);
            this.grpLV.Controls.Add(this.btnEC);
            this.grpLV.Location = new System.Drawing.Point(582, 4);
            this.grpLV.Name = "grpLV";
            this.grpLV.Size = new System.Drawing.Size(284, 89);
            this.grpLV.TabIndex = 18;
            this.grpLV.TabStop = false;
            this.grpLV.Text = "Reportに含める変数ID設定操作";
            // 
            // btnVDel
            // 
            this.btnVDel.Location = new System.Drawing.Point(162, 59);
            this.btnVDel.Name = "btnVDel";
            this.btnVDel.Size = new System.Drawing.Size(59, 23);
            this.btnVDel.TabIndex = 13;
            this.btnVDel.Text = "削除";
            this.btnVDel.UseVisualStyleBackColor = true;
            this.btnVDel.Click += new System.EventHandler(this.btnVDel_Click);
            // 
            // btnVIns
            // 
            this.btnVIns.Location = new System.Drawing.Point(84, 59);
            this.btnVIns.Name = "btnVIns";
            this.btnVIns.Size = new System.Drawing.Size(59, 23);
            this.btnVIns.TabIndex = 12;
            this.btnVIns.Text = "挿入";
            this.btnVIns.UseVisualStyleBackColor = true;
            this.btnVIns.Click += new System.EventHandler(this.btnVIns_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(6, 59);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(59, 23);
            this.btnReplace.TabIndex = 11;
            this.btnReplace.Text = "上書き";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnDV
            // 
            this.btnDV.Location = new System.Drawing.Point(162, 21);
            this.btnDV.Name = "btnDV";
            this.btnDV.Size = new System.Drawing.Size(59, 23);
            this.btnDV.TabIndex = 9;
            this.btnDV.Text = "DV参照";
            this.btnDV.UseVisualStyleBackColor = true;
            this.btnDV.Click += new System.EventHandler(this.btnDV_Click);
            // 
            // btnSV
            // 
            this.btnSV.Location = new System.Drawing.Point(84, 21);
            this.btnSV.Name = "btnSV";
            this.btnSV.Size = new System.Drawing.Size(59, 23);
            this.btnSV.TabIndex = 8;
            this.btnSV.Text = "SV参照";
            this.btnSV.UseVisualStyleBackColor = true;
            this.btnSV.Click += new System.EventHandler(this.btnSV_Click);
            // 
            // btnEC
            // 
            this.btnEC.Location = new System.Drawing.Point(6, 21);
            this.btnEC.Name = "btnEC";
            this.btnEC.Size = new System.Drawing.Size(59, 23);
            this.btnEC.TabIndex = 7;
            this.btnEC.Text = "EC参照";
            this.btnEC.UseVisualStyleBackColor = true;
            this.btnEC.Click += new System.EventHandler(this.btnEC_Click);
            // 
            // dgvSelVid
            // 
            this.dgvSelVid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSelVid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelVid.Location = new System.Drawing.Point(582, 102);
            this.dgvSelVid.MultiSelect = false;
            this.dgvSelVid.Name = "dgvSelVid";
            this.dgvSelVid.RowHeadersVisible = false;
            this.dgvSelVid.RowTemplate.Height = 21;
            this.dgvSelVid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSelVid.Size = new System.Drawing.Size(284, 499);
            this.dgvSelVid.TabIndex = 19;
            this.dgvSelVid.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelVid_CellContentDoubleClick);
            this.dgvSelVid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelVid_CellClick);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(114, 6);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(48, 23);
            this.btnRestore.TabIndex = 20;
            this.btnRestore.Text = "復活";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // formReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 603);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.dgvSelVid);
            this.Controls.Add(this.grpLV);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbID);
            this.Controls.Add(this.dgvVar);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnRefresh);
            this.Name = "formReport";
            this.Text = "Report レポートIDの定義";
            this.Load += new System.EventHandler(this.formReport_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formReport_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVar)).EndInit();
            this.gbID.ResumeLayout(false);
            this.gbID.PerformLayout();
            this.grpLV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelVid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGridView dgvVar;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.GroupBox gbID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtName;
        private System.Windows.Forms.TextBox edtID;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpLV;
        private System.Windows.Forms.Button btnVDel;
        private System.Windows.Forms.Button btnVIns;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnDV;
        private System.Windows.Forms.Button btnSV;
        private System.Windows.Forms.Button btnEC;
        private System.Windows.Forms.DataGridView dgvSelVid;
        private System.Windows.Forms.Button btnRestore;
    }
}
