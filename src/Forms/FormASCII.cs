/*
 * Displays an image loaded from an embedded resource, scaled to fit the panel with its aspect
 * ratio kept, and highlights one cell of a 16-row by 8-column grid drawn in that image. Drawscene
 * is the single redraw path. DrawFit clears the panel's offscreen graphics and records the image
 * offset and scale in xImg, yImg, mImgW and mImgH, DrawSelection uses those values to place the
 * highlight, and Invalidate repaints. The click handler inverts the same mapping to pick a cell,
 * and the arrow keys move the selection, both keeping it within rows 0 to 15 and columns 0 to 7.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using pelreto.Controls;

namespace pelreto.PrgmDisplay.Forms {

    public class FormASCII : Form {
        private static readonly Color colorSelect = Color.FromArgb(80, Color.LightBlue);
        /// <summary>
        /// Grid geometry in source-image pixels: each cell is CELLW by CELLH, the grid's top-left
        /// corner is at (CELL_XOFFSET, CELL_YOFFSET), and CELLPADX/CELLPADY are subtracted from a
        /// cell's width and height when it is copied. Example: row 2, column 3 starts at x = 3*85+1
        /// = 256, y = 2*25+28 = 78 and is 83 by 24 pixels.
        /// </summary>
        private static int CELLW = 85;
        private static int CELLH = 25;
        private static int CELLPADX = 2;
        private static int CELLPADY = 1;
        private static int CELL_XOFFSET = 1;
        private static int CELL_YOFFSET = 28;
        /// <summary>
        /// Per instance, like selCol, so a reopened form starts again at row 0, column 0.
        /// </summary>
        private int selRow = 0;

        /// <summary>
        /// Red and green are scaled by 1.025 and raised by 0.1 of full range (the last row is the
        /// translation), blue is scaled to 0.55 and alpha is unchanged, which shifts the
        /// highlighted cell toward yellow.
        /// </summary>
        private ColorMatrix cmatSel = new ColorMatrix(new float[][] {
            new float[] { 1.025f, 0f, 0f, 0f, 0f },
            new float[] { 0f, 1.025f, 0f, 0f, 0f },
            new float[] { 0f, 0f, 0.55f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { 0.1f, 0.1f, 0f, 0f, 1f }
        });
        private Image bgImage = null;
        private Brush brshSelect = null;
        private int selCol = 0;
        /// <summary>
        /// Offset of the fitted image inside pnlImage and its scale from source pixels to panel
        /// pixels. Only DrawFit writes these, and DrawSelection and the click handler read them.
        /// The scale is 1 until the first fit.
        /// </summary>
        private int xImg = 0;
        private int yImg = 0;
        private float mImgW = 1f;
        private float mImgH = 1f;

        private Button btnClose;
        private Panel panel1;
        private DBPanel pnlImage;
        private Panel panel2;
        private IContainer components = null;

        public FormASCII() {
            brshSelect = new SolidBrush(colorSelect);
            InitializeComponent();
            // Subscribed after InitializeComponent because pnlImage is created there. Every resize
            // refits the image and redraws the highlight.
            pnlImage.SizeChanged += new EventHandler(pnlImage_SizeChanged);
        }

        private void pnlImage_SizeChanged(object sender, EventArgs e) {
            Drawscene();
        }

        private void LoadResource() {
            // On any exception a message is shown and bgImage stays null, so the draw methods skip
            // the image.
            try {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream stream = assembly.GetManifestResourceStream("pelreto.PrgmDisplay.Images.ASCII.bmp");
                Image image = Image.FromStream(stream);
                // The clone is kept because an image built from a stream needs that stream open,
                // and the original and the stream are released next.
                bgImage = (Image)image.Clone();
                image.Dispose();
                stream.Close();
            }
            catch {
                MessageBox.Show("Error accessing resources!");
            }
        }

        private void FormASCII_Load(object sender, EventArgs e) {
            // The image must be loaded before the first Drawscene, or DrawFit draws nothing.
            LoadResource();
            Drawscene();
        }

        /// <summary>
        /// Draws the image at its natural size and centers it. When the panel is smaller than the
        /// image, the offset is clamped to 0 so the top-left corner stays visible and the rest is
        /// cut off. This method does not update xImg, yImg or the scale.
        /// </summary>
        private void DrawCenterNoStretch() {
            if (bgImage != null) {
                Graphics g;
                int x = (pnlImage.ClientSize.Width - bgImage.Width) / 2;
                int y = (pnlImage.ClientSize.Height - bgImage.Height) / 2;
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                try {
                    g = pnlImage.GCOffscreen;
                    g.Clear(pnlImage.BackColor);
                    g.DrawImage(bgImage, x, y, bgImage.Width, bgImage.Height);
                }
                catch {
                }
            }
        }

        private void DrawFit() {
            if (bgImage != null) {
                Graphics g;
                int w, h;
                // A smaller width ratio means height is the limit, so the image fills the height
                // and is centered horizontally; otherwise it fills the width and is centered
                // vertically. Example: a 700x450 image in a 652x491 panel gives ratios 1.074 and
                // 0.916, so w = 652, h = (int)(450*652/700) = 419, xImg = 0, yImg = (491-419)/2 =
                // 36, and both scales are about 0.931.
                float ratioW = (float)bgImage.Width / pnlImage.ClientSize.Width;
                float ratioH = (float)bgImage.Height / pnlImage.ClientSize.Height;
                if (ratioW < ratioH) {
                    h = pnlImage.ClientSize.Height;
                    w = (int)(bgImage.Width * ((float)pnlImage.ClientSize.Height / bgImage.Height));
                    xImg = (pnlImage.ClientSize.Width - w) / 2;
                    yImg = 0;
                }
                else {
                    w = pnlImage.ClientSize.Width;
                    h = (int)(bgImage.Height * ((float)pnlImage.ClientSize.Width / bgImage.Width));
                    xImg = 0;
                    yImg = (pnlImage.ClientSize.Height - h) / 2;
                }
                mImgW = (float)w / bgImage.Width;
                mImgH = (float)h / bgImage.Height;
                if (xImg < 0) xImg = 0;
                if (yImg < 0) yImg = 0;
                // Drawing exceptions are caught and ignored here and in the other draw methods, so
                // a failed draw only leaves the scene incomplete.
                try {
                    g = pnlImage.GCOffscreen;
                    g.Clear(pnlImage.BackColor);
                    g.DrawImage(bgImage, xImg, yImg, w, h);
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Fills the whole client area with the image and ignores the aspect ratio. It neither
        /// clears first nor updates the offset or scale.
        /// </summary>
        private void DrawStretch() {
            if (bgImage != null) {
                try {
                    Graphics g = pnlImage.GCOffscreen;
                    g.DrawImage(bgImage, 0, 0, pnlImage.ClientSize.Width, pnlImage.ClientSize.Height);
                }
                catch {
                }
            }
        }

        private void DrawSelection() {
            if (selRow >= 0 && selCol >= 0) {
                Graphics g;
                int x, y, w, h;
                ImageAttributes attributes = new ImageAttributes();
                // Maps the cell's source rectangle to panel coordinates using DrawFit's offset and
                // scale. With scale 1 and zero offset, row 2, column 3 gives x = 256, y = 78, w =
                // 83, h = 24.
                x = (int)(xImg + selCol * CELLW * mImgW + CELL_XOFFSET * mImgW);
                y = (int)(yImg + selRow * CELLH * mImgH + CELL_YOFFSET * mImgH);
                w = (int)(mImgW * (CELLW - CELLPADX));
                h = (int)(mImgH * (CELLH - CELLPADY));
                attributes.SetColorMatrix(cmatSel);
                try {
                    g = pnlImage.GCOffscreen;
                    // Redraws the same cell from bgImage through cmatSel into a destination grown
                    // by 2 pixels on the left and top and 3 on the right and bottom, so the tinted
                    // cell appears slightly enlarged over the scene. For the example above the
                    // destination is (254, 76, 88, 29).
                    g.DrawImage(bgImage, new Rectangle(x - 2, y - 2, w + 5, h + 5),
                        selCol * CELLW + CELL_XOFFSET, selRow * CELLH + CELL_YOFFSET,
                        CELLW - CELLPADX, CELLH - CELLPADY, GraphicsUnit.Pixel, attributes);
                }
                catch {
                }
                attributes.Dispose();
            }
        }

        /// <summary>
        /// DrawFit must run first, because it clears the previous highlight and sets the scale that
        /// DrawSelection depends on.
        /// </summary>
        private void Drawscene() {
            DrawFit();
            DrawSelection();
            pnlImage.Invalidate();
        }

        private void btnClose_Click(object sender, EventArgs e) {
            Close();
        }

        private void pnlImage_MouseClick(object sender, MouseEventArgs e) {
            // This inverts the mapping in DrawSelection. With scale 1 and zero offset, a click at
            // (300, 100) gives row = (100-28)/25 = 2.88, which becomes 2, and col = (300-1)/85 =
            // 3.5, which becomes 3. Casting truncates toward zero, so a point less than one cell
            // above or left of the grid also yields 0.
            int row = (int)((e.Y - yImg - CELL_YOFFSET * mImgH) / (CELLH * mImgH));
            int col = (int)((e.X - xImg - CELL_XOFFSET * mImgW) / (CELLW * mImgW));
            // Clicks outside the 16 by 8 grid are ignored and leave the selection unchanged.
            if (row >= 0 && row <= 15 && col >= 0 && col <= 7) {
                selRow = row;
                selCol = col;
                Drawscene();
            }
        }

        /// <summary>
        /// Arrow keys are handled here, before the focused control sees them, and returning true
        /// marks the key as consumed; other keys go to the base handling. Each move is clamped to
        /// the grid and redraws even at the edge.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            switch (keyData) {
                case Keys.Up:
                    selRow--;
                    if (selRow < 0) selRow = 0;
                    Drawscene();
                    return true;
                case Keys.Down:
                    selRow++;
                    if (selRow > 15) selRow = 15;
                    Drawscene();
                    return true;
                case Keys.Left:
                    selCol--;
                    if (selCol < 0) selCol = 0;
                    Drawscene();
                    return true;
                case Keys.Right:
                    selCol++;
                    if (selCol > 7) selCol = 7;
                    Drawscene();
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// The form owns the image and the brush, and releases them only on an explicit dispose,
        /// after the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing) {
                if (bgImage != null) bgImage.Dispose();
                brshSelect.Dispose();
            }
        }

        /// <summary>
        /// pnlImage is added before the bottom panel. Because docking is applied in reverse order,
        /// panel1 takes its 59 pixels at the bottom first and pnlImage fills the rest. The Close
        /// button sits in a right-docked panel inside panel1.
        /// </summary>
        private void InitializeComponent() {
            this.btnClose = new Button();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.pnlImage = new DBPanel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(24, 15);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(154, 32);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 491);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(652, 59);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(452, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(200, 59);
            this.panel2.TabIndex = 1;
            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = Color.Black;
            this.pnlImage.Dock = DockStyle.Fill;
            this.pnlImage.Location = new Point(0, 0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new Size(652, 491);
            this.pnlImage.TabIndex = 2;
            this.pnlImage.Text = "dbPanel1";
            this.pnlImage.MouseClick += new MouseEventHandler(this.pnlImage_MouseClick);
            // 
            // FormASCII
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(652, 550);
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FormASCII";
            this.Text = "ASCII Table";
            this.Load += new EventHandler(this.FormASCII_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
