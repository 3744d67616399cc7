using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using pelreto.PrgmDisplay.Controls;

using PELRETO.Controls;

namespace pelreto.PrgmDisplay.Products
{
    /// <summary>
    /// Describes the HDRM model: which inputs it reports, the key functions it offers, its
    /// self-test bit labels, and a front panel of 15 keys in three rows of five (left, right,
    /// bottom).
    /// </summary>
    class HDRMObj : ProgrammableDisplayObj
    {
        public override DisplayProduct ProductID
        {
            get
            {
                return DisplayProduct.HDRM;
            }
        }

        public override string ProductName
        {
            get
            {
                return "HDRM";
            }
        }

        /// <summary>
        /// Determines if the product has SDI support.
        /// </summary>
        public override bool SupportSDI
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Determines if the product has HDMI support.
        /// </summary>
        public override bool SupportHDMI
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Determines if the product has DVI1 Dig support.
        /// </summary>
        public override bool SupportDVI1D
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Determines if the product has DVI1 An support.
        /// </summary>
        public override bool SupportDVI1A
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Determines if the product has CVBS1 support.
        /// </summary>
        public override bool SupportCVBS1
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Determines if the product has CVBS2 support.
        /// </summary>
        public override bool SupportCVBS2
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Determines if the product has CVBS3 support.
        /// </summary>
        public override bool SupportCVBS3
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a new list on every call, so callers may change it freely. The list includes
        /// CVBS1 to CVBS3, as the Support properties above report, and DVI but not DVI1D or DVI1A,
        /// even though those properties report DVI1D and DVI1A.
        /// </summary>
        public override List<ButtonFunction> GetProgrammableFunctions()
        {
            List<ButtonFunction> funcs = new List<ButtonFunction>();
            funcs.Add(ButtonFunction.NONE);
            funcs.Add(ButtonFunction.COMM);
            funcs.Add(ButtonFunction.SRC);
            funcs.Add(ButtonFunction.SDI);
            funcs.Add(ButtonFunction.HDMI);
            funcs.Add(ButtonFunction.DVI);
            funcs.Add(ButtonFunction.CVBS1);
            funcs.Add(ButtonFunction.CVBS2);
            funcs.Add(ButtonFunction.CVBS3);
            funcs.Add(ButtonFunction.SWAP);
            funcs.Add(ButtonFunction.VIEW1);
            funcs.Add(ButtonFunction.VIEW2);
            funcs.Add(ButtonFunction.VIEW3);
            funcs.Add(ButtonFunction.VIEW4);

            return funcs;
        }

        /// <summary>
        /// Both fields are cleared before labels are set, so no tooltip is left over from a model
        /// loaded earlier. In fld1 only bits 7 and 6 are labelled; fld2 carries one label per bit,
        /// 0 to 15.
        /// </summary>
        public override void LoadBitLabels(BitControl fld1, BitControl fld2)
        {
            fld1.ClearToolTips();
            fld1.SetToolTipText(7, "IBIT complete");
            fld1.SetToolTipText(6, "IBIT Success (1) / Failure (0)");
            
            fld2.ClearToolTips();
            fld2.SetToolTipText(0, "IRAM");
            fld2.SetToolTipText(1, "EXTRAM");
            fld2.SetToolTipText(2, "ROM");
            fld2.SetToolTipText(3, "EEP");
            fld2.SetToolTipText(4, "COMM");
            fld2.SetToolTipText(5, "RTC");
            fld2.SetToolTipText(6, "SDI");
            fld2.SetToolTipText(7, "PWR MODULE COMM");
            fld2.SetToolTipText(8, "PLL");
            fld2.SetToolTipText(9, "TMDS (1)");
            fld2.SetToolTipText(10, "TMDS (2)");
            fld2.SetToolTipText(11, "Decoder (1)");
            fld2.SetToolTipText(12, "Decoder (2)");
            fld2.SetToolTipText(13, "SDI");
            // Bits 14 and 15 get empty text, so every one of the 16 bits in fld2 is set
            // explicitly.
            fld2.SetToolTipText(14, ""); // not used
            fld2.SetToolTipText(15, ""); // not used
        }

