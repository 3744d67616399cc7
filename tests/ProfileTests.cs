/*
 * Saves a PSMCAN profile to a temporary file, changes the model and settings, and reopens the
 * file. It then checks that the model, hex mode, the CR LF option and one edited row's values all
 * come back.
 */
using System.IO;
using pelreto.PrgmDisplay;
using pelreto.PrgmDisplay.Products;
using Xunit;
using static PrgmDisplay.Tests.Helpers;
using KEY = pelreto.PrgmDisplay.ProgrammableDisplayObj.KEY_IDS;

namespace PrgmDisplay.Tests
{
    public class ProfileTests
    {
        [Fact]
        public void OpeningAProfileOfAnotherModelSwitchesToItAndRestoresEverything()
        {
            // GetTempFileName creates an empty file, and the finally block deletes it even when an
            // assert fails.
            string file = Path.GetTempFileName();
            try
            {
                using (MainForm form = Open(DisplayProduct.PSMCAN))
                {
                    form.rbHex.Checked = true;
                    form.chkCRLF.Checked = false;
                    ProgrammableButtonControl t2 = form.Rows.Find(r => r.KeyID == KEY.T2);
                    t2.BtnFunction = ButtonFunction.MEDIA;
                    t2.ButtonDownHexString = "414243";
                    t2.CANIDHexString = "1A5";
                    form.SaveProfile(file);

                    // Each setting is changed before reopening, so a restored value cannot be a
                    // leftover of the old state.
                    form.cbProduct.SelectedIndex = (int)DisplayProduct.HDRM;
                    form.rbAscii.Checked = true;
                    form.chkCRLF.Checked = true;
                    form.OpenProfile(file);

                    Assert.IsType<PSMCANObj>(form.Display);
                    Assert.True(form.rbHex.Checked);
                    Assert.False(form.chkCRLF.Checked);
                    // Switching the model rebuilds the rows, so T2 is looked up again instead of
                    // reusing the old reference.
                    t2 = form.Rows.Find(r => r.KeyID == KEY.T2);
                    Assert.False(t2.AsciiMode);
                    Assert.Equal(ButtonFunction.MEDIA, t2.BtnFunction);
                    Assert.Equal("414243", t2.ButtonDownHexString);
                    Assert.Equal("1A5", t2.CANIDHexString);
                    // Row 0 was never edited and comes back with the default CAN ID, so T2's 1A5
                    // was not applied to other rows.
                    Assert.Equal(ProgrammableDisplayObj.DEFAULT_CANID, form.Rows[0].CANIDHexString);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
