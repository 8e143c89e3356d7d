/*
 * Shows one object's ★-separated record as a two-column list of field names and values, and keeps
 * the object's texture flow editable through a checkbox and two spinners. SetData splits the
 * record and pairs each value with the name at the same position in FieldNames. It then copies the
 * flow fields into the controls. GetData later reads those controls back as a ★-joined string and
 * returns nothing until SetData has run.
 */
using System;
using System.Windows.Forms;

namespace GMB编辑工具
{
    /// <summary>
    /// Model popup: shows the fields of one scene or dummy object, as CLB_MouseDown sends them,
    /// and lets the user edit the object's texture flow, which Ctrl+N reads through GetData.
    /// </summary>
    public class Form_Obj_Window : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView LV_Obj;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.CheckBox CB_Flow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NUD_FlowX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown NUD_FlowY;

        // The order of the ★ fields in CLB_MouseDown's text.
        string[] FieldNames = { "模型 -> 贴图", "PosX", "PosY", "PosZ", "QuaX", "QuaY", "QuaZ", "QuaBase",
            "TexSwitch", "TexX", "TexY", "model", "name", "ticket", "effect", "visible", "billboard",
            "ObjectType", "animation", "deformref", "deformsize", "deformfreq", "deformrange" };
        bool hasData = false;

        public Form_Obj_Window()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fields 8 to 10 are the flow switch, X and Y; a switch other than 0 ticks the flow.
        /// </summary>
        public void SetData(string str)
        {
            // Trimming the trailing ★ first keeps Split from yielding an empty last field, so
            // "a★1★" gives two fields, not three.
            string[] fields = str.TrimEnd('★').Split('★');
            LV_Obj.Items.Clear();
            // Stops at the shorter array, so fields beyond the 23 names are not listed and a short
            // record lists only as many names as it has values.
            for (int i = 0; i < fields.Length && i < FieldNames.Length; i++)
            {
                LV_Obj.Items.Add(new ListViewItem(new string[] { FieldNames[i], fields[i] }));
            }
            // The flow is read only when the record has at least 11 fields; with fewer, the flow
            // controls keep whatever an earlier call left in them.
            if (fields.Length > 10)
            {
                CB_Flow.Checked = float.Parse(fields[8]) != 0;
                NUD_FlowX.Value = (decimal)float.Parse(fields[9]);
                NUD_FlowY.Value = (decimal)float.Parse(fields[10]);
            }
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
            // The switch is always written as 1, whatever number the record held, because only a
            // ticked box gets here.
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

        private void InitializeComponent()
        {
            this.LV_Obj = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.CB_Flow = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.NUD_FlowX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.NUD_FlowY = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowY)).BeginInit();
            this.SuspendLayout();
            // 
            // LV_Obj
            // 
            this.LV_Obj.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnValue});
            this.LV_Obj.FullRowSelect = true;
            this.LV_Obj.GridLines = true;
            this.LV_Obj.Location = new System.Drawing.Point(8, 8);
            this.LV_Obj.Name = "LV_Obj";
            this.LV_Obj.Size = new System.Drawing.Size(320, 400);
            this.LV_Obj.TabIndex = 0;
            this.LV_Obj.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            this.columnName.Text = "字段";
            this.columnName.Width = 100;
            // 
            // columnValue
            // 
            this.columnValue.Text = "值";
            this.columnValue.Width = 200;
            // 
            // CB_Flow
            // 
            this.CB_Flow.AutoSize = true;
            this.CB_Flow.Location = new System.Drawing.Point(8, 420);
            this.CB_Flow.Name = "CB_Flow";
            this.CB_Flow.Size = new System.Drawing.Size(72, 16);
            this.CB_Flow.TabIndex = 1;
            this.CB_Flow.Text = "贴图流动";
            this.CB_Flow.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 422);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "X:";
            // 
            // NUD_FlowX
            // 
            this.NUD_FlowX.DecimalPlaces = 3;
            this.NUD_FlowX.Location = new System.Drawing.Point(116, 418);
            this.NUD_FlowX.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.NUD_FlowX.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.NUD_FlowX.Name = "NUD_FlowX";
            this.NUD_FlowX.Size = new System.Drawing.Size(80, 21);
            this.NUD_FlowX.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 422);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "Y:";
            // 
            // NUD_FlowY
            // 
            this.NUD_FlowY.DecimalPlaces = 3;
            this.NUD_FlowY.Location = new System.Drawing.Point(230, 418);
            this.NUD_FlowY.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.NUD_FlowY.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.NUD_FlowY.Name = "NUD_FlowY";
            this.NUD_FlowY.Size = new System.Drawing.Size(80, 21);
            this.NUD_FlowY.TabIndex = 5;
            // 
            // Form_Obj_Window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 450);
            this.Controls.Add(this.LV_Obj);
            this.Controls.Add(this.CB_Flow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NUD_FlowX);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NUD_FlowY);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_Obj_Window";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "模型信息 (Ctrl+N 录入流动参数)";
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_FlowY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
