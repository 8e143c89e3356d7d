/*
 * Drives the candle-optimisation workflow and the extra command menu of the editor form, working
 * on the scene objects loaded from a GMB model. GetEffectList and the colour list pack an object
 * index and a code into one integer as code*100000+index, and the Set* methods decode these to
 * write per-object settings into DesSceneObjectsArr. CBCandle_CheckedChanged regenerates the des
 * and pst files beside the GMB and reads the des back before those Set* passes run, so they
 * overwrite the freshly read data. The remaining handlers open helper windows or convert between
 * GMB and GMC, each reusing the shared file-name fields and scene arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.IO.Pipes;
namespace GMB编辑工具
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region
		public bool SetAnimaList()
		{
			// With no entries there is nothing to mark, so false tells the caller no animation was
			// applied.
			if (AnimatModList.Count==0) 
			{
				return false;
			}
			int objectIndex = -1;			
			// Each entry is an index into DesSceneObjectsArr, and each listed object gets the same
			// fixed sine-deformation strings.
			for (int i = 0; i < AnimatModList.Count; i++) 
			{
				objectIndex=AnimatModList[i];
				DesSceneObjectsArr[objectIndex].CustomFlag = true;
				DesSceneObjectsArr[objectIndex].animation ="sin";
				DesSceneObjectsArr[objectIndex].deformref ="xyz";
				DesSceneObjectsArr[objectIndex].deformsize =".615";
				DesSceneObjectsArr[objectIndex].deformfreq =".107";
				DesSceneObjectsArr[objectIndex].deformrange =".571";
			}		
			return true;
		}

		public bool GetEffectList()
		{
			string prefix;
			int len = 0;
			string[] listname ={"effect"};
			string[] rgbData;
			int n;
			EffectModList.Clear();
			// Keeps only objects whose trimmed name starts with "effect", case-insensitively. The
			// inner break ends the prefix loop after the first match, whether or not an entry was
			// added.
			for (int j=0; j < SceneObjectsCount; j++ ) 
			{
				for (int i = 0; i < listname.Length; i++) 
				{
					prefix = listname[i].Trim().ToUpper();
					len = prefix.Length;
					if (SceneObjectsArr[j].name.Trim().Length>=len && string.Compare(SceneObjectsArr[j].name.Trim().Substring(0,len).ToUpper(),prefix)==0) 
					{
						rgbData = SceneObjectsArr[j].name.Split('_');
						if (rgbData.Length<2) 
						{
							break;
						}
						// A non-numeric field gives 0, an effect number that no entry of
						// EffectList takes.
						int.TryParse(rgbData[1], out n);
						// Packs the effect number above the object index. For example, object 7
						// named "effect_3" is stored as 300007, so the index only round-trips
						// while it stays below 100000.
						EffectModList.Add(n*100000+j);
						break;
					}
				}
			}
			if (EffectModList.Count==0) {return false;}
			return true;
		}

		public bool SetEffectList()
		{
			if (EffectModList.Count==0) {return false;}
			int objectIndex = -1;
			int effectIndex = -1;
			for (int i = 0; i < EffectModList.Count; i++) 
			{
				objectIndex = EffectModList[i]%100000;
				// Decodes the packing from GetEffectList, with effect numbers counted from 1. For
				// example, 300007 gives object 7 and EffectList[2]. Out-of-range pairs, including
				// the 0 produced by an unparsable number, are skipped silently.
				effectIndex = EffectModList[i]/100000-1;
				if (objectIndex>=0 && objectIndex<SceneObjectsCount && effectIndex>=0 && effectIndex<EffectList.Length) 
				{
					DesSceneObjectsArr[objectIndex].CustomFlag = true;
					DesSceneObjectsArr[objectIndex].effect = EffectList[effectIndex];
				}
			}
			return true;
		}

		public bool SetColorModList()
		{
			if (ColorList.Count==0) {return false;}
			int index=-1;
			int clc = -1;
			for (int i = 0; i < ColorList.Count; i++) 
			{
				// Entries below 100000 carry colour code 0 and are not applied. For example,
				// 200015 sets object 15 to colour 2.
				if (ColorList[i]>=100000) {
					index = ColorList[i]%100000;
					clc = ColorList[i]/100000;
					SetObjectColor(index,clc);
				}
			}		
			return true;
		}

		public bool SetRgbaModList()
		{
			string name = "";

			if (ModRGBList.Count==0) {return false;}
			for (int i = 0; i <ModRGBList.Count; i++) {
				int index=ModRGBList[i];
				if (index>=0 && index<SceneObjectsCount) {
					name=SceneObjectsArr[index].name;
					// Reads name characters 5 to 12 as four two-digit hex values in red, green,
					// blue, alpha order. For example, "FF8000C0" there gives 255, 128, 0 and 192.
					// A non-hex pair makes Convert.ToUInt32 throw a FormatException.
					if (name.Length>=14) {
						string red_hex=name.Substring(5,2);
						string green_hex=name.Substring(7,2);
						string blue_hex=name.Substring(9,2);
						string alpha_hex=name.Substring(11,2);
						int red_dec = (int)Convert.ToUInt32(red_hex,16);
						int green_dec = (int)Convert.ToUInt32(green_hex,16);
						int blue_dec = (int)Convert.ToUInt32(blue_hex,16);
						int alpha_dec = (int)Convert.ToUInt32(alpha_hex,16);
						SetModRGBColor(index,red_dec,green_dec,blue_dec,alpha_dec);
					}
				}
			}
			return true;
		}
		//辅助烛火优化按钮
		void CBCandle_CheckedChanged(object sender, EventArgs e)
		{
			TextBoxRead3.Text="";
			// The statistics appended at the end rely on this clearing, since they are added with
			// += in both branches.
			GetSafeBoxPoint();
			string verticesText;
			string facesText;
			#endregion

			//如果检查状态为真
			if (CBCandle.Checked) 
			{
				//如果GMB文件不存在,则终止
				if (!File.Exists(fileNameGMB))
				{
					return;
				}
				//设置3个字符串
				string desPath = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "des";
				string pstPath = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "pst";
				string cobPath = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "cob";
				//如果文件存在,则删除
				if (File.Exists(desPath))
				{
					// Old derived files are removed so that the des and pst written below start
					// fresh and no stale cob remains.
					File.Delete(desPath);
				}
				//如果文件存在,则删除
				if (File.Exists(pstPath))
				{
					File.Delete(pstPath);
				}
				//如果文件存在,则删除
				if (File.Exists(cobPath))
				{
					File.Delete(cobPath);
				}
				//清空des文件数据
				Array.Clear(DesSceneObjectsArr, 0, DesSceneObjectsArr.Length);
				#region
				//创建des文件数据
				CreateDes(desPath);
				//创建PST文件数据
				WritePST(pstPath);				
				// The des is read back only after CreateDes and WritePST have written it, and the
				// later Set* calls then overwrite parts of that data. GetAnimaList must run before
				// SetAnimaList so that AnimatModList is filled first.
				TexturesFlush();
				
				//读取des文件数据,
				MeteorDes.ReadDES(desPath);
				SetSafeOp();
				//烛火半成品(未完成的数据列表),显示在前台数据
				ListBoxDisplay();
				//显示检测到的文件信息
				TextToWindow();
				// CLBSelNum is reset here and later copied into RealModNum for the summary.
				CLBSelNum = 0;
				TextBoxRead3.Text = "";
				CandleSystemSet();
				AutoSetRealMod();
				AutoSetShader();
				GetAnimaList();
				SetAnimaList();
				SetColorModList();
				SetRgbaModList();
				#endregion

				TextBoxRead3.Text = "\r\n效验 DES PST FZJ 文件完成!\r\n";
				// Without the bounding box no collision data can be computed. Returning here also
				// skips the model statistics printed below.
				if (!CobSafeBoxFlag) 
				{
					//（包容盒）不存在,无法创建碰撞文件,所以退出
					TextBoxRead3.Text += "包围盒不存在，无法计算COB!\r\n";
					TextBoxRead3.Text += "请检查GMB包围盒(确认存在)!\r\n";
					return;
				}				
				TextBoxRead3.Text += "模型检查完成!\r\n";
				for (int i = 0; i < SceneObjectsCount; i++) 
				{
					// Copies each object's texture index into the des data, one element per scene
					// object.
					DesSceneObjectsArr[i].IndexTex = SceneObjectsArr[i].TexIndex; //设置贴图数,要与SBC文件中的贴图个数进行相互匹配
				}
				TextBoxRead3.Text += "线程池数据初始化!\r\n";
				//gmb,cob,des,启用，其余关闭
				this.GmbCheckBox.Checked = true;
				this.CobCheckBox.Checked = true;
				this.CBDES.Checked = true;
				//cfg,filter,autoset,关闭
				this.CBFilter.Checked = false;
				this.CBConfig.Checked = false;
				this.CBAutoSet.Checked = false;
				//filter,cfg,autoset,禁用
				this.CBFilter.Enabled = false;
				this.CBConfig.Enabled = false;
				this.CBAutoSet.Enabled = false;
			}
			//没有启用烛火优化模式时
			else 
			{
				//gmb启用，
				this.GmbCheckBox.Checked = true;
				//cob,des,cfg,filter,autoset,关闭
				this.CobCheckBox.Checked = false;
				this.CBDES.Checked = false;
				this.CBFilter.Checked = false;
				this.CBConfig.Checked = false;
				this.CBAutoSet.Checked = false;
				//filter,autoset,启用
				this.CBFilter.Enabled = true;
				this.CBAutoSet.Enabled = true;
			}
			// Inserts thousands separators: 12345 gives "12,345", and 1234567 gives "1,234,567".
			verticesText = VerticesCount.ToString("#,0");
			facesText = FacesCount.ToString("#,0");
			TextBoxRead3.Text += "场景模数:" + SceneObjectsCount.ToString() + " 道具数:" + DummeyObjectsCount.ToString();
			TextBoxRead3.Text += "\r\n材质数:" + ShaderCount.ToString() + " 贴图数:" + TexturesCount.ToString();
			TextBoxRead3.Text += "\r\n点总数: 【" + verticesText + "】\r\n面总数: 【" + facesText + "】\r\n";
			// Reached in both branches unless the bounding-box check returned early, so the
			// summary reflects the current counters.
			RealModNum=CLBSelNum;
			TextBoxRead3.Text += "〖实体容器〗:"+RealModNum.ToString()+ "个\r\n";		
			TextBoxRead3.Text+="〖成功完成烛火定制参数设置〗\r\n";
				// Appends every entry of CandleDataList, each in its own stored format.
				for(int i=0;i<CandleDataList.Count;i++)
				{
					TextBoxRead3.Text+=CandleDataList[i];
				}
		}
		
		void Btn_Money_Click(object sender, System.EventArgs e)
		{
			ShowDonation();
		}
		
		private void Form1_DragDrop(object sender, DragEventArgs e)
		{
			//如果拖曳的物件是檔案格式，把Effect屬性設為All，否則設為None
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				// Any file drop is accepted, and anything else is refused.
				e.Effect = DragDropEffects.All;
			} 
			else 
			{
				e.Effect = DragDropEffects.None;
				return;
			}
		}
		
		private void Form1_DragEnter(object sender, DragEventArgs e)
		{
			
		}
		
		public bool MaxCopyCandle()
		{
			string currentDir=Directory.GetCurrentDirectory();
			// The MAX folder path must already be set. Without it nothing is copied.
			if (!Directory.Exists(fileNameMAXLevel)) 
			{
				MessageBox.Show("清选择MAX文件来定位贴图位置！");
				return false;
			}
			
			DirectoryInfo di=new DirectoryInfo(fileNameMAXLevel); 
			// Lists only the top level of the folder and does not recurse into subfolders.
			foreach (FileSystemInfo fsi in di.GetFileSystemInfos())    
			{ 
				if(fsi is FileInfo)    
				{ 
					FileInfo fi=(FileInfo)fsi;
					string extension=Path.GetExtension(fi.FullName).ToUpper(); 
					// The extension is upper-cased, so matching ignores case.
					if (extension==".TGA" || 
					    extension==".JPG" || 
					    extension==".BMP" || 
					    extension==".IFL" || 
					    extension==".DDS" ) 
					{
						if (File.Exists(currentDir+"\\"+fi.Name)) {
							// File.Copy without overwrite throws if the target exists, so an
							// existing copy in the working directory is deleted first.
							File.Delete(currentDir+"\\"+fi.Name);
						}
						File.Copy(fi.FullName,currentDir+"\\"+fi.Name);
					}
				}    
			}
			return true;
		}
		
		public bool ShowDonation()
		{
			//声明对象
			Donation frmDonation=new Donation();
			//获取鼠标的值
			Point point=Control.MousePosition;
			int posX,posY;
			posX=point.X;
			posY=point.Y;
			
			//给窗口的对象属性赋值
			frmDonation.Location=new Point(posX+100,posY-200);
			
			//调用显示窗口
			frmDonation.ShowImage();
			
			//显示窗口
			frmDonation.Show();
			
			return true;
		}
		
		public bool GmbToGmc()
		{
			OpenFileDialog createPSTFile = new OpenFileDialog();
			createPSTFile.Filter = "GMB文件(*.GMB)|*.GMB";
			if (createPSTFile.ShowDialog() != DialogResult.OK)
			{
				return false;
			}			
			// Storing the chosen path in the shared field lets later commands use this model.
			fileNameGMB= createPSTFile.FileName;
			doneFile=IsGmbMod(fileNameGMB);
			if (!doneFile)
			{
				MessageBox.Show("这个不是gmb文件!");
				return false;
			}			
			// Clears the shared buffers before reading, so the new model does not mix with data
			// from an earlier one.
			ClearBuff();
			doneFile=MeteorMod.ReadGMBData(fileNameGMB);
			if (!doneFile) 
			{
				MessageBox.Show("这不是GMB文件!");
				return false;
			}
			
			// The GMC is written beside the source file with the same base name.
			fileNameGMC=fileNameGMB.Substring(0,fileNameGMB.Length-3)+"gmc";
			doneFile=MeteorMod.WriteGMC(fileNameGMC);
			if (!doneFile) 
			{
				MessageBox.Show("转换失败!");
				return false;
			}	
			TextBoxRead3.Text+="位置: "+fileNameGMC+"\r\n";
			return true;
		}
		
		public bool GmcToGmb()
		{
			OpenFileDialog createPSTFile = new OpenFileDialog();
			createPSTFile.Filter = "GMC文件(*.GMC)|*.GMC";
			if (createPSTFile.ShowDialog() != DialogResult.OK)
			{
				return false;
			}			
			fileNameGMC = createPSTFile.FileName;
			doneFile=IsGmcMod(fileNameGMC);
			if (!doneFile)
			{
				MessageBox.Show("这个不是gmc文件!");
				return false;
			}			
			ClearBuff();
			doneFile=MeteorMod.ReadGMCData(fileNameGMC);
			if (!doneFile) 
			{
				MessageBox.Show("这不是GMC文件!");
				return false;
			}
			
			// Mirrors GmbToGmc: the GMB is written beside the GMC with the same base name, and
			// fileNameGMB is updated.
			fileNameGMB=fileNameGMC.Substring(0,fileNameGMC.Length-3)+"gmb";
			doneFile=MeteorMod.WriteGMB(fileNameGMB);
			if (!doneFile) 
			{
				MessageBox.Show("转换失败!");
				return false;
			}	
			TextBoxRead3.Text+="位置: "+fileNameGMB+"\r\n";
			return true;
		}
		

		public bool VIPCfg(string Number)//内测用
		{
			// Writes a single line "0" to a fixed file and always returns true.
			StreamWriter sw=new StreamWriter("D:\\Program Files\\System.ini");
			sw.WriteLine("0");
			sw.Flush();
			sw.Close();
			return true;
		}


		void BtnGetPassword_Click(object sender, EventArgs e)
		{
			PassWord PWD = new PassWord();
			PWD.Show();
			TextBoxRead3.Text="VIP 就是这么爽！";
		}
		
		void TBIndex_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			TBIndex.Text="";
		}
		
		void TB_ShaderName_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			TB_ShaderName.Text="";
		}
		
		void BTN_Cmd_Click(object sender, EventArgs e)
		{
			//下一步获取状态
			int lightindex = -1;
			lightindex = comboBox_CMD.SelectedIndex;
			//如果没有选中任名字
			if (lightindex < 0) {
				MessageBox.Show("无效命令");
				return;
			}
			
			// Dispatches on the menu position, 0 to 10. Any other index falls to the default
			// message.
			switch (lightindex) {
				
				case 0://tpz模型材质整理工具，整理贴图用
					TextBoxRead3.Text="贴图整理功能打开\r\n";
					TextBoxRead3.Text+="先后选着 *.max 与 *.pak \r\n...等待执行完成..\r\n";
					TexturesPack Texpack = new TexturesPack();
					Texpack.Show();
					if (Texpack == null) {
						TextBoxRead3.Text+="贴图整理失败!";
						return;
					}
					if (!Texpack.IsSucceed()) {
						TextBoxRead3.Text="贴图整理失败!";
						return;
					}
					TextBoxRead3.Text="\r\n\r\n\r\n贴图整理完成!";
					break;
					
				case 1://GMB查看坐标
					if (!File.Exists(fileNameGMB)) 
					{
						MessageBox.Show("请先载入GMB!");
						return;
					}
					ModViewWindow frmModel = new ModViewWindow();
					List<string> senceObjectsList = new List<string>();
					string strBeginEnd;
					#region
					// Builds the same vertex list as Btn_Flow_Click: one "x★y★z" string per
					// vertex, skipping objects with no vertices.
					for (int i = 0; i < SceneObjectsCount; i++) 
					{						
						if (SceneObjectsArr[i].VerticesNum >= 1) 
						{							
							for (int j = 0; j < SceneObjectsArr[i].VerticesNum; j++) 
							{
								string temp="";
								temp = SceneObjectsArr[i].VerticesArr[j].x.ToString() + "★" + SceneObjectsArr[i].VerticesArr[j].y.ToString() + "★" + SceneObjectsArr[i].VerticesArr[j].z.ToString();
								senceObjectsList.Add(temp);
							}
						}
					}
					// Six values, the begin point and then the end point, joined by ★ in the same
					// order as the vertex fields.
					strBeginEnd = BeginX.ToString()+"★"+BeginY.ToString()+"★"+BeginZ.ToString()+"★"+EndX.ToString()+"★"+EndY.ToString()+"★"+EndZ.ToString();
					#endregion
					//发送几何坐标及起点与终点数据
					frmModel.ShowMenuData(senceObjectsList, strBeginEnd);
					frmModel.Show();
					break;
					
				case 2://重新启动
					// Restarts the whole process, so unsaved state on this form is lost.
					Application.Restart();
					break;
					
				case 3://烛火文件包
					TextBoxRead3.Text="烛火文件包打开\r\n";
					CandlePack Candle = new CandlePack();
					Candle.Show();
					if (Candle == null) {
						TextBoxRead3.Text+="烛火文件包!";
						return;
					}
					break;					

				case 4://武器属性
					Weapon Weapon = new Weapon();
					Weapon.Show();
					TextBoxRead3.Text="武器倍化工具！";
					break;

					
				case 5://gmb转gmc
					if (GmbToGmc())
					{
						TextBoxRead3.Text+="GMB转换GMC成功!";
					}
					break;
					
				case 6://gmc转gmb
					if (GmcToGmb())
					{
						TextBoxRead3.Text+="GMC成功生成转换GMB!";
					}
					break;		
					
				case 7:
					#region
					CobToCot();
					TextBoxRead3.Text="COBTOCOT 执行成功!";
					#endregion
					break;
					
				case 8:
					#region
					CreateRegMeteor();
					TextBoxRead3.Text="REG 执行成功!";
					#endregion
					break;
					
				case 9://帮助文件
					#region
					ReaderMe();
					TextBoxRead3.Text="README 执行成功!";
					#endregion
					break;

				case 10://退出
					#region
					Application.Exit();
					#endregion
					break;
					
				default:
					#region
					MessageBox.Show("无效命令!");
					#endregion
					break;
			}
		}

		void Btn_Flow_Click(object sender, EventArgs e)
		{
			
			//创建几何体窗体对象
			ModViewWindow frmModel = new ModViewWindow();

			List<string> senceObjectsList = new List<string>();
			string strBeginEnd;
			
			// Vertices from all objects are flattened into one list, so the viewer receives no
			// object boundaries.
			for (int i = 0; i < SceneObjectsCount; i++) 
			{
				//判断这个模型中的顶点，如果有顶点的话，则显示出来
				if (SceneObjectsArr[i].VerticesNum >= 1) 
				{
					//读取所有的顶点数据
					for (int j = 0; j < SceneObjectsArr[i].VerticesNum; j++) 
					{
						string temp="";
						temp = SceneObjectsArr[i].VerticesArr[j].x.ToString() + "★" + SceneObjectsArr[i].VerticesArr[j].y.ToString() + "★" + SceneObjectsArr[i].VerticesArr[j].z.ToString();
						//将每个点设置在链表中
						senceObjectsList.Add(temp);
					}
				}
			}
			strBeginEnd = BeginX.ToString()+"★"+BeginY.ToString()+"★"+BeginZ.ToString()+"★"+EndX.ToString()+"★"+EndY.ToString()+"★"+EndZ.ToString();
			
			//发送几何坐标及起点与终点数据
			frmModel.ShowMenuData(senceObjectsList, strBeginEnd);
			frmModel.Show();
			
		
		}

		protected override void Dispose(bool disposing)
		{
			// Releases designer-created components only on explicit disposal, not during
			// finalisation.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
