using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using pelreto.Controls;
using pelreto.PrgmDisplay.Forms;
using pelreto.PrgmDisplay.Products;
using PELRETO.Controls;

namespace pelreto.PrgmDisplay
{
    /// <summary>
    /// The main window: the chosen model's key rows, its bezel preview and BIT words.
    /// </summary>
    public class MainForm : Form
    {
        ProgrammableDisplayObj display;
        ProgrammableButtonControl copiedRow;

        public MainForm()
        {
            InitializeComponent();
            // The list follows DisplayProduct's order, so an index is the product's value.
            foreach (DisplayProduct p in Enum.GetValues(typeof(DisplayProduct)))
            {
                cbProduct.Items.Add(ProductNames.GetProductName(p));
            }
            cbProduct.SelectedIndex = (int)DisplayProduct.HDRM;
        }

        internal ProgrammableDisplayObj Display
        {
            get { return display; }
        }

        /// <summary>
        /// The key rows in panel order.
        /// </summary>
        internal List<ProgrammableButtonControl> Rows
        {
            get { return pnlKeys.Controls.OfType<ProgrammableButtonControl>().ToList(); }
        }

        private void cbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((DisplayProduct)cbProduct.SelectedIndex)
            {
                case DisplayProduct.HDRM: display = new HDRMObj(); break;
                case DisplayProduct.HDRMCRH: display = new HDRMCRHObj(); break;
                case DisplayProduct.HDRM530: display = new HDRM530Obj(); break;
                case DisplayProduct.PTAC2: display = new PTACObj(); break;
                case DisplayProduct.PSM: display = new PSMObj(); break;
                case DisplayProduct.PSMCAN: display = new PSMCANObj(); break;
            }
            pnlKeys.SuspendLayout();
            foreach (Control c in pnlKeys.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            display.LoadProgrammableButtons(pnlKeys, KeyRequest, KeyTransmit);
            foreach (ProgrammableButtonControl row in Rows)
            {
                row.AsciiMode = rbAscii.Checked;
                row.ContextMenuStrip = cmRow;
            }
            pnlKeys.ResumeLayout();
            display.LoadBitLabels(bits1, bits2);
            DrawPreview();
        }

        private void KeyRequest(ProgrammableButtonControl row)
        {
        }

        private void KeyTransmit(ProgrammableButtonControl row)
        {
        }

        internal void DrawPreview()
        {
            display.Draw(pnlPreview.GCOffscreen, pnlPreview.ClientRectangle);
            pnlPreview.Invalidate();
        }

        private void pnlPreview_SizeChanged(object sender, EventArgs e)
        {
            if (display != null) DrawPreview();
        }

