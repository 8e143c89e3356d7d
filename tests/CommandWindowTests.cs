/*
 * Checks the tool windows opened from Form1's command list: the texture packer, the candle packer,
 * the weapon scaler and the donation window. Each test works in the folder that ui.Path and ui.Dir
 * name. It queues dialog answers with Dialogs.Answer before the click that opens the dialogs, then
 * takes the opened tool from MainWindow.Opened. Finally it checks the files written, reading
 * archives back with Entries.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GMB编辑工具.Tests
{
    public class CommandWindowTests
    {
        /// <summary>
        /// Returns the entry names in ordinal order, so the asserted order does not depend on how
        /// the archive stores them; ordinal order puts capitals first, which is why MAP.GMB comes
        /// before MAP.des.
        /// </summary>
        static string[] Entries(string zipPath)
        {
            using (ZipFile zip = new ZipFile(zipPath))
            {
                return zip.Cast<ZipEntry>().Select(z => z.Name).OrderBy(n => n, System.StringComparer.Ordinal).ToArray();
            }
        }

        [Fact]
        public void TexturesPackPacksTheTexturesBesideTheMaxFile()
        {
            using (MainWindow ui = new MainWindow())
            {
                // Each file's content is its own name; notes.txt and scene.max carry extensions
                // the packer skips.
                foreach (string f in new[] { "scene.max", "a.tga", "b.DDS", "c.jpg", "notes.txt", "d.bmp" })
                    File.WriteAllText(ui.Path(f), f);
                // Both answers are queued before Command(0) because the open and save dialogs
                // appear modally during the tool's Load, and they are answered in that order.
                Dialogs.Answer(ui.Path("scene.max"), ui.Path("tex.pak"));
                ui.Command(0);
                using (TexturesPack pack = MainWindow.Opened<TexturesPack>())
                {
                    Assert.True(pack.IsSucceed());
                }
                Assert.Contains("贴图整理完成", ui.Text);
                Assert.Equal(ui.Dir, Form1.fileNameMAXLevel);
                Assert.Equal(new[] { "a.tga", "b.DDS", "c.jpg", "d.bmp" }, Entries(ui.Path("tex.pak")));
            }
        }

        [Fact]
        public void CandlePackZipsTheLoadedMapsFiles()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The loaded GMB is packed once, whatever the case of its extension.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0), "MAP.GMB");
                ui.Command(3);
                using (CandlePack pack = MainWindow.Opened<CandlePack>())
                {
                    Priv.Get<Button>(pack, "BtnPack").PerformClick();
                }
                // The archive is named after the GMB and holds it together with its .des and .pst.
                Assert.Equal(new[] { "MAP.GMB", "MAP.des", "MAP.pst" }, Entries(ui.Path("MAP.zip")));
            }
        }

        [Fact]
        public void WeaponScalesEveryVertexAndRefusesAFactorThatIsNotANumber()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0));
                string gmb = new MapFiles().Texture("blade.tga").Box("blade", -1, -2, 0, 1, 2, 30, 0).Write(ui.Path("w.gmb"));
                ui.Command(4);
                using (Form1.Weapon weapon = MainWindow.Opened<Form1.Weapon>())
                {
                    Dialogs.Answer(gmb);
                    Priv.Get<Button>(weapon, "BtnOpenWeapon").PerformClick();
                    // The bytes are taken after the file is picked, so the refused click below can
                    // be shown to leave the file untouched.
                    byte[] before = File.ReadAllBytes(gmb);
                    Priv.Get<TextBox>(weapon, "TB_Factor").Text = "abc";
                    // The non-numeric factor raises a message box, which this empty answer closes.
                    Dialogs.Answer("");
                    Priv.Get<Button>(weapon, "BtnScale").PerformClick();
                    Assert.Equal(before, File.ReadAllBytes(gmb));
                    Priv.Get<TextBox>(weapon, "TB_Factor").Text = "2";
                    Priv.Get<Button>(weapon, "BtnScale").PerformClick();
                }
                // The next save writes the weapon back to its own file, not over the map.
                Assert.Equal(gmb, Form1.fileNameGMB);
                // ReadGMBData appends to TexturesNames, so the list is emptied first to see only
                // the names in the rewritten file: blade.tga and not the map's floor.tga.
                Form1.TexturesNames.Clear();
                Assert.True(new Form1.METEORMODEL().ReadGMBData(gmb));
                Assert.Equal(new[] { "blade.tga" }, Form1.TexturesNames);
                object vertices = Priv.Get(Priv.Get<System.Array>(typeof(Form1), "SceneObjectsArr").GetValue(0), "VerticesArr");
                // Vertex 7 here is the box's (1, 2, 30) corner, so factor 2 must give (2, 4, 60).
                object last = ((System.Array)vertices).GetValue(7);
                Assert.Equal(new object[] { 2f, 4f, 60f }, new[] { Priv.Get(last, "x"), Priv.Get(last, "y"), Priv.Get(last, "z") });
            }
        }

        [Fact]
        public void DonationShowsItsPicture()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.Get<Button>("Btn_Money").PerformClick();
                using (Donation donation = MainWindow.Opened<Donation>())
                {
                    Assert.True(donation.Visible);
                    Assert.NotNull(Priv.Get<PictureBox>(donation, "pictureBox1").Image);
                }
            }
        }
    }
}
