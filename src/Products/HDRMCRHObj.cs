/*
 * Describes the HDRM-CRH display by overriding ProgrammableDisplayObj. Only SDI is reported as a
 * supported input, HDMI, DVI1D, DVI1A and CVBS1 to 3 are explicitly turned off, and only NONE,
 * COMM and SDI are offered as key functions. It labels two status fields and creates fifteen
 * programmable key controls. It also draws a front-panel sketch with left, right and bottom rows
 * of five keys, tinting a key green while IsButtonDown reports it pressed.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using PELRETO.Controls;

namespace pelreto.PrgmDisplay.Products {
    class HDRMCRHObj:ProgrammableDisplayObj {
        private Font fntView = new Font("COURIER", 8, FontStyle.Bold);

        private Brush brshButtonDown = new SolidBrush(Color.FromArgb(120, Color.Green));

        public override DisplayProduct ProductID {
            get {
                return DisplayProduct.HDRMCRH;
            }
        }

        public override string ProductName {
            get {
                return ProductNames.HDRMCRH_NAME;
            }
        }

        /// <summary>
        /// SDI returns true, and every other input flag overridden in this class returns false
        /// whatever the base class would report.
        /// </summary>
        public override bool SupportSDI {
            get {
                return true;
            }
        }

        public override bool SupportHDMI {
            get {
                return false;
            }
        }

        public override bool SupportDVI1D {
            get {
                return false;
            }
        }

        public override bool SupportDVI1A {
            get {
                return false;
            }
        }

        public override bool SupportCVBS1 {
            get {
                return false;
            }
        }

        public override bool SupportCVBS2 {
            get {
                return false;
            }
        }
        public override bool SupportCVBS3 {
            get {
                return false;
            }
        }

        /// <summary>
        /// Returns a new three-item list on each call, in the order NONE, COMM, SDI.
        /// </summary>
        public override List<ButtonFunction> GetProgrammableFunctions() {
            List<ButtonFunction> buttonfunctions = new List<ButtonFunction>();

            buttonfunctions.Add(ButtonFunction.NONE);
            buttonfunctions.Add(ButtonFunction.COMM);
            buttonfunctions.Add(ButtonFunction.SDI);

           return buttonfunctions;
        }


        /// <summary>
        /// The layout matches HDRM530Obj.Draw. Example with a 13-pixel font in 400 by 250 bounds:
        /// bhei = 17, bwid = 21, bx = (400 - 145)/2 = 127.5, and smy = 250 - 29 = 221. The blue
        /// screen runs from x 41 to 359 (width 369 - 41 - 10 = 318) and is 125 tall, leaving
        /// 10-pixel gaps to both key columns.
        /// </summary>
        public override void Draw(Graphics g, Rectangle bounds) {
            try {
                // A failing Clear ends the draw immediately.
                g.Clear(SystemColors.ControlDark);
            }
            catch {
                return;
            }
            float bhei = fntView.Height + 4;
            float bwid;
            bwid = bhei + 4;

            float bx;
            float by;
            float rx;
            float sp;
            float smx, smy;

            sp = 10;

            bx = (bounds.Width - (bwid * 5 + 40)) / 2;
            smy = (bounds.Height - bhei - 12);

            
            by = (bounds.Height - smy) / 2 + 12;
            smx = sp + bwid + sp;
            rx = bounds.Width - 10 - bwid;

            g.FillRectangle(Brushes.DarkBlue, sp + bwid + sp, by, rx - smx - 10, 5 * bhei + 40);

            for (int i = 0; i < 5; i++) {
                g.DrawRectangle(Pens.Black, bx, smy, bwid, bhei);
                g.DrawString("B" + (i + 1), fntView, Brushes.Black, bx + 1, smy + 2);
                // Bottom keys are checked by loop index alone, while side keys are offset by the
                // numeric values of KEY_IDS.L1 and R1.
                if (IsButtonDown(i)) {
                    g.FillRectangle(brshButtonDown, bx, smy, bwid, bhei);
                }
                g.DrawRectangle(Pens.Black, sp, by, bwid, bhei);
                g.DrawString("L" + (i + 1), fntView, Brushes.Black, sp + 1, by + 2);
                if (IsButtonDown(i + (int)KEY_IDS.L1)) {
                    g.FillRectangle(brshButtonDown, sp, by, bwid, bhei);
                }
                g.DrawRectangle(Pens.Black, bounds.Width - sp - bwid, by, bwid, bhei);

                g.DrawString("R" + (i + 1), fntView, Brushes.Black, bounds.Width - sp - bwid + 1, by + 2);
                if (IsButtonDown(i + (int)KEY_IDS.R1)) {
                    g.FillRectangle(brshButtonDown, bounds.Width - sp - bwid , by, bwid, bhei);
                }
                // Bottom keys move right by bwid + sp and side keys move down by bhei + sp. After
                // five passes the side columns cover 5*bhei + 40, the height of the blue screen.
                bx += bwid + sp;
                by += bhei + sp;
            }
        }
        /// <summary>
        /// Labels bits 7 and 6 of fld1 and all 16 bits of fld2, clearing each field first. Compared
        /// with the HDRM-530 object, fld2 bits 7, 12, 14 and 15 carry different text, and SDI still
        /// appears on both bit 6 and bit 13.
        /// </summary>
        public override void LoadBitLabels(BitControl fld1, BitControl fld2) {
            fld1.ClearToolTips();
            fld1.SetToolTipText(7, "IBIT complete");
            fld1.SetToolTipText(6, "IBIT Success (1) / Failure (0)");

            fld2.ClearToolTips();
            fld2.SetToolTipText(0, "SYSTEM RESET");
            fld2.SetToolTipText(1, "EXTRAM");
            fld2.SetToolTipText(2, "ROM");
            fld2.SetToolTipText(3, "EEP");
            fld2.SetToolTipText(4, "COMM");
            fld2.SetToolTipText(5, "RTC");
            fld2.SetToolTipText(6, "SDI");
            fld2.SetToolTipText(7, "PWR MODULE");
            fld2.SetToolTipText(8, "PLL");
            fld2.SetToolTipText(9, "TMDS (1)");
            fld2.SetToolTipText(10, "TMDS (2)");
            fld2.SetToolTipText(11, "Decoder (1)");
            fld2.SetToolTipText(12, "Video (HBIT)");
            fld2.SetToolTipText(13, "SDI");
            fld2.SetToolTipText(14, "Buttons (HBIT)");
            fld2.SetToolTipText(15, "Video Detect");
        }
        /// <summary>
        /// Creates the L1 to L5, R1 to R5, then B1 to B5 controls in that order. Each control gets
        /// that key's down and up commands and the caller's request and transmit handlers. The id
        /// arithmetic expects each row's KEY_IDS to be consecutive.
        /// </summary>
        public override void LoadProgrammableButtons(Control parent, ProgrammableButtonControl.ProgrammableButtonAction  onReqSettings, ProgrammableButtonControl.ProgrammableButtonAction  onTXSettings) {
            for (int i = 1; i <= 5; i++) {
                KEY_IDS key_id = KEY_IDS.L1 + (i - 1);
                ProgrammableButtonControl ctrl = new ProgrammableButtonControl(this, key_id, "KEY L" + i.ToString(), CMD_DSKDN_KeyDown(key_id), CMD_DSKUP_KeyUp(key_id));
                ctrl.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                ctrl.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                ctrl.Dock = DockStyle.None;
                parent.Controls.Add(ctrl);

            }

            for (int i = 1; i <= 5; i++) {
                KEY_IDS key_id = KEY_IDS.R1 + (i - 1);
                ProgrammableButtonControl ctrl = new ProgrammableButtonControl(this, key_id, "KEY R" + i.ToString(), CMD_DSKDN_KeyDown(key_id), CMD_DSKUP_KeyUp(key_id));
                ctrl.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                ctrl.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                ctrl.Dock = DockStyle.None;
                parent.Controls.Add(ctrl);

            }

            for (int i = 1; i <= 5; i++) {
                KEY_IDS key_id = KEY_IDS.B1 + (i - 1);
                ProgrammableButtonControl ctrl = new ProgrammableButtonControl(this, key_id, "KEY B" + i.ToString(), CMD_DSKDN_KeyDown(key_id), CMD_DSKUP_KeyUp(key_id));
                ctrl.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                ctrl.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                ctrl.Dock = DockStyle.None;
                parent.Controls.Add(ctrl);

            }
        }
    }
}