        /// <summary>
        /// Adds 15 controls to parent in a fixed order: L1 to L5, then R1 to R5, then B1 to B5.
        /// Each control gets both handlers and the key-down and key-up commands built for its own
        /// id.
        /// </summary>
        public override void LoadProgrammableButtons(Control parent, ProgrammableButtonControl.ProgrammableButtonAction onReqSettings, ProgrammableButtonControl.ProgrammableButtonAction onTXSettings)
        {
            // load the left buttons
            for (int nBtn = 1; nBtn <= 5; nBtn++)
            {
                // This assumes L1 through L5 have consecutive values in KEY_IDS. For
                // example, nBtn 3 gives L1 + 2.
                KEY_IDS id = KEY_IDS.L1 + (nBtn - 1);
                ProgrammableButtonControl ctl = new ProgrammableButtonControl(
                    this,
                    id,
                    "KEY L" + nBtn,
                    CMD_DSKDN_KeyDown(id),
                    CMD_DSKUP_KeyUp(id));
                ctl.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                ctl.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                // With Dock set to None, the parent's layout does not stretch the control.
                ctl.Dock = DockStyle.None;

                // add it and move on
                parent.Controls.Add(ctl);
            }

            // load the right buttons
            for (int nBtn = 1; nBtn <= 5; nBtn++)
            {
                // Relies on R1 through R5 having consecutive values.
                KEY_IDS id = KEY_IDS.R1 + (nBtn - 1);
                ProgrammableButtonControl ctl = new ProgrammableButtonControl(
                    this,
                    id,
                    "KEY R" + nBtn,
                    CMD_DSKDN_KeyDown(id),
                    CMD_DSKUP_KeyUp(id));
                ctl.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                ctl.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                ctl.Dock = DockStyle.None;

                // add it and move on
                parent.Controls.Add(ctl);
            }

            // load button buttons
            for (int nBtn = 1; nBtn <= 5; nBtn++)
            {
                // Relies on B1 through B5 having consecutive values.
                KEY_IDS id = KEY_IDS.B1 + (nBtn - 1);
                ProgrammableButtonControl ctl = new ProgrammableButtonControl(
                    this,
                    id,
                    "KEY B" + nBtn,
                    CMD_DSKDN_KeyDown(id),
                    CMD_DSKUP_KeyUp(id));
                ctl.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                ctl.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                ctl.Dock = DockStyle.None;

                // add it and move on
                parent.Controls.Add(ctl);
            }
        }

        /// <summary>
        /// Draws the panel as three rows of five keys, with a translucent green fill over each key
        /// that is down. If Clear throws, nothing is drawn.
        /// </summary>
        public override void Draw(Graphics g, Rectangle bounds)
        {
            try
            {
                g.Clear(SystemColors.ControlDark);
            }
            catch
            {
                return;
            }

            // build some general constants
            float fBtnH = fntView.Height + 4f;
            float fBtnW;
            fBtnW = fBtnH + 4f;

            /// figure out where to put the image
            float x, y;
            // Width left after five keys and 40 units of gaps. Only half of it is used, as the
            // start x for the bottom row.
            float w = bounds.Width - (fBtnW * 5f + 40f);
            float h = bounds.Height - fBtnH - 12f;

            // figure out the left and right start x positions
            float lx, rx; float ly;
            rx = bounds.Width - 10 - fBtnW;
            // Sets the top of the side columns. Because h = Height - fBtnH - 12, this works out to
            // (fBtnH + 12) / 2 + 12.
            ly = (bounds.Height - h) / 2f + 8f + 4f;
            lx = 10f + fBtnW + 10f;

            // paint the background
            g.FillRectangle(Brushes.DarkBlue, lx, ly, rx - lx - 10f, 5f*fBtnH + 40f);

            x = w / 2f;
            y = ly;
            for (int n = 0; n < 5; n++)
            {
                // prepare the button coordinates
                float fLefty = y;
                float fLeftx = 10f;
                float fRighty = y;
                float fRightx = rx;
                float fButtonx = x;
                // The bottom row sits 12 units above the bottom edge, the same margin used when
                // computing h.
                float fButtony = bounds.Height - fBtnH - 12f;
                g.DrawRectangle(Pens.Black, fButtonx, fButtony, fBtnW, fBtnH);
                g.DrawString("B" + (n + 1), fntView, Brushes.Black, fButtonx + 1, fButtony + 2, StringFormat.GenericDefault);
                // Bottom keys are checked with the raw index n, so this assumes B1 maps to 0
                // in IsButtonDown. The fill is drawn after the outline and label, so it tints over
                // them.
                if (IsButtonDown(n))
                {
                    g.FillRectangle(brshButtonDown, fButtonx, fButtony, fBtnW, fBtnH);
                }
                // left button
                g.DrawRectangle(Pens.Black, fLeftx, fLefty, fBtnW, fBtnH);
                g.DrawString("L" + (n + 1), fntView, Brushes.Black, fLeftx + 1, fLefty + 2, StringFormat.GenericDefault);
                // Adding n to L1 again relies on consecutive KEY_IDS values.
                if (IsButtonDown(n + (int)KEY_IDS.L1))
                {
                    g.FillRectangle(brshButtonDown, fLeftx, fLefty, fBtnW, fBtnH);
                }
                // right button
                g.DrawRectangle(Pens.Black, fRightx, fRighty, fBtnW, fBtnH);
                g.DrawString("R" + (n + 1), fntView, Brushes.Black, fRightx + 1, fRighty + 2, StringFormat.GenericDefault);
                if (IsButtonDown(n + (int)KEY_IDS.R1))
                {
                    g.FillRectangle(brshButtonDown, fRightx, fRighty, fBtnW, fBtnH);
                }

                // update x and y
                x += fBtnW + 10f;
                // Every step moves x and y together, so the bottom row steps sideways at the same
                // pitch the side columns step down.
                y += fBtnH + 10f;
            }

        }

        /// <summary>
        /// These are created once per object and kept for its lifetime. Alpha 120 out of 255 keeps
        /// the key label visible under the fill.
        /// </summary>
        private Font fntView = new Font("COURIER", 8, FontStyle.Bold);
        private Brush brshButtonDown = new SolidBrush(Color.FromArgb(120, Color.Green));
    }
}
