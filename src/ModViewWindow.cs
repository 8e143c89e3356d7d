/*
 * Plots a list of '★'-separated coordinate strings as a flat map, projected onto one of three axis
 * pairs and drawn in one of five marker styles. ShowMenuData stores the points and map bounds,
 * works out a starting scale and offset, and draws the first picture. Every later redraw goes
 * through calculate, which builds a new bitmap from the static state and swaps it into the picture
 * box. The buttons, a left-button drag and the two combo boxes change the offset, scale, style or
 * view and then call calculate, while the two track bars only set the step sizes used by later
 * moves and zooms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GMB编辑工具
{
    /// <summary>
    /// All view state below is static, so every instance of this window shares the same points,
    /// offsets and scale.
    /// </summary>
    public class ModViewWindow : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button BtnPic_UP;
        private System.Windows.Forms.Button BtnPic_DOWN;
        private System.Windows.Forms.Button BtnPic_LEFT;
        private System.Windows.Forms.Button BtnPic_RIGHT;
        private System.Windows.Forms.Button BtnPic_NARROW;
        private System.Windows.Forms.Button BtnPic_BLOWUP;
        private System.Windows.Forms.ComboBox CBPic_Pic;
        private System.Windows.Forms.ComboBox CBPic_PicView;
        private System.Windows.Forms.TrackBar trackBar_MoveNum;
        private System.Windows.Forms.TrackBar trackBar_ZoomNum;

        public ModViewWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the caller's list itself, so later changes to that list show up on the next
        /// redraw.
        /// </summary>
        public static List<string> modListInfo = new List<string>();//模型传过来的数据

        /// <summary>
        /// These hold the marker style (0–4) and projection (0–2) that the buttons and drag pass to
        /// calculate.
        /// </summary>
        public static int LevelNum = 0;
        public static int ViewNum = 0;
        /// <summary>
        /// Map units subtracted from each point before scaling; moving, zooming and dragging all
        /// shift these.
        /// </summary>
        public static int OffsetX = 0;
        public static int OffsetY = 0;
        /// <summary>
        /// The track bars run from 2 to 30, but these stay 1 until their first Scroll event.
        /// </summary>
        public static int MoveNum_multiple = 1;//移动的像素
        public static int ZoomNum_multiple = 1;//窗口级别
        /// <summary>
        /// calculate divides by this, so it starts at 1 for a redraw before any map data; the zoom
        /// buttons keep it between 1 and 1000.
        /// </summary>
        public static int multiple = 1;
        public static int BeginX = 0;
        public static int BeginY = 0;
        public static int BeginZ = 0;
        public static int EndX = 0;
        public static int EndY = 0;
        public static int EndZ = 0;
        /// <summary>
        /// Left-button press and release positions in picture-box pixels; their difference becomes
        /// a drag's offset change.
        /// </summary>
        public static int oldx = 0;
        public static int oldy = 0;
        public static int newx = 0;
        public static int newy = 0;
        public static int moveX = 0;
        public static int moveY = 0;

        /// <summary>
        /// 显示坐标
        /// </summary>
        /// <param name="posList">模型数据</param>
        /// <param name="LimitNum">地图边界</param>
        /// <returns></returns>
        public bool ShowMenuData(List<string> posList, string LimitNum)
        {
            // An empty list returns before anything is stored or drawn.
            if (posList.Count == 0)//模型存储数据为空
            {
                return false;
            }

            // A bounds string with fewer than six fields still leaves this list replaced, with the
            // old bounds and scale kept.
            modListInfo = posList;
            string[] pos = LimitNum.Split(new char[] { '★' });

            if (pos.Length < 6)//地图边界数据不完整
            {  
                return false;
            }

            // Each bound is parsed as a float and truncated toward zero; float.Parse uses the
            // current culture and throws on text it can't read.
            BeginX = (int)float.Parse(pos[0]);
            BeginY = (int)float.Parse(pos[1]);
            BeginZ = (int)float.Parse(pos[2]);
            EndX = (int)float.Parse(pos[3]);
            EndY = (int)float.Parse(pos[4]);
            EndZ = (int)float.Parse(pos[5]);

            // Integer division of the X extent, which the top view draws vertically: a difference
            // of 5000 over the 888-pixel height gives 5; anything under 888 gives 0 and is raised
            // to 1.
            multiple = (EndX - BeginX) / pictureBox1.Height;//缩放级别
            if (multiple < 1)
            {
                multiple = 1;
            }
            // With BeginX 1000 and EndX 6000 this gives 1000 - 2500 = -1500.
            OffsetX = ((BeginX - (EndX - BeginX) / 2));//地图中点偏移X
            OffsetY = ((BeginY - (EndY - BeginY) / 2));//地图中点偏移Y

            // Passes the combo selections, which the Load handler sets to 0.
            calculate(CBPic_Pic.SelectedIndex, CBPic_PicView.SelectedIndex);

            return true;
        }
         
        /// <summary>
        /// 显示坐标
        ///按照模型数据和地图边界重置模型显示   
        /// </summary>
        public bool calculate(int Levenum, int View)
        {
            string[] pos;
            float temp_x = 0, temp_y = 0;//用来存储转后的数值

            float poltx = 0.0001f;//用来存储上一个数据转换后的数值
            float polty = 0.0001f;

            // A new bitmap the size of the picture box (1480×888) is filled on every call.
            Bitmap bmp = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            Pen p = new Pen(Color.Red);
            SolidBrush mySliBrush = new SolidBrush(System.Drawing.Color.LightSteelBlue);
            Graphics img1 = Graphics.FromImage(bmp);
            Graphics img2 = Graphics.FromImage(bmp);
            Graphics img3 = Graphics.FromImage(bmp);
            Rectangle rect = new Rectangle();
            Rectangle recpoint = new Rectangle();

            // The green pen draws the bounds outline as well as the rectangle markers. That
            // outline starts at (5,5) and is (EndX - OffsetX) / multiple wide: 7500 / 5 = 1500 for
            // the bounds above.
            Pen p2 = new Pen(Brushes.Green);
            Pen p3 = new Pen(Brushes.Blue);

            //地图数据
            img2.DrawRectangle(p2, new Rectangle(5, 5,
                                                         (EndX - OffsetX) / multiple,
                                                         (EndY - OffsetY) / multiple));
            for (int i = 0; i < modListInfo.Count; i++)
            {
                // Each entry needs at least three fields (used as x, y, z); shorter ones are
                // skipped.
                pos = modListInfo[i].Split(new char[] { '★' });
                if (pos.Length < 3)
                {
                    continue;
                }
                // OffsetX is always taken from the horizontal screen value and OffsetY from the
                // vertical one, whichever source fields the view picks. A View outside 0–2 keeps
                // the previous point's values.
                switch (View)
                {
                    case 0://顶视图
                        temp_x = (int)float.Parse(pos[1]) - OffsetX;
                        temp_y = (int)float.Parse(pos[0]) - OffsetY;
                        break;
                    case 1://左视图
                        temp_x = (int)float.Parse(pos[1]) - OffsetX;
                        temp_y = (int)float.Parse(pos[2]) - OffsetY;
                        break;
                    case 2://前视图
                        temp_x = (int)float.Parse(pos[0]) - OffsetX;
                        temp_y = (int)float.Parse(pos[2]) - OffsetY;
                        break;
                }
                Point pt = new Point();
                // A positive value is divided by the scale; zero or a negative value counts inward
                // from the half-width. With multiple 5, temp_x 2000 gives 400 and temp_x -200
                // gives (740 - 200) / 5 = 108. Integer division truncates toward zero.
                pt.X = temp_x <= 0 ? ((pictureBox1.Width / 2) - (int)Math.Abs(temp_x)) / multiple : (int)temp_x / multiple;
                pt.Y = temp_y <= 0 ? ((pictureBox1.Height / 2) - (int)Math.Abs(temp_y)) / multiple : (int)temp_y / multiple;

                // Only points strictly inside the box and not exactly on its centre lines are
                // drawn.
                if (pt.X > 0 && pt.X < pictureBox1.Width && pt.Y > 0 && pt.Y < pictureBox1.Height && pt.X != pictureBox1.Width / 2 && pt.Y != pictureBox1.Height / 2)
                {
                    // Both axes are mirrored, so 400 becomes 1480 - 400 = 1080.
                    pt.X = pictureBox1.Width - pt.X;
                    pt.Y = pictureBox1.Height - pt.Y;

                    pt.X = pt.X < 0 ? 1 : pt.X;
                    pt.Y = pt.Y < 0 ? 1 : pt.Y;

                    pt.X = pt.X > pictureBox1.Width ? pictureBox1.Width - 1 : pt.X;
                    pt.Y = pt.Y > pictureBox1.Height ? pictureBox1.Height - 1 : pt.Y;


                    // The marker's top-left corner is the point: a 4×4 outline and, below, a 2×2
                    // inner square.
                    rect.X = pt.X;
                    rect.Y = pt.Y;
                    rect.Width = 4;
                    rect.Height = 4;

                    recpoint = rect;
                    recpoint.Width = 2;
                    recpoint.Height = 2;

                    // The previous point is updated only for points that pass the bounds check, so
                    // mode 4 joins consecutive visible points and skips hidden ones.
                    float hold_poltx = poltx;//记录上一个数据转换后的数值
                    float hold_polty = polty;

                    poltx = pt.X;
                    polty = pt.Y; 
                    // Any Levenum other than 0–4 draws only the bounds outline.
                    switch (Levenum)
                    {
                        case 0://显示点
                            bmp.SetPixel(pt.X, pt.Y, Color.Black);
                            break;
                        case 1://显示长方形
                            img2.DrawRectangle(p2, rect);
                          
                            break;
                        case 2://显示长方形+黑点
                            img2.DrawRectangle(p2, rect);
                            img3.DrawRectangle(p3, recpoint);
                            bmp.SetPixel(pt.X, pt.Y, Color.Black);
                            break;
                        case 3://显示长方形+蓝色方块+黑点
                            img2.DrawRectangle(p2, rect);
                            img1.FillRectangle(mySliBrush, new Rectangle(pt.X, pt.Y, 3, 3));
                            img3.DrawRectangle(p3, recpoint);
                            bmp.SetPixel(pt.X, pt.Y, Color.Black);
                            break;
                        case 4://显示连线
                            // The first drawn point has no previous point to join.
                            if (hold_poltx != 0.0001f)
                            {
                                img2.DrawLine(p, new Point((int)hold_poltx, (int)hold_polty), new Point((int)poltx, (int)polty));//画线
                            }
                            break;
                    }
                }
            }

            // The previous picture and this redraw's pens, brush and graphics are released.
            Image oldImage = pictureBox1.Image;
            // The old image is disposed only after the new one is assigned, so the box never
            // points at a disposed bitmap.
            pictureBox1.Image = bmp;
            if (oldImage != null) oldImage.Dispose();
            p.Dispose(); p2.Dispose(); p3.Dispose(); mySliBrush.Dispose();
            img1.Dispose(); img2.Dispose(); img3.Dispose();

            return true;
        }

        /// <summary>
        /// 上移动
        /// </summary>
        private void BtnPic_UP_Click(object sender, EventArgs e)
        {
            // Each step is 100 map units times the move step: 100 by default, 3000 with the slider
            // at 30.
            OffsetY = OffsetY - (MoveNum_multiple * 100);
            calculate(LevelNum, ViewNum);

        }

        /// <summary>
        /// 下移动
        /// </summary>
        private void BtnPic_DOWN_Click(object sender, EventArgs e)
        {
            OffsetY = OffsetY + (MoveNum_multiple * 100);
            calculate(LevelNum, ViewNum);
        }

        /// <summary>
        /// 左移动
        /// </summary>
        private void BtnPic_LEFT_Click(object sender, EventArgs e)
        {
            OffsetX = OffsetX - (MoveNum_multiple * 100);
            calculate(LevelNum, ViewNum);
        }

        /// <summary>
        /// 右移动
        /// </summary>
        private void BtnPic_RIGHT_Click(object sender, EventArgs e)
        {
            OffsetX = OffsetX + (MoveNum_multiple * 100);
            calculate(LevelNum, ViewNum);
        }

        /// <summary>
        /// 缩小
        /// </summary>
        private void BtnPic_NARROW_Click(object sender, EventArgs e)
        {
            // A larger divisor draws everything smaller. It is capped at 1000, and the offsets
            // shift by the move step.
            multiple = multiple + ZoomNum_multiple;
            if (multiple > 1000)
            {
                multiple = 1000;
            }
            OffsetX = OffsetX + (MoveNum_multiple);
            OffsetY = OffsetY + (MoveNum_multiple);
            calculate(LevelNum, ViewNum);
        }

        /// <summary>
        /// 放大
        /// </summary>
        private void BtnPic_BLOWUP_Click(object sender, EventArgs e)
        {
            // Shrinks the divisor by the zoom step, but never below 1, since calculate divides by
            // it.
            multiple = multiple - ZoomNum_multiple;
            if (multiple < 1)
            {
                multiple = 1;
            }
            OffsetX = OffsetX - (MoveNum_multiple);
            OffsetY = OffsetY - (MoveNum_multiple);
            calculate(LevelNum, ViewNum); 
        }

        /// <summary>
        /// 初始化视图下拉框
        /// </summary>
        private void ModViewWindow_Load(object sender, EventArgs e)
        {
            // Setting each index raises its SelectedIndexChanged handler, so loading the window
            // redraws twice.
            CBPic_Pic.SelectedIndex = 0;
            CBPic_PicView.SelectedIndex = 0;
        }
        /// <summary>
        /// 模式选择
        /// </summary>
        private void CBPic_Pic_SelectedIndexChanged(object sender, EventArgs e)
        { 
            // Index -1 (no selection) leaves LevelNum unchanged.
            switch (CBPic_Pic.SelectedIndex)
            {
                case 0:
                    LevelNum = 0;
                    break;
                case 1:
                    LevelNum = 1;
                    break;
                case 2:
                    LevelNum = 2;
                    break;
                case 3:
                    LevelNum = 3;
                    break;
                case 4:
                    LevelNum = 4;
                    break;
            }

            calculate(LevelNum, ViewNum);

        }

        /// <summary>
        /// 拖拽
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // A press with any other button leaves the stored start point unchanged.
            if (e.Button == MouseButtons.Left) //如果是左键按下    
            {
                oldx = e.X;
                oldy = e.Y;
            }
        }
        /// <summary>
        /// 拖拽
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) //如果是左键按下    
            {
                newx = e.X;
                newy = e.Y;
            }
            else
            {
                // Only a left-button drag moves the view, as only it records a start point.
                return;
            }
            // The pixel delta is scaled by the move step: a 50-pixel drag right with step 2 adds
            // 100 to OffsetX.
            moveX = newx - oldx;
            moveY = newy - oldy;

            OffsetX = OffsetX + (moveX * MoveNum_multiple);
            OffsetY = OffsetY + (moveY * MoveNum_multiple);
            calculate(LevelNum,ViewNum); 
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 视图切换
        /// </summary>
        private void CBPic_PicView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item order (top, left, front) matches the View cases in calculate.
            switch (CBPic_PicView.SelectedIndex)
            {
                case 0://顶视图
                    ViewNum = 0;
                    break;
                case 1://左视图
                    ViewNum = 1;
                    break;
                case 2://前视图
                    ViewNum = 2;
                    break;
            }
            calculate(LevelNum, ViewNum);

        }
        /// <summary>
        /// 窗口移动像素大小设置
        /// </summary>
        private void trackBar_MoveNum_Scroll(object sender, EventArgs e)
        {
            // This takes effect only on the next move, zoom or drag; it does not redraw.
            MoveNum_multiple = trackBar_MoveNum.Value;

        }
        /// <summary>
        /// 窗口放大缩小像素大小设置
        /// </summary>
        private void trackBar_ZoomNum_Scroll(object sender, EventArgs e)
        {
            ZoomNum_multiple = trackBar_ZoomNum.Value;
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
        /// Sets the picture box to 1480×888, which sizes each bitmap and the divisor in
        /// ShowMenuData. The style items follow the Levenum cases 0–4 in order, and both track bars
        /// run 2–30 starting at 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.BtnPic_UP = new System.Windows.Forms.Button();
            this.BtnPic_DOWN = new System.Windows.Forms.Button();
            this.BtnPic_LEFT = new System.Windows.Forms.Button();
            this.BtnPic_RIGHT = new System.Windows.Forms.Button();
            this.BtnPic_NARROW = new System.Windows.Forms.Button();
            this.BtnPic_BLOWUP = new System.Windows.Forms.Button();
            this.CBPic_Pic = new System.Windows.Forms.ComboBox();
            this.CBPic_PicView = new System.Windows.Forms.ComboBox();
            this.trackBar_MoveNum = new System.Windows.Forms.TrackBar();
            this.trackBar_ZoomNum = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_MoveNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_ZoomNum)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.pictureBox1.Location = new System.Drawing.Point(5, 117);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1480, 888);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // BtnPic_UP
            // 
            this.BtnPic_UP.Location = new System.Drawing.Point(24, 12);
            this.BtnPic_UP.Name = "BtnPic_UP";
            this.BtnPic_UP.Size = new System.Drawing.Size(99, 44);
            this.BtnPic_UP.TabIndex = 1;
            this.BtnPic_UP.Text = "上  移";
            this.BtnPic_UP.UseVisualStyleBackColor = true;
            this.BtnPic_UP.Click += new System.EventHandler(this.BtnPic_UP_Click);
            // 
            // BtnPic_DOWN
            // 
            this.BtnPic_DOWN.Location = new System.Drawing.Point(129, 12);
            this.BtnPic_DOWN.Name = "BtnPic_DOWN";
            this.BtnPic_DOWN.Size = new System.Drawing.Size(99, 44);
            this.BtnPic_DOWN.TabIndex = 2;
            this.BtnPic_DOWN.Text = "下  移";
            this.BtnPic_DOWN.UseVisualStyleBackColor = true;
            this.BtnPic_DOWN.Click += new System.EventHandler(this.BtnPic_DOWN_Click);
            // 
            // BtnPic_LEFT
            // 
            this.BtnPic_LEFT.Location = new System.Drawing.Point(234, 12);
            this.BtnPic_LEFT.Name = "BtnPic_LEFT";
            this.BtnPic_LEFT.Size = new System.Drawing.Size(99, 44);
            this.BtnPic_LEFT.TabIndex = 3;
            this.BtnPic_LEFT.Text = "左  移";
            this.BtnPic_LEFT.UseVisualStyleBackColor = true;
            this.BtnPic_LEFT.Click += new System.EventHandler(this.BtnPic_LEFT_Click);
            // 
            // BtnPic_RIGHT
            // 
            this.BtnPic_RIGHT.Location = new System.Drawing.Point(339, 12);
            this.BtnPic_RIGHT.Name = "BtnPic_RIGHT";
            this.BtnPic_RIGHT.Size = new System.Drawing.Size(99, 44);
            this.BtnPic_RIGHT.TabIndex = 4;
            this.BtnPic_RIGHT.Text = "右  移";
            this.BtnPic_RIGHT.UseVisualStyleBackColor = true;
            this.BtnPic_RIGHT.Click += new System.EventHandler(this.BtnPic_RIGHT_Click);
            // 
            // BtnPic_NARROW
            // 
            this.BtnPic_NARROW.Location = new System.Drawing.Point(24, 62);
            this.BtnPic_NARROW.Name = "BtnPic_NARROW";
            this.BtnPic_NARROW.Size = new System.Drawing.Size(99, 44);
            this.BtnPic_NARROW.TabIndex = 5;
            this.BtnPic_NARROW.Text = "缩  小";
            this.BtnPic_NARROW.UseVisualStyleBackColor = true;
            this.BtnPic_NARROW.Click += new System.EventHandler(this.BtnPic_NARROW_Click);
            // 
            // BtnPic_BLOWUP
            // 
            this.BtnPic_BLOWUP.Location = new System.Drawing.Point(129, 62);
            this.BtnPic_BLOWUP.Name = "BtnPic_BLOWUP";
            this.BtnPic_BLOWUP.Size = new System.Drawing.Size(99, 44);
            this.BtnPic_BLOWUP.TabIndex = 6;
            this.BtnPic_BLOWUP.Text = "放  大";
            this.BtnPic_BLOWUP.UseVisualStyleBackColor = true;
            this.BtnPic_BLOWUP.Click += new System.EventHandler(this.BtnPic_BLOWUP_Click);
            // 
            // CBPic_Pic
            // 
            this.CBPic_Pic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBPic_Pic.Font = new System.Drawing.Font("幼圆", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CBPic_Pic.FormattingEnabled = true;
            this.CBPic_Pic.Items.AddRange(new object[] {
            "模式一",
            "模式二",
            "模式三",
            "模式四",
            "模式五"});
            this.CBPic_Pic.Location = new System.Drawing.Point(866, 12);
            this.CBPic_Pic.Name = "CBPic_Pic";
            this.CBPic_Pic.Size = new System.Drawing.Size(138, 35);
            this.CBPic_Pic.TabIndex = 7;
            this.CBPic_Pic.Tag = "9999";
            this.CBPic_Pic.SelectedIndexChanged += new System.EventHandler(this.CBPic_Pic_SelectedIndexChanged);
            // 
            // CBPic_PicView
            // 
            this.CBPic_PicView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBPic_PicView.Font = new System.Drawing.Font("幼圆", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CBPic_PicView.FormattingEnabled = true;
            this.CBPic_PicView.Items.AddRange(new object[] {
            "顶视图",
            "左视图",
            "前视图"});
            this.CBPic_PicView.Location = new System.Drawing.Point(866, 61);
            this.CBPic_PicView.Name = "CBPic_PicView";
            this.CBPic_PicView.Size = new System.Drawing.Size(138, 35);
            this.CBPic_PicView.TabIndex = 8;
            this.CBPic_PicView.Tag = "9999";
            this.CBPic_PicView.SelectedIndexChanged += new System.EventHandler(this.CBPic_PicView_SelectedIndexChanged);
            // 
            // trackBar_MoveNum
            // 
            this.trackBar_MoveNum.Location = new System.Drawing.Point(444, 12);
            this.trackBar_MoveNum.Maximum = 30;
            this.trackBar_MoveNum.Minimum = 2;
            this.trackBar_MoveNum.Name = "trackBar_MoveNum";
            this.trackBar_MoveNum.Size = new System.Drawing.Size(406, 45);
            this.trackBar_MoveNum.TabIndex = 9;
            this.trackBar_MoveNum.Value = 2;
            this.trackBar_MoveNum.Scroll += new System.EventHandler(this.trackBar_MoveNum_Scroll);
            // 
            // trackBar_ZoomNum
            // 
            this.trackBar_ZoomNum.Location = new System.Drawing.Point(444, 66);
            this.trackBar_ZoomNum.Maximum = 30;
            this.trackBar_ZoomNum.Minimum = 2;
            this.trackBar_ZoomNum.Name = "trackBar_ZoomNum";
            this.trackBar_ZoomNum.Size = new System.Drawing.Size(406, 45);
            this.trackBar_ZoomNum.TabIndex = 10;
            this.trackBar_ZoomNum.Value = 2;
            this.trackBar_ZoomNum.Scroll += new System.EventHandler(this.trackBar_ZoomNum_Scroll);
            // 
            // ModViewWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1489, 964);
            this.Controls.Add(this.trackBar_ZoomNum);
            this.Controls.Add(this.trackBar_MoveNum);
            this.Controls.Add(this.CBPic_PicView);
            this.Controls.Add(this.CBPic_Pic);
            this.Controls.Add(this.BtnPic_BLOWUP);
            this.Controls.Add(this.BtnPic_NARROW);
            this.Controls.Add(this.BtnPic_RIGHT);
            this.Controls.Add(this.BtnPic_LEFT);
            this.Controls.Add(this.BtnPic_DOWN);
            this.Controls.Add(this.BtnPic_UP);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ModViewWindow";
            this.Text = "模型全景图";
            this.Load += new System.EventHandler(this.ModViewWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_MoveNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_ZoomNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    }
