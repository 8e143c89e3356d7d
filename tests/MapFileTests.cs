/*
 * Drives the main window end to end on small generated maps and checks the files it writes: GMC
 * conversions both ways, COB grids and their COT report, and DES objects and dummies. It also
 * checks how far state from one loaded map carries into the next. Each test opens a MainWindow,
 * which resets Form1's statics and gives a fresh temp folder; tests that need a clean program
 * start open a second window. Dialogs.Answer is called before each click or command that opens a
 * file dialog, with the path or paths that dialog is to return. CobCells reads a saved COB back so
 * tests can ask which cells hold a given face.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace GMB编辑工具.Tests
{
    public class MapFileTests
    {
        /// <summary>The faces each cell [z,y,x] of a COB file holds, by face index.</summary>
        static Dictionary<int, List<int[]>> CobCells(string path)
        {
            Dictionary<int, List<int[]>> faces = new Dictionary<int, List<int[]>>();
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                // Skips the 10-byte header, then reads the grid's cell counts along x, y and z.
                r.ReadBytes(10);
                int xn = r.ReadInt32(), yn = r.ReadInt32(), zn = r.ReadInt32();
                // Skips the 40 bytes that lie between the counts and the cell records.
                r.ReadBytes(4 + 9 * 4);
                // Cells are stored with z outermost, then y, then x. Each cell is an int count
                // followed by that many int face indices, so a face that lies in several cells is
                // listed under each of them.
                for (int z = 0; z < zn; z++)
                    for (int y = 0; y < yn; y++)
                        for (int x = 0; x < xn; x++)
                            for (int n = r.ReadInt32(); n > 0; n--)
                            {
                                int face = r.ReadInt32();
                                if (!faces.ContainsKey(face)) faces[face] = new List<int[]>();
                                faces[face].Add(new[] { z, y, x });
                            }
            }
            return faces;
        }

        static MapFiles Room()
        {
            // box01 (faces 0-11) bounds the map from (-1000,-1000,0); the floor (12, 13) lies on
            // grid planes at cut 100, the wall (14, 15) on y = -400, a 300 plane.
            return new MapFiles().Texture("floor.tga")
                .Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0)
                .Quad("realfloor", -500, -500, 100, 500, 500, 100, 0)
                .Quad("realwall", -500, -400, 150, 300, -400, 450, 0);
        }

        [Fact]
        public void GmbToGmcToGmbKeepsTheDummyCount()
        {
            using (MainWindow ui = new MainWindow())
            {
                MapFiles map = Room();
                // Dummies is only a count in the GMB header; the test checks that it survives GMB
                // to GMC and back.
                map.Dummies = 5;
                Dialogs.Answer(map.Write(ui.Path("a.gmb")));
                // Command 5 converts the answered GMB into a GMC beside it; 3 is Room's
                // scene-object count (box, floor, wall).
                ui.Command(5);
                Assert.Contains("SceneObjects 3 DummeyObjects 5", File.ReadAllText(ui.Path("a.gmc")));
                // The GMB is deleted so that the read below can only see a file rebuilt by command
                // 6 from the GMC.
                File.Delete(ui.Path("a.gmb"));
                Dialogs.Answer(ui.Path("a.gmc"));
                ui.Command(6);
                // The static is zeroed first, so only ReadGMBData reading the rebuilt header can
                // bring it back to 5.
                Form1.DummeyObjectsCount = 0;
                Assert.True(new Form1.METEORMODEL().ReadGMBData(ui.Path("a.gmb")));
                Assert.Equal(5, Form1.DummeyObjectsCount);
            }
        }

        [Fact]
        public void TwoConversionsInARowWriteEachMapsOwnTextures()
        {
            using (MainWindow ui = new MainWindow())
            {
                Dialogs.Answer(Room().Write(ui.Path("a.gmb")));
                ui.Command(5);
                // The second map has a single texture; if the first map's texture list were kept,
                // b.gmc would also name floor.tga.
                Dialogs.Answer(new MapFiles().Texture("rock.tga").Box("box01", 0, 0, 0, 500, 500, 500, 0).Write(ui.Path("b.gmb")));
                ui.Command(5);
                string gmc = File.ReadAllText(ui.Path("b.gmc"));
                Assert.Contains("Textures 1", gmc);
                Assert.DoesNotContain("floor.tga", gmc);
            }
        }

        [Fact]
        public void LoadingAGmcWritesItsSideFilesBesideIt()
        {
            string text;
            using (MainWindow ui = new MainWindow())
            {
                // The GMC is made in one window and its text copied out, so the second window
                // loads it with statics as at program start.
                Dialogs.Answer(new MapFiles().Texture("floor.tga").Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0).Write(ui.Path("small.gmb")));
                ui.Command(5);
                text = File.ReadAllText(ui.Path("small.gmc"));
            }
            using (MainWindow ui = new MainWindow())
            {
                string gmc = ui.Path("small.gmc");
                File.WriteAllText(gmc, text);
                // On a fresh start, then after a larger map with items.
                Dialogs.Answer(gmc);
                // Item 1 of the context menu loads the answered GMC. The model list then holds 3
                // rows, and PST, FZJ and DES files appear next to the GMC.
                ui.Get<ContextMenuStrip>("contextMenuStrip1").Items[1].PerformClick();
                Assert.Equal(3, ui.Get<CheckedListBox>("ModelCheckedList").Items.Count);
                foreach (string ext in new[] { "pst", "fzj", "des" }) Assert.True(File.Exists(Path.ChangeExtension(gmc, ext)), ext);

                // Loading a larger map with an item object leaves state behind that the second GMC
                // load must not write into big.des.
                ui.LoadGmb(Room().Object("em_im203_a", new float[] { 0, 0, 200, 10, 0, 200, 0, 10, 200 }, new[] { 0, 0, 1, 2 }), "big.gmb");
                string bigDes = File.ReadAllText(ui.Path("big.des"));
                // The DES is deleted so the assertion below proves that the second load writes it
                // again.
                File.Delete(Path.ChangeExtension(gmc, "des"));
                Dialogs.Answer(gmc);
                ui.Get<ContextMenuStrip>("contextMenuStrip1").Items[1].PerformClick();
                Assert.True(File.Exists(Path.ChangeExtension(gmc, "des")));
                Assert.Equal(bigDes, File.ReadAllText(ui.Path("big.des")));
            }
        }

        [Fact]
        public void CobHoldsFacesOnGridPlanesAtCutSizes100And300()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(Room());
                // Index 2 gives the 100 step: the floor at z = 100 lies exactly on the first plane
                // above the box's z = 0.
                ui.Get<ComboBox>("CBCutSize").SelectedIndex = 2;
                ui.Save("CobCheckBox");
                Dictionary<int, List<int[]>> cells = CobCells(ui.Path("map.cob"));
                foreach (int face in new[] { 12, 13, 14, 15 }) Assert.True(cells.ContainsKey(face), "cut 100, face " + face);

                // At 300, the wall's y = -400 is 600 past the box's y = -1000, exactly 2 steps, so
                // it sits on the boundary of cells 1 and 2.
                ui.Get<ComboBox>("CBCutSize").SelectedIndex = 3;
                ui.Save("CobCheckBox");
                cells = CobCells(ui.Path("map.cob"));
                foreach (int face in new[] { 12, 13, 14, 15 }) Assert.True(cells.ContainsKey(face), "cut 300, face " + face);
                // The wall lies on the plane between y cells 1 and 2, so it goes into both.
                Assert.Equal(new[] { 1, 2 }, cells[14].Select(c => c[1]).Distinct().OrderBy(y => y));
            }
        }

        [Fact]
        public void CobToCotReportsTheFilesOwnStep()
        {
            byte[] cob;
            using (MainWindow ui = new MainWindow())
            {
                // The box spans 2000 by 2000 by 3000 and is saved at cut size 300.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Box("box01", -1000, -1000, 0, 1000, 1000, 3000, 0));
                ui.Get<ComboBox>("CBCutSize").SelectedIndex = 3;
                ui.Save("CobCheckBox");
                cob = File.ReadAllBytes(ui.Path("map.cob"));
            }
            using (MainWindow ui = new MainWindow())
            {
                // The second window starts with fresh statics, so the step reported in the COT can
                // only come from the COB file.
                File.WriteAllBytes(ui.Path("map.cob"), cob);
                // Two answers are given: the COB to read, then the COT to write.
                Dialogs.Answer(ui.Path("map.cob"), ui.Path("view.cot"));
                ui.Command(7);
                string cot = File.ReadAllText(ui.Path("view.cot"));
                Assert.Contains("3.切割步距 300 <float*3>:300 300 300", cot);
                // The last of these four numbers is the product of the first three: 7 × 7 × 11 =
                // 539.
                Assert.Contains("<int*4>:7 7 11 539", cot);
            }
        }

        [Fact]
        public void SavingOnlyTheCotWritesIt()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(Room());
                // Only the COT box is ticked, so the COT has to be produced without a COB file on
                // disk.
                ui.Save("CBCOT");
                Assert.Contains("COT文件生成", ui.Text);
                Assert.False(File.Exists(ui.Path("map.cob")));
                Assert.Contains("6.主体列表", File.ReadAllText(ui.Path("map.cot")));
            }
        }

        [Fact]
        public void SecondMapGetsItsOwnItemsSolidModelsAndKeepsItsDesDummies()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The em_im209_lin object becomes a DES object with model Item09.
                ui.LoadGmb(Room().Object("em_im209_lin", new float[] { 0, 0, 200, 10, 0, 200, 0, 10, 200 }, new[] { 0, 0, 1, 2 }), "first.gmb");
                Assert.Contains("model=\"Item09\"", File.ReadAllText(ui.Path("first.des")));
                ui.Save("GmbCheckBox", "CBGMC", "CobCheckBox", "CBCOT", "CBDES");

                ui.LoadGmb(Room(), "second.gmb");
                // The second map has no such object, so Item09 in its DES would mean the first
                // map's items had carried over.
                Assert.DoesNotContain("Item09", File.ReadAllText(ui.Path("second.des")));
                ui.Save("CobCheckBox");
                // Face 12 is the second map's own floor, which comes right after box01's 12 faces.
                Assert.True(CobCells(ui.Path("second.cob")).ContainsKey(12));

                // Loaded again, first.des and its dummies are read back and saved as they were.
                string[] dummies = File.ReadAllLines(ui.Path("first.des")).Where(l => l.StartsWith("Object D_")).ToArray();
                ui.LoadGmb(Room().Object("em_im209_lin", new float[] { 0, 0, 200, 10, 0, 200, 0, 10, 200 }, new[] { 0, 0, 1, 2 }), "first.gmb");
                // The list holds 4 models (box, floor, wall, item), followed by one row per dummy
                // read back from first.des.
                Assert.Equal(dummies.Length, ui.Get<CheckedListBox>("ModelCheckedList").Items.Count - 4);
                ui.Save("CBDES");
                Assert.Equal(dummies, File.ReadAllLines(ui.Path("first.des")).Where(l => l.StartsWith("Object D_")).ToArray());
            }
        }

        [Fact]
        public void MapWithoutABoxModelGetsAVirtualBoxAroundItsSolidModels()
        {
            using (MainWindow ui = new MainWindow())
            {
                // No box01 is given, so the program has to build a box from the floor and wall,
                // which span z 100 to 450.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Quad("realfloor", -500, -500, 100, 500, 500, 100, 0).Quad("realwall", -500, -400, 150, 300, -400, 450, 0));
                string[] des = File.ReadAllLines(ui.Path("map.des"));
                // The line two below the D_user01 header ends with a z value, which must land
                // within the models' height range.
                string user = des[Array.IndexOf(des, "Object D_user01") + 2].Trim();
                float z = float.Parse(user.Split(' ').Last());
                Assert.InRange(z, 100f, 600f);
                ui.Save("CobCheckBox");
                // With no box before it, realfloor's first triangle is face 0.
                Assert.True(CobCells(ui.Path("map.cob")).ContainsKey(0));
            }
        }

        [Fact]
        public void DesIsCheckedByItsLastLineAndSavedTwiceWithoutDummiesKeepsTheDefaultObjects()
        {
            using (MainWindow ui = new MainWindow())
            {
                // A teleporter or an effect whose number part holds no digit gets no object; a
                // teleporter with a number does.
                MapFiles map = Room().Object("em_im191_blue", new float[] { 0, 0, 200, 10, 0, 200, 0, 10, 200 }, new[] { 0, 0, 1, 2 })
                    .Object("em_im191_p07", new float[] { 0, 0, 300, 10, 0, 300, 0, 10, 300 }, new[] { 0, 0, 1, 2 })
                    .Quad("effect_fire", -10, -10, 400, 10, 10, 400, 0);
                ui.LoadGmb(map);
                string des = ui.Path("map.des");
                Assert.Contains("Object D_tpEC07", File.ReadAllText(des));
                // CheckDes judges a DES by its last line, which GetLastLine returns from the open
                // stream as a closing brace.
                Assert.True((bool)Priv.Call(ui.Form, "CheckDes", des));
                using (FileStream fs = File.OpenRead(des))
                {
                    Assert.Equal("}", ((string)Priv.Call(ui.Form, "GetLastLine", fs)).Trim());
                }

                // The header is rewritten to claim no dummies, so reloading lists only the 6 scene
                // objects.
                File.WriteAllLines(des, File.ReadAllLines(des).Select(l => l.StartsWith("SceneObjects") ? "SceneObjects 6 DummeyObjects 0" : l));
                ui.LoadGmb(map);
                Assert.Equal(6, ui.Get<CheckedListBox>("ModelCheckedList").Items.Count);
                // Saving twice checks that the default dummies D_BBox01 and D_user01 are written
                // once, not once per save.
                ui.Save("CBDES");
                ui.Save("CBDES");
                string[] lines = File.ReadAllLines(des);
                Assert.Contains("SceneObjects 6 DummeyObjects 2", lines);
                Assert.Equal(new[] { "Object D_BBox01", "Object D_user01" }, lines.Where(l => l.StartsWith("Object D_")).ToArray());
            }
        }

        [Fact]
        public void ObjectWithVerticesButNoFacesIsReadListedAndSavedWithTheMap()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The helper object has 2 vertices and no faces; realtop follows it, so a misread
                // faceless object would shift or drop realtop.
                ui.LoadGmb(Room().Object("helper", new float[] { 0, 0, 500, 10, 0, 500 }, new int[0]).Quad("realtop", -500, -500, 900, 500, 500, 900, 0));
                // The rows are box01, realfloor, realwall, helper and realtop, so row 4 ends with
                // realtop.
                Assert.EndsWith("realtop", ui.Get<CheckedListBox>("ModelCheckedList").Items[4].ToString());
                // Without faces it has no texture, so selecting texture 0 leaves it out.
                CheckedListBox textures = ui.Get<CheckedListBox>("checkedlistBoxTextures");
                // Setting -1 first makes the change to 0 a real change, so the selection handler
                // runs.
                textures.SelectedIndex = -1;
                textures.SelectedIndex = 0;
                Assert.DoesNotContain("→helper", ui.Text);
                ui.Save("GmbCheckBox");
                Assert.True(new Form1.METEORMODEL().ReadGMBData(ui.Path("map.gmb")));
                // SceneObjectsArr holds the objects just read from the saved GMB.
                Array objects = Priv.Get<Array>(typeof(Form1), "SceneObjectsArr");
                Assert.Equal(2, ((Array)Priv.Get(objects.GetValue(3), "VerticesArr")).Length);
                Assert.Equal("realtop", Priv.Get(objects.GetValue(4), "name"));
            }
        }

        [Fact]
        public void EncodingIsToldByTheByteOrderMarkWhateverFollowsIt()
        {
            using (MainWindow ui = new MainWindow())
            {
                // The parameter types select EncodingType's own static GetType(string) rather than
                // object.GetType.
                MethodInfo getType = typeof(Form1).GetNestedType("EncodingType", BindingFlags.NonPublic)
                    .GetMethod("GetType", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
                string path = ui.Path("text.txt");
                // File.WriteAllText with these encodings writes a byte order mark before the text.
                foreach (object[] c in new[] { new object[] { "Unicode", Encoding.Unicode }, new object[] { "Unicode big endian", Encoding.BigEndianUnicode } })
                {
                    File.WriteAllText(path, "中文", (Encoding)c[1]);
                    Assert.Equal(c[0], getType.Invoke(null, new object[] { path }));
                }
                // A bare FF FE mark with no text still reads as Unicode, while a single FF byte is
                // too short for any mark and gives UnKnow.
                File.WriteAllBytes(path, new byte[] { 0xFF, 0xFE });
                Assert.Equal("Unicode", getType.Invoke(null, new object[] { path }));
                File.WriteAllBytes(path, new byte[] { 0xFF });
                Assert.Equal("UnKnow", getType.Invoke(null, new object[] { path }));
            }
        }

        [Fact]
        public void BoundingModelByNameAndFacesPastTheGridKeepToTheirOwnExtent()
        {
            using (MainWindow ui = new MainWindow())
            {
                // box01 spans z 500 to 1500, while realtower reaches 2500, past the top of the
                // box.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Box("box01", -1000, -1000, 500, 1000, 1000, 1500, 0)
                    .Quad("realfloor", -500, -500, 600, 500, 500, 600, 0).Quad("realtower", -500, 0, 1400, 500, 0, 2500, 0));
                ui.Save("CobCheckBox");
                // FaceToSafe runs on a task with a 10-second limit, so a hang fails the test
                // instead of stalling the run.
                Assert.True(Task.Run(() => Priv.Call(ui.Form, "FaceToSafe")).Wait(10000), "FaceToSafe ends");

                ui.Get<TextBox>("TBBaoweiName").Text = "box01";
                // With box01 named as the bounding model, Bounds takes box01's own x and z
                // extents, not ones widened by the tower.
                Assert.True((bool)Priv.Call(ui.Form, "GetbaoweiheInfo"));
                object bounds = Priv.Get(typeof(Form1), "Bounds");
                Assert.Equal(new object[] { -1000f, 500f, 1000f, 1500f }, new[] { "beginx", "beginz", "endx", "endz" }.Select(f => Priv.Get(bounds, f)));
            }
        }
    }
}
