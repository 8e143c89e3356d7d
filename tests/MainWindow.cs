using System;
using System.IO;
using System.Windows.Forms;

namespace GMB编辑工具.Tests
{
    /// <summary>The main window, opened as the program opens it, with a fresh folder for map files.</summary>
    class MainWindow : IDisposable
    {
        public Form1 Form = new Form1();
        public string Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gmbt_" + Guid.NewGuid().ToString("N"));

        /// <summary>Each window is a fresh start of the program: Form1's statics are set back first.</summary>
        public MainWindow()
        {
            foreach (System.Reflection.FieldInfo f in typeof(Form1).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
            typeof(Form1).TypeInitializer.Invoke(null, null);
            Directory.CreateDirectory(Dir);
            Form.Show();
        }

        public T Get<T>(string name) { return Priv.Get<T>(Form, name); }

        public string Text { get { return Get<TextBox>("TextBoxRead3").Text; } }

        public string Path(string name) { return System.IO.Path.Combine(Dir, name); }

        /// <summary>Clicks 载入GMB and picks the file in the dialog.</summary>
        public void LoadGmb(MapFiles map, string name = "map.gmb")
        {
            Dialogs.Answer(map.Write(Path(name)));
            Get<Button>("BtnLoad").PerformClick();
        }

        public void Check(string box, bool value) { Get<CheckBox>(box).Checked = value; }

        /// <summary>Ticks exactly the given outputs (GMB, GMC, COB, COT, DES boxes) and clicks 生成文件.</summary>
        public void Save(params string[] boxes)
        {
            foreach (string b in new[] { "GmbCheckBox", "CBGMC", "CobCheckBox", "CBCOT", "CBDES" }) Check(b, Array.IndexOf(boxes, b) >= 0);
            Get<Button>("BtnWriteFile").PerformClick();
        }

        /// <summary>Raises a control's event as Windows Forms does, e.g. ("ModelCheckedList", "OnMouseDown", args).</summary>
        public void Raise(string control, string on, EventArgs e)
        {
            Priv.Call(control == null ? (object)Form : Get<Control>(control), on, e);
        }

        /// <summary>Picks command <paramref name="index"/> in the command list and clicks 执行.</summary>
        public void Command(int index)
        {
            Get<ComboBox>("comboBox_CMD").SelectedIndex = index;
            Get<Button>("BTN_Cmd").PerformClick();
        }

        /// <summary>The window of type T that the program opened last.</summary>
        public static T Opened<T>() where T : Form
        {
            T found = null;
            foreach (Form f in Application.OpenForms) if (f is T) found = (T)f;
            return found;
        }

        public void Key(Keys keys) { Raise(null, "OnKeyDown", new KeyEventArgs(keys)); }

        /// <summary>A field of the i-th scene object's DES entry.</summary>
        public static object Des(int i, string field)
        {
            return Priv.Get(Priv.Get<Array>(typeof(Form1), "DesSceneObjectsArr").GetValue(i), field);
        }

        public void Dispose()
        {
            Form.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
