/*
 * Checks the mapping between button functions and their protocol words, the length limit on
 * default labels, and which composite inputs the HDRM model offers for programming.
 */
using System;
using pelreto.PrgmDisplay;
using pelreto.PrgmDisplay.Products;
using Xunit;

namespace PrgmDisplay.Tests
{
    public class ButtonNamesTests
    {
        [Fact]
        public void ProtocolWordsMapBothWaysAndUnknownWordsGiveUnk()
        {
            // Every function except UNK must survive a round trip from function to word and back.
            // UNK is left out because unmatched words, such as PWR or the empty string, map to it.
            foreach (ButtonFunction f in Enum.GetValues(typeof(ButtonFunction)))
            {
                if (f != ButtonFunction.UNK)
                    Assert.Equal(f, ButtonNames.GetFunctionID(ButtonNames.GetBtnFunctID(f)));
            }
            Assert.Equal("C3", ButtonNames.GetBtnFunctID(ButtonFunction.CVBS3));
            Assert.Equal(ButtonFunction.UNK, ButtonNames.GetFunctionID("PWR"));
            Assert.Equal(ButtonFunction.UNK, ButtonNames.GetFunctionID(""));
        }

        [Fact]
        public void DefaultLabelsFitTheLabelBoxAndNoneHasNone()
        {
            Assert.Equal("", ButtonNames.GetDFTBtnFunctText(ButtonFunction.NONE));
            // Six characters is the bound the test puts on every default label, and NONE's label
            // is empty.
            foreach (ButtonFunction f in Enum.GetValues(typeof(ButtonFunction)))
            {
                Assert.True(ButtonNames.GetDFTBtnFunctText(f).Length <= 6);
            }
        }

        [Fact]
        public void HdrmOffersTheCompositeInputsItReports()
        {
            HDRMObj hdrm = new HDRMObj();
            Assert.True(hdrm.SupportCVBS3);
            // The model reports CVBS3 support, so CVBS3 is in its programmable list while CVBS4 is
            // not.
            Assert.Contains(ButtonFunction.CVBS3, hdrm.GetProgrammableFunctions());
            Assert.DoesNotContain(ButtonFunction.CVBS4, hdrm.GetProgrammableFunctions());
        }
    }
}
