/*
 * Main window that opens the definition menu as an owned window when it loads and lends its icon
 * to other windows.
 */
using System;
using System.Windows.Forms;

namespace CalvoNor
{
    // メイン画面
    public class formMain : Form
    {
        public formMain()
        {
            InitializeComponent();
        }

        private void formMain_Load(object sender, EventArgs e)
        {
            // 定義メニューを開く
            formVMenu f_menu = new formVMenu();
            // The menu hands this reference on to each editor it opens.
            f_menu.fm = this;
            f_menu.Show(this);
        }

        // 各画面の iconを共通定義の物に合わせる
        public void set_icon(Form f)
        {
            f.Icon = Icon;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "formMain";
            this.Text = "CalvoNor　装置 SECS/GEM 定義";
            this.Load += new System.EventHandler(this.formMain_Load);
            this.ResumeLayout(false);
        }
    }
}
