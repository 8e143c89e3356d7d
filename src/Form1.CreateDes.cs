/*
 * Writes a plain-text DES file to the given path. The file lists every scene object, followed by
 * generated "D_" dummy objects for the map's items and effect models. Three preparation calls
 * refresh the shared form fields first: AxiePosArr, ItemListArr, EffectList and EffectModList.
 * Then a header is written, one Object block per scene object, and one or more dummy blocks per
 * item. Each item's ItemType picks an order code and a model name in a switch, and a chain of
 * independent if-tests then writes the blocks for that order. Counters shared across all items
 * number the dummy names in sequence. After the items come the effect-model dummies and, when no
 * user item was cloned, a fallback user01 and box pair. If both ItemListArr and EffectModList are
 * null, only a user01 and one box are written.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;



namespace GMB编辑工具
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 创建骰子
        /// </summary>
        /// <param name="path"></param>
        public bool CreateDes(string path)
        {
            // px, py and pz hold the fallback spot used only by the user01 and box blocks written
            // at the end. x_1 is a running X coordinate: each item branch resets it and then
            // advances it per clone.
            float px, py, pz, x_1;
            // The initial true is overwritten below in both branches. The later test also needs
            // ItemListArr to be non-null before item blocks are written.
            bool hasDummies = true;
            // A result of -1 from FindSafeVessel leaves the fallback spot at the origin. Any other
            // result centres it on Bounds in X and Y and places it 100 below Bounds.endz. The cast
            // binds before the division, so the size is truncated and then halved with integer
            // division. For example, beginx 1000 and xlen 501.7 give (int)501.7 = 501, 501 / 2 =
            // 250, and px = 1250.
            if (FindSafeVessel() == -1)
            {
                px = 0;
                py = 0;
                pz = 0;
                // This only records the outcome in the shared flag; nothing in this method reads
                // CobSafeBoxFlag again.
                CobSafeBoxFlag = false;//废弃
            }
            else
            {
                px = Bounds.beginx + (int)Bounds.xlen / 2;
                py = Bounds.beginy + (int)Bounds.ylen / 2;
                pz = Bounds.endz - 100;
                CobSafeBoxFlag = true;
            }
            // All three calls run before the writer is opened. The loops below read whatever they
            // leave in AxiePosArr, ItemListArr, EffectList and EffectModList, so moving them after
            // the writing would emit stale or missing data.
            GetModelAxiePosition();   //准备坐标 (封装的函数)
            GetItemInfo();            //读取道具信息
            GetEffectList();
            // StreamWriter(string) creates or overwrites the file at path and writes UTF-8
            // without a byte order mark.
            TextWriter tw = new StreamWriter(path);
            // The dummy total in the header is built from fixed reservations, not from the number
            // of dummy blocks actually written below. Starting from zero it becomes 0 + 32 + 200 =
            // 232.
            DummeyObjectsCount = 0;//重制假物体记录值
            DummeyObjectsCount = 0;
            DummeyObjectsCount += 32;                 //预留32给挖墙用
            DummeyObjectsCount += 200; //预留竖挡板数量
            // The increment applies only when the total is 32 or less. With both reservations
            // added above, the total reaching this test is 232.
            if (DummeyObjectsCount <= 32)//保证至少有一个骰子
            {
                DummeyObjectsCount++;
            }

            // The two-block else branch at the end runs only when both lists are null, and the
            // count of 2 matches its D_user01 and D_BBox01. If only one list is null, hasDummies
            // stays true. But if ItemListArr is the null one, the item branch test still fails, so
            // the two-block branch runs while the header keeps 232.
            if ((ItemListArr == null) && (EffectModList == null))//没有假物体的情况
            {
                hasDummies = false;//标记没有假物体
                DummeyObjectsCount = 2;
            }
            else
            {
                hasDummies = true;
            }
            // Header lines start with '#'. The modification stamp is DateTime.Now formatted in the
            // current culture, so its layout depends on the machine's regional settings.
            tw.WriteLine("# DES File Verification");
            tw.WriteLine("# Candle Fire Map Editor - Automatic data generation!");
            tw.WriteLine("# The candelabra map editor automatically generates data");
            tw.WriteLine("# The function is realized by Zhang San");
            tw.WriteLine("# The information comes from the Li Si");
            tw.WriteLine("# First compile time: 2021/2/20");
            tw.WriteLine("# Last modified time: " + DateTime.Now.ToString());
            tw.WriteLine("# QQ: 123456789");

            // This records the Bounds name and the three sizes that the fallback spot above was
            // derived from.
            tw.WriteLine("# Limited Space : " + Bounds.name + "->  " + Bounds.xlen + "x" + Bounds.ylen + "x" + Bounds.zlen);

            tw.WriteLine("");
            // This is the first data line: the scene object count, then the dummy total computed
            // above. The scene count must match the loop bound below, since the same field drives
            // both.
            tw.WriteLine("SceneObjects " + SceneObjectsCount + " DummeyObjects " + DummeyObjectsCount);
            // A single index i walks SceneObjectsArr, AxiePosArr and DesSceneObjectsArr together.
            // All three must hold at least SceneObjectsCount entries, and entry i of each must
            // describe the same object.
            for (int i = 0; i < SceneObjectsCount; i++)//写入地形模型数据
            {
                tw.WriteLine("Object " + SceneObjectsArr[i].name);
                tw.WriteLine("{");
                // String.Format is called without a format provider, so F3 uses the current
                // culture. On some locales the decimal separator is a comma rather than a point.
                // Each value is rounded to three decimals, so 12.34567 becomes 12.346.
                tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", AxiePosArr[i].x, AxiePosArr[i].y, AxiePosArr[i].z));
                // The four quaternion numbers are written as QuaX, QuaY, QuaZ and then QuaBase
                // last.
                tw.WriteLine("\t" + "Quaternion: " + String.Format("{0:F3} {1:F3} {2:F3} {3:F3}", AxiePosArr[i].QuaX, AxiePosArr[i].QuaY, AxiePosArr[i].QuaZ, AxiePosArr[i].QuaBase));
                // TexSwitch comes first and is followed by the two texture offsets, each to three
                // decimals.
                tw.WriteLine("\t" + "TextureAnimation: " + String.Format("{0:F3} {1:F3} {2:F3}", AxiePosArr[i].TexSwitch, AxiePosArr[i].TexX, AxiePosArr[i].TexY));
                tw.WriteLine("\t" + "Custom:");
                tw.WriteLine("\t" + "{");
                // The Custom braces are always written, so an object without CustomFlag still gets
                // an empty block. Inside, each key appears only when its field is non-null. Model,
                // name, effect and deformref are written in quotes; ticket, visible, billboard,
                // ObjectType and the deform numbers are written bare.
                if (DesSceneObjectsArr[i].CustomFlag)
                {
                    if (DesSceneObjectsArr[i].model != null)
                    {
                        tw.WriteLine("\tmodel = \"" + DesSceneObjectsArr[i].model + "\"");
                    }
                    if (DesSceneObjectsArr[i].name != null)
                    {
                        tw.WriteLine("\tname = \"" + DesSceneObjectsArr[i].name + "\"");
                    }
                    if (DesSceneObjectsArr[i].ticket != null)
                    {
                        tw.WriteLine("\tticket = " + DesSceneObjectsArr[i].ticket);
                    }
                    if (DesSceneObjectsArr[i].effect != null)
                    {
                        tw.WriteLine("\teffect = \"" + DesSceneObjectsArr[i].effect + "\"");
                    }
                    if (DesSceneObjectsArr[i].visible != null)
                    {
                        tw.WriteLine("\tvisible = " + DesSceneObjectsArr[i].visible);
                    }
                    if (DesSceneObjectsArr[i].billboard != null)
                    {
                        tw.WriteLine("\tbillboard = " + DesSceneObjectsArr[i].billboard);
                    }
                    if (DesSceneObjectsArr[i].ObjectType != null)
                    {
                        tw.WriteLine("\tObjectType = " + DesSceneObjectsArr[i].ObjectType);
                    }
                    // A non-null animation value pulls in all four deform keys together, with no
                    // null check of their own. String concatenation turns a null into an empty
                    // string, so a null deformref becomes an empty pair of quotes and a null
                    // number leaves nothing after the equals sign.
                    if (DesSceneObjectsArr[i].animation != null)
                    {
                        tw.WriteLine("\tanimation = " + DesSceneObjectsArr[i].animation);
                        tw.WriteLine("\tdeformref = \"" + DesSceneObjectsArr[i].deformref + "\"");
                        tw.WriteLine("\tdeformsize = " + DesSceneObjectsArr[i].deformsize);
                        tw.WriteLine("\tdeformfreq = " + DesSceneObjectsArr[i].deformfreq);
                        tw.WriteLine("\tdeformrange = " + DesSceneObjectsArr[i].deformrange);
                    }
                }
                tw.WriteLine("\t" + "}");
                tw.WriteLine("}");
            }
            // Dummy generation runs only when items exist. Effect-model dummies and the fallback
            // user pair are written inside this branch too, after every item has been handled.
            if (hasDummies && ItemListArr != null)//有假物体的处理
            {
                // These hold the per-item switch result. TempOrder decides which of the block
                // writers below fires, and -1 means none of them does.
                int TempType = -1;//临时索引
                string TempModName="";//临时名称
                int TempOrder = -1;//顺序
                // These fixed lists drive the expanding types. Type 101 writes four blocks from
                // XueArr, type 110 writes twelve from SwordShieldArr, and type 111 writes fourteen
                // from ItemArr. The ★-joined TempModName strings for those types are not written
                // to the file; only these arrays are.
                string[] XueArr = { "Item09", "Item0901", "Item0902", "Item0903" };//雪碧数组
                string[] SwordShieldArr = {"W0_0", "W1_0", "W2_0", "W3_0", "W4_0", "W5_0", "W6_0", "W7_0", "W8_0r", "W9_0r", "W10_0r", "W11_0" };//血花数组
                string[] ItemArr = {"Item09","Item0901","Item0902","Item0903","Item01","Item0101","Item0102","Item0103","Item02","Item03","Item04","Item05","Item07","Item08"};//道具数组
                // The counters live outside the item loop, so dummy numbers keep climbing across
                // items instead of restarting. a_Item also continues into the effect-model loop
                // after the items, and a_BBox is shared by the D_BBox, D_wpBBox, D_itBBox and
                // D_BBBox names.
                int a_Item = 0;
                int a_Wpn = 0;
                int a_BBox = 0;//记录包括 saveBox animtool HOT Jug 两种宝箱
                int a_JUG = 0;//记录大樽的数量(大樽不参与随机)
                // This counts teleporter items of both colours, including ones whose name yields
                // no usable number.
                int a_tp = 0;//记录传送阵可能设计到的+1  的数量
                // Any item of type 179 or 180 sets this to true, and nothing sets it back. After
                // all items, a false value triggers the fallback D_user01 and D_BBox55 pair.
                bool CloneUser = false;//是否克隆 user
                for (int i1 = 0; i1 < ItemListArr.Length; i1++)
                {
                    TempType=-1;
                    TempOrder = -1;
                    TempType = ItemListArr[i1].ItemType;
                    TempModName = "";//重置为空
                    // i3 is reset here for every item. Only the 101, 110 and 111 branches reassign
                    // it, so the team clone branches always see 0 in it.
                    int i3 = 0;//循环用的缓冲单位
                    // The switch only chooses TempOrder and TempModName; the if-tests after it do
                    // the writing. Several types share an order and differ only by model name. Any
                    // type without a case, including 999, leaves TempOrder at -1 and TempModName
                    // empty.
                    switch (TempType) 
                    {
                        // Order 101 is tested together with TempType 101 below. The four potion
                        // models are written from XueArr, not from this ★ string.
                        case 101:
                            {
                                TempOrder = 101;
                                TempModName = "Item09★Item0901★Item0902★Item0903";//用于区分道具区域的名字
                                break; 
                            }
                        // Orders 301 to 304 and 311 share one writer that emits a single D_Item
                        // block with this model at the item's position.
                        case 301://素颜水
                            {
                                TempOrder = 301;
                                TempModName = "Item09";
                                break;
                            }
                        case 302://活力水
                            {
                                TempOrder = 302;
                                TempModName = "Item0901";
                                break;
                            }
                        case 303://火之水
                            {
                                TempOrder = 303;
                                TempModName = "Item0902";
                                break;
                            }
                        case 304://冰之水
                            {
                                TempOrder = 304;
                                TempModName = "Item0903";
                                break;
                            }
                        case 311://急救包
                            {
                                TempOrder = 311;
                                TempModName = "Item08";
                                break;
                            }
                        // The pack types from 102 to 109 all use order 1. This writes one D_Item
                        // block whose name ends in "_" plus the model, for example
                        // D_Item05_Item0101.
                        case 102://套餐A
                            {
                                TempOrder = 1;
                                TempModName = "Item0101";
                                break;
                            }
                        case 103://套餐B
                            {
                                TempOrder = 1;
                                TempModName = "Item01";
                                break;
                            }
                        case 104://套餐C
                            {
                                TempOrder = 1;
                                TempModName = "Item0102";
                                break;
                            }
                        case 105://套餐D
                            {
                                TempOrder = 1;
                                TempModName = "Item0103";
                                break;
                            }
                        case 106://力量包
                            {
                                TempOrder = 1;
                                TempModName = "Item02";
                                break;
                            }
                        case 107://智慧包
                            {
                                TempOrder = 1;
                                TempModName = "Item03";
                                break;
                            }
                        case 108://精神包
                            {
                                TempOrder = 1;
                                TempModName = "Item04";
                                break;
                            }
                        case 109://内功包
                            {
                                TempOrder = 1;
                                TempModName = "Item05";
                                break;
                            }
                        // Order 102 is paired with TempType 110 below and expands into twelve
                        // D_Wpn blocks from SwordShieldArr. The ★ string is not split anywhere in
                        // this method.
                        case 110://武器包 0~11 共计 12个
                            {
                                TempOrder = 102;
                                TempModName = "D_Wpn★W0_0★W1_0★W2_0★W3_0★W4_0★W5_0★W6_0★W7_0★W8_0r★W9_0r★W10_0r★W11_0";//修改时注意大小写
                                break;
                            }
                        // Order 103 is paired with TempType 111 and expands into fourteen D_Item
                        // blocks from ItemArr.
                        case 111://倔强宝箱
                            {
                                TempOrder = 103;
                                TempModName = "D_Item★Item09★Item0901★Item0902★Item0903★Item01★Item0101★Item0102★Item0103★Item02★Item03★Item04★Item05★Item07★Item08";
                                break;
                            }
                        // Type 179 writes one user01 and a BBox01 block 8000 below the item. Type
                        // 180 (order 3) writes sixteen user clones instead. Both set CloneUser,
                        // which suppresses the fallback pair at the end.
                        case 179://自动配点点点点雪碧
                            {
                                TempOrder = 179;
                                TempModName = "D_user★user";
                                CloneUser = true;
                                break;
                            }
                        case 180://user
                            {
                                TempOrder = 3;
                                TempModName = "D_user★user";
                                CloneUser = true;
                                break;
                            }
                        // Orders 4 and 5 are each tested together with their own type, and each
                        // writes eight team clones. Their TempModName values are not written.
                        case 181://AT
                            {
                                TempOrder = 4;//至少保证一次生成 AT
                                TempModName = "D_teamA★teamA";
                                break;
                            }
                        case 182://BT
                            {
                                TempOrder = 5;
                                TempModName = "D_teamB★teamB";
                                break;
                            }
                        // Orders 6 and 7 take the dummy number from the item's own modName, not
                        // from TempModName. The model written is always tp001.
                        case 191://传送阵蓝色 buff 传送阵蓝色 buff tp001★POT_Blue
                            {
                                TempOrder = 6;
                                TempModName = "D_tpEC★tp001★POT_Blue";
                                break;
                            }
                        case 192://传送阵红色 debuff
                            {
                                TempOrder = 7;
                                TempModName = "D_tpED★tp001";
                                break;
                            }
                        // Order 9 writes a D_RJug block plus four fixed potion blocks on top of
                        // it. This TempModName is not used by that writer.
                        case 201://小水瓶
                            {
                                TempOrder = 9;
                                TempModName = "Item01";
                                break; 
                            }
                        // These six types build their model name from the type. For example, 205 -
                        // 200 = 5, formatted "00", gives Item05. Type 206 has no case and writes
                        // nothing. All six go through the order 8 box writer.
                        case 202:
                        case 203:
                        case 204:
                        case 205:
                        case 207:
                        case 208:
                            {
                                TempOrder = 8;
                                TempModName = "Item" + String.Format("{0:00}", (TempType - 200));
                                break; 
                            }
                            
                        // Type 209 and types 223 to 226 reuse order 1, so each writes a single
                        // D_Item_model block like the packs above.
                        case 209:
                            {
                                TempOrder = 1;
                                TempModName = "Item09";
                                break;
                            }
                        // Types 216 to 218 share order 9 with type 201, so each produces a jug
                        // with the same four fixed potions. The model chosen here is not written.
                        case 216:
                            {
                                TempOrder = 9;
                                TempModName = "Item0101";
                                break;
                            }
                        case 217:
                            {
                                TempOrder = 9;
                                TempModName = "Item0102";
                                break;
                            }
                        case 218:
                            {
                                TempOrder = 9;
                                TempModName = "Item0103";
                                break;
                            }
                        case 223:
                            {
                                TempOrder = 1;
                                TempModName = "Item0901";
                                break;
                            }
                        case 224:
                            {
                                TempOrder = 1;
                                TempModName = "Item0902";
                                break;
                            }
                        case 225:
                            {
                                TempOrder = 1;
                                TempModName = "Item0903";
                                break;
                            }
                        case 226:
                            {
                                TempOrder = 1;
                                TempModName = "Item0904";
                                break;
                            }
                        // Types 227 to 233 all use order 8, which writes a BBox01 box plus a
                        // D_itBBox block carrying Item10 through Item16 ten units above it.
                        case 227://绝世套餐
                            {
                                TempOrder = 8;
                                TempModName = "Item10";
                                break;
                            }
                        case 228://武器包1
                            {
                                TempOrder = 8;
                                TempModName = "Item11";
                                break;
                            }
                        case 229://力量包1
                            {
                                TempOrder = 8;
                                TempModName = "Item12";
                                break;
                            }
                        case 230://智慧包1
                            {
                                TempOrder = 8;
                                TempModName = "Item13";
                                break;
                            }
                        case 231://精神包1
                            {
                                TempOrder = 8;
                                TempModName = "Item14";
                                break;
                            }
                        case 232://内功包1
                            {
                                TempOrder = 8;
                                TempModName = "Item15";
                                break;
                            }
                        case 233://倔强宝箱1
                            {
                                TempOrder = 8;
                                TempModName = "Item16";
                                break; 
                            }
                        // Order 11 writes a BBox01 box and a HOT block 15 above it. The only
                        // difference from order 8 is that height.
                        case 239:
                            {
                                TempOrder = 11;//这次HOT是类似于Item
                                TempModName = "HOT";
                                break;
                            }
                        // Order 240 writes a single D_BBBox block with model BBBox01; no second
                        // model sits on top.
                        case 240:
                            {
                                TempOrder = 240;
                                TempModName = "BBBox01";
                                break;
                            }
                        // From here to the end of the switch, every case is order 10. The twelve
                        // base types 251 to 262 reuse the first model of one family, as do types
                        // 411, 421 and so on up to 521. So 253 and 431 both give W2_0. The writer
                        // accepts any type from 251 to 530 with order 10.
                        case 251:
                            {
                                TempOrder = 10;
                                TempModName = "W3_0";
                                break;
                            }
                        // The W3 family runs from 411 to 416 and gives W3_0 to W3_5; the last
                        // digit of the type picks the suffix.
                        case 411:
                            {
                                TempOrder = 10;
                                TempModName = "W3_0";
                                break;
                            }
                        case 412:
                            {
                                TempOrder = 10;
                                TempModName = "W3_1";
                                break;
                            }
                        case 413:
                            {
                                TempOrder = 10;
                                TempModName = "W3_2";
                                break;
                            }
                        case 414:
                            {
                                TempOrder = 10;
                                TempModName = "W3_3";
                                break;
                            }
                        case 415:
                            {
                                TempOrder = 10;
                                TempModName = "W3_4";
                                break;
                            }
                        case 416:
                            {
                                TempOrder = 10;
                                TempModName = "W3_5";
                                break;
                            }

                        case 252:
                            {
                                TempOrder = 10;
                                TempModName = "W6_0";
                                break;
                            }
                        // The W6 family runs from 421 to 426, again six models numbered 0 to 5.
                        case 421:
                            {
                                TempOrder = 10;
                                TempModName = "W6_0";
                                break;
                            }
                        case 422:
                            {
                                TempOrder = 10;
                                TempModName = "W6_1";
                                break;
                            }
                        case 423:
                            {
                                TempOrder = 10;
                                TempModName = "W6_2";
                                break;
                            }
                        case 424:
                            {
                                TempOrder = 10;
                                TempModName = "W6_3";
                                break;
                            }
                        case 425:
                            {
                                TempOrder = 10;
                                TempModName = "W6_4";
                                break;
                            }
                        case 426:
                            {
                                TempOrder = 10;
                                TempModName = "W6_5";
                                break;
                            }
              
                        case 253:
                            {
                                TempOrder = 10;
                                TempModName = "W2_0";
                                break;
                            }
                        // The W2 family has five members, 431 to 435 for W2_0 to W2_4; there is no
                        // case for 436.
                        case 431:
                            {
                                TempOrder = 10;
                                TempModName = "W2_0";
                                break;
                            }
                        case 432:
                            {
                                TempOrder = 10;
                                TempModName = "W2_1";
                                break;
                            }
                        case 433:
                            {
                                TempOrder = 10;
                                TempModName = "W2_2";
                                break;
                            }
                        case 434:
                            {
                                TempOrder = 10;
                                TempModName = "W2_3";
                                break;
                            }
                        case 435:
                            {
                                TempOrder = 10;
                                TempModName = "W2_4";
                                break;
                            }
                        case 254:
                            {
                                TempOrder = 10;
                                TempModName = "W8_0r";
                                break;
                            }
                        // The W8 family, 441 to 445, keeps the trailing r on every model name.
                        case 441:
                            {
                                TempOrder = 10;
                                TempModName = "W8_0r";
                                break;
                            }
                        case 442:
                            {
                                TempOrder = 10;
                                TempModName = "W8_1r";
                                break;
                            }
                        case 443:
                            {
                                TempOrder = 10;
                                TempModName = "W8_2r";
                                break;
                            }
                        case 444:
                            {
                                TempOrder = 10;
                                TempModName = "W8_3r";
                                break;
                            }
                        case 445:
                            {
                                TempOrder = 10;
                                TempModName = "W8_4r";
                                break;
                            }

                        case 255:
                            {
                                TempOrder = 10;
                                TempModName = "W1_0";
                                break;
                            }
                        // The W1 family runs from 451 to 455 for W1_0 to W1_4.
                        case 451:
                            {
                                TempOrder = 10;
                                TempModName = "W1_0";
                                break;
                            }
                        case 452:
                            {
                                TempOrder = 10;
                                TempModName = "W1_1";
                                break;
                            }
                        case 453:
                            {
                                TempOrder = 10;
                                TempModName = "W1_2";
                                break;
                            }
                        case 454:
                            {
                                TempOrder = 10;
                                TempModName = "W1_3";
                                break;
                            }
                        case 455:
                            {
                                TempOrder = 10;
                                TempModName = "W1_4";
                                break;
                            }

                        case 256:
                            {
                                TempOrder = 10;
                                TempModName = "W0_0";
                                break;
                            }
                        // The W0 family runs from 461 to 465 for W0_0 to W0_4.
                        case 461:
                            {
                                TempOrder = 10;
                                TempModName = "W0_0";
                                break;
                            }
                        case 462:
                            {
                                TempOrder = 10;
                                TempModName = "W0_1";
                                break;
                            }
                        case 463:
                            {
                                TempOrder = 10;
                                TempModName = "W0_2";
                                break;
                            }
                        case 464:
                            {
                                TempOrder = 10;
                                TempModName = "W0_3";
                                break;
                            }
                        case 465:
                            {
                                TempOrder = 10;
                                TempModName = "W0_4";
                                break;
                            }

                        case 257:
                            {
                                TempOrder = 10;
                                TempModName = "W7_0";
                                break;
                            }
                        // The W7 family runs from 471 to 475 for W7_0 to W7_4.
                        case 471:
                            {
                                TempOrder = 10;
                                TempModName = "W7_0";
                                break;
                            }
                        case 472:
                            {
                                TempOrder = 10;
                                TempModName = "W7_1";
                                break;
                            }
                        case 473:
                            {
                                TempOrder = 10;
                                TempModName = "W7_2";
                                break;
                            }
                        case 474:
                            {
                                TempOrder = 10;
                                TempModName = "W7_3";
                                break;
                            }
                        case 475:
                            {
                                TempOrder = 10;
                                TempModName = "W7_4";
                                break;
                            }

                        case 258:
                            {
                                TempOrder = 10;
                                TempModName = "W5_0";
                                break;
                            }
                        // The W5 family runs from 481 to 485 for W5_0 to W5_4.
                        case 481:
                            {
                                TempOrder = 10;
                                TempModName = "W5_0";
                                break;
                            }
                        case 482:
                            {
                                TempOrder = 10;
                                TempModName = "W5_1";
                                break;
                            }
                        case 483:
                            {
                                TempOrder = 10;
                                TempModName = "W5_2";
                                break;
                            }
                        case 484:
                            {
                                TempOrder = 10;
                                TempModName = "W5_3";
                                break;
                            }
                        case 485:
                            {
                                TempOrder = 10;
                                TempModName = "W5_4";
                                break;
                            }

                        case 259:
                            {
                                TempOrder = 10;
                                TempModName = "W4_0";
                                break;
                            }
                        // The W4 family runs from 491 to 495 for W4_0 to W4_4.
                        case 491:
                            {
                                TempOrder = 10;
                                TempModName = "W4_0";
                                break;
                            }
                        case 492:
                            {
                                TempOrder = 10;
                                TempModName = "W4_1";
                                break;
                            }
                        case 493:
                            {
                                TempOrder = 10;
                                TempModName = "W4_2";
                                break;
                            }
                        case 494:
                            {
                                TempOrder = 10;
                                TempModName = "W4_3";
                                break;
                            }
                        case 495:
                            {
                                TempOrder = 10;
                                TempModName = "W4_4";
                                break;
                            }


                        case 260:
                            {
                                TempOrder = 10;
                                TempModName = "W9_0r";
                                break;
                            }
                        // The W9 family has four members, 501 to 504, each ending in r.
                        case 501:
                            {
                                TempOrder = 10;
                                TempModName = "W9_0r";
                                break;
                            }
                        case 502:
                            {
                                TempOrder = 10;
                                TempModName = "W9_1r";
                                break;
                            }
                        case 503:
                            {
                                TempOrder = 10;
                                TempModName = "W9_2r";
                                break;
                            }
                        case 504:
                            {
                                TempOrder = 10;
                                TempModName = "W9_3r";
                                break;
                            }

                        case 261:
                            {
                                TempOrder = 10;
                                TempModName = "W10_0r";
                                break;
                            }
                        // The W10 family has four members, 511 to 514, each ending in r.
                        case 511:
                            {
                                TempOrder = 10;
                                TempModName = "W10_0r";
                                break;
                            }
                        case 512:
                            {
                                TempOrder = 10;
                                TempModName = "W10_1r";
                                break;
                            }
                        case 513:
                            {
                                TempOrder = 10;
                                TempModName = "W10_2r";
                                break;
                            }
                        case 514:
                            {
                                TempOrder = 10;
                                TempModName = "W10_3r";
                                break;
                            }
                        case 262:
                            {
                                TempOrder = 10;
                                TempModName = "W11_0";
                                break;
                            }
                        // The W11 family has four members, 521 to 524, without the r suffix.
                        case 521:
                            {
                                TempOrder = 10;
                                TempModName = "W11_0";
                                break;
                            }
                        case 522:
                            {
                                TempOrder = 10;
                                TempModName = "W11_1";
                                break;
                            }
                        case 523:
                            {
                                TempOrder = 10;
                                TempModName = "W11_2";
                                break;
                            }
                        case 524:
                            {
                                TempOrder = 10;
                                TempModName = "W11_3";
                                break;
                            }

                    }
                    // This clears the running X before the writers below. Every cloning branch
                    // starts again from the item's own X.
                    x_1 = 0;
                    // Case 179 sets CloneUser, so the inner test holds whenever this order is
                    // seen. The box goes 8000 units below the item's Z. The names are fixed, so a
                    // second 179 item writes D_user01 and D_BBox55 again.
                    if (TempOrder == 179)//user用的 分解出来自动配点点点点雪碧
                    {
                        if (CloneUser)//需要克隆自动配点点点点雪碧  这么写是因为一开始编图器没有自动配点点点点这回事
                        {
                            tw.WriteLine("Object " + "D_user01");

                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("            name=\"user01\"");
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");

                            tw.WriteLine("Object " + "D_BBox55");

                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, ItemListArr[i1].y, (ItemListArr[i1].z - 8000)));//效果同上 saveBox 蓝色 buff deburf
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("\tmodel=\"BBox01\"");
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                        }
                    }
                    // Sixteen user clones are written from the item's X in steps of 20. For
                    // example, X 100 gives 100, 120 and so on up to 400. Numbers up to 9 get a
                    // leading zero, so clone 9 is user09 and clone 10 is user10.
                    if(TempOrder == 3)/*user类型为克隆类型，多个有效。全部设为顺序随机的第一个骰子   */
                    {
                        x_1 = (float)ItemListArr[i1].x;
                        for (int i2 = 1; i2 <= 16; i2++)
                        {
                            if (i2 <= 9)
                            {
                                tw.WriteLine("Object " + "D_user0" + i2);
                            }
                            else 
                            {
                                tw.WriteLine("Object " + "D_user" + i2);
                            }
                            
                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            if (i2 <= 9)
                            {
                                tw.WriteLine("            name=\"user0" + i2 + "\"");
                            }
                            else
                            {
                                tw.WriteLine("            name=\"user" + i2 + "\"");
                            }
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 20;//间距
                        }
                    }
                    // Eight teamA clones are written, each one unit further along X, so X 500
                    // gives 500 to 507. The padding test reads i3, which is 0 for this type, so
                    // every name takes the zero-prefixed form teamA01 to teamA08.
                    if (TempOrder == 4 && TempType == 181)//AT 克隆,多个有效。全部设为
                    {
                        x_1 = (float)ItemListArr[i1].x;//保证至少生成一个 AT(和后面的 Wpn道具一样，哪怕只有一个道具)
                        for (int i2 = 1; i2 <= 8; i2++)
                        {
                            if (i3 <= 9)
                            {
                                tw.WriteLine("Object " + "D_teamA0" + i2);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_teamA" + i2);
                            }

                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            if (i3 <= 9)
                            {
                                tw.WriteLine("            name=\"teamA0" + i2 + "\"");
                            }
                            else
                            {
                                tw.WriteLine("            name=\"teamA" + i2 + "\"");
                            }
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 1;
                        }
                    }

                    // This mirrors the teamA branch for teamB: eight clones one unit apart, named
                    // teamB01 to teamB08 through the same i3 test.
                    if ((TempOrder == 5 && TempType == 182))//BT 克隆,至少一次
                    {
                        x_1 = (float)ItemListArr[i1].x;
                        for (int i2 = 1; i2 <= 8; i2++)
                        {
                            if (i3 <= 9)
                            {
                                tw.WriteLine("Object " + "D_teamB0" + i2);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_teamB" + i2);
                            }

                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            if (i3 <= 9)
                            {
                                tw.WriteLine("            name=\"teamB0" + i2 + "\"");
                            }
                            else
                            {
                                tw.WriteLine("            name=\"teamB" + i2 + "\"");
                            }
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 1;
                        }
                    }
                    // Each of the four XueArr models gets its own D_Item number, 30 apart along X.
                    // For example, if a_Item is 8 on entry, the names become D_Item09, D_Item10,
                    // D_Item11 and D_Item12, at X offsets 0, 30, 60 and 90.
                    if (TempType == 101 && TempOrder == 101)//素颜水 分解类型可用
                    {
                        x_1 = (float)ItemListArr[i1].x;
                        i3 = 0;
                        for (; i3 < XueArr.Length; i3++)
                        {
                            a_Item = a_Item + 1;
                            if (a_Item <= 9)
                            {
                                tw.WriteLine("Object " + "D_Item0" + a_Item);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_Item" + a_Item);
                            }
                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("            model=\"" + XueArr[i3] + "\"");
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 30;//间距
                        }
                    }
                    // This writes one block at the item's exact position, numbered by the shared
                    // a_Item counter. The name has no model suffix, unlike the order 1 branch.
                    if (TempOrder == 301 || TempOrder == 302 || TempOrder == 303 || TempOrder == 304 || TempOrder == 311)//“  不支持分解Item09、Item01★Item02★Item03★Item04★Item05、Item08可以生成 ”
                    {
                        a_Item++;
                        if (a_Item <= 9)
                        {
                            tw.WriteLine("Object " + "D_Item0" + a_Item);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_Item" + a_Item);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, ItemListArr[i1].y, ItemListArr[i1].z));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"" + TempModName + "\"");
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                    }
                    // The twelve models are written 30 apart, so the last one lands 330 past the
                    // item's X. a_Wpn numbers only these blocks and is independent of a_Item.
                    if (TempType == 110 && TempOrder == 102)//武器宝箱 支持分解
                    {
                        x_1 = (float)ItemListArr[i1].x;
                        i3 = 0;
                        for (; i3 < SwordShieldArr.Length; i3++)
                        {
                            a_Wpn = a_Wpn + 1;
                            if (a_Wpn <= 9)
                            {
                                tw.WriteLine("Object " + "D_Wpn0" + a_Wpn);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_Wpn" + a_Wpn);
                            }
                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("            model=\"" + SwordShieldArr[i3] + "\"");
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 30;//间距
                        }
                    }
                    // Fourteen blocks from ItemArr are written 30 apart, spanning 390 units. They
                    // advance the same a_Item counter as the potion and pack branches.
                    if (TempType == 111 && TempOrder == 103)//倔强宝箱 支持分解
                    {
                        x_1 = (float)ItemListArr[i1].x;
                        i3 = 0;
                        for (; i3 < ItemArr.Length; i3++)
                        {
                            a_Item = a_Item + 1;
                            if (a_Item <= 9)
                            {
                                tw.WriteLine("Object " + "D_Item0" + a_Item);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_Item" + a_Item);
                            }
                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("            model=\"" + ItemArr[i3] + "\"");
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 30;//间距
                        }
                    }
                    // Type 999 has no switch case, so this test reads TempType alone. One block is
                    // written per EffectList entry, 60 apart along X, each carrying an effect key
                    // instead of a model. EffectList must be non-null when such an item appears.
                    if (TempType == 999)//分解  版式 道具 效果 道具 效果 道具
                    {
                        x_1 = (float)ItemListArr[i1].x;
                        i3 = 0;
                        for (; i3 < EffectList.Length; i3++)
                        {
                            a_Item = a_Item + 1;
                            if (a_Item <= 9)
                            {
                                tw.WriteLine("Object " + "D_Item0" + a_Item + "_" + EffectList[i3]);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_Item" + a_Item + "_" + EffectList[i3]);
                            }
                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("            effect=\"" + EffectList[i3] + "\"");
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                            x_1 = x_1 + 60;//间距
                        }
                    }

                    // The name joins the shared number and the model. For example, a_Item 3 with
                    // Item02 gives D_Item03_Item02, and a_Item 12 gives D_Item12_Item02.
                    if (TempOrder == 1)//所有默认需要假物体转化为map的类型 a_Item 可以同时参与随机、图的生成
                    {
                        a_Item = a_Item + 1;
                        
                        if (a_Item <= 9)
                        {
                            tw.WriteLine("Object " + "D_Item0" + a_Item + "_"+TempModName);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_Item" + a_Item + "_"+TempModName);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", (float)ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"" + TempModName + "\"");
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                    }

                    // Each wall item produces two blocks sharing one a_BBox number: a fixed BBox02
                    // base at the item's height and a D_wpBBox block carrying the family model ten
                    // units higher. With LevelFlag set, both blocks receive ticket=6.
                    if ((TempType >= 251 && TempType <= 530) && TempOrder == 10)//五类墙处理
                    {
                        a_BBox++;
                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_BBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_BBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"BBox02\"");//现在由于默认是这个数据矩阵，所以固定写死 BBox02
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                        //---------------------
                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_wpBBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_wpBBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, (ItemListArr[i1].z + 10)));//A4想换地面的z减 去30  A3要换地面的话也是减 30   BBox02的高度达到 100高   武器的 model 本来就是 150
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"" + TempModName + "\"");
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                    }
                    // Order 8 uses the same base-plus-content pattern with a BBox01 base. The
                    // content block is named D_itBBox and shares the base's number.
                    if (TempOrder == 8)//设计到宝箱模型
                    {
                        a_BBox++;
                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_BBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_BBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"BBox01\"");
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                        //---------------------------

                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_itBBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_itBBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, (ItemListArr[i1].z + 10))); // 本来BBox01高度 45高  现在10
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"" + TempModName + "\"");
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                    }
                    // This follows the order 8 layout, but the HOT block sits 15 above the base
                    // instead of 10.
                    if(TempOrder == 11)//HOT 额外加块宝箱BBox01
                    {
                        a_BBox++;
                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_BBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_BBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"BBox01\"");
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                        //---------------------------

                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_itBBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_itBBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, (ItemListArr[i1].z + 15))); // 本来BBox01高度 45高  为了 HOT  + 15
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"" + TempModName + "\"");//HOT
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                    }

                    //小箱子

                    if (TempOrder == 240)//小箱子  用于替代 天灾中的那个小箱子
                    {
                        // a_BBox is shared with the wall, box and HOT writers, so the numbers stay
                        // distinct across prefixes. For example, after two walls and one order 8
                        // box, a small box becomes D_BBBox04.
                        a_BBox = a_BBox + 1;
                        if (a_BBox <= 9)
                        {
                            tw.WriteLine("Object " + "D_BBBox0" + a_BBox);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_BBBox" + a_BBox);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, (ItemListArr[i1].z)));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"" + "BBBox01" + "\"");
                        if (LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                    }

                    //大樽处理
                    if (TempOrder == 9)//小吉可能设计到大樽 设计到 5 个
                    {
                        // a_JUG counts jugs separately from a_BBox. Each jug is followed by four
                        // potion blocks named from the jug number, a literal 0 and the potion
                        // index: jug 2 gives D_itRJug0201 to D_itRJug0204, and jug 12 gives
                        // D_itRJug1201.
                        a_JUG = a_JUG + 1;
                        if (a_JUG <= 9)
                        {
                            tw.WriteLine("Object " + "D_RJug0" + a_JUG);
                        }
                        else
                        {
                            tw.WriteLine("Object " + "D_RJug" + a_JUG);
                        }
                        tw.WriteLine("{");
                        tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                        tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                        tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                        tw.WriteLine("\t" + "Custom:");
                        tw.WriteLine("\t" + "{");
                        tw.WriteLine("            model=\"Jug01\"");
                        if(LevelFlag == true)
                        {
                            tw.WriteLine("            ticket=6");
                        }
                        tw.WriteLine("\t" + "}");
                        tw.WriteLine("}");
                        //----------------------------
                        string[] jisongshui = { "Item01", "Item0101", "Item0102", "Item0103" };
                        // The loop counts from 1 so the index can go straight into the name. The
                        // array is therefore read at i2 - 1.
                        for (int i2 = 1; i2 <= jisongshui.Length; i2++)
                        {
                            if (a_JUG <= 9)
                            {
                                tw.WriteLine("Object " + "D_itRJug0" + a_JUG + "0" + i2);
                            }
                            else
                            {
                                tw.WriteLine("Object " + "D_itRJug" + a_JUG + "0" + i2);
                            }
                            tw.WriteLine("{");
                            tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, (ItemListArr[i1].z + 10)));
                            tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                            tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                            tw.WriteLine("\t" + "Custom:");
                            tw.WriteLine("\t" + "{");
                            tw.WriteLine("            model=\"" + jisongshui[i2 - 1] + "\"");
                            if (LevelFlag == true)
                            {
                                tw.WriteLine("            ticket=6");
                            }
                            tw.WriteLine("\t" + "}");
                            tw.WriteLine("}");
                        }
                    }
                    //只有传送阵涉及到 传送地板tp001

                    if (TempOrder == 6)//传送阵 传蓝色送阵  传蓝色 buff 送阵  可能设计到 +1
                    {
                        // The third '_' part of modName supplies the dummy number once its
                        // non-digits are stripped. For example, "a_b_c12" gives "12" and the name
                        // D_tpEC12. With fewer than three parts nothing is written, though a_tp
                        // was still incremented.
                        a_tp++;
                        string[] modName = ItemListArr[i1].modName.Split('_');
                        if (modName.Length >= 3)
                        {
                            int tpType;
                            // A third part with no digits leaves an empty string, which gives 0,
                            // so nothing is written for this teleporter.
                            int.TryParse(System.Text.RegularExpressions.Regex.Replace(modName[2], @"[^0-9]+", ""), out tpType);
                            // Only numbers from 1 to 99 are written, which keeps the names to two
                            // digits: 7 becomes D_tpEC07. Two items with the same number produce
                            // duplicate names.
                            if (tpType > 0 && tpType < 100)//对应真实编码数据才有作用
                            {
                                if (tpType <= 9)
                                {
                                    tw.WriteLine("Object " + "D_tpEC0" + tpType);
                                }
                                else
                                {
                                    tw.WriteLine("Object " + "D_tpEC" + tpType);
                                }
                                tw.WriteLine("{");
                                tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                                tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                                tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                                tw.WriteLine("\t" + "Custom:");
                                tw.WriteLine("\t" + "{");
                                tw.WriteLine("            model=\"" + "tp001" + "\"");
                                // Only the blue teleporter carries this POT_Free effect line. The
                                // red branch below writes the tp001 model alone.
                                tw.WriteLine("            effect=\"" + "POT_Free" + "\"");
                                tw.WriteLine("\t" + "}");
                                tw.WriteLine("}");
                            }
                        }
                    }
                    if (TempOrder == 7)//传送阵 传红色送阵    传红色 debuff 送阵  可能设计到 +1
                    {
                        a_tp++;
                        // This is the same name parsing as the blue branch, giving D_tpED names.
                        // The number must again fall between 1 and 99.
                        string[] modName = ItemListArr[i1].modName.Split('_');
                        if (modName.Length >= 3)
                        {
                            int tpType;
                            int.TryParse(System.Text.RegularExpressions.Regex.Replace(modName[2], @"[^0-9]+", ""), out tpType);
                            if (tpType > 0 && tpType < 100)//对应真实编码数据才有作用
                            {
                                if (tpType <= 9)
                                {
                                    tw.WriteLine("Object " + "D_tpED0" + tpType);
                                }
                                else
                                {
                                    tw.WriteLine("Object " + "D_tpED" + tpType);
                                }
                                tw.WriteLine("{");
                                tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", ItemListArr[i1].x, (float)ItemListArr[i1].y, ItemListArr[i1].z));
                                tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                                tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                                tw.WriteLine("\t" + "Custom:");
                                tw.WriteLine("\t" + "{");
                                tw.WriteLine("            model=\"" + "tp001" + "\"");
                                tw.WriteLine("\t" + "}");
                                tw.WriteLine("}");
                            }
                        }
                    }
                }
                // EffectModList must be non-null here, since only ItemListArr was checked on
                // entry. Each entry packs an effect and a scene object as (effect index + 1) ×
                // 100000 + scene index.
                for (int i2 = 0; i2 < EffectModList.Count; i2++)//处理所有效果模型 FirePlan、LifePlan
                {

                    // For example, 200015 splits into scene index 15 and effect index 200015 /
                    // 100000 - 1 = 1. Entries whose index falls outside the scene or effect range
                    // are skipped, and a negative entry fails the first test.
                    int TempNoNumber = EffectModList[i2] % 100000;
                    int TempEffectType = EffectModList[i2] / 100000 - 1;
                    if (TempNoNumber < 0 || TempNoNumber >= SceneObjectsCount || TempEffectType < 0 || TempEffectType >= EffectList.Length)
                    {
                        continue;
                    }

                    // The number continues from the item branches, with a zero pad below 10. A
                    // Fire effect at a_Item 4 is named D_Effect_Fire04; at 14 it becomes
                    // D_Effect_Fire14.
                    a_Item++;
                    if (a_Item <= 9)
                    {
                        tw.WriteLine("Object " + "D_Effect_" + EffectList[TempEffectType] + "0" + a_Item);
                    }
                    else
                    {
                        tw.WriteLine("Object " + "D_Effect_" + EffectList[TempEffectType] + a_Item);
                    }
                    tw.WriteLine("{");
                    // The position comes from the scene object the entry points to, not from an
                    // item. DesSceneObjectsArr must therefore have an entry at that index.
                    tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", DesSceneObjectsArr[TempNoNumber].PosX, (float)DesSceneObjectsArr[TempNoNumber].PosY, DesSceneObjectsArr[TempNoNumber].PosZ));
                    tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                    tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                    tw.WriteLine("\t" + "Custom:");
                    tw.WriteLine("\t" + "{");
                    tw.WriteLine("            effect=\"" + EffectList[TempEffectType] + "\"");
                    tw.WriteLine("\t" + "}");
                    tw.WriteLine("}");
                    
                }
                //确定当怪物克隆失败、地图没有骰子的情况，第二类骰子的处理，反正也要写入的，直接作为骰子生成的控制器来用
                if(!CloneUser)
                {
                    // The fallback pair is written only when no item of type 179 or 180 appeared.
                    // The user sits 5 below pz and the BBox01 40 below it. With endz 900, pz is
                    // 800, giving heights 795 and 760; without a safe vessel they are -5 and -40.
                    x_1 = px;
                    tw.WriteLine("Object " + "D_user01");
                    tw.WriteLine("{");
                    tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, py, (pz - 5)));
                    tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                    tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                    tw.WriteLine("\t" + "Custom:");
                    tw.WriteLine("\t" + "{");
                    tw.WriteLine("\tname=\"user01\"");
                    tw.WriteLine("\t" + "}");
                    tw.WriteLine("}");

                    tw.WriteLine("Object " + "D_BBox55");
                    tw.WriteLine("{");
                    tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, py, (pz - 40)));//效果同上 saveBox 蓝色 buff deburf
                    tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                    tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                    tw.WriteLine("\t" + "Custom:");
                    tw.WriteLine("\t" + "{");
                    tw.WriteLine("\tmodel=\"BBox01\"");
                    tw.WriteLine("\t" + "}");
                    tw.WriteLine("}");
                }

                
            }
            else//没有假物体只有骰子的情况
            {
                // This branch runs when the item branch did not, either because hasDummies is
                // false or because ItemListArr is null. It writes user01 at the fallback spot and
                // a D_BBox01 box 30 below it. Only when hasDummies is false does the header count
                // of 2 match these two blocks.
                x_1 = px;
                
                tw.WriteLine("Object " + "D_user01");
                tw.WriteLine("{");
                tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, py, pz));
                tw.WriteLine("\t" + "Quaternion: " + "-1.000 0.000 0.000 0.000");
                tw.WriteLine("\t" + "TextureAnimation: " + "0.000 0.000 0.000");
                tw.WriteLine("\t" + "Custom:");
                tw.WriteLine("\t" + "{");
                tw.WriteLine("\tname=\"user01\"");
                tw.WriteLine("\t" + "}");
                tw.WriteLine("}");

                x_1 = px;
                tw.WriteLine("# 道具: 大木箱");
                tw.WriteLine("Object " + "D_BBox01");

                tw.WriteLine("{");
                tw.WriteLine("\t" + "Position: " + String.Format("{0:F3} {1:F3} {2:F3}", x_1, py, pz - 30.000000f));
                // These two lines use six-decimal literals instead of the three-decimal form used
                // everywhere else.
                tw.WriteLine("\t" + "Quaternion: " + "-1.000000 0.000000 0.000000 0.000000");
                tw.WriteLine("\t" + "TextureAnimation: " + "0.000000 0.000000 0.000000");
                tw.WriteLine("\t" + "Custom:");
                tw.WriteLine("\t" + "{");
                tw.WriteLine("\t model=\"BBox01\"");
                tw.WriteLine("\t" + "}");
                tw.WriteLine("}");
            }

            // Flush and then Close release the file. Every path that gets here returns true; a
            // failure while writing surfaces as an exception, not as false.
            tw.Flush();
            tw.Close();
            return true;
        }
    }
}
