/*
 * Serializes a METEORMODEL into a binary GMB file, and parses a DES text file into per-object
 * placement records held by METEORDES. WriteGMB walks textures, shaders, and then every scene
 * object with its vertices and faces. It writes each string as an int length followed by ASCII
 * bytes and each number through BitConverter. ReadDES works line by line: it finds the header line
 * that gives the dummy-object count, clears both record arrays with EmptyDesBuff, then fills
 * SceneObjectsCount scene records followed by the dummy records. SceneObjectsCount and
 * DesSceneObjectsArr must be set before ReadDES runs, because this code uses them but never
 * assigns them.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace GMB编辑工具
{
    public partial class Form1 : Form
    {
        #region 祭器

        public partial class METEORMODEL
        {
            /// <summary>
            /// Writes the model held in this instance to path in a fixed order, so a reader must
            /// consume fields in the same sequence. Every loop is bounded by a stored count field
            /// (TexturesCount, ShaderCount, SceneObjectsCount, VerticesNum, FacesNum), not by an
            /// array length. Each array must therefore hold at least that many entries. Returns
            /// true once the stream has been closed.
            /// </summary>
            public bool WriteGMB(string path)
            {
                // new StreamWriter(path) creates the file or truncates an existing one. Only its
                // underlying stream is used, so every byte comes from the BinaryWriter and nothing
                // passes through the text writer.
                BinaryWriter b_os = new BinaryWriter(new StreamWriter(path).BaseStream);

                if (b_os == null)
                {
                    return false;

                }//if... 创建失败

                // The ASCII tag "GMDL V1.00" is written as 10 raw bytes with no length prefix, so
                // it always occupies the first 10 bytes of the file.
                Byte[] bytedata = Encoding.ASCII.GetBytes("GMDL V1.00");

                b_os.Write(bytedata);

                // BitConverter.GetBytes produces bytes in the machine's native byte order, so
                // every count, index and coordinate in the file follows that order.
                b_os.Write(BitConverter.GetBytes(TexturesCount));

                for (int i = 0; i < TexturesCount; i++)
                {
                    // The prefix is the string's character count. Encoding.ASCII emits exactly one
                    // byte per character, turning anything outside ASCII into '?', so the prefix
                    // always equals the number of bytes that follow.
                    b_os.Write(BitConverter.GetBytes(TexturesNames[i].Length));
                    b_os.Write(Encoding.ASCII.GetBytes(TexturesNames[i]));
                }//for... 写入贴图文件名

                // Shader section: a count, then per shader a numeric TextureArg0, a
                // length-prefixed TextureArg1, one byte of TwoSideArg0, a length-prefixed blend
                // string and OpaqueArg0.
                b_os.Write(BitConverter.GetBytes(ShaderCount));

                for (int i=0; i<ShaderCount;i++)
                {
                    b_os.Write(BitConverter.GetBytes(ShadersArr[i].TextureArg0));

                    // ShadersArr[i].TextureArg1长度是动态变化的
                    b_os.Write(BitConverter.GetBytes(ShadersArr[i].TextureArg1.Length));
                    b_os.Write(Encoding.ASCII.GetBytes(ShadersArr[i].TextureArg1));

                    // TwoSideArg0 is narrowed to a single byte, so only its low 8 bits reach the
                    // file.
                    b_os.Write((byte)ShadersArr[i].TwoSideArg0);

                    // The three blend arguments are joined with single spaces into one string. For
                    // example, "a", "b" and "c" become "a b c", which is written as length 5
                    // followed by 5 bytes.
                    String[] st3 = { ShadersArr[i].BlendArg0, ShadersArr[i].BlendArg1, ShadersArr[i].BlendArg2 };
                    String strTemp = st3[0] + " " + st3[1] + " " + st3[2];
                    b_os.Write(BitConverter.GetBytes(strTemp.Length));
                    b_os.Write(Encoding.ASCII.GetBytes(strTemp));

                    b_os.Write(BitConverter.GetBytes(ShadersArr[i].OpaqueArg0));

                }//for... 写入着色文件

                // All four totals are written before any per-object data. The scene-object loop
                // below is driven by SceneObjectsCount only, while the other three counts are
                // stored as they stand.
                b_os.Write(BitConverter.GetBytes(SceneObjectsCount));
                b_os.Write(BitConverter.GetBytes(DummeyObjectsCount));
                b_os.Write(BitConverter.GetBytes(VerticesCount));
                b_os.Write(BitConverter.GetBytes(FacesCount));

                // Each scene object is written as: a length-prefixed name, its vertex count, its
                // face count, then that many vertex records and that many face records.
                for (int i = 0; i < SceneObjectsCount;i++ )
                {
                    b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].name.Length));
                    b_os.Write(Encoding.ASCII.GetBytes(SceneObjectsArr[i].name));
                    b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesNum));
                    b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesNum));

                    // Each vertex record has position x y z, normal nx ny nz, four one-byte colour
                    // channels, and the texture coordinates t1 t2, in that order.
                    for (int j = 0; j < SceneObjectsArr[i].VerticesNum;j++ )
                    {
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].x));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].y));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].z));

                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].nx));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].ny));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].nz));

                        // Each colour channel is cast to one byte, so only its low 8 bits are
                        // kept.
                        b_os.Write((byte)SceneObjectsArr[i].VerticesArr[j].c1);
                        b_os.Write((byte)SceneObjectsArr[i].VerticesArr[j].c2);
                        b_os.Write((byte)SceneObjectsArr[i].VerticesArr[j].c3);
                        b_os.Write((byte)SceneObjectsArr[i].VerticesArr[j].c4);

                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].t1));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].VerticesArr[j].t2));
                    }//for... 写入顶点

                    // Each face record holds the shader index, three vertex indices v1 v2 v3, then
                    // fx fy fz.
                    for (int k = 0; k < SceneObjectsArr[i].FacesNum; k++)
                    {
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].shaderIndex));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].v1));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].v2));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].v3));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].fx));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].fy));
                        b_os.Write(BitConverter.GetBytes(SceneObjectsArr[i].FacesArr[k].fz));

                    }//for... 写入平面

                }//for ... 写入场景物件


                // Close also closes the underlying file stream, so the file is complete once this
                // returns.
                b_os.Flush();
                b_os.Close();
                return true;
            }//func...
        }

        public partial class METEORDES
        {
            /// <summary>
            /// Resets every entry of both DesSceneObjectsArr and DesDummeyObjectsArr to a blank
            /// state and always returns true. Both arrays must be non-null. ReadDES calls it after
            /// allocating the dummy array, so any scene records filled before that call are cleared
            /// as well.
            /// </summary>
            public bool EmptyDesBuff()
            {

                for (int i = 0; i < DesSceneObjectsArr.Length; i++)
                {
                    DesSceneObjectsArr[i].modname = null;
                    // The texture index is set to -1 rather than 0 because 0 is a valid index.
                    // Numeric fields become 0, string fields become null and CustomFlag becomes
                    // false.
                    DesSceneObjectsArr[i].IndexTex = -1;

                    DesSceneObjectsArr[i].PosX = 0;
                    DesSceneObjectsArr[i].PosY = 0;
                    DesSceneObjectsArr[i].PosZ = 0;
                    DesSceneObjectsArr[i].QuaX = 0;
                    DesSceneObjectsArr[i].QuaY = 0;
                    DesSceneObjectsArr[i].QuaZ = 0;
                    DesSceneObjectsArr[i].QuaBase = 0;
                    DesSceneObjectsArr[i].TexSwitch = 0;
                    DesSceneObjectsArr[i].TexX = 0;
                    DesSceneObjectsArr[i].TexY = 0;

                    DesSceneObjectsArr[i].CustomFlag = false;
                    DesSceneObjectsArr[i].model = null;
                    DesSceneObjectsArr[i].name = null;
                    DesSceneObjectsArr[i].ticket = null;
                    DesSceneObjectsArr[i].effect = null;
                    DesSceneObjectsArr[i].visible = null;
                    DesSceneObjectsArr[i].billboard = null;
                    DesSceneObjectsArr[i].ObjectType = null;
                    DesSceneObjectsArr[i].animation = null;
                    DesSceneObjectsArr[i].deformref = null;
                    DesSceneObjectsArr[i].deformsize = null;
                    DesSceneObjectsArr[i].deformfreq = null;
                    DesSceneObjectsArr[i].deformrange = null;
                }//for... DesSceneObjectsArr

                // Dummy records get exactly the same reset as scene records above.
                for (int i = 0; i < DesDummeyObjectsArr.Length; i++)
                {
                    DesDummeyObjectsArr[i].modname = null;
                    DesDummeyObjectsArr[i].IndexTex = -1;

                    DesDummeyObjectsArr[i].PosX = 0;
                    DesDummeyObjectsArr[i].PosY = 0;
                    DesDummeyObjectsArr[i].PosZ = 0;
                    DesDummeyObjectsArr[i].QuaX = 0;
                    DesDummeyObjectsArr[i].QuaY = 0;
                    DesDummeyObjectsArr[i].QuaZ = 0;
                    DesDummeyObjectsArr[i].QuaBase = 0;
                    DesDummeyObjectsArr[i].TexSwitch = 0;
                    DesDummeyObjectsArr[i].TexX = 0;
                    DesDummeyObjectsArr[i].TexY = 0;

                    DesDummeyObjectsArr[i].CustomFlag = false;
                    DesDummeyObjectsArr[i].model = null;
                    DesDummeyObjectsArr[i].name = null;
                    DesDummeyObjectsArr[i].ticket = null;
                    DesDummeyObjectsArr[i].effect = null;
                    DesDummeyObjectsArr[i].visible = null;
                    DesDummeyObjectsArr[i].billboard = null;
                    DesDummeyObjectsArr[i].ObjectType = null;
                    DesDummeyObjectsArr[i].animation = null;
                    DesDummeyObjectsArr[i].deformref = null;
                    DesDummeyObjectsArr[i].deformsize = null;
                    DesDummeyObjectsArr[i].deformfreq = null;
                    DesDummeyObjectsArr[i].deformrange = null;
                }//for... DesDummeyObjectsArr

                return true;
            }//func...

            /// <summary>
            /// Parses the DES text file at path into DesSceneObjectsArr and DesDummeyObjectsArr. It
            /// returns false when the file is missing or cannot be opened exclusively, and true
            /// after reading. Lines are matched by their first token, and each expected marker is
            /// searched for by skipping any lines before it. If the file ends during any of these
            /// searches, ReadLine returns null and the following str.Trim() throws. The
            /// dummy-object loop is the only place where end of file is handled.
            /// </summary>
            public bool ReadDES(string path)
            {
                //读取des文件

                //判断文件是否存在.... 

                bool pathEnotExit = true;

                // A missing file gives false here, before any state changes.
                if (!(System.IO.File.Exists(path)))
                {
                    return false; //返回false,以便处理报错
                }
                //返回文件结果
                System.IO.FileStream fs = null;
                try
                {

                    // This is a trial open with FileShare.None, which throws if another process
                    // has the file open. In that case pathEnotExit stays true and the method
                    // returns false. The trial stream is closed in finally before the real reader
                    // is opened.
                    fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                    pathEnotExit = false;
                }
                catch
                {
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }

                if (pathEnotExit) //返回文件结果
                {
                    return false;
                }


                //创立流

                TextReader tr = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read));

                // The file is opened a second time for the actual read, through a StreamReader.
                if (tr == null)
                {
                    tr.Close();
                    return false; //返回失败
                }

                string str = string.Empty;

                string[] result;


                do
                {
                    str = tr.ReadLine();

                    //去掉空格超过1个的用1个空格来代替,否则分不清行首的值

                    //先去除前后空格
                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // The five Replace passes each turn pairs of spaces into one, so a run of n
                    // spaces shrinks to about n/2 per pass. For example, 6 spaces become 3, then
                    // 2, then 1. Runs of up to 32 spaces end up as a single space, so Split(' ')
                    // gives one token per word and result[0] is the line's first word.
                    if (result[0] == "SceneObjects")
                    {
                        // Only the fourth token of the header line is used, as the dummy-object
                        // count. For example, the tokens "SceneObjects", "3", "x", "12" give
                        // DummeyObjectsCount = 12. The scene-object count is not taken from this
                        // line.
                        DummeyObjectsCount = int.Parse(result[3]);
                        break;
                    }

                } while (true);

                // The dummy array is sized from the header before EmptyDesBuff runs, because
                // EmptyDesBuff walks the full length of both arrays.
                DesDummeyObjectsArr = new DesInfo[DummeyObjectsCount];
                EmptyDesBuff();

                //也只读取了场景里的东西...
                int i = 0;
                // DesSceneObjectsArr must already hold at least SceneObjectsCount entries, because
                // each one is indexed directly with i.
                while (i < SceneObjectsCount)
                {
                    str = tr.ReadLine();

                    //去掉空格超过1个的用1个空格来代替,否则分不清行首的值

                    //先去除前后空格
                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // Any line whose first token is not "Object" is skipped without advancing i.
                    // Blank and unrelated lines between objects are therefore ignored.
                    if (result[0] != "Object")
                    {
                        continue;
                    }

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // The second token of the "Object" line is stored as the record's modname.
                    DesSceneObjectsArr[i].modname = result[1];

                    //读下一步,中括号"{"

                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // Every marker search reads forward until the marker appears. If a marker
                        // is missing, the search consumes lines belonging to later objects.
                        if (result[0] == "{")
                        {
                            break; //跳出循环
                        }
                    } while (true);


                    //读下一步, 位置
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // The line starting "Position:" supplies three floats, used as X, Y and Z.
                        if (result[0] == "Position:")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // float.Parse uses the current culture's number format, so the decimal
                    // separator that is accepted depends on the machine's regional settings.
                    DesSceneObjectsArr[i].PosX = float.Parse(result[1]);
                    DesSceneObjectsArr[i].PosY = float.Parse(result[2]);
                    DesSceneObjectsArr[i].PosZ = float.Parse(result[3]);


                    //读下一步, 方向
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // The line starting "Quaternion:" supplies four floats. The fourth token
                        // goes into QuaBase.
                        if (result[0] == "Quaternion:")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    DesSceneObjectsArr[i].QuaX = float.Parse(result[1]);
                    DesSceneObjectsArr[i].QuaY = float.Parse(result[2]);
                    DesSceneObjectsArr[i].QuaZ = float.Parse(result[3]);
                    DesSceneObjectsArr[i].QuaBase = float.Parse(result[4]);


                    //读下一步, 动画贴图
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // The line starting "TextureAnimation:" supplies three floats: TexSwitch,
                        // TexX and TexY, in that order.
                        if (result[0] == "TextureAnimation:")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    DesSceneObjectsArr[i].TexSwitch = float.Parse(result[1]);
                    DesSceneObjectsArr[i].TexX = float.Parse(result[2]);
                    DesSceneObjectsArr[i].TexY = float.Parse(result[3]);

                    DesSceneObjectsArr[i].IndexTex = DesSceneObjectsArr[i].IndexTex; //已经在读贴图时进行匹配了

                    //读下一步, 自定义..
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // The "Custom:" marker comes before the brace-delimited block of
                        // key="value" lines.
                        if (result[0] == "Custom:")
                        {
                            break; //跳出循环
                        }
                    } while (true);


                    //读下一步, 中括号"{"

                    do
                    {
                        // Here every space is removed, not just collapsed. A line such as "  {  "
                        // becomes "{", and result[0] holds the whole line.
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace(" ", "").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "{")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    string buff = String.Empty;
                    // CustomFlag starts false and becomes true only if at least one line inside
                    // the custom block is longer than 4 characters.
                    DesSceneObjectsArr[i].CustomFlag = false;

                    //读自定义去了...
                    do
                    {
                        // Custom lines also have all spaces removed, so model = "a b" becomes
                        // model="ab". Spaces inside values are lost.
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace(" ", "").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // The length test separates assignment lines from braces. "}" has length 1
                        // and skips this branch, while name="x" has length 8 and enters it.
                        if (result[0].Length > 4) //如果长度大于4,说明是那种xxx="..."
                        {
                            //是自定义的话,这里就置标志为真

                            DesSceneObjectsArr[i].CustomFlag = true;

                            // The key is the text before the first '=' and the value is the text
                            // between the first and second '='. A line longer than 4 characters
                            // with no '=' leaves result2 with a single element, and reading
                            // result2[1] then throws.
                            string[] result2 = result[0].Split('=');

                            // Keys are matched case-sensitively. Each value has all double quotes
                            // stripped, so name="box" stores box.
                            switch (result2[0])
                            {
                                case "model":
                                    DesSceneObjectsArr[i].model = result2[1].Replace("\"", "");
                                    break;
                                case "name":
                                    DesSceneObjectsArr[i].name = result2[1].Replace("\"", "");
                                    break;
                                case "ticket":
                                    DesSceneObjectsArr[i].ticket = result2[1].Replace("\"", "");
                                    break;
                                case "effect":
                                    DesSceneObjectsArr[i].effect = result2[1].Replace("\"", "");
                                    break;
                                case "visible":
                                    DesSceneObjectsArr[i].visible = result2[1].Replace("\"", "");
                                    break;
                                case "billboard":
                                    DesSceneObjectsArr[i].billboard = result2[1].Replace("\"", "");
                                    break;
                                case "ObjectType":
                                    DesSceneObjectsArr[i].ObjectType = result2[1].Replace("\"", "");
                                    break;
                                case "animation":
                                    DesSceneObjectsArr[i].animation = result2[1].Replace("\"", "");
                                    break;
                                case "deformref":
                                    DesSceneObjectsArr[i].deformref = result2[1].Replace("\"", "");
                                    break;
                                case "deformsize":
                                    DesSceneObjectsArr[i].deformsize = result2[1].Replace("\"", "");
                                    break;
                                case "deformfreq":
                                    DesSceneObjectsArr[i].deformfreq = result2[1].Replace("\"", ""); ;
                                    break;
                                case "deformrange":
                                    DesSceneObjectsArr[i].deformrange = result2[1].Replace("\"", ""); ;
                                    break;
                                // Unknown keys are ignored, but CustomFlag has already been set to
                                // true for them.
                                default:
                                    break;

                            }//swicth

                        }//if...结尾为"=XXXX"


                        // The first "}" ends the custom block. The outer loop then looks for one
                        // more "}" that closes the object.
                        if (result[0] == "}") //该对象最后一个标志
                        {
                            break;
                        }

                    } while (true);


                    //取自定义完毕,最后再来一个"}"收尾

                    do
                    {
                        // The object's closing brace is consumed here, so the next search starts
                        // after this object.
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "}")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    // i advances only after a complete object has been parsed, so scene records
                    // fill slots 0 through SceneObjectsCount-1 in file order.
                    i ++;
                }//while...

                //读区域,光源,粒子等物体
                int j = 0;
                // t counts completed dummy objects. It always equals j, and its value becomes the
                // final count if the file ends early.
                int t = 0;

                // Dummy objects follow the scene objects and use the same block layout. Their
                // records go into DesDummeyObjectsArr.
                while (j < DummeyObjectsCount)
                {
                    str = tr.ReadLine();

                    // Only this read handles end of file. If the file runs out before the header's
                    // dummy count is reached, the count is lowered to the number actually parsed,
                    // the reader is closed, and true is returned. For example, a header count of
                    // 12 with only 10 dummy blocks leaves DummeyObjectsCount = 10. The array
                    // itself keeps its original length, so slots 10 and 11 stay blank.
                    if (str == null) //有些des文件伪物件数目不对
                    {
                        DummeyObjectsCount = t;
                        tr.Close();
                        return true;
                    }

                    //去掉空格超过1个的用1个空格来代替,否则分不清行首的值

                    //先去除前后空格
                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // As in the scene loop, lines before the next "Object" line are skipped
                    // without advancing j.
                    if (result[0] != "Object")
                    {
                        continue;
                    }

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // The dummy record's modname comes from the second token of its "Object" line.
                    DesDummeyObjectsArr[j].modname = result[1];

                    //读下一步,中括号"{"

                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "{")
                        {
                            break; //跳出循环
                        }
                    } while (true);


                    //读下一步, 位置
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "Position:")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // Position values are parsed with the same token positions and culture rules
                    // as for scene objects.
                    DesDummeyObjectsArr[j].PosX = float.Parse(result[1]);
                    DesDummeyObjectsArr[j].PosY = float.Parse(result[2]);
                    DesDummeyObjectsArr[j].PosZ = float.Parse(result[3]);


                    //读下一步, 方向
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "Quaternion:")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // The four quaternion tokens map as for scene objects, with the fourth token
                    // stored in QuaBase.
                    DesDummeyObjectsArr[j].QuaX = float.Parse(result[1]);
                    DesDummeyObjectsArr[j].QuaY = float.Parse(result[2]);
                    DesDummeyObjectsArr[j].QuaZ = float.Parse(result[3]);
                    DesDummeyObjectsArr[j].QuaBase = float.Parse(result[4]);


                    //读下一步, 动画贴图
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "TextureAnimation:")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                            Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                    // IndexTex of dummy records is left at the -1 set by EmptyDesBuff.
                    DesDummeyObjectsArr[j].TexSwitch = float.Parse(result[1]);
                    DesDummeyObjectsArr[j].TexX = float.Parse(result[2]);
                    DesDummeyObjectsArr[j].TexY = float.Parse(result[3]);
                    //因为现在物件都是伪造的,这个索引没用,就不判断了


                    //读下一步, 自定义..
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "Custom:")
                        {
                            break; //跳出循环
                        }
                    } while (true);


                    //读下一步, 中括号"{"

                    do
                    {
                        // As in the scene loop, all spaces are stripped, so a brace line padded
                        // with spaces still matches "{".
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace(" ", "").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "{")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    string buff1 = String.Empty;
                    DesDummeyObjectsArr[j].CustomFlag = false;

                    //读自定义去了...
                    do
                    {
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace(" ", "").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        // The same custom-line rules apply as for scene objects: the length test,
                        // the split at '=', and the stripping of quotes and spaces.
                        if (result[0].Length > 4) //如果长度大于4,说明是那种xxx="..."
                        {
                            //是自定义的话,这里就置标志为真

                            DesDummeyObjectsArr[j].CustomFlag = true;

                            // The same '=' split applies: the key comes before the first '=', and
                            // a line with no '=' throws on result2[1].
                            string[] result2 = result[0].Split('=');

                            switch (result2[0])
                            {
                                case "model":
                                    DesDummeyObjectsArr[j].model = result2[1].Replace("\"", "");
                                    break;
                                case "name":
                                    DesDummeyObjectsArr[j].name = result2[1].Replace("\"", "");
                                    break;
                                case "ticket":
                                    DesDummeyObjectsArr[j].ticket = result2[1].Replace("\"", "");
                                    break;
                                case "effect":
                                    DesDummeyObjectsArr[j].effect = result2[1].Replace("\"", "");
                                    break;
                                case "visible":
                                    DesDummeyObjectsArr[j].visible = result2[1].Replace("\"", "");
                                    break;
                                case "billboard":
                                    DesDummeyObjectsArr[j].billboard = result2[1].Replace("\"", "");
                                    break;
                                case "ObjectType":
                                    DesDummeyObjectsArr[j].ObjectType = result2[1].Replace("\"", "");
                                    break;
                                case "animation":
                                    DesDummeyObjectsArr[j].animation = result2[1].Replace("\"", "");
                                    break;
                                case "deformref":
                                    DesDummeyObjectsArr[j].deformref = result2[1].Replace("\"", "");
                                    break;
                                case "deformsize":
                                    DesDummeyObjectsArr[j].deformsize = result2[1].Replace("\"", "");
                                    break;
                                case "deformfreq":
                                    DesDummeyObjectsArr[j].deformfreq = result2[1].Replace("\"", "");
                                    break;
                                case "deformrange":
                                    DesDummeyObjectsArr[j].deformrange = result2[1].Replace("\"", "");
                                    break;
                                default:
                                    break;

                            }//swicth

                        }//if...结尾为"=XXXX"


                        // This first "}" ends the custom block of the dummy object.
                        if (result[0] == "}") //该对象最后一个标志
                        {
                            break;
                        }

                    } while (true);


                    //取自定义完毕,最后再来一个"}"收尾

                    do
                    {
                        // This consumes the dummy object's own closing brace.
                        str = tr.ReadLine();

                        //先去除前后空格
                        result = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").
                                                Replace("  ", " ").Replace("  ", " ").Split(' '); //按空格分开

                        if (result[0] == "}")
                        {
                            break; //跳出循环
                        }
                    } while (true);

                    // j and t are advanced together, only after a full dummy block has been read.
                    j ++;
                    t ++ ;
                }//while...



                // This return is reached only when all DummeyObjectsCount dummy blocks were found.
                // Any later lines in the file are not read.
                tr.Close();
                return true; //返回成功

            }//func...

        }

        #endregion

    }

}
