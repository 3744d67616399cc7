/*
 * Describes the PTAC display model: capability flags that add power communication and four DVI
 * inputs to the four composite ones, the button functions those inputs allow, twenty key editors
 * for a settings panel, and a keypad preview. LoadProgrammableButtons builds each key's commands
 * with CMD_DSKDN_KeyDown and CMD_DSKUP_KeyUp and subscribes the caller's two handlers on every
 * key. Draw lays out the same four sides of five keys and shades any key IsButtonDown reports as
 * pressed. Key ids are found by offsetting from L1, R1, B1 and T1, which relies on consecutive
 * KEY_IDS values per side.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace pelreto.PrgmDisplay.Products
{
    class PTACObj : ProgrammableDisplayObj
    {
        /// <summary>
        /// The id returned is DisplayProduct.PTAC2 while ProductName is "PTAC", so code matching on
        /// the id and code matching on the name see different values.
        /// </summary>
        public override DisplayProduct ProductID { get { return DisplayProduct.PTAC2; } }
        public override string ProductName { get { return "PTAC"; } }
        public override bool SupportPwrComm { get { return true; } }
        /// <summary>
        /// Each DVI flag here has a matching DVI entry in GetProgrammableFunctions: DVI1D, DVI1A,
        /// DVI2D and DVI2A.
        /// </summary>
        public override bool SupportDVI1D { get { return true; } }
        public override bool SupportDVI1A { get { return true; } }
        public override bool SupportDVI2D { get { return true; } }
        public override bool SupportDVI2A { get { return true; } }
        public override bool SupportCVBS1 { get { return true; } }
        public override bool SupportCVBS2 { get { return true; } }
        public override bool SupportCVBS3 { get { return true; } }
        public override bool SupportCVBS4 { get { return true; } }

        /// <summary>
        /// Creates a new list on each call. NONE is first, and the list ends with SWAP and the four
        /// views; there are no REC, SNAP or MEDIA entries.
        /// </summary>
        public override List<ButtonFunction> GetProgrammableFunctions()
        {
            List<ButtonFunction> functionList = new List<ButtonFunction>();
            functionList.Add(ButtonFunction.NONE);
            functionList.Add(ButtonFunction.COMM);
            functionList.Add(ButtonFunction.CVBS1);
            functionList.Add(ButtonFunction.CVBS2);
            functionList.Add(ButtonFunction.CVBS3);
            functionList.Add(ButtonFunction.CVBS4);
            functionList.Add(ButtonFunction.DVI1D);
            functionList.Add(ButtonFunction.DVI1A);
            functionList.Add(ButtonFunction.DVI2D);
            functionList.Add(ButtonFunction.DVI2A);
            functionList.Add(ButtonFunction.SWAP);
            functionList.Add(ButtonFunction.VIEW1);
            functionList.Add(ButtonFunction.VIEW2);
            functionList.Add(ButtonFunction.VIEW3);
            functionList.Add(ButtonFunction.VIEW4);
            return functionList;
        }

        /// <summary>
        /// Adds key editors in the order L1–L5, R1–R5, B1–B5, T1–T5, and parent.Controls keeps that
        /// order. The press and release commands come from the key id through the two CMD_ helpers,
        /// and no CAN id is passed.
        /// </summary>
        public override void LoadProgrammableButtons(Control parent, ProgrammableButtonControl.ProgrammableButtonAction onReqSettings, ProgrammableButtonControl.ProgrammableButtonAction onTXSettings)
        {
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl leftButton;
                // For i = 2, KEY_IDS.L1 + 1 is L2, so the label reads "KEY L2" and both command
                // helpers receive L2.
                KEY_IDS keyId = KEY_IDS.L1 + (i - 1);
                leftButton = new ProgrammableButtonControl(this, keyId, "KEY L" + i, CMD_DSKDN_KeyDown(keyId), CMD_DSKUP_KeyUp(keyId));
                // The same two caller handlers are attached to every key, so all twenty keys
                // report through one pair of callbacks.
                leftButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                leftButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                // Dock None keeps the parent's docking layout from resizing or placing this
                // control.
                leftButton.Dock = DockStyle.None;
                
                parent.Controls.Add(leftButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl rightButton;
                // This loop builds the right side, R1 to R5, following the left-side pattern.
                KEY_IDS keyId = KEY_IDS.R1 + (i - 1);
                rightButton = new ProgrammableButtonControl(this, keyId, "KEY R" + i, CMD_DSKDN_KeyDown(keyId), CMD_DSKUP_KeyUp(keyId));
                rightButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                rightButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                rightButton.Dock = DockStyle.None;

                parent.Controls.Add(rightButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl bottomButton;
                // This loop builds the bottom row, B1 to B5.
                KEY_IDS keyId = KEY_IDS.B1 + (i - 1);
                bottomButton = new ProgrammableButtonControl(this, keyId, "KEY B" + i, CMD_DSKDN_KeyDown(keyId), CMD_DSKUP_KeyUp(keyId));
                bottomButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                bottomButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                bottomButton.Dock = DockStyle.None;

                parent.Controls.Add(bottomButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl topButton;
                // This loop builds the top row, T1 to T5, added last to parent.
                KEY_IDS keyId = KEY_IDS.T1 + (i - 1);
                topButton = new ProgrammableButtonControl(this, keyId, "KEY T" + i, CMD_DSKDN_KeyDown(keyId), CMD_DSKUP_KeyUp(keyId));
                topButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                topButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                topButton.Dock = DockStyle.None;

                parent.Controls.Add(topButton);
            }
        }

        /// <summary>
        /// These are created once per instance and shared by every Draw call. The 120 alpha on the
        /// green brush keeps the key's label visible when it is shaded.
        /// </summary>
        private Font fntView = new Font("COURIER", 8.0f, FontStyle.Bold);
        private Brush brshButtonDown = new SolidBrush(Color.FromArgb(120, Color.Green));
        /// <summary>
        /// Renders the keypad preview: rows of five keys centred at the top and bottom, columns of
        /// five at the left and right, and a dark blue panel between the columns. If clearing the
        /// surface throws, the method returns without drawing.
        /// </summary>
        public override void Draw(Graphics g, Rectangle bounds)
        {
            try { g.Clear(SystemColors.ControlDark); }
            catch { return; }

            // Key height is the font height plus 4 and key width is 4 more than that. For example,
            // a font height of 13 gives 17 × 21.
            float ySize = fntView.Height + 4;
            float xSize;
            float posyStart = 10;

            xSize = ySize + 4;

            float x;

            // Centres a row of five keys with four 10-pixel gaps. With xSize 21 and a 300-pixel
            // width: (300 − 145) / 2 = 77.5.
            float xPosStart = (bounds.Width - (xSize * 5.0f + 40.0f)) / 2.0f;
            float posyEnd = bounds.Height - ySize - 10;

            float posxEnd = bounds.Width - 10 - xSize;

            // Because bounds.Height − posyEnd is ySize + 10, the column start does not depend on
            // the height. With ySize 17 it is 8.5 + 5 + 10 + 8 = 31.5.
            float posyCenter = (bounds.Height - posyEnd) / 2.0f + posyStart + 8;

            x = 10 + xSize + 10;

            // Filled before any key so the keys draw over it, and while posyCenter still holds the
            // first column position. In a 300 × 200 example it spans x 41 to 259 and is 5 × 17 +
            // 40 = 125 pixels tall, the same as a column.
            g.FillRectangle(Brushes.DarkBlue, 10 + xSize + 10, posyCenter, posxEnd - x - 10, 5 * ySize + 40);

            for (int i = 0; i < 5; i++)
            {
                g.DrawRectangle(Pens.Black, xPosStart, posyStart, xSize, ySize);
                g.DrawString("T" + (i + 1).ToString(), fntView, Brushes.Black, xPosStart + 1, posyStart + 2, StringFormat.GenericDefault);
                // The fill comes after the outline and label so that it tints them. The index
                // offset from T1 must match the ids built in LoadProgrammableButtons.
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
                // Moves one key plus a 10-pixel gap: rightward for the rows and downward for the
                // columns. The columns finish at 156.5 in the example, above the bottom row at
                // 173.
                xPosStart += xSize + 10;
                posyCenter += ySize + 10;
            }
        }
    }
}
