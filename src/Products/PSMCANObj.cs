/*
 * Describes the PSMCAN display model: fixed capability properties, the functions a key may be
 * assigned, twenty key editors added to a settings panel, and a preview drawing of the keypad.
 * LoadProgrammableButtons creates one ProgrammableButtonControl per key and attaches both
 * caller-supplied handlers to each. Draw asks IsButtonDown about the same keys so that pressed
 * ones are shaded. Both methods find a key by adding the loop index to a side's first enum member
 * (L1, R1, B1, T1), so each side's five KEY_IDS values must be consecutive.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace pelreto.PrgmDisplay.Products
{
    class PSMCANObj : ProgrammableDisplayObj
    {
        public override DisplayProduct ProductID { get { return DisplayProduct.PSMCAN; } }
        public override string ProductName { get { return "PSMCAN"; } }
        /// <summary>
        /// Paired with UserSelectableBaud returning true, unlike the fixed capability flags around
        /// it.
        /// </summary>
        public override int DefaultBaudRate { get { return 115200; } }
        public override bool UserSelectableBaud { get { return true; } }
        /// <summary>
        /// Only the first two composite inputs are reported, and GetProgrammableFunctions matches
        /// this by offering CVBS1 and CVBS2 but neither CVBS3 nor CVBS4.
        /// </summary>
        public override bool SupportCVBS1 { get { return true; } }
        public override bool SupportCVBS2 { get { return true; } }
        public override bool SupportCVBS3 { get { return false; } }
        public override bool SupportCVBS4 { get { return false; } }

        /// <summary>
        /// Builds a new list on every call, so a caller can change the returned list without
        /// affecting later calls. NONE is first, and MEDIA is the last entry.
        /// </summary>
        public override List<ButtonFunction> GetProgrammableFunctions()
        {
            List<ButtonFunction> functionList = new List<ButtonFunction>();
            functionList.Add(ButtonFunction.NONE);
            functionList.Add(ButtonFunction.COMM);
            functionList.Add(ButtonFunction.CVBS1);
            functionList.Add(ButtonFunction.CVBS2);
            functionList.Add(ButtonFunction.SWAP);
            functionList.Add(ButtonFunction.VIEW1);
            functionList.Add(ButtonFunction.VIEW2);
            functionList.Add(ButtonFunction.VIEW3);
            functionList.Add(ButtonFunction.VIEW4);
            functionList.Add(ButtonFunction.REC);
            functionList.Add(ButtonFunction.SNAP);
            functionList.Add(ButtonFunction.MEDIA);

            return functionList;
        }

        /// <summary>
        /// Adds twenty key editors to parent in the order L1–L5, R1–R5, B1–B5, T1–T5, which is also
        /// their order in parent.Controls. Each key's press and release text is a literal string
        /// ending in CR LF, and each editor also receives DEFAULT_CANID.
        /// </summary>
        public override void LoadProgrammableButtons(Control parent, ProgrammableButtonControl.ProgrammableButtonAction onReqSettings, ProgrammableButtonControl.ProgrammableButtonAction onTXSettings)
        {
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl leftButton;
                // For i = 3, KEY_IDS.L1 + 2 gives L3. The label is then "KEY L3", the press text
                // "L3D\r\n" and the release text "L3U\r\n".
                KEY_IDS keyId = KEY_IDS.L1 + (i - 1);
                leftButton = new ProgrammableButtonControl(this, keyId, "KEY L" + i, "L" + i + "D\r\n", "L" + i + "U\r\n", DEFAULT_CANID);
                // Every key subscribes to the same two handlers, so requests and transmissions
                // from all twenty keys reach the caller's callbacks.
                leftButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                leftButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                // With Dock set to None, the parent's docking layout does not stretch or place the
                // control.
                leftButton.Dock = DockStyle.None;
                
                parent.Controls.Add(leftButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl rightButton;
                // This loop builds the right side in the same way. For example, i = 1 gives R1
                // with "R1D\r\n" and "R1U\r\n".
                KEY_IDS keyId = KEY_IDS.R1 + (i - 1);
                rightButton = new ProgrammableButtonControl(this, keyId, "KEY R" + i, "R" + i + "D\r\n", "R" + i + "U\r\n", DEFAULT_CANID);
                rightButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                rightButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                rightButton.Dock = DockStyle.None;

                parent.Controls.Add(rightButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl bottomButton;
                // This loop builds the bottom row, B1 to B5, with "B" in the label and in both
                // command strings.
                KEY_IDS keyId = KEY_IDS.B1 + (i - 1);
                bottomButton = new ProgrammableButtonControl(this, keyId, "KEY B" + i, "B" + i + "D\r\n", "B" + i + "U\r\n", DEFAULT_CANID);
                bottomButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                bottomButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                bottomButton.Dock = DockStyle.None;

                parent.Controls.Add(bottomButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl topButton;
                // This loop builds the top row, T1 to T5, last, so these keys come at the end of
                // parent.Controls.
                KEY_IDS keyId = KEY_IDS.T1 + (i - 1);
                topButton = new ProgrammableButtonControl(this, keyId, "KEY T" + i, "T" + i + "D\r\n", "T" + i + "U\r\n", DEFAULT_CANID);
                topButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                topButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                topButton.Dock = DockStyle.None;

                parent.Controls.Add(topButton);
            }
        }

        /// <summary>
        /// The font and brush are created once per instance and reused by every Draw call. An alpha
        /// of 120 out of 255 lets a key's outline and label show through the green.
        /// </summary>
        private Font fntView = new Font("COURIER", 8.0f, FontStyle.Bold);
        private Brush brshButtonDown = new SolidBrush(Color.FromArgb(120, Color.Green));
        /// <summary>
        /// Draws top and bottom rows of five keys centred across the width, left and right columns
        /// of five keys, and a dark blue panel between the columns. If clearing the surface throws,
        /// it returns without drawing anything.
        /// </summary>
        public override void Draw(Graphics g, Rectangle bounds)
        {
            try { g.Clear(SystemColors.ControlDark); }
            catch { return; }

            // A key is the font height plus 4 tall, and 4 wider than it is tall. For example, a
            // font height of 13 gives ySize 17 and xSize 21.
            float ySize = fntView.Height + 4;
            float xSize;
            float posyStart = 10;

            xSize = ySize + 4;

            float x;

            // Centres five keys with four 10-pixel gaps: 5 × 21 + 40 = 145, so a 300-pixel-wide
            // bounds gives (300 − 145) / 2 = 77.5.
            float xPosStart = (bounds.Width - (xSize * 5.0f + 40.0f)) / 2.0f;
            float posyEnd = bounds.Height - ySize - 10;

            float posxEnd = bounds.Width - 10 - xSize;

            // bounds.Height − posyEnd reduces to ySize + 10, so this value does not depend on the
            // height. With ySize 17 it is 13.5 + 10 + 8 = 31.5, just below the top row.
            float posyCenter = (bounds.Height - posyEnd) / 2.0f + posyStart + 8;

            x = 10 + xSize + 10;

            // Filled before the keys so they paint over it, and before the loop advances
            // posyCenter. In a 300 × 200 example it spans x 41 to 259, a 10-pixel gap from each
            // column. Its height is 5 × ySize + 40, the same as a side column.
            g.FillRectangle(Brushes.DarkBlue, 10 + xSize + 10, posyCenter, posxEnd - x - 10, 5 * ySize + 40);

            for (int i = 0; i < 5; i++)
            {
                g.DrawRectangle(Pens.Black, xPosStart, posyStart, xSize, ySize);
                g.DrawString("T" + (i + 1).ToString(), fntView, Brushes.Black, xPosStart + 1, posyStart + 2, StringFormat.GenericDefault);
                // The shading is drawn after the outline and label so that it covers them. The
                // index offset from T1 matches the way LoadProgrammableButtons builds the key ids.
                if (IsButtonDown(i + (int)KEY_IDS.T1))
                {
                    g.FillRectangle(brshButtonDown, xPosStart, posyStart, xSize, ySize);
                }
                g.DrawRectangle(Pens.Black, xPosStart, posyEnd, xSize, ySize);
                g.DrawString("B" + (i + 1).ToString(), fntView, Brushes.Black, xPosStart + 1, posyEnd + 2, StringFormat.GenericDefault);
                if (IsButtonDown(i + (int)KEY_IDS.B1))
                {
                    g.FillRectangle(brshButtonDown, xPosStart, posyEnd, xSize, ySize);
                }
                g.DrawRectangle(Pens.Black, 10, posyCenter, xSize, ySize);
                g.DrawString("L" + (i + 1).ToString(), fntView, Brushes.Black, 10 + 1, posyCenter + 2, StringFormat.GenericDefault);
                if (IsButtonDown(i + (int)KEY_IDS.L1))
                {
                    g.FillRectangle(brshButtonDown, 10, posyCenter, xSize, ySize);
                }
                g.DrawRectangle(Pens.Black, posxEnd, posyCenter, xSize, ySize);
                g.DrawString("R" + (i + 1).ToString(), fntView, Brushes.Black, posxEnd + 1, posyCenter + 2, StringFormat.GenericDefault);
                if (IsButtonDown(i + (int)KEY_IDS.R1))
                {
                    g.FillRectangle(brshButtonDown, posxEnd, posyCenter, xSize, ySize);
                }
                // Rows step right and columns step down by one key plus 10 pixels. In the example,
                // the columns end at 31.5 + 125 = 156.5, above the bottom row at 173.
                xPosStart += xSize + 10;
                posyCenter += ySize + 10;
            }
        }
    }
}
