/*
 * Loads and saves one 3D model held entirely in Form1's shared static fields, in two layouts: a
 * length-prefixed binary layout read by ReadGMBData, and a line-based text layout that WriteGMC
 * writes and ReadGMCData parses back. Both readers fill the texture name list, the shader array
 * and the scene-object array with per-object vertex and face arrays. The binary reader also sorts
 * objects into index lists by name prefix, grows the Begin/End extents from vertex positions and
 * keeps an OLD copy of each face's shader index. WriteGMC only reads those same arrays, so it
 * relies on a prior load (or edits) having sized them consistently with the stored counts. Because
 * everything is static, a load replaces the arrays, but any list it does not clear keeps entries
 * from earlier loads.
 */
namespace GMB编辑工具
{
    using ICSharpCode.SharpZipLib.Zip;
    using Sunisoft.IrisSkin;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        public static int temdata = 0;
        public static List<string> CandleDataList = new List<string>();
        /// <summary>
        /// Fifteen consecutive integer codes from 0 to 14; none of them is read or written by the
        /// readers or the writer in this file.
        /// </summary>
        public static int MAT_OFF = 0;
        public static int MAT_0_S = 1;
        public static int MAT_0_SA = 2;
        public static int MAT_0_1_S = 3;
        public static int MAT_0_1_SA = 4;
        public static int MAT_SA_SA = 5;
        public static int MAT_S_1 = 6;
        public static int MAT_S_1_S = 7;
        public static int MAT_SA_1 = 8;
        public static int MAT_SA_1_SA = 9;
        public static int MAT_1_S = 10;
        public static int MAT_1_SA = 11;
        public static int MAT_SA_0 = 12;
        public static int MAT_0_D = 13;
        public static int MAT_0_1_D = 14;
        public static bool LevelFlag = false;
        public static string dirp = "";
        public static string FlowUse = "";
        /// <summary>
        /// Receives one entry per texture from either reader; neither reader clears it first, so a
        /// second load appends after the first model's names.
        /// </summary>
        public static List<string> TexturesNames = new List<string>();
        /// <summary>
        /// Appended to by ReadGMBData alongside TexturesNames, with the same no-clear behaviour.
        /// </summary>
        public static List<string> TexturesNamesOLD = new List<string>();
        public static List<string> TexturesNamesNew = new List<string>();
        /// <summary>
        /// Indices of objects whose first face has a shader index below -1, filled by ReadGMBData
        /// after it clears the list.
        /// </summary>
        public static List<int> EmptyModList = new List<int>();
        public static bool CobSafeBoxFlag = false;
        public static List<int> ModList = new List<int>();
        public static List<int> SolidModList = new List<int>();
        public static List<int> AnimatModList = new List<int>();
        public static List<int> EffectModList = new List<int>();
        /// <summary>
        /// One entry per object whose upper-cased name starts with a MAT?_ or MAR?_ prefix, pairing
        /// the object index with the shader type decoded from the prefix letter; cleared at the
        /// start of each binary load.
        /// </summary>
        private static List<MAT_LIB> mat_libList = new List<MAT_LIB>();
        public static int RealModNum = 0;
        public static List<int> AutoShader = new List<int>();
        /// <summary>
        /// Indices of objects whose names start with EM_ (any case) and are at least 9 characters
        /// long; only ReadGMBData adds to it, though both readers clear it.
        /// </summary>
        public static List<int> ItemNumList = new List<int>();
        /// <summary>
        /// Each entry packs an object index and a colour slot as index + 100000 * slot, so both can
        /// be recovered with / 100000 and % 100000 while the index stays below 100000.
        /// </summary>
        public static List<int> ColorList = new List<int>();
        /// <summary>
        /// Indices of objects whose names are at least 14 characters and begin with RGB in any
        /// case.
        /// </summary>
        public static List<int> ModRGBList = new List<int>();
        private static BoundingBox Bounds;
        private static string baoweiheName = "";
        public static int listSwitch = 1;
        public static int beginIndex = 0;
        public static int endIndex = 1;
        public static int CLBSelNum = 0;
        public static float CutSize = 100f;
        public static float CutSizeNum = 100f;
        public static bool TwoSideFlag = false;
        /// <summary>
        /// The six Begin/End fields are the running minimum and maximum vertex coordinates;
        /// ReadGMBData only widens them and never resets them, so from their initial 0 values the
        /// box includes the origin and accumulates across loads.
        /// </summary>
        public static float BeginX = 0f;
        public static float BeginY = 0f;
        public static float BeginZ = 0f;
        public static float EndX = 0f;
        public static float EndY = 0f;
        public static float EndZ = 0f;
        public static List<string> EmptyMod = new List<string>();
        public static List<string> EmptyShader = new List<string>();
        public static bool KeyFlag = false;
        public static string[] UI = new string[] { "DiamondOlive", "DeepCyan", "DiamondBlue", "MacOS", "Longhorn", "Midsummer", "RealOne", "vista1" };

