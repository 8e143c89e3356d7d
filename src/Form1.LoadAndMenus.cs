/*
 * Loads scene files into the editor's shared arrays and lists, and wires keyboard shortcuts,
 * right-click menus and list events to those loaders and edit helpers. A GMB or GMC load fills the
 * model arrays, computes per-model and overall bounds, makes sure the side files next to the model
 * exist, then reads the DES file and refreshes the lists and text views. Clicking or pressing keys
 * on the model list reads or writes the DES entry of one model through a popup window, using a
 * string of fields separated by ★. Helpers below classify models by name prefix and build the
 * bounds the loaders use.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;   //压缩

namespace GMB编辑工具
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each shortcut is tested on its own, so one key press runs at most one branch. Ctrl+M
		/// writes the popup's flow values into every index held in ModList; Ctrl+N writes them into
		/// the selected model only.
		/// </summary>
		private void Form1_KeyDown(object sender, KeyEventArgs e)
		{
			//Control + M 添加流动参数
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.M)
			{
				// The texture popup is needed as the data source; without it only a notice is
				// appended and nothing changes.
				if (Formtex == null)
				{
					this.TextBoxRead3.Text = this.TextBoxRead3.Text + "(贴图索引)窗口已经关闭，无法读取!";
					return;
				}

				string[] outData;
				string data = Formtex.GetData().Trim();
				// The popup text is split on ★, and at least three fields are needed. float.Parse
				// throws on a field that is not a number.
				outData = data.Split('★');

				float texswitch, texx, texy;
				if (outData.Length >= 3)
				{
					texswitch = float.Parse(outData[0]);
					// The parsed first field is replaced by 1. Any read with three or more fields
					// therefore turns flow on, and fewer fields store 0, 0, 0.
					texswitch = 1;
					texx = float.Parse(outData[1]);
					texy = float.Parse(outData[2]);
				}
				else
				{
					texswitch = 0;
					texx = 0;
					texy = 0;
				}

				int tempFlag = checkedlistBoxTextures.SelectedIndex;
				// With an empty ModList there are no targets, and no message is written.
				if (ModList.Count < 1)
				{
					return;
				}

				for (int i = 0; i < ModList.Count; i++)
				{
					DesSceneObjectsArr[ModList[i]].TexSwitch = texswitch;
					DesSceneObjectsArr[ModList[i]].TexX = texx;
					DesSceneObjectsArr[ModList[i]].TexY = texy;
				}

				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "(贴图索引)流动参数录入成功!";
			}
			//Control + N 添加流动参数
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.N)
			{
				if (FormObj == null)
				{
					this.TextBoxRead3.Text = this.TextBoxRead3.Text + "(模型索引)窗口不存在，无法读取!";
					return;
				}

				// Rows at or past SceneObjectsCount are dummy entries, and flow values are only
				// stored for scene models.
				if (ModelCheckedList.SelectedIndex >= SceneObjectsCount)
				{
					return;
				}

				string[] outData;
				string data = FormObj.GetData().Trim();
				outData = data.Split('★');

				float texswitch, texx, texy;
				if (outData.Length >= 3)
				{
					texswitch = float.Parse(outData[0]);
					texswitch = 1;
					texx = float.Parse(outData[1]);
					texy = float.Parse(outData[2]);
				}
				else
				{
					texswitch = 0;
					texx = 0;
					texy = 0;
				}

				int tempFlag = ModelCheckedList.SelectedIndex;
				// The target is the model selected in the model list, the one the popup shows.
				// With no selection (-1), or a dummy row, nothing is stored.
				if (tempFlag < 0 || tempFlag >= SceneObjectsCount)
				{
					return;
				}

				DesSceneObjectsArr[tempFlag].TexSwitch = texswitch;
				DesSceneObjectsArr[tempFlag].TexX = texx;
				DesSceneObjectsArr[tempFlag].TexY = texy;

				this.TextBoxRead3.Text = this.TextBoxRead3.Text + "(模型索引)流动参数录入成功!";
			}



			//Control + Left 清除流动参数
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Left)
			{
				ClearTextFlow();
			}
			//Control + Right 检查是否空模型 
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Right)
			{
				DisEmptyMod();
			}
			//导入GMB
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Return)
			{
				LoadGmbMod();
			}
			//导入GMC
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Delete)
			{
				LoadGmcMod();
			}
			//创建注册表
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.NumPad1)
			{
				CreateRegMeteor();
			}
			//COB转COT
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.NumPad2)
			{
				CobToCot();
			}
			//Control + Home 说明
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.Home)
			{
				ReaderMe();
			}
			//Control + End 退出
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.End)
			{
				Application.Exit();
			}








			//提取窗口颜色
			if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.F12)
			{
				// If the dialog is cancelled, clr keeps the default all-zero colour. That case and
				// a picked black both fill the boxes with 255, 255, 255.
				Color clr = new Color();
				if (this.colorDialog1.ShowDialog() == DialogResult.OK)
					clr = this.colorDialog1.Color;

				if (clr.R == 0 && clr.G == 0 && clr.B == 0)  //全0
				{
					this.RedTextBox.Text = 255.ToString();
					this.GreenTextBox.Text = 255.ToString();
					this.BlueTextBox.Text = 255.ToString();
				}
				else
				{
					this.RedTextBox.Text = clr.R.ToString();
					this.GreenTextBox.Text = clr.G.ToString();
					this.BlueTextBox.Text = clr.B.ToString();
				}

			}

		}

		/// <summary>
		/// 按下鼠标加载子窗口
		/// </summary>
		private void CLB_MouseDown(object sender, MouseEventArgs e)
		{
			//控件上单击事件 该事件自动触发清空控件
			ModList.Clear();

			// Only a right click opens the popup. Every mouse down has already emptied ModList.
			if (e.Button == MouseButtons.Right)
			{
				if (ModelCheckedList.SelectedIndex > SceneObjectsCount)
				{
					return;
				}


				// The previous popup is disposed and a fresh one created on every right click,
				// even when the click then misses every item.
				if (FormObj != null)
				{
					FormObj.Dispose();
					FormObj.Close();
				}
				FormObj = new Form_Obj_Window();


				// Selection follows the item under the cursor. A click on empty space (-1) leaves
				// the new popup hidden.
				int i = ModelCheckedList.IndexFromPoint(e.Location);

				if (i != -1)
				{
					ModelCheckedList.SelectedIndex = i;
					string str;

					string strtexindex = "";
					string modelname = "";
					// Indexes from SceneObjectsCount up belong to dummies. For example, with 10
					// scene models, row 12 reads DesDummeyObjectsArr[2].
					if (ModelCheckedList.SelectedIndex > SceneObjectsCount - 1)
					{
						int tempindex = ModelCheckedList.SelectedIndex - SceneObjectsCount;
						float texswitch = DesDummeyObjectsArr[tempindex].TexSwitch;
						float texx = DesDummeyObjectsArr[tempindex].TexX;
						float texy = DesDummeyObjectsArr[tempindex].TexY;
						modelname = DesDummeyObjectsArr[tempindex].modname;
						// The record is "〖name〗", then the texture name (always empty for
						// dummies), then eleven ★-terminated numbers: position, rotation, QuaBase
						// and the three flow values.
						str = "〖" + modelname + "〗" + strtexindex + "★" + DesDummeyObjectsArr[tempindex].PosX + "★" + DesDummeyObjectsArr[tempindex].PosY + "★" +
							DesDummeyObjectsArr[tempindex].PosZ + "★" + DesDummeyObjectsArr[tempindex].QuaX + "★" + DesDummeyObjectsArr[tempindex].QuaY + "★"
							 + DesDummeyObjectsArr[tempindex].QuaZ + "★" + DesDummeyObjectsArr[tempindex].QuaBase + "★" + DesDummeyObjectsArr[tempindex].TexSwitch + "★" +
							DesDummeyObjectsArr[tempindex].TexX + "★" + DesDummeyObjectsArr[tempindex].TexY + "★";

						// A dummy gets the twelve text fields only when CustomFlag is set. A null
						// field is written as □, and the last field gets no trailing ★.
						if (DesDummeyObjectsArr[tempindex].CustomFlag)
						{
							if (DesDummeyObjectsArr[tempindex].model != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].model + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].name != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].name + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].ticket != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].ticket + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].effect != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].effect + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].visible != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].visible + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].billboard != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].billboard + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].ObjectType != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].ObjectType + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].animation != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].animation + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].deformref != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].deformref + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].deformsize != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].deformsize + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].deformfreq != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].deformfreq + "★";
							}
							else
							{
								str += "□★";
							}
							if (DesDummeyObjectsArr[tempindex].deformrange != null)
							{
								str = str + DesDummeyObjectsArr[tempindex].deformrange + "★";
							}
							else
							{
								str += "□";
							}

						}


						FormObj.SetData(str);
					}
					else
					{
						int tempindex = ModelCheckedList.SelectedIndex;
						str = "";

						if (SceneObjectsArr[ModelCheckedList.SelectedIndex].TexIndex >= 0)
						{
							// A negative TexIndex means no texture, so the name stays empty.
							strtexindex = TexturesNames[SceneObjectsArr[ModelCheckedList.SelectedIndex].TexIndex];
						}


						float texswitch = DesSceneObjectsArr[tempindex].TexSwitch;
						float texx = DesSceneObjectsArr[tempindex].TexX;
						float texy = DesSceneObjectsArr[tempindex].TexY;
						modelname = DesSceneObjectsArr[tempindex].modname;
			
						
			
						// Scene rows differ from dummy rows in two ways: "-> " follows the name,
						// and the twelve text fields are always appended.
						str = "〖" + modelname + "〗-> " + strtexindex + "★" + DesSceneObjectsArr[tempindex].PosX + "★" + DesSceneObjectsArr[tempindex].PosY + "★" +
							DesSceneObjectsArr[tempindex].PosZ + "★" + DesSceneObjectsArr[tempindex].QuaX + "★" + DesSceneObjectsArr[tempindex].QuaY + "★"
							 + DesSceneObjectsArr[tempindex].QuaZ + "★" + DesSceneObjectsArr[tempindex].QuaBase + "★" + DesSceneObjectsArr[tempindex].TexSwitch + "★" +
							DesSceneObjectsArr[tempindex].TexX + "★" + DesSceneObjectsArr[tempindex].TexY + "★";

						if (DesSceneObjectsArr[tempindex].model != null)
						{
							str = str + DesSceneObjectsArr[tempindex].model + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].name != null)
						{
							str = str + DesSceneObjectsArr[tempindex].name + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].ticket != null)
						{
							str = str + DesSceneObjectsArr[tempindex].ticket + "★";
						}
						else
						{
							str += "□★";
						}

						if (DesSceneObjectsArr[tempindex].effect != null)
						{
							str = str + DesSceneObjectsArr[tempindex].effect + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].visible != null)
						{
							str = str + DesSceneObjectsArr[tempindex].visible + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].billboard != null)
						{
							str = str + DesSceneObjectsArr[tempindex].billboard + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].ObjectType != null)
						{
							str = str + DesSceneObjectsArr[tempindex].ObjectType + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].animation != null)
						{
							str = str + DesSceneObjectsArr[tempindex].animation + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].deformref != null)
						{
							str = str + DesSceneObjectsArr[tempindex].deformref + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].deformsize != null)
						{
							str = str + DesSceneObjectsArr[tempindex].deformsize + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].deformfreq != null)
						{
							str = str + DesSceneObjectsArr[tempindex].deformfreq + "★";
						}
						else
						{
							str += "□★";
						}
						if (DesSceneObjectsArr[tempindex].deformrange != null)
						{
							str = str + DesSceneObjectsArr[tempindex].deformrange + "★";
						}
						else
						{
							str += "□";
						}

						FormObj.SetData(str);
					}
					Point p = Control.MousePosition;
					// The popup opens 100 pixels to the right of the cursor and 133 above it.
					FormObj.Location = new Point(p.X + 100, p.Y - 133);

					FormObj.Show();
				}



			}

		}




		/// <summary>
		/// 导入GMB的操作流程
		/// </summary>
		public bool LoadGmbMod()
		{
			// The three lists are cleared before the file dialog, so they stay empty even when the
			// user cancels.
			if (checkedlistBoxShader != null)
			{
				checkedlistBoxShader.Items.Clear();
			}
			if (checkedlistBoxTextures != null)
			{
				checkedlistBoxTextures.Items.Clear();
			}
			if (ModelCheckedList != null)
			{
				ModelCheckedList.Items.Clear();
			}

			OpenFileDialog OpenDlg = new OpenFileDialog();
			OpenDlg.Filter = "GMB文件(*.GMB)|*.GMB";
			if (OpenDlg.ShowDialog() != DialogResult.OK)
				return false;

			fileNameGMB = OpenDlg.FileName;
			// ClearBuff runs only after a file has been chosen.
			ClearBuff();//清除该作用域上buff_数组上数据


			//初始化
			this.TextBoxRead3.Text = "";

			//判断是否为GMB
			doneFile = IsGmbMod(fileNameGMB);
			if (doneFile == false)
			{
				MessageBox.Show("这个不是gmb文件!");
				return false;
			}
			else
			{
				//提取GMB数据
				doneFile = MeteorMod.ReadGMBData(fileNameGMB);
				if (doneFile == false)
				{
					MessageBox.Show("这不是GMB文件!");
					return false;
				}
			}
			// The virtual bounding box of FindSafeVessel's fallback is built from the solid models.
			GetSafeBoxPoint();

			//检查是否需要生成随机8位数
			string zhushuiDiTu = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "pst";
			if (!File.Exists(zhushuiDiTu))
			{
				WritePST(zhushuiDiTu);
			}


			//贴图tga文件夹删除重复文件
			if (CBFilter.Checked == true)
			{
				TexturesFlush();
			}

			// TextureDdsToTga runs on every load, whether or not the duplicate filter is ticked.
			TextureDdsToTga();


			//是否读取了文件
			fileNameDES = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "des";
			// A missing DES is created and the textures flushed again afterwards. An existing one
			// is checked by its last non-blank line.
			if (!File.Exists(fileNameDES))   //不存在DES
			{
				CreateDes(fileNameDES);
				TexturesFlush();//重新修改名字
			}
			else //存在DES文件
			{
				string mark = "";
				string mark1 = "";
				System.IO.TextReader tReader = new System.IO.StreamReader(new System.IO.FileStream(fileNameDES, FileMode.Open, FileAccess.Read));
				if (tReader != null)
				{
					// Reads to the end and keeps only the last non-empty trimmed line. That line
					// must be "}" for the DES to count as complete.
					while (tReader.Peek() != -1)
					{
						mark1 = tReader.ReadLine().Trim();
						if (mark1 != "")
						{
							mark = mark1;
						}
					}
				}
				else
				{
					return false;
				}

				if (mark != "}")  //不完整的DES  
				{
					// The reader is closed before CreateDes so that the file is no longer held
					// open when it is rewritten.
					tReader.Close();
					CreateDes(fileNameDES);
				}
				else      //完整的，直接读取DES
				{
					tReader.Close();
				}
			}

			// Whichever branch was taken, the DES is read here into the DES arrays.
			doneFile = MeteorDes.ReadDES(fileNameDES);//对des数组中赋值
			if (doneFile == false)
			{
				MessageBox.Show("DES文件读取失败!");
				return false;//文件不存在
			}


			//设置 ModelCheckedList的内容
			ListBoxDisplay();


			//显示GMB文件信息到控件
			TextToWindow();

			//设置图元索引
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				DesSceneObjectsArr[i].IndexTex = SceneObjectsArr[i].TexIndex;
			}

			CBCandle.Enabled = true;

			return true;
		}


		/// <summary>
		/// 进度条
		/// </summary>
		public void UseProcessItem()
		{
			// Runs 999 steps of size 1 toward a maximum of 1000. Each step sleeps 1 ms in
			// SetProcessValue, so the bar takes about a second, then it is reset and hidden.
			this.progressBar1.Visible = true;//进度条可见
			progressBar1.Minimum = 0;//进度条最小值为0
			progressBar1.Maximum = 1000;//进度条最大值
			progressBar1.Step = 1;//每次检查增加的大小：1  
			for (int i = 0; i < 999; i++)
			{
				progressBar1.PerformStep();//进度增加
				SetProcessValue(progressBar1.Value, progressBar1.Maximum);
			}
			progressBar1.Value = 0;//进度条的值为0
			progressBar1.Visible = false;//进度条不再可见
		}


		/// <summary>
		/// 进度条的值
		/// </summary>
		/// <param name="value"></param>
		/// <param name="maxNum"></param>
		public void SetProcessValue(int value, int maxNum)
		{
			string percent = "";
			// For example, value 500 with maxNum 1000 gives "进度:50%". maxNum must not be zero.
			percent = "进度:" + ((float)value / maxNum * 100.0f).ToString() + "%";
			//设置Value,在进度条的样式为Continues的情况下可以直接使用
			System.Threading.Thread.Sleep(1);//休眠1毫秒 

			Font percentNum = new Font("Times New Roman", 11, System.Drawing.FontStyle.Regular);
			PointF percentPoint = new PointF(progressBar1.Width / 2 - 40, progressBar1.Height / 2 - 5);
			// The text is drawn straight onto the bar, so the bar's next repaint erases it. The
			// graphics and the font are released after each step.
			Graphics percentGraphics = progressBar1.CreateGraphics();
			percentGraphics.DrawString(percent, percentNum, Brushes.Red, percentPoint);
			percentGraphics.Dispose();
			percentNum.Dispose();
			//显示当前完成的百分数
			progressBar1.Value = value;
		}




		/// <summary>
		/// 读取GMC和数据
		/// </summary>
		public bool LoadGmcMod()
		{
			ClearBuff();

			// The output box starts with the shared str field, which a failed DES creation below
			// also sets.
			this.TextBoxRead3.Text = str;

			OpenFileDialog OpenDlg = new OpenFileDialog();
			OpenDlg.Filter = "GMC文件(*.GMC)|*.GMC";
			if (OpenDlg.ShowDialog() != DialogResult.OK)
				return false;

			fileNameGMC = OpenDlg.FileName;
			doneFile = IsGmcMod(fileNameGMC);
			if (doneFile == false)
			{
				MessageBox.Show("这个不是gmc文件!");
				return false;
			}
			// The GMB path is derived from the GMC path, because the side files (pst, fzj, des)
			// are named after the GMB. "a.GMC" becomes "a.gmb".
			fileNameGMB = fileNameGMC.Substring(0, fileNameGMC.Length - 3) + "gmb";

			doneFile = MeteorMod.ReadGMCData(fileNameGMC);
			if (doneFile == false)
			{
				MessageBox.Show("GMC文件错误!");
				return false;
			}
			GetSafeBoxPoint();

			//检查是否需要生成随机8位数
			string zhushuiDiTu = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "pst";
			if (!File.Exists(zhushuiDiTu))
			{
				WritePST(zhushuiDiTu);
			}



			// The fzj config is created only when missing, and the DES check below uses its size.
			fileConfig = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "fzj";
			if (!File.Exists(fileConfig))   //不存在
			{
				CreateConfig(fileConfig);
			}

			//贴图tga文件夹删除重复文件
			if (CBFilter.Checked == true)
			{
				TexturesFlush();
			}
			TextureDdsToTga();


			fileNameDES = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "des";
			if (!File.Exists(fileNameDES))   //不存在
			{
				// Only this path stops the load when CreateDes reports failure.
				if (!CreateDes(fileNameDES))
				{
					str = "缺少Des文件,DES文件打开失败!";
					this.TextBoxRead3.Text = str;
					return false;
				}
			}
			else
			{
				// When a DES already exists, it is rebuilt if the fzj file is shorter than 50
				// bytes. The DES's own content is not inspected here.
				FileInfo fi = new FileInfo(fileConfig);
				if (fi.Length < 50)
				{
					CreateDes(fileNameDES);
				}
			}

			doneFile = MeteorDes.ReadDES(fileNameDES);//对des数组中赋值
			if (doneFile == false)
			{
				MessageBox.Show("DES文件读取失败!");
				return false;//文件不存在
			}

			//设置 ModelCheckedList的内容
			ListBoxDisplay();

			//显示GMB文件信息到控件
			TextToWindow();


			return true;

		}




		/// <summary>
		/// 检查贴图材质和面数为0的模型引动器
		/// </summary>
		public bool DisEmptyMod()
		{
			// Both result lists are emptied first, so each run reports only the current scene.
			EmptyMod.Clear();
			EmptyShader.Clear();

			// The COB face data must load first. FindSafeVessel returns -1 when no bounding box
			// can be found, and CobSafeBoxFlag records the outcome.
			if (!GetcobFaceData())
			{
				return false;
			}

			int destPathSize = FindSafeVessel();
			if (-1 == destPathSize)
			{
				CobSafeBoxFlag = false;
				(this.TextBoxRead3).Text += "包围盒获取失败！";
			}
			else
			{
				CobSafeBoxFlag = true;
				this.TextBoxRead3.Text += "\r\n包围盒名字为：" + Bounds.name;
				this.TextBoxRead3.Text += "\r\n大小：" + ((int)Bounds.xlen).ToString() + "x" + ((int)Bounds.ylen).ToString() + "x" + ((int)Bounds.zlen).ToString() + "\r\n";
			}

			//检查空模
			if (SceneObjectsCount < 1)
			{
				return false;
			}


			for (int i = 0; i < SceneObjectsCount; i++)
			{
				// A model with no faces counts as empty. Otherwise the shader of its first face
				// alone decides whether it is listed as an air wall, so each model lands in at
				// most one list.
				if (SceneObjectsArr[i].FacesNum == 0)
				{
					EmptyMod.Add("〖" + i.ToString() + "->" + SceneObjectsArr[i].name + " 〗");
				}
				else if (SceneObjectsArr[i].FacesArr[0].shaderIndex == -1)
				{
					EmptyShader.Add("【" + i.ToString() + "->" + SceneObjectsArr[i].name + " 】");
				}
			}

			int EmptyModCount = EmptyMod.Count;
			if (EmptyShader.Count < 1)
			{
				TextBoxRead3.Text += "模型无空材质:!\r\n";
			}

			TextBoxRead3.Text += "无效模型数: " + EmptyMod.Count.ToString() + "\r\n";
			for (int i = 0; i < EmptyMod.Count; i++)
			{
				TextBoxRead3.Text += EmptyMod[i] + "\r\n";
			}

			TextBoxRead3.Text += "空气墙数: " + EmptyShader.Count.ToString() + "\r\n";
			for (int i = 0; i < EmptyShader.Count; i++)
			{
				TextBoxRead3.Text = TextBoxRead3.Text + EmptyShader[i] + "\r\n";
			}


			return true;

		}


		/// <summary>
		/// COB转COT
		/// </summary>
		public bool CobToCot()
		{
			OpenFileDialog OpenDlgCOB = new OpenFileDialog();

			SaveFileDialog SaveDlgCOT = new SaveFileDialog();
			OpenDlgCOB.Filter = "COB文件(*.COB)|*.COB";
			SaveDlgCOT.Filter = "cot文件(*.cot)|*.cot";
			// Both the source and the target path must be chosen before anything is read.
			if (OpenDlgCOB.ShowDialog() != DialogResult.OK)
				return false;
			if (SaveDlgCOT.ShowDialog() != DialogResult.OK)
				return false;

			string srcCob = OpenDlgCOB.FileName;
			string destCot = SaveDlgCOT.FileName;
			openCOB.readCOB(srcCob);
			// The success text is shown only when writeCOBTxt succeeds. ClearBuff runs afterwards
			// in every case, and the method still returns true.
			if (openCOB.writeCOBTxt(destCot))
			{
				TextBoxRead3.Text = "\r\n\r\n\r\n 1.cob文件解读成功!\r\n\r\n 2.cot位置:cob同目录!";
			}

			ClearBuff();
			return true;

		}


		/// <summary>
		/// 说明
		/// </summary>
		public bool ReaderMe()
		{
			// Static help text shown in a message box. It lists the name prefixes the auto setup
			// reacts to and the shortcut keys.
			MessageBox.Show("1.自动设置:\n" +
				"\t1> 实体模: real.. ens.. solid.. umenon.. esse.. entity.. cob_..\n" +
				"\t2> 透明模: wallair.. glass.. ensop.. hyaline.. \n" +
				"\t3> 着色模: enscr.. enscb.. enscb..\n" +
				"\t4> 空模型: empty..(阿星自用)\n" +
				"\t5> 材质模: \tMATA_..\t(DISABLE 1 0) （ 实体: MARA_ ）\n " +
				"\t\t\tMATB_..\t(ENABLE 0 s)\n " +
				"\t\t\tMATC_..\t(ENABLE 0 sa)\n " +
				"\t\t\tMATD_..\t(ENABLE 0 1-s)\n " +
				"\t\t\tMATE_..\t(ENABLE 0 1-sa)\n " +
				"\t\t\tMATF_..\t(ENABLE sa sa)\n " +
				"\t\t\tMATG_..\t(ENABLE s 1)\n " +
				"\t\t\tMATH_..\t(ENABLE s 1-s)\n " +
				"\t\t\tMATI_..\t(ENABLE sa 1)\n " +
				"\t\t\tMATJ_..\t(ENABLE sa 1-sa)\n " +
				"\t\t\tMATK_..\t(ENABLE 1 s)\n " +
				"\t\t\tMATL_..\t(ENABLE 1 sa)\n " +
				"\t\t\tMATM_..\t(ENABLE sa 0)\n " +
				"\t\t\tMATN_..\t(ENABLE 0 d)\n " +
				"\t\t\tMATO_..\t(ENABLE 0 1-d)\n" +
				"\t\n" +
				"2.顶点着色->勾选此项\n" +
				"\t1> 勾选需要修改颜色场景模\n" +
				"\t2> 设置RGB-O的值,点击读入,读入完成后，取消顶点着色的勾选,执行\r\n" +
				"3.快捷键: \r\n" +
				"\t1> 载入GMB ( Ctrl+Entry )\r\n" +
				"\t2> 载入GMC ( Ctrl+Delete )\r\n" +
				"\t3> 创建注册表 ( Ctrl+Num1)\r\n" +
				"\t4> COB转COT ( Ctrl+Num2 )\r\n" +
				"\t5> 模型索引录入 ( Ctrl+↑ )\r\n" +
				"\t6> 贴图索引录入 ( Ctrl+↓ )\r\n" +
				"\t7> 检查空模型 ( Ctrl+→ )\r\n" +
				"\t8> 说明 ( Ctrl+Home )\r\n" +
				"\t9> 退出 ( Ctrl+End)\r\n" +
				"   \n" +
				"\n\t阿星QQ:100000000 (原始时间:2021年3月23日17:12:41)",
				"说明");
			return true;
		}


		private void CBFilter_CheckedChanged(object sender, EventArgs e)
		{
			if (CBFilter.CheckState == CheckState.Checked)
			{
				CBFilter.ForeColor = Color.Red;
			}
			else
			{
				CBFilter.ForeColor = Color.Teal;
			}
		}

		private void BtnLoad_Click(object sender, EventArgs e)
		{
			// TexturesFlush runs even when LoadGmbMod returns false, for example after a cancelled
			// dialog.
			LoadGmbMod();
			TexturesFlush();
			// The lists are rebuilt from the flushed counts, with the first shader selected again
			// as TextToWindow leaves it.
			ListBoxDisplay();
			if (checkedlistBoxShader.Items.Count > 0)
			{
				checkedlistBoxShader.SelectedIndex = 0;
			}
			this.comboBoxShader.Enabled = true;
		}

		//主窗口鼠标按下
		private void Form1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				this.contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
			}
		}


		/// <summary>
		/// 右键菜单
		/// </summary>
		private void 载入GMBtoolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadGmbMod();
		}

		private void 载入GMCToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadGmcMod();
		}

		private void cOB转COTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CobToCot();
		}

		private void 创建注册表ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CreateRegMeteor();
		}

		private void 说明ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ReaderMe();
		}

		private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}


		private void checkedlistBoxShader_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			int index = this.checkedlistBoxShader.SelectedIndex;
			TextEditSetData(index);

			// Index 0 and a cleared selection (-1) leave the texture list where it is. Otherwise
			// it jumps to the shader's TextureArg0.
			if (index > 0)
			{
				checkedlistBoxTextures.SelectedIndex = ShadersArr[index].TextureArg0;  //左滚活动条定位
			}

		}

		/// <summary>
		/// 模型选中状态改变
		/// </summary>
		private void CLB_SelectedIndexChanged(object sender, EventArgs e)
		{
			TextBoxRead3.Text = "";
			int index = ModelCheckedList.SelectedIndex;
			// Dummy rows and a cleared selection leave the output box empty and show nothing.
			if (index >= SceneObjectsCount || index < 0)
			{
				return;
			}
			// TextEditSetData is given the model's texture index here.
			TextEditSetData(SceneObjectsArr[index].TexIndex);
			ShowObjInfoCLB(index);
		}


		//自动设置实体模+BOX碰撞体
		public bool AutoSetRealMod()
		{
			// Adds the number of selected scene rows to CLBSelNum. GetSolidList resets that
			// counter to 0, and the loaders call GetSolidList through GetSafeBoxPoint.
			if (ModelCheckedList.Items.Count > 0)
			{
				for (int i = 0; i < SceneObjectsCount; i++)
				{
					if (ModelCheckedList.GetSelected(i))
					{
						CLBSelNum++;
					}
				}
			}
			// With nothing selected, every scene model is checked. The one exception is the model
			// at Bounds.Number, which is unchecked when Bounds.name is not "NULL".
			if (CLBSelNum == 0)//整体
			{
				for (int i = 0; i < SceneObjectsCount; i++)
				{
					if (Bounds.Number == i)
					{
						if (Bounds.name != "NULL")
						{
							ModelCheckedList.SetItemChecked(i, false);
						}
						else
						{
							ModelCheckedList.SetItemChecked(i, true);
							CLBSelNum++;
						}
					}
					else
					{
						ModelCheckedList.SetItemChecked(i, true);
						CLBSelNum++;
					}
				}
			}



			return true;
		}



		//自动设置着色模
		public bool AutoSetShader()
		{
			// Collects the texture index of each unchecked model, so the same texture can appear
			// more than once.
			AutoShader.Clear();
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				if (!ModelCheckedList.GetItemChecked(i))
				{
					AutoShader.Add(SceneObjectsArr[i].TexIndex);
				}
			}

			// Only combo entry 1 applies a shader. Purge receives the list by reference before
			// each collected index is passed to SetShaderAuto with 101.
			if (comboBoxShader.SelectedIndex == 1) //TRANSP 水体+wallair
			{
				Purge(ref AutoShader);
				for (int i = 0; i < AutoShader.Count; i++)
				{

					SetShaderAuto(AutoShader[i], 101);
				}
			}
			return true;
		}


		/// <summary>
		/// Builds one box around all solid models from their per-object bounds, so GetSenceModPoint
		/// must refresh those first.
		/// </summary>
		public bool GetSafeBoxPoint()
		{
			this.GetSolidList();
			GetSenceModPoint();

			if (SolidModList.Count > 0)
			{
				// Despite their names, maxX/maxY/maxZ end up holding the smallest begin values and
				// minX/minY/minZ the largest end values. For example, solids with x spans -5..3
				// and 2..10 give AutoBoxbeginx -5 and AutoBoxendx 10.
				float maxX = 900000, minX = -900000, maxY = 900000, minY = -900000, maxZ = 900000, minZ = -900000;
				for (int i = 0; i < SolidModList.Count; i++) //求min
				{
					if (i == 0)
					{
						maxX = SceneObjectsArr[SolidModList[i]].beginx;
						maxY = SceneObjectsArr[SolidModList[i]].beginy;
						maxZ = SceneObjectsArr[SolidModList[i]].beginz;
						minX = SceneObjectsArr[SolidModList[i]].endx;
						minY = SceneObjectsArr[SolidModList[i]].endy;
						minZ = SceneObjectsArr[SolidModList[i]].endz;
					}
					else
					{
						maxX = SceneObjectsArr[SolidModList[i]].beginx < maxX ? SceneObjectsArr[SolidModList[i]].beginx : maxX;
						maxY = SceneObjectsArr[SolidModList[i]].beginy < maxY ? SceneObjectsArr[SolidModList[i]].beginy : maxY;
						maxZ = SceneObjectsArr[SolidModList[i]].beginz < maxZ ? SceneObjectsArr[SolidModList[i]].beginz : maxZ;

						minX = SceneObjectsArr[SolidModList[i]].endx > minX ? SceneObjectsArr[SolidModList[i]].endx : minX;
						minY = SceneObjectsArr[SolidModList[i]].endy > minY ? SceneObjectsArr[SolidModList[i]].endy : minY;
						minZ = SceneObjectsArr[SolidModList[i]].endz > minZ ? SceneObjectsArr[SolidModList[i]].endz : minZ;
					}
				}

				AutoBoxbeginx = maxX;
				AutoBoxbeginy = maxY;
				AutoBoxbeginz = maxZ;

				AutoBoxendx = minX;
				AutoBoxendy = minY;
				AutoBoxendz = minZ;
			}
			else
			{
				// With no solid model the AutoBox fields keep their earlier values.
				return false;
			}
			return true;
		}

		public bool GetSenceModPoint()
		{
			float x1, y1, z1;
			float x2, y2, z2;
			float tempx, tempy, tempz;
			x1 = 99999;
			y1 = 99999;
			z1 = 99999;
			x2 = -99999;
			y2 = -99999;
			z2 = -99999;
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				// Models without vertices are skipped and keep whatever begin and end values they
				// had. The 99999 seeds are replaced by the first vertex before the scan.
				if (SceneObjectsArr[i].VerticesNum >= 1)
				{
					x1 = SceneObjectsArr[i].VerticesArr[0].x;
					y1 = SceneObjectsArr[i].VerticesArr[0].y;
					z1 = SceneObjectsArr[i].VerticesArr[0].z;
					x2 = SceneObjectsArr[i].VerticesArr[0].x;
					y2 = SceneObjectsArr[i].VerticesArr[0].y;
					z2 = SceneObjectsArr[i].VerticesArr[0].z;

					// The scan includes vertex 0 again, which does not change the result.
					for (int j = 0; j < SceneObjectsArr[i].VerticesNum; j++)
					{
						tempx = SceneObjectsArr[i].VerticesArr[j].x;
						tempy = SceneObjectsArr[i].VerticesArr[j].y;
						tempz = SceneObjectsArr[i].VerticesArr[j].z;

						x1 = tempx < x1 ? tempx : x1;
						y1 = tempy < y1 ? tempy : y1;
						z1 = tempz < z1 ? tempz : z1;

						x2 = tempx > x2 ? tempx : x2;
						y2 = tempy > y2 ? tempy : y2;
						z2 = tempz > z2 ? tempz : z2;
					}

					SceneObjectsArr[i].beginx = x1;
					SceneObjectsArr[i].beginy = y1;
					SceneObjectsArr[i].beginz = z1;
					SceneObjectsArr[i].endx = x2;
					SceneObjectsArr[i].endy = y2;
					SceneObjectsArr[i].endz = z2;

				}
			}

			return true;
		}



		public bool GetSolidList()
		{
			// Names are matched by prefix, trimmed and case-insensitive. The first matching entry
			// adds the index, and break keeps each model in the list once. "Glass_01" matches
			// "glass", and "MARA_x" matches "mar".
			string[] solid = new string[] { "real", "ens", "solid", "candlemine", "umenon", "esse", "entity", "cob_","hyaline", "glass", "wallair", "mar" };

			string prefix;
			int len;
			CLBSelNum = 0;

			SolidModList.Clear();
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				for (int j = 0; j < solid.Length; j++)
				{
					prefix = solid[j].Trim().ToUpper();
					len = prefix.Length;
					if (SceneObjectsArr[i].name.Trim().Length >= len && string.Compare(SceneObjectsArr[i].name.Trim().Substring(0, len).ToUpper(), prefix) == 0)
					{
						SolidModList.Add(i);
						break;
					}
				}
			}



			// False only means no model matched. The list is still cleared and CLBSelNum is still
			// reset.
			if (SolidModList.Count == 0)
			{
				return false;
			}


			return true;
		}


		public bool GetAnimaList()
		{
			// Same prefix test as GetSolidList, against the animation prefixes, filling
			// AnimatModList instead.
			string[] animat = new string[] { "animat", "cartoon", "rgbk_", "wriggle", "squirm", "writhe", "carcolor" };

			string prefix;
			int len;

			AnimatModList.Clear();
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				for (int j = 0; j < animat.Length; j++)
				{
					prefix = animat[j].Trim().ToUpper();
					len = prefix.Length;
					if (SceneObjectsArr[i].name.Trim().Length >= len && string.Compare(SceneObjectsArr[i].name.Trim().Substring(0, len).ToUpper(), prefix) == 0)
					{
						AnimatModList.Add(i);
						break;
					}
				}
			}

			if (AnimatModList.Count == 0)
			{
				return false;
			}


			return true;
		}


	}
}
