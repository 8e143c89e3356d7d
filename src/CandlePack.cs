/*
 * Builds the list of files to pack when the form is constructed, using the GMB path in
 * Form1.fileNameGMB and any files beside it that share its base name and have one of the listed
 * extensions. The pack button then adds every listed path to a zip beside the GMB. If no GMB
 * existed at construction, MapFiles stays empty and the button only shows the prompt again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace GMB编辑工具
{
    /// <summary>
    /// 烛火文件包: lists the loaded map's files (the GMB and the files beside it with the same
    /// base name) and packs them into one zip beside the GMB.
    /// </summary>
    public class CandlePack : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox LB_Files;
        private System.Windows.Forms.Button BtnPack;
        private System.Windows.Forms.Label LB_Result;

        /// <summary>
        /// These have no leading dot because the base path keeps it: "map.gmb" gives "map." and
        /// then "map.gmc".
        /// </summary>
        string[] MapExt = { "gmc", "des", "cob", "cot", "pst", "fzj" };
        /// <summary>
        /// Holds full paths, in the same order as the rows of LB_Files.
        /// </summary>
        List<string> MapFiles = new List<string>();

        public CandlePack()
        {
            InitializeComponent();
            if (!File.Exists(Form1.fileNameGMB))
            {
                LB_Result.Text = "请先载入GMB!";
                return;
            }
            // The extension is replaced as elsewhere in the program: the last three characters.
            string basePath = Form1.fileNameGMB.Substring(0, Form1.fileNameGMB.Length - 3);
            // The loaded GMB is packed under its own name, whatever the case of its extension, and
            // only once; the side files are looked for beside it.
            MapFiles.Add(Form1.fileNameGMB);
            LB_Files.Items.Add(Path.GetFileName(Form1.fileNameGMB));
            for (int i = 0; i < MapExt.Length; i++)
            {
                if (File.Exists(basePath + MapExt[i]))
                {
                    MapFiles.Add(basePath + MapExt[i]);
                    LB_Files.Items.Add(Path.GetFileName(basePath + MapExt[i]));
                }
            }
        }

        private void BtnPack_Click(object sender, EventArgs e)
        {
            if (MapFiles.Count == 0)
            {
                LB_Result.Text = "请先载入GMB!";
                return;
            }
            // Turns "map.gmb" into "map.zip" in the same folder.
            string zipName = Path.ChangeExtension(Form1.fileNameGMB, ".zip");
            using (ZipFile zip = ZipFile.Create(zipName))
            {
                // Adds are staged and written to the archive when CommitUpdate runs.
                zip.BeginUpdate();
                for (int i = 0; i < MapFiles.Count; i++)
                {
                    // Entries are named by file name only, so the archive holds no folders.
                    zip.Add(MapFiles[i], Path.GetFileName(MapFiles[i]));
                }
                zip.CommitUpdate();
            }
            LB_Result.Text = "文件包: " + zipName;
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
            this.LB_Files = new System.Windows.Forms.ListBox();
            this.BtnPack = new System.Windows.Forms.Button();
            this.LB_Result = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LB_Files
            // 
            this.LB_Files.FormattingEnabled = true;
            this.LB_Files.Location = new System.Drawing.Point(8, 8);
            this.LB_Files.Name = "LB_Files";
            this.LB_Files.Size = new System.Drawing.Size(300, 148);
            this.LB_Files.TabIndex = 0;
            // 
            // BtnPack
            // 
            this.BtnPack.Location = new System.Drawing.Point(8, 164);
            this.BtnPack.Name = "BtnPack";
            this.BtnPack.Size = new System.Drawing.Size(100, 28);
            this.BtnPack.TabIndex = 1;
            this.BtnPack.Text = "打包";
            this.BtnPack.UseVisualStyleBackColor = true;
            this.BtnPack.Click += new System.EventHandler(this.BtnPack_Click);
            // 
            // LB_Result
            // 
            this.LB_Result.Location = new System.Drawing.Point(8, 200);
            this.LB_Result.Name = "LB_Result";
            this.LB_Result.Size = new System.Drawing.Size(300, 36);
            this.LB_Result.TabIndex = 2;
            // 
            // CandlePack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 244);
            this.Controls.Add(this.LB_Files);
            this.Controls.Add(this.BtnPack);
            this.Controls.Add(this.LB_Result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CandlePack";
            this.Text = "烛火文件包";
            this.ResumeLayout(false);

        }
    }
}
