/*
 * Drives key rows of the main window through their Set and Get buttons and through received reply
 * frames. It checks the frames the form writes to its log and the values the rows take. Row finds
 * a row by key, and Press turns the log lines a click adds into frames in the same form the
 * command builders return. Because of that, the expected frames come straight from
 * ProgrammableDisplayObj rather than being typed out.
 */
using System.Linq;
using System.Windows.Forms;
using pelreto.PrgmDisplay;
using pelreto.PrgmDisplay.Products;
using Xunit;
using static PrgmDisplay.Tests.Helpers;
using KEY = pelreto.PrgmDisplay.ProgrammableDisplayObj.KEY_IDS;
using PD = pelreto.PrgmDisplay.ProgrammableDisplayObj;

namespace PrgmDisplay.Tests
{
    // No port is open: each frame the form would send is in its log.
    public class KeyProgrammingTests
    {
        static ProgrammableButtonControl Row(MainForm form, KEY key)
        {
            // Single fails if the current model has no row for the key or has more than one.
            return form.Rows.Single(r => r.KeyID == key);
        }

        // The row's own Set or Get button, which raises its event to the form.
        static string[] Press(MainForm form, ProgrammableButtonControl row, string button)
        {
            // The lines already in the log are counted first, so only the lines this click adds
            // are returned.
            int before = form.txtLog.Lines.Length;
            row.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            // Each new line holds a frame from its '$' up to the '<CR>' marker. The cut-out piece
            // gets a real CR LF appended, so it compares equal to a builder's output. Blank lines
            // are skipped, and the cut relies on the log showing <CR>, which it does while CR LF
            // mode is on.
            return form.txtLog.Lines.Skip(before).Where(l => l.Length > 0)
                .Select(l => l.Substring(l.IndexOf('$'), l.IndexOf("<CR>") - l.IndexOf('$')) + "\r\n").ToArray();
        }

        [Fact]
        public void SetSendsFunctionLabelAndMessagesAsHex()
        {
            // Set sends four frames in this order: function, label, down message and up message.
            // The label and messages go out as the hex of their ASCII text, so SWP1 becomes
            // 53575031.
            using (MainForm form = Open(DisplayProduct.PSM))
            {
                ProgrammableButtonControl l1 = Row(form, KEY.L1);
                l1.BtnFunction = ButtonFunction.SWAP;
                l1.OSDButtonLabelHexString = TextHelper.ConvertAsciiToHexString("SWP1");
                l1.ButtonDownHexString = TextHelper.ConvertAsciiToHexString("hello");
                l1.ButtonReleaseHexString = TextHelper.ConvertAsciiToHexString("bye");
                Assert.Equal(new[] {
                    PD.CMD_DSPKF_ProgramKeyFunction(KEY.L1, ButtonFunction.SWAP),
                    PD.CMD_DSPKT_ProgramKeyText(KEY.L1, "53575031"),
                    PD.CMD_DSPKD_ProgramKeyDown(KEY.L1, "68656C6C6F"),
                    PD.CMD_DSPKU_ProgramKeyUp(KEY.L1, "627965") }, Press(form, l1, "Set"));
            }
        }

        [Fact]
        public void SetOnACanKeySendsItsCanId()
        {
            using (MainForm form = Open(DisplayProduct.PSMCAN))
            {
                // On a CAN model, the down and up frames carry the row's CAN ID as an extra
                // argument. Only those two frames, at positions 2 and 3 of the order above, are
                // checked here.
                form.rbHex.Checked = true;
                ProgrammableButtonControl l1 = Row(form, KEY.L1);
                l1.CANIDHexString = "1A5";
                string[] sent = Press(form, l1, "Set");
                Assert.Equal(PD.CMD_DSPKD_ProgramKeyDown(KEY.L1, l1.ButtonDownHexString, "1A5"), sent[2]);
                Assert.Equal(PD.CMD_DSPKU_ProgramKeyUp(KEY.L1, l1.ButtonReleaseHexString, "1A5"), sent[3]);
            }
        }

        [Fact]
        public void GetAsksForTheFunctionBeforeTheLabel()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                // Get sends its queries in the same order that Set sends its frames: function
                // first, then label, then down and up.
                Assert.Equal(new[] {
                    PD.CMD_DSKFQ_ReqProgramKeyFunc(KEY.B5),
                    PD.CMD_DSKTQ_ReqProgramKeyText(KEY.B5),
                    PD.CMD_DSKDQ_ReqProgramKeyDown(KEY.B5),
                    PD.CMD_DSKUQ_ReqProgramKeyUp(KEY.B5) }, Press(form, Row(form, KEY.B5), "Get"));
            }
        }

        [Fact]
        public void RepliesFillThePlainKeyRowAndKeysWithoutRowsAreOnlyLogged()
        {
            using (MainForm form = Open(DisplayProduct.PSM))
            {
                ProgrammableButtonControl t3 = Row(form, KEY.T3);
                // Clearing first means every value checked below can only come from the replies.
                // The CAN ID stays empty because PSM replies carry none.
                form.btnClearKeys.PerformClick();
                // Four frames arrive in one call, so the receiver has to split them at each CR LF
                // and apply each one.
                form.Receive(Frame("$DSKFR,T3,VIEW2") + Frame("$DSKTR,T3,5632") + Frame("$DSKDR,T3,414243") + Frame("$DSKUR,T3,44"));
                Assert.Equal(ButtonFunction.VIEW2, t3.BtnFunction);
                Assert.Equal("5632", t3.OSDButtonLabelHexString);
                Assert.Equal("414243", t3.ButtonDownHexString);
                Assert.Equal("44", t3.ButtonReleaseHexString);
                Assert.Equal("", t3.CANIDHexString);

                // After switching to HDRM, the T3 reply changes no row and only reaches the log
                // with its description.
                form.cbProduct.SelectedIndex = (int)DisplayProduct.HDRM;
                form.Receive(Frame("$DSKFR,T3,SWAP"));
                Assert.Contains("(Key Function Tx Msg Query Response)", LastLog(form));
            }
        }

        [Fact]
        public void DownAndUpRepliesOfACanKeyCarryItsCanId()
        {
            using (MainForm form = Open(DisplayProduct.PSMCAN))
            {
                form.rbHex.Checked = true;
                ProgrammableButtonControl l1 = Row(form, KEY.L1);
                // On a CAN key, the down and up replies put the CAN ID before the message. Each
                // reply overwrites the row's CAN ID, so 7FF later replaces 1A5.
                form.Receive(Frame("$DSKDR,L1,1A5,414243"));
                Assert.Equal("414243", l1.ButtonDownHexString);
                Assert.Equal("1A5", l1.CANIDHexString);
                form.Receive(Frame("$DSKUR,L1,7FF,4546"));
                Assert.Equal("4546", l1.ButtonReleaseHexString);
                Assert.Equal("7FF", l1.CANIDHexString);
            }
        }
    }
}
