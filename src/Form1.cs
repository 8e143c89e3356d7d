/*
 * Holds the main editing window: static counts and arrays describe the loaded shaders, textures,
 * scene objects and dummy objects, and the methods move that data between those arrays and the
 * window's controls. ListBoxDisplay builds the three checked lists from the counts and arrays, so
 * it has to run after they are filled. TextEditSetData then shows one shader's texture mode,
 * two-side flag, blend pair and opacity, and TextEditReadData writes the controls back into the
 * same shader entry. SetShader applies a numbered preset to a shader without going through the
 * controls, and TextureDdsToTga rewrites texture file extensions in place. FindSafeVessel scans
 * the scene objects for a large box-shaped mesh and stores its extent, or a padded fallback box,
 * in Bounds.
 */
using Sunisoft.IrisSkin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GMB编辑工具
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// These counts bound every loop over the texture, shader, scene-object and dummy-object
        /// arrays here, so each must not exceed the length of the array it describes;
        /// ListBoxDisplay creates exactly this many list entries per kind.
        /// </summary>
        public static int TexturesCount = 0;
        public static int ShaderCount = 0;
        public static int SceneObjectsCount = 0;
        public static int TexturesCountNew = 0;
        public static int ShaderCountNew = 0;
        public static int DummeyObjectsCount;
        public static int VerticesCount = 0;
        public static int FacesCount = 0;
        /// <summary>
        /// Shader entries indexed by shader number; the shader list box is filled with one row per
        /// entry, so a row index is used directly as an index into this array.
        /// </summary>
        static ShaderInfo[] ShadersArr = null;
        static ShaderInfo[] ShadersArrNew = null;
        static DesInfo[] DesSceneObjectsArr = null;
        static DesInfo[] DesDummeyObjectsArr = null;
        static VerticeAxiePosition[] AxiePosArr = null;
        /// <summary>
        /// The begin values start high and the end values start low, the usual seeds for a running
        /// minimum and maximum; FindSafeVessel pads these six values outward to build its fallback
        /// box when no suitable mesh is found.
        /// </summary>
        public static float AutoBoxbeginx = 99999.0f;
        public static float AutoBoxbeginy = 99999.0f;
        public static float AutoBoxbeginz = 99999.0f;
        public static float AutoBoxendx = -99999.0f;
        public static float AutoBoxendy = -99999.0f;
        public static float AutoBoxendz = -99999.0f;
        public static float ttSwitch = 1;          //流动方向X/Y
        public static float ttX = 0, ttY = 0;      //流动速度和静态偏移
        static EM_ITEM[] ItemListArr = null;
        static DataNumber[] dataNum = null;
        static SenceObject[] SceneObjectsArr = null;
        static SenceObject[] SceneObjectsArrOLD = null;
        static cobFace[] cobfaceArr = null;
        static BoxCob[,,] boxcob = null;
        static cobFaceToBox[] cobfacetobox = null;
        bool doneFile = false;
        /// <summary>
        /// Shared path and file-name state; being static, every instance of this window and any
        /// other class in the program reads and writes the same values.
        /// </summary>
        public static long maxLength = 0;
        public static string GMBPath;
        public static string MeteorPath;
        public static string fileNameGMB = "";
        public static string fileNameGMC = "";
        public static string fileNameDES = "";
        public static string fileNameDESWrite = "";
        public static string fileConfig = "CandleConfig.cfg";
        public static string fileNameMAX = "";
        public static string fileNameMAXLevel = "";
        int flagcob;
        Form_CLBTextureInfo Formtex;
        Form_Obj_Window FormObj;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 载入GMCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 创建注册表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOB转COTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 说明ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox CBMeteorMap;
        private System.Windows.Forms.Button BtnLoad;
        private System.Windows.Forms.TextBox TextBoxRead3;
        private System.Windows.Forms.CheckBox CBDES;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox CBColor;
        private System.Windows.Forms.TextBox RedTextBox;
        private System.Windows.Forms.TextBox GreenTextBox;
        private System.Windows.Forms.TextBox BlueTextBox;
        private System.Windows.Forms.TextBox AlphaTextBox;
        private System.Windows.Forms.CheckBox CBVerColor;
        private System.Windows.Forms.TextBox TBVerbegin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TBVerend;
        private System.Windows.Forms.TextBox TBAlpha;
        private System.Windows.Forms.CheckBox CBGMC;
        private System.Windows.Forms.CheckBox GmbCheckBox;
        private System.Windows.Forms.CheckBox CobCheckBox;
        private System.Windows.Forms.CheckBox CBCOT;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TrackBar trackBarOpaque;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.TextBox textBoxOpaque;
        private System.Windows.Forms.TextBox TextBoxShareNum;
        private System.Windows.Forms.Button BtnTwoSide;
        private System.Windows.Forms.ComboBox CBCutSize;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckedListBox checkedlistBoxShader;
        private System.Windows.Forms.CheckedListBox checkedlistBoxTextures;
        private System.Windows.Forms.TextBox TB_ShaderName;
        private System.Windows.Forms.Button BtnSelect;
        private System.Windows.Forms.TextBox TBCut;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckedListBox ModelCheckedList;
        private System.Windows.Forms.TextBox TBIndex;
        private System.Windows.Forms.Button BtnAll;
        private System.Windows.Forms.CheckBox CBIndex;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox CBConfig;
        private System.Windows.Forms.TextBox TBBaoweiName;
        private System.Windows.Forms.CheckBox CBFilter;
        private System.Windows.Forms.CheckBox CBAutoSet;
        private System.Windows.Forms.Button BtnCheckedBuff;
        private System.Windows.Forms.Button BtnWriteFile;
        private System.Windows.Forms.Button BtnChangeData;
        private System.Windows.Forms.ToolStripMenuItem 载入GMBtoolStripMenuItem;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private System.Windows.Forms.CheckBox CBCandle;
        private System.Windows.Forms.ToolStripMenuItem 顶点着色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 顶点着色ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cOB详情ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 信息列表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 空气墙ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 材质数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 单色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 渐变ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 可选色单色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清理材质ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 使用配置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 场景整理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 烛火自用ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 生成文件ToolStripMenuItem;
        private System.Windows.Forms.Button Btn_Money;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button BtnGetPassword;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox comboBoxShader;
        private System.Windows.Forms.ComboBox comboBox_CMD;
        private System.Windows.Forms.Button BTN_Cmd;
        string[] RGBList = new string[] { "0000000" };
        /// <summary>
        /// Fixed tables of short asset names, kept in the order written here; the effect table
        /// lists "Flag" twice.
        /// </summary>
        string[] EffectList = new string[]{"GetItem","MaxLifUP","DefUP","PowUP","SpdUP","VipRED","VipBlue","GunHit","DFCircle",
        "Lock", "Track", "Flag", "Flag", "ReBorn", "GoalBlue", "GoalRed", "RepairBL", "RepairRE", "FrontHIT", "BoxBRK", "BoxHIT",
        "DeathKN1", "DeathKN2", "FireBRK", "FireHIT", "FloorFI0", "FloorFI1", "Fstinger", "FuTi_UP", "GiMaBRK", "GiMaHIT",
        "StingBAR", "StoneBRK", "StoneHIT", "StoneFIL", "WonBRK", "WonHIT", "AttrSLOW", "AttrPOIS", "BridgHIT", "BridgBRK",
        "WeaponUP", "SSRiver", "SSWFall", "SSWind01", "SSWind02", "SSWind03", "PowUPMax", "RobotHit", "Item12", "Item13",
        "Item14", "Item15", "Item16", "Item17", "XSnowBal", "XUFO", "XGun", "XStinger", "XDigger", "XSword", "XLance", 
        "XBlade", "XHammer", "XBell", "XSnowMan", "XStar", "PowUPSlf", "NinPoSFK", "NinPoINV","POT_Free", "POT_Blue",
        "POT_Red", "HOT", "DefUPSlf", "SpdUPSlf"};
        string[] wpnName = new string[] { "W0_0", "W1_0", "W4_0", "W5_0", "W7_0", "W9_0r", "W10_0r", "W11_0" };
        string[] GemName = new string[] { "Item09", "Item0901", "Item0902", "Item0903", "Item01", "Item0101", "Item0102",
        "Item0103", "Item02", "Item03", "Item04", "Item05", "Item07", "Item08" };
        METEORMODEL MeteorMod = new METEORMODEL();
        METEORDES MeteorDes = new METEORDES();
        string str = "";
        COB2TXT openCOB = new COB2TXT();
        /// <summary>
        /// Begin and end marker lines as plain text; the begin marker carries its own version label
        /// inside the string.
        /// </summary>
        string ConfigFlagBegin = "# Candlelight map profile V7.40";
        string ConfigFlagEnd = "===End===";
        /// <summary>
        /// Help text joined with CRLF breaks, one numbered menu action per line with its keyboard
        /// shortcut in parentheses.
        /// </summary>
        string ReaderMestr = "1> 载入GMB ( Ctrl+Entry )\r\n" + "2> 载入GMC ( Ctrl+Delete )\r\n" + "3> 创建注册表 ( Ctrl+Num1)\r\n" + "4> COB转COT ( Ctrl+Num2 )\r\n" + "5> 模型索引录入 ( Ctrl+N )\r\n" + "6> 贴图索引录入 ( Ctrl+M)\r\n" + "7> 检查空模型 ( Ctrl+→ )\r\n" + "8> 说明 ( Ctrl+Home )\r\n" + "9>调色板 ( Ctrl+F12 )";

        /// <summary>
        /// The array holds eight slots, and by the language rules each slot is null until a list is
        /// assigned to it, so code must create a list before adding to any slot.
        /// </summary>
        List<string>[] ConfigList = new List<string>[8];

        /// <summary>
        /// One skin engine is created per window and, through SkinAllForm below, styles every form
        /// the program opens, not just this one.
        /// </summary>
        SkinEngine skin = new SkinEngine();
        public Form1()
        {
            InitializeComponent();

            // Random.Next never returns a negative number, so the remainder always lands in 0 to
            // UI.Length - 1; for example a Next of 17 with five skins picks index 2.
            Random rand = new Random();
            int r = rand.Next() % UI.Length;
            // The resource name is built from the default namespace, the libs.Skins folder and the
            // chosen skin name plus ".ssk", so a skin file must be embedded under exactly that
            // path to be found.
            skin.SkinStream = System.Reflection.Assembly.GetEntryAssembly().GetManifestResourceStream("GMB编辑工具.libs.Skins." + UI[r] + ".ssk");
            skin.SkinAllForm = true;
            skin.Active = true;//载入UI
        }




        /// <summary>
        /// Rebuilds the shader, texture and model lists from scratch, so calling it again after a
        /// reload leaves no old rows behind; scene objects are added first and dummy objects after
        /// them, so a model-list position at or beyond SceneObjectsCount belongs to dummy object
        /// (position - SceneObjectsCount).
        /// </summary>
        public void ListBoxDisplay()
        {
            if (checkedlistBoxShader != null)
            {
                checkedlistBoxShader.Items.Clear();
            }//清空
            if (checkedlistBoxTextures != null)
            {
                checkedlistBoxTextures.Items.Clear();
            }
            if (ModelCheckedList != null)
            {
                ModelCheckedList.Items.Clear();
            }
            // Each shader row is only a label with its number, which keeps the row index equal to
            // the ShadersArr index that TextEditSetData and TextEditReadData use.
            for (int i = 0; i < ShaderCount; i++)
            {
                checkedlistBoxShader.Items.Add("材质号->" + i.ToString());
            }//索引录入
            for (int i = 0; i < TexturesCount; i++)
            {
                // PadRight(3) only pads prefixes shorter than three characters, so "5->" is
                // already three long and stays as is, giving "5->rock.tga" with the texture name
                // straight after.
                checkedlistBoxTextures.Items.Add((i.ToString() + "->").PadRight(3, ' ') + TexturesNames[i]);
            }
            for (int i = 0; i < SceneObjectsCount; i++)
            {
                // Padding with '>' to four characters lines up one-digit rows with two-digit ones:
                // "5->" becomes "5->>" while "12->" is unchanged.
                ModelCheckedList.Items.Add((i.ToString() + "->").PadRight(4, '>') + SceneObjectsArr[i].name);
            }
            for (int i = 0; i < DummeyObjectsCount; i++)
            {
                // The star marks dummy objects and their numbering restarts at 0; "★0->" is
                // already four characters, so no '>' is added.
                ModelCheckedList.Items.Add(("★" + i.ToString() + "->").PadRight(4, '>') + DesDummeyObjectsArr[i].modname);
            }
        }
        /// <summary>
        /// Loads one shader's settings into the editor controls; SetNumber is a shader row index,
        /// checked against the shader list's row count, which matches ShaderCount after
        /// ListBoxDisplay has run.
        /// </summary>
        public void TextEditSetData(int SetNumber)
        {
            //贴图编辑器数据传送
            if (SetNumber < 0 || SetNumber >= checkedlistBoxShader.Items.Count)
            {
                // For an out-of-range index the controls are reset to their first entries and the
                // method stops before touching ShadersArr.
                TextBoxShareNum.Text = "空材质！";
                comboBox1.SelectedIndex = 0;
                comboBox3.SelectedIndex = 0;
                TextBoxRead3.Text = "";
                return;//有效性判别
            }

            // A negative TextureArg0 marks a shader with no texture; in that case the combos are
            // reset but the method goes on to the later steps.
            if (ShadersArr[SetNumber].TextureArg0 >= 0)
            {
                TextBoxShareNum.Text = ShadersArr[SetNumber].TextureArg0.ToString();
            }
            else
            {
                TextBoxShareNum.Text = "无贴图";
                comboBox1.SelectedIndex = 0;
                comboBox3.SelectedIndex = 0;
            }//显示共享号

            // A null texture mode ends the method here, so the two-side, blend and opacity
            // controls keep whatever they showed for the previous shader.
            if (ShadersArr[SetNumber].TextureArg1 == null)
            {
                return;
            }
            // A mode other than these three strings leaves comboBox1 on its previous selection.
            switch (ShadersArr[SetNumber].TextureArg1)//显示读取属性
            {
                case "NORMAL":
                    comboBox1.SelectedIndex = 0;
                    break;
                case "ALPHACHANNEL":
                    comboBox1.SelectedIndex = 1;
                    break;
                case "COLORKEY":
                    comboBox1.SelectedIndex = 2;
                    break;
            }

            // Only 0 and 1 are mapped; TwoSideFlag is set alongside the button image because
            // TextEditReadData reads the flag, not the image, when saving.
            switch (ShadersArr[SetNumber].TwoSideArg0)//双面属性读取显示
            {
                case 0:
                    BtnTwoSide.BackgroundImage = global::GMB编辑工具.Properties.Resources.sw1; TwoSideFlag = false;
                    break;
                case 1:
                    BtnTwoSide.BackgroundImage = global::GMB编辑工具.Properties.Resources.sw3; TwoSideFlag = true;
                    break;
            }

            // The three blend fields are joined with single spaces into one key, for example
            // "ENABLE" "0" "sa" gives "ENABLE 0 sa"; a combination not listed below leaves
            // comboBox3 unchanged.
            string bl = ShadersArr[SetNumber].BlendArg0 + " " + ShadersArr[SetNumber].BlendArg1 + " " + ShadersArr[SetNumber].BlendArg2;
            switch (bl)
            {
                case "DISABLE 1 0":
                    comboBox3.SelectedIndex = MAT_OFF;
                    break;
                case "ENABLE 0 s":
                    comboBox3.SelectedIndex = MAT_0_S;
                    break;
                case "ENABLE 0 sa":
                    comboBox3.SelectedIndex = MAT_0_SA;
                    break;
                case "ENABLE 0 1-s":
                    comboBox3.SelectedIndex = MAT_0_1_S;
                    break;
                case "ENABLE 0 1-sa":
                    comboBox3.SelectedIndex = MAT_0_1_SA;
                    break;
                case "ENABLE sa sa":
                    comboBox3.SelectedIndex = MAT_SA_SA;
                    break;
                case "ENABLE s 1":
                    comboBox3.SelectedIndex = MAT_S_1;
                    break;
                case "ENABLE s 1-s":
                    comboBox3.SelectedIndex = MAT_S_1_S;
                    break;
                case "ENABLE sa 1":
                    comboBox3.SelectedIndex = MAT_SA_1;
                    break;
                case "ENABLE sa 1-sa":
                    comboBox3.SelectedIndex = MAT_SA_1_SA;
                    break;
                case "ENABLE 1 s":
                    comboBox3.SelectedIndex = MAT_1_S;
                    break;
                case "ENABLE 1 sa":
                    comboBox3.SelectedIndex = MAT_1_SA;
                    break;
                case "ENABLE sa 0":
                    comboBox3.SelectedIndex = MAT_SA_0;
                    break;
                case "ENABLE 0 d":
                    comboBox3.SelectedIndex = MAT_0_D;
                    break;
                case "ENABLE 0 1-d":
                    comboBox3.SelectedIndex = MAT_0_1_D;
                    break;
            }
            // Opacity is shown with three decimals, and the track bar gets the same value scaled
            // to its Maximum and truncated: 0.5 with a Maximum of 100 becomes 50, and 0.999
            // becomes 99.
            textBoxOpaque.Text = ShadersArr[SetNumber].OpaqueArg0.ToString("F3");//显示不透明度
            float opaque = ShadersArr[SetNumber].OpaqueArg0 * trackBarOpaque.Maximum;
            trackBarOpaque.Value = (int)opaque;//拉条显示不透明度
        }
        /// <summary>
        /// Rewrites each texture name's last three characters in place, mapping DDS and PNG to TGA
        /// and PSD to JPG, compared case-insensitively by upper-casing; other extensions are left
        /// alone.
        /// </summary>
        public void TextureDdsToTga()
        {
            //改变外部贴图格式
            int dec;
            string str1 = "";
            for (int i = 0; i < TexturesCount; i++)
            {
                dec = TexturesNames[i].Length;
                // The extension is taken as the last three characters, for example "rock.dds" has
                // length 8 and Substring(5, 3) gives "dds", which becomes "DDS", so the new name
                // is "rock.TGA" with the new extension in upper case.
                string s = TexturesNames[i].Substring(dec - 3, 3).ToUpper();
                if (string.Compare(s, "DDS") == 0) { str1 = TexturesNames[i].Substring(0, dec - 3); str1 += "TGA"; TexturesNames[i] = str1; }
                if (string.Compare(s, "PNG") == 0) { str1 = TexturesNames[i].Substring(0, dec - 3); str1 += "TGA"; TexturesNames[i] = str1; }
                if (string.Compare(s, "PSD") == 0) { str1 = TexturesNames[i].Substring(0, dec - 3); str1 += "JPG"; TexturesNames[i] = str1; }
            }
        }



        //数据写入
        public int TextEditReadData(int readnumber)
        {
            if (readnumber < 0) { TextBoxRead3.Text = "无效操作!"; return -1; }
            // Shaders without a texture are never changed here, matching how TextEditSetData shows
            // them as having no texture.
            if (ShadersArr[readnumber].TextureArg0 < 0) { return -1; }
            switch (comboBox1.SelectedIndex)
            {
                // Each selection index maps back to the same string TextEditSetData matched, so a
                // shader can be shown and saved without change; with no selection (index -1) the
                // mode is left as it was.
                case 0: ShadersArr[readnumber].TextureArg1 = "NORMAL"; break;
                case 1: ShadersArr[readnumber].TextureArg1 = "ALPHACHANNEL"; break;
                case 2: ShadersArr[readnumber].TextureArg1 = "COLORKEY"; break;
            }
            // Two-side comes from TwoSideFlag, set when a shader is shown and presumably toggled
            // by the button, so only 0 or 1 is ever stored here.
            if (!TwoSideFlag) ShadersArr[readnumber].TwoSideArg0 = 0; else ShadersArr[readnumber].TwoSideArg0 = 1;
            // These numeric cases must stay in the same order as the MAT_ constants
            // TextEditSetData uses for the same three-field combinations, or a shader shown and
            // then saved would change its blend mode; for example case 2 stores ENABLE, 0, sa,
            // which TextEditSetData shows through MAT_0_SA.
            switch (comboBox3.SelectedIndex)//混合度读取写入
            {
                case 0:
                    ShadersArr[readnumber].BlendArg0 = "DISABLE";
                    ShadersArr[readnumber].BlendArg1 = "1";
                    ShadersArr[readnumber].BlendArg2 = "0";
                    break;
                case 1:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "0";
                    ShadersArr[readnumber].BlendArg2 = "s";
                    break;
                case 2:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "0";
                    ShadersArr[readnumber].BlendArg2 = "sa";
                    break;
                case 3:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "0";
                    ShadersArr[readnumber].BlendArg2 = "1-s";
                    break;
                case 4:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "0";
                    ShadersArr[readnumber].BlendArg2 = "1-sa";
                    break;
                case 5:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "sa";
                    ShadersArr[readnumber].BlendArg2 = "sa";
                    break;
                case 6:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "s";
                    ShadersArr[readnumber].BlendArg2 = "1";
                    break;
                case 7:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "s";
                    ShadersArr[readnumber].BlendArg2 = "1-s";
                    break;
                case 8:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "sa";
                    ShadersArr[readnumber].BlendArg2 = "1";
                    break;
                case 9:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "sa";
                    ShadersArr[readnumber].BlendArg2 = "1-sa";
                    break;
                case 10:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "1";
                    ShadersArr[readnumber].BlendArg2 = "s";
                    break;
                case 11:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "1";
                    ShadersArr[readnumber].BlendArg2 = "sa";
                    break;
                case 12:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "sa";
                    ShadersArr[readnumber].BlendArg2 = "0";
                    break;
                case 13:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "0";
                    ShadersArr[readnumber].BlendArg2 = "d";
                    break;
                case 14:
                    ShadersArr[readnumber].BlendArg0 = "ENABLE";
                    ShadersArr[readnumber].BlendArg1 = "0";
                    ShadersArr[readnumber].BlendArg2 = "1-d";
                    break;
            }
            // Opacity is rebuilt from the track bar as Value / Maximum in floating point, so 50 of
            // 100 stores 0.5; precision is limited to the bar's step, so a shown 0.999 is saved as
            // 0.99 when Maximum is 100.
            ShadersArr[readnumber].OpaqueArg0 = (float)trackBarOpaque.Value / trackBarOpaque.Maximum;
            return 1;
        }
        /// <summary>
        /// Applies preset number type to one shader: 0 is plain opaque, 15 is colour-keyed opaque,
        /// and 1 to 14 set the same blend pairs as comboBox3 entries 1 to 14 in TextEditReadData;
        /// returns false, changing nothing, for an index outside ShaderCount or a shader without a
        /// texture.
        /// </summary>
        public bool SetShader(int index, int type)
        {
            if (index < 0 || index >= ShaderCount)
            {
                return false;
            }
            if (ShadersArr[index].TextureArg0 < 0) { return false; }
            // This switch only sets the part that differs per preset; the shared fields are set
            // after it.
            switch (type)
            {
                case 0:
                    ShadersArr[index].TextureArg1 = "NORMAL";
                    break;
                case 1:
                    ShadersArr[index].BlendArg1 = "0";
                    ShadersArr[index].BlendArg2 = "s";
                    break;
                case 2:
                    ShadersArr[index].BlendArg1 = "0";
                    ShadersArr[index].BlendArg2 = "sa";
                    break;
                case 3:
                    ShadersArr[index].BlendArg1 = "0";
                    ShadersArr[index].BlendArg2 = "1-s";
                    break;
                case 4:
                    ShadersArr[index].BlendArg1 = "0";
                    ShadersArr[index].BlendArg2 = "1-sa";
                    break;
                case 5:
                    ShadersArr[index].BlendArg1 = "sa";
                    ShadersArr[index].BlendArg2 = "sa";
                    break;
                case 6:
                    ShadersArr[index].BlendArg1 = "s";
                    ShadersArr[index].BlendArg2 = "1";
                    break;
                case 7:
                    ShadersArr[index].BlendArg1 = "s";
                    ShadersArr[index].BlendArg2 = "1-s";
                    break;
                case 8:
                    ShadersArr[index].BlendArg1 = "sa";
                    ShadersArr[index].BlendArg2 = "1";
                    break;
                case 9:
                    ShadersArr[index].BlendArg1 = "sa";
                    ShadersArr[index].BlendArg2 = "1-sa";
                    break;
                case 10:
                    ShadersArr[index].BlendArg1 = "1";
                    ShadersArr[index].BlendArg2 = "s";
                    break;
                case 11:
                    ShadersArr[index].BlendArg1 = "1";
                    ShadersArr[index].BlendArg2 = "sa";
                    break;
                case 12:
                    ShadersArr[index].BlendArg1 = "sa";
                    ShadersArr[index].BlendArg2 = "0";
                    break;
                case 13:
                    ShadersArr[index].BlendArg1 = "0";
                    ShadersArr[index].BlendArg2 = "d";
                    break;
                case 14:
                    ShadersArr[index].BlendArg1 = "0";
                    ShadersArr[index].BlendArg2 = "1-d";
                    break;
                case 15:
                    ShadersArr[index].TextureArg1 = "COLORKEY";
                    break;
            }
            // Both opaque presets switch blending off with factors 1 and 0; every preset also
            // forces two-sided drawing.
            if (type == 0 || type == 15)
            {
                ShadersArr[index].BlendArg0 = "DISABLE";
                ShadersArr[index].BlendArg1 = "1";
                ShadersArr[index].BlendArg2 = "0";
                ShadersArr[index].TwoSideArg0 = 1;
            }
            else
            {
                // Any other type, including numbers above 15, becomes an alpha-channel texture
                // with blending on; for numbers outside 1 to 14 the blend factors keep their
                // previous values.
                ShadersArr[index].TextureArg1 = "ALPHACHANNEL";
                ShadersArr[index].TwoSideArg0 = 1;
                ShadersArr[index].BlendArg0 = "ENABLE";
            }
            // Every accepted preset resets opacity to fully opaque, discarding any earlier value.
            ShadersArr[index].OpaqueArg0 = 1.0f;
            return true;
        }
        /// <summary>
        /// Searches the scene objects for the largest box-like mesh and copies its axis-aligned
        /// extent and cell counts into Bounds, falling back to a padded AutoBox extent when none
        /// qualifies; CutSize must be non-zero because every cell count divides by it.
        /// </summary>
        public int FindSafeVessel()
        {
            Vector3 baoweimin;
            Vector3 baoweimax;
            Vector3 len;
            int backindex = -1;
            // sft is reused for every candidate; since it is a struct, each Add below stores a
            // separate copy, so later candidates do not overwrite earlier list entries.
            SafeT sft = default(SafeT);
            sft.index = -1;
            sft.beginx = 99999.0f;
            sft.beginy = 99999.0f;
            sft.beginz = 99999.0f;
            sft.endx = -99999.0f;
            sft.endy = -99999.0f;
            sft.endz = -99999.0f;
            sft.xlen = 0;
            sft.ylen = 0;
            sft.zlen = 0;
            baoweimin.x = 99999.0f; baoweimin.y = 99999.0f; baoweimin.z = 99999.0f;
            baoweimax.x = -99999.0f; baoweimax.y = -99999.0f; baoweimax.z = -99999.0f;

            int curindex = 0;
            float vessX, vessY, vessZ;
            List<SafeT> SafeList = new List<SafeT>();
            for (int i = 0; i < SceneObjectsCount; i++)
            {
                // A candidate must have one of these six vertex counts and exactly 12 faces, the
                // face count of a box built from triangles.
                if ((SceneObjectsArr[i].VerticesNum == 28) || (SceneObjectsArr[i].VerticesNum == 21) || (SceneObjectsArr[i].VerticesNum == 10) || (SceneObjectsArr[i].VerticesNum == 26) || (SceneObjectsArr[i].VerticesNum == 24) || (SceneObjectsArr[i].VerticesNum == 8))
                {
                    if ((SceneObjectsArr[i].FacesNum == 12) && (SceneObjectsArr[i].VerticesNum >= 1))
                    {
                        // Seeding both corners from the first vertex, rather than from the ±99999
                        // values, keeps the box correct even when coordinates lie beyond that
                        // range.
                        baoweimin.x = SceneObjectsArr[i].VerticesArr[0].x;
                        baoweimin.y = SceneObjectsArr[i].VerticesArr[0].y;
                        baoweimin.z = SceneObjectsArr[i].VerticesArr[0].z;
                        baoweimax.x = SceneObjectsArr[i].VerticesArr[0].x;
                        baoweimax.y = SceneObjectsArr[i].VerticesArr[0].y;
                        baoweimax.z = SceneObjectsArr[i].VerticesArr[0].z;
                        for (int j = 0; j < SceneObjectsArr[i].VerticesNum; j++)
                        {
                            vessX = SceneObjectsArr[i].VerticesArr[j].x;
                            vessY = SceneObjectsArr[i].VerticesArr[j].y;
                            vessZ = SceneObjectsArr[i].VerticesArr[j].z;
                            baoweimin.x = (vessX < baoweimin.x) ? vessX : baoweimin.x;
                            baoweimin.y = (vessY < baoweimin.y) ? vessY : baoweimin.y;
                            baoweimin.z = (vessZ < baoweimin.z) ? vessZ : baoweimin.z;
                            baoweimax.x = (vessX > baoweimax.x) ? vessX : baoweimax.x;
                            baoweimax.y = (vessY > baoweimax.y) ? vessY : baoweimax.y;
                            baoweimax.z = (vessZ > baoweimax.z) ? vessZ : baoweimax.z;
                        }
                        sft.beginx = baoweimin.x;
                        sft.beginy = baoweimin.y;
                        sft.beginz = baoweimin.z;
                        sft.endx = baoweimax.x;
                        sft.endy = baoweimax.y;
                        sft.endz = baoweimax.z;
                        // Side lengths are max minus min per axis, for example x from -50 to 250
                        // gives xlen 300.
                        sft.xlen = len.x = baoweimax.x - baoweimin.x;
                        sft.ylen = len.y = baoweimax.y - baoweimin.y;
                        sft.zlen = len.z = baoweimax.z - baoweimin.z;
                        sft.index = i;
                        // curindex counts every 12-face candidate from 0, whether or not it passes
                        // the size test below, and backindex keeps the latest value.
                        backindex = curindex;
                        sft.curindex = curindex++;
                        sft.name = SceneObjectsArr[i].name;
                        // Each side must be at least 100 units, and PowData adds the squares of
                        // the sides measured in hundreds: 300 x 200 x 150 gives 9 + 4 + 2.25 =
                        // 15.25, which passes, while a 100-unit cube gives 3 and is dropped.
                        if ((sft.xlen >= 100) && (sft.ylen >= 100) && (sft.zlen >= 100))
                        {
                            sft.PowData = (((float)Math.Pow(sft.xlen / 100.0f, 2) + (float)Math.Pow(sft.ylen / 100.0f, 2) + (float)Math.Pow(sft.zlen / 100.0f, 2)));
                            if (sft.PowData >= 10)
                            {
                                SafeList.Add(sft);
                            }
                        }
                    }
                }
            }
            float safeMax = 0.0f;
            int safeBackIndex = -1;
            // Picks the candidate with the largest PowData; the strict comparison keeps the
            // earliest one on a tie.
            for (int i = 0; i < SafeList.Count; i++)
            {
                if (SafeList[i].PowData > safeMax)
                {
                    safeMax = SafeList[i].PowData;
                    safeBackIndex = i;
                }
            }
            // No candidate passed, so the fallback box is the AutoBox extent widened by 80 below
            // and 100 above on each axis, and the method returns 0.
            if (safeBackIndex < 0)
            {
                Bounds.name = "NULL";
                Bounds.Number = 0;
                Bounds.beginx = AutoBoxbeginx - 80;
                Bounds.beginy = AutoBoxbeginy - 80;
                Bounds.beginz = AutoBoxbeginz - 80;
                Bounds.endx = AutoBoxendx + 100;
                Bounds.endy = AutoBoxendy + 100;
                Bounds.endz = AutoBoxendz + 100;
                Bounds.xlen = Bounds.endx - Bounds.beginx;
                Bounds.ylen = Bounds.endy - Bounds.beginy;
                Bounds.zlen = Bounds.endz - Bounds.beginz;
                // Cell counts round down and add one, so a partial cell still counts: an xlen of
                // 1000 with a CutSize of 300 gives 3 + 1 = 4 cells.
                Bounds.xnum = (int)(Bounds.xlen / CutSize) + 1;
                Bounds.ynum = (int)(Bounds.ylen / CutSize) + 1;
                Bounds.znum = (int)(Bounds.zlen / CutSize) + 1;
                return 0;
            }
            else
            {
                // Bounds.Number keeps the chosen object's index in SceneObjectsArr, not its
                // position in SafeList.
                Bounds.name = SafeList[safeBackIndex].name;
                Bounds.Number = SafeList[safeBackIndex].index;
                Bounds.beginx = SafeList[safeBackIndex].beginx;
                Bounds.beginy = SafeList[safeBackIndex].beginy;
                Bounds.beginz = SafeList[safeBackIndex].beginz;
                Bounds.endx = SafeList[safeBackIndex].endx;
                Bounds.endy = SafeList[safeBackIndex].endy;
                Bounds.endz = SafeList[safeBackIndex].endz;
                Bounds.xlen = SafeList[safeBackIndex].xlen;
                Bounds.ylen = SafeList[safeBackIndex].ylen;
                Bounds.zlen = SafeList[safeBackIndex].zlen;
                Bounds.xnum = (int)(Bounds.xlen / CutSize) + 1;
                Bounds.ynum = (int)(Bounds.ylen / CutSize) + 1;
                Bounds.znum = (int)(Bounds.zlen / CutSize) + 1;
                // A chosen box thinner than one unit on any axis is replaced by a fallback padded
                // by 80 on x and y, 20 below and 100 above on z; this branch also stores xyznum,
                // the product of the three cell counts, and returns 0.
                if ((SafeList[safeBackIndex].xlen < 1.0f) | (SafeList[safeBackIndex].ylen < 1.0f) | (SafeList[safeBackIndex].zlen < 1.0f))//判断是否满足需求
                {
                    Bounds.name = "NULL";
                    Bounds.Number = 0;
                    Bounds.beginx = AutoBoxbeginx - 80;
                    Bounds.beginy = AutoBoxbeginy - 80;
                    Bounds.beginz = AutoBoxbeginz - 20;
                    Bounds.endx = AutoBoxendx + 80;
                    Bounds.endy = AutoBoxendy + 80;
                    Bounds.endz = AutoBoxendz + 100;
                    Bounds.xlen = Bounds.endx - Bounds.beginx;
                    Bounds.ylen = Bounds.endy - Bounds.beginy;
                    Bounds.zlen = Bounds.endz - Bounds.beginz;
                    Bounds.xnum = (int)(Bounds.xlen / CutSize) + 1;
                    Bounds.ynum = (int)(Bounds.ylen / CutSize) + 1;
                    Bounds.znum = (int)(Bounds.zlen / CutSize) + 1;
                    Bounds.xyznum = Bounds.xnum * Bounds.ynum * Bounds.znum;
                    return 0;
                }

            }
            // Reached only when a listed box was kept; the returned value is backindex, the
            // candidate sequence number recorded for the last 12-face object examined.
            return backindex;
        }
    }
}
