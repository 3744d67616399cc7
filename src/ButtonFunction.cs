/*
 * Names every function a programmable button can be set to; each product's
 * GetProgrammableFunctions returns its own subset of these values.
 */
using System.Windows.Forms;

using pelreto.PrgmDisplay.Controls;

namespace pelreto.PrgmDisplay
{
    public enum ButtonFunction
    {
        /// <summary>
        /// NONE comes first, so it has the value 0 and is the default.
        /// </summary>
        NONE,
        COMM,
        SRC,
        SDI,
        HDMI,
        CVBS1,
        CVBS2,
        CVBS3,
        CVBS4,
        DVI1D,
        DVI1A,
        DVI2D,
        DVI2A,
        DVI,
        DVIA,
        SWAP,
        VIEW1,
        VIEW2,
        VIEW3,
        VIEW4,
        REC,
        SNAP,
        MEDIA,
        UNK
    }
}
