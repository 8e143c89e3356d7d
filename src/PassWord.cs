/*
 * A Windows Forms dialog shows a fixed notice in a read-only text box, three multiple-choice
 * questions as radio buttons in three panels, an agreement check box and a request button. The
 * button starts disabled and is enabled only while the check box is ticked. Clicking it checks
 * whether one particular option is picked in each of the three groups, then shows one of two
 * message boxes and, on success, replaces the notice text. InitializeComponent, called by the
 * constructor, sets up all the layout and event wiring.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GMB编辑工具
{
    public class PassWord : System.Windows.Forms.Form
    {
        public PassWord()
        {
            InitializeComponent();
        }

        private void PassWord_Load(object sender, EventArgs e)
        {
            string txt = @"免责声明：编辑器旨在减免地图制作中繁琐操作，编辑器的诞生也是为了方便热衷于地图制作玩家而做，并非执意阻挠阁下,但其中有些自己吃不到，而把整个锅都砸掉的伪星迷,本人一直对这类人深恶痛绝,因此对部分功能设置为VIP,望有心为之士能给予理解，加本人微信确认，再付款! 

-EVBETIX";
            this.TB_WPassWord.Text = txt;
        }

        private void BtnPassWord_Click(object sender, EventArgs e)
        {
            string txt = @"请加烛火OP QQ: 10000001，若土豪大佬需制功能，请与作者相商！";

            // Each panel is its own radio group, so at most one option per question can be
            // checked. The test passes only when B, D and C are picked in questions 1, 2 and 3;
            // for example, choosing A in question 1 fails whatever the other answers are.
            bool f1 = this.RB_AB.Checked;
            bool f2 = this.RB_BD.Checked;
            bool f3 = this.RB_CC.Checked;
            if (f1 && f2 && f3)
            {
                MessageBox.Show("符合开通VIP的条件，请联系烛火OP QQ：10000001!", "提示");
                this.TB_WPassWord.Text = txt;
            }
            else
            {
                MessageBox.Show("问题回答错误,您暂时不符合开通VIP的条件，请联系烛火OP QQ：10000001 知其详情!", "提示");
            }
        }

        private void CB_Agree_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the check box state onto the button, which the designer creates disabled, so
            // a request can only be sent while the terms are ticked.
            if (this.CB_Agree.Checked)
            {
                this.BtnPassWord.Enabled = true;
            }
            else
            {
                this.BtnPassWord.Enabled = false;
            }
        }

        #region 代码
        private System.ComponentModel.IContainer components = null;

        //释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RB_AD = new System.Windows.Forms.RadioButton();
            this.RB_AC = new System.Windows.Forms.RadioButton();
            this.RB_AB = new System.Windows.Forms.RadioButton();
            this.RB_AA = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.RB_BD = new System.Windows.Forms.RadioButton();
            this.RB_BC = new System.Windows.Forms.RadioButton();
            this.RB_BB = new System.Windows.Forms.RadioButton();
            this.RB_BA = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.RB_CD = new System.Windows.Forms.RadioButton();
            this.RB_CC = new System.Windows.Forms.RadioButton();
            this.RB_CB = new System.Windows.Forms.RadioButton();
            this.RB_CA = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.BtnPassWord = new System.Windows.Forms.Button();
            this.TB_WPassWord = new System.Windows.Forms.TextBox();
            this.CB_Agree = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(31, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "1.阁下真心为之?";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RB_AD);
            this.panel1.Controls.Add(this.RB_AC);
            this.panel1.Controls.Add(this.RB_AB);
            this.panel1.Controls.Add(this.RB_AA);
            this.panel1.Location = new System.Drawing.Point(21, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 48);
            this.panel1.TabIndex = 1;
            // 
            // RB_AD
            // 
            this.RB_AD.AutoSize = true;
            this.RB_AD.ForeColor = System.Drawing.Color.Purple;
            this.RB_AD.Location = new System.Drawing.Point(303, 15);
            this.RB_AD.Name = "RB_AD";
            this.RB_AD.Size = new System.Drawing.Size(83, 16);
            this.RB_AD.TabIndex = 5;
            this.RB_AD.TabStop = true;
            this.RB_AD.Text = "D.思弓援缴";
            this.RB_AD.UseVisualStyleBackColor = true;
            // 
            // RB_AC
            // 
            this.RB_AC.AutoSize = true;
            this.RB_AC.ForeColor = System.Drawing.Color.Purple;
            this.RB_AC.Location = new System.Drawing.Point(208, 15);
            this.RB_AC.Name = "RB_AC";
            this.RB_AC.Size = new System.Drawing.Size(83, 16);
            this.RB_AC.TabIndex = 4;
            this.RB_AC.TabStop = true;
            this.RB_AC.Text = "C.若即若离";
            this.RB_AC.UseVisualStyleBackColor = true;
            // 
            // RB_AB
            // 
            this.RB_AB.AutoSize = true;
            this.RB_AB.ForeColor = System.Drawing.Color.Purple;
            this.RB_AB.Location = new System.Drawing.Point(113, 15);
            this.RB_AB.Name = "RB_AB";
            this.RB_AB.Size = new System.Drawing.Size(83, 16);
            this.RB_AB.TabIndex = 3;
            this.RB_AB.TabStop = true;
            this.RB_AB.Text = "B.心如磐石";
            this.RB_AB.UseVisualStyleBackColor = true;
            // 
            // RB_AA
            // 
            this.RB_AA.AutoSize = true;
            this.RB_AA.ForeColor = System.Drawing.Color.Purple;
            this.RB_AA.Location = new System.Drawing.Point(18, 15);
            this.RB_AA.Name = "RB_AA";
            this.RB_AA.Size = new System.Drawing.Size(83, 16);
            this.RB_AA.TabIndex = 2;
            this.RB_AA.TabStop = true;
            this.RB_AA.Text = "A.闻风而动";
            this.RB_AA.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RB_BD);
            this.panel2.Controls.Add(this.RB_BC);
            this.panel2.Controls.Add(this.RB_BB);
            this.panel2.Controls.Add(this.RB_BA);
            this.panel2.Location = new System.Drawing.Point(21, 114);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(400, 48);
            this.panel2.TabIndex = 7;
            // 
            // RB_BD
            // 
            this.RB_BD.AutoSize = true;
            this.RB_BD.ForeColor = System.Drawing.Color.Purple;
            this.RB_BD.Location = new System.Drawing.Point(303, 15);
            this.RB_BD.Name = "RB_BD";
            this.RB_BD.Size = new System.Drawing.Size(83, 16);
            this.RB_BD.TabIndex = 5;
            this.RB_BD.TabStop = true;
            this.RB_BD.Text = "D.心鉴日月";
            this.RB_BD.UseVisualStyleBackColor = true;
            // 
            // RB_BC
            // 
            this.RB_BC.AutoSize = true;
            this.RB_BC.ForeColor = System.Drawing.Color.Purple;
            this.RB_BC.Location = new System.Drawing.Point(208, 15);
            this.RB_BC.Name = "RB_BC";
            this.RB_BC.Size = new System.Drawing.Size(83, 16);
            this.RB_BC.TabIndex = 4;
            this.RB_BC.TabStop = true;
            this.RB_BC.Text = "C.反穿皮袄";
            this.RB_BC.UseVisualStyleBackColor = true;
            // 
            // RB_BB
            // 
            this.RB_BB.AutoSize = true;
            this.RB_BB.ForeColor = System.Drawing.Color.Purple;
            this.RB_BB.Location = new System.Drawing.Point(113, 15);
            this.RB_BB.Name = "RB_BB";
            this.RB_BB.Size = new System.Drawing.Size(83, 16);
            this.RB_BB.TabIndex = 3;
            this.RB_BB.TabStop = true;
            this.RB_BB.Text = "B.眼高手低";
            this.RB_BB.UseVisualStyleBackColor = true;
            // 
            // RB_BA
            // 
            this.RB_BA.AutoSize = true;
            this.RB_BA.ForeColor = System.Drawing.Color.Purple;
            this.RB_BA.Location = new System.Drawing.Point(18, 15);
            this.RB_BA.Name = "RB_BA";
            this.RB_BA.Size = new System.Drawing.Size(83, 16);
            this.RB_BA.TabIndex = 2;
            this.RB_BA.TabStop = true;
            this.RB_BA.Text = "A.举棋不定";
            this.RB_BA.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(31, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(214, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "2.首丘执夙愿,力驱而神往?";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.RB_CD);
            this.panel3.Controls.Add(this.RB_CC);
            this.panel3.Controls.Add(this.RB_CB);
            this.panel3.Controls.Add(this.RB_CA);
            this.panel3.Location = new System.Drawing.Point(21, 185);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 48);
            this.panel3.TabIndex = 9;
            // 
            // RB_CD
            // 
            this.RB_CD.AutoSize = true;
            this.RB_CD.ForeColor = System.Drawing.Color.Purple;
            this.RB_CD.Location = new System.Drawing.Point(303, 15);
            this.RB_CD.Name = "RB_CD";
            this.RB_CD.Size = new System.Drawing.Size(71, 16);
            this.RB_CD.TabIndex = 5;
            this.RB_CD.TabStop = true;
            this.RB_CD.Text = "D.五爪峰";
            this.RB_CD.UseVisualStyleBackColor = true;
            // 
            // RB_CC
            // 
            this.RB_CC.AutoSize = true;
            this.RB_CC.ForeColor = System.Drawing.Color.Purple;
            this.RB_CC.Location = new System.Drawing.Point(208, 15);
            this.RB_CC.Name = "RB_CC";
            this.RB_CC.Size = new System.Drawing.Size(71, 16);
            this.RB_CC.TabIndex = 4;
            this.RB_CC.TabStop = true;
            this.RB_CC.Text = "C.四方阵";
            this.RB_CC.UseVisualStyleBackColor = true;
            // 
            // RB_CB
            // 
            this.RB_CB.AutoSize = true;
            this.RB_CB.ForeColor = System.Drawing.Color.Purple;
            this.RB_CB.Location = new System.Drawing.Point(113, 15);
            this.RB_CB.Name = "RB_CB";
            this.RB_CB.Size = new System.Drawing.Size(71, 16);
            this.RB_CB.TabIndex = 3;
            this.RB_CB.TabStop = true;
            this.RB_CB.Text = "B.洛阳城";
            this.RB_CB.UseVisualStyleBackColor = true;
            // 
            // RB_CA
            // 
            this.RB_CA.AutoSize = true;
            this.RB_CA.ForeColor = System.Drawing.Color.Purple;
            this.RB_CA.Location = new System.Drawing.Point(18, 15);
            this.RB_CA.Name = "RB_CA";
            this.RB_CA.Size = new System.Drawing.Size(71, 16);
            this.RB_CA.TabIndex = 2;
            this.RB_CA.TabStop = true;
            this.RB_CA.Text = "A.秦皇陵";
            this.RB_CA.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(31, 165);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(188, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "3.流星蝴蝶剑单挑地图?";
            // 
            // BtnPassWord
            // 
            this.BtnPassWord.Enabled = false;
            this.BtnPassWord.Font = new System.Drawing.Font("隶书", 24.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnPassWord.ForeColor = System.Drawing.Color.Red;
            this.BtnPassWord.Location = new System.Drawing.Point(12, 418);
            this.BtnPassWord.Name = "BtnPassWord";
            this.BtnPassWord.Size = new System.Drawing.Size(408, 106);
            this.BtnPassWord.TabIndex = 10;
            this.BtnPassWord.Text = "申请权限(*VIP*)";
            this.BtnPassWord.UseVisualStyleBackColor = true;
            this.BtnPassWord.Click += new System.EventHandler(this.BtnPassWord_Click);
            // 
            // TB_WPassWord
            // 
            this.TB_WPassWord.Font = new System.Drawing.Font("隶书", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TB_WPassWord.Location = new System.Drawing.Point(24, 245);
            this.TB_WPassWord.Multiline = true;
            this.TB_WPassWord.Name = "TB_WPassWord";
            this.TB_WPassWord.ReadOnly = true;
            this.TB_WPassWord.Size = new System.Drawing.Size(397, 139);
            this.TB_WPassWord.TabIndex = 12;
            // 
            // CB_Agree
            // 
            this.CB_Agree.AutoSize = true;
            this.CB_Agree.Location = new System.Drawing.Point(34, 396);
            this.CB_Agree.Name = "CB_Agree";
            this.CB_Agree.Size = new System.Drawing.Size(144, 16);
            this.CB_Agree.TabIndex = 14;
            this.CB_Agree.Text = "已经阅读完条款并同意";
            this.CB_Agree.UseVisualStyleBackColor = true;
            this.CB_Agree.CheckedChanged += new System.EventHandler(this.CB_Agree_CheckedChanged);
            // 
            // PassWord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 533);
            this.Controls.Add(this.CB_Agree);
            this.Controls.Add(this.BtnPassWord);
            this.Controls.Add(this.TB_WPassWord);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "PassWord";
            this.Text = "VIP办理";
            this.Load += new System.EventHandler(this.PassWord_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton RB_AD;
        private System.Windows.Forms.RadioButton RB_AC;
        private System.Windows.Forms.RadioButton RB_AB;
        private System.Windows.Forms.RadioButton RB_AA;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton RB_BD;
        private System.Windows.Forms.RadioButton RB_BC;
        private System.Windows.Forms.RadioButton RB_BB;
        private System.Windows.Forms.RadioButton RB_BA;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton RB_CD;
        private System.Windows.Forms.RadioButton RB_CC;
        private System.Windows.Forms.RadioButton RB_CB;
        private System.Windows.Forms.RadioButton RB_CA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BtnPassWord;
        private System.Windows.Forms.TextBox TB_WPassWord;
        private System.Windows.Forms.CheckBox CB_Agree;
        #endregion
    }


}