        private void rbAscii_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ProgrammableButtonControl row in Rows)
            {
                row.AsciiMode = rbAscii.Checked;
            }
        }

        private void btnClearKeys_Click(object sender, EventArgs e)
        {
            foreach (ProgrammableButtonControl row in Rows)
            {
                row.ClearFields();
            }
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            foreach (ProgrammableButtonControl row in Rows)
            {
                row.SetProductDefaultFields();
            }
        }

        /// <summary>
        /// The row a context menu was opened on, from the row itself or one of its children.
        /// </summary>
        private ProgrammableButtonControl MenuRow()
        {
            Control c = cmRow.SourceControl;
            while (c != null && !(c is ProgrammableButtonControl)) c = c.Parent;
            return (ProgrammableButtonControl)c;
        }

        private void cmRow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            miPaste.Enabled = copiedRow != null && !copiedRow.IsDisposed;
        }

        private void miCopy_Click(object sender, EventArgs e)
        {
            copiedRow = MenuRow();
        }

        private void miPaste_Click(object sender, EventArgs e)
        {
            MenuRow().Copy(copiedRow);
        }

        private void btnAsciiTable_Click(object sender, EventArgs e)
        {
            new FormASCII().Show(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cbProduct = new System.Windows.Forms.ComboBox();
            this.rbAscii = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.btnClearKeys = new System.Windows.Forms.Button();
            this.btnDefaults = new System.Windows.Forms.Button();
            this.btnAsciiTable = new System.Windows.Forms.Button();
            this.lblBits = new System.Windows.Forms.Label();
            this.bits1 = new PELRETO.Controls.BitControl();
            this.bits2 = new PELRETO.Controls.BitControl();
            this.pnlKeys = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPreview = new pelreto.Controls.DBPanel();
            this.cmRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop.SuspendLayout();
            this.cmRow.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblProduct);
            this.pnlTop.Controls.Add(this.cbProduct);
            this.pnlTop.Controls.Add(this.rbAscii);
            this.pnlTop.Controls.Add(this.rbHex);
            this.pnlTop.Controls.Add(this.btnClearKeys);
            this.pnlTop.Controls.Add(this.btnDefaults);
            this.pnlTop.Controls.Add(this.btnAsciiTable);
            this.pnlTop.Controls.Add(this.lblBits);
            this.pnlTop.Controls.Add(this.bits1);
            this.pnlTop.Controls.Add(this.bits2);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1080, 136);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(8, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "Model";
            // 
            // cbProduct
            // 
            this.cbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProduct.Location = new System.Drawing.Point(56, 8);
            this.cbProduct.Name = "cbProduct";
            this.cbProduct.Size = new System.Drawing.Size(110, 21);
            this.cbProduct.SelectedIndexChanged += new System.EventHandler(this.cbProduct_SelectedIndexChanged);
            // 
            // rbAscii
            // 
            this.rbAscii.Checked = true;
            this.rbAscii.Location = new System.Drawing.Point(8, 40);
            this.rbAscii.Name = "rbAscii";
            this.rbAscii.Size = new System.Drawing.Size(60, 22);
            this.rbAscii.Text = "ASCII";
            this.rbAscii.CheckedChanged += new System.EventHandler(this.rbAscii_CheckedChanged);
            // 
            // rbHex
            // 
            this.rbHex.Location = new System.Drawing.Point(70, 40);
            this.rbHex.Name = "rbHex";
            this.rbHex.Size = new System.Drawing.Size(55, 22);
            this.rbHex.Text = "HEX";
            // 
            // btnClearKeys
            // 
            this.btnClearKeys.Location = new System.Drawing.Point(220, 38);
            this.btnClearKeys.Name = "btnClearKeys";
            this.btnClearKeys.Size = new System.Drawing.Size(100, 24);
            this.btnClearKeys.Text = "Clear keys";
            this.btnClearKeys.Click += new System.EventHandler(this.btnClearKeys_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Location = new System.Drawing.Point(326, 38);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(120, 24);
            this.btnDefaults.Text = "Product defaults";
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // btnAsciiTable
            // 
            this.btnAsciiTable.Location = new System.Drawing.Point(970, 6);
            this.btnAsciiTable.Name = "btnAsciiTable";
            this.btnAsciiTable.Size = new System.Drawing.Size(100, 24);
            this.btnAsciiTable.Text = "ASCII table";
            this.btnAsciiTable.Click += new System.EventHandler(this.btnAsciiTable_Click);
            // 
            // lblBits
            // 
            this.lblBits.AutoSize = true;
            this.lblBits.Location = new System.Drawing.Point(8, 76);
            this.lblBits.Name = "lblBits";
            this.lblBits.Text = "BIT";
            // 
            // bits1
            // 
            this.bits1.BitCount = 8;
            this.bits1.Location = new System.Drawing.Point(220, 72);
            this.bits1.Name = "bits1";
            this.bits1.Size = new System.Drawing.Size(192, 22);
            // 
            // bits2
            // 
            this.bits2.BitCount = 16;
            this.bits2.Location = new System.Drawing.Point(420, 72);
            this.bits2.Name = "bits2";
            this.bits2.Size = new System.Drawing.Size(384, 22);
            // 
            // pnlKeys
            // 
            this.pnlKeys.AutoScroll = true;
            this.pnlKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeys.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlKeys.Name = "pnlKeys";
            this.pnlKeys.WrapContents = false;
            // 
            // pnlPreview
            // 
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(240, 300);
            this.pnlPreview.SizeChanged += new System.EventHandler(this.pnlPreview_SizeChanged);
            // 
            // cmRow
            // 
            this.cmRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miCopy, this.miPaste });
            this.cmRow.Name = "cmRow";
            this.cmRow.Opening += new System.ComponentModel.CancelEventHandler(this.cmRow_Opening);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            this.miPaste.Text = "Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 790);
            this.Controls.Add(this.pnlKeys);
            this.Controls.Add(this.pnlPreview);
            this.Controls.Add(this.pnlTop);
            this.Name = "MainForm";
            this.Text = "PrgmDisplay";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.cmRow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal Panel pnlTop;
        internal Label lblProduct;
        internal ComboBox cbProduct;
        internal RadioButton rbAscii;
        internal RadioButton rbHex;
        internal Button btnClearKeys;
        internal Button btnDefaults;
        internal Button btnAsciiTable;
        internal Label lblBits;
        internal BitControl bits1;
        internal BitControl bits2;
        internal FlowLayoutPanel pnlKeys;
        internal DBPanel pnlPreview;
        internal ContextMenuStrip cmRow;
        internal ToolStripMenuItem miCopy;
        internal ToolStripMenuItem miPaste;
    }
}
