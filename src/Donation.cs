/*
 * Shows the donation picture in a fixed tool window. The constructor leaves the picture box empty,
 * so ShowImage must be called after creating the form for the image to appear.
 */
using System;
using System.Windows.Forms;

namespace GMB编辑工具
{
    /// <summary>
    /// The donation window: ShowImage puts the donation picture into its picture box.
    /// </summary>
    public class Donation : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;

        public Donation()
        {
            InitializeComponent();
        }

        public void ShowImage()
        {
            // Zoom mode scales the resource to fit the 240 by 240 box and keeps its aspect ratio.
            pictureBox1.Image = global::GMB编辑工具.Properties.Resources.donation;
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 240);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Donation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 256);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Donation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "捐助";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
