/*
 * Converts between text and a string of two upper-case hex digits per character. Control codes
 * below 0x20 are shown as characters offset by 0x2591, and they are mapped back on the way to hex.
 */
using System.Text;

namespace pelreto.PrgmDisplay
{
    public static class TextHelper
    {
        // helper methods 
        public static char _getHexCh(int val)
        {
            if (val < 10) return (char)('0' + val);
            if (val > 15) return '0';
            // must be a..f
            return (char)('A' + val - 10);
        }
        /// <summary>
        /// Gives the value of one hex digit in either letter case; any other character gives 0, so
        /// "ZZ" decodes as code 0.
        /// </summary>
        public static int _getAciiCh(char ch)
        {
            if (ch >= '0' && ch <= '9') return ch - '0';
            if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
            if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
            return 0;
        }
        // convert ascii text to hex string.
        public static string ConvertAsciiToHexString(string ascii)
        {
            // Each character gives its low 8 bits, high nibble first: "A" (0x41) gives "41", and a
            // shown 0x259E goes back to 0x0D and gives "0D".
            StringBuilder sb = new StringBuilder(ascii.Length*2);
            for (int i = 0; i < ascii.Length; i++)
            {
                char c = ascii[i];
                // map displayed unprintables back to their control codes
                if (c >= 0x2591)
                {
                    c = (char)(c - 0x2591);
                }
                sb.Append(_getHexCh((c >> 4) & 0xF));
                sb.Append(_getHexCh(c & 0xF));
            }
            return sb.ToString();
        }
        // convert hex to ascii text..
        public static string ConvertHexToAscii(string hex)
        {
            // Digits are read in pairs, and a trailing odd digit becomes the high nibble of a last
            // byte. For example, "410" gives "A" followed by code 0, which is shown as 0x2591.
            StringBuilder sb = new StringBuilder(hex.Length / 2);
            for (int i = 0; i < hex.Length; i += 2)
            {
                int val;
                if (i + 1 < hex.Length)
                {
                    val = _getAciiCh(hex[i]) * 16 + _getAciiCh(hex[i + 1]);
                }
                else
                {
                    val = _getAciiCh(hex[i]) * 16;

                }
                if (val < 0x20)
                {
                    // convert unprintables ....
                    val += 0x2591;
                }
                sb.Append((char)val);
            }
            return sb.ToString();
        }
    }
}
