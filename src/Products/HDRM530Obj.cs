/*
 * Describes the HDRM-530 display by overriding ProgrammableDisplayObj. It reports its product id
 * and name, enables SDI and DVI1A input support, and lists the button functions a key may be
 * assigned. It labels the bits of two status fields and creates one ProgrammableButtonControl per
 * key for left, right and bottom rows of five. It also draws a front-panel sketch whose keys are
 * tinted green while IsButtonDown reports them pressed.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using PELRETO.Controls;

namespace pelreto.PrgmDisplay.Products {
    class HDRM530Obj:ProgrammableDisplayObj {
        private Font fntView = new Font("COURIER", 8, FontStyle.Bold);

        /// <summary>
        /// Semi-transparent green (alpha 120) laid over a pressed key, so its outline and label
        /// still show through.
        /// </summary>
        private Brush brshButtonDown = new SolidBrush(Color.FromArgb(120, Color.Green));

        public override DisplayProduct ProductID {
            get {
                return DisplayProduct.HDRM530;
            }
        }

        public override string ProductName {
            get {
                return ProductNames.HDRM530_NAME;
            }
        }

        /// <summary>
        /// Only SDI and DVI1A are overridden here; the other input flags come from the base class.
        /// </summary>
        public override bool SupportSDI {
            get {
                return true;
            }
        }

        public override bool SupportDVI1A {
            get {
                return true;
            }
        }

        /// <summary>
        /// A new list is built on every call, with NONE first, so a caller that changes it does not
        /// affect later calls.
        /// </summary>
        public override List<ButtonFunction> GetProgrammableFunctions() {
            List<ButtonFunction> buttonfunctions = new List<ButtonFunction>();

            buttonfunctions.Add(ButtonFunction.NONE);
            buttonfunctions.Add(ButtonFunction.COMM);
            buttonfunctions.Add(ButtonFunction.SRC);
            buttonfunctions.Add(ButtonFunction.SDI);
            buttonfunctions.Add(ButtonFunction.DVIA);
            buttonfunctions.Add(ButtonFunction.SWAP);
            buttonfunctions.Add(ButtonFunction.VIEW1);
            buttonfunctions.Add(ButtonFunction.VIEW2);
            buttonfunctions.Add(ButtonFunction.VIEW3);
            buttonfunctions.Add(ButtonFunction.VIEW4);
            

            return buttonfunctions;
        }

        /// <summary>
        /// Each field is cleared before labelling so no text from a previously loaded product
        /// remains. fld1 gets only bits 7 and 6, while fld2 gets all 16 bits, with the label SDI on
        /// both bit 6 and bit 13.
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
            fld2.SetToolTipText(7, "PWR MODULE COMM");
            fld2.SetToolTipText(8, "PLL");
            fld2.SetToolTipText(9, "TMDS (1)");
            fld2.SetToolTipText(10, "TMDS (2)");
            fld2.SetToolTipText(11, "Decoder (1)");
            fld2.SetToolTipText(12, "Decoder (2)");
            fld2.SetToolTipText(13, "SDI");
            fld2.SetToolTipText(14, "CH2 VIDEO LOCKED");
            fld2.SetToolTipText(15, "CH1 VIDEO LOCKED");
        }
        /// <summary>
        /// Builds 15 controls in the order L1 to L5, R1 to R5, then B1 to B5. Each control carries
        /// its key id, a caption such as KEY L3, and that key's key-down and key-up commands, and
        /// both of its events are wired to the caller's handlers. KEY_IDS.L1 + (i - 1) relies on
        /// each row's ids being consecutive. Dock is set to None.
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
         public override void Draw(Graphics g, Rectangle bounds) {
            try {
                // If the Graphics cannot be cleared, nothing is drawn.
                g.Clear(SystemColors.ControlDark);
            }
            catch {
                return;
            }
            // Key height is the font height plus 4, and key width is 4 more than that. Example
            // with a 13-pixel font in 300 by 200 bounds: bhei = 17, bwid = 21, bx = (300 - 145)/2
            // = 77.5, smy = 200 - 17 - 12 = 171, by = 29/2 + 12 = 26.5, smx = 41, rx = 269.
            float bhei = fntView.Height + 4;
            float bwid;
            bwid = bhei + 4;

            float bx;
            float by;
            float rx;
            float sp;
            float smx, smy;

            sp = 10;

            // bwid*5 + 40 is the width of five keys with four 10-pixel gaps, so this centers the
            // bottom row.
            bx = (bounds.Width - (bwid * 5 + 40)) / 2;
            smy = (bounds.Height - bhei - 12);

            
            by = (bounds.Height - smy) / 2 + 12;
            smx = sp + bwid + sp;
            rx = bounds.Width - 10 - bwid;

            // The blue screen lies between the left and right key columns and is 5*bhei + 40 tall,
            // the same span as a column of five keys with four gaps. In the example it sits at
            // (41, 26.5) and is 218 by 125.
            g.FillRectangle(Brushes.DarkBlue, sp + bwid + sp, by, rx - smx - 10, 5 * bhei + 40);

            for (int i = 0; i < 5; i++) {
                g.DrawRectangle(Pens.Black, bx, smy, bwid, bhei);
                g.DrawString("B" + (i + 1), fntView, Brushes.Black, bx + 1, smy + 2);
                // Bottom keys are tested with the plain loop index, while left and right keys add
                // the numeric value of KEY_IDS.L1 or R1.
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
                // Each pass moves the bottom key right by one key plus a gap (31 in the example)
                // and both side keys down by bhei + sp (27).
                bx += bwid + sp;
                by += bhei + sp;
            }
        }
    }
}
