/*
 * Scales a weapon model in place. The first button puts a chosen *.GMB path into a read-only box.
 * The second button checks the factor and the file, then loads the GMB into Form1's shared static
 * model arrays with METEORMODEL.ReadGMBData. It multiplies each vertex's x, y and z by the factor
 * and writes the same path with WriteGMB. Because the arrays are shared, whatever model Form1 held
 * before is replaced, and fileNameGMB is left naming the weapon file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GMB编辑工具
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 武器倍化工具: reads a weapon GMB with ReadGMBData, multiplies every vertex position by
        /// the factor and writes the GMB back with WriteGMB. It loads into Form1's shared model
        /// arrays and names it in fileNameGMB, as the gmb/gmc conversions do.
        /// </summary>
        public class Weapon : Form
        {
            private System.ComponentModel.IContainer components = null;
            private System.Windows.Forms.Button BtnOpenWeapon;
            private System.Windows.Forms.TextBox TB_WeaponFile;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.TextBox TB_Factor;
            private System.Windows.Forms.Button BtnScale;
            private System.Windows.Forms.Label LB_Result;

            public Weapon()
            {
                InitializeComponent();
            }

            private void BtnOpenWeapon_Click(object sender, EventArgs e)
            {
                OpenFileDialog OpenDlg = new OpenFileDialog();
                OpenDlg.Filter = "GMB文件(*.GMB)|*.GMB";
                if (OpenDlg.ShowDialog() == DialogResult.OK)
                {
                    TB_WeaponFile.Text = OpenDlg.FileName;
                }
            }

            private void BtnScale_Click(object sender, EventArgs e)
            {
                float factor;
                // TryParse fails on text such as "abc", and a factor of 0 or below is refused as
                // well; in either case nothing is read or written.
                if (!float.TryParse(TB_Factor.Text.Trim(), out factor) || factor <= 0)
                {
                    MessageBox.Show("倍数必须是大于0的数字!");
                    return;
                }
                string path = TB_WeaponFile.Text;
                // An empty box, before any file has been picked, also fails this check.
                if (!File.Exists(path))
                {
                    MessageBox.Show("请选择武器GMB文件!");
                    return;
                }
                METEORMODEL WeaponMod = new METEORMODEL();
                // ReadGMBData appends to TexturesNames, which WriteGMB writes.
                TexturesNames.Clear();
                fileNameGMB = path;
                WeaponMod.ReadGMBData(path);
                for (int i = 0; i < SceneObjectsCount; i++)
                {
                    // The null test sits in the loop condition, so an object without a vertex
                    // array is skipped rather than indexed. For example, factor 2 turns the vertex
                    // (1, 2, 30) into (2, 4, 60).
                    for (int j = 0; j < SceneObjectsArr[i].VerticesNum && SceneObjectsArr[i].VerticesArr != null; j++)
                    {
                        SceneObjectsArr[i].VerticesArr[j].x *= factor;
                        SceneObjectsArr[i].VerticesArr[j].y *= factor;
                        SceneObjectsArr[i].VerticesArr[j].z *= factor;
                    }
                }
                // WriteGMB overwrites the file that was read; there is no separate output path.
                WeaponMod.WriteGMB(path);
                LB_Result.Text = "已倍化 x" + factor.ToString() + ": " + path;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.BtnOpenWeapon = new System.Windows.Forms.Button();
                this.TB_WeaponFile = new System.Windows.Forms.TextBox();
                this.label1 = new System.Windows.Forms.Label();
                this.TB_Factor = new System.Windows.Forms.TextBox();
                this.BtnScale = new System.Windows.Forms.Button();
                this.LB_Result = new System.Windows.Forms.Label();
                this.SuspendLayout();
                // 
                // BtnOpenWeapon
                // 
                this.BtnOpenWeapon.Location = new System.Drawing.Point(8, 8);
                this.BtnOpenWeapon.Name = "BtnOpenWeapon";
                this.BtnOpenWeapon.Size = new System.Drawing.Size(100, 25);
                this.BtnOpenWeapon.TabIndex = 0;
                this.BtnOpenWeapon.Text = "选择武器GMB";
                this.BtnOpenWeapon.UseVisualStyleBackColor = true;
                this.BtnOpenWeapon.Click += new System.EventHandler(this.BtnOpenWeapon_Click);
                // 
                // TB_WeaponFile
                // 
                this.TB_WeaponFile.Location = new System.Drawing.Point(116, 10);
                this.TB_WeaponFile.Name = "TB_WeaponFile";
                this.TB_WeaponFile.ReadOnly = true;
                this.TB_WeaponFile.Size = new System.Drawing.Size(260, 21);
                this.TB_WeaponFile.TabIndex = 1;
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new System.Drawing.Point(8, 48);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(35, 12);
                this.label1.TabIndex = 2;
                this.label1.Text = "倍数:";
                // 
                // TB_Factor
                // 
                this.TB_Factor.Location = new System.Drawing.Point(52, 44);
                this.TB_Factor.Name = "TB_Factor";
                this.TB_Factor.Size = new System.Drawing.Size(80, 21);
                this.TB_Factor.TabIndex = 3;
                this.TB_Factor.Text = "1.5";
                // 
                // BtnScale
                // 
                this.BtnScale.Location = new System.Drawing.Point(144, 42);
                this.BtnScale.Name = "BtnScale";
                this.BtnScale.Size = new System.Drawing.Size(100, 25);
                this.BtnScale.TabIndex = 4;
                this.BtnScale.Text = "倍化";
                this.BtnScale.UseVisualStyleBackColor = true;
                this.BtnScale.Click += new System.EventHandler(this.BtnScale_Click);
                // 
                // LB_Result
                // 
                this.LB_Result.Location = new System.Drawing.Point(8, 76);
                this.LB_Result.Name = "LB_Result";
                this.LB_Result.Size = new System.Drawing.Size(368, 36);
                this.LB_Result.TabIndex = 5;
                // 
                // Weapon
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(384, 120);
                this.Controls.Add(this.BtnOpenWeapon);
                this.Controls.Add(this.TB_WeaponFile);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.TB_Factor);
                this.Controls.Add(this.BtnScale);
                this.Controls.Add(this.LB_Result);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.MaximizeBox = false;
                this.Name = "Weapon";
                this.Text = "武器倍化工具";
                this.ResumeLayout(false);
                this.PerformLayout();

            }
        }
    }
}