        public partial class METEORMODEL
        {
            /// <summary>
            /// Parses the text model format into the shared static arrays. The layout it expects is
            /// the one WriteGMC produces. Unlike ReadGMBData, it fills no name-prefix groups and no
            /// OLD copies; of those lists it only empties ItemNumList. Malformed input throws rather
            /// than returning false.
            /// </summary>
            public bool ReadGMCData(string path)
            {
                string[] strArray;
                TextReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read));
                string str = string.Empty;
                // Lines before the Textures header (such as the # lines WriteGMC emits) are
                // skipped; if the header never appears ReadLine returns null at end of file and
                // the Split call throws.
                do
                {
                    str = reader.ReadLine();
                    strArray = str.Split(new char[] { ' ' });
                }
                while (!(strArray[0] == "Textures"));
                // The count is stored but not used to bound the name loop below; the names
                // actually read are whatever lines sit between the braces.
                Form1.TexturesCount = int.Parse(strArray[1]);
                // Skips lines until one whose trimmed first character is an opening brace; a blank
                // line here makes Substring(0, 1) throw.
                do
                {
                }
                while ("{" != reader.ReadLine().Trim().Substring(0, 1));
                // Each trimmed line up to the closing brace is one texture name, so the two-space
                // indent WriteGMC adds is removed.
                for (str = reader.ReadLine().Trim(); str != "}"; str = reader.ReadLine().Trim())
                {
                    Form1.TexturesNames.Add(str);
                }
                // Only the line straight after the closing brace is searched for the Shaders
                // token; if it is missing, ShaderCount keeps whatever value it held before.
                str = reader.ReadLine();
                strArray = str.Split(new char[] { ' ' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (strArray[i] == "Shaders")
                    {
                        Form1.ShaderCount = int.Parse(strArray[i + 1]);
                        break;
                    }
                }
                // Sized exactly to ShaderCount here, whereas the binary reader allocates one extra
                // slot.
                Form1.ShadersArr = new ShaderInfo[Form1.ShaderCount];
                for (int j = 0; j < Form1.ShaderCount; j++)
                {
                    // These two reads step over the "shader k" line and its opening brace without
                    // checking them.
                    reader.ReadLine();
                    reader.ReadLine();
                    // Only the Texture line has tabs converted to spaces. Each Replace pass turns
                    // a run of n spaces into ceil(n/2), so the five passes collapse runs of up to
                    // 32 spaces; for example 8 spaces go 8, 4, 2, 1.
                    str = reader.ReadLine().Replace("\t", " ");
                    strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                    // Token 0 is the keyword, so values start at index 1; a texture argument that
                    // itself contains a space would be cut at the first word.
                    Form1.ShadersArr[j].TextureArg0 = int.Parse(strArray[1]);
                    Form1.ShadersArr[j].TextureArg1 = strArray[2];
                    str = reader.ReadLine();
                    strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                    Form1.ShadersArr[j].TwoSideArg0 = int.Parse(strArray[1]);
                    str = reader.ReadLine();
                    strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                    Form1.ShadersArr[j].BlendArg0 = strArray[1];
                    Form1.ShadersArr[j].BlendArg1 = strArray[2];
                    Form1.ShadersArr[j].BlendArg2 = strArray[3];
                    str = reader.ReadLine();
                    strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                    // float.Parse uses the current culture, matching the culture WriteGMC used for
                    // its F3 text only when both run under the same settings.
                    Form1.ShadersArr[j].OpaqueArg0 = float.Parse(strArray[1]);
                    // Steps over the shader's closing brace.
                    reader.ReadLine();
                }
                // Expects "SceneObjects N DummeyObjects M", taking N and M from tokens 1 and 3.
                str = reader.ReadLine().Trim();
                strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                Form1.SceneObjectsCount = int.Parse(strArray[1]);
                Form1.DummeyObjectsCount = int.Parse(strArray[3]);
                // Expects "Vertices N Faces M" for the whole-model totals; these are stored as
                // read and not checked against the per-object counts.
                str = reader.ReadLine().Trim();
                strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                Form1.VerticesCount = int.Parse(strArray[1]);
                Form1.FacesCount = int.Parse(strArray[3]);
                // No SceneObjectsArrOLD is built here, unlike in the binary reader.
                Form1.SceneObjectsArr = new SenceObject[Form1.SceneObjectsCount];
                Form1.DesSceneObjectsArr = new DesInfo[Form1.SceneObjectsCount];
                Form1.ItemNumList.Clear();
                for (int k = 0; k < Form1.SceneObjectsCount; k++)
                {
                    str = reader.ReadLine().Trim();
                    strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                    Form1.SceneObjectsArr[k].name = strArray[1];
                    // Steps over the object's opening brace.
                    reader.ReadLine();
                    // The per-object "Vertices N Faces M" line sizes the two arrays that the loops
                    // below fill line by line.
                    str = reader.ReadLine().Trim();
                    strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                    Form1.SceneObjectsArr[k].VerticesNum = int.Parse(strArray[1]);
                    Form1.SceneObjectsArr[k].FacesNum = int.Parse(strArray[3]);
                    Form1.SceneObjectsArr[k].VerticesArr = new Vertice[Form1.SceneObjectsArr[k].VerticesNum];
                    Form1.SceneObjectsArr[k].FacesArr = new Face[Form1.SceneObjectsArr[k].FacesNum];
                    for (int m = 0; m < Form1.SceneObjectsArr[k].VerticesNum; m++)
                    {
                        str = reader.ReadLine().Trim();
                        strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                        // The vertex line is "v x y z n nx ny nz c c1 c2 c3 c4 t t1 t2", so the
                        // marker tokens at indices 0, 4, 8 and 13 are skipped and the twelve
                        // values sit at the remaining indices.
                        Form1.SceneObjectsArr[k].VerticesArr[m].x = float.Parse(strArray[1]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].y = float.Parse(strArray[2]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].z = float.Parse(strArray[3]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].nx = float.Parse(strArray[5]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].ny = float.Parse(strArray[6]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].nz = float.Parse(strArray[7]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].c1 = int.Parse(strArray[9]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].c2 = int.Parse(strArray[10]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].c3 = int.Parse(strArray[11]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].c4 = int.Parse(strArray[12]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].t1 = float.Parse(strArray[14]);
                        Form1.SceneObjectsArr[k].VerticesArr[m].t2 = float.Parse(strArray[15]);
                    }
                    for (int n = 0; n < Form1.SceneObjectsArr[k].FacesNum; n++)
                    {
                        str = reader.ReadLine().Trim();
                        strArray = str.Trim().Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Split(new char[] { ' ' });
                        // The face line is "f shader v1 v2 v3 fx fy fz", values at indices 1
                        // through 7.
                        Form1.SceneObjectsArr[k].FacesArr[n].shaderIndex = int.Parse(strArray[1]);
                        Form1.SceneObjectsArr[k].FacesArr[n].v1 = int.Parse(strArray[2]);
                        Form1.SceneObjectsArr[k].FacesArr[n].v2 = int.Parse(strArray[3]);
                        Form1.SceneObjectsArr[k].FacesArr[n].v3 = int.Parse(strArray[4]);
                        Form1.SceneObjectsArr[k].FacesArr[n].fx = float.Parse(strArray[5]);
                        Form1.SceneObjectsArr[k].FacesArr[n].fy = float.Parse(strArray[6]);
                        Form1.SceneObjectsArr[k].FacesArr[n].fz = float.Parse(strArray[7]);
                    }
                    // An object with no faces keeps its default TexIndex; otherwise TexIndex comes
                    // from the first face, while the binary reader takes it from the last face.
                    if (Form1.SceneObjectsArr[k].FacesNum > 0)
                    {
                        Form1.SceneObjectsArr[k].TexIndex = Form1.SceneObjectsArr[k].FacesArr[0].shaderIndex;
                    }
                    // Steps over the object's closing brace so the next iteration starts on its
                    // Object line.
                    reader.ReadLine();
                }
                reader.Close();
                return true;
            }

