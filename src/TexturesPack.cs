/*
 * Packs the texture files found beside a chosen *.max into a zip archive saved under the .pak name
 * the user picks. All of the work runs in the Load handler. An open dialog picks the *.max, and
 * its path and folder go into Form1's static fileNameMAX and fileNameMAXLevel. A save dialog then
 * picks the archive. Files whose upper-cased extension is .TGA, .JPG, .BMP, .IFL or .DDS are added
 * under their bare names and listed. Cancelling either dialog shows a message and leaves IsSucceed
 * false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace GMB编辑工具
{
    /// <summary>
    /// 贴图整理: on Load it asks for a *.max file and the *.pak to write, then packs the texture
    /// files that lie beside the *.max into the .pak as a zip archive and lists them.
    /// </summary>
    public class TexturesPack : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox LB_Textures;
        private System.Windows.Forms.Label LB_Result;

        /// <summary>
        /// Set only after the archive has been committed; both cancel paths return before reaching
        /// it.
        /// </summary>
        bool succeed = false;

        public TexturesPack()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only when the .pak was written.
        /// </summary>
        public bool IsSucceed()
        {
            return succeed;
        }

        private void TexturesPack_Load(object sender, EventArgs e)
        {
            OpenFileDialog OpenDlgMAX = new OpenFileDialog();
            OpenDlgMAX.Filter = "MAX文件(*.max)|*.max";
            if (OpenDlgMAX.ShowDialog() != DialogResult.OK)
            {
                LB_Result.Text = "未选择MAX文件!";
                return;
            }
            // The shared paths are stored before the save dialog opens, so cancelling that dialog
            // still leaves Form1 pointing at the new *.max and its folder.
            Form1.fileNameMAX = OpenDlgMAX.FileName;
            Form1.fileNameMAXLevel = Path.GetDirectoryName(Form1.fileNameMAX);

            SaveFileDialog SaveDlgPAK = new SaveFileDialog();
            SaveDlgPAK.Filter = "PAK文件(*.pak)|*.pak";
            if (SaveDlgPAK.ShowDialog() != DialogResult.OK)
            {
                LB_Result.Text = "未选择PAK文件!";
                return;
            }

            // The same texture types that MaxCopyCandle copies, from the folder itself only.
            using (ZipFile zip = ZipFile.Create(SaveDlgPAK.FileName))
            {
                // Entries added after BeginUpdate are staged, and CommitUpdate writes them into
                // the archive.
                zip.BeginUpdate();
                foreach (string file in Directory.GetFiles(Form1.fileNameMAXLevel))
                {
                    // Upper-casing makes the extension test case-insensitive: b.DDS and c.jpg both
                    // match, while notes.txt and the *.max itself do not.
                    string ext = Path.GetExtension(file).ToUpper();
                    if (ext == ".TGA" || ext == ".JPG" || ext == ".BMP" || ext == ".IFL" || ext == ".DDS")
                    {
                        // The entry name drops the folder, so the archive is flat, and the list
                        // box shows the same bare names.
                        zip.Add(file, Path.GetFileName(file));
                        LB_Textures.Items.Add(Path.GetFileName(file));
                    }
                }
                zip.CommitUpdate();
            }
            succeed = true;
            LB_Result.Text = "已打包 " + LB_Textures.Items.Count.ToString() + " 个贴图: " + SaveDlgPAK.FileName;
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
            this.LB_Textures = new System.Windows.Forms.ListBox();
            this.LB_Result = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LB_Textures
            // 
            this.LB_Textures.FormattingEnabled = true;
            this.LB_Textures.Location = new System.Drawing.Point(8, 8);
            this.LB_Textures.Name = "LB_Textures";
            this.LB_Textures.Size = new System.Drawing.Size(400, 280);
            this.LB_Textures.TabIndex = 0;
            // 
            // LB_Result
            // 
            this.LB_Result.Location = new System.Drawing.Point(8, 296);
            this.LB_Result.Name = "LB_Result";
            this.LB_Result.Size = new System.Drawing.Size(400, 36);
            this.LB_Result.TabIndex = 1;
            // 
            // TexturesPack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 340);
            this.Controls.Add(this.LB_Textures);
            this.Controls.Add(this.LB_Result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TexturesPack";
            this.Text = "贴图整理";
            this.Load += new System.EventHandler(this.TexturesPack_Load);
            this.ResumeLayout(false);

        }
    }
}
