/*
 * Exercises the main window: the model it starts on, how choosing another model rebuilds the key
 * rows, the preview and the allowed functions, hex versus ASCII display, clearing and restoring
 * defaults, copy and paste through the row menu, and opening the ASCII table. Parallel test runs
 * are turned off for the whole assembly, so these window tests run one at a time.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using pelreto.PrgmDisplay;
using pelreto.PrgmDisplay.Forms;
using pelreto.PrgmDisplay.Products;
using Xunit;
using static PrgmDisplay.Tests.Helpers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrgmDisplay.Tests
{
    public class MainFormTests
    {
        // A right click reaches a control as WM_CONTEXTMENU, which opens its ContextMenuStrip.
        static void RightClick(Control c)
        {
            // A last argument of -1 marks the menu as raised from the keyboard, so no screen point
            // is given. WndProc is protected, so reflection is used to hand it the message as if
            // Windows had sent it.
            Message m = Message.Create(c.Handle, 0x7B, c.Handle, (System.IntPtr)(-1));
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        [Fact]
        public void StartsOnHdrmWithItsFifteenKeys()
        {
            // The window is built but never shown, so the HDRM choice and its rows come from the
            // constructor alone.
            using (MainForm form = new MainForm())
            {
                Assert.Equal("HDRM", form.cbProduct.Text);
                Assert.IsType<HDRMObj>(form.Display);
                Assert.Equal(15, form.Rows.Count);
                // Rows are kept in key order, starting with L1.
                Assert.Equal(ProgrammableDisplayObj.KEY_IDS.L1, form.Rows[0].KeyID);
            }
        }

        [Fact]
        public void ChoosingAModelRebuildsRowsWithItsFunctionsAndCan()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                // The preview pixels are captured before the switch, so a change in the drawn
                // bezel can be detected.
                byte[] hdrmBezel = Preview(form);
                form.cbProduct.SelectedIndex = (int)DisplayProduct.PSMCAN;
                Assert.IsType<PSMCANObj>(form.Display);
                Assert.Equal(form.cbProduct.Text, form.Display.ProductName);
                Assert.NotEqual(hdrmBezel, Preview(form));
                Assert.Equal(20, form.Rows.Count);
                // The key panel holds exactly one control per row after each switch: 20 here and
                // 15 after HDRM-530. The old rows are therefore removed, not left alongside the
                // new ones.
                Assert.Equal(20, form.pnlKeys.Controls.Count);
                ProgrammableButtonControl t5 = form.Rows.Last();
                Assert.Equal(ProgrammableDisplayObj.KEY_IDS.T5, t5.KeyID);
                Assert.True(t5.SupportCAN);
                // MEDIA is accepted on PSMCAN, but on HDRM-530 the same value is refused and the
                // row keeps NONE.
                t5.BtnFunction = ButtonFunction.MEDIA;
                Assert.Equal(ButtonFunction.MEDIA, t5.BtnFunction);

                form.cbProduct.SelectedIndex = (int)DisplayProduct.HDRM530;
                Assert.Equal("HDRM-530", form.Display.ProductName);
                Assert.Equal(15, form.pnlKeys.Controls.Count);
                Assert.False(form.Rows[0].SupportCAN);
                form.Rows[0].BtnFunction = ButtonFunction.MEDIA;
                Assert.Equal(ButtonFunction.NONE, form.Rows[0].BtnFunction);
            }
        }

        [Fact]
        public void HexModeAppliesToRowsAndToRowsMadeLater()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                form.rbHex.Checked = true;
                Assert.False(form.Rows[0].AsciiMode);
                // In hex mode, a row's down message shows as the hex of the default key-down frame
                // for its key.
                Assert.Equal(TextHelper.ConvertAsciiToHexString(ProgrammableDisplayObj.CMD_DSKDN_KeyDown(ProgrammableDisplayObj.KEY_IDS.L1)),
                    form.Rows[0].ButtonDownHexString);
                // Rows built after the mode was chosen follow it too, and switching back to ASCII
                // reaches every row.
                form.cbProduct.SelectedIndex = (int)DisplayProduct.PSM;
                Assert.All(form.Rows, r => Assert.False(r.AsciiMode));
                form.rbAscii.Checked = true;
                Assert.All(form.Rows, r => Assert.True(r.AsciiMode));
            }
        }

        [Fact]
        public void ClearKeysThenProductDefaults()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                ProgrammableButtonControl row = form.Rows[0];
                row.BtnFunction = ButtonFunction.SWAP;
                // Clear empties the function and messages. Defaults then restores the default
                // key-up frame for L1 and DEFAULT_CANID.
                form.btnClearKeys.PerformClick();
                Assert.Equal(ButtonFunction.NONE, row.BtnFunction);
                Assert.Equal("", row.ButtonDownHexString);
                form.btnDefaults.PerformClick();
                Assert.Equal(TextHelper.ConvertAsciiToHexString(ProgrammableDisplayObj.CMD_DSKUP_KeyUp(ProgrammableDisplayObj.KEY_IDS.L1)),
                    row.ButtonReleaseHexString);
                Assert.Equal(ProgrammableDisplayObj.DEFAULT_CANID, row.CANIDHexString);
            }
        }

        [Fact]
        public void CopyAndPasteFromTheRowMenu()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                ProgrammableButtonControl from = form.Rows[0], to = form.Rows[2];
                from.BtnFunction = ButtonFunction.VIEW2;
                from.ButtonDownHexString = "414243";
                // Paste stays disabled until something has been copied. The menu is closed after
                // each use, before the next right click.
                RightClick(from);
                Assert.False(form.miPaste.Enabled);
                form.miCopy.PerformClick();
                form.cmRow.Close();
                RightClick(to);
                Assert.True(form.miPaste.Enabled);
                form.miPaste.PerformClick();
                form.cmRow.Close();
                // Every field comes over from row 0. That includes its release message, which is
                // L1's default key-up frame rather than row 2's own. The expected label is the hex
                // of the function's name.
                Assert.Equal(ButtonFunction.VIEW2, to.BtnFunction);
                Assert.Equal(TextHelper.ConvertAsciiToHexString("VIEW2"), to.OSDButtonLabelHexString);
                Assert.Equal("414243", to.ButtonDownHexString);
                Assert.Equal(TextHelper.ConvertAsciiToHexString(ProgrammableDisplayObj.CMD_DSKUP_KeyUp(ProgrammableDisplayObj.KEY_IDS.L1)),
                    to.ButtonReleaseHexString);
            }
        }

        [Fact]
        public void AsciiTableOpensOwnedByTheMainWindow()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                form.btnAsciiTable.PerformClick();
                // Exactly one owned form must exist after the click, and it must be the ASCII
                // table, visible.
                FormASCII table = Assert.IsType<FormASCII>(Assert.Single(form.OwnedForms));
                Assert.True(table.Visible);
                table.Close();
            }
        }
    }
}
