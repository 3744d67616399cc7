/*
 * Checks the serial commands the main window builds from its buttons and how it handles received
 * text. Each outgoing frame appears in the log as the frame text, with CR and LF shown as
 * <CR><LF>, followed by its description in parentheses. Received text, whole or in pieces, goes to
 * Receive. Its values then land in the form's fields, or the frame is logged as rejected. Expected
 * frames are either written out literally or built with ProgrammableDisplayObj and Helpers.Frame.
 */
using System.Linq;
using pelreto.PrgmDisplay;
using pelreto.PrgmDisplay.Products;
using Xunit;
using static PrgmDisplay.Tests.Helpers;
using VideoSource = pelreto.PrgmDisplay.ProgrammableDisplayObj.VideoSource;

namespace PrgmDisplay.Tests
{
    // No port is open in these tests: the form logs each frame it would send, and received
    // frames are handed to its receive code.
    public class SerialLinkTests
    {
        [Fact]
        public void BaudFollowsTheModelAndSendingUnconnectedIsOnlyLogged()
        {
            using (MainForm form = Open(DisplayProduct.PSMCAN))
            {
                // PSMCAN lets the baud rate be chosen and starts at 115200. HDRM fixes 19200 and
                // disables the list.
                Assert.Equal("115200", form.cbBaud.Text);
                Assert.True(form.cbBaud.Enabled);
                form.cbProduct.SelectedIndex = (int)DisplayProduct.HDRM;
                Assert.Equal("19200", form.cbBaud.Text);
                Assert.False(form.cbBaud.Enabled);
                form.btnFWVer.PerformClick();
                // Sending without a connection only adds this prefixed line to the log.
                Assert.Equal("Not connected, not sent: $DSFWQ,00*7B<CR><LF>  (Request FW Version)", LastLog(form));
            }
        }

