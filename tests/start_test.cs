/*
 * Opens the main window and expects one menu window, whose buttons each open an editor that stays
 * visible.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    public class start_test
    {
        [Fact]
        public void main_window_opens_the_menu_and_the_menu_each_editor()
        {
            gui.run(() =>
            {
                gui.report(901, "RP_START");
                formMain fm = new formMain();
                fm.Show();
                // Single() fails unless showing the main window left exactly one menu open.
                formVMenu menu = gui.forms().OfType<formVMenu>().Single();

                foreach (string button in new[] { "btnFPP", "btnCE", "btnReport", "btnRcp", "btnTrace" })
                {
                    gui.click(menu, button);
                }
                // The names must appear in opening order, with one editor per clicked button.
                Assert.Equal(new[] { "formMain", "formVMenu", "formFPP", "formCE", "formReport", "formRcp", "formTrace" },
                             gui.forms().Select(f => f.Name));
                Assert.All(gui.forms(), f => Assert.True(f.Visible));
            });
        }
    }
}
