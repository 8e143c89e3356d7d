/*
 * Drives the shader and texture list boxes and builds the COB collision grid data. The list
 * handlers keep the two checked lists in step through ShadersArr[i].TextureArg0, which points a
 * shader at an entry of TexturesNames, and they write object and material details into
 * TextBoxRead3. The grid steps share static state. GetbaoweiheInfo fills Bounds from the named
 * bounding object, and initboxcob then allocates boxcob from Bounds and CutSize. GetcobFaceData
 * allocates and fills the per-face arrays, which FaceToBox refills. writeCOBTxt and writeCOBByte
 * write boxcob's per-cell face lists as text or binary. Face numbers are stored 1-based and
 * written 0-based.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GMB编辑工具
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Finds the shaders that use the double-clicked texture and selects them in turn, so the
		/// last match in the list stays selected. Each assignment to SelectedIndex also raises the
		/// shader list's SelectedIndexChanged handler.
		/// </summary>
		private void listBoxTextures_DoubleClick(object sender, EventArgs e)
		{
			if (this.checkedlistBoxTextures.SelectedIndex < 0)
			{
				return;
			}
			string CheckTextureName = Form1.TexturesNames[this.checkedlistBoxTextures.SelectedIndex];
			for (int i = 0; i < this.checkedlistBoxShader.Items.Count; i++)
			{
				// Textures are matched by name with the case-sensitive string.Compare, not by
				// index. Any texture entry carrying the same name as the clicked one therefore
				// also counts, and shaders with a negative TextureArg0 are skipped before
				// TexturesNames is indexed.
				if (Form1.ShadersArr[i].TextureArg0 >= 0 && string.Compare(Form1.TexturesNames[Form1.ShadersArr[i].TextureArg0], CheckTextureName) == 0)
				{
					this.checkedlistBoxShader.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// The two button pairs share one hover effect: the text turns red at 14 pt while the mouse
		/// moves over the button and goes back to green at 13 pt when it leaves.
		/// </summary>
		private void BtnChangeData_MouseLeave(object sender, EventArgs e)
		{
			this.BtnChangeData.ForeColor = Color.Green;
			this.BtnChangeData.Font = new Font("楷体", 13f);
		}

		private void BtnChangeData_MouseMove(object sender, MouseEventArgs e)
		{
			this.BtnChangeData.ForeColor = Color.Red;
			this.BtnChangeData.Font = new Font("楷体", 14f);
		}

		private void BtnWriteFile_MouseLeave(object sender, EventArgs e)
		{
			this.BtnWriteFile.ForeColor = Color.Green;
			this.BtnWriteFile.Font = new Font("楷体", 13f);
		}

		private void BtnWriteFile_MouseMove(object sender, MouseEventArgs e)
		{
			this.BtnWriteFile.ForeColor = Color.Red;
			this.BtnWriteFile.Font = new Font("楷体", 14f);
		}

		/// <summary>
		/// Shows the selected shader's data and moves the texture list to that shader's texture.
		/// Both lists therefore follow one selection.
		/// </summary>
		private void checkedlistBoxShader_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.checkedlistBoxShader.Items.Count < 1 || this.checkedlistBoxShader.SelectedIndex < 0 || this.checkedlistBoxShader.SelectedIndex >= this.checkedlistBoxShader.Items.Count)
			{
				this.TextBoxRead3.Text = "无可操作对象!";
				return;
			}
			int TextIndex = this.checkedlistBoxShader.SelectedIndex;
			this.TextEditSetData(TextIndex);
			// A TextureArg0 of -1 clears the texture list's selection. The texture handler then
			// runs with index -1 and unchecks the shader that is currently selected.
			this.checkedlistBoxTextures.SelectedIndex = Form1.ShadersArr[TextIndex].TextureArg0;
			// beginIndex keeps the last shader index chosen here for use elsewhere in Form1.
			Form1.beginIndex = TextIndex;
		}

		/// <summary>
		/// Behaves like listBoxTextures_DoubleClick but also ticks every matching shader. Earlier
		/// ticks are never cleared, so repeated double-clicks add to the checked set.
		/// </summary>
		private void checkedlistBoxTextures_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.checkedlistBoxTextures.Items.Count < 1 || this.checkedlistBoxTextures.SelectedIndex < 0 || this.checkedlistBoxTextures.SelectedIndex >= this.checkedlistBoxTextures.Items.Count)
			{
				this.TextBoxRead3.Text = "无可操作对象!";
				return;
			}
			string CheckTextureName = Form1.TexturesNames[this.checkedlistBoxTextures.SelectedIndex];
			for (int i = 0; i < this.checkedlistBoxShader.Items.Count; i++)
			{
				if (Form1.ShadersArr[i].TextureArg0 >= 0 && string.Compare(Form1.TexturesNames[Form1.ShadersArr[i].TextureArg0], CheckTextureName) == 0)
				{
					this.checkedlistBoxShader.SelectedIndex = i;
					this.checkedlistBoxShader.SetItemChecked(i, true);
				}
			}
		}

		/// <summary>
		/// Toggles between unchecking and checking every item in both lists. listSwitch records
		/// which action the next click performs.
		/// </summary>
		private void BtnEmpty_Click(object sender, EventArgs e)
		{
			if (Form1.listSwitch == 0)
			{
				// The flag is set inside the loops, so if both lists are empty it keeps its old
				// value and the next click repeats the same branch.
				for (int i = 0; i < this.checkedlistBoxShader.Items.Count; i++)
				{
					this.checkedlistBoxShader.SetItemChecked(i, false);
					Form1.listSwitch = 1;
				}
				for (int i = 0; i < this.checkedlistBoxTextures.Items.Count; i++)
				{
					this.checkedlistBoxTextures.SetItemChecked(i, false);
					Form1.listSwitch = 1;
				}
				return;
			}
			for (int i = 0; i < this.checkedlistBoxShader.Items.Count; i++)
			{
				this.checkedlistBoxShader.SetItemChecked(i, true);
				Form1.listSwitch = 0;
			}
			for (int i = 0; i < this.checkedlistBoxTextures.Items.Count; i++)
			{
				this.checkedlistBoxTextures.SetItemChecked(i, true);
				Form1.listSwitch = 0;
			}
		}

		/// <summary>
		/// Passes each checked shader index to TextEditReadData in list order and collects the
		/// indices for a report. For example, with items 0 and 3 checked, str becomes " 0 3" and
		/// OnLineNumber is 2.
		/// </summary>
		private void BtnCheckedBuff_Click(object sender, EventArgs e)
		{
			this.TextBoxRead3.Text = "";
			this.str = "";
			int OnLineNumber = 0;
			for (int i = 0; i < this.checkedlistBoxShader.Items.Count; i++)
			{
				if (this.checkedlistBoxShader.GetItemCheckState(i) == CheckState.Checked)
				{
					this.TextEditReadData(i);
					this.str = this.str + " " + i.ToString();
					OnLineNumber++;
				}
			}
			if (OnLineNumber > 0)
			{
				this.TextBoxRead3.Text = "\r\n已录入编号:\r\n" + this.str;
				return;
			}
			this.TextBoxRead3.Text = "未录入数据!";
		}

		/// <summary>
		/// Reacts to a texture selection by picking the shader that uses it and listing the scene
		/// objects drawn with it.
		/// </summary>
		private void checkedlistBoxTextures_SelectedIndexChanged(object sender, EventArgs e)
		{
			int TexNum = this.checkedlistBoxTextures.SelectedIndex;
			int ShaderNum = -1;
			List<int> SceneNumList = new List<int>();
			if (TexNum < 0)
			{
				// Runs when the texture selection is cleared, for instance by the shader handler
				// when its shader has no texture.
				this.checkedlistBoxShader.SetItemChecked(this.checkedlistBoxShader.SelectedIndex, false);
				this.TextBoxRead3.Text = "";
				return;
			}
			// The loop does not stop at the first match, so the highest shader index that uses the
			// texture wins. For example, if shaders 2 and 5 both use texture 3, shader 5 is
			// selected.
			for (int i = 0; i < Form1.ShaderCount; i++)
			{
				if (Form1.ShadersArr[i].TextureArg0 == TexNum)
				{
					ShaderNum = i;
				}
			}
			if (ShaderNum < 0)
			{
				this.TextBoxRead3.Text = "";
				return;
			}
			// Setting SelectedIndex raises checkedlistBoxShader_SelectedIndexChanged, which sets
			// the texture list back to this same texture.
			this.checkedlistBoxShader.SelectedIndex = ShaderNum;
			this.TextEditSetData(ShaderNum);
			// Scene objects are matched by TexIndex, not through their shader. An object with no
			// faces has no texture and is not listed.
			for (int j = 0; j < Form1.SceneObjectsCount; j++)
			{
				if (Form1.SceneObjectsArr[j].TexIndex == TexNum && Form1.SceneObjectsArr[j].FacesNum > 0)
				{
					SceneNumList.Add(j);
				}
			}
			if (SceneNumList.Count > 0)
			{
				this.ShowObjInfo(SceneNumList);
			}
			if (this.checkedlistBoxShader.GetItemCheckState(ShaderNum) == CheckState.Checked)
			{
				this.checkedlistBoxShader.SetItemChecked(ShaderNum, true);
			}
		}

		/// <summary>
		/// Rebuilds TextBoxRead3 for a group of scene objects. The count line takes its material
		/// number from the first object's first face. Each object then adds its name and, when its
		/// first face has a shader, that shader's texture, channel, blend arguments, sidedness and
		/// vertex and face counts. Returns false and clears the box only when the list is empty.
		/// </summary>
		public bool ShowObjInfo(List<int> ListAll)
		{
			if (ListAll.Count == 0)
			{
				this.TextBoxRead3.Text = "";
				return false;
			}
			this.TextBoxRead3.Text = "";
			for (int i = 0; i < ListAll.Count; i++)
			{
				// The header goes before the first entry only. It reads FacesArr[0] of the first
				// object, so every listed object needs at least one face, which the texture
				// handler ensures with its FacesNum filter.
				if (i == 0)
				{
					this.TextBoxRead3.Text = this.TextBoxRead3.Text + "统计: " + ListAll.Count.ToString() + "个模型←材质号:" + Form1.SceneObjectsArr[ListAll[i]].FacesArr[0].shaderIndex.ToString() + "\r\n";
				}
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "〖" + ListAll[i].ToString() + "〗→" + Form1.SceneObjectsArr[ListAll[i]].name + "\r\n";
				int ShaderNum = Form1.SceneObjectsArr[ListAll[i]].FacesArr[0].shaderIndex;
				// As in ShowObjInfoCLB, a first face with no material adds no shader lines.
				if (ShaderNum < 0)
				{
					continue;
				}
				int TexNum = Form1.ShadersArr[ShaderNum].TextureArg0;
				string TexChannel = Form1.ShadersArr[ShaderNum].TextureArg1;
				string ShaderArgs = "→" + Form1.ShadersArr[ShaderNum].BlendArg0 + " " + Form1.ShadersArr[ShaderNum].BlendArg1 + " " + Form1.ShadersArr[ShaderNum].BlendArg2;
				// A TwoSideArg0 of 1 means two-sided, and any other value is shown as one-sided.
				string TwoSide = (Form1.ShadersArr[ShaderNum].TwoSideArg0 == 1) ? "双面" : "单面";
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "材质索引:" + ShaderNum.ToString() + " 贴图名 →" + Form1.TexturesNames[TexNum] + "\r\n";
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "通道: " + TexChannel + "\r\n";
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "混合参数: " + ShaderArgs + "\r\n";
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "显示方式" + TwoSide + "\r\n";
				if (Form1.SceneObjectsArr[ListAll[i]].FacesNum > 0)
				{
					this.TextBoxRead3.Text = this.TextBoxRead3.Text + "点数:" + Form1.SceneObjectsArr[ListAll[i]].VerticesNum.ToString() + "   " + "面数:" + Form1.SceneObjectsArr[ListAll[i]].FacesNum.ToString() + "\r\n";
				}
			}
			return true;
		}

		/// <summary>
		/// Appends one scene object's details to TextBoxRead3 and returns false only for an index
		/// outside the scene object range.
		/// </summary>
		public bool ShowObjInfoCLB(int Num)
		{
			if (Num < 0 || Num >= Form1.SceneObjectsCount)
			{
				this.TextBoxRead3.Text = "";
				return false;
			}
			// The box is cleared first only when the object's TexIndex is outside the texture
			// range. With a valid TexIndex, earlier text is kept and each call adds another entry
			// after it.
			if (Form1.SceneObjectsArr[Num].TexIndex < 0 || Form1.SceneObjectsArr[Num].TexIndex >= Form1.TexturesCount)
			{
				this.TextBoxRead3.Text = "";
			}
			this.TextBoxRead3.Text = this.TextBoxRead3.Text + "〖" + Num.ToString() + "〗→" + Form1.SceneObjectsArr[Num].name + "\r\n";
			// Objects without faces show only their name line. Shader details also need a shader
			// with a non-negative TextureArg0, and a negative shader index prints the no-material
			// line instead.
			if (Form1.SceneObjectsArr[Num].FacesNum > 0)
			{
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "点数:" + Form1.SceneObjectsArr[Num].VerticesNum.ToString() + "   " + "面数:" + Form1.SceneObjectsArr[Num].FacesNum.ToString() + "\r\n";
				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "统计: ←材质号:" + Form1.SceneObjectsArr[Num].FacesArr[0].shaderIndex.ToString() + "\r\n";
				int ShaderNum = Form1.SceneObjectsArr[Num].FacesArr[0].shaderIndex;
				if (ShaderNum >= 0)
				{
					int TexNum = Form1.ShadersArr[ShaderNum].TextureArg0;
					if (TexNum >= 0)
					{
						string TexChannel = Form1.ShadersArr[ShaderNum].TextureArg1;
						string ShaderArgs = "→" + Form1.ShadersArr[ShaderNum].BlendArg0 + " " + Form1.ShadersArr[ShaderNum].BlendArg1 + " " + Form1.ShadersArr[ShaderNum].BlendArg2;
						string TwoSide = (Form1.ShadersArr[ShaderNum].TwoSideArg0 == 1) ? "双面" : "单面";
						this.TextBoxRead3.Text = this.TextBoxRead3.Text + "材质索引:" + ShaderNum.ToString() + " 贴图名 →" + Form1.TexturesNames[TexNum] + "\r\n";
						this.TextBoxRead3.Text = this.TextBoxRead3.Text + "通道: " + TexChannel + "\r\n";
						this.TextBoxRead3.Text = this.TextBoxRead3.Text + "混合参数: " + ShaderArgs + "\r\n";
						this.TextBoxRead3.Text = this.TextBoxRead3.Text + "显示方式" + TwoSide + "\r\n";
					}
				}
				else
				{
					this.TextBoxRead3.Text += "无材质,无贴图\r\n";
				}
			}
			return true;
		}

		/// <summary>
		/// Allocates cobfaceArr and cobfacetobox with FacesCount + 1 entries and fills one entry
		/// per face of every scene object. Faces are numbered with a single running index across
		/// objects, in object order and then face order.
		/// </summary>
		public bool GetcobFaceData()
		{
			Form1.cobfaceArr = new Form1.cobFace[Form1.FacesCount + 1];
			Form1.cobfacetobox = new Form1.cobFaceToBox[Form1.FacesCount + 1];
			if (Form1.cobfaceArr == null || Form1.cobfacetobox == null)
			{
				return false;
			}
			int TotalNum = 0;
			for (int j = 0; j < Form1.SceneObjectsCount; j++)
			{
				// Reads the model list's check state at the object index, which assumes
				// ModelCheckedList has one item per scene object in the same order. Every face of
				// an object takes that object's flag as isreal.
				bool Check = this.ModelCheckedList.GetItemChecked(j);
				int i = 0;
				while (i < Form1.SceneObjectsArr[j].FacesNum)
				{
					// Number is TotalNum + 1, so face numbers start at 1. The writers subtract 1
					// when they output them.
					Form1.cobfaceArr[TotalNum].Number = TotalNum + 1;
					Form1.cobfaceArr[TotalNum].isreal = Check;
					Form1.cobfaceArr[TotalNum].point1x = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v1].x;
					Form1.cobfaceArr[TotalNum].point1y = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v1].y;
					Form1.cobfaceArr[TotalNum].point1z = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v1].z;
					Form1.cobfaceArr[TotalNum].point2x = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v2].x;
					Form1.cobfaceArr[TotalNum].point2y = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v2].y;
					Form1.cobfaceArr[TotalNum].point2z = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v2].z;
					Form1.cobfaceArr[TotalNum].point3x = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v3].x;
					Form1.cobfaceArr[TotalNum].point3y = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v3].y;
					Form1.cobfaceArr[TotalNum].point3z = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v3].z;
					float minOrMax;
					// Each axis takes the min and max of the three vertex values. For example, x
					// values 3, -1 and 2 give beginx -1, endx 3 and xlen 4.
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1x < Form1.cobfaceArr[TotalNum].point2x) ? Form1.cobfaceArr[TotalNum].point1x : Form1.cobfaceArr[TotalNum].point2x);
					Form1.cobfaceArr[TotalNum].beginx = ((minOrMax < Form1.cobfaceArr[TotalNum].point3x) ? minOrMax : Form1.cobfaceArr[TotalNum].point3x);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1y < Form1.cobfaceArr[TotalNum].point2y) ? Form1.cobfaceArr[TotalNum].point1y : Form1.cobfaceArr[TotalNum].point2y);
					Form1.cobfaceArr[TotalNum].beginy = ((minOrMax < Form1.cobfaceArr[TotalNum].point3y) ? minOrMax : Form1.cobfaceArr[TotalNum].point3y);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1z < Form1.cobfaceArr[TotalNum].point2z) ? Form1.cobfaceArr[TotalNum].point1z : Form1.cobfaceArr[TotalNum].point2z);
					Form1.cobfaceArr[TotalNum].beginz = ((minOrMax < Form1.cobfaceArr[TotalNum].point3z) ? minOrMax : Form1.cobfaceArr[TotalNum].point3z);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1x > Form1.cobfaceArr[TotalNum].point2x) ? Form1.cobfaceArr[TotalNum].point1x : Form1.cobfaceArr[TotalNum].point2x);
					Form1.cobfaceArr[TotalNum].endx = ((minOrMax > Form1.cobfaceArr[TotalNum].point3x) ? minOrMax : Form1.cobfaceArr[TotalNum].point3x);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1y > Form1.cobfaceArr[TotalNum].point2y) ? Form1.cobfaceArr[TotalNum].point1y : Form1.cobfaceArr[TotalNum].point2y);
					Form1.cobfaceArr[TotalNum].endy = ((minOrMax > Form1.cobfaceArr[TotalNum].point3y) ? minOrMax : Form1.cobfaceArr[TotalNum].point3y);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1z > Form1.cobfaceArr[TotalNum].point2z) ? Form1.cobfaceArr[TotalNum].point1z : Form1.cobfaceArr[TotalNum].point2z);
					Form1.cobfaceArr[TotalNum].endz = ((minOrMax > Form1.cobfaceArr[TotalNum].point3z) ? minOrMax : Form1.cobfaceArr[TotalNum].point3z);
					Form1.cobfaceArr[TotalNum].xlen = Form1.cobfaceArr[TotalNum].endx - Form1.cobfaceArr[TotalNum].beginx;
					Form1.cobfaceArr[TotalNum].ylen = Form1.cobfaceArr[TotalNum].endy - Form1.cobfaceArr[TotalNum].beginy;
					Form1.cobfaceArr[TotalNum].zlen = Form1.cobfaceArr[TotalNum].endz - Form1.cobfaceArr[TotalNum].beginz;
					// The eight corners stored here are combined from the x, y and z of the face's
					// first and second vertices only, so the third vertex does not affect them.
					// FaceToBox later rewrites them from the face's begin and end values.
					Form1.cobfacetobox[TotalNum].point1.x = Form1.cobfaceArr[TotalNum].point1x;
					Form1.cobfacetobox[TotalNum].point1.y = Form1.cobfaceArr[TotalNum].point1y;
					Form1.cobfacetobox[TotalNum].point1.z = Form1.cobfaceArr[TotalNum].point1z;
					Form1.cobfacetobox[TotalNum].point2.x = Form1.cobfaceArr[TotalNum].point2x;
					Form1.cobfacetobox[TotalNum].point2.y = Form1.cobfaceArr[TotalNum].point1y;
					Form1.cobfacetobox[TotalNum].point2.z = Form1.cobfaceArr[TotalNum].point1z;
					Form1.cobfacetobox[TotalNum].point3.x = Form1.cobfaceArr[TotalNum].point1x;
					Form1.cobfacetobox[TotalNum].point3.y = Form1.cobfaceArr[TotalNum].point2y;
					Form1.cobfacetobox[TotalNum].point3.z = Form1.cobfaceArr[TotalNum].point1z;
					Form1.cobfacetobox[TotalNum].point4.x = Form1.cobfaceArr[TotalNum].point2x;
					Form1.cobfacetobox[TotalNum].point4.y = Form1.cobfaceArr[TotalNum].point2y;
					Form1.cobfacetobox[TotalNum].point4.z = Form1.cobfaceArr[TotalNum].point1z;
					Form1.cobfacetobox[TotalNum].point5.x = Form1.cobfaceArr[TotalNum].point1x;
					Form1.cobfacetobox[TotalNum].point5.y = Form1.cobfaceArr[TotalNum].point1y;
					Form1.cobfacetobox[TotalNum].point5.z = Form1.cobfaceArr[TotalNum].point2z;
					Form1.cobfacetobox[TotalNum].point6.x = Form1.cobfaceArr[TotalNum].point2x;
					Form1.cobfacetobox[TotalNum].point6.y = Form1.cobfaceArr[TotalNum].point1y;
					Form1.cobfacetobox[TotalNum].point6.z = Form1.cobfaceArr[TotalNum].point2z;
					Form1.cobfacetobox[TotalNum].point7.x = Form1.cobfaceArr[TotalNum].point1x;
					Form1.cobfacetobox[TotalNum].point7.y = Form1.cobfaceArr[TotalNum].point2y;
					Form1.cobfacetobox[TotalNum].point7.z = Form1.cobfaceArr[TotalNum].point2z;
					Form1.cobfacetobox[TotalNum].point8.x = Form1.cobfaceArr[TotalNum].point2x;
					Form1.cobfacetobox[TotalNum].point8.y = Form1.cobfaceArr[TotalNum].point2y;
					Form1.cobfacetobox[TotalNum].point8.z = Form1.cobfaceArr[TotalNum].point2z;
					i++;
					TotalNum++;
				}
			}
			return true;
		}

		/// <summary>
		/// Finds the first scene object whose upper-cased name equals the upper-cased TBBaoweiName
		/// text and sets Bounds to the min and max of its vertices. If no object matches, it
		/// returns false and leaves Bounds untouched.
		/// </summary>
		public bool GetbaoweiheInfo()
		{
			Form1.baoweiheName = this.TBBaoweiName.Text.ToUpper();
			float MinX = float.MaxValue;
			float MinY = float.MaxValue;
			float MinZ = float.MaxValue;
			float MaxX = float.MinValue;
			float MaxY = float.MinValue;
			float MaxZ = float.MinValue;
			for (int i = 0; i < Form1.SceneObjectsCount; i++)
			{
				if (string.Compare(Form1.SceneObjectsArr[i].name.ToUpper(), Form1.baoweiheName) == 0)
				{
					// Bounds.Number keeps the index of the matched object.
					Form1.Bounds.Number = i;
					for (int j = 0; j < Form1.SceneObjectsArr[i].VerticesNum; j++)
					{
						MinX = ((MinX < Form1.SceneObjectsArr[i].VerticesArr[j].x) ? MinX : Form1.SceneObjectsArr[i].VerticesArr[j].x);
						MinY = ((MinY < Form1.SceneObjectsArr[i].VerticesArr[j].y) ? MinY : Form1.SceneObjectsArr[i].VerticesArr[j].y);
						MinZ = ((MinZ < Form1.SceneObjectsArr[i].VerticesArr[j].z) ? MinZ : Form1.SceneObjectsArr[i].VerticesArr[j].z);
						MaxX = ((MaxX > Form1.SceneObjectsArr[i].VerticesArr[j].x) ? MaxX : Form1.SceneObjectsArr[i].VerticesArr[j].x);
						MaxY = ((MaxY > Form1.SceneObjectsArr[i].VerticesArr[j].y) ? MaxY : Form1.SceneObjectsArr[i].VerticesArr[j].y);
						MaxZ = ((MaxZ > Form1.SceneObjectsArr[i].VerticesArr[j].z) ? MaxZ : Form1.SceneObjectsArr[i].VerticesArr[j].z);
					}
					Form1.Bounds.beginx = MinX;
					Form1.Bounds.beginy = MinY;
					Form1.Bounds.beginz = MinZ;
					Form1.Bounds.endx = MaxX;
					Form1.Bounds.endy = MaxY;
					Form1.Bounds.endz = MaxZ;
					Form1.Bounds.xlen = MaxX - MinX;
					Form1.Bounds.ylen = MaxY - MinY;
					Form1.Bounds.zlen = MaxZ - MinZ;
					// The cell count per axis is the floor of length / CutSize, plus 1, so the
					// cells always reach at least the full length. For example, xlen 250 with
					// CutSize 100 gives 3 cells covering 300.
					Form1.Bounds.xnum = (int)(Form1.Bounds.xlen / Form1.CutSize) + 1;
					Form1.Bounds.ynum = (int)(Form1.Bounds.ylen / Form1.CutSize) + 1;
					Form1.Bounds.znum = (int)(Form1.Bounds.zlen / Form1.CutSize) + 1;
					// Bounds stays filled even when the grid is rejected, so callers must go by
					// the return value. The limit is 200 cells on any axis.
					if (Form1.Bounds.xnum > 200 || Form1.Bounds.znum > 200 || Form1.Bounds.ynum > 200)
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes a readable report of the grid: fixed description lines, the header fields, and
		/// then one line per cell. Integer counts and face numbers are in hex, and floats use the
		/// current culture's format.
		/// </summary>
		public bool writeCOBTxt(string outpath)
		{
			TextWriter TW = new StreamWriter(outpath);
			if (TW == null)
			{
				return false;
			}
			TW.WriteLine("COT文件描述");
			TW.WriteLine("说明：cot是cob文件的文本表现形式,cot数据对应cob文件");
			TW.WriteLine("1>.COB文件实质是把包围盒按切豆腐的方式分割,形成小的契合立方块(X=Y=Z)");
			TW.WriteLine("2>.对每个契合立方块里面的面等效的实体立方块进行统计");
			TW.WriteLine("3>.契合立方块包含实体立方块编号总个数+契合立方块包含实体立方块每个编号!");
			TW.WriteLine("--示例作者QQ:100000000\r\n--初次编译时间:2021年4月12日17:01:32\r\n--最后编译时间:2022年4月10日13:45:19");
			TW.WriteLine();
			TW.WriteLine("COB详细信息");
			TW.WriteLine("1.COB文件头<byte*10>: \"COL V1.0\" + \"□□\"");
			TW.Write("2.包围盒XYZ分割数目和乘积<int*4>:" + Form1.Bounds.xnum.ToString("X") + " " + Form1.Bounds.ynum.ToString("X") + " " + Form1.Bounds.znum.ToString("X") + " " + (Form1.Bounds.xnum * Form1.Bounds.ynum * Form1.Bounds.znum).ToString("X"));
			TW.WriteLine();
			TW.Write("3.切割包围盒步距 " + Form1.CutSize.ToString() + " <float*3>: ");
			TW.WriteLine(Form1.CutSize.ToString() + " " + Form1.CutSize.ToString() + " " + Form1.CutSize.ToString());
			TW.Write("4.包围盒起点Min坐标<float*3>: ");
			TW.WriteLine(Form1.Bounds.beginx.ToString() + " " + Form1.Bounds.beginy.ToString() + " " + Form1.Bounds.beginz.ToString());
			TW.Write("5.包围盒终点Max坐标<float*3>: ");
			TW.WriteLine(Form1.Bounds.endx.ToString() + " " + Form1.Bounds.endy.ToString() + " " + Form1.Bounds.endz.ToString());
			TW.WriteLine("6.主体列表(Hex):〖总面数〗 (实体编号......):");
			// Cells are visited in the order z, then y, then x, matching boxcob[z, y, x] and the
			// binary writer. Each line is labelled z.y.x.
			for (int i = 0; i < Form1.Bounds.znum; i++)
			{
				for (int j = 0; j < Form1.Bounds.ynum; j++)
				{
					int k = 0;
					while (k < Form1.Bounds.xnum)
					{
						TW.Write(i.ToString() + "." + j.ToString() + "." + k.ToString() + "->〖" + Form1.boxcob[i, j, k].NumberArr.Count.ToString("X") + "〗");
						if (Form1.boxcob[i, j, k].NumberArr.Count == 0)
						{
							TW.Write("\r\n");
						}
						else
						{
							TW.Write(" 〔 ");
							for (int l = 0; l < Form1.boxcob[i, j, k].NumberArr.Count; l++)
							{
								// Stored numbers are 1-based, so 1 is subtracted before writing.
								// For example, NumberArr {1, 17} prints 〖2〗 〔 0 10 〕.
								TW.Write((Form1.boxcob[i, j, k].NumberArr[l] - 1).ToString("X") + " ");
							}
							TW.WriteLine("〕");
						}
						k++;
					}
				}
			}
			TW.Flush();
			TW.Close();
			return true;
		}

		/// <summary>
		/// Writes the same grid in binary, creating or overwriting outpath. The layout is "COL
		/// V1.0" in ASCII, two zero bytes, four ints (xnum, ynum, znum and their product), CutSize
		/// three times, the six Bounds begin and end values, and then, for each cell in z, y, x
		/// order, an int count followed by the 0-based face numbers.
		/// </summary>
		public bool writeCOBByte(string outpath)
		{
			BinaryWriter BinW = new BinaryWriter(new StreamWriter(outpath).BaseStream);
			if (BinW == null)
			{
				return false;
			}
			string headstr = "COL V1.0";
			byte[] bytes = Encoding.ASCII.GetBytes(headstr);
			BinW.Write(bytes);
			// BinaryWriter encodes a char with its default UTF-8 encoding, so each '\0' adds one
			// byte and the header totals 10 bytes.
			BinW.Write('\0');
			BinW.Write('\0');
			// BitConverter uses the machine's byte order, which is little-endian on the usual
			// Windows platforms.
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.xnum));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.ynum));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.znum));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.xnum * Form1.Bounds.ynum * Form1.Bounds.znum));
			BinW.Write(BitConverter.GetBytes(Form1.CutSize));
			BinW.Write(BitConverter.GetBytes(Form1.CutSize));
			BinW.Write(BitConverter.GetBytes(Form1.CutSize));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.beginx));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.beginy));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.beginz));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.endx));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.endy));
			BinW.Write(BitConverter.GetBytes(Form1.Bounds.endz));
			for (int i = 0; i < Form1.Bounds.znum; i++)
			{
				for (int j = 0; j < Form1.Bounds.ynum; j++)
				{
					for (int k = 0; k < Form1.Bounds.xnum; k++)
					{
						BinW.Write(BitConverter.GetBytes(Form1.boxcob[i, j, k].NumberArr.Count));
						for (int l = 0; l < Form1.boxcob[i, j, k].NumberArr.Count; l++)
						{
							BinW.Write(BitConverter.GetBytes(Form1.boxcob[i, j, k].NumberArr[l] - 1));
						}
					}
				}
			}
			BinW.Flush();
			BinW.Close();
			return true;
		}

		/// <summary>
		/// Builds the cell grid from Bounds and CutSize, so it must run after GetbaoweiheInfo. Any
		/// axis length over 130000 is refused before anything is allocated.
		/// </summary>
		public bool initboxcob()
		{
			if (Form1.Bounds.xlen > 130000f || Form1.Bounds.ylen > 130000f || Form1.Bounds.zlen > 130000f)
			{
				return false;
			}
			// The array is indexed [z, y, x] and has num + 2 cells per axis. The loops below fill
			// indices 0 to num, and the writers read only 0 to num - 1.
			Form1.boxcob = new Form1.BoxCob[Form1.Bounds.znum + 2, Form1.Bounds.ynum + 2, Form1.Bounds.xnum + 2];
			if (Form1.boxcob == null)
			{
				return false;
			}
			for (int i = 0; i < Form1.Bounds.znum + 1; i++)
			{
				for (int j = 0; j < Form1.Bounds.ynum + 1; j++)
				{
					for (int k = 0; k < Form1.Bounds.xnum + 1; k++)
					{
						Form1.boxcob[i, j, k].NumberArr = new List<int>();
						Form1.boxcob[i, j, k].AllNumber = 0;
						// A cell starts at the box minimum plus CutSize times its index. For
						// example, beginx -50, CutSize 100 and k = 2 give x from 150 to 250.
						Form1.boxcob[i, j, k].beginx = Form1.Bounds.beginx + Form1.CutSize * k;
						Form1.boxcob[i, j, k].beginy = Form1.Bounds.beginy + Form1.CutSize * j;
						Form1.boxcob[i, j, k].beginz = Form1.Bounds.beginz + Form1.CutSize * i;
						Form1.boxcob[i, j, k].endx = Form1.boxcob[i, j, k].beginx + Form1.CutSize;
						Form1.boxcob[i, j, k].endy = Form1.boxcob[i, j, k].beginy + Form1.CutSize;
						Form1.boxcob[i, j, k].endz = Form1.boxcob[i, j, k].beginz + Form1.CutSize;
						Form1.boxcob[i, j, k].xlen = Form1.CutSize;
						Form1.boxcob[i, j, k].ylen = Form1.CutSize;
						Form1.boxcob[i, j, k].zlen = Form1.CutSize;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Recomputes each face's vertices and extent into the arrays that GetcobFaceData
		/// allocated, so it must run after that call with the same scene. It uses the same running
		/// 1-based numbering and leaves isreal as GetcobFaceData set it.
		/// </summary>
		public bool FaceToBox()
		{
			int TotalNum = 0;
			for (int j = 0; j < Form1.SceneObjectsCount; j++)
			{
				int i = 0;
				while (i < Form1.SceneObjectsArr[j].FacesNum)
				{
					Form1.cobfaceArr[TotalNum].Number = TotalNum + 1;
					Form1.cobfaceArr[TotalNum].point1x = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v1].x;
					Form1.cobfaceArr[TotalNum].point1y = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v1].y;
					Form1.cobfaceArr[TotalNum].point1z = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v1].z;
					Form1.cobfaceArr[TotalNum].point2x = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v2].x;
					Form1.cobfaceArr[TotalNum].point2y = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v2].y;
					Form1.cobfaceArr[TotalNum].point2z = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v2].z;
					Form1.cobfaceArr[TotalNum].point3x = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v3].x;
					Form1.cobfaceArr[TotalNum].point3y = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v3].y;
					Form1.cobfaceArr[TotalNum].point3z = Form1.SceneObjectsArr[j].VerticesArr[Form1.SceneObjectsArr[j].FacesArr[i].v3].z;
					float minOrMax;
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1x < Form1.cobfaceArr[TotalNum].point2x) ? Form1.cobfaceArr[TotalNum].point1x : Form1.cobfaceArr[TotalNum].point2x);
					Form1.cobfaceArr[TotalNum].beginx = ((minOrMax < Form1.cobfaceArr[TotalNum].point3x) ? minOrMax : Form1.cobfaceArr[TotalNum].point3x);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1y < Form1.cobfaceArr[TotalNum].point2y) ? Form1.cobfaceArr[TotalNum].point1y : Form1.cobfaceArr[TotalNum].point2y);
					Form1.cobfaceArr[TotalNum].beginy = ((minOrMax < Form1.cobfaceArr[TotalNum].point3y) ? minOrMax : Form1.cobfaceArr[TotalNum].point3y);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1z < Form1.cobfaceArr[TotalNum].point2z) ? Form1.cobfaceArr[TotalNum].point1z : Form1.cobfaceArr[TotalNum].point2z);
					Form1.cobfaceArr[TotalNum].beginz = ((minOrMax < Form1.cobfaceArr[TotalNum].point3z) ? minOrMax : Form1.cobfaceArr[TotalNum].point3z);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1x > Form1.cobfaceArr[TotalNum].point2x) ? Form1.cobfaceArr[TotalNum].point1x : Form1.cobfaceArr[TotalNum].point2x);
					Form1.cobfaceArr[TotalNum].endx = ((minOrMax > Form1.cobfaceArr[TotalNum].point3x) ? minOrMax : Form1.cobfaceArr[TotalNum].point3x);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1y > Form1.cobfaceArr[TotalNum].point2y) ? Form1.cobfaceArr[TotalNum].point1y : Form1.cobfaceArr[TotalNum].point2y);
					Form1.cobfaceArr[TotalNum].endy = ((minOrMax > Form1.cobfaceArr[TotalNum].point3y) ? minOrMax : Form1.cobfaceArr[TotalNum].point3y);
					minOrMax = ((Form1.cobfaceArr[TotalNum].point1z > Form1.cobfaceArr[TotalNum].point2z) ? Form1.cobfaceArr[TotalNum].point1z : Form1.cobfaceArr[TotalNum].point2z);
					Form1.cobfaceArr[TotalNum].endz = ((minOrMax > Form1.cobfaceArr[TotalNum].point3z) ? minOrMax : Form1.cobfaceArr[TotalNum].point3z);
					Form1.cobfaceArr[TotalNum].xlen = Form1.cobfaceArr[TotalNum].endx - Form1.cobfaceArr[TotalNum].beginx;
					Form1.cobfaceArr[TotalNum].ylen = Form1.cobfaceArr[TotalNum].endy - Form1.cobfaceArr[TotalNum].beginy;
					Form1.cobfaceArr[TotalNum].zlen = Form1.cobfaceArr[TotalNum].endz - Form1.cobfaceArr[TotalNum].beginz;
					// Corner n takes the end value on the axes whose bits are set in n - 1, with x
					// as bit 0, y as bit 1 and z as bit 2. So point1 is the minimum corner, point4
					// has the end x and end y with the begin z, and point8 is the maximum corner.
					Form1.cobfacetobox[TotalNum].point1.x = Form1.cobfaceArr[TotalNum].beginx;
					Form1.cobfacetobox[TotalNum].point1.y = Form1.cobfaceArr[TotalNum].beginy;
					Form1.cobfacetobox[TotalNum].point1.z = Form1.cobfaceArr[TotalNum].beginz;
					Form1.cobfacetobox[TotalNum].point2.x = Form1.cobfaceArr[TotalNum].endx;
					Form1.cobfacetobox[TotalNum].point2.y = Form1.cobfaceArr[TotalNum].beginy;
					Form1.cobfacetobox[TotalNum].point2.z = Form1.cobfaceArr[TotalNum].beginz;
					Form1.cobfacetobox[TotalNum].point3.x = Form1.cobfaceArr[TotalNum].beginx;
					Form1.cobfacetobox[TotalNum].point3.y = Form1.cobfaceArr[TotalNum].endy;
					Form1.cobfacetobox[TotalNum].point3.z = Form1.cobfaceArr[TotalNum].beginz;
					Form1.cobfacetobox[TotalNum].point4.x = Form1.cobfaceArr[TotalNum].endx;
					Form1.cobfacetobox[TotalNum].point4.y = Form1.cobfaceArr[TotalNum].endy;
					Form1.cobfacetobox[TotalNum].point4.z = Form1.cobfaceArr[TotalNum].beginz;
					Form1.cobfacetobox[TotalNum].point5.x = Form1.cobfaceArr[TotalNum].beginx;
					Form1.cobfacetobox[TotalNum].point5.y = Form1.cobfaceArr[TotalNum].beginy;
					Form1.cobfacetobox[TotalNum].point5.z = Form1.cobfaceArr[TotalNum].endz;
					Form1.cobfacetobox[TotalNum].point6.x = Form1.cobfaceArr[TotalNum].endx;
					Form1.cobfacetobox[TotalNum].point6.y = Form1.cobfaceArr[TotalNum].beginy;
					Form1.cobfacetobox[TotalNum].point6.z = Form1.cobfaceArr[TotalNum].endz;
					Form1.cobfacetobox[TotalNum].point7.x = Form1.cobfaceArr[TotalNum].beginx;
					Form1.cobfacetobox[TotalNum].point7.y = Form1.cobfaceArr[TotalNum].endy;
					Form1.cobfacetobox[TotalNum].point7.z = Form1.cobfaceArr[TotalNum].endz;
					Form1.cobfacetobox[TotalNum].point8.x = Form1.cobfaceArr[TotalNum].endx;
					Form1.cobfacetobox[TotalNum].point8.y = Form1.cobfaceArr[TotalNum].endy;
					Form1.cobfacetobox[TotalNum].point8.z = Form1.cobfaceArr[TotalNum].endz;
					i++;
					TotalNum++;
				}
			}
			return true;
		}
	}
}