            /// <summary>
            /// Reads the binary layout, all values little-endian as BinaryReader reads them: a
            /// 10-byte tag that is skipped unchecked, Int32-length-prefixed ASCII texture names,
            /// shader records, four Int32 totals, then per object a length-prefixed name, vertex
            /// and face counts and the raw records. Object names are matched against several
            /// prefixes to fill the classification lists. Returns true on completion; a short or
            /// malformed file throws from the reader instead.
            /// </summary>
            public bool ReadGMBData(string path)
            {
                // Only these three lists and, further down, ItemNumList and mat_libList are
                // cleared; the texture name lists are appended to.
                Form1.EmptyModList.Clear();
                Form1.ColorList.Clear();
                Form1.ModRGBList.Clear();
                BinaryReader reader = new BinaryReader(new StreamReader(path).BaseStream);
                // Skips as many bytes as the tag text has characters (10) without comparing them.
                reader.ReadBytes("GMDL V1.00".Length);
                Form1.TexturesCount = reader.ReadInt32();
                for (int i = 0; i < Form1.TexturesCount; i++)
                {
                    // Each texture name is an Int32 byte count followed by that many ASCII bytes.
                    int count = reader.ReadInt32();
                    string str = Encoding.ASCII.GetString(reader.ReadBytes(count));
                    Form1.TexturesNames.Add(str);
                    Form1.TexturesNamesOLD.Add(str);
                }
                Form1.ShaderCount = reader.ReadInt32();
                // One slot more than ShaderCount is allocated; the loop fills only the first
                // ShaderCount, leaving the last at default values.
                Form1.ShadersArr = new ShaderInfo[Form1.ShaderCount + 1];
                for (int j = 0; j < Form1.ShaderCount; j++)
                {
                    // A shader record is Int32 TextureArg0, a length-prefixed string, one byte for
                    // TwoSide, a length-prefixed blend string and a Single opacity.
                    Form1.ShadersArr[j].TextureArg0 = reader.ReadInt32();
                    int length = reader.ReadInt32();
                    string text = Encoding.ASCII.GetString(reader.ReadBytes(length));
                    Form1.ShadersArr[j].TextureArg1 = text;
                    Form1.ShadersArr[j].TwoSideArg0 = reader.ReadByte();
                    length = reader.ReadInt32();
                    text = Encoding.ASCII.GetString(reader.ReadBytes(length));
                    // The three blend arguments travel as one space-separated string; fewer than
                    // three tokens makes the indexing below throw.
                    string[] strArray = text.Split(new char[] { ' ' });
                    Form1.ShadersArr[j].BlendArg0 = strArray[0];
                    Form1.ShadersArr[j].BlendArg1 = strArray[1];
                    Form1.ShadersArr[j].BlendArg2 = strArray[2];
                    Form1.ShadersArr[j].OpaqueArg0 = reader.ReadSingle();
                }
                // Four Int32 totals follow the shaders in this order; the two counts that matter
                // for the loop are SceneObjectsCount, which sizes all three object arrays, and the
                // per-object counts read later.
                Form1.SceneObjectsCount = reader.ReadInt32();
                Form1.DummeyObjectsCount = reader.ReadInt32();
                Form1.VerticesCount = reader.ReadInt32();
                Form1.FacesCount = reader.ReadInt32();
                Form1.SceneObjectsArr = new SenceObject[Form1.SceneObjectsCount];
                Form1.DesSceneObjectsArr = new DesInfo[Form1.SceneObjectsCount];
                // A parallel array that, for each object, only gets a face count and face shader
                // indices.
                Form1.SceneObjectsArrOLD = new SenceObject[Form1.SceneObjectsCount];
                Form1.ItemNumList.Clear();
                Form1.mat_libList.Clear();
                for (int k = 0; k < Form1.SceneObjectsCount; k++)
                {
                    int nameLength = reader.ReadInt32();
                    string name = Encoding.ASCII.GetString(reader.ReadBytes(nameLength));
                    Form1.SceneObjectsArr[k].name = name;
                    string upperName = name.ToUpper();
                    string prefix = "carcolor".ToUpper();
                    int length = prefix.Length;
                    // Matches names starting with CARCOLOR in any case and having a ninth
                    // character. That character maps 1-7 or A-G to slots 1-7; anything else leaves
                    // -1, so the stored value is k - 100000. For example CARCOLOR3 at index 5
                    // stores 300005.
                    if (((upperName.Length >= 8) && (string.Compare(upperName.Substring(0, length), prefix) == 0)) && (upperName.Length >= 9))
                    {
                        int colorIndex = -1;
                        switch (upperName.Substring(8, 1))
                        {
                            case "1":
                            case "A":
                                colorIndex = 1;
                                break;

                            case "2":
                            case "B":
                                colorIndex = 2;
                                break;

                            case "3":
                            case "C":
                                colorIndex = 3;
                                break;

                            case "4":
                            case "D":
                                colorIndex = 4;
                                break;

                            case "5":
                            case "E":
                                colorIndex = 5;
                                break;

                            case "6":
                            case "F":
                                colorIndex = 6;
                                break;

                            case "7":
                            case "G":
                                colorIndex = 7;
                                break;
                        }
                        Form1.ColorList.Add(k + (100000 * colorIndex));
                    }
                    upperName = name.ToUpper();
                    prefix = "RGBA_".ToUpper();
                    length = prefix.Length;
                    // Only the first three characters are compared, against RGB.
                    if ((upperName.Length >= 14) && (string.Compare(upperName.Substring(0, 3), "RGB") == 0))
                    {
                        Form1.ModRGBList.Add(k);
                    }
                    upperName = name.ToUpper();
                    prefix = "em_".ToUpper();
                    length = prefix.Length;
                    // EM_ in any case, with a minimum total length of 9.
                    if ((upperName.Length >= 9) && (string.Compare(upperName.Substring(0, length), prefix) == 0))
                    {
                        Form1.ItemNumList.Add(k);
                    }
                    // The name was already stored above, so reassigning name to the trimmed
                    // upper-case form only affects the prefix tests below.
                    name = name.ToUpper().Trim();
                    // The first five characters decide the shader type: MAT and MAR prefixes share
                    // the same numbering, letters A through O giving 0 through 14 and T giving 15.
                    // For example MATC_WALL gives type 2, as does MARC_WALL.
                    prefix = "MAT".ToUpper();
                    length = "MATA_".Length;
                    if (name.Length >= 5)
                    {
                        int modIndex = -1;
                        int shaderType = -1;
                        switch (name.Substring(0, length).ToUpper().Trim())
                        {
                            case "MATA_":
                                modIndex = k;
                                shaderType = 0;
                                break;

                            case "MATB_":
                                modIndex = k;
                                shaderType = 1;
                                break;

                            case "MATC_":
                                modIndex = k;
                                shaderType = 2;
                                break;

                            case "MATD_":
                                modIndex = k;
                                shaderType = 3;
                                break;

                            case "MATE_":
                                modIndex = k;
                                shaderType = 4;
                                break;

                            case "MATF_":
                                modIndex = k;
                                shaderType = 5;
                                break;

                            case "MATG_":
                                modIndex = k;
                                shaderType = 6;
                                break;

                            case "MATH_":
                                modIndex = k;
                                shaderType = 7;
                                break;

                            case "MATI_":
                                modIndex = k;
                                shaderType = 8;
                                break;

                            case "MATJ_":
                                modIndex = k;
                                shaderType = 9;
                                break;

                            case "MATK_":
                                modIndex = k;
                                shaderType = 10;
                                break;

                            case "MATL_":
                                modIndex = k;
                                shaderType = 11;
                                break;

                            case "MATM_":
                                modIndex = k;
                                shaderType = 12;
                                break;

                            case "MATN_":
                                modIndex = k;
                                shaderType = 13;
                                break;

                            case "MATO_":
                                modIndex = k;
                                shaderType = 14;
                                break;

                            case "MATT_":
                                modIndex = k;
                                shaderType = 15;
                                break;

                            case "MARA_":
                                modIndex = k;
                                shaderType = 0;
                                break;

                            case "MARB_":
                                modIndex = k;
                                shaderType = 1;
                                break;

                            case "MARC_":
                                modIndex = k;
                                shaderType = 2;
                                break;

                            case "MARD_":
                                modIndex = k;
                                shaderType = 3;
                                break;

                            case "MARE_":
                                modIndex = k;
                                shaderType = 4;
                                break;

                            case "MARF_":
                                modIndex = k;
                                shaderType = 5;
                                break;

                            case "MARG_":
                                modIndex = k;
                                shaderType = 6;
                                break;

                            case "MARH_":
                                modIndex = k;
                                shaderType = 7;
                                break;

                            case "MARI_":
                                modIndex = k;
                                shaderType = 8;
                                break;

                            case "MARJ_":
                                modIndex = k;
                                shaderType = 9;
                                break;

                            case "MARK_":
                                modIndex = k;
                                shaderType = 10;
                                break;

                            case "MARL_":
                                modIndex = k;
                                shaderType = 11;
                                break;

                            case "MARM_":
                                modIndex = k;
                                shaderType = 12;
                                break;

                            case "MARN_":
                                modIndex = k;
                                shaderType = 13;
                                break;

                            case "MARO_":
                                modIndex = k;
                                shaderType = 14;
                                break;

                            case "MART_":
                                modIndex = k;
                                shaderType = 15;
                                break;
                        }
                        // Names with no matching prefix leave shaderType at -1 and add nothing to
                        // mat_libList.
                        if (shaderType >= 0)
                        {
                            MAT_LIB mat_lib;
                            mat_lib.modIndex = modIndex;
                            mat_lib.ShaderType = shaderType;
                            Form1.mat_libList.Add(mat_lib);
                        }
                    }
                    // The vertex and face counts follow the object's name directly.
                    int verticesNum = reader.ReadInt32();
                    int facesNum = reader.ReadInt32();
                    Form1.SceneObjectsArr[k].VerticesNum = verticesNum;
                    Form1.SceneObjectsArr[k].FacesNum = facesNum;
                    Form1.SceneObjectsArrOLD[k].FacesNum = facesNum;
                    // An object with neither vertices nor faces reads nothing more from the stream
                    // and keeps null arrays. One with vertices but no faces still has its vertex
                    // records read, as WriteGMB writes them.
                    if ((Form1.SceneObjectsArr[k].VerticesNum >= 1) || (Form1.SceneObjectsArr[k].FacesNum >= 1))
                    {
                        Form1.SceneObjectsArr[k].VerticesArr = new Vertice[Form1.SceneObjectsArr[k].VerticesNum];
                        Form1.SceneObjectsArr[k].FacesArr = new Face[Form1.SceneObjectsArr[k].FacesNum];
                        Form1.SceneObjectsArrOLD[k].FacesArr = new Face[Form1.SceneObjectsArr[k].FacesNum];
                        // A vertex record is three Single positions, three Single normals, four
                        // colour bytes and two Single texture coordinates.
                        for (int m = 0; m < Form1.SceneObjectsArr[k].VerticesNum; m++)
                        {
                            Form1.SceneObjectsArr[k].VerticesArr[m].x = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].VerticesArr[m].y = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].VerticesArr[m].z = reader.ReadSingle();
                            // Each position widens the running Begin/End extents; they are
                            // compared against their current values, never reset to the first
                            // vertex.
                            Form1.BeginX = (Form1.SceneObjectsArr[k].VerticesArr[m].x < Form1.BeginX) ? Form1.SceneObjectsArr[k].VerticesArr[m].x : Form1.BeginX;
                            Form1.BeginY = (Form1.SceneObjectsArr[k].VerticesArr[m].y < Form1.BeginY) ? Form1.SceneObjectsArr[k].VerticesArr[m].y : Form1.BeginY;
                            Form1.BeginZ = (Form1.SceneObjectsArr[k].VerticesArr[m].z < Form1.BeginZ) ? Form1.SceneObjectsArr[k].VerticesArr[m].z : Form1.BeginZ;
                            Form1.EndX = (Form1.SceneObjectsArr[k].VerticesArr[m].x > Form1.EndX) ? Form1.SceneObjectsArr[k].VerticesArr[m].x : Form1.EndX;
                            Form1.EndY = (Form1.SceneObjectsArr[k].VerticesArr[m].y > Form1.EndY) ? Form1.SceneObjectsArr[k].VerticesArr[m].y : Form1.EndY;
                            Form1.EndZ = (Form1.SceneObjectsArr[k].VerticesArr[m].z > Form1.EndZ) ? Form1.SceneObjectsArr[k].VerticesArr[m].z : Form1.EndZ;
                            Form1.SceneObjectsArr[k].VerticesArr[m].nx = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].VerticesArr[m].ny = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].VerticesArr[m].nz = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].VerticesArr[m].c1 = reader.ReadByte();
                            Form1.SceneObjectsArr[k].VerticesArr[m].c2 = reader.ReadByte();
                            Form1.SceneObjectsArr[k].VerticesArr[m].c3 = reader.ReadByte();
                            Form1.SceneObjectsArr[k].VerticesArr[m].c4 = reader.ReadByte();
                            Form1.SceneObjectsArr[k].VerticesArr[m].t1 = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].VerticesArr[m].t2 = reader.ReadSingle();
                            // The colour bytes were consumed from the stream above but are
                            // overwritten here, so every vertex loaded from a binary file ends
                            // with all four channels at 0xff regardless of the file.
                            Form1.SceneObjectsArr[k].VerticesArr[m].c1 = 0xff;
                            Form1.SceneObjectsArr[k].VerticesArr[m].c2 = 0xff;
                            Form1.SceneObjectsArr[k].VerticesArr[m].c3 = 0xff;
                            Form1.SceneObjectsArr[k].VerticesArr[m].c4 = 0xff;
                        }
                        for (int n = 0; n < Form1.SceneObjectsArr[k].FacesNum; n++)
                        {
                            // A face record is Int32 shader index, three Int32 vertex indices and
                            // three Single values.
                            Form1.SceneObjectsArr[k].FacesArr[n].shaderIndex = reader.ReadInt32();
                            // SceneObjectsArrOLD keeps a separate copy of each face's shader index
                            // as read; no other face field is copied there.
                            Form1.SceneObjectsArrOLD[k].FacesArr[n].shaderIndex = Form1.SceneObjectsArr[k].FacesArr[n].shaderIndex;
                            // Overwritten on each face, so TexIndex ends as the last face's shader
                            // index.
                            Form1.SceneObjectsArr[k].TexIndex = Form1.SceneObjectsArr[k].FacesArr[n].shaderIndex;
                            Form1.SceneObjectsArr[k].FacesArr[n].v1 = reader.ReadInt32();
                            Form1.SceneObjectsArr[k].FacesArr[n].v2 = reader.ReadInt32();
                            Form1.SceneObjectsArr[k].FacesArr[n].v3 = reader.ReadInt32();
                            Form1.SceneObjectsArr[k].FacesArr[n].fx = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].FacesArr[n].fy = reader.ReadSingle();
                            Form1.SceneObjectsArr[k].FacesArr[n].fz = reader.ReadSingle();
                        }
                        // The FacesNum check guards the FacesArr[0] access for objects that have
                        // vertices but no faces; a first shader index of -2 or lower marks the
                        // object as empty.
                        if (Form1.SceneObjectsArr[k].FacesNum >= 1 && Form1.SceneObjectsArr[k].FacesArr[0].shaderIndex < -1)
                        {
                            Form1.EmptyModList.Add(k);
                        }
                    }
                }
                // Records the total file size in bytes.
                Form1.maxLength = reader.BaseStream.Length;
                reader.Close();
                return true;
            }

            /// <summary>
            /// Writes the text layout that ReadGMCData parses: # header lines, a braced texture
            /// list, one braced block per shader, the two totals lines, then one braced block per
            /// object with one v line per vertex and one f line per face. Counts come from the
            /// stored fields and are not recomputed from the arrays, so they must match the array
            /// lengths for the loops to stay in range.
            /// </summary>
            public bool WriteGMC(string path)
            {
                // Formatted with the current culture and only written into a # header line.
                string now = DateTime.Now.ToString();
                for (int i = 0; i < Form1.TexturesCount; i++)
                {
                    Form1.TexturesNames[i] = Form1.TexturesNames[i];
                }
                TextWriter writer = new StreamWriter(path);
                if (writer == null)
                {
                    return false;
                }
                // Every header line starts with #, and ReadGMCData skips all lines before the
                // Textures line.
                writer.WriteLine("# # Check the GMC file header of the Candle");
                writer.WriteLine("# 烛火地图编辑器  自动生成数据!");
                writer.WriteLine("# The candelabra map editor automatically generates data");
                writer.WriteLine("# The function is realized by ZenvoVex");
                writer.WriteLine("# First compile time: 2021/2/20");
                writer.WriteLine("# Last modification time of file: " + now);
                writer.WriteLine("Textures " + Form1.TexturesCount.ToString());
                writer.WriteLine("{");
                for (int j = 0; j < Form1.TexturesCount; j++)
                {
                    // Two-space indent, which ReadGMCData trims back off.
                    writer.WriteLine("  " + Form1.TexturesNames[j]);
                }
                writer.WriteLine("}");
                writer.WriteLine("Shaders " + Form1.ShaderCount.ToString());
                for (int k = 0; k < Form1.ShaderCount; k++)
                {
                    // The "shader k" and opening brace lines are what ReadGMCData's two skipped
                    // reads expect, followed by exactly four value lines and a closing brace.
                    writer.WriteLine("shader " + k.ToString());
                    writer.WriteLine("{");
                    writer.WriteLine("  Texture " + Form1.ShadersArr[k].TextureArg0.ToString() + " " + Form1.ShadersArr[k].TextureArg1);
                    writer.WriteLine("  TwoSide " + Form1.ShadersArr[k].TwoSideArg0.ToString());
                    writer.WriteLine("  Blend " + Form1.ShadersArr[k].BlendArg0 + " " + Form1.ShadersArr[k].BlendArg1 + " " + Form1.ShadersArr[k].BlendArg2);
                    // F3 rounds the opacity to three decimals, so 0.12345 is saved as 0.123 and a
                    // text round trip can change the value.
                    writer.WriteLine("  Opaque " + $"{Form1.ShadersArr[k].OpaqueArg0:F3}");
                    writer.WriteLine("}");
                }
                // The keyword order puts the counts at tokens 1 and 3, which is where ReadGMCData
                // reads them.
                writer.WriteLine("SceneObjects " + Form1.SceneObjectsCount.ToString() + " DummeyObjects " + Form1.DummeyObjectsCount.ToString());
                writer.WriteLine("Vertices " + Form1.VerticesCount.ToString() + " Faces " + Form1.FacesCount.ToString());
                for (int m = 0; m < Form1.SceneObjectsCount; m++)
                {
                    string line = "";
                    writer.WriteLine("Object " + Form1.SceneObjectsArr[m].name);
                    writer.WriteLine("{");
                    writer.WriteLine("  Vertices " + Form1.SceneObjectsArr[m].VerticesNum.ToString() + " Faces " + Form1.SceneObjectsArr[m].FacesNum.ToString());
                    for (int v = 0; v < Form1.SceneObjectsArr[m].VerticesNum; v++)
                    {
                        // Positions, normals and texture coordinates are rounded to three decimals
                        // with F3, and colours written with F0; the marker tokens v, n, c and t
                        // give the layout ReadGMCData indexes.
                        line = $"  v {Form1.SceneObjectsArr[m].VerticesArr[v].x:F3} {Form1.SceneObjectsArr[m].VerticesArr[v].y:F3} {Form1.SceneObjectsArr[m].VerticesArr[v].z:F3} n {Form1.SceneObjectsArr[m].VerticesArr[v].nx:F3} {Form1.SceneObjectsArr[m].VerticesArr[v].ny:F3} {Form1.SceneObjectsArr[m].VerticesArr[v].nz:F3} c {Form1.SceneObjectsArr[m].VerticesArr[v].c1:F0} {Form1.SceneObjectsArr[m].VerticesArr[v].c2:F0} {Form1.SceneObjectsArr[m].VerticesArr[v].c3:F0} {Form1.SceneObjectsArr[m].VerticesArr[v].c4:F0} t {Form1.SceneObjectsArr[m].VerticesArr[v].t1:F3} {Form1.SceneObjectsArr[m].VerticesArr[v].t2:F3}";
                        writer.WriteLine(line);
                    }
                    for (int n = 0; n < Form1.SceneObjectsArr[m].FacesNum; n++)
                    {
                        // Shader and vertex indices are written with F0 so they carry no decimals,
                        // keeping them parseable by int.Parse.
                        line = $"  f {Form1.SceneObjectsArr[m].FacesArr[n].shaderIndex:F0} {Form1.SceneObjectsArr[m].FacesArr[n].v1:F0} {Form1.SceneObjectsArr[m].FacesArr[n].v2:F0} {Form1.SceneObjectsArr[m].FacesArr[n].v3:F0} {Form1.SceneObjectsArr[m].FacesArr[n].fx:F3} {Form1.SceneObjectsArr[m].FacesArr[n].fy:F3} {Form1.SceneObjectsArr[m].FacesArr[n].fz:F3}";
                        writer.WriteLine(line);
                    }
                    writer.WriteLine("}");
                }
                // Flushing and closing the writer commits the buffered text to the file; the
                // method then reports success with true.
                writer.Flush();
                writer.Close();
                return true;
            }
        }
    }
}
