using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlaData.Tests
{
    // Reaches the forms' own private members, as the window's handlers do.
    static class Form
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(name, All).Invoke(target is Type ? null : target, args);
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
            Fmain main = new Fmain();
            Set(main, "appPath", folder);
            return main;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pladata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public class StartTests
    {
        [Fact]
        public void OptionsSavedOnCloseComeBackAtTheNextStart()
        {
            string folder = Form.NewFolder();
            using (Fmain main = Form.NewMain(folder))
            {
                Form.Call(main, "S_getOptionData");
                Form.Get<RadioButton>(main, "optTab").Checked = true;
                Form.Get<RadioButton>(main, "optSingle").Checked = true;
                Form.Get<CheckBox>(main, "chkHeader").Checked = false;
                Form.Call(main, "S_saveOptionData");
            }
            Assert.True(File.Exists(Path.Combine(folder, "Option.ini")));

            using (Fmain main = Form.NewMain(folder))
            {
                Form.Call(main, "S_init");
                Assert.True(Form.Get<RadioButton>(main, "optTab").Checked);
                Assert.True(Form.Get<RadioButton>(main, "optSingle").Checked);
                Assert.False(Form.Get<CheckBox>(main, "chkHeader").Checked);
            }
        }
    }
}
