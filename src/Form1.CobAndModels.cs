/*
 * Builds a 3D grid of face numbers for a cob file and edits per-model settings shown in the form.
 * intersectBox and FaceToSafe walk the first FacesCount faces. They turn each face's extent,
 * measured from Bounds' begin, into cell indices by dividing by CutSize, and append the face's
 * Number to NumberArr lists in boxcob, indexed [z, y, x]. BtnCobWrite_Click runs the whole export
 * in order: GetcobFaceData, FindSafeVessel, initboxcob, FaceToBox, intersectBox, then
 * writeCOBByte. The remaining methods set vertex colours, tick or untick ModelCheckedList entries
 * by name prefix, apply .gmc config lists to DesSceneObjectsArr, compute model centres, write a
 * batch file and swap button images.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GMB编辑工具
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Uses cobfacetobox[i].point1 as a face's low corner and point8 as its high corner. It
		/// adds the face number to every grid cell the box covers, and also to the cells just below
		/// a boundary plane the low corner sits on. Always returns true.
		/// </summary>
		public bool intersectBox()
		{
			int _xbegin, _ybegin, _zbegin, _xend, _yend, _zend;

			for (int i = 0; i < FacesCount; i++)
			{
				// A face whose high corner is at or below the grid start on any axis is skipped.
				// Only when it equals the start on all three axes does its number go into cell
				// [0,0,0].
				if (cobfacetobox[i].point8.x <= Bounds.beginx || cobfacetobox[i].point8.y <= Bounds.beginy || cobfacetobox[i].point8.z <= Bounds.beginz)
				{
					if(cobfacetobox[i].point8.x == Bounds.beginx && cobfacetobox[i].point8.y == Bounds.beginy && cobfacetobox[i].point8.z == Bounds.beginz)
						boxcob[0, 0, 0].NumberArr.Add(cobfaceArr[i].Number);
					continue;
				}



				// Start index is the offset divided by CutSize, truncated; a low corner below the
				// grid start is clamped to cell 0. Example: beginx 0, CutSize 1, point1.x 2.5
				// gives _xbegin 2.
				_xbegin = cobfacetobox[i].point1.x < Bounds.beginx ? 0 : (int)((cobfacetobox[i].point1.x - Bounds.beginx) / CutSize);
				_ybegin = cobfacetobox[i].point1.y < Bounds.beginy ? 0 : (int)((cobfacetobox[i].point1.y - Bounds.beginy) / CutSize);
				_zbegin = cobfacetobox[i].point1.z < Bounds.beginz ? 0 : (int)((cobfacetobox[i].point1.z - Bounds.beginz) / CutSize);
				// End index stops at the cell holding Bounds.endx when the face reaches past it.
				// Example: beginx 0, endx 10, CutSize 2, point8.x 12 gives (10-0)/2 = 5.
				_xend = Bounds.endx < cobfacetobox[i].point8.x ? (int)((Bounds.endx - Bounds.beginx) / CutSize) : (int)((cobfacetobox[i].point8.x - Bounds.beginx) / CutSize);
				_yend = Bounds.endy < cobfacetobox[i].point8.y ? (int)((Bounds.endy - Bounds.beginy) / CutSize) : (int)((cobfacetobox[i].point8.y - Bounds.beginy) / CutSize);
				_zend = Bounds.endz < cobfacetobox[i].point8.z ? (int)((Bounds.endz - Bounds.beginz) / CutSize) : (int)((cobfacetobox[i].point8.z - Bounds.beginz) / CutSize);

				// A face whose low corner lies past the grid end on any axis gets no cells.
				if (cobfacetobox[i].point1.x <= Bounds.endx && cobfacetobox[i].point1.y <= Bounds.endy && cobfacetobox[i].point1.z <= Bounds.endz)
				{
					// The outer test passes when any of the six corner offsets is an exact float
					// multiple of CutSize. The branches inside only look at point1.
					if (((cobfacetobox[i].point1.x - Bounds.beginx) % CutSize == 0f || (cobfacetobox[i].point1.y - Bounds.beginy) % CutSize == 0f ||
						(cobfacetobox[i].point1.z - Bounds.beginz) % CutSize == 0f || (cobfacetobox[i].point8.x - Bounds.beginx) % CutSize == 0f ||
						(cobfacetobox[i].point8.y - Bounds.beginy) % CutSize == 0f || (cobfacetobox[i].point8.z - Bounds.beginz) % CutSize == 0f))
					{
						// Only x of the low corner lies on a cell boundary. Fill the covered
						// cells, then the slab at _xbegin - 1 so the cell behind that plane also
						// holds the face. Example: beginx 0, CutSize 1, point1.x 3 gives _xbegin 3
						// and also fills column 2.
						if ((cobfacetobox[i].point1.x - Bounds.beginx) % CutSize == 0f && (cobfacetobox[i].point1.y - Bounds.beginy) % CutSize != 0f && (cobfacetobox[i].point1.z - Bounds.beginz) % CutSize != 0f)
						{
							for (int _k = _zbegin; _k <= _zend; _k++)
							{
								for (int _j = _ybegin; _j <= _yend; _j++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										// Faces whose isreal is false are never added here.
										if (cobfaceArr[i].isreal)
											boxcob[_k, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}

							if (_xbegin - 1 >= 0)
							{
								for (int _k = _zbegin; _k <= _zend; _k++)
								{
									for (int _j = _ybegin; _j <= _yend; _j++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _j, _xbegin - 1].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}
						}
						// Same as the x case, with only y of the low corner on a boundary; the
						// extra slab is row _ybegin - 1.
						if ((cobfacetobox[i].point1.x - Bounds.beginx) % CutSize != 0f && (cobfacetobox[i].point1.y - Bounds.beginy) % CutSize == 0f && (cobfacetobox[i].point1.z - Bounds.beginz) % CutSize != 0f)
						{
							for (int _k = _zbegin; _k <= _zend; _k++)
							{
								for (int _j = _ybegin; _j <= _yend; _j++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}
							if (_ybegin - 1 >= 0)
							{
								for (int _k = _zbegin; _k <= _zend; _k++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _ybegin - 1, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}
						}

						// Same pattern with only z on a boundary; the extra layer is _zbegin - 1.
						if ((cobfacetobox[i].point1.x - Bounds.beginx) % CutSize != 0f && (cobfacetobox[i].point1.y - Bounds.beginy) % CutSize != 0f && (cobfacetobox[i].point1.z - Bounds.beginz) % CutSize == 0f)
						{
							for (int _k = _zbegin; _k <= _zend; _k++)
							{
								for (int _j = _ybegin; _j <= _yend; _j++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}

							if (_zbegin - 1 >= 0)
							{
								for (int _j = _ybegin; _j <= _yend; _j++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_zbegin - 1, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}
						}

						// x and y both on boundaries, z not. Besides the covered cells, fill the
						// x-1 slab, the y-1 slab, and the column at both x-1 and y-1 so the
						// diagonal neighbour is reached too.
						if ((cobfacetobox[i].point1.x - Bounds.beginx) % CutSize == 0f && (cobfacetobox[i].point1.y - Bounds.beginy) % CutSize == 0f
								&& (cobfacetobox[i].point1.z - Bounds.beginz) % CutSize != 0f)
						{

							for (int _k = _zbegin; _k <= _zend; _k++)
							{
								for (int _j = _ybegin; _j <= _yend; _j++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}

							//X轴方向
							if (_xbegin - 1 >= 0)
							{
								for (int _k = _zbegin; _k <= _zend; _k++)
								{
									for (int _j = _ybegin; _j <= _yend; _j++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _j, _xbegin - 1].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}

							//Y轴方向
							if (_ybegin - 1 >= 0)
							{
								for (int _k = _zbegin; _k <= _zend; _k++)
								{
									for (int _i = _xbegin; _i <= _xend; _i++)
									{
										if (cobfaceArr[i].isreal)
											boxcob[_k, _ybegin - 1, _i].NumberArr.Add(cobfaceArr[i].Number);
									}
								}
							}

							//XY面
							if (_ybegin - 1 >= 0 && _xbegin - 1 >= 0)
							{
								for (int _k = _zbegin; _k <= _zend; _k++)
								{
									if (cobfaceArr[i].isreal)
										boxcob[_k, _ybegin - 1, _xbegin - 1].NumberArr.Add(cobfaceArr[i].Number);
								}
							}

						}
					}
					// A face on no boundary, or on a combination of boundaries that no case above
					// takes, is added only to the cells its box covers.
					if (!boxcob[_zbegin, _ybegin, _xbegin].NumberArr.Contains(cobfaceArr[i].Number))
					{
						// Only the first covered cell is tested. When a branch above already put
						// the face there, this fill is skipped.
						for (int _k = _zbegin; _k <= _zend; _k++)
						{
							for (int _j = _ybegin; _j <= _yend; _j++)
							{
								for (int _i = _xbegin; _i <= _xend; _i++)
								{
									if (cobfaceArr[i].isreal)
										boxcob[_k, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
								}
							}
						}
					}
				}
			}

			return true;
		}

		/*****************************
		函数名：FaceToSafe
		功能：面对盒子
		
		
		******************************/

		public bool FaceToSafe()
		{
			// Unlike intersectBox, this reads the face's own begin/end fields from cobfaceArr. It
			// skips a face lying wholly below the grid start on any axis.
			for (int i = 0; i < FacesCount; i++)
			{
				if (cobfaceArr[i].endx < Bounds.beginx || cobfaceArr[i].endy < Bounds.beginy || cobfaceArr[i].endz < Bounds.beginz) continue;
				// Offsets stay floats because the modulo-CutSize boundary tests below use them,
				// not the integer indices.
				float _xbegin = cobfaceArr[i].beginx - Bounds.beginx;
				float _ybegin = cobfaceArr[i].beginy - Bounds.beginy;
				float _zbegin = cobfaceArr[i].beginz - Bounds.beginz;
				float _xend = cobfaceArr[i].endx - Bounds.beginx;
				float _yend = cobfaceArr[i].endy - Bounds.beginy;
				float _zend = cobfaceArr[i].endz - Bounds.beginz;

				// The int cast truncates toward zero. With CutSize 1, an offset of -0.5 gives 0
				// and -1.5 gives -1, which is clamped to 0 below.
				int _xb = (int)(_xbegin / CutSize);
				int _yb = (int)(_ybegin / CutSize);
				int _zb = (int)(_zbegin / CutSize);

				int _xe = (int)(_xend / CutSize);
				int _ye = (int)(_yend / CutSize);
				int _ze = (int)(_zend / CutSize);

				if (_xb < 0) _xb = 0;
				if (_yb < 0) _yb = 0;
				if (_zb < 0) _zb = 0;
				if (_xe < 0) _xe = 0;
				if (_ye < 0) _ye = 0;
				if (_ze < 0) _ze = 0;
				// A face reaching past the grid's upper bound ends the loops at the last cell.
				if (_xe > Bounds.xnum) _xe = Bounds.xnum;
				if (_ye > Bounds.ynum) _ye = Bounds.ynum;
				if (_ze > Bounds.znum) _ze = Bounds.znum;
				//按1米一分块法加载
				for (int _k = _zb; _k < _ze + 1; _k++)
				{
					// For each covered cell, the face is first added to the neighbour one step
					// lower on any axis where its begin offset lies on a boundary, then to the
					// cell itself.
					for (int _j = _yb; _j < _ye + 1; _j++)
					{
						for (int _i = _xb; _i < _xe + 1; _i++)
						{
							if (cobfaceArr[i].isreal)
							{
								//假设面坐标整除1米，那么面数就增加一次，重复添加的面用人眼很难发现
								if (_xbegin % CutSize == 0.0f)
								{
									// The x neighbour is _i - 1, clamped to 0. So at the first
									// column the face is added to that same column.
									int _X_begin = _i - 1;
									if (_X_begin < 0)
									{
										_X_begin = 0;
									}

									//检查是否添加相同编号
									if (boxcob[_k, _j, _X_begin].NumberArr.Count >= 1 && boxcob[_k, _j, _X_begin].NumberArr[boxcob[_k, _j, _X_begin].NumberArr.Count - 1] == cobfaceArr[i].Number) continue;
									// The duplicate check looks only at the last entry of the
									// list. On a match, continue jumps to the next _i, which also
									// skips the y, z and own-cell additions for this cell.
									boxcob[_k, _j, _X_begin].NumberArr.Add(cobfaceArr[i].Number);

								}
								//假设面坐标整除1米，那么面数就增加一次，重复添加的面用人眼很难发现
								if (_ybegin % CutSize == 0.0f)
								{
									// Same as the x step, for the y neighbour _j - 1, clamped to
									// 0.
									int _Y_begin = _j - 1;
									if (_Y_begin < 0)
									{
										_Y_begin = 0;
									}

									//检查是否添加相同编号
									if (boxcob[_k, _Y_begin, _i].NumberArr.Count >= 1 && boxcob[_k, _Y_begin, _i].NumberArr[boxcob[_k, _Y_begin, _i].NumberArr.Count - 1] == cobfaceArr[i].Number) continue;
									boxcob[_k, _Y_begin, _i].NumberArr.Add(cobfaceArr[i].Number);
								}
								//假设面坐标整除1米，那么面数就增加一次，重复添加的面用人眼很难发现
								if (_zbegin % CutSize == 0.0f)
								{
									// Same again, for the z neighbour _k - 1, clamped to 0.
									int _Z_begin = _k - 1;
									if (_Z_begin < 0)
									{
										_Z_begin = 0;
									}

									//检查是否添加相同编号
									if (boxcob[_Z_begin, _j, _i].NumberArr.Count >= 1 && boxcob[_Z_begin, _j, _i].NumberArr[boxcob[_Z_begin, _j, _i].NumberArr.Count - 1] == cobfaceArr[i].Number) continue;
									boxcob[_Z_begin, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
								}

								// These lines cap the indices at Bounds.xnum/ynum/znum by writing
								// back into the loop counters. The loop ends are capped above, so
								// the counters always lie within them.
								_i = (_i < 0) ? 0 : _i;
								_j = (_j < 0) ? 0 : _j;
								_k = (_k < 0) ? 0 : _k;
								_i = (_i > Bounds.xnum) ? Bounds.xnum : _i;
								_j = (_j > Bounds.ynum) ? Bounds.ynum : _j;
								_k = (_k > Bounds.znum) ? Bounds.znum : _k;

								//检查是否添加相同编号
								if (boxcob[_k, _j, _i].NumberArr.Count >= 1 && boxcob[_k, _j, _i].NumberArr[boxcob[_k, _j, _i].NumberArr.Count - 1] == cobfaceArr[i].Number) continue;

								// A number that was added earlier, and is now followed by other
								// entries, passes the last-entry check and can be added again.
								boxcob[_k, _j, _i].NumberArr.Add(cobfaceArr[i].Number);
							}
						}
					}
				}
			}
			return true;
		}

		/*****************************
		函数名：GetObjectColor
		功能：取得物体颜色
		
		
		******************************/

		public bool GetObjectColor()
		{
			// Reads RGBA from four text boxes, clamps each to 0..255 and writes them into c1..c4
			// of every vertex of each ticked model. Always returns true.
			int R, G, B, A;

			int i = 0;

			// An empty box, or one that holds no whole number, counts as 0.
			int.TryParse(RedTextBox.Text, out R);
			int.TryParse(GreenTextBox.Text, out G);
			int.TryParse(BlueTextBox.Text, out B);
			int.TryParse(AlphaTextBox.Text, out A);

			// Clamp example: "300" becomes 255 and "-5" becomes 0.
			R = (R > 255) ? 255 : (R < 0 ? 0 : R);

			G = (G > 255) ? 255 : (G < 0 ? 0 : G);

			B = (B > 255) ? 255 : (B < 0 ? 0 : B);

			A = (A > 255) ? 255 : (A < 0 ? 0 : A);

			for (int j = 0; j < SceneObjectsCount; ++j)
			{
				// Position j in ModelCheckedList is taken as scene object index j.
				if (ModelCheckedList.GetItemCheckState(j) == CheckState.Checked)
				{
					for (i = 0; i < SceneObjectsArr[j].VerticesNum; ++i)
					{
						SceneObjectsArr[j].VerticesArr[i].c1 = R;
						SceneObjectsArr[j].VerticesArr[i].c2 = G;
						SceneObjectsArr[j].VerticesArr[i].c3 = B;
						SceneObjectsArr[j].VerticesArr[i].c4 = A;
					}
				}

			}
			return true;
		}

		/*****************************
		函数名：SetObjectColor
		功能：设置物体颜色，R：红色,G：绿色,B：蓝色
		参数：ModIndex：模型编号，ColorIndex：颜色编号，0：无，1：红，2橙，3：黄，4：绿，5：蓝，6：青，7：紫
		******************************/

		public bool SetObjectColor(int ModIndex, int ColorIndex)
		{
			// Returns false, and changes nothing, for a model index outside
			// 0..SceneObjectsCount-1, for a colour index outside 1..7 (including 0), or for a
			// model with no vertices.
			if (ModIndex < 0 || ModIndex >= SceneObjectsCount)
				return false;

			if (ColorIndex < 1 || ColorIndex > 7)
				return false;

			// These 255 defaults are always overwritten, because the range check above lets only
			// cases 1..7 reach the switch.
			int R = 255;
			int G = 255;
			int B = 255;
			int Alpha = 255;

			switch (ColorIndex)
			{
				// Every preset sets Alpha to 255, so presets are always opaque.
				case 1: R = 255; G = 0; B = 0; Alpha = 255; break;
				case 2: R = 255; G = 125; B = 0; Alpha = 255; break;
				case 3: R = 255; G = 255; B = 0; Alpha = 255; break;
				case 4: R = 0; G = 255; B = 0; Alpha = 255; break;
				case 5: R = 0; G = 0; B = 255; Alpha = 255; break;
				case 6: R = 0; G = 255; B = 255; Alpha = 255; break;
				case 7: R = 255; G = 0; B = 255; Alpha = 255; break;
			}

			if (SceneObjectsArr[ModIndex].VerticesNum == 0)
				return false;

			for (int i = 0; i < SceneObjectsArr[ModIndex].VerticesNum; ++i)
			{
				SceneObjectsArr[ModIndex].VerticesArr[i].c1 = R;
				SceneObjectsArr[ModIndex].VerticesArr[i].c2 = G;
				SceneObjectsArr[ModIndex].VerticesArr[i].c3 = B;
				SceneObjectsArr[ModIndex].VerticesArr[i].c4 = Alpha;
			}

			return true;
		}

		/*****************************
		函数名：SetModRGBColor
		功能：设置物体颜色，R：红色,G：绿色,B：蓝色,A透明通道
		参数：ModIndex：模型编号，NumR、NumG、NumB、NumA：数值(0~255)
		******************************/
		public bool SetModRGBColor(int ModIndex, int NumR, int NumG, int NumB, int NumA)//RGBA
		{
			// Each of the model index and the four channels must be in range, or the method
			// returns false before any vertex is touched. A model with no vertices also returns
			// false.
			if (ModIndex < 0 || ModIndex >= SceneObjectsCount)
				return false;

			if (NumR < 0 || NumR > 255)
				return false;
			if (NumG < 0 || NumG > 255)
				return false;
			if (NumB < 0 || NumB > 255)
				return false;
			if (NumA < 0 || NumA > 255)
				return false;

			int R = NumR;
			int G = NumG;
			int B = NumB;
			int Alpha = NumA;

			if (SceneObjectsArr[ModIndex].VerticesNum == 0)
				return false;

			for (int i = 0; i < SceneObjectsArr[ModIndex].VerticesNum; ++i)
			{
				SceneObjectsArr[ModIndex].VerticesArr[i].c1 = R;
				SceneObjectsArr[ModIndex].VerticesArr[i].c2 = G;
				SceneObjectsArr[ModIndex].VerticesArr[i].c3 = B;
				SceneObjectsArr[ModIndex].VerticesArr[i].c4 = Alpha;
			}

			return true;
		}

		private void BtnAll_Click(object sender, System.EventArgs e)
		{
			int j = 0;
			// Acts as a toggle driven by flagcob: 0 ticks every entry and sets it to 1, 1 unticks
			// every entry and sets it to 0. The do-while runs up to SceneObjectsCount, so the list
			// must hold at least that many items.
			if (0 < ModelCheckedList.Items.Count)
			{
				if (flagcob == 0)
				{
					do
					{
						ModelCheckedList.SetItemChecked(j, true);
						++j;
					} while (j < SceneObjectsCount);
					flagcob = 1;
				}
				else
				{
					do
					{
						ModelCheckedList.SetItemChecked(j, false);
						++j;
					} while (j < SceneObjectsCount);
					flagcob = 0;
				}
			}

			// RealModNum becomes the item count whether the toggle ticked or unticked the entries.
			RealModNum = ModelCheckedList.Items.Count;
		}

		//自写 Cob代码

		private void BtnCobWrite_Click(object sender, System.EventArgs e)
		{

			// The steps run in this order because each fills state the next one reads: face data,
			// the bounding vessel, an empty grid, then the two fills.
			GetcobFaceData();

			// When FindSafeVessel returns -1, CobSafeBoxFlag is cleared and no grid or file is
			// produced.
			if (-1 == FindSafeVessel())
			{
				CobSafeBoxFlag = false;
				return;
			}
			CobSafeBoxFlag = true;
			initboxcob();

			FaceToBox();
			intersectBox();
			// Replaces the last three characters of the GMB path, for example "map.gmb" becomes
			// "map.cob".
			string cobFileName = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "cob";
			// On failure the status text is replaced; on success the message is appended to it.
			if (!writeCOBByte(cobFileName))
			{
				TextBoxRead3.Text = "写cob失败!!";
				return;
			}
			else
			{
				TextBoxRead3.Text = TextBoxRead3.Text + "提示:文件成功生成cob!" + "\n" + "\n" + "资料提供: 张三，李四";
			}
		}
		
		// 搜索方式切换
		private void TBIndex_TextChanged(object sender, System.EventArgs e)
		{
			// Ticks models whose trimmed name starts with the trimmed box text, ignoring case.
			// Then it selects the first match.
			List<int> VisibleModel = new List<int>();

			String ModelIndexStr = TBIndex.Text.Trim().ToUpper();
			int prefixLength = ModelIndexStr.Length;

			for (int index = 0; index < SceneObjectsCount; ++index)
			{
				// The length check and the comparison both use the trimmed name, the comparison in
				// upper case.
				if (SceneObjectsArr[index].name.Trim().Length < prefixLength)
				{
					// Names shorter than the typed prefix are always unticked.
					ModelCheckedList.SetItemChecked(index, false);
				}
				else if (String.Compare(SceneObjectsArr[index].name.Trim().Substring(0, prefixLength).ToUpper(), ModelIndexStr) == 0)
				{
					// An empty prefix matches every name but ticks none, so clearing the box
					// leaves the current ticks in place.
					if (prefixLength >= 1)
					{
						ModelCheckedList.SetItemChecked(index, true);
						VisibleModel.Add(index);
					}
				}
				else
				{
					// Non-matching names are unticked only when CBIndex is checked. Otherwise
					// earlier ticks stay, and matches add to them.
					if (CBIndex.Checked)
					{
						ModelCheckedList.SetItemChecked(index, false);
					}
				}
			}
			if (VisibleModel.Count > 0)
			{
				ModelCheckedList.SelectedIndex = VisibleModel[0];
			}
		}

		// 强制 Cob 点击进地图
		public bool ForceCob()
		{
			// Ticks every model whose trimmed name starts with any listed prefix, ignoring case.
			// It never unticks.
			string prefix;
			int length;

			String[] ModelName = { "real","ens","solid","umenon","esse",
									"entity","cob_","hyaline","glass",
									"wallair","mar" };
			CLBSelNum = 0;
			for (int index = 0; index < SceneObjectsCount; ++index)
			{
				for (int i = 0; i < ModelName.Length; i++)
				{
					prefix = ModelName[i].Trim().ToUpper();
					length = prefix.Length;
					if (SceneObjectsArr[index].name.Trim().Length >= length && String.Compare(SceneObjectsArr[index].name.Trim().Substring(0, length).ToUpper(), prefix) == 0)
					{
						ModelCheckedList.SetItemChecked(index, true);
					}
				}
				// CLBSelNum counts every ticked entry after this pass, including entries ticked
				// before the call.
				if (ModelCheckedList.GetItemChecked(index)) CLBSelNum = CLBSelNum + 1;
			}
			return true;
		}

		// 按 .gmc 配置设置模型属性
		public bool ForceConfig()
		{
			// ConfigList[i] holds lines for config section i, and i decides which property a line
			// sets. Each line is split on '★': field 0 names the target and the later fields carry
			// values.
			List<String> _cellParameter = new List<String>();
			for (int i = 0; i < ConfigList.Length; i++)
			{

				if (ConfigList[i] == null || ConfigList[i].Count == 0) continue;
				_cellParameter = ConfigList[i];
				for (int j = 0; j < _cellParameter.Count; j++)
				{
					int len = -1;
					String[] _arr = _cellParameter[j].Split('★');

					// The loop body always ends in break, so it runs once per line.
					while (true)
					{
						// Sections 4 to 7 set len to 0 only so the range test below passes
						// whenever there is at least one model. Those cases then find their own
						// targets.
						if (i == 5 || i == 4 || i == 6 || i == 7)
						{
							len = 0;
						}
						else
						{
							// An unknown model name gives -1, so that line is skipped.
							len = IndexMod(_arr[0], true);
						}

						if (len > -1 && len < SceneObjectsCount)
						{
							switch (i)
							{
								case 0: DesSceneObjectsArr[len].effect = _arr[1];
									DesSceneObjectsArr[len].CustomFlag = true;
									break;

								case 1: DesSceneObjectsArr[len].visible = _arr[1];
									DesSceneObjectsArr[len].CustomFlag = true;

									break;

								case 2: DesSceneObjectsArr[len].billboard = _arr[1];
									DesSceneObjectsArr[len].CustomFlag = true;

									break;

								case 3: DesSceneObjectsArr[len].ObjectType = _arr[1];
									DesSceneObjectsArr[len].CustomFlag = true;

									break;

								// 模型动态波动
								case 4:
									// A leading "●" turns field 0 into a name prefix that applies
									// to every matching model; without it, field 0 is an exact
									// model name. Lines need at least six fields here.
									if (_arr[0].Substring(0, 1) == "●")
									{
										string _banner = _arr[0].Substring(1, _arr[0].Length - 1);
										List<int> _model = GetPrefixMod(_banner);
										if (_model.Count > 0)
										{
											for (int k = 0; k < _model.Count; k++)
											{
												DesSceneObjectsArr[_model[k]].CustomFlag = true;
												DesSceneObjectsArr[_model[k]].animation = _arr[1];
												DesSceneObjectsArr[_model[k]].deformref = _arr[2];
												DesSceneObjectsArr[_model[k]].deformsize = _arr[3];
												DesSceneObjectsArr[_model[k]].deformfreq = _arr[4];
												DesSceneObjectsArr[_model[k]].deformrange = _arr[5];

											}
										}
									}
									else
									{
										len = IndexMod(_arr[0], true);
										if (len >= 0 && len < SceneObjectsCount)
										{
											DesSceneObjectsArr[len].CustomFlag = true;
											DesSceneObjectsArr[len].animation = _arr[1];
											DesSceneObjectsArr[len].deformref = _arr[2];
											DesSceneObjectsArr[len].deformsize = _arr[3];
											DesSceneObjectsArr[len].deformfreq = _arr[4];
											DesSceneObjectsArr[len].deformrange = _arr[5];
										}
									}
									break;

								// 强制 Cob 点击进地图
								case 5:
									// Every section-5 line first unticks all models, so only the
									// ticks from the last line survive. Each field of that line is
									// used as a name prefix.
									UnCLB();
									if (_arr.Length == 0) break;
									List<int> _models = new List<int>();
									for (int m = 0; m < _arr.Length; m++)
									{
										_models = GetPrefixMod(_arr[m]);
										if (_models.Count > 0)
										{
											for (int g = 0; g < _models.Count; g++)
											{
												ModelCheckedList.SetItemChecked(_models[g], true);
											}
										}
										_models.Clear();
									}
									break;

								// 强制修改贴图分类
								case 6:
									// Field 0 is a texture name. Every model using that texture
									// index gets TexX and TexY from fields 2 and 3, and
									// float.Parse throws FormatException on text that is not a
									// number.
									len = IndexMod(_arr[0], false);
									List<int> _mods = GetTexMod(len);
									if (_mods.Count > 0)
									{
										for (int n = 0; n < _mods.Count; n++)
										{
											DesSceneObjectsArr[_mods[n]].CustomFlag = true;
											DesSceneObjectsArr[_mods[n]].TexSwitch = 1.0f;
											DesSceneObjectsArr[_mods[n]].TexX = float.Parse(_arr[2]);
											DesSceneObjectsArr[_mods[n]].TexY = float.Parse(_arr[3]);
										}
									}
									break;

								// 模型主帖轴运动
								case 7:
									// The prefix path sets TexX and TexY for each matching model.
									// The exact-name path sets only TexY, and only when the line
									// has exactly four fields.
									String _str = "";
									List<int> _modsss = new List<int>();
									if (_arr[0].Substring(0, 1) == "●")
									{
										_str = _arr[0].Substring(1, _arr[0].Length - 1).ToUpper();
										_modsss = GetPrefixMod(_str);
									}
									else
									{
										len = IndexMod(_arr[0], true);
										if (len >= 0 && len < SceneObjectsCount)
										{
											if (_arr.Length == 4)
											{
												DesSceneObjectsArr[len].CustomFlag = true;
												DesSceneObjectsArr[len].TexSwitch = 1.0f;
												DesSceneObjectsArr[len].TexY = float.Parse(_arr[3]);
											}
										}
									}
									if (_modsss.Count > 0)
									{
										for (int n = 0; n < _modsss.Count; n++)
										{
											DesSceneObjectsArr[_modsss[n]].CustomFlag = true;
											DesSceneObjectsArr[_modsss[n]].TexSwitch = 1.0f;
											DesSceneObjectsArr[_modsss[n]].TexX = float.Parse(_arr[2]);
											DesSceneObjectsArr[_modsss[n]].TexY = float.Parse(_arr[3]);
										}
									}
									break;
							}
						}
						break;
					}
				}
			}
			return true;
		}
		// 模型名字索引,贴图名字索引
		public int IndexMod(String str, bool isMod)
		{
			// Compares the whole name ignoring case, and does not stop early, so the last match
			// wins. Returns -1 when nothing matches.
			int index = -1;
			if (isMod)
			{
				for (int i = 0; i < SceneObjectsCount; i++)
				{
					if (String.Compare(str.ToUpper(), SceneObjectsArr[i].name.ToUpper()) == 0)
					{
						index = i;
					}
				}
			}
			else
			{
				for (int i = 0; i < TexturesCount; i++)
				{
					// Texture names are compared without their last four characters, for example
					// "wall.dds" matches "wall".
					if (String.Compare(str.ToUpper(), TexturesNames[i].Substring(0, TexturesNames[i].Length - 4).ToUpper()) == 0)
					{
						index = i;
					}
				}
			}

			return index;
		}
		// unCLB 去除所有打钩
		public bool UnCLB()
		{
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				ModelCheckedList.SetItemChecked(i, false);
			}
			return true;
		}

		public List<int> GetPrefixMod(String PrefixStr)
		{
			// Unlike the search box, this compares untrimmed names. An empty prefix matches every
			// model.
			List<int> models = new List<int>();
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				if (SceneObjectsArr[i].name.Length >= PrefixStr.Length)
				{
					if (String.Compare(PrefixStr.ToUpper(), SceneObjectsArr[i].name.Substring(0, PrefixStr.Length).ToUpper()) == 0)
					{
						models.Add(i);
					}
				}
			}
			return models;
		}

		public List<int> GetTexMod(int PrefixInt)
		{
			// Collects every model whose TexIndex equals the given value exactly.
			List<int> models = new List<int>();
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				if (SceneObjectsArr[i].TexIndex == PrefixInt)
				{
					models.Add(i);
				}
			}
			return models;
		}

		// 生成 ddstotga 批处理 bat 文件
		public bool CreateDdsToTgaRun_BatFile()
		{
			
			// Writes, and overwrites, ddstotga_run.bat in the current working directory. The
			// script copies .dds files from the folder given as its first argument and runs
			// ddstotga.exe from the script's own folder on each. It then deletes each .tga not
			// ending in "00.tga" and renames the rest without the "00", for example rock00.tga
			// becomes rock.tga.
			StreamWriter _sw = new StreamWriter(Directory.GetCurrentDirectory() + "\\ddstotga_run.bat");
			_sw.WriteLine("@echo off");
			_sw.WriteLine("SETLOCAL ENABLEDELAYEDEXPANSION");
			_sw.WriteLine("set srcdir=%~1");
			_sw.WriteLine("set destdir=%~dp1%~nx1");
			_sw.WriteLine("echo %srcdir%");
			_sw.WriteLine("echo %destdir%");
			_sw.WriteLine("set del=true");
			_sw.WriteLine("set rec=true");
			_sw.WriteLine("set dorec=true");
			_sw.WriteLine("if !rec!==y set dorec=true");
			_sw.WriteLine("if !rec!==Y set dorec=true");
			_sw.WriteLine("if !dorec!==true xcopy \"%srcdir%*.dds\" \"%destdir%\" /c /s /r /d /y /i /q");
			_sw.WriteLine("if !dorec!==false xcopy \"%srcdir%*.dds\" \"%destdir%\" /c /r /d /y /i /q");
			_sw.WriteLine("for /r %destdir% %%i in (*.dds) do ( ");
			_sw.WriteLine("\tset file=%%~ni");
			_sw.WriteLine("\t%~dp0\\ddstotga.exe \"%%i\"");
			_sw.WriteLine(")");
			_sw.WriteLine("for /r %destdir% %%i in (*.tga) do (");
			_sw.WriteLine("    set path=%%~dpi");
			_sw.WriteLine("    set tmp=%%~nxi");
			_sw.WriteLine("    set nn=%%~ni");
			_sw.WriteLine("    if not !tmp:~-6!==00.tga (");
			_sw.WriteLine("\t\tdel %%i ");
			_sw.WriteLine("\t)");
			_sw.WriteLine("    if !tmp:~-6!==00.tga (");
			_sw.WriteLine("\t\tren !path!!nn!.tga !nn:~0,-2!.tga");
			_sw.WriteLine("\t\t)");
			_sw.WriteLine(")");
			_sw.WriteLine("exit");
			_sw.Flush();
			_sw.Close();
			return true;
		}

		/*****************************
		函数名：GetModelAxiePosition
		功能：取模型中心坐标对比获取准确中心点
		难点: 避免3ds模型轴心错误或者偏移,每个模型设置旋转轴心
		******************************/
		public bool GetModelAxiePosition()
		{
			// Rebuilds AxiePosArr on every call. Each model's position becomes the centre of the
			// bounding box of its vertices.
			AxiePosArr = new VerticeAxiePosition[SceneObjectsCount];
			float Xmax, Xmin;
			float Ymax, Ymin;
			float Zmax, Zmin;
			for (int i = 0; i < SceneObjectsCount; i++)
			{
				// The ±100000 sentinels mean a model with no vertices gets centre
				// (-100000+100000)/2 = 0 on each axis.
				Xmax = -100000;
				Xmin = 100000;
				Ymax = -100000;
				Ymin = 100000;
				Zmax = -100000;
				Zmin = 100000;

				if (SceneObjectsArr[i].VerticesNum > 0)
				{
					for (int j = 0; j < SceneObjectsArr[i].VerticesNum; j++)
					{
						Xmax = (SceneObjectsArr[i].VerticesArr[j].x > Xmax) ? SceneObjectsArr[i].VerticesArr[j].x : Xmax;
						Xmin = (SceneObjectsArr[i].VerticesArr[j].x < Xmin) ? SceneObjectsArr[i].VerticesArr[j].x : Xmin;
						Ymax = (SceneObjectsArr[i].VerticesArr[j].y > Ymax) ? SceneObjectsArr[i].VerticesArr[j].y : Ymax;
						Ymin = (SceneObjectsArr[i].VerticesArr[j].y < Ymin) ? SceneObjectsArr[i].VerticesArr[j].y : Ymin;
						Zmax = (SceneObjectsArr[i].VerticesArr[j].z > Zmax) ? SceneObjectsArr[i].VerticesArr[j].z : Zmax;
						Zmin = (SceneObjectsArr[i].VerticesArr[j].z < Zmin) ? SceneObjectsArr[i].VerticesArr[j].z : Zmin;
					}
				}
				//取中心点
				DesSceneObjectsArr[i].PosX = AxiePosArr[i].x = ((Xmax + Xmin) / 2);
				DesSceneObjectsArr[i].PosY = AxiePosArr[i].y = ((Ymax + Ymin) / 2);
				DesSceneObjectsArr[i].PosZ = AxiePosArr[i].z = ((Zmax + Zmin) / 2);

				// Rotation and texture fields are reset to fixed values, QuaX -1 and the rest 0. A
				// call after ForceConfig would wipe the TexSwitch, TexX and TexY it set.
				DesSceneObjectsArr[i].QuaX = AxiePosArr[i].QuaX = -1f;
				DesSceneObjectsArr[i].QuaY = AxiePosArr[i].QuaY = 0f;
				DesSceneObjectsArr[i].QuaZ = AxiePosArr[i].QuaZ = 0f;
				DesSceneObjectsArr[i].QuaBase = AxiePosArr[i].QuaBase = 0f;
				DesSceneObjectsArr[i].TexSwitch = AxiePosArr[i].TexSwitch = 0f;
				DesSceneObjectsArr[i].TexX = AxiePosArr[i].TexX = 0f;
				DesSceneObjectsArr[i].TexY = AxiePosArr[i].TexY = 0f;
			}
			return true;
		}


		private void BtnLoadGmc_Click(System.Object sender, System.EventArgs e)
		{
			LoadGmcMod();
		}
		
		// 开关切换
		private void BtnTwoSide_MouseLeave(object sender, EventArgs e)
		{
			// When the flag is on, sw3 is shown on both leave and hover; when off, leave shows sw1
			// and hover shows sw2.
			if (!TwoSideFlag)
			{
				BtnTwoSide.BackgroundImage = GMB编辑工具.Properties.Resources.sw1;
			}
			else
			{
				BtnTwoSide.BackgroundImage = GMB编辑工具.Properties.Resources.sw3;
			}
		}
		private void BtnTwoSide_MouseMove(object sender, MouseEventArgs e)
		{
			if (!TwoSideFlag)
			{
				BtnTwoSide.BackgroundImage = GMB编辑工具.Properties.Resources.sw2;
			}
			else
			{
				BtnTwoSide.BackgroundImage = GMB编辑工具.Properties.Resources.sw3;
			}

		}
		private void BtnTwoSide_Click(object sender, EventArgs e)
		{
			// Only flips the flag. The image changes on the next mouse move or leave.
			TwoSideFlag = (TwoSideFlag) ? false : true;
		}
		
		// 按钮切换
		private void BtnCheckedBuff_MouseLeave(object sender, EventArgs e)
		{
			// Leaving the button restores green text and a size-13 font.
			BtnCheckedBuff.ForeColor = Color.Green;
			BtnCheckedBuff.Font = new Font("楷体", 13);
		}
	}
}
