/*
 * Fills a fixed tool window with one texture's name and a three-column list of the models that use
 * it, and holds flow settings for the caller to read back. SetData loads the list, the flow
 * checkbox and both spinners, and the user may then change them. GetData turns the controls'
 * current state into a ★-joined string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GMB编辑工具
{
    /// <summary>
    /// Texture popup: shows one texture and the models that use it, as checkedlistBoxTextures_MouseDown
    /// sends them, and lets the user edit their texture flow, which Ctrl+M reads through GetData.
    /// </summary>
    public class Form_CLBTextureInfo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox TB_TexName;
        private System.Windows.Forms.ListView LV_Models;
        private System.Windows.Forms.ColumnHeader columnModel;
        private System.Windows.Forms.ColumnHeader columnVertices;
        private System.Windows.Forms.ColumnHeader columnFaces;
        private System.Windows.Forms.CheckBox CB_Flow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NUD_FlowX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown NUD_FlowY;

        /// <summary>
        /// Set by SetData and never cleared, so GetData returns nothing until the form has been
        /// filled at least once.
        /// </summary>
        bool hasData = false;

        public Form_CLBTextureInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each models line reads "index->name◆vertex count◆face count".
        /// </summary>
        public void SetData(string texName, float flowSwitch, float flowX, float flowY, List<string> models)
        {
            TB_TexName.Text = texName;
            LV_Models.Items.Clear();
            for (int i = 0; i < models.Count; i++)
            {
                // Each ◆ piece fills one column in order, so "3->box◆24◆12" gives the model,
                // vertex and face cells.
                LV_Models.Items.Add(new ListViewItem(models[i].Split('◆')));
            }
            // Any non-zero switch, negative ones included, ticks the box.
            CB_Flow.Checked = flowSwitch != 0;
            NUD_FlowX.Value = (decimal)flowX;
            NUD_FlowY.Value = (decimal)flowY;
            hasData = true;
        }

        /// <summary>
        /// "switch★X★Y" while the flow is on, "" while it is off or before SetData.
        /// </summary>
        public string GetData()
        {
            if (!hasData || !CB_Flow.Checked)
            {
                return "";
            }
            // The switch is always written as 1, whatever number SetData received, because only a
            // ticked box reaches this line.
            return "1★" + NUD_FlowX.Value.ToString() + "★" + NUD_FlowY.Value.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both spinners take three decimal places between -100000 and 100000; the lower bound is a
        /// decimal built with its sign bit set.
        /// </summary>
        private void InitializeComponent()
        {
            this.TB_TexName = new System.Windows.Forms.TextBox();
            this.LV_Models = new System.Windows.Forms.ListView();
            this.columnModel = new System.Windows.Forms.ColumnHeader();
            this.columnVertices = new System.Windows.Forms.ColumnHeader();
            this.columnFaces = new System.Windows.Forms.ColumnHeader();
            this.CB_Flow = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.NUD_FlowX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.NUD_FlowY = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowY)).BeginInit();
            this.SuspendLayout();
            // 
            // TB_TexName
            // 
            this.TB_TexName.Location = new System.Drawing.Point(8, 8);
            this.TB_TexName.Name = "TB_TexName";
            this.TB_TexName.ReadOnly = true;
            this.TB_TexName.Size = new System.Drawing.Size(320, 21);
            this.TB_TexName.TabIndex = 0;
            // 
            // LV_Models
            // 
            this.LV_Models.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnModel,
            this.columnVertices,
            this.columnFaces});
            this.LV_Models.FullRowSelect = true;
            this.LV_Models.GridLines = true;
            this.LV_Models.Location = new System.Drawing.Point(8, 36);
            this.LV_Models.Name = "LV_Models";
            this.LV_Models.Size = new System.Drawing.Size(320, 260);
            this.LV_Models.TabIndex = 1;
            this.LV_Models.View = System.Windows.Forms.View.Details;
            // 
            // columnModel
            // 
            this.columnModel.Text = "模型";
            this.columnModel.Width = 180;
            // 
            // columnVertices
            // 
            this.columnVertices.Text = "点数";
            this.columnVertices.Width = 60;
            // 
            // columnFaces
            // 
            this.columnFaces.Text = "面数";
            this.columnFaces.Width = 60;
            // 
            // CB_Flow
            // 
            this.CB_Flow.AutoSize = true;
            this.CB_Flow.Location = new System.Drawing.Point(8, 308);
            this.CB_Flow.Name = "CB_Flow";
            this.CB_Flow.Size = new System.Drawing.Size(72, 16);
            this.CB_Flow.TabIndex = 2;
            this.CB_Flow.Text = "贴图流动";
            this.CB_Flow.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 310);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "X:";
            // 
            // NUD_FlowX
            // 
            this.NUD_FlowX.DecimalPlaces = 3;
            this.NUD_FlowX.Location = new System.Drawing.Point(116, 306);
            this.NUD_FlowX.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.NUD_FlowX.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.NUD_FlowX.Name = "NUD_FlowX";
            this.NUD_FlowX.Size = new System.Drawing.Size(80, 21);
            this.NUD_FlowX.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 310);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "Y:";
            // 
            // NUD_FlowY
            // 
            this.NUD_FlowY.DecimalPlaces = 3;
            this.NUD_FlowY.Location = new System.Drawing.Point(230, 306);
            this.NUD_FlowY.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.NUD_FlowY.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.NUD_FlowY.Name = "NUD_FlowY";
            this.NUD_FlowY.Size = new System.Drawing.Size(80, 21);
            this.NUD_FlowY.TabIndex = 6;
            // 
            // Form_CLBTextureInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 336);
            this.Controls.Add(this.TB_TexName);
            this.Controls.Add(this.LV_Models);
            this.Controls.Add(this.CB_Flow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NUD_FlowX);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NUD_FlowY);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_CLBTextureInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "贴图信息 (Ctrl+M 录入流动参数)";
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