        [Fact]
        public void IbitThenBitStatusLightsTheBits()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                form.btnIBIT.PerformClick();
                Assert.Contains("$DSIBT,00*64<CR><LF>", LastLog(form));
                form.btnBITStatus.PerformClick();
                Assert.Contains("$DSBTQ,01*7D<CR><LF>", LastLog(form));
                // The reply's two hex fields set the two bit rows. 0xC0 lights bits 6 and 7 of
                // bits1, and 0x201 lights bits 0 and 9 of bits2.
                form.Receive(Frame("$DSBTR,C0,0201"));
                Assert.Equal(0xC0, form.bits1.Value);
                Assert.Equal(0x201, form.bits2.Value);
            }
        }

        [Fact]
        public void FirmwareVersionIsShown()
        {
            using (MainForm form = Open(DisplayProduct.PSM))
            {
                // The three fields become year, month and day, with 20 put before the two-digit
                // year, so 24 shows as 2024.
                form.Receive(Frame("$DSFWR,24,05,17"));
                Assert.Equal("Year=2024, Month=05, Day=17", form.txtVersion.Text);
            }
        }

        [Fact]
        public void BacklightIsSetAndReadBack()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                form.nudBacklight.Value = 40;
                form.btnBacklightSet.PerformClick();
                // The expected set frame comes from the same builder, with its CR LF rewritten
                // into the log's markers.
                Assert.Contains(ProgrammableDisplayObj.CMD_DSBLS_SetBacklight(40).Replace("\r\n", "<CR><LF>"), LastLog(form));
                form.btnBacklightGet.PerformClick();
                Assert.Contains("$DSBLQ,00*", LastLog(form));
                // The backlight reply's value is shown as received, here 75.
                form.Receive(Frame("$DSBLR,75"));
                Assert.Equal("75", form.txtBacklight.Text);
            }
        }

        [Fact]
        public void VideoSourcesFollowTheModelAndHdrmSendsItsDviIdentifiers()
        {
            using (MainForm form = Open(DisplayProduct.PTAC2))
            {
                // PTAC2 offers exactly these eight sources, in this order.
                Assert.Equal(new object[] { VideoSource.CVBS1, VideoSource.CVBS2, VideoSource.CVBS3, VideoSource.CVBS4,
                    VideoSource.DVI1D, VideoSource.DVI1A, VideoSource.DVI2D, VideoSource.DVI2A }, form.cbVideo.Items.Cast<object>());
                form.cbProduct.SelectedIndex = (int)DisplayProduct.HDRM;
                Assert.Contains(VideoSource.DVI1A_HDRM, form.cbVideo.Items.Cast<VideoSource>());
                // With DVI1D_HDRM chosen, the first set button sends DVI and the second sends
                // DVIB.
                form.cbVideo.SelectedItem = VideoSource.DVI1D_HDRM;
                form.btnVideoSet.PerformClick();
                Assert.Contains("$DSCDV,DVI*", LastLog(form));
                form.btnVideoSet2.PerformClick();
                Assert.Contains("$DSCDV,DVIB*", LastLog(form));
            }
        }

        [Fact]
        public void KeyProgrammingModeIsSent()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                // SuspendDisableSave goes out as the field 02.
                form.cbKeyMode.SelectedItem = ProgrammableDisplayObj.ProgramKeyMode.SuspendDisableSave;
                form.btnKeyMode.PerformClick();
                Assert.Contains("$DSPKM,02*", LastLog(form));
            }
        }

        [Fact]
        public void InvalidCommandIsSentAndTheNakLogged()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                form.btnInvalid.PerformClick();
                // The invalid command is a fixed frame. A bare NAK reply is logged with its
                // description but is not marked rejected.
                Assert.Contains("$DSINV,2142,012*22<CR><LF>  (UNK Command)", LastLog(form));
                form.Receive(Frame("$DSNAK"));
                Assert.Equal("RX $DSNAK*53<CR><LF>  (NAK Response)", LastLog(form));
            }
        }

        [Fact]
        public void WithoutCrLfFramesAreSentBare()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                form.chkCRLF.Checked = false;
                form.btnIBIT.PerformClick();
                // With the option off, the frame goes out bare, so its log text ends at the
                // checksum.
                Assert.EndsWith("$DSIBT,00*64  (Initiate IBIT)", LastLog(form));
            }
        }

        [Fact]
        public void KeyDownLightsThePreviewAndKeyUpClearsIt()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                // The preview is compared pixel for pixel: R2's key-down frame must change it, and
                // the key-up frame must restore it exactly.
                byte[] idle = Preview(form);
                form.Receive(ProgrammableDisplayObj.CMD_DSKDN_KeyDown(ProgrammableDisplayObj.KEY_IDS.R2));
                Assert.NotEqual(idle, Preview(form));
                form.Receive(ProgrammableDisplayObj.CMD_DSKUP_KeyUp(ProgrammableDisplayObj.KEY_IDS.R2));
                Assert.Equal(idle, Preview(form));
            }
        }

        [Fact]
        public void ReceivedTextIsCutAtCrLfAndBadFramesAreLoggedNotApplied()
        {
            using (MainForm form = Open(DisplayProduct.HDRM))
            {
                string ok = Frame("$DSBLR,60"), fw = Frame("$DSFWR,24,05,17");
                // Five characters end no frame, so nothing is logged yet.
                form.Receive(ok.Substring(0, 5));
                Assert.Equal("", form.txtLog.Text);
                // The rest of the backlight frame completes it, while the first four characters of
                // the firmware frame stay buffered until the next call.
                form.Receive(ok.Substring(5) + fw.Substring(0, 4));
                Assert.Equal("60", form.txtBacklight.Text);
                form.Receive(fw.Substring(4));
                Assert.Equal("Year=2024, Month=05, Day=17", form.txtVersion.Text);
                // Each bad frame below is logged with a reason and marked rejected, and the
                // backlight field keeps 60. A wrong checksum names the response, a missing '$'
                // gives Startbyte Error, and a one-digit checksum gives Checksum Error.
                form.Receive("$DSBLR,70*00\r\n");
                Assert.Equal("RX $DSBLR,70*00<CR><LF>  (Backlight Response) rejected", LastLog(form));
                Assert.Equal("60", form.txtBacklight.Text);
                form.Receive("DSBLR,80*00\r\n");
                Assert.Equal("RX DSBLR,80*00<CR><LF>  (Startbyte Error) rejected", LastLog(form));
                form.Receive("$DSBLR,90*0\r\n");
                Assert.Contains("(Checksum Error) rejected", LastLog(form));
            }
        }
    }
}
