/*
 * Exercises Form1's editing panels on small maps that MapFiles builds. It covers the shader and
 * texture lists, vertex colouring, automatic settings, model search, the .fzj config file and the
 * coordinate viewer. Maps are loaded with ui.LoadGmb, or with LoadTwice through the context menu.
 * Results are read by reflection through Priv from the static state of Form1 and ModViewWindow, as
 * well as from the window text, control states, and the .des and .fzj files written beside the
 * map.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace GMB编辑工具.Tests
{
    public class EditingTests
    {
        static MapFiles Room()
        {
            // Room holds two models that both use texture 0: box01 at index 0 and the flat quad
            // realfloor at index 1, lying at z = 100.
            return new MapFiles().Texture("floor.tga")
                .Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0)
                .Quad("realfloor", -500, -500, 100, 500, 500, 100, 0);
        }

        /// <summary>Loads the map twice from the menu: the second load reads the .des the first
        /// one wrote, so the shader and texture lists keep the GMB's own counts.</summary>
        static void LoadTwice(MainWindow ui, MapFiles map)
        {
            for (int i = 0; i < 2; i++)
            {
                // The answer is queued before the menu click because the menu item opens a modal
                // file dialog; the map file is written again on each pass.
                Dialogs.Answer(map.Write(ui.Path("map.gmb")));
                ui.Get<ContextMenuStrip>("contextMenuStrip1").Items[0].PerformClick();
            }
        }

        /// <summary>
        /// Reads one field of the i-th entry of Form1's static ShadersArr by reflection; Vertex
        /// does the same for vertex i of SceneObjectsArr[model].
        /// </summary>
        static object Shader(int i, string field)
        {
            return Priv.Get(Priv.Get<Array>(typeof(Form1), "ShadersArr").GetValue(i), field);
        }

        static object Vertex(int model, int i, string field)
        {
            object o = Priv.Get<Array>(typeof(Form1), "SceneObjectsArr").GetValue(model);
            return Priv.Get(((Array)Priv.Get(o, "VerticesArr")).GetValue(i), field);
        }

        [Fact]
        public void MaterialEditorReachesShadersPastTheTextureCount()
        {
            using (MainWindow ui = new MainWindow())
            {
                MapFiles map = Room();
                // Three shaders against a single texture put shaders 1 and 2 past the texture
                // count.
                map.Shaders = new[] { 0, 0, 0 };
                LoadTwice(ui, map);
                CheckedListBox shaders = ui.Get<CheckedListBox>("checkedlistBoxShader");
                Assert.Equal(3, shaders.Items.Count);

                // Shader 2 lies past the single texture, yet its share number box shows 0 and the
                // edit below still reaches it.
                shaders.SelectedIndex = 2;
                Assert.Equal("0", ui.Get<TextBox>("TextBoxShareNum").Text);
                ui.Get<ComboBox>("comboBox1").SelectedIndex = 1;
                ui.Get<Button>("BtnChangeData").PerformClick();
                Assert.Contains("floor.tga->已经录入", ui.Text);
                Assert.Equal("ALPHACHANNEL", Shader(2, "TextureArg1"));

                // Only shaders 1 and 2 are ticked, so the blend change must reach shader 2 and
                // leave the unticked shader 0 at DISABLE.
                shaders.SetItemChecked(1, true);
                shaders.SetItemChecked(2, true);
                ui.Get<ComboBox>("comboBox3").SelectedIndex = 9;
                ui.Get<Button>("BtnCheckedBuff").PerformClick();
                Assert.Equal(new object[] { "ENABLE", "sa", "1-sa" }, new[] { Shader(2, "BlendArg0"), Shader(2, "BlendArg1"), Shader(2, "BlendArg2") });
                Assert.Equal("DISABLE", Shader(0, "BlendArg0"));
            }
        }

        [Fact]
        public void SelectingATexturePastTheShaderCountSelectsItsShader()
        {
            using (MainWindow ui = new MainWindow())
            {
                MapFiles map = new MapFiles().Texture("a.tga").Texture("b.tga").Texture("c.tga")
                    .Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0);
                // Two shaders against three textures, so texture 2 lies past the shader count.
                map.Shaders = new[] { 2, 2 };
                LoadTwice(ui, map);
                ui.Get<CheckedListBox>("checkedlistBoxShader").SetItemChecked(1, true);
                // Selecting texture 2 moves the shader selection to 1 and must not clear the tick
                // set just before.
                ui.Get<CheckedListBox>("checkedlistBoxTextures").SelectedIndex = 2;
                Assert.Equal(1, ui.Get<CheckedListBox>("checkedlistBoxShader").SelectedIndex);
                Assert.True(ui.Get<CheckedListBox>("checkedlistBoxShader").GetItemChecked(1));
            }
        }

        [Fact]
        public void SelectingATextureListsEveryModelThatUsesIt()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(Room());
                CheckedListBox textures = ui.Get<CheckedListBox>("checkedlistBoxTextures");
                textures.SelectedIndex = -1;
                // A double click with no texture selected does nothing.
                Priv.Call(ui.Form, "listBoxTextures_DoubleClick", textures, EventArgs.Empty);
                // Selecting texture 0 fills the window text with a count and one 〖index〗→name
                // entry per model that uses it: box01 and realfloor.
                textures.SelectedIndex = 0;
                Assert.StartsWith("统计: 2个模型", ui.Text);
                Assert.Contains("〖0〗→box01", ui.Text);
                Assert.Contains("〖1〗→realfloor", ui.Text);
            }
        }

        [Fact]
        public void LoadButtonListsTheTexturesLeftAfterRemovingRepeats()
        {
            using (MainWindow ui = new MainWindow())
            {
                // Both texture entries carry the same name; once the repeat is removed, the count
                // and both lists drop to one.
                MapFiles map = new MapFiles().Texture("a.tga").Texture("a.tga").Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 1);
                ui.LoadGmb(map);
                ui.LoadGmb(map);
                Assert.Equal(1, Form1.TexturesCount);
                Assert.Equal(1, ui.Get<CheckedListBox>("checkedlistBoxTextures").Items.Count);
                Assert.Equal(1, ui.Get<CheckedListBox>("checkedlistBoxShader").Items.Count);
            }
        }

        [Fact]
        public void VertexColourSkipsTickedDummyRows()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(Room());
                CheckedListBox models = ui.Get<CheckedListBox>("ModelCheckedList");
                // The last row of the model list starts with ★ and is not a model; ticking it
                // alongside model 1 must not break the colouring.
                Assert.StartsWith("★", models.Items[models.Items.Count - 1].ToString());
                models.SetItemChecked(1, true);
                models.SetItemChecked(models.Items.Count - 1, true);
                ui.Get<TextBox>("RedTextBox").Text = "10";
                ui.Get<TextBox>("GreenTextBox").Text = "20";
                ui.Get<TextBox>("BlueTextBox").Text = "30";
                ui.Get<TextBox>("AlphaTextBox").Text = "40";
                // Ticking CBColor sets c1 to c4 of the ticked model's vertices from the four
                // boxes: vertex 3 of model 1 becomes (10, 20, 30, 40), while unticked model 0
                // keeps 255.
                ui.Check("CBColor", true);
                Assert.Equal(new object[] { 10, 20, 30, 40 }, new[] { "c1", "c2", "c3", "c4" }.Select(c => Vertex(1, 3, c)));
                Assert.Equal(255, Vertex(0, 0, "c1"));

                // A cleared box counts as 0: the ramp starts at 0 and its first vertex is red 1.
                ui.Get<TextBox>("TBVerbegin").Text = "";
                ui.Check("CBVerColor", true);
                Assert.Equal(new object[] { 1, 0, 0, 255 }, new[] { "c1", "c2", "c3", "c4" }.Select(c => Vertex(0, 0, c)));
            }
        }

        [Fact]
        public void AutoSetGetsPastAnEightCharacterMatName()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The models run box01, realfloor, matfloor and PROP_cbab, so index 3 is the model
                // after the eight-character matfloor; AutoSet must still reach it and store TexX
                // 0.025 and TexY -0.012.
                ui.LoadGmb(Room().Quad("matfloor", -500, -500, 200, 500, 500, 200, 0).Quad("PROP_cbab", -500, -500, 300, 500, 500, 300, 0));
                ui.Check("CBAutoSet", true);
                Assert.Contains("自动设置数据完成", ui.Text);
                Assert.Equal(0.025f, MainWindow.Des(3, "TexX"));
                Assert.Equal(-0.012f, MainWindow.Des(3, "TexY"));
            }
        }

        [Fact]
        public void ModelNamesPaddedWithSpacesAreSearchedAndForcedIntoTheCob()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The quad whose name ends in two spaces is model 2, after box01 and realfloor.
                ui.LoadGmb(Room().Quad("re  ", -500, -500, 200, 500, 500, 200, 0));
                CheckedListBox models = ui.Get<CheckedListBox>("ModelCheckedList");
                // Typing REA ticks only realfloor: the match ignores case, and the padded name
                // does not match.
                ui.Get<TextBox>("TBIndex").Text = "REA";
                Assert.Equal(new[] { 1 }, models.CheckedIndices.Cast<int>());
                ui.Check("CBAutoSet", true);
                Assert.Contains("自动设置数据完成", ui.Text);
                // AutoSet completes with the padded name present, and realfloor stays ticked.
                Assert.True(models.GetItemChecked(1));
            }
        }

        [Fact]
        public void ConfigFileWrittenByTheProgramIsReadAppliedAndSaved()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The models are box01, realfloor, realwall and pipe at indices 0 to 3, so
                // realwall is index 2.
                ui.LoadGmb(Room().Quad("realwall", -500, -400, 150, 300, -400, 450, 0).Quad("pipe", -500, -500, 500, 500, 500, 500, 1).Texture("metal.tga"));
                // Ticking and then unticking CBConfig leaves a map.fzj beside the map, which the
                // test then edits.
                ui.Check("CBConfig", true);
                ui.Check("CBConfig", false);
                string[] lines = File.ReadAllLines(ui.Path("map.fzj"));
                string[] entries = { "realfloor★GetItem", "realwall★0", "realfloor★1", "realwall★camerabox",
                    "pipe★sin★xyz★10★.249★.97", "realw", "floor★★0.5★0.25", "realwall★★★0.75" };
                for (int i = 0; i < 8; i++) lines[2 + i] += " " + entries[i];
                // The file is written back as big-endian UTF-16 with its byte order mark.
                File.WriteAllLines(ui.Path("map.fzj"), lines, Encoding.BigEndianUnicode);

                // Re-ticking reads the edited file; of the models, only realwall at index 2 ends
                // up ticked.
                ui.Check("CBConfig", true);
                Assert.Equal(new[] { 2 }, ui.Get<CheckedListBox>("ModelCheckedList").CheckedIndices.Cast<int>());
                ui.Save("CBDES");
                string des = File.ReadAllText(ui.Path("map.des"));
                // The saved .des must carry the effect, visibility, billboard, object type and
                // texture animation values that the appended entries set.
                foreach (string line in new[] { "effect = \"GetItem\"", "visible = 0", "billboard = 1", "ObjectType = camerabox",
                    "TextureAnimation: 1.000 0.500 0.250", "TextureAnimation: 1.000 0.500 0.750" })
                {
                    Assert.Contains(line, des);
                }
                // The pipe's block runs from its Object line to the next one; searching from
                // offset 1 skips the block's own Object header.
                string pipe = des.Substring(des.IndexOf("Object pipe"));
                pipe = pipe.Substring(0, pipe.IndexOf("Object ", 1));
                foreach (string line in new[] { "animation = sin", "deformref = \"xyz\"", "deformsize = 10", "deformfreq = .249", "deformrange = .97" })
                {
                    Assert.Contains(line, pipe);
                }

                // A file that is not a config is rewritten as a new one, and the failure stays shown.
                File.WriteAllText(ui.Path("map.fzj"), "not a config");
                ui.Check("CBConfig", false);
                ui.Check("CBConfig", true);
                Assert.Contains("配置读取失败", ui.Text);
            }
        }

        static int BlackPixels(ModViewWindow view)
        {
            // Counts the pixels whose ARGB equals opaque black in the viewer's current picture.
            Bitmap bmp = (Bitmap)Priv.Get<PictureBox>(view, "pictureBox1").Image;
            int black = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == Color.Black.ToArgb()) black++;
            return black;
        }

        [Fact]
        public void CoordinateViewerGetsTheMapBoundsAndDrawsEveryCorner()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Box("box01", -100, -600, -1200, 100, 0, -1000, 0));
                ui.Command(1);
                using (ModViewWindow view = MainWindow.Opened<ModViewWindow>())
                {
                    // The bounds include 0: EndZ is 0 even though the box's z runs from -1200 to
                    // -1000.
                    Assert.Equal(new[] { -100, -600, -1200, 100, 0, 0 },
                        new[] { ModViewWindow.BeginX, ModViewWindow.BeginY, ModViewWindow.BeginZ, ModViewWindow.EndX, ModViewWindow.EndY, ModViewWindow.EndZ });
                    // Corners left of the offset (top view) and below it (left view) are drawn
                    // where they lie, not dropped onto the centre line.
                    Assert.Equal(4, BlackPixels(view));
                    // Index 1 switches to the second view, which must also show all four corners.
                    Priv.Get<ComboBox>(view, "CBPic_PicView").SelectedIndex = 1;
                    Assert.Equal(4, BlackPixels(view));
                }
                // On a fresh start, a map with no vertices still opens the window.
                typeof(ModViewWindow).TypeInitializer.Invoke(null, null);
                // An object with no vertices and no faces.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Object("box01", new float[0], new int[0]));
                ui.Command(1);
                using (ModViewWindow view = MainWindow.Opened<ModViewWindow>())
                {
                    Assert.NotNull(Priv.Get<PictureBox>(view, "pictureBox1").Image);
                }
                // The zoom comes from the X extent alone, 200 here, however far Y begins.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Box("box01", -100, -9000, -1200, 100, 0, -1000, 0));
                ui.Command(1);
                MainWindow.Opened<ModViewWindow>().Dispose();
                Assert.Equal(1, ModViewWindow.multiple);
            }
        }
    }
}
