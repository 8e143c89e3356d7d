/*
 * Opens the model and texture popups by right-clicking rows of the main window's lists, enters a
 * texture flow in them, and checks which DES entries Ctrl+N and Ctrl+M write it into. RightClick
 * and Key raise the controls' and form's own protected event methods, so the program's handlers
 * run as they would after real input. TwoTextures gives box01 shader 0 and the two water boxes
 * shader 1.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GMB编辑工具.Tests
{
    public class PopupTests
    {
        static MapFiles TwoTextures()
        {
            return new MapFiles().Texture("floor.tga").Texture("water.tga")
                .Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0)
                .Box("water01", -500, -500, 100, 500, 500, 150, 1)
                .Box("water02", -400, -400, 200, 400, 400, 250, 1);
        }

        static void RightClick(MainWindow ui, string list, int row)
        {
            Rectangle r = ui.Get<ListBox>(list).GetItemRectangle(row);
            // The press lands 2 pixels inside the row's rectangle, so it hits that row.
            ui.Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, r.X + 2, r.Y + 2, 0));
        }

        static void EditFlow(Form popup, decimal x, decimal y)
        {
            Priv.Get<CheckBox>(popup, "CB_Flow").Checked = true;
            Priv.Get<NumericUpDown>(popup, "NUD_FlowX").Value = x;
            Priv.Get<NumericUpDown>(popup, "NUD_FlowY").Value = y;
        }

        [Fact]
        public void ModelPopupFlowIsStoredIntoTheSelectedModelByCtrlNAndNotIntoADummy()
        {
            using (MainWindow ui = new MainWindow())
            {
                ui.LoadGmb(TwoTextures());
                // Row 2 is water02, after box01 and water01.
                RightClick(ui, "ModelCheckedList", 2);
                Form_Obj_Window popup = ui.Get<Form_Obj_Window>("FormObj");
                Assert.True(popup.Visible);
                Assert.Equal("", popup.GetData());
                EditFlow(popup, 0.25m, -0.5m);
                // Ctrl+N reaches the main form's key handler: model 2 gets the flow, and model 1
                // keeps 0.
                ui.Key(Keys.Control | Keys.N);
                Assert.Equal(1f, MainWindow.Des(2, "TexSwitch"));
                Assert.Equal(0.25f, MainWindow.Des(2, "TexX"));
                Assert.Equal(-0.5f, MainWindow.Des(2, "TexY"));
                Assert.Equal(0f, MainWindow.Des(1, "TexX"));

                // The first dummy row follows the three models: Ctrl+N stores nothing for it.
                Assert.StartsWith("★0->", ui.Get<ListBox>("ModelCheckedList").Items[3].ToString());
                // Flow 0.75 is entered for this dummy row, yet dummy 0's TexX stays 0.
                RightClick(ui, "ModelCheckedList", 3);
                EditFlow(ui.Get<Form_Obj_Window>("FormObj"), 0.75m, 0.75m);
                ui.Key(Keys.Control | Keys.N);
                Assert.Equal(0f, Priv.Get(Priv.Get<System.Array>(typeof(Form1), "DesDummeyObjectsArr").GetValue(0), "TexX"));
            }
        }

        [Fact]
        public void TexturePopupListsItsModelsAndCtrlMStoresTheFlowIntoEach()
        {
            using (MainWindow ui = new MainWindow())
            {
                // Fewer objects than shaders: the water shader's index is past the object count.
                ui.LoadGmb(new MapFiles().Texture("floor.tga").Texture("grass.tga").Texture("sand.tga").Texture("water.tga")
                    .Box("box01", -1000, -1000, 0, 1000, 1000, 1000, 0)
                    .Box("water01", -500, -500, 100, 500, 500, 150, 3)
                    .Box("water02", -400, -400, 200, 400, 400, 250, 3));
                // Row 3 is water.tga; its popup lists water01 and water02, each with 12 faces.
                RightClick(ui, "checkedlistBoxTextures", 3);
                Form_CLBTextureInfo popup = ui.Get<Form_CLBTextureInfo>("Formtex");
                ListView models = Priv.Get<ListView>(popup, "LV_Models");
                Assert.Equal(2, models.Items.Count);
                Assert.Equal("1->water01", models.Items[0].Text);
                Assert.Equal("12", models.Items[0].SubItems[2].Text);
                EditFlow(popup, 0.125m, 0.75m);
                // Ctrl+M writes the flow into every model that uses this texture, while box01
                // stays at 0.
                ui.Key(Keys.Control | Keys.M);
                for (int i = 1; i <= 2; i++)
                {
                    Assert.Equal(0.125f, MainWindow.Des(i, "TexX"));
                    Assert.Equal(0.75f, MainWindow.Des(i, "TexY"));
                }
                Assert.Equal(0f, MainWindow.Des(0, "TexX"));
            }
        }
    }
}
