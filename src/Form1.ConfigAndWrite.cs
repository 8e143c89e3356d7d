/*
 * Resets the form's loaded-model state, writes and parses a plain-text configuration, tests
 * whether files look like GMB, GMC or DES data, and drives the save button that writes output
 * files beside the opened GMB. CreateConfig and ReadConfig share the ConfigFlagBegin and
 * ConfigFlagEnd markers and the eight labelled lines that fill ConfigList. ReadConfig rebuilds the
 * template through CreateConfig when the opening marker is absent. TextToWindow reports counts
 * after a load and enables the editing controls. BtnWriteFile_Click derives every output path from
 * fileNameGMB. For collision output it calls FindSafeVessel, initboxcob, FaceToBox and
 * intersectBox in that order before writeCOBByte, and it stops at the first setup step that fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace GMB编辑工具
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Resets counters, arrays and list controls before another model is loaded. Arrays are
        /// zeroed in place with Array.Clear, so they keep their lengths, and a null array or
        /// control is skipped. The method returns true whenever it completes.
        /// </summary>
        public bool ClearBuff()
        {
            TexturesCount = 0;
            ShaderCount = 0;
            CLBSelNum = 0;
            if (boxcob != null)
            {
                Array.Clear(boxcob, 0, boxcob.Length);
            }
            // This list is cleared without a null check, so TexturesNames must already exist when
            // this runs.
            TexturesNames.Clear();
            if (TexturesNames.Count > 0)
            {
                TexturesNames.Clear();
            }

            if (TexturesNamesNew.Count > 0)
            {
                TexturesNamesNew.Clear();
            }
            if (ShadersArr != null)
            {
                Array.Clear(ShadersArr, 0, ShadersArr.Length);
            }
            if (ShadersArrNew != null)
            {
                Array.Clear(ShadersArrNew, 0, ShadersArrNew.Length);
            }
            if (dataNum != null)
            {
                Array.Clear(dataNum, 0, dataNum.Length);
            }
            if (checkedlistBoxShader != null)
            {
                checkedlistBoxShader.Items.Clear();
            }
            if (checkedlistBoxTextures != null)
            {
                checkedlistBoxTextures.Items.Clear();//将材质文件名控件的所有项删除
            }
            if (ModelCheckedList != null)
            {
                ModelCheckedList.Items.Clear();
            }
            return true;
        }

        public bool CreateConfig(string path)
        {
            StreamWriter sw;
            // Opens the file for appending in UTF-16 big-endian. The byte order mark written here
            // lets the StreamReader in ReadConfig decode the file, because that reader detects
            // marks by default. ReadConfig deletes the file before calling this method, so in that
            // case the template starts from an empty file.
            sw = new StreamWriter(path, true, System.Text.Encoding.BigEndianUnicode);
            // ReadConfig checks this first line to recognise the file, skips the next one and
            // reads the eight labelled lines up to ConfigFlagEnd, one for each ForceConfig kind.
            // Entries follow a line's label, separated by spaces, their fields by ★.
            sw.WriteLine(ConfigFlagBegin);
            // The hint numbers count the labels below from zero: effect 0, visible 1, billboard 2,
            // ObjectType 3, deform 4, cob 5, texflow 6, texaxis 7. This matches the ConfigList
            // index each line fills, so the six-field form applies to deform and the two-field
            // prefix form applies to cob.
            sw.WriteLine("# 标签后添加条目: 模型名★值 (4: 模型名★animation★deformref★deformsize★deformfreq★deformrange, 5: 前缀★前缀, 6: 贴图名★★X★Y, 7: 模型名★★★Y)");
            // Each label is written with no entries. ReadConfig drops the first space-separated
            // token of its line, so a bare label gives an empty list.
            sw.WriteLine("effect:");
            sw.WriteLine("visible:");
            sw.WriteLine("billboard:");
            sw.WriteLine("ObjectType:");
            sw.WriteLine("deform:");
            sw.WriteLine("cob:");
            sw.WriteLine("texflow:");
            sw.WriteLine("texaxis:");
            // Everything after the end marker is free reference text that ReadConfig never reads.
            sw.WriteLine(ConfigFlagEnd);
            sw.WriteLine("# Check the XYZ file header of the MapSmith");
            sw.WriteLine("# syrerix(XYZ)  自动生成数据!");
            sw.WriteLine("# The MapSmith map editor automatically generates data");
            sw.WriteLine("# The function is realized by Jane Doe");
            sw.WriteLine("# The information comes from the Night Owl");
            sw.WriteLine("# First compile time: 2021/2/20");
            sw.WriteLine("# Last modified time: 2022/3/23 11:29:45");
            sw.WriteLine("# QQ: 000000000");
            
            // This guide explains naming conventions to the user. Nothing in this file parses it
            // back.
            sw.WriteLine("====================    场景模型属性     ====================");
            sw.WriteLine("★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★");
            sw.WriteLine("===MapSmith预置命名规则===");
            sw.WriteLine("  实体模(前缀):  \treal   ens   solid   umenon   esse   entity");
            sw.WriteLine("  空气墙(前缀): \thyaline glass wallair");
            sw.WriteLine("");

            sw.WriteLine("  1.定义模型名格式:\t材质_流动_模型名  MATA_AAAA_Name ");
            sw.WriteLine("   1.1 材质参数");
            sw.WriteLine("       DISABLE 1 0    MATA  (正常)");
            sw.WriteLine("       ENABLE 0 1-s   MATD  (官方阴影 灰+黑(阴影+透明)");
            sw.WriteLine("       ENABLE s 1     MATG  (皇天城灯光)");
            sw.WriteLine("       ENABLE s 1-s   MATH  (雾，云，瀑布) （与图形补丁兼容）");
            sw.WriteLine("       ENABLE sa 1    MATI  (雾，云，瀑布)  高亮");
            sw.WriteLine("       ENABLE sa 1-sa MATJ  (混合石子路) 混合（兼容滴风图形补丁6.4.8）");
            // In the examples below, the first flow letter picks the X value from the letter table
            // and the third letter gives its direction. So MATI_RABA_fog2 takes R as 0.715 and B
            // as the reverse direction, giving -0.715.
            sw.WriteLine("   1.2.流动参数  名字:MATA_VVWW_Name");
            sw.WriteLine("     VVWW(1,2,3,4)  1->X值 2->Y值,3->X方向 4->Y方向");
            sw.WriteLine("     W(矢量)：A(正向) B(反向)");
            sw.WriteLine("     V(绝对值：");
            sw.WriteLine("     A       B      C     D");
            sw.WriteLine("   0.000, 0.012, 0.025, 0.035 ");
            sw.WriteLine("     E       F      G     H");
            sw.WriteLine("   0.045, 0.055, 0.065, 0.075 ");
            sw.WriteLine("     I       J      K     L");
            sw.WriteLine("   0.085, 0.095, 0.112, 0.212 ");
            sw.WriteLine("     M       N      O     P");
            sw.WriteLine("   0.312, 0.412, 0.512, 0.667 ");
            sw.WriteLine("     Q       R      S     T");
            sw.WriteLine("   0.705, 0.715, 0.805, 0.905 ");
            sw.WriteLine("  示例: MATA_AAAA_Name");
            sw.WriteLine("    MATD_AAAA_shadow(地面阴影，灰黑图(半透明+全透明))");
            sw.WriteLine("    MATG_AAAA_light(皇天城灯光)");
            sw.WriteLine("    MATI_KAAA_fog1(雾1) X流动值: 0.112");
            sw.WriteLine("    MATI_RABA_fog2(雾2) X流动值: -0.715");
            sw.WriteLine("    MATI_ACAB_fog3(雾3) Y流动值: -0.025");
            sw.WriteLine("    MATJ_AAAA_road(混合石子路)");
            sw.WriteLine("");

            sw.WriteLine("  2.预设蠕动或着色");
            sw.WriteLine("    2.1 普通蠕动(前缀) animat cartoon wriggle squirm writhe ");
            sw.WriteLine("    2.2 蠕动单色(前缀) carcolorX_Name  X值(ABCDEFG)->(红橙黄绿蓝靛紫)");
            sw.WriteLine("    2.3 静态自由色(前缀) RGBA_XXXXXXXX_Name  X包含RGBA4个参数 RGBA_DA70D6FF_tree1");
            sw.WriteLine("    2.4 蠕动自由色(前缀) RGBK_XXXXXXXX_Name  X包含RGBK4个参数 RGBK_F0E68CFF_tree2");
            // For example, DA70D6FF splits into the bytes DA, 70, D6 and FF, which are 218, 112,
            // 214 and 255 for red, green, blue and opacity.
            sw.WriteLine("    附: 4个参数(byte*4) 为十六进制值 (红,绿.蓝,不透明度)");
            sw.WriteLine("        F0E68CFF->黄褐色 DA70D6FF->淡紫色 40E0D0FF->青绿色");
            sw.WriteLine("        FFD700FF->金黄色 00C957FF->翠绿色 FF6347FF->番茄色");
            sw.WriteLine("");

            sw.WriteLine("  3.固有属性(前缀) --> 特殊功能");
            sw.WriteLine("    PROP_BILL_[billboard=1] 正面朝下(太阳)");
            sw.WriteLine("    PROP_HELL_[name=hell]  死亡平面");
            sw.WriteLine("    PROP_DAMA_[name=damage30] 伤害平面");
            sw.WriteLine("    PROP_ANIM_[默认动画参数] MapSmith内置动画参数");
            sw.WriteLine("");

            // Item prefixes follow. Each one is a fixed name start that the user puts on a model.
            sw.WriteLine("====================    道具添加     ====================");
            sw.WriteLine("★★★★★★★★★★★★★★★★★★★★★★★★★★★★★");

            sw.WriteLine("======== 不带箱子(坛子)道具 ========");
            sw.WriteLine("====== 2021年11月30日14:16:15 ======");
            sw.WriteLine("  3DMAX2012 创建球体,(可选边数改为12), 命名: em_im101_Name");
            sw.WriteLine("  em_im101_    宝石(前缀) →4个宝石");
            sw.WriteLine("  em_im301_    宝石(绿)");
            sw.WriteLine("  em_im302_    宝石(黄)");
            sw.WriteLine("  em_im303_    宝石(白)");
            sw.WriteLine("  em_im304_    宝石(蓝)");
            sw.WriteLine("  em_im102_    大包子(前缀)");
            sw.WriteLine("  em_im103_    中包子(前缀)");
            sw.WriteLine("  em_im104_    小包子(前缀)");
            sw.WriteLine("  em_im105_    毒包子(前缀)");
            sw.WriteLine("  em_im106_    蘑菇(前缀)");
            sw.WriteLine("  em_im107_    防护罩(前缀)");
            sw.WriteLine("  em_im108_    红手(前缀)");
            sw.WriteLine("  em_im109_    鞋子(前缀)");
            sw.WriteLine("  em_im110_    武器(前缀)→12个武器");
            sw.WriteLine("  em_im111_    道具(前缀)→14个道具");
            sw.WriteLine("  em_imeff_    特效(前缀)→76个特效");

            sw.WriteLine("============== 出生点 ==============");
            sw.WriteLine("  em_imuser  出生点    (全名)->1个");
            sw.WriteLine("  em_im180_  盟主出生点(全名)->16个");
            sw.WriteLine("  em_im181_  流星出生点(全名)->8个");
            sw.WriteLine("  em_im182_  蝴蝶出生点(全名->8个");

            sw.WriteLine("============== 传送阵 ==============");
            sw.WriteLine("  em_im191_ 传送阵入口+数字");
            sw.WriteLine("  em_im192_ 传送阵出口+数字");
            // An entrance and an exit pair up by the same three-digit suffix after their prefixes.
            sw.WriteLine("  ①号传送:  em_im191_001 → em_im192_001");
            sw.WriteLine("  ②号传送:  em_im191_002 → em_im192_002");
            sw.WriteLine("  ⑨号传送:  em_im191_009 → em_im192_009");
            sw.WriteLine("  以此类推 识别32个");


            sw.WriteLine("========== 带箱子(坛子)道具 ========");
            sw.WriteLine("  注:前缀+名字");
            sw.WriteLine("  em_im201_ 肉包(30cc)");
            sw.WriteLine("  em_im202_ 蘑菇");
            sw.WriteLine("  em_im203_ 防护罩");
            sw.WriteLine("  em_im204_ 红手");
            sw.WriteLine("  em_im205_ 鞋子");
            sw.WriteLine("  em_im207_ 隐身衣");
            sw.WriteLine("  em_im208_ 气元");
            sw.WriteLine("  em_im209_ 炼化 林");
            sw.WriteLine("  em_im216_ (随机)大肉包(50cc)");
            sw.WriteLine("  em_im217_ (随机)小肉包(10cc)");
            sw.WriteLine("  em_im218_ (随机)毒肉包");
            sw.WriteLine("  em_im223_ 炼化 火");
            sw.WriteLine("  em_im224_ 炼化 山");
            sw.WriteLine("  em_im225_ 炼化 风");
            sw.WriteLine("  em_im226_ 炼化 圣");
            sw.WriteLine("  em_im227_ 圣诞蛋糕");
            sw.WriteLine("  em_im228_ 元气糖");
            sw.WriteLine("  em_im229_ 圣诞围巾");
            sw.WriteLine("  em_im230_ 圣诞手套");
            sw.WriteLine("  em_im231_ 圣诞长靴");
            sw.WriteLine("  em_im232_ 圣诞头套");
            sw.WriteLine("  em_im233_ 手机");
            sw.WriteLine("  em_im239_ 热力贴");
            sw.WriteLine("  例(防护罩): em_im203_name");
            sw.WriteLine("  例(手机): em_im255_name");


            sw.WriteLine("========== 武器(带箱子) ========== ");
            sw.WriteLine("  例: em_im257_cq1  (绿枪) em_wpnC3_RD(白忍) em_wpn72_la(红枪)");
            sw.WriteLine("    或者em_wpnNN_Name");
            sw.WriteLine("  第一个N表示武器编号值为(1,2,3,4,5,6,7,8,9,A,B,C)->(镖,轮,统,刺,匕,剑,枪,刀,锤,坤,虎,忍)");
            sw.WriteLine("  第二个N代表属性值为(1,2,3,4,5,6)->(绿,红,白,蓝,圣,附))");
            sw.WriteLine("  em_im251_ (em_wpn11_) 飞镖");
            sw.WriteLine("  em_im252_ (em_wpn21_) 飞轮");
            sw.WriteLine("  em_im253_ (em_wpn31_) 火统");
            sw.WriteLine("  em_im254_ (em_wpn41_) 双刺");
            sw.WriteLine("  em_im255_ (em_wpn51_) 匕首");
            sw.WriteLine("  em_im256_ (em_wpn61_) 长剑");
            sw.WriteLine("  em_im257_ (em_wpn71_) 长枪");
            sw.WriteLine("  em_im258_ (em_wpn81_) 大刀");
            sw.WriteLine("  em_im259_ (em_wpn91_) 重锤");
            sw.WriteLine("  em_im260_ (em_wpnA1_) 乾坤");
            sw.WriteLine("  em_im261_ (em_wpnB1_) 指虎");
            sw.WriteLine("  em_im262_ (em_wpnC1_) 忍刀");
            sw.WriteLine("");

            // Effect models are named with an ID from the table below, placed between effect_ and
            // the free name.
            sw.WriteLine("====================    特效添加     ====================");
            sw.WriteLine("★★★★★★★★★★★★★★★★★★★★★★★★★★★★★");
            sw.WriteLine("  3DMAX2012 创建球体,(可选边数改为12), 命名: effect_X_NAME");
            sw.WriteLine("  (X代表ID(1-76)) NAME代表名字(任意合法字符串)");
            sw.WriteLine("  例: effect_03_fhz(防护罩) effect_15_dlsd(大蓝色地标) ");
            sw.WriteLine("  特效对照表 (摘自 https://www.lxres.com/ 流星资源网)");
            sw.WriteLine("  ID       特效名称 ");
            sw.WriteLine("  1      吃道具后的声效闪光");
            sw.WriteLine("  2      蓝色的光效粒子");
            sw.WriteLine("  3      防御罩");
            sw.WriteLine("  4      红色闪光火焰");
            sw.WriteLine("  5      蓝色闪光火焰");
            sw.WriteLine("  6      蝴蝶队长标记");
            sw.WriteLine("  7      流星队长标记");
            sw.WriteLine("  8      火枪开火时的声光");
            sw.WriteLine("  9      金色的圆环，很好看");
            sw.WriteLine("  10     踩在脚下红色三角形的标记");
            sw.WriteLine("  11     踩在脚下绿色三角形的标记");
            sw.WriteLine("  12     盟主标记");
            sw.WriteLine("  13     未知");
            sw.WriteLine("  14     扩撒的红白圆柱声光");
            sw.WriteLine("  15     大蓝色地标");
            sw.WriteLine("  16     大红色地标");
            sw.WriteLine("  17     蓝色地标加光球");
            sw.WriteLine("  18     红色地标加光球");
            sw.WriteLine("  19     受伤害时的声光");
            sw.WriteLine("  20     “崩补”的声音");
            sw.WriteLine("  21     “咚咚咚”的声音");
            sw.WriteLine("  22     机关声音1");
            sw.WriteLine("  23     机关声音2");
            sw.WriteLine("  24     爆炸的声光");
            sw.WriteLine("  25     砸地的声光");
            sw.WriteLine("  26     开门声0");
            sw.WriteLine("  27     “呼呼”声");
            sw.WriteLine("  28     机关砸地声，并且有灰尘！");
            sw.WriteLine("  29     远处的爆炸声");
            sw.WriteLine("  30     爆炸声光");
            sw.WriteLine("  31     沉闷的爆炸声光");
            sw.WriteLine("  32     机关声音");
            sw.WriteLine("  33     爆炸声，开始有灰尘！");
            sw.WriteLine("  34     “补补补”的声音");
            sw.WriteLine("  35     崩塌声");
            sw.WriteLine("  36     敲铁锅的声音");
            sw.WriteLine("  37     沉闷的敲门声");
            sw.WriteLine("  38     下落的绿色烟雾");
            sw.WriteLine("  39     飘散的绿色烟雾");
            sw.WriteLine("  40     爆炸声");
            sw.WriteLine("  41     崩塌声，开始有灰尘飘散！");
            sw.WriteLine("  42     吃炼化的声效");
            sw.WriteLine("  43     水流声");
            sw.WriteLine("  44     水流奔腾声");
            sw.WriteLine("  45     风呼声（小）");
            sw.WriteLine("  46     风呼声（中）");
            sw.WriteLine("  47     风呼声（大）");
            sw.WriteLine("  48     红色火焰");
            sw.WriteLine("  49     受攻击声");
            sw.WriteLine("  50     围巾");
            sw.WriteLine("  51     手套");
            sw.WriteLine("  52     鞋子");
            sw.WriteLine("  53     帽子");
            sw.WriteLine("  54     手机");
            sw.WriteLine("  55     雪人");
            sw.WriteLine("  56     飘雪花的小光球");
            sw.WriteLine("  57     闪光的彩球");
            sw.WriteLine("  58     飘星星的小光球");
            sw.WriteLine("  59     闪闪的星星");
            sw.WriteLine("  60     飘爱心的光圈");
            sw.WriteLine("  61     未知");
            sw.WriteLine("  62     喷发的星星");
            sw.WriteLine("  63     手套");
            sw.WriteLine("  64     喷发的泡泡");
            sw.WriteLine("  65     闪闪小金球");
            sw.WriteLine("  66     爆炸声");
            sw.WriteLine("  67     钟声，有光效！");
            sw.WriteLine("  68     红色火焰");
            sw.WriteLine("  69     爆炸光效1");
            sw.WriteLine("  70     爆炸光效2");
            sw.WriteLine("  71     白色圆柱光效");
            sw.WriteLine("  72     蓝色圆柱光效");
            sw.WriteLine("  73     红色圆柱光效");
            sw.WriteLine("  74     滚动的蓝色光斑");
            sw.WriteLine("  75     双层保护罩");
            sw.WriteLine("  76     兰色火焰");
            sw.WriteLine("============================    分割线    ============================");

            // This appendix is also plain text and does not affect parsing.
            sw.WriteLine("★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★");
            sw.WriteLine("附录信息: 3DMAX2012 通用单位");
            sw.WriteLine("  1. 卧龙窟水滴： 尺寸: 11*390 43(Pixel)*1536(Pixel) ");
            sw.WriteLine("============================    分割线    ============================");
            sw.WriteLine("★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★★");
            // An exception from the writer propagates to the caller. Otherwise the method returns
            // true.
            sw.Flush();
            sw.Close();
            return true;
        }

        /// <summary>
        /// Fills ConfigList from the eight lines after the header. The lines are matched by
        /// position, not by label text, so their order must stay as CreateConfig writes it.
        /// ConfigList must already be an array of at least eight slots. The method returns false in
        /// two cases: when the file was replaced by a fresh template, and when the end marker was
        /// missing, which leaves every list empty.
        /// </summary>
        public bool ReadConfig(string path)
        {
            // FileMode.Open throws when the file does not exist, so callers must make sure it is
            // there.
            TextReader des = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read));
            if (des == null)
            {
                return false;
            }
            // The array is allocated only when absent, with one slot more than DummeyObjectsCount.
            // An existing array is kept as it is.
            if (DesSceneObjectsArr == null)
            {
                DesSceneObjectsArr = new DesInfo[DummeyObjectsCount + 1];
            }

            string[] str = new string[8];
          
            // A file without the marker is deleted, its contents are lost and a fresh template is
            // written in its place. This includes an empty file, where ReadLine returns null. No
            // entries are loaded on this call.
            if (des.ReadLine() != ConfigFlagBegin)
            {
                des.Close();
                File.Delete(path);
                CreateConfig(path);
                return false;
            }
            des.ReadLine();
            for (int i = 0; i < str.Length; i++)
            {
                // Past the end of the file, ReadLine returns null. The line is then taken as empty,
                // and the missing ConfigFlagEnd below rejects the file.
                str[i] = des.ReadLine() ?? "";
                // For example, "cob: wall★1 floor★2" splits into "cob:", "wall★1" and "floor★2",
                // and the loop keeps only the last two. Entries are stored whole; their ★ fields
                // are not split here.
                string[] seletedArr = str[i].Trim().Replace("  ", " ").Split(' ');
                // Each line gets a new list, so entries from an earlier read never carry over.
                ConfigList[i] = new List<string>();
                for (int j = 1; j < seletedArr.Length; j++)
                {
                    ConfigList[i].Add(seletedArr[j]);
                }
            }
            if (des.ReadLine() != ConfigFlagEnd)
            {
                // The lists stay allocated but empty, so later code can index ConfigList without
                // null checks.
                for (int i = 0; i < ConfigList.Length; i++)
                {
                    ConfigList[i].Clear();
                }
                des.Close();
                return false;
            }
            
            des.Close();//关闭文件
            return true;
        }
        /// <summary>
        /// Writes the embedded snpst resource bytes to the path. FileMode.Create truncates any
        /// existing file, so an older file is fully replaced. The method returns true when no
        /// exception occurs.
        /// </summary>
        public bool WritePST(string path)
        {
            byte[] buffe = Properties.Resources.snpst;
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                fs.Write(buffe, 0, buffe.Length);
                fs.Flush();
                fs.Close();
            }
            return true;
        }

        /// <summary>
        /// Writes a registry script into the process's current working directory, which is not
        /// necessarily the program's own folder. It refuses with a message and returns false if the
        /// file already exists. The script is only written; the user must run it by hand, as the
        /// status text says.
        /// </summary>
        public bool CreateRegMeteor()
        {
            string name = "流星注册(win7 X32 X64通用).reg";
            string key_path = Directory.GetCurrentDirectory() + "\\" + name;
            if (File.Exists(key_path))
            {
                MessageBox.Show("注册表已经存在！");
                return false;
            }
            StreamWriter sw;
            sw = new StreamWriter(key_path);

            // The registry editor needs this header line to accept the file as a version 5 script.
            sw.WriteLine("Windows Registry Editor Version 5.00");
            sw.WriteLine("");
            // Wow6432Node is the 32-bit registry view on 64-bit Windows.
            sw.WriteLine("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\InterServ\\Meteor]");
            // The escaping is doubled twice over. The C# literal "d:\\\\meteor" becomes d:\\meteor
            // in the file, and the registry editor reads that as d:\meteor.
            sw.WriteLine("\"Path\"=\"d:\\\\meteor\"");
            sw.WriteLine("\"Exe\"=\"d:\\\\meteor\\\\meteor.exe\"");
            sw.WriteLine("\"Serial\"=\"00000000000000\"");
            sw.WriteLine("\"Sharekey\"=\"1\"");
            sw.WriteLine("");
            sw.WriteLine("[HKEY_CURRENT_USER\\Software\\Microsoft\\DirectInput]");
            sw.WriteLine("");
            sw.WriteLine("[HKEY_CURRENT_USER\\Software\\Microsoft\\DirectInput\\MostRecentApplication]");
            sw.WriteLine("\"Version\"=hex:00,07,00,00");
            sw.WriteLine("\"Name\"=\"METEOR.EXE\"");
            sw.WriteLine("\"Id\"=\"METEOR.EXE3DA17D3E00182000\"");
            sw.WriteLine("\"MostRecentStart\"=hex:00,01,84,1f,94,5e,c1,01");
            sw.Flush();
            sw.Close();
            if (File.Exists(key_path))
            {
                TextBoxRead3.Text = "\r\n\r\n\r\n注册表生成在当前文件夹,请手动运行!";
            }
            return true;
        }

        //读取GMB文件
        private void BtnOpen_Click(object sender, EventArgs e)
        {
            // All loading work happens in LoadGmbMod.
            LoadGmbMod();
        }
        //检查修改文件
        public bool CheckDes(string Filepath)
        {
            string desFilepath = Filepath;
            if (System.IO.File.Exists(desFilepath) == false)
            {
                return false;
            }
            // Only the last 1024 bytes, or the whole of a shorter file, are read.
            FileStream fs = new FileStream(desFilepath, FileMode.Open, FileAccess.Read);
            // For a 300-byte file the offset is -300, which lands on byte 0. For a 5000-byte file
            // it is -1024, which lands on byte 3976.
            fs.Seek(-(fs.Length < 1024 ? fs.Length : 1024), SeekOrigin.End);
            if (!new StreamReader(fs).ReadToEnd().Trim().EndsWith("}"))
            {
                fs.Close();
                return false;
            }
            fs.Close();
            return true;
        }
        /// <summary>
        /// Returns the last non-empty line among the file's last 1024 bytes, decoded as UTF-8. Only
        /// "\n" is split on, so a Windows line keeps its "\r". For example, "a\r\nb\r\n" gives
        /// "b\r". A file with no non-empty text leaves the array empty, and indexing it then
        /// throws. The stream is left positioned at or near the end.
        /// </summary>
        public string GetLastLine(FileStream fs)
        {
            byte[] bytes = new byte[fs.Length < 1024 ? fs.Length : 1024];
            fs.Seek(-bytes.Length, SeekOrigin.End);
            fs.Read(bytes, 0, bytes.Length);
            string[] str = System.Text.Encoding.UTF8.GetString(bytes).Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string lastLine = str[str.Length - 1];
            return lastLine;
        }
        //表格数据显示模型信息
        public bool TextToWindow()
        {
            //转换点面信息
            string pointsAll = VerticesCount.ToString("#,0");
            // Adds thousands separators. For example, 12045 gives "12,045" and 1234567 gives
            // "1,234,567".
            string facesAll = FacesCount.ToString("#,0");
            //显示数据
            TextBoxRead3.Text = "文件位置:" + fileNameGMB + "\r\n";
            TextBoxRead3.Text += "使用说明:" + fileConfig + "!\r\n";
            TextBoxRead3.Text += "场景模载入成功...\r\n";
            TextBoxRead3.Text += "场景模数:" + SceneObjectsCount.ToString()         //模型和材质总数总点面数
                                + " 道具数:" + DummeyObjectsCount.ToString();
            TextBoxRead3.Text += "\r\n材质数:" + ShaderCount.ToString()            //模型和材质总数总点面数
                              + " 贴图数:" + TexturesCount.ToString();
            TextBoxRead3.Text += "\r\n点总数: 【" + pointsAll + "】\r\n面总数: 【" + facesAll + "】\r\n";//模型和材质总数总点面数
            DisEmptyMod();
            if (checkedlistBoxShader.Items.Count < 1)
            {
                TextBoxRead3.Text += "\r\n无材质数据!";
            }
            else
            {
                // Selecting the first shader means BtnChangeData_Click, which reads SelectedIndex,
                // starts from a valid index rather than -1.
                checkedlistBoxShader.SelectedValue = 0;
                checkedlistBoxShader.SelectedIndex = 0;
            }
            BtnChangeData.Enabled = true;//材质应用启用
            BtnCheckedBuff.Enabled = true;
            BtnSelect.Enabled = true;
            CBAutoSet.Enabled = true;
            BtnAll.Enabled = true;
            CBGMC.Enabled = true;//材质CheckBox启用
            GmbCheckBox.Enabled = true;//模型CheckBox启用
            CobCheckBox.Enabled = true;//碰撞CheckBox启用
            CBCOT.Enabled = true;//碰撞CheckBox启用
            CBDES.Enabled = true;//道具CheckBox启用
            // With GmbCheckBox ticked, the next save writes the GMB by default.
            GmbCheckBox.Checked = true;
            return true;
        }
        /// <summary>
        /// Opens the file and compares its first four bytes with a fixed value. The length test
        /// comes first and short-circuits, so ReadInt32 never runs on a file shorter than four
        /// bytes and cannot hit the end of the stream.
        /// </summary>
        public bool IsGmbMod(String pathtemp)
        {
            int pos = 0;
            // The first four bytes, read as a little-endian Int32, must equal this fixed value. A
            // file shorter than four bytes is not a GMB.
            int vers = 1279544647;
            FileStream FileLoad = new FileStream(pathtemp, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            BinaryReader FileDataLoad = new BinaryReader(FileLoad);
            FileDataLoad.BaseStream.Position = pos;//0-4 
            ////////files header:MOD 
            if (FileLoad.Length < 4 || vers != FileDataLoad.ReadInt32())
            {
                FileLoad.Close();
                FileDataLoad.Close();
                return false;
            }
            FileLoad.Close();
            FileDataLoad.Close();
            return true;
        }
        public bool IsGmcMod(string pathtemp)
        {
            // Opening throws if the path does not exist.
            TextReader txtLoad = new StreamReader(new FileStream(pathtemp, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            //读取Textures标签
            int cnt = 0;
            string[] SceneStr;
            do
            {
                string line = txtLoad.ReadLine();
                if (line == null || cnt > 10)
                {
                    txtLoad.Close();
                    return false;
                }
                SceneStr = line.Split(' ');
                cnt++;
            } while (SceneStr[0] != "Textures");
            txtLoad.Close();
            return true;
        }

        //修改贴图
        private void BtnChangeData_Click(object sender, EventArgs e)
        {
            TextBoxRead3.Text = "";
            int shaderIndex = checkedlistBoxShader.SelectedIndex;
            if (-1 == TextEditReadData(checkedlistBoxShader.SelectedIndex))
            {
                return;
            }
            // Starting from the empty str left by a save, editing shaders 2 and then 5 leaves " 2
            // 5".
            str += " ";
            str += checkedlistBoxShader.SelectedIndex.ToString();
            TextBoxRead3.Text ="\r\n" + TexturesNames[ShadersArr[shaderIndex].TextureArg0] + "->已经录入";
        }
        //保存
        private void BtnWriteFile_Click(object sender, EventArgs e)
        {
            str = "";
            string ss = DateTime.Now.ToString();
            Stopwatch sw = new Stopwatch();//声明stopwatch
            sw.Start();//开始计时
            // Ticks both boxes so the rest of the method runs as if the user had chosen them. The
            // boxes stay ticked afterwards.
            if (CBCandle.Checked)
            {
                GmbCheckBox.Checked = true;
                CobCheckBox.Checked = true;
            }
            if (GmbCheckBox.Checked)
            { 
                // doneFile is shared by all the writes. The GMC result overwrites the GMB result,
                // and the last value written decides whether the COB progress line appears later.
                doneFile = MeteorMod.WriteGMB(fileNameGMB);
                if(doneFile)
                {
                    TextBoxRead3.Text = "GMB成功生成!";
                }
            }

            // The last three characters are replaced, so "town.gmb" becomes "town.gmc". The COB,
            // COT and DES paths are built the same way.
            string pathgmc = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "gmc";
            if (CBGMC.Checked)
            {
                doneFile = MeteorMod.WriteGMC(pathgmc);
                if (doneFile)
                {
                    TextBoxRead3.Text += "\r\nGMC成功生成!";
                }
            }

            // CobSafeBoxFlag still holds the result of an earlier FindSafeVessel call, from
            // SetSafeOp or a previous save. When that result is false, COB and COT are unticked
            // here, and the collision and COT blocks below are skipped.
            if (!CobSafeBoxFlag)
            {
                CobCheckBox.Checked = false;
                CBCOT.Checked = false;
                TextBoxRead3.Text += "\r\nCOB生成失败!";
            }
            else
            {
                TextBoxRead3.Text += "\r\n计算完成!";
                TextBoxRead3.Text +="\r\n计算实体模型数: "+ CLBSelNum.ToString()  +" 个";
            
            }
            //切割尺寸设定
            int index = CBCutSize.SelectedIndex;
            // Maps indices 0 to 6 to 30, 50, 100, 300, 500, 1000 and 10000. Any other index,
            // including -1 when nothing is selected, leaves CutSizeNum unchanged.
            switch (index)
            {
                case 0:
                    CutSizeNum =  30 ;
                    break;
                case 1:
                    CutSizeNum =  50 ;
                    break;
                case 2:
                    CutSizeNum =  100 ;
                    break;
                case 3:
                     CutSizeNum = 300 ;
                    break;
                case 4:
                     CutSizeNum =  500;
                    break;
                case 5:
                     CutSizeNum =  1000;
                    break;
                case 6:
                     CutSizeNum =  10000;
                    break;

            }
            // CutSize only ever grows. If CutSize is 100, index 1 (50) keeps it at 100, while
            // index 3 raises it to 300.
            CutSize = CutSizeNum > CutSize ? CutSizeNum : CutSize;
            // Stays true when neither COB nor COT is ticked.
            bool vesselFound = true;
            //生成COB碰撞盒
            if (CobCheckBox.Checked || CBCOT.Checked)
            {
                // ForceCob runs only when CBAutoSet is ticked. A save that reaches the end of this
                // method unticks it.
                if (CBAutoSet.Checked)
                {
                    ForceCob();
                }
                // With no models selected, every scene model is ticked and counted. Then the
                // bounding-box model is ticked again and subtracted, so the count leaves it out.
                // For example, 10 scene objects end with CLBSelNum at 9. Bounds here still holds
                // its value from before FindSafeVessel runs below.
                if (CLBSelNum == 0)
                {
                    for (int i = 0; i < SceneObjectsCount; i++)
                    {
                        ModelCheckedList.SetItemChecked(i, true);
                        CLBSelNum++;
                    }
                    ModelCheckedList.SetItemChecked(Bounds.Number, true);
                    CLBSelNum--;
                }

                //数组获取
                if (!GetcobFaceData())
                {
                    return;
                }

                if (doneFile)
                {
                    TextBoxRead3.Text += "\r\n阵列COB信息...\r\n";
                }

                // A failed search only clears vesselFound, which stops the COT write below. DES
                // output is still written.
                if (-1 == FindSafeVessel())
                {
                    TextBoxRead3.Text += "包围盒获取失败！\r\n";
                    CobSafeBoxFlag = false;
                    vesselFound = false;
                }
                else
                {
                    // Going by the messages, the name "NULL" marks a box that was created rather
                    // than taken from a model.
                    if (Bounds.name == "NULL")
                    {
                        TextBoxRead3.Text += "创建虚拟包围盒成功！\r\n";
                    }
                    else
                    {
                        TextBoxRead3.Text += "成功获取包围盒！\r\n";
                    }
                    CobSafeBoxFlag = true;

                    // Each setup step must succeed before the next one runs. A failure returns
                    // without writing COB, COT or DES.
                    if (!initboxcob())
                    {
                        TextBoxRead3.Text += "初始化容器失败,无法计算！\r\n";
                        return;
                    }
                    if (!FaceToBox())
                    {
                        TextBoxRead3.Text += "契合体统计失败,无法计算！\r\n";
                        return;
                    }
                    string pathcob = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "cob";

                    // If this fails, no COB is written, but vesselFound stays true, so the COT
                    // file is still attempted below.
                    if (!intersectBox())
                    {
                        TextBoxRead3.Text += "\r\n###写cob失败!###\r\n请选择需要实体模型...";
                    }
                    else
                    {
                        // When only CBCOT is ticked, the steps above still run and the success
                        // text still appears, but no COB file is written here. In that case the
                        // size report below may describe a COB left by an earlier save.
                        if (CobCheckBox.Checked)
                        {
                            writeCOBByte(pathcob);
                        }
                        TextBoxRead3.Text += "COB生成成功!";
                        //显示COB文件大小
                        if (File.Exists(pathcob))
                        {
                            FileInfo fileI = new FileInfo(pathcob);
                            // Both sizes use integer division. For 3500 bytes, cobSizeB is 3, so
                            // the byte count is shown. For 800768 bytes, cobSizeB is 782 and
                            // cobSizeM is 0, giving "782.0 KB". For 3000000 bytes, cobSizeB is
                            // 2929 and cobSizeM is 2, giving "2.86 MB". Files under 6144 bytes
                            // fall into the byte-count branch.
                            int cobSizeB = (int)fileI.Length / 1024;//KB
                            int cobSizeM = (int)fileI.Length / 1024 / 1024;//MB

                            if (cobSizeB > 5)
                            {
                                if (cobSizeB > 1 && cobSizeM < 1)
                                {
                                    TextBoxRead3.Text += "\r\nCOB大小:" + ((int)fileI.Length / 1024.0).ToString("0.0") + " KB";

                                }
                                else if (cobSizeM >= 1)
                                {
                                    TextBoxRead3.Text += "\r\nCOB大小: " + (cobSizeB / 1024.0).ToString("0.00") + " MB";
                                }
                                else
                                {
                                    TextBoxRead3.Text += "文件过大!";
                                }
                            }
                            else
                            {
                                TextBoxRead3.Text += "\r\nCOB文件为: " + (int)fileI.Length + "字节 (可能无效) " ;
                            }
                        }
                    }
                }

            }
            //生成COT碰撞说明文件
            if (vesselFound && CBCOT.Checked)
            {
                string pathcot = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "cot";
                doneFile = writeCOBTxt(pathcot);
                if (!doneFile)
                {
                    TextBoxRead3.Text += "COT生成失败";
                    return;
                }
                else if (doneFile)
                {
                    TextBoxRead3.Text += "\r\nCOT文件生成!";
                }
            }

            //声明新配置文件名
            fileNameDESWrite = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "des";
             // fileNameDESWrite is set on every save that reaches this point, even when CBDES is
             // not ticked.
             if (CBDES.Checked)
            {
                // The result of WriteDES is not checked, so no success or failure message is
                // added.
                MeteorDes.WriteDES(fileNameDESWrite);
            }

            sw.Stop();//结束计时
            // The elapsed time covers everything since Start, including all file writes and
            // collision work.
            TextBoxRead3.Text += "\r\n" + "耗时" + sw.ElapsedMilliseconds.ToString() + "ms 么么哒!";
            TextBoxRead3.Text += "\r\n实时:";
            TextBoxRead3.Text += ss;
            TextBoxRead3.Text += "\r\n初时:2021年4月12日17:47:42";
            TextBoxRead3.Text += "\r\n" + "MapSmithQQ: 000000000";
            TextBoxRead3.Text += "\r\n" + "望同胞大佬右下角支持一下!\r\n(*￣︶￣)!";
            CBAutoSet.Checked = false;

        }


        /// <summary>
        /// Looks up the bounding box and records the outcome in CobSafeBoxFlag, which the next save
        /// reads before deciding on collision output. When a real box model exists, every vertex
        /// gets 255 in c1 to c3 and 0 in c4. Bounds.Number must be a valid index into
        /// SceneObjectsArr even when the name is "NULL", because the vertex count is read before
        /// the name is checked.
        /// </summary>
        public bool SetSafeOp()
        {

            if (-1 == FindSafeVessel())
            {
                TextBoxRead3.Text += "包围盒获取失败！";
                CobSafeBoxFlag = false;
                return false;
            }
            TextBoxRead3.Text += "包围盒获取成功！";
            CobSafeBoxFlag = true;
            //将包围盒设为透明
            int verticesNum = 0;    //最大点数
            verticesNum = SceneObjectsArr[Bounds.Number].VerticesNum;
            if (verticesNum > 0 && Bounds.name != "NULL")
            {
                for (int j = 0; j < verticesNum; j++)
                {
                    SceneObjectsArr[Bounds.Number].VerticesArr[j].c1 = 255;
                    SceneObjectsArr[Bounds.Number].VerticesArr[j].c2 = 255;
                    SceneObjectsArr[Bounds.Number].VerticesArr[j].c3 = 255;
                    SceneObjectsArr[Bounds.Number].VerticesArr[j].c4 = 0;
                }
            }
            return true;
        }

    }

}
