using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlaData.Tests
{
    // Reaches the forms' own private members, as the window's handlers do.
    static class Form
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, All).Invoke(target, args);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        // A main window as Program makes it, with Option.ini kept in a folder of the test's own.
        public static Fmain NewMain(string folder)
        {
            Dialogs.Start();
            Fmain main = new Fmain();
            Set(main, "appPath", folder);
            return main;
        }

        // A main window whose definition is made by 自動作成 with the given number of columns,
        // output mode 単純出力 with the set values in use (指定値 有効).
        public static Fmain NewDefinition(string folder, int columns)
        {
            Fmain main = NewMain(folder);
            main.Show();
            Get<RadioButton>(main, "optDefSet").Checked = true;
            Call(main, "S_setOutMode");
            Get<NumericUpDown>(main, "numUpDownAutoSet").Value = columns;
            Call(main, "btnAutoSet_Click", main, EventArgs.Empty);
            Application.DoEvents();
            return main;
        }

        // Sets a column as the grid's cells do; a null leaves the cell as it is.
        public static void Column(Fmain main, int row, int type, string length, string start = null, string end = null, string step = null, string items = null)
        {
            System.Data.DataRow dr = Get<System.Data.DataTable>(main, "dtData").Rows[row];
            dr["データタイプ"] = type;
            dr["桁数"] = length;
            if (start != null) dr["開始値"] = start;
            if (end != null) dr["終了値"] = end;
            if (step != null) dr["増減"] = step;
            if (items != null)
            {
                dr["ﾊﾟﾀｰﾝ"] = items;
                dr["アイテム"] = items.Replace("\r\n", ",");
            }
            Call(main, "S_setDefineJoho");
            Call(main, "S_setLineCountDisplay");
        }

        // A mouse click on a grid cell, as the grid gets it.
        public static void Click(DataGridView grid, string column, int row)
        {
            System.Drawing.Rectangle bounds = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            var click = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            Call(grid, "OnMouseDown", click);
            Call(grid, "OnMouseUp", click);
            Call(grid, "OnMouseClick", click);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pladata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    // Answers the program's dialogs as a user would, so that no test waits on one. The modal
    // loop of a dialog runs this timer: a message box gets its text recorded and the given
    // answer, any other dialog the handler that the test gave for its type.
    static class Dialogs
    {
        public static readonly List<string> Shown = new List<string>();
        public static DialogResult Answer = DialogResult.Yes;
        public static readonly Dictionary<Type, Action<System.Windows.Forms.Form>> Handlers = new Dictionary<Type, Action<System.Windows.Forms.Form>>();
        static readonly HashSet<System.Windows.Forms.Form> seen = new HashSet<System.Windows.Forms.Form>();
        static Timer timer;

        public static void Start()
        {
            Shown.Clear();
            Handlers.Clear();
            Answer = DialogResult.Yes;
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form open in Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                {
                    if (!open.Visible || !open.Modal || !seen.Add(open)) continue;
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Action<System.Windows.Forms.Form> handler;
                    if (text != null)
                    {
                        Shown.Add((string)text.GetValue(open));
                        open.DialogResult = Answer;
                    }
                    else if (Handlers.TryGetValue(open.GetType(), out handler))
                    {
                        // Run after this tick, so that a dialog the handler opens gets its own.
                        System.Windows.Forms.Form dialog = open;
                        dialog.BeginInvoke(new Action(() =>
                        {
                            // A failing handler is reported with the messages and closes its dialog.
                            try { handler(dialog); }
                            catch (Exception ex) { Shown.Add(ex.Message); dialog.Close(); }
                        }));
                    }
                }
            };
            timer.Start();
        }

        public static void On<T>(Action<T> handler) where T : System.Windows.Forms.Form
        {
            Handlers[typeof(T)] = form => handler((T)form);
        }
    }

    public class StartTests
    {
        [Fact]
        public void OptionsSavedOnCloseComeBackAtTheNextStart()
        {
            string folder = Form.NewFolder();
            Fmain main = Form.NewMain(folder);
            Form.Call(main, "S_init");
            main.Show();
            Form.Get<RadioButton>(main, "optTab").Checked = true;
            Form.Get<RadioButton>(main, "optSingle").Checked = true;
            Form.Get<CheckBox>(main, "chkHeader").Checked = false;
            Form.Get<TextBox>(main, "txtOutFolderPath").Text = folder + ",out";
            main.Close();
            Assert.EndsWith("を終了します。よろしいですか？", Dialogs.Shown.Single());
            Assert.True(File.Exists(Path.Combine(folder, "Option.ini")));

            using (main = Form.NewMain(folder))
            {
                Form.Call(main, "S_init");
                Assert.True(Form.Get<RadioButton>(main, "optTab").Checked);
                Assert.True(Form.Get<RadioButton>(main, "optSingle").Checked);
                Assert.False(Form.Get<CheckBox>(main, "chkHeader").Checked);
                Assert.Equal(folder + ",out", Form.Get<TextBox>(main, "txtOutFolderPath").Text);
                Assert.Equal("sample", Form.Get<TextBox>(main, "txtOutFile").Text);
                Assert.Empty(Dialogs.Shown);
            }

            // A settings file cut short is reported at the start and written whole at the close.
            File.WriteAllLines(Path.Combine(folder, "Option.ini"), File.ReadAllLines(Path.Combine(folder, "Option.ini")).Take(1));
            main = Form.NewMain(folder);
            Form.Call(main, "S_init");
            main.Show();
            main.Close();
            Assert.Equal(2, Dialogs.Shown.Count);
            Assert.StartsWith("予期せぬエラーが発生しました。0049", Dialogs.Shown[0]);
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "Option.ini")).Length);
            Directory.Delete(folder, true);
        }
    }
}
