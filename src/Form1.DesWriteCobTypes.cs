/*
 * Writes the editor's scene out as a text DES file, turns binary COB files of per-cell integer
 * lists into readable text, and guesses a file's text encoding. It also declares the plain structs
 * that this code shares. WriteDES reads only static Form1 state: the bounds, the scene-object and
 * dummy-object arrays, and their counts. readCOB fills Form1.Bounds and Form1.boxcob, and
 * writeCOBTxt prints them, so readCOB must run first. readCOB2 keeps its header and records on the
 * COB2TXT instance instead, for writeCOBTxt2. EncodingType.GetType reads a whole file and names
 * its encoding from a UTF-8 check or a byte order mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GMB编辑工具
{
	public partial class Form1 : Form
	{
		public partial class METEORDES
		{
			/// <summary>
			/// Returns true after replacing the whole file's contents. The file holds a comment
			/// header, a count line, one block per scene object, and then either the dummy objects
			/// or two generated default objects.
			/// </summary>
			public bool WriteDES(string path)
			{
				// cannotOpen is cleared only if the file already exists and can be opened with no
				// sharing. A missing file, or one held open elsewhere, returns false before
				// anything is written.
				bool cannotOpen = true;
				FileStream fileStream = null;
				try
				{
					fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
					cannotOpen = false;
				}
				catch
				{
				}
				finally
				{
					if (fileStream != null)
					{
						fileStream.Close();
					}
				}
				if (cannotOpen)
				{
					return false;
				}
				bool hasDummies = false;
				// StreamWriter(path) truncates the existing file and writes UTF-8, so every
				// earlier line of the file is lost.
				TextWriter textWriter = new StreamWriter(path);
				// With no dummy objects the header counts 2, to match the two default objects
				// written below. Form1.DummeyObjectsCount itself stays 0, so a second call
				// writes the default objects again.
				if (Form1.DummeyObjectsCount > 0)
				{
					hasDummies = true;
				}
				else
				{
					hasDummies = false;
				}
				// Lines starting with '#' form a comment header ahead of the data.
				textWriter.WriteLine("# DES File Verification");
				textWriter.WriteLine("# Candle Fire Map Editor - Automatic data generation!");
				textWriter.WriteLine("# The candelabra map editor automatically generates data");
				textWriter.WriteLine("# The function is realized by Alex Sample");
				textWriter.WriteLine("# The information comes from the Sample Contributor");
				textWriter.WriteLine("# First compile time: 2021/2/20");
				textWriter.WriteLine("# Last modified time: " + DateTime.Now.ToString());
				textWriter.WriteLine("# QQ: 10000000");
				// Uses Bounds.name and the xlen, ylen and zlen values as they stand, joined by
				// "x".
				textWriter.WriteLine("# Limited Space : " + Form1.Bounds.name + "->  " + Form1.Bounds.xlen.ToString() + "x" + Form1.Bounds.ylen.ToString() + "x" + Form1.Bounds.zlen.ToString());
				textWriter.WriteLine("");
				// For example, 5 scene objects and no dummies give "SceneObjects 5 DummeyObjects
				// 2".
				textWriter.WriteLine("SceneObjects " + Form1.SceneObjectsCount.ToString() + " DummeyObjects " + (hasDummies ? Form1.DummeyObjectsCount : 2).ToString());
				// DesSceneObjectsArr must hold at least SceneObjectsCount entries, or indexing
				// throws partway through and leaves the file half written.
				for (int i = 0; i < Form1.SceneObjectsCount; i++)
				{
					textWriter.WriteLine("Object " + Form1.DesSceneObjectsArr[i].modname);
					textWriter.WriteLine("{");
					// F3 rounds to three decimals, so 12.34567 becomes "12.346". string.Format
					// uses the current culture, so some cultures write a comma as the decimal
					// separator.
					textWriter.WriteLine("\tPosition: " + string.Format("{0:F3} {1:F3} {2:F3}", Form1.DesSceneObjectsArr[i].PosX, Form1.DesSceneObjectsArr[i].PosY, Form1.DesSceneObjectsArr[i].PosZ));
					// Order is X, Y, Z, then QuaBase last.
					textWriter.WriteLine("\tQuaternion: " + string.Format("{0:F3} {1:F3} {2:F3} {3:F3}", Form1.DesSceneObjectsArr[i].QuaX, Form1.DesSceneObjectsArr[i].QuaY, Form1.DesSceneObjectsArr[i].QuaZ, Form1.DesSceneObjectsArr[i].QuaBase));
					textWriter.WriteLine("\tTextureAnimation: " + string.Format("{0:F3} {1:F3} {2:F3}", Form1.DesSceneObjectsArr[i].TexSwitch, Form1.DesSceneObjectsArr[i].TexX, Form1.DesSceneObjectsArr[i].TexY));
					textWriter.WriteLine("\tCustom:");
					textWriter.WriteLine("\t{");
					// The Custom braces are always written. Their contents appear only when
					// CustomFlag is set, and each key is skipped while its value is null.
					if (Form1.DesSceneObjectsArr[i].CustomFlag)
					{
						if (Form1.DesSceneObjectsArr[i].model != null)
						{
							textWriter.WriteLine("\tmodel = \"" + Form1.DesSceneObjectsArr[i].model + "\"");
						}
						if (Form1.DesSceneObjectsArr[i].name != null)
						{
							textWriter.WriteLine("\tname = \"" + Form1.DesSceneObjectsArr[i].name + "\"");
						}
						if (Form1.DesSceneObjectsArr[i].ticket != null)
						{
							// ticket, visible, billboard, ObjectType and animation are written
							// unquoted; model, name and effect are quoted.
							textWriter.WriteLine("\tticket = " + Form1.DesSceneObjectsArr[i].ticket);
						}
						if (Form1.DesSceneObjectsArr[i].effect != null)
						{
							textWriter.WriteLine("\teffect = \"" + Form1.DesSceneObjectsArr[i].effect + "\"");
						}
						if (Form1.DesSceneObjectsArr[i].visible != null)
						{
							textWriter.WriteLine("\tvisible = " + Form1.DesSceneObjectsArr[i].visible);
						}
						if (Form1.DesSceneObjectsArr[i].billboard != null)
						{
							textWriter.WriteLine("\tbillboard = " + Form1.DesSceneObjectsArr[i].billboard);
						}
						if (Form1.DesSceneObjectsArr[i].ObjectType != null)
						{
							textWriter.WriteLine("\tObjectType = " + Form1.DesSceneObjectsArr[i].ObjectType);
						}
						// The four deform lines are written only alongside animation.
						if (Form1.DesSceneObjectsArr[i].animation != null)
						{
							textWriter.WriteLine("\tanimation = " + Form1.DesSceneObjectsArr[i].animation);
							textWriter.WriteLine("\tdeformref = \"" + Form1.DesSceneObjectsArr[i].deformref + "\"");
							// deformsize, deformfreq and deformrange are strings, so calling
							// ToString on a null one here throws NullReferenceException.
							textWriter.WriteLine("\tdeformsize = " + Form1.DesSceneObjectsArr[i].deformsize.ToString());
							textWriter.WriteLine("\tdeformfreq = " + Form1.DesSceneObjectsArr[i].deformfreq.ToString());
							textWriter.WriteLine("\tdeformrange = " + Form1.DesSceneObjectsArr[i].deformrange.ToString());
						}
					}
					textWriter.WriteLine("\t}");
					textWriter.WriteLine("}");
				}
				if (hasDummies)
				{
					for (int j = 0; j < Form1.DummeyObjectsCount; j++)
					{
						// Stops the loop when the dummy array is empty, even if DummeyObjectsCount
						// is positive.
						if (Form1.DesDummeyObjectsArr.Length == 0)
						{
							break;
						}
						// Each custom line in this loop begins with a carriage return before its
						// tab.
						textWriter.WriteLine("Object " + Form1.DesDummeyObjectsArr[j].modname);
						textWriter.WriteLine("{");
						textWriter.WriteLine("\tPosition: " + string.Format("{0:F3} {1:F3} {2:F3}", Form1.DesDummeyObjectsArr[j].PosX, Form1.DesDummeyObjectsArr[j].PosY, Form1.DesDummeyObjectsArr[j].PosZ));
						textWriter.WriteLine("\tQuaternion: " + string.Format("{0:F3} {1:F3} {2:F3} {3:F3}", Form1.DesDummeyObjectsArr[j].QuaX, Form1.DesDummeyObjectsArr[j].QuaY, Form1.DesDummeyObjectsArr[j].QuaZ, Form1.DesDummeyObjectsArr[j].QuaBase));
						textWriter.WriteLine("\tTextureAnimation: " + string.Format("{0:F3} {1:F3} {2:F3}", Form1.DesDummeyObjectsArr[j].TexSwitch, Form1.DesDummeyObjectsArr[j].TexX, Form1.DesDummeyObjectsArr[j].TexY));
						textWriter.WriteLine("\tCustom:");
						textWriter.WriteLine("\t{");
						if (Form1.DesDummeyObjectsArr[j].CustomFlag)
						{
							if (Form1.DesDummeyObjectsArr[j].model != null)
							{
								textWriter.WriteLine("\r\tmodel = \"" + Form1.DesDummeyObjectsArr[j].model + "\"");
							}
							if (Form1.DesDummeyObjectsArr[j].name != null)
							{
								textWriter.WriteLine("\r\tname = \"" + Form1.DesDummeyObjectsArr[j].name + "\"");
							}
							if (Form1.DesDummeyObjectsArr[j].ticket != null)
							{
								textWriter.WriteLine("\r\tticket = " + Form1.DesDummeyObjectsArr[j].ticket);
							}
							if (Form1.DesDummeyObjectsArr[j].effect != null)
							{
								textWriter.WriteLine("\r\teffect = \"" + Form1.DesDummeyObjectsArr[j].effect + "\"");
							}
							if (Form1.DesDummeyObjectsArr[j].visible != null)
							{
								textWriter.WriteLine("\r\tvisible = " + Form1.DesDummeyObjectsArr[j].visible);
							}
							if (Form1.DesDummeyObjectsArr[j].billboard != null)
							{
								textWriter.WriteLine("\r\tbillboard = " + Form1.DesDummeyObjectsArr[j].billboard);
							}
							if (Form1.DesDummeyObjectsArr[j].ObjectType != null)
							{
								textWriter.WriteLine("\r\tObjectType = \"" + Form1.DesDummeyObjectsArr[j].ObjectType + "\"");
							}
							if (Form1.DesDummeyObjectsArr[j].animation != null)
							{
								textWriter.WriteLine("\r\tanimation = " + Form1.DesDummeyObjectsArr[j].animation);
								textWriter.WriteLine("\r\tdeformref = \"" + Form1.DesDummeyObjectsArr[j].deformref + "\"");
								textWriter.WriteLine("\r\tdeformsize = " + Form1.DesDummeyObjectsArr[j].deformsize.ToString());
								textWriter.WriteLine("\r\tdeformfreq = " + Form1.DesDummeyObjectsArr[j].deformfreq.ToString());
								textWriter.WriteLine("\r\tdeformrange = " + Form1.DesDummeyObjectsArr[j].deformrange.ToString());
							}
						}
						textWriter.WriteLine("\t}");
						textWriter.WriteLine("}");
					}
				}
				else
				{
					// Centres the defaults in X and Y. With beginx 100 and xlen 200, centerX is
					// 100 + 100 = 200.
					float centerX = Form1.Bounds.beginx + Form1.Bounds.xlen / 2f;
					float centerY = Form1.Bounds.beginy + Form1.Bounds.ylen / 2f;
					// With endz 500, D_user01 sits at Z 400 and D_BBox01 at Z 370, which is 30
					// below it.
					float userZ = Form1.Bounds.endz - 100f;
					textWriter.WriteLine("Object D_BBox01");
					textWriter.WriteLine("{");
					textWriter.WriteLine("\tPosition: " + string.Format("{0:F3} {1:F3} {2:F3}", centerX, centerY, userZ - 30f));
					// Both defaults get a fixed quaternion and zero texture animation.
					textWriter.WriteLine("\tQuaternion: -1.000 0.000 0.000 0.000");
					textWriter.WriteLine("\tTextureAnimation: 0.000 0.000 0.000");
					textWriter.WriteLine("\tCustom:");
					textWriter.WriteLine("\t{");
					// D_BBox01 carries only a model key and D_user01 only a name key.
					textWriter.WriteLine("    model=\"BBox01\"");
					textWriter.WriteLine("\t}");
					textWriter.WriteLine("}");
					textWriter.WriteLine("Object D_user01");
					textWriter.WriteLine("{");
					textWriter.WriteLine("\tPosition: " + string.Format("{0:F3} {1:F3} {2:F3}", centerX, centerY, userZ));
					textWriter.WriteLine("\tQuaternion: -1.000 0.000 0.000 0.000");
					textWriter.WriteLine("\tTextureAnimation: 0.000 0.000 0.000");
					textWriter.WriteLine("\tCustom:");
					textWriter.WriteLine("\t{");
					textWriter.WriteLine("\tname=\"user01\"");
					textWriter.WriteLine("\t}");
					textWriter.WriteLine("}");
				}
				textWriter.Flush();
				textWriter.Close();
				return true;
			}
		}
		/// <summary>
		/// Guesses a file's encoding and returns its name as a string: "UTF-8", "Unicode big
		/// endian", "Unicode" or "UnKnow".
		/// </summary>
		private class EncodingType
		{
			public static string GetType(string FILE_NAME)
			{
				// The file is opened for reading and closed again even when GetType throws. A
				// file locked by another process makes this throw.
				using (FileStream fs = new FileStream(FILE_NAME, FileMode.Open, FileAccess.Read))
				{
					return EncodingType.GetType(fs);
				}
			}

			public static string GetType(FileStream fs)
			{
				string result = "UnKnow";
				// Encoding.Default here has no effect on ReadBytes. The whole file is read into
				// memory in one call.
				BinaryReader r = new BinaryReader(fs, Encoding.Default);
				int length;
				int.TryParse(fs.Length.ToString(), out length);
				byte[] bytes = r.ReadBytes(length);
				// IsUTF8Bytes is tried first, so plain ASCII text and an empty file both report
				// "UTF-8". The short-circuit means the empty case never indexes bytes, and a mark
				// is only compared when the file is long enough to hold it. The UTF-16 byte order
				// marks fail IsUTF8Bytes and fall through to the checks below.
				if (Form1.EncodingType.IsUTF8Bytes(bytes) || (bytes.Length >= 3 && bytes[0] == 239 && bytes[1] == 187 && bytes[2] == 191))
				{
					result = "UTF-8";
				}
				else
				{
					// The FE FF mark.
					if (bytes.Length >= 2 && bytes[0] == 254 && bytes[1] == 255)
					{
						result = "Unicode big endian";
					}
					else
					{
						// The FF FE mark. Anything else leaves "UnKnow".
						if (bytes.Length >= 2 && bytes[0] == 255 && bytes[1] == 254)
						{
							result = "Unicode";
						}
					}
				}
				// Closing the BinaryReader also closes fs, so callers of this overload get their
				// stream back closed.
				r.Close();
				return result;
			}

			/// <summary>
			/// Returns true when every byte sequence is well-formed UTF-8 by lead-byte length. It
			/// returns false on a bad lead or continuation byte, and throws if the data ends inside
			/// a sequence.
			/// </summary>
			private static bool IsUTF8Bytes(byte[] data)
			{
				// i is the number of bytes still owed by the current sequence, counting the lead
				// byte. It is 1 between characters.
				int i = 1;
				for (int j = 0; j < data.Length; j++)
				{
					byte b = data[j];
					if (i == 1)
					{
						if (b >= 128)
						{
							// Counts the lead byte's leading one bits. 0xE4 (11100100) shifts to
							// 11001000 and then 10010000, so i becomes 3 and two continuation
							// bytes must follow.
							while (((b = (byte)(b << 1)) & 128) != 0)
							{
								i++;
							}
							// i == 1 means the byte was a lone continuation byte such as 0x80.
							// 0xFE yields 7 and 0xFF yields 8, and both are rejected.
							if (i == 1 || i > 6)
							{
								return false;
							}
						}
					}
					else
					{
						// Each continuation byte must have the form 10xxxxxx, which is 0x80–0xBF.
						if ((b & 192) != 128)
						{
							return false;
						}
						i--;
					}
				}
				// Data that ends after a lead byte, such as a lone trailing 0xE4, raises an
				// exception instead of returning false.
				if (i > 1)
				{
					throw new Exception("非预期的byte格式");
				}
				return true;
			}
		}
		/// <summary>
		/// Reads COB files in two ways and prints each as text. readCOB/writeCOBTxt work through
		/// the static Form1.Bounds and Form1.boxcob, while readCOB2/writeCOBTxt2 work through this
		/// instance's fields.
		/// </summary>
		public class COB2TXT
		{
			/// <summary>
			/// One int array per record read by readCOB2. Later calls keep appending.
			/// </summary>
			public List<int[]> content;
			/// <summary>
			/// The nine header floats: step, start corner and end corner, three each.
			/// </summary>
			public float[] pos;
			/// <summary>
			/// The four header ints: the X, Y and Z counts and their stored product.
			/// </summary>
			public int[] headArry;
			public TextWriter writer;
			public BinaryReader reader;
			public StreamReader stream;

			/// <summary>
			/// The array sizes set here match the 4 ints and 9 floats that readCOB2 reads and
			/// writeCOBTxt2 prints.
			/// </summary>
			public COB2TXT()
			{
				this.headArry = new int[4];
				this.pos = new float[9];
				this.content = new List<int[]>();
			}

			/// <summary>
			/// Fills Form1.Bounds from the header and Form1.boxcob from one count-prefixed int list
			/// per grid cell. Cells are visited Z, then Y, then X.
			/// </summary>
			public void readCOB(string path)
			{
				this.stream = new StreamReader(path);
				this.reader = new BinaryReader(this.stream.BaseStream);
				// Skips the 10-byte file tag. The header is 62 bytes in all: the 10-byte tag, 4
				// ints and 9 floats. A shorter file makes BinaryReader throw EndOfStreamException.
				this.reader.ReadBytes(10);
				// Header order: X, Y and Z counts, then their product, then step, start and end,
				// three floats each.
				Form1.Bounds.xnum = this.reader.ReadInt32();
				Form1.Bounds.ynum = this.reader.ReadInt32();
				Form1.Bounds.znum = this.reader.ReadInt32();
				Form1.Bounds.xyznum = this.reader.ReadInt32();
				Form1.Bounds.xlen = this.reader.ReadSingle();
				Form1.Bounds.ylen = this.reader.ReadSingle();
				Form1.Bounds.zlen = this.reader.ReadSingle();
				Form1.Bounds.beginx = this.reader.ReadSingle();
				Form1.Bounds.beginy = this.reader.ReadSingle();
				Form1.Bounds.beginz = this.reader.ReadSingle();
				Form1.Bounds.endx = this.reader.ReadSingle();
				Form1.Bounds.endy = this.reader.ReadSingle();
				Form1.Bounds.endz = this.reader.ReadSingle();
				long remaining = this.reader.BaseStream.Length - this.reader.BaseStream.Position;
				// Every cell needs at least its 4-byte count, so 10x10x2 = 200 cells need at least
				// 800 remaining bytes. The product is computed as a double so that large counts
				// cannot overflow int.
				if (Form1.Bounds.xnum < 0 || Form1.Bounds.ynum < 0 || Form1.Bounds.znum < 0 || (double)Math.Max(Form1.Bounds.xnum, 1) * Math.Max(Form1.Bounds.ynum, 1) * Math.Max(Form1.Bounds.znum, 1) > remaining / 4L)
				{
					this.reader.Close();
					throw new InvalidDataException("COB文件分割数目与数据长度不符");
				}
				// Indexed [z, y, x], with one extra slot per dimension that the loops below never
				// fill.
				Form1.boxcob = new Form1.BoxCob[Form1.Bounds.znum + 1, Form1.Bounds.ynum + 1, Form1.Bounds.xnum + 1];
				if (this.reader.BaseStream.Position < this.reader.BaseStream.Length)
				{
					for (int i = 0; i < Form1.Bounds.znum; i++)
					{
						for (int j = 0; j < Form1.Bounds.ynum; j++)
						{
							for (int k = 0; k < Form1.Bounds.xnum; k++)
							{
								// Cells past the end of the data keep the default AllNumber of 0
								// and a null NumberArr.
								if (this.reader.BaseStream.Position < this.reader.BaseStream.Length)
								{
									Form1.boxcob[i, j, k].AllNumber = this.reader.ReadInt32();
									// Rejects a count that needs more 4-byte entries than the
									// bytes left can hold.
									if (Form1.boxcob[i, j, k].AllNumber > (this.reader.BaseStream.Length - this.reader.BaseStream.Position) / 4L)
									{
										this.reader.Close();
										throw new InvalidDataException("COB文件面数与数据长度不符");
									}
									// NumberArr stays null when AllNumber is zero or negative.
									// writeCOBTxt then loops zero times for that cell.
									if (Form1.boxcob[i, j, k].AllNumber > 0)
									{
										Form1.boxcob[i, j, k].NumberArr = new List<int>();
									}
									for (int l = 0; l < Form1.boxcob[i, j, k].AllNumber; l++)
									{
										if (this.reader.BaseStream.Position < this.reader.BaseStream.Length)
										{
											int item = this.reader.ReadInt32();
											Form1.boxcob[i, j, k].NumberArr.Add(item);
										}
									}
								}
							}
						}
					}
				}
				this.reader.Close();
			}

			/// <summary>
			/// Does not touch Form1. It reads the same 62-byte header into headArry and pos, then
			/// reads count-prefixed int records until the end of the stream.
			/// </summary>
			public void readCOB2(string path)
			{
				this.stream = new StreamReader(path);
				this.reader = new BinaryReader(this.stream.BaseStream);
				this.reader.ReadBytes(10);
				int headIndex = 0;
				// The fields are public, so these length guards cover arrays that have been
				// swapped out since construction.
				if (this.headArry.Length > 0)
				{
					do
					{
						this.headArry[headIndex] = this.reader.ReadInt32();
						headIndex++;
					}
					while (headIndex < this.headArry.Length);
				}
				int posIndex = 0;
				if (this.pos.Length > 0)
				{
					do
					{
						this.pos[posIndex] = this.reader.ReadSingle();
						posIndex++;
					}
					while (posIndex < this.pos.Length);
				}
				if (this.reader.BaseStream.Position < this.reader.BaseStream.Length)
				{
					do
					{
						int count = this.reader.ReadInt32();
						// A negative count, or one that needs more bytes than remain, closes the
						// reader and throws InvalidDataException.
						if (count < 0 || count > (this.reader.BaseStream.Length - this.reader.BaseStream.Position) / 4L)
						{
							this.reader.Close();
							throw new InvalidDataException("COB文件面数与数据长度不符");
						}
						int[] faces = new int[count];
						int faceIndex = 0;
						if (0 < count)
						{
							do
							{
								faces[faceIndex] = this.reader.ReadInt32();
								faceIndex++;
							}
							while (faceIndex < count);
						}
						// content is never cleared, so reading two files in turn gives one
						// combined record list.
						this.content.Add(faces);
					}
					while (this.reader.BaseStream.Position < this.reader.BaseStream.Length);
				}
				this.reader.Close();
			}

			/// <summary>
			/// Prints Form1.Bounds and Form1.boxcob as text. It needs a prior readCOB, because
			/// boxcob must already be allocated and filled.
			/// </summary>
			public bool writeCOBTxt(string outpath)
			{
				TextWriter textWriter = new StreamWriter(outpath);
				if (textWriter == null)
				{
					return false;
				}
				textWriter.Write("烛火说明：cob文件的文本表现形式,数据与cob文件对应\r\n初次编译时间:2021年4月12日17:01:32!\r\n");
				textWriter.WriteLine("COB详细信息");
				textWriter.Write("1.文件头: COL V1.0 <byte*10>");
				textWriter.WriteLine();
				// The product is recomputed here in int arithmetic rather than taken from xyznum.
				textWriter.Write("2.包围盒XYZ分割数目和乘积<int*4>:" + Form1.Bounds.xnum.ToString() + " " + Form1.Bounds.ynum.ToString() + " " + Form1.Bounds.znum.ToString() + " " + (Form1.Bounds.xnum * Form1.Bounds.ynum * Form1.Bounds.znum).ToString());
				textWriter.WriteLine();
				// readCOB stores the file's own step in xlen, ylen and zlen.
				textWriter.Write("3.切割步距 " + Form1.Bounds.xlen.ToString() + " <float*3>:");
				textWriter.WriteLine(Form1.Bounds.xlen.ToString() + " " + Form1.Bounds.ylen.ToString() + " " + Form1.Bounds.zlen.ToString());
				textWriter.Write("4.包围盒起点坐标(XYZ): ");
				textWriter.WriteLine(Form1.Bounds.beginx.ToString() + " " + Form1.Bounds.beginy.ToString() + " " + Form1.Bounds.beginz.ToString());
				textWriter.Write("5.包围盒终点坐标(XYZ): ");
				textWriter.WriteLine(Form1.Bounds.endx.ToString() + " " + Form1.Bounds.endy.ToString() + " " + Form1.Bounds.endz.ToString());
				textWriter.WriteLine("6.主体列表:〖总面数〗 (实体编号......):");
				// Labels cells as z.y.x, in the same order readCOB read them.
				for (int i = 0; i < Form1.Bounds.znum; i++)
				{
					for (int j = 0; j < Form1.Bounds.ynum; j++)
					{
						int x = 0;
						while (x < Form1.Bounds.xnum)
						{
							// Counts and entries are hexadecimal, so an AllNumber of 26 prints as
							// "1A".
							textWriter.Write(i.ToString() + "." + j.ToString() + "." + x.ToString() + "->〖" + Form1.boxcob[i, j, x].AllNumber.ToString("X") + "〗 〔 ");
							for (int k = 0; k < Form1.boxcob[i, j, x].AllNumber; k++)
							{
								textWriter.Write(Form1.boxcob[i, j, x].NumberArr[k].ToString("X") + " ");
							}
							textWriter.WriteLine("〕");
							x++;
						}
					}
				}
				textWriter.Flush();
				textWriter.Close();
				return true;
			}

			/// <summary>
			/// Prints the header and records kept by readCOB2. It expects pos to hold the 9 floats
			/// split into indices 0–2, 3–5 and 6 onward.
			/// </summary>
			public void writeCOBTxt2(string outpath)
			{
				this.writer = new StreamWriter(outpath);
				this.writer.Write("1.文件头: COL V1.0 <byte*10>");
				this.writer.WriteLine();
				int headIndex = 0;
				this.writer.Write("2.包围盒XYZ分割数和乘积<int*4>: X Y Z X*Y*Z\r\n\t");
				if (this.headArry.Length > 0)
				{
					do
					{
						this.writer.Write(this.headArry[headIndex]);
						this.writer.Write(" ");
						headIndex++;
					}
					while (headIndex < this.headArry.Length);
				}
				this.writer.WriteLine();
				int posIndex = 0;
				if (this.pos.Length > 0)
				{
					this.writer.Write("3.包围盒步距<float*3>(XYZ):\r\n\t");
					do
					{
						this.writer.Write(this.pos[posIndex]);
						this.writer.Write(" ");
						posIndex++;
					}
					while (posIndex < 3);
					this.writer.Write("\r\n4.包围盒左下角顶点<float*3>(XYZ):\r\n\t");
					do
					{
						this.writer.Write(this.pos[posIndex]);
						this.writer.Write(" ");
						posIndex++;
					}
					while (posIndex < 6);
					this.writer.Write("\r\n5.包围盒右上角顶点(XYZ):\r\n\t");
					do
					{
						this.writer.Write(this.pos[posIndex]);
						this.writer.Write(" ");
						posIndex++;
					}
					while (posIndex < this.pos.Length);
				}
				this.writer.WriteLine();
				int record = 0;
				if (0 < this.content.Count)
				{
					do
					{
						// A record with index 10 and entries {0, 15} prints "A->(2 1 10 )": the
						// index, the count, then each entry plus one, all in hex.
						this.writer.Write(record.ToString("X") + "->");
						this.writer.Write("(");
						this.writer.Write(this.content[record].Length.ToString("X"));
						this.writer.Write(" ");
						int entry = 0;
						if (this.content[record].Length > 0)
						{
							do
							{
								// Entries are shifted up by one before printing, so the text is
								// 1-based while the file holds 0-based values.
								this.writer.Write((this.content[record][entry] + 1).ToString("X"));
								this.writer.Write(" ");
								entry++;
							}
							while (entry < this.content[record].Length);
						}
						this.writer.Write(")");
						this.writer.WriteLine();
						record++;
					}
					while (record < this.content.Count);
				}
				this.writer.Flush();
				this.writer.Close();
			}
		}

		/// <summary>
		/// Serves as Form1.Bounds. readCOB fills the counts, xyznum, the xlen/ylen/zlen step and
		/// the begin and end corners, and WriteDES prints name and the three lengths.
		/// </summary>
		internal struct BoundingBox
		{
			public int Number;

			public string name;

			public float xlen;

			public float ylen;

			public float zlen;

			public int xnum;

			public int ynum;

			public int znum;

			public int xyznum;

			public float beginx;

			public float beginy;

			public float beginz;

			public float endx;

			public float endy;

			public float endz;
		}

		/// <summary>
		/// One grid cell of a COB file. AllNumber is the count read from the file, and NumberArr
		/// holds the ints read after it, or stays null as described in readCOB.
		/// </summary>
		internal struct BoxCob
		{
			public int AllNumber;

			public List<int> NumberArr;

			public float beginx;

			public float beginy;

			public float beginz;

			public float endx;

			public float endy;

			public float endz;

			public float xlen;

			public float ylen;

			public float zlen;
		}

		internal struct DataNumber
		{
			public int oldnum;

			public int newnum;
		}

		/// <summary>
		/// One object block of a DES file as WriteDES prints it. The custom strings are written
		/// verbatim, with quotes added only for model, name, effect and deformref.
		/// </summary>
		internal struct DesInfo
		{
			public string modname;

			public int IndexTex;

			public float PosX;

			public float PosY;

			public float PosZ;

			public float QuaX;

			public float QuaY;

			public float QuaZ;

			public float QuaBase;

			public float TexSwitch;

			public float TexX;

			public float TexY;

			public bool CustomFlag;

			public string model;

			public string name;

			public string ticket;

			public string effect;

			public string visible;

			public string billboard;

			public string ObjectType;

			public string animation;

			public string deformref;

			/// <summary>
			/// Written only when animation is non-null, and then each of these must be non-null.
			/// </summary>
			public string deformsize;

			public string deformfreq;

			public string deformrange;
		}

		internal struct EM_ITEM
		{
			public string modName;

			public int modIndex;

			public int ItemType;

			public float x;

			public float y;

			public float z;
		}

		internal struct Face
		{
			public int shaderIndex;

			public int v1;

			public int v2;

			public int v3;

			public float fx;

			public float fy;

			public float fz;
		}

		internal struct MAT_LIB
		{
			public int modIndex;

			public int ShaderType;
		}

		internal struct SafeT
		{
			public int index;

			public int curindex;

			public string name;

			public float PowData;

			public float beginx;

			public float beginy;

			public float beginz;

			public float endx;

			public float endy;

			public float endz;

			public float xlen;

			public float ylen;

			public float zlen;
		}

		/// <summary>
		/// Groups a name and counts with bounds and arrays of the Vertice and Face structs declared
		/// below.
		/// </summary>
		internal struct SenceObject
		{
			public string name;

			public int TexIndex;

			public int VerticesNum;

			public int FacesNum;

			public float beginx;

			public float beginy;

			public float beginz;

			public float endx;

			public float endy;

			public float endz;

			public Form1.Vertice[] VerticesArr;

			public Form1.Face[] FacesArr;
		}

		internal struct ShaderInfo
		{
			public int TextureArg0;

			public string TextureArg1;

			public int TwoSideArg0;

			public string BlendArg0;

			public string BlendArg1;

			public string BlendArg2;

			public float OpaqueArg0;
		}

		internal struct Vector3
		{
			public float x;

			public float y;

			public float z;
		}

		internal struct Vertice
		{
			public float x;

			public float y;

			public float z;

			public float nx;

			public float ny;

			public float nz;

			public int c1;

			public int c2;

			public int c3;

			public int c4;

			public float t1;

			public float t2;
		}

		internal struct VerticeAxiePosition
		{
			public float x;

			public float y;

			public float z;

			public float QuaX;

			public float QuaY;

			public float QuaZ;

			public float QuaBase;

			public float TexSwitch;

			public float TexX;

			public float TexY;
		}

		internal struct cobFace
		{
			public int Number;

			public bool isreal;

			public float point1x;

			public float point1y;

			public float point1z;

			public float point2x;

			public float point2y;

			public float point2z;

			public float point3x;

			public float point3y;

			public float point3z;

			public float beginx;

			public float beginy;

			public float beginz;

			public float endx;

			public float endy;

			public float endz;

			public float xlen;

			public float ylen;

			public float zlen;
		}

		/// <summary>
		/// Holds eight separate Vector3 points.
		/// </summary>
		internal struct cobFaceToBox
		{
			public Form1.Vector3 point1;

			public Form1.Vector3 point2;

			public Form1.Vector3 point3;

			public Form1.Vector3 point4;

			public Form1.Vector3 point5;

			public Form1.Vector3 point6;

			public Form1.Vector3 point7;

			public Form1.Vector3 point8;
		}
	}
}
