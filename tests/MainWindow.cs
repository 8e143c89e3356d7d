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

        public MainWindow()
        {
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
        }
    }
}
