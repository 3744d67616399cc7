/*
 * Describes the PSM display model: capability flags with all four composite inputs, the assignable
 * button functions, twenty key editors for a settings panel, and a drawn keypad preview.
 * LoadProgrammableButtons gets each key's press and release commands from CMD_DSKDN_KeyDown and
 * CMD_DSKUP_KeyUp, and it wires the same two caller handlers to every key. Draw shades keys for
 * which IsButtonDown reports true. Both methods reach a key by offsetting the loop index from L1,
 * R1, B1 or T1, so they depend on each side's KEY_IDS being consecutive.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace pelreto.PrgmDisplay.Products
{
    class PSMObj : ProgrammableDisplayObj
    {
        public override DisplayProduct ProductID { get { return DisplayProduct.PSM; } }
        public override string ProductName { get { return "PSM"; } }
        /// <summary>
        /// All four composite inputs are reported, and GetProgrammableFunctions offers CVBS1
        /// through CVBS4 to match.
        /// </summary>
        public override bool SupportCVBS1 { get { return true; } }
        public override bool SupportCVBS2 { get { return true; } }
        public override bool SupportCVBS3 { get { return true; } }
        public override bool SupportCVBS4 { get { return true; } }

        /// <summary>
        /// Returns a new list on each call, so callers may change it freely. NONE comes first and
        /// SNAP last; REC and SNAP follow the view entries.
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
            functionList.Add(ButtonFunction.SWAP);
            functionList.Add(ButtonFunction.VIEW1);
            functionList.Add(ButtonFunction.VIEW2);
            functionList.Add(ButtonFunction.VIEW3);
            functionList.Add(ButtonFunction.VIEW4);
            functionList.Add(ButtonFunction.REC);
            functionList.Add(ButtonFunction.SNAP);

            return functionList;
        }

        /// <summary>
        /// Adds editors for L1–L5, then R1–R5, B1–B5 and T1–T5, and that order is kept in
        /// parent.Controls. Unlike literal command text, the press and release commands here come
        /// from the key id through the two CMD_ helpers, and no CAN id argument is passed.
        /// </summary>
        public override void LoadProgrammableButtons(Control parent, ProgrammableButtonControl.ProgrammableButtonAction onReqSettings, ProgrammableButtonControl.ProgrammableButtonAction onTXSettings)
        {
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl leftButton;
                // For i = 4 this is KEY_IDS.L1 + 3, which is L4, labelled "KEY L4". That same id
                // is passed to both command helpers.
                KEY_IDS keyId = KEY_IDS.L1 + (i - 1);
                leftButton = new ProgrammableButtonControl(this, keyId, "KEY L" + i, CMD_DSKDN_KeyDown(keyId), CMD_DSKUP_KeyUp(keyId));
                // Each key has its own subscription to the caller's two handlers, so all keys
                // report through the same callbacks.
                leftButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                leftButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                // Dock None leaves the control's position and size untouched by docking in parent.
                leftButton.Dock = DockStyle.None;
                
                parent.Controls.Add(leftButton);
            }
            for (int i = 1; i <= 5; i++)
            {
                ProgrammableButtonControl rightButton;
                // This loop builds the right side, R1 to R5, in the same way as the left side.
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
                // This loop builds the top row, T1 to T5, added last.
                KEY_IDS keyId = KEY_IDS.T1 + (i - 1);
                topButton = new ProgrammableButtonControl(this, keyId, "KEY T" + i, CMD_DSKDN_KeyDown(keyId), CMD_DSKUP_KeyUp(keyId));
                topButton.OnRequestSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onReqSettings);
                topButton.OnTransmitSettings += new ProgrammableButtonControl.ProgrammableButtonAction(onTXSettings);
                topButton.Dock = DockStyle.None;

                parent.Controls.Add(topButton);
            }
        }

        /// <summary>
        /// These are kept per instance and reused on every paint instead of being created in Draw.
        /// The 120 alpha leaves the label readable under the green shade.
        /// </summary>
        private Font fntView = new Font("COURIER", 8.0f, FontStyle.Bold);
        private Brush brshButtonDown = new SolidBrush(Color.FromArgb(120, Color.Green));
        /// <summary>
        /// Paints the preview: a centred top and bottom row, a left and a right column, and a dark
        /// blue panel between the columns. If Clear throws, nothing is drawn.
        /// </summary>
        public override void Draw(Graphics g, Rectangle bounds)
        {
            try { g.Clear(SystemColors.ControlDark); }
            catch { return; }

            // With a font height of 13, ySize is 17 and xSize is 21.
            float ySize = fntView.Height + 4;
            float xSize;
            float posyStart = 10;

            xSize = ySize + 4;

            float x;

            // Five keys plus four 10-pixel gaps measure 5 × xSize + 40. With xSize 21 on a
            // 300-pixel width, the row starts at (300 − 145) / 2 = 77.5.
            float xPosStart = (bounds.Width - (xSize * 5.0f + 40.0f)) / 2.0f;
            // The bottom row and right column sit 10 pixels in from the lower and right edges. For
            // a 300 × 200 bounds these are 173 and 269.
            float posyEnd = bounds.Height - ySize - 10;

            float posxEnd = bounds.Width - 10 - xSize;

            // bounds.Height − posyEnd equals ySize + 10, so the columns start at (ySize + 10) / 2
            // + 18 whatever the height, which is 31.5 for ySize 17.
            float posyCenter = (bounds.Height - posyEnd) / 2.0f + posyStart + 8;

            x = 10 + xSize + 10;

            // Drawn first so the keys cover its edges, and placed at the columns' starting y
            // before the loop moves posyCenter. It runs from 10 pixels past the left column to 10
            // pixels before the right column, with a column's height of 5 × ySize + 40.
            g.FillRectangle(Brushes.DarkBlue, 10 + xSize + 10, posyCenter, posxEnd - x - 10, 5 * ySize + 40);

            for (int i = 0; i < 5; i++)
            {
                g.DrawRectangle(Pens.Black, xPosStart, posyStart, xSize, ySize);
                g.DrawString("T" + (i + 1).ToString(), fntView, Brushes.Black, xPosStart + 1, posyStart + 2, StringFormat.GenericDefault);
                // The green fill goes on after the outline and label. The index offset from T1 has
                // to match the key ids built in LoadProgrammableButtons.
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
                // Each step is one key plus a 10-pixel gap. Five steps from 31.5 end the columns
                // at 156.5, clear of the bottom row.
                xPosStart += xSize + 10;
                posyCenter += ySize + 10;
            }
        }
    }
}
