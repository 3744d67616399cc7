using System;

namespace pelreto.PrgmDisplay
{
    /// <summary>
    /// Names of the key functions: the protocol word a function travels as, and the default OSD
    /// label a row gets when the function is chosen.
    /// </summary>
    public static class ButtonNames
    {
        public static string GetBtnFunctID(ButtonFunction funct)
        {
            return ProgrammableDisplayObj.GetKeyFunctString(funct);
        }

        /// <summary>
        /// Inverse of GetBtnFunctID; a word that names no function gives UNK.
        /// </summary>
        public static ButtonFunction GetFunctionID(string text)
        {
            foreach (ButtonFunction f in Enum.GetValues(typeof(ButtonFunction)))
            {
                if (GetBtnFunctID(f) == text)
                    return f;
            }
            return ButtonFunction.UNK;
        }

        /// <summary>
        /// The function's name, at most 6 characters like the label box; empty for NONE.
        /// </summary>
        public static string GetDFTBtnFunctText(ButtonFunction funct)
        {
            return funct == ButtonFunction.NONE ? string.Empty : funct.ToString();
        }
    }
}
