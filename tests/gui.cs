using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CalvoNor.Tests
{
    // Works the program's windows as a user would, on one UI thread for the whole run, with the
    // stand-in library reading the variables that stubs/variables.txt lists.
    static class gui
    {
        static readonly BlockingCollection<Action> jobs = new BlockingCollection<Action>();
        static Exception error;

        static gui()
        {
            Environment.SetEnvironmentVariable("PRILAVEL_VARS", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "variables.txt"));
            Thread ui = new Thread(() =>
            {
                // An exception in a handler that the message loop runs, such as Load, fails the test.
                Application.ThreadException += (s, e) => error = error ?? e.Exception;
                foreach (Action job in jobs.GetConsumingEnumerable()) job();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
        }

        // Runs a test on the UI thread and closes every window it left open.
        public static void run(Action test)
        {
            error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                jobs.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { error = error ?? e; }
                    foreach (Form f in forms()) f.Close();
                    done.Set();
                });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        // Stores a report with no variables, for the editors that pick reports.
        public static void report(uint rpid, string name)
        {
            TRP_INFO info = new TRP_INFO { rpid = rpid, name = Marshal.StringToCoTaskMemAnsi(name) };
            prilavel_api.GemSetRpInfo(0, ref info);
            Marshal.FreeCoTaskMem(info.name);
        }

        public static List<Form> forms()
        {
            return Application.OpenForms.Cast<Form>().ToList();
        }

        // Starts the main window as Program.Main does, and opens an editor with the menu's button.
        public static T open<T>(string button) where T : Form
        {
            new formMain().Show();
            click(forms().OfType<formVMenu>().Last(), button);
            return forms().OfType<T>().Last();
        }

        public static C ctl<C>(Form f, string name) where C : Control
        {
            return (C)f.Controls.Find(name, true).Single();
        }

        public static DataGridView grid(Form f, string name)
        {
            return ctl<DataGridView>(f, name);
        }

        public static void text(Form f, string name, string value)
        {
            ctl<TextBox>(f, name).Text = value;
        }

        // Each of these answers every message box with the given answer and returns their texts.
        public static List<string> click(Form f, string button, DialogResult answer = DialogResult.Yes)
        {
            return answering(answer, () => ctl<Button>(f, button).PerformClick());
        }

        public static List<string> cell_click(DataGridView g, int row, string handler = "OnCellClick")
        {
            MethodInfo raise = typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            return answering(DialogResult.Yes, () => raise.Invoke(g, new object[] { new DataGridViewCellEventArgs(1, row) }));
        }

        public static List<string> cell_double_click(DataGridView g, int row)
        {
            return cell_click(g, row, "OnCellDoubleClick");
        }

        // A click on a column header: .NET raises the grid's CellClick or CellDoubleClick with row
        // -1 for it, Mono raises neither, so the handlers are called here as .NET would.
        public static void header_click(DataGridView g, string handler = "CellClickEvent")
        {
            object key = typeof(DataGridView).GetField(handler, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
            events[key].DynamicInvoke(g, new DataGridViewCellEventArgs(1, -1));
        }

        static List<string> answering(DialogResult answer, Action act)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in forms().Where(b => b.GetType().Name == "MessageBoxForm" && answered.Add(b)))
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                act();
            }
            return texts;
        }

        // 削除 answered Yes marks the row "***" and the stored flag 1, 復活 shows the name again with
        // flag 0, 更新 keeps the ID on its row, and 閉じる closes the editor.
        public static void delete_restore_close(Form f, string id, string name, Func<string> stored)
        {
            DataGridView list = grid(f, "dgvList");
            int row = row_of(list, id);
            cell_click(list, row);
            click(f, "btnDel");
            Assert.Equal("***", list[2, row].Value);
            Assert.EndsWith("flag=1", stored());

            click(f, "btnRestore");
            Assert.Equal(name, list[2, row].Value);
            Assert.EndsWith("flag=0", stored());

            click(f, "btnRefresh");
            Assert.Equal(row, row_of(list, id));
            click(f, "btnCancel");
            Assert.DoesNotContain(f, forms());
        }

        // The grid row whose column 1 holds id, or -1.
        public static int row_of(DataGridView g, string id)
        {
            for (int i = 0; i < g.RowCount; i++)
            {
                if (class_dgv.get_dgv_cell_str(g, 1, i) == id) return i;
            }
            return -1;
        }

        // The column 1 and 2 cells of the first rows, as "id name" pairs.
        public static string[] rows(DataGridView g, int count)
        {
            return Enumerable.Range(0, count).Select(i => class_dgv.get_dgv_cell_str(g, 1, i) + " " + class_dgv.get_dgv_cell_str(g, 2, i)).ToArray();
        }
    }
}
