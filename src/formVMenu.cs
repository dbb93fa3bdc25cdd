/*
 * Menu window with five buttons, each opening a new editor window that receives the main window
 * and this menu. The buttons are built in code, 29 pixels apart down the form. changed starts at
 * 0, and set_changed sets it to 1.
 */
using System;
using System.Windows.Forms;

namespace CalvoNor
{
    // 定義メニュー
    public class formVMenu : Form
    {
        public formMain fm;
        /// <summary>
        /// Default 0; only set_changed writes it, setting it to 1.
        /// </summary>
        public int changed;

        public formVMenu()
        {
            InitializeComponent();
        }

        public void set_changed()
        {
            changed = 1;
        }

        private void btnFPP_Click(object sender, EventArgs e)
        {
            // Each click creates a fresh modeless editor, so repeated clicks open several copies
            // of the same editor.
            new formFPP { fm = fm, f_menu = this }.Show();
        }

        private void btnCE_Click(object sender, EventArgs e)
        {
            new formCE { fm = fm, f_menu = this }.Show();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            new formReport { fm = fm, f_menu = this }.Show();
        }

        private void btnRcp_Click(object sender, EventArgs e)
        {
            new formRcp { fm = fm, f_menu = this }.Show();
        }

        private void btnTrace_Click(object sender, EventArgs e)
        {
            new formTrace { fm = fm, f_menu = this }.Show();
        }

        /// <summary>
        /// Places a 144 by 23 button at x 8 and the given top, wires its Click handler and adds it
        /// to this form; tops step by 29, which is 23 high plus a 6-pixel gap.
        /// </summary>
        private void add_button(string name, string text, int top, EventHandler click)
        {
            Button btn = new Button();
            btn.Location = new System.Drawing.Point(8, top);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(144, 23);
            btn.Text = text;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
            this.Controls.Add(btn);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            add_button("btnFPP", "FPP", 8, this.btnFPP_Click);
            add_button("btnCE", "CE", 37, this.btnCE_Click);
            add_button("btnReport", "Report", 66, this.btnReport_Click);
            add_button("btnRcp", "Recipe", 95, this.btnRcp_Click);
            add_button("btnTrace", "Trace", 124, this.btnTrace_Click);
            // 
            // formVMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(160, 155);
            this.Name = "formVMenu";
            this.Text = "定義メニュー";
            this.ResumeLayout(false);
        }
    }
}
