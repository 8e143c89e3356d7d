/*
 * Implements the editor form's handlers for preparing scene data for writing. CandleSystemSet
 * walks every scene object and sets vertex colours, visibility, shaders and texture flow from
 * rules keyed on the object's name. SToFNum and SToFDir decode the one-letter flow codes that
 * those names carry. TexturesFlush removes repeated texture names and renumbers shaders and face
 * indices to match. The remaining handlers toggle check-box colours, keep BtnWriteFile enabled
 * only while an output box is checked, restrict text boxes to digits, and load or apply config
 * files. All of them share the form's scene arrays and report to TextBoxRead3.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Threading;
using GMB编辑工具.Properties;
using System.Linq;

namespace GMB编辑工具
{
   public partial class Form1 : Form
    {   

       /// <summary>
       /// Only applies the highlight (red text, 楷体 at size 14). It does not restore the button's
       /// look.
       /// </summary>
       private void BtnCheckedBuff_MouseMove(object sender, MouseEventArgs e)
        {
            this.BtnCheckedBuff.ForeColor = Color.Red;
            this.BtnCheckedBuff.Font = new Font("楷体", 14); 
        }

        private void TBC1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through characters that Char.IsNumber accepts and backspace (char 8). Any other
            // key is marked handled, so it never reaches the box.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)8))
                e.Handled = true;
        }

       

        private void TBC2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-and-backspace filter as TBC1_KeyPress.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)8))
                e.Handled = true;
        }

        private void BtnColorRead_Click(object sender, EventArgs e)
        {
            // When CBColor is checked, GetObjectColor is called before the report is built, so the
            // report shows the four colour boxes after that call.
            if (this.CBColor.Checked)
            {
                GetObjectColor();
            }
            // The shared str field is rebuilt from scratch here, and CandleSystemSet later shows
            // it again.
            str = "即将存入RGB颜色\r\n"
                                + "RED: " + RedTextBox.Text + "\r\n"
                                + "GREEN: " + GreenTextBox.Text + "\r\n"
                                + "BLUE: " + BlueTextBox.Text + "\r\n"
                                + "不透明度: " + AlphaTextBox.Text + " \r\n"
                                + "RGB颜色成功存入";
            str += "\r\n已存入点材质值";
            this.TextBoxRead3.Text = str;
        }

        private void CBAutoSet_CheckedChanged(object sender, EventArgs e)
        {
            // Both checking and unchecking run the whole CandleSystemSet pass; the check state
            // only changes the colour.
            if (this.CBAutoSet.CheckState == CheckState.Checked)
            {
                this.CBAutoSet.ForeColor = Color.Red;
            }
            else
            {
                this.CBAutoSet.ForeColor = Color.Teal;
            }

            // On failure the method returns before RealModNum is updated, so the count is
            // refreshed only after a successful pass.
            if (!CandleSystemSet())
            {
                this.TextBoxRead3.Text = "\r\n自动设置数据失败!";
                return;
            }
            // RealModNum takes the number of items in ModelCheckedList, not the number of scene
            // objects.
            RealModNum = this.ModelCheckedList.Items.Count;
            this.TextBoxRead3.Text = "\r\n自动设置数据完成!";
        }

        /// <summary>
        /// Returns false and changes nothing unless CobSafeBoxFlag is set. Otherwise it applies the
        /// name rules to each scene object with at least one vertex, then the mat_libList shaders,
        /// then hides the empty modules. It returns true. Rules run in order for each object, so a
        /// later rule overwrites what an earlier one set on the same fields.
        /// </summary>
        public bool CandleSystemSet()
        {
            if(!CobSafeBoxFlag)
            {
                return false;
            }

            int j, k;
            int Alpha;
            int.TryParse(TBAlpha.Text, out Alpha);

            string str1;

            // A name that starts with any of these words, in any letter case, is made white, fully
            // transparent and hidden.
            string[] key_water_list =
            {
                "glass",
                "wallair",
                "lucency",
                "ensop",
                "hyaline"
            };

            string fileNameGMC = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "fzj";

            // These colour values are declared outside the object loop, so a value set for one
            // object carries over to the next. The bounds rule writes whatever they hold at that
            // moment: 0 until a water or ENS rule has run for an earlier object.
            int cr_normal = 0;
            int cg_normal = 0;
            int cb_normal = 0;
            int ca_normal = 255;

            // ForceCob runs before any rule. After a 15 ms pause, the current contents of str are
            // shown.
            ForceCob();
            Thread.Sleep(15);
            this.TextBoxRead3.Text = str;

              string str_buf = "";       
              int tclen;//裁切长度控制

              // The loop bound is SceneObjectsArr.Length rather than SceneObjectsCount, so every
              // array slot is visited.
              for (k = 0; k < SceneObjectsArr.Length; k++)
              {
                  str_buf = "";
                  if (SceneObjectsArr[k].VerticesNum >= 1)
                    {
                        str_buf = "";
                        str_buf = SceneObjectsArr[k].name.ToUpper();
                        // The bounds rule matches a name equal to Bounds.name, ignoring case, as
                        // long as the name is not empty. The "NULL" test is case-sensitive. A
                        // matched object gets alpha 0 on every vertex, is hidden and is typed
                        // "camerabox".
                        if ((string.Compare(str_buf, Bounds.name.ToUpper()) == 0) && (SceneObjectsArr[k].name.Length > 0) && (Bounds.name != "NULL"))
                        {
                            ca_normal = 0;
                            for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                            {
                                SceneObjectsArr[k].VerticesArr[j].c1 = cr_normal;
                                SceneObjectsArr[k].VerticesArr[j].c2 = cg_normal;
                                SceneObjectsArr[k].VerticesArr[j].c3 = cb_normal;
                                SceneObjectsArr[k].VerticesArr[j].c4 = 0; ;
                            }
                            DesSceneObjectsArr[k].CustomFlag = true;
                            DesSceneObjectsArr[k].visible = "0" ;//表示完全不显示此模块
                            DesSceneObjectsArr[k].ObjectType = "camerabox";
                        }

                        for (int i = 0; i < key_water_list.Length; i++)
                        {
                            // The length check keeps Substring from throwing on names shorter than
                            // the keyword.
                            if (SceneObjectsArr[k].name.Length >= key_water_list[i].Length)
                            {
                                str_buf = SceneObjectsArr[k].name.Substring(0, key_water_list[i].Length).ToUpper();
                                if (string.Compare(str_buf, key_water_list[i].ToUpper()) == 0)
                                {
                                    cr_normal = 255;
                                    cg_normal = 255;
                                    cb_normal = 255;
                                    ca_normal = 0;
                                    for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                                    {
                                        SceneObjectsArr[k].VerticesArr[j].c1 = cr_normal;
                                        SceneObjectsArr[k].VerticesArr[j].c2 = cg_normal;
                                        SceneObjectsArr[k].VerticesArr[j].c3 = cb_normal;
                                        SceneObjectsArr[k].VerticesArr[j].c4 = ca_normal;
                                    }

                                    DesSceneObjectsArr[k].CustomFlag = true;
                                    DesSceneObjectsArr[k].visible = "0";//表示完全不显示此模块
                                }
                            }
                        }

                        // For names of five or more characters that start with "ENS", characters
                        // 3–4 pick an opaque pure colour. For "ensCRwall" that is "CR", giving red
                        // (255,0,0,255). For "ensopX", the water rule already made it white and
                        // transparent, and "OP" matches no case here, so that result stays.
                        if (SceneObjectsArr[k].name.Length >= 5)//普通渐变模块：
                        {
                            tclen = 3;
                            str_buf = "";
                            str_buf = SceneObjectsArr[k].name.Substring(0, tclen).ToUpper();
                            if (string.Compare(str_buf, "ENS") == 0)
                            {
                                tclen = 2;
                                str1 = "";
                                str1 = SceneObjectsArr[k].name.Substring(3, tclen).ToUpper();
                                switch (str1)
                                {
                                    case "CR":
                                        cr_normal = 255;
                                        cg_normal = 0;
                                        cb_normal = 0;
                                        ca_normal = 255;
                                        for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                                        {
                                            SceneObjectsArr[k].VerticesArr[j].c1 = cr_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c2 = cg_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c3 = cb_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c4 = ca_normal;
                                        }
                                        break;
                                    case "CG":
                                        cr_normal = 0;
                                        cg_normal = 255;
                                        cb_normal = 0;
                                        ca_normal = 255;
                                        for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                                        {
                                            SceneObjectsArr[k].VerticesArr[j].c1 = cr_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c2 = cg_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c3 = cb_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c4 = ca_normal;
                                        }
                                        break;
                                    case "CB":
                                        cr_normal = 0;
                                        cg_normal = 0;
                                        cb_normal = 255;
                                        ca_normal = 255;
                                        for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                                        {
                                            SceneObjectsArr[k].VerticesArr[j].c1 = cr_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c2 = cg_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c3 = cb_normal;
                                            SceneObjectsArr[k].VerticesArr[j].c4 = ca_normal;
                                        }
                                        break;

                                }
                            }
                        }

                        // Reuses the cl_p variable: first it is 3, the prefix length for the
                        // "PRO"/"MAT" test, and then it is reset below.
                        String upper = "PRO".ToUpper();
                        int cl_p = upper.Length;
                        str_buf = "";

                        // A name needs at least 9 characters here, a five-character head and the
                        // four flow characters. The three-letter prefix "PRO" or "MAT" is
                        // compared case-insensitively.
                        if (SceneObjectsArr[k].name.Length >= ("PROP_").Length + 4)//除去头部材质描述部分
                        {
                            str_buf = SceneObjectsArr[k].name.Substring(0, cl_p).ToUpper();

                            if (string.Compare(str_buf, upper) == 0 || string.Compare(str_buf,"MAT") == 0)
                            {
                                // The four flow letters are read from positions 5 to 8. The
                                // character at position 4 is never checked, so any five-character
                                // head such as "PROP_" or "MATX_" works.
                                cl_p = ("PROP_").Length;

                                string Sv = "";/*横轴速度*/
                                string Sh = "";/*纵轴速度*/
                                string Ch = "";/*横轴方向*/
                                string Cv = "";/*纵轴方向*/

                                float fv = 0; /*横向速度经转换得出的目标值*/
                                float fh = 0; /*纵向速度经转换得出的目标值*/

                                Sv = SceneObjectsArr[k].name.Substring(cl_p + 0, 1).ToLower();
                                Sh = SceneObjectsArr[k].name.Substring(cl_p + 1, 1).ToLower();
                                Ch = SceneObjectsArr[k].name.Substring(cl_p + 2, 1).ToLower();
                                Cv = SceneObjectsArr[k].name.Substring(cl_p + 3, 1).ToLower();

                                // The four letters are lower-cased before joining, so "PROP_BILL"
                                // and "prop_bill" both give "bill".
                                string run_Type = Sv + Sh + Ch + Cv;

                                if (Sv.Length == 1 && Sh.Length == 1 && Ch.Length == 1 && Cv.Length == 1)//四个字符
                                {

                                    // Four whole words are commands, not flow codes. "bill" sets
                                    // shader MAT_S_1 and the billboard flag. "hell" and "dama"
                                    // rename and hide the object. "anim" sets a fixed flow and
                                    // sine deformation values. The continue skips the flow
                                    // decoding and moves to the next object.
                                    if (run_Type == "bill" || run_Type == "hell" || run_Type == "dama" || run_Type == "anim")//显示设置
                                    {
                                        switch (run_Type)
                                        {
                                            case "bill":
                                                this.SetShader(SceneObjectsArr[k].TexIndex, MAT_S_1);
                                                DesSceneObjectsArr[k].CustomFlag = true;
                                                DesSceneObjectsArr[k].billboard = "1";
                                                break;
                                            case "hell":
                                                DesSceneObjectsArr[k].CustomFlag = true;
                                                DesSceneObjectsArr[k].name = "hell";
                                                DesSceneObjectsArr[k].visible = "0";
                                                break;
                                            case "dama":
                                                DesSceneObjectsArr[k].CustomFlag = true;
                                                DesSceneObjectsArr[k].name = "damage30";
                                                DesSceneObjectsArr[k].visible = "0";
                                                break;
                                            case "anim":
                                                DesSceneObjectsArr[k].TexSwitch = 1.0F;
                                                DesSceneObjectsArr[k].TexX = 0.106F;
                                                DesSceneObjectsArr[k].TexY = 0.0F;

                                                DesSceneObjectsArr[k].CustomFlag = true;
                                                DesSceneObjectsArr[k].animation = "sin";
                                                DesSceneObjectsArr[k].deformref = "xyz";
                                                DesSceneObjectsArr[k].deformsize = "10";
                                                DesSceneObjectsArr[k].deformfreq = ".249";
                                                DesSceneObjectsArr[k].deformrange = ".97";
                                                break;
                                        }
                                        continue;
                                    }

                                    // Otherwise the letters decode as: first = X speed, second = Y
                                    // speed, third = X sign, fourth = Y sign. For "PROP_kcab":
                                    // k→0.112 and c→0.025; a→"" and b→"-". So TexX = 0.112 and
                                    // TexY = -0.025.
                                    fv = SToFNum(Sv);
                                    fh = SToFNum(Sh);
                                    string rdir = SToFDir(Ch);
                                    string ddir = SToFDir(Cv);

                                    // The sign is joined to the speed as text and parsed back.
                                    // Both Convert.ToString and float.Parse use the current
                                    // culture, so the decimal separator matches on the way back.
                                    string vdir = rdir + Convert.ToString(fv);
                                    string hdir = ddir + Convert.ToString(fh);

                                    // A TexSwitch of 1 marks the flow as on, the same value
                                    // SetObjTexFlow uses.
                                    DesSceneObjectsArr[k].TexSwitch = 1.0F;
                                    DesSceneObjectsArr[k].TexX = float.Parse(vdir);
                                    DesSceneObjectsArr[k].TexY = float.Parse(hdir);
                                }

                            }
                        }

                    }//end obj

                }//end for k

              //材质设置3
              temdata = 0;
               // Each mat_libList entry whose modIndex names an existing object applies its
               // ShaderType to that object's TexIndex. Entries out of range are skipped, and each
               // SetShader failure increments temdata.
               for (int i=0;i<mat_libList.Count;i++)
               {
                   int om = mat_libList[i].modIndex;
                   if (om >= 0 && om < SceneObjectsCount)
                   {
                       int st = SceneObjectsArr[om].TexIndex;
                       int type = mat_libList[i].ShaderType;

                       if (!this.SetShader(st,type))
                       {
                           temdata++;                     
                       }
                   }
               }
               temdata = 1;
               //清除空模块            

               for (int i = 0; i < EmptyModList.Count; i++)
               {
                   // Every index in EmptyModList is hidden after all name rules, so this wins over
                   // any visibility set earlier. The indexes are used without a range check.
                   DesSceneObjectsArr[EmptyModList[i]].CustomFlag = true;
                   DesSceneObjectsArr[EmptyModList[i]].visible = "0";
               }
               return true;
        }

        /*******************************************************************
       * 根据字符串得出其转换为流动速度所得到的相应float值
       * *****************************************************************/
        public float SToFNum(string FlowStr)
        {
            // Any input that is not exactly one character gives 0.001.
            if (FlowStr.Length != 1)
            {
                return 0.001F;
            }

            // Twenty speeds, one for each letter from A to T in order: A is 0, J is 0.095, K is
            // 0.112, T is 0.905.
            float[] flowNum=new float[]{ 
                                        0.000F, 0.012F, 0.025F, 0.035F, 0.045F,
                                        0.055F, 0.065F, 0.075F, 0.085F, 0.095F,
                                        0.112F, 0.212F, 0.312F, 0.412F, 0.512F,
                                        0.667F, 0.705F, 0.715F, 0.805F, 0.905F  };
            // A letter outside A to T leaves f at this initial value, which compares equal to
            // zero.
            float f=-0.0000F;
            // The match ignores case, so "k" and "K" both give flowNum[10] = 0.112.
            switch(FlowStr.ToUpper())
            {
                case "A":
                    f=flowNum[0];
                    break;
                case "B":
                    f=flowNum[1];
                    break;
                case "C":
                    f=flowNum[2];
                    break;
                case "D":
                    f=flowNum[3];
                    break;
                case "E":
                    f=flowNum[4];
                    break;
                case "F":
                    f=flowNum[5];
                    break;
                case "G":
                    f=flowNum[6];
                    break;
                case "H":
                    f=flowNum[7];
                    break;
                case "I":
                    f=flowNum[8];
                    break;
                case "J":
                    f=flowNum[9];
                    break;
                case "K":
                    f=flowNum[10];
                    break;
                case "L":
                    f=flowNum[11];
                    break;
                case "M":
                    f=flowNum[12];
                    break;
                case "N":
                    f=flowNum[13];
                    break;
                case "O":
                    f=flowNum[14];
                    break;
                case "P":
                    f=flowNum[15];
                    break;
                case "Q":
                    f=flowNum[16];
                    break;
                case "R":
                    f=flowNum[17];
                    break;
                case "S":
                    f=flowNum[18];
                    break;
                case "T":  
                    f=flowNum[19];
                    break;
            }
            return f;
        }

         /*******************************************************************
         * 根据字符串得出其转换为流动方向所得的符号（正负）
        * *****************************************************************/
        public string SToFDir(string FlowDirStr)
        {
            // Input that is not exactly one character gives no sign, which means positive.
            if (FlowDirStr.Length != 1)
            {
                return "";
            }
            string tmp = "";
            // Only "B" (either case) gives "-". "A" and every other single character give ""
            // (positive).
            switch (FlowDirStr.ToUpper())
            {
                case "A":
                    tmp = "";
                    break;
                case "B":
                    tmp = "-";
                    break;
            }

            return tmp;
        }

        /// <summary>
        /// CBVerColor and CBColor exclude each other. Checking one unchecks the other, which only
        /// runs that box's unchecked branch. The success message is shown before any colour is
        /// written.
        /// </summary>
        private void CBVerColor_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CBVerColor.CheckState == CheckState.Checked)
            {
                this.CBColor.Checked = false;
                this.CBVerColor.ForeColor = Color.Red;
                this.TextBoxRead3.Text = "\r\n顶点录入渐变数据成功!";
            }
            else
            {
                this.CBVerColor.ForeColor = Color.Black;
                // Unchecking only resets the colour; vertex colours already written stay as they
                // are.
                return;
            }


            int cr_normal = 0;
            int cg_normal = 0;
            int cb_normal = 0;
            int j;
            int channel = 1;

            //设置模块材质
            // An empty box, or one that holds no whole number, counts as 0.
            int cBegin, cEnd, ca_normal;
            int.TryParse(TBVerbegin.Text, out cBegin);
            int.TryParse(TBVerend.Text, out cEnd);
            int.TryParse(TBAlpha.Text, out ca_normal);

            // Values are kept within 0 to 255.
            cBegin = cBegin > 255 ? 255 : (cBegin < 0 ? 0 : cBegin);
            // The end value is clamped the same way, so a typed 300 becomes 255.
            cEnd = cEnd > 255 ? 255 : (cEnd < 0 ? 0 : cEnd);
            ca_normal = ca_normal > 255 ? 255 : (ca_normal < 0 ? 0 : ca_normal);

            // Always true at this point, because the unchecked case returned above.
            if (this.CBVerColor.Checked)
            {
                //循环模块
                for (int k = 0; k < SceneObjectsArr.Length; k++)
                {
                    // The loop stops at the first object with a null name (break, not continue),
                    // so no later object gets colours.
                    if (SceneObjectsArr[k].name == null)
                        break;
                    channel = 1;
                    // Each object's gradient starts again from cBegin on channel 1, red.
                    int c_color = cBegin;
                    //循环顶点
                    for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                    {
                        // c_color is incremented before use and wraps to cBegin on reaching cEnd,
                        // moving to the next channel (1 red, 2 green, 3 blue, then back to 1).
                        // With cBegin 0 and cEnd 3 the vertices get (1,0,0), (2,0,0), (0,0,0),
                        // (0,1,0), (0,2,0), (0,0,0), (0,0,1), and so on. If cEnd ≤ cBegin, every
                        // vertex wraps, and all colours stay at cBegin.
                        c_color++;
                        if (c_color >= cEnd)
                        {
                            c_color = cBegin;
                            channel++;
                            if (channel >= 4)
                                channel = 1;
                        }
                        // The two channels not being stepped stay at cBegin, not 0.
                        switch (channel)
                        {
                            case 1:
                                cr_normal = c_color;
                                cg_normal = cBegin;
                                cb_normal = cBegin;
                                break;
                            case 2:
                                cr_normal = cBegin;
                                cg_normal = c_color;
                                cb_normal = cBegin;
                                break;
                            case 3:
                                cr_normal = cBegin;
                                cg_normal = cBegin;
                                cb_normal = c_color;
                                break;
                        }

                        SceneObjectsArr[k].VerticesArr[j].c1 = cr_normal;
                        SceneObjectsArr[k].VerticesArr[j].c2 = cg_normal;
                        SceneObjectsArr[k].VerticesArr[j].c3 = cb_normal;
                        SceneObjectsArr[k].VerticesArr[j].c4 = ca_normal;
                    }

                    //默认状态下
                    if (SceneObjectsArr[k].name.Length >= 5)
                    {
                        String upper = "ENSOP".ToUpper();
                        String str_buf = SceneObjectsArr[k].name.Substring(0, 5).ToUpper();
                        if (string.Compare(str_buf, upper) == 0)
                        {
                            for (j = 0; j < SceneObjectsArr[k].VerticesNum; j++)
                            {
                                SceneObjectsArr[k].VerticesArr[j].c4 = 0;
                            }

                        }
                    }

                }

            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-and-backspace filter used by the other number boxes.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)8))
                e.Handled = true;
        }

        private void TBCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-and-backspace filter.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)8))
                e.Handled = true;
        }
 
       //预显示材质
        private void CBColor_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box unchecks CBVerColor, calls GetObjectColor, and writes the colour
            // report to the shared str and TextBoxRead3.
            if (this.CBColor.CheckState == CheckState.Checked)
            {
                this.CBVerColor.Checked = false;

                this.CBColor.ForeColor = Color.Red;

              //获取RGB颜色
                GetObjectColor();
            //显示信息
                str = "着色顶点:";
                str += "\r\n即将存入RGB颜色\r\n"
                                + "RED: " + RedTextBox.Text + "\r\n"
                                + "GREEN: " + GreenTextBox.Text + "\r\n"
                                + "BLUE: " + BlueTextBox.Text + "\r\n"
                                + "不透明度: " + AlphaTextBox.Text + " \r\n"
                                + "RGB颜色成功存入";
                str += "\r\n已存入点材质值";
                this.TextBoxRead3.Text = str;

            }
            else
            {
                this.CBColor.ForeColor = Color.Black;
            }
        }

        private void BtnShader1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-and-backspace filter.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)8))
                e.Handled = true;
        }

        private void BtnShader2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-and-backspace filter.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)8))
                e.Handled = true;
        }

        //CBGMC_Changed
        private void CBGMC_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CBGMC.CheckState == CheckState.Checked)
            {
                this.CBGMC.ForeColor = Color.Red;
            }
            else
            {
                this.CBGMC.ForeColor = Color.Black;
            }

            // BtnWriteFile is enabled only while at least one of the five output boxes is checked.
            // The same test is repeated in each of the five handlers, so a new output box has to
            // be added to all of them.
            if ((this.CBGMC.CheckState != CheckState.Checked) &&
                (this.CBDES.CheckState != CheckState.Checked) &&
                (this.GmbCheckBox.CheckState !=CheckState.Checked) &&
                (this.CobCheckBox .CheckState != CheckState.Checked)&&
                (this.CBCOT .CheckState != CheckState.Checked))
            {
                this.BtnWriteFile.Enabled = false;
            }
            else
            {
                this.BtnWriteFile.Enabled = true;

            }
        }

        private void CBGMB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.GmbCheckBox.CheckState == CheckState.Checked)
            {
                this.GmbCheckBox.ForeColor = Color.Red;
            }
            else
            {
                this.GmbCheckBox.ForeColor = Color.Black;
            }

            // The same five-box test as in CBGMC_CheckedChanged.
            if ((this.CBDES.CheckState != CheckState.Checked) &&
               (this.CBGMC.CheckState != CheckState.Checked) &&
                (this.GmbCheckBox.CheckState != CheckState.Checked )&&
                (this.CobCheckBox.CheckState != CheckState.Checked) &&
                (this.CBCOT.CheckState != CheckState.Checked))
            {
                this.BtnWriteFile.Enabled = false;
            }
            else
            {
                this.BtnWriteFile.Enabled = true;
            }
        }

         private void CBCOB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CobCheckBox.CheckState == CheckState.Checked)
            {
                this.CobCheckBox.ForeColor = Color.Red;
            }
            else
            {
                this.CobCheckBox.ForeColor = Color.Black;
            }

            // The same five-box test as in CBGMC_CheckedChanged.
            if ((this.CBGMC.CheckState != CheckState.Checked) &&
                (this.CBDES.CheckState != CheckState.Checked) &&
               (this.GmbCheckBox.CheckState != CheckState.Checked) &&
                (this.CobCheckBox.CheckState != CheckState.Checked)&&
                (this.CBCOT.CheckState != CheckState.Checked))
            {
                this.BtnWriteFile.Enabled = false;
            }
            else
            {
                this.BtnWriteFile.Enabled = true;
            }
        }

         private void CBCOBT_CheckedChanged(object sender, EventArgs e)
         {
             if (this.CBCOT.CheckState == CheckState.Checked)
             {
                 this.CBCOT.ForeColor = Color.Red;
             }
             else
             {
                 this.CBCOT.ForeColor = Color.Black;
             }

             // The same five-box test as in CBGMC_CheckedChanged.
             if ((this.CBGMC.CheckState != CheckState.Checked) &&
                 (this.CBDES.CheckState != CheckState.Checked) &&
                (this.GmbCheckBox.CheckState != CheckState.Checked) &&
                 (this.CobCheckBox.CheckState != CheckState.Checked)&&
                 (this.CBCOT.CheckState != CheckState.Checked))
             {
                 this.BtnWriteFile.Enabled = false;
             }
             else
             {
                 this.BtnWriteFile.Enabled = true;
             }
         }
         //CBGMC_Changed_END

        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {
            // Finds the first texture whose name, with its last four characters (an extension such
            // as ".bmp") removed, equals the typed text, ignoring case and outer spaces. For
            // example, "wall" matches "Wall.bmp". That entry is then selected in
            // checkedlistBoxTextures.
            string InputTextureName = TB_ShaderName.Text.Trim().ToUpper();
            string TempStr = "";
            int tempstrlen = 0;
            for (int i = 0; i < TexturesCount; i++)
            {
                tempstrlen = TexturesNames[i].Length;
                TempStr = TexturesNames[i].Trim().ToUpper().Substring(0, tempstrlen - 4);
                if (InputTextureName.Length == TempStr.Length && string.Compare(TempStr, InputTextureName) == 0)
                {
                    checkedlistBoxTextures.SelectedIndex = i;
                    break;                    
                }
            }
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this form.
            Application.Exit();       
        }

        //CBIndex_CheckedChanged
        private void CBIndex_CheckedChanged(object sender, EventArgs e)
        {
            // Only the colour changes here; checking and unchecking change nothing else.
            if (this.CBIndex.CheckState == CheckState.Checked)
            {
                this.CBIndex.ForeColor = Color.Red;
            }
            else
            {
                this.CBIndex.ForeColor = Color.Blue;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The file lives in the current working directory, not next to the program.
            String Directions_Path = System.IO.Directory.GetCurrentDirectory() + "\\" + "Directions.fzj";
            // Both branches end in CreateConfig, so Directions.fzj is always rebuilt when the form
            // loads. Any edits to it are lost.
            if (System.IO.File.Exists(Directions_Path))
            {
                System.IO.File.Delete(Directions_Path);
                CreateConfig(Directions_Path);
            }
            else
            {
                CreateConfig(Directions_Path);
            }

            // These index values assume the combo boxes already hold that many items; if they
            // don't, setting SelectedIndex throws.
            this.CBCutSize.SelectedIndex = 2;
            this.comboBoxShader.SelectedIndex = 1;
            this.comboBox_CMD.SelectedIndex = 0;
            this.TextBoxRead3.Text = "";
            this.TextBoxRead3.Text = this.ReaderMestr;

            // Called directly with null arguments to apply the button's normal look at startup, so
            // that handler must not use sender or e.
            BtnTwoSide_MouseLeave(null, null);
        }

        //new_shader
        public bool SetShaderAuto(int j, int type)
        {
            // Only types 100 (NORMAL) and 101 (COLORKEY) are accepted, and only for a shader index
            // in range. A shader whose TextureArg0 is negative is refused with false.
            if (j < 0 || j >= ShaderCount || type < 100 || type > 101)
            {
                return false;
            }
            if (ShadersArr[j].TextureArg0 < 0)
            {
                return false;
            }

            switch (type)
            {
                case 100:   //normal
                    ShadersArr[j].TextureArg1 = "NORMAL";
                    break;
                case 101:  //ColorKey
                    ShadersArr[j].TextureArg1 = "COLORKEY";
                    break;
            }

            return true;
        }

        
        /**************************************************************
         除去重贴图源
         * ************************************************************/
        public bool TexturesFlush()
        {
            // Removes repeated texture names and renumbers everything that points to them. It
            // builds the new name list and default shaders, maps each old texture index to its new
            // one in dataNum, and rewrites face and object shader indexes. It then replaces
            // ShadersArr entries and TexturesNames with the new set.
            int ii, jj;
            int tempflag = 0;
            TexturesNamesNew.Clear();

            // With no textures it returns false, after TexturesNamesNew has already been cleared.
            if (TexturesNames.Count == 0)
            {
                return false;
            }
            // The first name is always kept, even if it is "NONE".
            TexturesNamesNew.Add(TexturesNames[0]);

            // Each later name is compared exactly (case-sensitive) with all earlier names. It is
            // kept only on its first occurrence and if it is not "NONE" in any case.
            // ["a.bmp","b.bmp","a.bmp"] gives ["a.bmp","b.bmp"].
            for (ii = 1; ii < TexturesCount; ii++)
            {
                tempflag = 0;
                for (jj = 0; jj < ii; jj++)// 判断是否已经存在,0终止循环
                {
                    if (string.Compare(TexturesNames[ii], TexturesNames[jj]) == 0)//判断字符大小
                    {
                        tempflag = 1;
                        break;
                    }
                }
                string upper = "NONE".ToUpper();
                string upperName = "" + TexturesNames[ii].ToUpper();
                if (tempflag == 0 && upperName != upper)
                    TexturesNamesNew.Add(TexturesNames[ii]);

            }

            TexturesCountNew = TexturesNamesNew.Count;

            ShaderCountNew = TexturesCountNew;

            // dataNum has one entry for each old texture. For the example above, entry 2 gets
            // newnum 0, and oldnum is copied from ShadersArr[2].TextureArg0.
            dataNum = new DataNumber[TexturesNames.Count];

            // ShadersArrNew has one slot more than the new texture count. Only the first
            // TexturesCountNew slots get defaults.
            ShadersArrNew = new ShaderInfo[TexturesCountNew + 1];
            for (ii = 0; ii < ShaderCountNew; ii++)//减少贴图源
            {
                ShadersArrNew[ii].TextureArg0 = ii;
                ShadersArrNew[ii].TextureArg1 = "NORMAL";
                ShadersArrNew[ii].TwoSideArg0 = 1;
                ShadersArrNew[ii].BlendArg0 = "DISABLE";
                ShadersArrNew[ii].BlendArg1 = "1";
                ShadersArrNew[ii].BlendArg2 = "0";
                ShadersArrNew[ii].OpaqueArg0 = 1.0F;

            }


            //顶点对马盖新编号
            for (ii = 0; ii < TexturesCount; ii++)
            {
                for (jj = 0; jj < TexturesCountNew; jj++)
                {
                    if (string.Compare(TexturesNames[ii], TexturesNamesNew[jj]) == 0)//判断字符大小
                    {
                        dataNum[ii].oldnum = ShadersArr[ii].TextureArg0;
                        dataNum[ii].newnum = jj;
                        break;
                    }
                }
            }

            //面对马盖新编号
            for (int ss = 0; ss < SceneObjectsCount; ss++)
            {
                for (int tt = 0; tt < SceneObjectsArr[ss].FacesNum; tt++)
                {
                    // Any negative face index is normalised to -1. An index past dataNum is left
                    // as it is.
                    int index_tex = SceneObjectsArr[ss].FacesArr[tt].shaderIndex;
                    if (index_tex < 0)
                    {
                        SceneObjectsArr[ss].FacesArr[tt].shaderIndex = -1;
                        continue;
                    }

                    if(index_tex>=0&&index_tex<dataNum.Length)
                    {
                        // A face is rewritten only when its shader's old TextureArg0 differs from
                        // the new index. The object's TexIndex and IndexTex then take the last
                        // rewritten face's value.
                        if (dataNum[index_tex].oldnum != dataNum[index_tex].newnum)//是否需要设置
                        {
                            SceneObjectsArr[ss].FacesArr[tt].shaderIndex = dataNum[index_tex].newnum;
                            SceneObjectsArr[ss].TexIndex = SceneObjectsArr[ss].FacesArr[tt].shaderIndex;
                            DesSceneObjectsArr[ss].IndexTex = SceneObjectsArr[ss].FacesArr[tt].shaderIndex;
                        }
                    }

                }
            }
            // Array.Clear empties every entry but keeps the array's length. Only the first
            // ShaderCount entries are refilled with defaults below.
            Array.Clear(ShadersArr, 0, ShadersArr.Length);
            ShaderCount = TexturesCountNew;
            for (ii = 0; ii < ShaderCount; ii++)//设置默认值
            {
                //可能出现的错误
                if (ii >=ShaderCount
                    ||ii>=ShadersArr.Length
                    ||ii>=ShadersArrNew.Length)
                {
                    break;
                }

                ShadersArr[ii].TextureArg0 = ShadersArrNew[ii].TextureArg0;
                ShadersArr[ii].TextureArg1 = "NORMAL";
                ShadersArr[ii].TwoSideArg0 = 1;
                ShadersArr[ii].BlendArg0 = "DISABLE";
                ShadersArr[ii].BlendArg1 = "1";
                ShadersArr[ii].BlendArg2 = "0";
                ShadersArr[ii].OpaqueArg0 = 1.0F;

            }

            // The old names are replaced with the deduplicated list. The shared str field is used
            // as a scratch variable here.
            TexturesNames.Clear();
            TexturesCount = TexturesCountNew;
            ShaderCount = TexturesCount;

            for (ii = 0; ii < TexturesCountNew; ii++)
            {
                str = TexturesNamesNew[ii];
                TexturesNames.Add(str);
            }

            return true;
        }

       /* 
        * 功能：截取一个列表中重复项目
        */
        public static void Purge(ref List<int> needToPurge)
        {
            // Removes later duplicates in place and keeps the first occurrence of each value in
            // its original order. For example, [3,1,3,3,2] becomes [3,1,2].
            for (int i = 0; i < needToPurge.Count - 1; i++)
            {
                int temp = needToPurge[i];
                for (int j = i + 1; j < needToPurge.Count; j++)
                {
                    if (temp.CompareTo(needToPurge[j]) == 0)
                    {
                        needToPurge.RemoveAt(j);
                        // Stepping j back after RemoveAt makes sure the element that shifted into
                        // slot j is checked too.
                        j--;
                    }
                }
            }

        }

        private void CBConfig_CheckedChanged(object sender, EventArgs e)
        {
            // The output box is cleared on every change, whether the box was checked or unchecked.
            this.TextBoxRead3.Text = "";
            if (this.CBConfig.CheckState == CheckState.Checked)
            {
                this.CBConfig.ForeColor = Color.Red;
            }
            else
            {
                this.CBConfig.ForeColor = Color.Teal;
            }
            // Without an existing GMB file nothing else runs, not even the RealModNum update.
            if (!File.Exists(fileNameGMB))
            {
                TextBoxRead3.Text += "\r\n请先载入GMB文件!";
                return;
            }


            // The config path replaces the last three characters of the GMB path, so "map.gmb"
            // becomes "map.fzj".
            fileConfig = fileNameGMB.Substring(0, fileNameGMB.Length - 3) + "fzj";

            if (this.CBConfig.Checked)
            {
                this.CBConfig.ForeColor = Color.Red;
                //创建配置文件
                if (!File.Exists(fileConfig))
                {
                    // A missing config is first created and read here, so on this path ReadConfig
                    // runs twice.
                    CreateConfig(fileConfig);
                    ReadConfig(fileConfig);
                    Thread.Sleep(15);
                }

                // ForceConfig below runs even when this read fails, and the success message is
                // shown only when it succeeds.
                bool configRead = ReadConfig(fileConfig);
                if (!configRead)
                {
                    TextBoxRead3.Text += "配置读取失败!";
                }

                Thread.Sleep(15);
                ForceConfig();

                Thread.Sleep(30);

                if (configRead)
                {
                    this.TextBoxRead3.Text = "\r\n\r\n\r\n配置数据成功读取!";
                }
      
            }
            // This runs whenever the GMB file exists, including when the box has just been
            // unchecked.
            RealModNum = this.ModelCheckedList.Items.Count;
        }

        private void trackBarOpaque_Scroll(object sender, EventArgs e)
        {
            // The track bar position is turned into a 0–1 fraction of its maximum. A value of 50
            // out of 100 shows "0.5".
            float alpha_weight = (float)trackBarOpaque.Value / trackBarOpaque.Maximum;

            textBoxOpaque.Text = alpha_weight.ToString();
        }


        //CBFileReset_CheckedChanged
        private void CBFileReset_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CBDES.CheckState == CheckState.Checked)
            {
                this.CBDES.ForeColor = Color.Red;
            }
            else
            {
                this.CBDES.ForeColor = Color.Black;
            }

            // The same five-box test that enables or disables BtnWriteFile.
            if ((this.CBDES.CheckState != CheckState.Checked) &&
                (this.CBGMC.CheckState != CheckState.Checked) &&
                (this.GmbCheckBox.CheckState != CheckState.Checked)&&
                (this.CobCheckBox.CheckState != CheckState.Checked)&&
                (this.CBCOT .CheckState != CheckState.Checked))
            {
                this.BtnWriteFile.Enabled = false;
            }
            else
            {
                this.BtnWriteFile.Enabled = true;
            }
        }

        //CBFileReset_CheckedChanged_END
        
       /*
        * 功能：查找贴图索引
        * *************/
        public int GetTexIndex(string str)
        {
            // A linear search that ignores case. It returns the first matching index, or -1 if no
            // name matches.
            int index = -1;
            for (int k = 0; k < TexturesCount; k++)
            {
                if (string.Compare(TexturesNames[k].ToUpper(), str.ToUpper()) == 0)
                {
                    index = k;
                    break;
                }
            }
            return index;
        }
       /*
        * 功能：设置模块贴图流动方式（横向速度与纵向速度）
        * 参数：
        *          @ObjectIndex 模块索引
        *          @TextureX    横轴速度
        *          @TextureY    纵轴速度     
        * **/
        public bool SetObjTexFlow(int ObjectIndex, float TextureX, float TextureY)
        {
            // Returns false for an index outside 0 to SceneObjectsCount-1. Otherwise it turns flow
            // on and stores both speeds.
            if (ObjectIndex < 0 || ObjectIndex >= SceneObjectsCount)
            {
                return false;
            }

            DesSceneObjectsArr[ObjectIndex].TexSwitch = 1.0F;
            DesSceneObjectsArr[ObjectIndex].TexX = TextureX;
            DesSceneObjectsArr[ObjectIndex].TexY = TextureY;

            return true;
        }
    

        /*功能：鼠标右键显示模块贴图流动配置窗口*/
        private void checkedlistBoxTextures_MouseDown(object sender, MouseEventArgs e)
        {
            // ModList is cleared on every mouse press, before any checks. The range check and
            // TextEditSetData use checkedlistBoxShader's selection, not the texture list's.
            ModList.Clear();
            int Tnum = this.checkedlistBoxShader.SelectedIndex;

            if (Tnum >= 0 && Tnum < TexturesCount)
            {
                this.TextEditSetData(Tnum);//鼠标左键赋值
            }
            else
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // Only one flow window stays open: the previous one is disposed before a new one
                // is created.
                if (this.Formtex != null)
                {
                    Formtex.Dispose();
                    Formtex.Close();
                }
                Formtex = new Form_CLBTextureInfo();
                // IndexFromPoint returns -1 when the click is not on an item, and in that case no
                // window is shown.
                int whichone = checkedlistBoxTextures.IndexFromPoint(e.Location);
                            

                if (whichone != -1) //被点击的是CheckedListBox的item
                {
                    checkedlistBoxTextures.SelectedIndex = whichone; //选中被点击的item

                    string TexName = TexturesNames[whichone];//获取贴图名
                    float Flow_switch = 1.0F;
                    float Flow_x = 0.0F;
                    float Flow_y = 0.0F;

                    List<string> ModInfoList = new List<string>();

                   

                    for (int k = 0; k < SceneObjectsCount; k++)
                    {
                        // An object counts as using the texture when its first face's shader index
                        // equals the clicked row. Objects with no faces are skipped.
                        if (SceneObjectsArr[k].FacesNum < 1) { continue; }
                        int shader_index = SceneObjectsArr[k].FacesArr[0].shaderIndex;
                        if (shader_index >= 0 && shader_index < ShaderCount)
                        {
                            if (whichone == shader_index)
                            {
                                // Each entry reads "index->name◆vertices◆faces", for example
                                // "3->wall◆24◆12".
                                ModInfoList.Add(k.ToString() + "->"+SceneObjectsArr[k].name+"◆"+ SceneObjectsArr[k].VerticesNum.ToString()+"◆"+SceneObjectsArr[k].FacesNum.ToString());
                                ModList.Add(k);
                            }
                        }
                    }
                    if (ModInfoList.Count < 1)
                    {
                        this.TextBoxRead3.Text = "当前贴图未使用";
                    }

                    // The flow values shown come from the first matching object. With no match,
                    // the defaults (switch 1, X 0, Y 0) are shown.
                    if (ModList.Count > 0)
                    {
                        Flow_switch = DesSceneObjectsArr[ModList[0]].TexSwitch;
                        Flow_x = DesSceneObjectsArr[ModList[0]].TexX;
                        Flow_y = DesSceneObjectsArr[ModList[0]].TexY;
                    }

                    Formtex.SetData(TexName, Flow_switch, Flow_x, Flow_y, ModInfoList);

                    Point pt = System.Windows.Forms.Control.MousePosition;
                    // Places the window 100 pixels to the right of the cursor and 200 pixels above
                    // it.
                    Formtex.Location = new Point(pt.X + 100, pt.Y - 200);

                    Formtex.Show();
                }
            }
        }

     /*  功能：清除贴图流动速度,不包括终端模块编辑选項
    * **/
        public bool ClearTextFlow()
        {

            // Sets TexSwitch, TexX and TexY to 0 on every DesSceneObjectsArr entry and leaves all
            // other fields as they are. Messages are appended to TextBoxRead3, not written over
            // it.
            if (DesSceneObjectsArr == null)
            {
                this.TextBoxRead3.Text += "空缓存，无法操作!";
                return false;
            }
            if (DesSceneObjectsArr.Length < 1 || DesSceneObjectsArr == null)
            {
                this.TextBoxRead3.Text += "流动参数清除失败!";
                return false;
            }

            for (int k = 0; k < DesSceneObjectsArr.Length; k++)
            {
                DesSceneObjectsArr[k].TexSwitch =0.0F;
                DesSceneObjectsArr[k].TexX =0.0F;
                DesSceneObjectsArr[k].TexY = 0.0F;
            }
            this.TextBoxRead3.Text += "流动参数成功清除!";

            return true;
        }

    }//out class




 }//Out namespace
