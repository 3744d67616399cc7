/*
 * A TextBox whose IsInputChar override returns true for every character.
 */
using System.Windows.Forms;

namespace pelreto.PrgmDisplay.Controls
{
    class AsciiTextBox : TextBox
    {
        protected override bool IsInputChar(char charCode)
        {
            return true;
        }
    }
}
