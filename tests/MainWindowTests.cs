/*
 * Opens Form1 directly, without MainWindow's static reset, and checks that it lists 11 commands
 * with the first selected, that TextBoxRead3 shows ReaderMestr, and that Directions.fzj exists in
 * the working directory.
 */
using System.Windows.Forms;
using Xunit;

namespace GMB编辑工具.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithCommandsAndShortcutText()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Assert.Equal(11, Priv.Get<ComboBox>(form, "comboBox_CMD").Items.Count);
                Assert.Equal(0, Priv.Get<ComboBox>(form, "comboBox_CMD").SelectedIndex);
                Assert.Equal(Priv.Get<string>(form, "ReaderMestr"), Priv.Get<TextBox>(form, "TextBoxRead3").Text);
                Assert.True(System.IO.File.Exists("Directions.fzj"));
            }
        }
    }
}
