/*
 * Builds and parses the ASCII serial frames used to talk to a programmable display, and keeps the
 * display state that incoming frames report. Each frame has the form "$" + mnemonic +
 * comma-separated arguments + "*" + two hex digits + CR LF, and the checksum is the XOR of the
 * characters between '$' and '*'. The static CMD_ methods build outgoing frames, each ending with
 * a call to CalcChecksum. ParseCommand splits an incoming frame into cmdID and up to five argument
 * buffers, checks its checksum, and updates button, BIT, version or backlight state. The two
 * lookup tables filled in the constructor map five-character mnemonics to COMMAND_IDS values and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PELRETO.Controls;
using pelreto.PrgmDisplay.Products;

namespace pelreto.PrgmDisplay
{
    public abstract class ProgrammableDisplayObj
    {
        // Common Command Strings
        public static readonly int MAX_SERIALCMD_LEN = 20;

        // Product constants
        static readonly string SDI_ID = ",SDI*";
        /// <summary>
        /// Each source ID carries its own leading comma and trailing '*', so appending it straight
        /// after "$DSCDV" gives both the argument and the checksum delimiter that CalcChecksum
        /// stops at.
        /// </summary>
        static readonly string CVBS1_ID = ",C1*";
        static readonly string CVBS2_ID = ",C2*";
        static readonly string CVBS3_ID = ",C3*";
        static readonly string CVBS4_ID = ",C4*";
        static readonly string HDMI_ID = ",HDMI*";
        static readonly string DVI1D_HDRM_ID = ",DVI*";
        static readonly string DVI1A_HDRM_ID = ",VGA*";
        static readonly string DVI1D_ID = ",DVI1D*";
        static readonly string DVI1A_ID = ",DVI1A*";
        static readonly string DVI2D_ID = ",DVI2D*";
        static readonly string DVI2A_ID = ",DVI2A*";

        /// <summary>
        /// Second set of source IDs, with the same framing and a B suffix, used only by
        /// CMD_DSCDV_SetVideoSource2.
        /// </summary>
        static readonly string SDIB_ID = ",SDIB*";
        static readonly string CVBS1B_ID = ",C1B*";
        static readonly string CVBS2B_ID = ",C2B*";
        static readonly string CVBS3B_ID = ",C3B*";
        static readonly string CVBS4B_ID = ",C4B*";
        static readonly string HDMIB_ID = ",HDMIB*";
        static readonly string DVI2D_HDRM_ID = ",DVIB*";
        static readonly string DVI2A_HDRM_ID = ",VGAB*";
        static readonly string DVI1DB_ID = ",DVI1DB*";
        static readonly string DVI1AB_ID = ",DVI1AB*";
        static readonly string DVI2DB_ID = ",DVI2DB*";
        static readonly string DVI2AB_ID = ",DVI2AB*";

        // Static Object
        public static readonly string DEFAULT_CANID = "022";

        // Object Constants
        static readonly int BUTTON_COUNT = 20;
        /// <summary>
        /// Number of argument slots ParseCommand fills; the clearing line in ParseCommand resets
        /// exactly five buffers, so it must agree with this value.
        /// </summary>
        static readonly int MAX_ARGS = 5;

        /// <summary>
        /// Every frame must start with this character; CalcChecksum returns "XX" for text that does
        /// not.
        /// </summary>
        public static readonly char STARTCHAR = '$';
        /// <summary>
        /// Marks the end of the checksummed span; ParseCommand requires it exactly three characters
        /// from the end, followed by two checksum digits.
        /// </summary>
        public static readonly char CHKSUM_DELIM = '*';

        /// <summary>
        /// Pairs a command ID with its wire mnemonic and a readable description; instances are
        /// stored in idToDataLookup by AddCommmand.
        /// </summary>
        internal struct Cmd
        {
            // Name and description of a command
            public readonly COMMAND_IDS ID;
            public readonly string Name;
            public readonly string Desc;

            public Cmd(COMMAND_IDS id, string name, string desc)
            {
                ID = id;
                Name = name;
                Desc = desc;
            }
        }

        public enum VideoSource { CVBS1, CVBS2, CVBS3, CVBS4, DVI1D, DVI1A, DVI2D, DVI2A, HDMI, SDI, DVI1D_HDRM, DVI1A_HDRM, DVI2D_HDRM, DVI2A_HDRM, DFT }
        /// <summary>
        /// The order is relied on: B1-B5 are 0-4, L1-L5 are 5-9, R1-R5 are 10-14, T1-T5 are 15-19
        /// and KEY_UNK is 20. GetKeyID and GetButtonInx compute keys by offset from the first key
        /// of each row, and those indices address the 20-entry buttonStatus array.
        /// </summary>
        public enum KEY_IDS { B1, B2, B3, B4, B5, L1, L2, L3, L4, L5, R1, R2, R3, R4, R5, T1, T2, T3, T4, T5, KEY_UNK }
        /// <summary>
        /// The constructor registers every value here with AddCommmand, so GetCommandString and
        /// GetCommandDesc find an entry for each defined value.
        /// </summary>
        public enum COMMAND_IDS { 
            CMD_KeyDown,
            CMD_KeyUp,
            CMD_SetVideoSource,
            CMD_IBIT,
            CMD_GetBitStatus,
            CMD_BitStatusRSP,
            CMD_GetFWVer,
            CMD_FWVerRSP,
            CMD_PgmKeyDown,
            CMD_PgmKeyUp,
            CMD_PgmKeyFunc,
            CMD_PgmKeyText,
            CMD_GetPgmKeyDown,
            CMD_GetPgmKeyUp,
            CMD_GetPgmKeyFunc,
            CMD_GetPgmKeyText,
            CMD_PgmKeyDownRSP,
            CMD_PgmKeyUpRSP,
            CMD_PgmKeyFuncRSP,
            CMD_PgmKeyTextRSP,
            CMD_GetOperationHours,
            CMD_OperatingHourRSP,
            CMD_GetBacklight,
            CMD_SetBacklight,
            CMD_BacklightRSP,
            CMD_ACK,
            CMD_NAK,
            CMD_UNKNOWN,
            CMD_ERROR_CHECKSUM,
            CMD_ERROR_STARTBYTE
        }

        public enum ProgramKeyMode { DFT, SuspendEnSave, SuspendDisableSave }

        /// <summary>
        /// Result of the last ParseCommand call, including the error values it sets for short,
        /// badly started or badly delimited frames.
        /// </summary>
        private COMMAND_IDS cmdID; // Command from the Display
        private int argc;
        /// <summary>
        /// These five builders are reused on every parse, and CommandArgs returns this same array,
        /// so a caller sees its contents overwritten by the next ParseCommand.
        /// </summary>
        private StringBuilder[] args; // Parameters from the Display

        private Dictionary<string, COMMAND_IDS> stringToIdLookup;
        private Dictionary<COMMAND_IDS, Cmd> idToDataLookup;

        /// <summary>
        /// One entry per KEY_IDS key, 1 while down and 0 while up, set only by KeyDown and KeyUp
        /// frames that pass the checksum.
        /// </summary>
        private int[] buttonStatus;
        private int bitStatus1;
        private int bitStatus2;

        /// <summary>
        /// Virtual defaults for the base object; an override can change what product, baud rate and
        /// video inputs it reports.
        /// </summary>
        public virtual DisplayProduct ProductID { get { return DisplayProduct.HDRM; } }
        public virtual string ProductName { get { return "?"; } }
        public virtual int DefaultBaudRate { get { return 19200; } }
        public virtual bool UserSelectableBaud { get { return false; } }
        public virtual bool SupportPwrComm { get { return false; } }

        public virtual bool SupportSDI { get { return false; } }
        public virtual bool SupportHDMI { get { return false; } }
        public virtual bool SupportDVI { get { return false; } }
        public virtual bool SupportDVI1D { get { return false; } }
        public virtual bool SupportDVI1A { get { return false; } }
        public virtual bool SupportDVI2D { get { return false; } }
        public virtual bool SupportDVI2A { get { return false; } }
        public virtual bool SupportCVBS1 { get { return false; } }
        public virtual bool SupportCVBS2 { get { return false; } }
        public virtual bool SupportCVBS3 { get { return false; } }
        public virtual bool SupportCVBS4 { get { return false; } }

        public COMMAND_IDS CommandID { get { return cmdID; } }
        public int CommandArgCount { get { return argc; } }
        public StringBuilder[] CommandArgs { get { return args; } }

        public string Version { get { return version; } }

        public int[] ButtonStatus { get { return buttonStatus; } }
        public int BitStatus1 { get { return bitStatus1; } }
        public int BitStatus2 { get { return bitStatus2; } }

        /// <summary>
        /// Stays empty until a valid FW version response with at least three arguments is parsed.
        /// </summary>
        string version = string.Empty;

        /// <summary>
        /// Starts at 100 and is replaced by a parsed backlight response or by the setter.
        /// </summary>
        int backlightValue = 100;
        public int BacklightValue { get { return backlightValue; } set { backlightValue = value; } }

        /// <summary>
        /// Allocates the argument buffers and fills both lookup tables before any parse can run,
        /// and starts cmdID at CMD_UNKNOWN until the first frame arrives.
        /// </summary>
        public ProgrammableDisplayObj()
        {
            // Command Parser
            cmdID = COMMAND_IDS.CMD_UNKNOWN;
            argc = 0;
            args = new StringBuilder[MAX_ARGS];
            for (int cnt = 0; cnt < MAX_ARGS; cnt++)
            {
                args[cnt] = new StringBuilder(10);
            }

            stringToIdLookup = new Dictionary<string, COMMAND_IDS>();
            idToDataLookup = new Dictionary<COMMAND_IDS, Cmd>();

            // Populate Commands id <-> string lookup tables
            AddCommmand("DSKDN", COMMAND_IDS.CMD_KeyDown, "Key Down");
            AddCommmand("DSKUP", COMMAND_IDS.CMD_KeyUp, "Key Up");
            AddCommmand("DSCDV", COMMAND_IDS.CMD_SetVideoSource, "Change Video Source");
            AddCommmand("DSIBT", COMMAND_IDS.CMD_IBIT, "Initiate IBIT");
            AddCommmand("DSBTQ", COMMAND_IDS.CMD_GetBitStatus, "IBIT Status Request");
            AddCommmand("DSBTR", COMMAND_IDS.CMD_BitStatusRSP, "IBIT Status Response");
            AddCommmand("DSFWQ", COMMAND_IDS.CMD_GetFWVer, "Request FW Version");
            AddCommmand("DSFWR", COMMAND_IDS.CMD_FWVerRSP, "FW Version Response");
            AddCommmand("DSPKD", COMMAND_IDS.CMD_PgmKeyDown, "Program Key Down Tx Msg");
            AddCommmand("DSPKU", COMMAND_IDS.CMD_PgmKeyUp, "Program Key Up Tx Msg");
            AddCommmand("DSPKF", COMMAND_IDS.CMD_PgmKeyFunc, "Program Key Function Tx Msg");
            AddCommmand("DSPKT", COMMAND_IDS.CMD_PgmKeyText, "Program Key OSD Label Text");
            AddCommmand("DSKDQ", COMMAND_IDS.CMD_GetPgmKeyDown, "Request Key Down Tx Msg");
            AddCommmand("DSKUQ", COMMAND_IDS.CMD_GetPgmKeyUp, "Request Key Up Tx Msg");
            AddCommmand("DSKFQ", COMMAND_IDS.CMD_GetPgmKeyFunc, "Request Key Function Tx Msg");
            AddCommmand("DSKTQ", COMMAND_IDS.CMD_GetPgmKeyText, "Request Key OSD Label Text");
            AddCommmand("DSKDR", COMMAND_IDS.CMD_PgmKeyDownRSP, "Key Down Tx Msg Query Response");
            AddCommmand("DSKUR", COMMAND_IDS.CMD_PgmKeyUpRSP, "Key Up Tx Msg Query Response");
            AddCommmand("DSKFR", COMMAND_IDS.CMD_PgmKeyFuncRSP, "Key Function Tx Msg Query Response");
            AddCommmand("DSKTR", COMMAND_IDS.CMD_PgmKeyTextRSP, "Key OSD Label Text Query Response");
            AddCommmand("DSACK", COMMAND_IDS.CMD_ACK, "ACK Response");
            AddCommmand("DSNAK", COMMAND_IDS.CMD_NAK, "NAK Response");
            AddCommmand("DSOHQ", COMMAND_IDS.CMD_GetOperationHours, "Operation Hours Request");
            AddCommmand("DSOHP", COMMAND_IDS.CMD_OperatingHourRSP, "Operation Hours Response");
            AddCommmand("DSBLS", COMMAND_IDS.CMD_SetBacklight, "Set Backlight");
            AddCommmand("DSBLQ", COMMAND_IDS.CMD_GetBacklight, "Backlight Request");
            AddCommmand("DSBLR", COMMAND_IDS.CMD_BacklightRSP, "Backlight Response");
            AddCommmand("!UNK!", COMMAND_IDS.CMD_UNKNOWN, "UNK Command");
            AddCommmand("!CHK!", COMMAND_IDS.CMD_ERROR_CHECKSUM, "Checksum Error");
            AddCommmand("!SBE!", COMMAND_IDS.CMD_ERROR_STARTBYTE, "Startbyte Error");

            buttonStatus = new int[BUTTON_COUNT];
        }

        /// <summary>
        /// Maps text such as "L3" or "t1" to a key: the letter picks the row and the digit 1-5 the
        /// offset, so "l3" gives L1 + 2 = L3. Characters after the second are ignored ("R52" gives
        /// R5). Text shorter than two characters, a digit outside 1-5 or an unknown letter gives
        /// KEY_UNK, and null text throws.
        /// </summary>
        public static KEY_IDS GetKeyID(string text)
        {
            if (text.Length >= 2)
            {
                if (text[1] < '1' || text[1] > '5') return KEY_IDS.KEY_UNK;

                switch (text[0])
                {
                    case 'l': case 'L':
                        return KEY_IDS.L1 + (text[1] - '1');
                    case 'r': case 'R':
                        return KEY_IDS.R1 + (text[1] - '1');
                    case 'b': case 'B':
                        return KEY_IDS.B1 + (text[1] - '1');
                    case 't': case 'T':
                        return KEY_IDS.T1 + (text[1] - '1');
                }
            }

            return KEY_IDS.KEY_UNK;
        }

        /// <summary>
        /// Out-of-range indices return false rather than throwing.
        /// </summary>
        public bool IsButtonDown(int inx)
        {
            if (inx >= 0 && inx < buttonStatus.Length)
            {
                return 0 != buttonStatus[inx];
            }

            return false;
        }

        /// <summary>
        /// Base implementation draws nothing.
        /// </summary>
        public virtual void Draw(Graphics g, Rectangle bounds)
        {
        }

        /// <summary>
        /// Base implementation returns an empty list.
        /// </summary>
        public virtual List<ButtonFunction> GetProgrammableFunctions()
        {
            return new List<ButtonFunction>();
        }

        /// <summary>
        /// Sets tooltip text for indices 7 and 6 of the first field and clears the second field; an
        /// override can label more.
        /// </summary>
        public virtual void LoadBitLabels(BitControl fld1, BitControl fld2)
        {
            fld1.ClearToolTips();
            fld1.SetToolTipText(7, "IBIT complete");
            fld1.SetToolTipText(6, "IBIT Success (1) / Failure (0)");

            fld2.ClearToolTips();
        }

        /// <summary>
        /// Base implementation adds no buttons.
        /// </summary>
        public virtual void LoadProgrammableButtons(Control parent,
            ProgrammableButtonControl.ProgrammableButtonAction onReqSettings,
            ProgrammableButtonControl.ProgrammableButtonAction onTXSettings)
        {

        }

    #region PARSING

        /// <summary>
        /// Returns whether the checksum matched; cmdID is set even when it returns false, so a
        /// caller can tell a start-byte or delimiter error from a bad checksum. State fields change
        /// only when the checksum is valid and at least one argument was found. Only an exact
        /// trailing CR LF is stripped, so a frame ending in just LF fails the delimiter test below.
        /// </summary>
        public bool ParseCommand(string text)
        {
            // Startbyte, ASCII Str, my args comma separated, checksum, carriage, return
            // Startbyte: $ (1 character)
            // Command: (4 character Mnemonic)
            // Arg: (X character Hex/ASCII String)
            // Checksum: * (followed by 2 hex character)
            // <CR><LF>
            if (text.EndsWith("\r\n"))
                text = text.Substring(0, text.Length - 2);

            // Clear our global zero'd out arrays
            argc = 0;
            // Clears the previous frame's arguments in place instead of allocating new builders.
            args[0].Length = args[1].Length = args[2].Length = args[3].Length = args[4].Length = 0;

            // Nine characters is the shortest framed command: '$', a five-character mnemonic, '*'
            // and two checksum digits.
            if (text.Length < 9)
            {
                cmdID = COMMAND_IDS.CMD_UNKNOWN;
                return false;
            }
            if (text[0] != STARTCHAR)
            {
                cmdID = COMMAND_IDS.CMD_ERROR_STARTBYTE;
                return false;
            }
            // The '*' must sit third from the end, leaving exactly two checksum characters after
            // it.
            if (text[text.Length - 3] != CHKSUM_DELIM)
            {
                cmdID = COMMAND_IDS.CMD_ERROR_CHECKSUM;
                return false;
            }

            // Characters 1-5 hold the mnemonic, for example "DSKDN" in "$DSKDN,L2*xx".
            cmdID = GetCommandID(text.Substring(1, 5));

            if (COMMAND_IDS.CMD_UNKNOWN == cmdID)
            {
                // When the mnemonic is not registered, the whole frame is looked up as a last
                // attempt; with no match the result stays CMD_UNKNOWN.
                cmdID = GetCommandID(text);
            }

            // Parse the rest of the string
            for (int inx = 6; inx < text.Length; inx++)
            {
                // Scanning starts at index 6, just past the mnemonic, and each comma opens the
                // next argument slot; characters before the first comma are dropped because argc
                // is still 0. Trace for "$DSKDN,L2*xx": the comma at 6 makes argc 1, 'L' and '2'
                // go into args[0], and the '*' ends the scan.
                if (text[inx] == CHKSUM_DELIM)
                {
                    break;
                }

                if (text[inx] == ',')
                {
                    // A sixth comma ends the scan, so text after the fifth argument is ignored.
                    if (argc >= MAX_ARGS)
                    {
                        break;
                    }

                    argc++;
                    continue;
                }

                if (argc > 0)
                    args[argc - 1].Append(text[inx]);
            }

            // The checksum is checked over the whole frame whatever the command, so an unknown
            // command can still return true.
            bool checkSumValid = IsCheckSumValid(text);

            // Only commands that carry display state are handled here; others are just recorded in
            // cmdID and the argument buffers.
            if (checkSumValid && argc >= 1)
            {
                // Process the packet
                switch (cmdID)
                {
                    // For "$DSKDN,L2*xx", GetButtonInx gives L1 (5) + 1 = 6, so buttonStatus[6]
                    // becomes 1; an unrecognized key returns -1 and nothing changes.
                    case COMMAND_IDS.CMD_KeyDown:
                        {
                            int inx = GetButtonInx();
                            if (inx >= 0) buttonStatus[inx] = 1;
                        }
                        break;
                    case COMMAND_IDS.CMD_KeyUp:
                        {
                            int inx = GetButtonInx();
                            if (inx >= 0) buttonStatus[inx] = 0;
                        }
                        break;
                    case COMMAND_IDS.CMD_FWVerRSP:

                        // Needs year, month and day arguments. The year is read as an offset from
                        // 2000, so "19" becomes 2019, and a year that is not a number becomes 0,
                        // which gives 2000. Month and day are copied as text.
                        if (argc >= 3)
                        {
                            int t;
                            int.TryParse(args[0].ToString(), out t);
                            version = string.Format("Year={0}, Month={1}, Day={2}", t + 2000, args[1].ToString(), args[2].ToString());

                        }

                        break;
                    case COMMAND_IDS.CMD_BitStatusRSP:
                        if (argc >= 2)
                        {
                            // Both BIT words are read as hex, so "C0" gives 192; each word that
                            // fails to parse becomes 0 on its own, without affecting the other.
                            try
                            {
                                bitStatus1 = Convert.ToInt32(args[0].ToString(), 16);
                            }
                            catch 
                            {
                                bitStatus1 = 0;
                            }

                            try
                            {
                                bitStatus2 = Convert.ToInt32(args[1].ToString(), 16);
                            }
                            catch
                            {
                                bitStatus2 = 0;
                            }
                        }

                        break;
                    case COMMAND_IDS.CMD_BacklightRSP:
                        // The value is read as a decimal integer; text that does not parse leaves
                        // the previous backlight value in place.
                        if (argc >= 1)
                        {
                            int val;
                            if (int.TryParse(args[0].ToString(), out val))
                                backlightValue = val;
                        }
                        break;
                }
            }

            return checkSumValid;
        }

        /// <summary>
        /// Compares the calculated two uppercase hex digits with the end of the text, so "$AB*03"
        /// passes while a received "*3f" fails against a calculated "3F".
        /// </summary>
        public static bool IsCheckSumValid(string text)
        {
            string calcChk = CalcChecksum(text);
            return text.EndsWith(calcChk);
        }

        /// <summary>
        /// Returns the two characters after a '*' that sits third from the end, or "??" when the
        /// text is not laid out that way.
        /// </summary>
        public static string GetChecksum(string text)
        {
            if (text.Length >= 3)
                if (text[text.Length - 3] == CHKSUM_DELIM)
                {
                    return string.Format("{0}{1}", text[text.Length - 2], text[text.Length - 1]);
                }

            return "??";
        }

        /// <summary>
        /// XORs every character after '$' up to the first '*' (or the end, if there is none) and
        /// formats the low byte as two uppercase hex digits. For "$AB*", 'A' (0x41) XOR 'B' (0x42)
        /// = 0x03, giving "03". Text shorter than three characters or not starting with '$' gives
        /// "XX".
        /// </summary>
        public static string CalcChecksum(string text)
        {
            int chksum = 0;

            if (text.Length < 3 || text[0] != STARTCHAR)
                return "XX";

            for(int inx = 1; inx < text.Length; inx++)
            {
                if (text[inx] == CHKSUM_DELIM)
                    break;

                chksum = chksum ^ text[inx];
            }

            return (chksum & 0xFF).ToString("X2");
        }

    #endregion

    #region Command Encoders

        /// <summary>
        /// Builds a source-change frame from the first ID set. A source with no case here (DFT,
        /// DVI2D_HDRM, DVI2A_HDRM) appends nothing, so the frame is "$DSCDV" followed directly by
        /// the checksum of those characters, with no argument and no '*'.
        /// </summary>
        public static string CMD_DSCDV_SetVideoSource(VideoSource source)
        {
            string text = "$DSCDV";

            switch (source)
            {
                case VideoSource.CVBS1:
                    text += CVBS1_ID;
                    break;
                case VideoSource.CVBS2:
                    text += CVBS2_ID;
                    break;
                case VideoSource.CVBS3:
                    text += CVBS3_ID;
                    break;
                case VideoSource.CVBS4:
                    text += CVBS4_ID;
                    break;
                case VideoSource.HDMI:
                    text += HDMI_ID;
                    break;
                case VideoSource.SDI:
                    text += SDI_ID;
                    break;
                case VideoSource.DVI1D_HDRM:
                    text += DVI1D_HDRM_ID;
                    break;
                case VideoSource.DVI1A_HDRM:
                    text += DVI1A_HDRM_ID;
                    break;
                case VideoSource.DVI1D:
                    text += DVI1D_ID;
                    break;
                case VideoSource.DVI1A:
                    text += DVI1A_ID;
                    break;
                case VideoSource.DVI2D:
                    text += DVI2D_ID;
                    break;
                case VideoSource.DVI2A:
                    text += DVI2A_ID;
                    break;
            }

            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";

            return text;
        }

        /// <summary>
        /// Same as CMD_DSCDV_SetVideoSource but with the B-suffixed IDs; DVI1D_HDRM and DVI1A_HDRM
        /// map to the ",DVIB*" and ",VGAB*" IDs, and DFT, DVI2D_HDRM and DVI2A_HDRM add nothing.
        /// </summary>
        public static string CMD_DSCDV_SetVideoSource2(VideoSource source)
        {
            string text = "$DSCDV";

            switch (source)
            {
                case VideoSource.CVBS1:
                    text += CVBS1B_ID;
                    break;
                case VideoSource.CVBS2:
                    text += CVBS2B_ID;
                    break;
                case VideoSource.CVBS3:
                    text += CVBS3B_ID;
                    break;
                case VideoSource.CVBS4:
                    text += CVBS4B_ID;
                    break;
                case VideoSource.HDMI:
                    text += HDMIB_ID;
                    break;
                case VideoSource.SDI:
                    text += SDIB_ID;
                    break;
                case VideoSource.DVI1D:
                    text += DVI1DB_ID;
                    break;
                case VideoSource.DVI1A:
                    text += DVI1AB_ID;
                    break;
                case VideoSource.DVI2D:
                    text += DVI2DB_ID;
                    break;
                case VideoSource.DVI2A:
                    text += DVI2AB_ID;
                    break;
                case VideoSource.DVI1D_HDRM:
                    text += DVI2D_HDRM_ID;
                    break;
                case VideoSource.DVI1A_HDRM:
                    text += DVI2A_HDRM_ID;
                    break;


            }

            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";

            return text;
        }

        /// <summary>
        /// The whole frame, checksum included, is a fixed literal and is not passed through
        /// CalcChecksum.
        /// </summary>
        public static string CMD_DSIBT_InitIBIT()
        {
            // Status ("00" = Trigger IBIT). Note: DSIBT always triggers IBIT, so argument can be null
            return "$DSIBT,00*64\r\n";
        }

        /// <summary>
        /// Fixed literal frame with argument "01" and a built-in checksum.
        /// </summary>
        public static string CMD_DSBTQ_GetBITStatus()
        {
            // Display ("01" = Display BIT Status pattern on screen).
            return "$DSBTQ,01*7D\r\n";
        }

        /// <summary>
        /// Fixed literal frame with argument "00" and a built-in checksum.
        /// </summary>
        public static string CMD_DSFWQ_GetFWVer()
        {
            return "$DSFWQ,00*7B\r\n";
        }


        /// <summary>
        /// The '*' is appended before the checksum is calculated so that CalcChecksum stops there.
        /// A mode with no case would leave the frame without an argument or a '*'.
        /// </summary>
        public static string CMD_DSPKM_ProgramKeyMode(ProgramKeyMode mode)
        {
            // $DSPKM,modeVal,clearData*chk<CR><LF>
            string text = "$DSPKM,";
            switch (mode)
            {
                case ProgramKeyMode.DFT:
                    text += "00*"; break;

                case ProgramKeyMode.SuspendEnSave:
                    text += "01*"; break;

                case ProgramKeyMode.SuspendDisableSave:
                    text += "02*"; break;
            }

            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";

            return text;
        }

        // For HD9RM products
        public static string CMD_DSPKD_ProgramKeyDown(KEY_IDS id, string msg)
        {
            // $DSPKD,<Key>,<Msg>*<Checksum><CR><LF>
            string text = "$DSPKD," + GetKeyIDString(id) + "," + msg + "*";
            // The checksum covers '$' up to the first '*', so a '*' inside msg would end the
            // checksummed span early, and a comma in msg would split it into extra arguments on
            // the receiving side.
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Same as the two-argument overload, but canID goes between the key and the message.
        /// </summary>
        public static string CMD_DSPKD_ProgramKeyDown(KEY_IDS id, string msg, string canID)
        {
            // $DSPKD,<Key>,<Msg>*<Checksum><CR><LF>
            string text = "$DSPKD," + GetKeyIDString(id) + "," + canID + "," + msg + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Same layout and checksum rules as the key-down overloads, using the DSPKU mnemonic.
        /// </summary>
        public static string CMD_DSPKU_ProgramKeyUp(KEY_IDS id, string msg)
        {
            // $DSPKU,<KEY_ID>,<Msg>*<Checksum><CR><LF>
            string text = "$DSPKU," + GetKeyIDString(id) + "," + msg + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Key-up variant with canID placed between the key and the message.
        /// </summary>
        public static string CMD_DSPKU_ProgramKeyUp(KEY_IDS id, string msg, string canID)
        {
            // $DSPKU,<KEY_ID>,<Msg>*<Checksum><CR><LF>
            string text = "$DSPKU," + GetKeyIDString(id) + "," + canID + "," + msg + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// A function with no string in GetKeyFunctString produces an empty field, giving a frame
        /// such as "$DSPKF,L1,*".
        /// </summary>
        public static string CMD_DSPKF_ProgramKeyFunction(KEY_IDS id, ButtonFunction funcid)
        {
            // $DSPKF,<Key>,<Function>*chk<CR><LF> Program a key function: Note Supported functions: NONE, COMM, SRC, PWR,
            // SDI, HDMI, C1, C2, C3, C4, DVI, SWAP, VIEW1, VIEW2, VIEW3, VIEW4, REC, SNAP, MEDIA
            string text = "$DSPKF," + GetKeyIDString(id) + "," + GetKeyFunctString(funcid) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// The label text is inserted unchanged; this method does not limit its length.
        /// </summary>
        public static string CMD_DSPKT_ProgramKeyText(KEY_IDS id, string msg)
        {
            // $DSPKT,<Key>,<OSD Text>*chk<CR><LF>, Program key label text - max 13 chars
            string text = "$DSPKT," + GetKeyIDString(id) + "," + msg + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Uses the same mnemonic that ParseCommand recognizes, so passing
        /// CMD_DSKDN_KeyDown(KEY_IDS.L2) back into ParseCommand marks buttonStatus[6] as down.
        /// KEY_UNK produces an empty key field.
        /// </summary>
        public static string CMD_DSKDN_KeyDown(KEY_IDS id)
        {
            // $DSKDN,<ID><CR><LF>   Key Down event message
            string text = "$DSKDN," + GetKeyIDString(id) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// The mirror of the key-down frame; parsed back, it clears the matching buttonStatus
        /// entry.
        /// </summary>
        public static string CMD_DSKUP_KeyUp(KEY_IDS id)
        {
            // $DSKUP,<ID><CR><LF>  Key Up event message
            string text = "$DSKUP," + GetKeyIDString(id) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Query frames like this one carry only the key argument; KEY_UNK produces "$DSKDQ,*" plus
        /// a checksum.
        /// </summary>
        public static string CMD_DSKDQ_ReqProgramKeyDown(KEY_IDS id)
        {
            // $DSKDQ,<Key>*chk <CR><LF> Request Down Msg
            string text = "$DSKDQ," + GetKeyIDString(id) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Key-up message query with the same single-key layout.
        /// </summary>
        public static string CMD_DSKUQ_ReqProgramKeyUp(KEY_IDS id)
        {
            // $DSKUQ,<Key>*chk<CR><LF> Request Up Msg
            string text = "$DSKUQ," + GetKeyIDString(id) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Key-function query with the same single-key layout.
        /// </summary>
        public static string CMD_DSKFQ_ReqProgramKeyFunc(KEY_IDS id)
        {
            // $DSKFQ,<Key>*chk<CR><LF> Request Key function
            string text = "$DSKFQ," + GetKeyIDString(id) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Label-text query with the same single-key layout.
        /// </summary>
        public static string CMD_DSKTQ_ReqProgramKeyText(KEY_IDS id)
        {
            // $DSKTQ,<Key>*chk<CR><LF> Request Key OSD Label Text
            string text = "$DSKTQ," + GetKeyIDString(id) + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// The value is written as plain decimal digits with no range check, so 75 gives
        /// "$DSBLS,75*" plus its checksum, and a negative value keeps its minus sign.
        /// </summary>
        public static string CMD_DSBLS_SetBacklight(int val)
        {
            string text = "$DSBLS," + val + "*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// The fixed argument "00" is still checksummed at run time.
        /// </summary>
        public static string CMD_DSBLQ_ReqBacklight()
        {
            string text = "$DSBLQ,00*";
            string chk = ProgrammableDisplayObj.CalcChecksum(text);
            text += chk + "\r\n";
            return text;
        }

        /// <summary>
        /// Fixed literal frame with a built-in checksum.
        /// </summary>
        public static string CMD_InvalidCMD()
        {
            return "$DSINV,2142,012*22\r\n";
        }

        /// <summary>
        /// Turns the first argument of a key frame into a buttonStatus index, using the same row
        /// offsets as KEY_IDS: "B3" gives 2 and "T5" gives 15 + 4 = 19. The letter is
        /// case-insensitive, and only the second character is read as the digit. A digit outside
        /// 1-5, an unknown letter or an argument shorter than two characters gives -1.
        /// </summary>
        private int GetButtonInx()
        {
            if (argc >= 1 && args[0].Length >= 2)
            {
                // Button ID is two characters
                char buttonType = char.ToUpper(args[0][0]);
                int buttonNum;

                if (int.TryParse(args[0][1].ToString(), out buttonNum))
                {
                    if (buttonNum >= 1 && buttonNum <= 5)
                    {
                        switch(buttonType)
                        {
                            case 'B': return buttonNum - 1;
                            case 'L': return (int)KEY_IDS.L1 + buttonNum - 1;
                            case 'R': return (int)KEY_IDS.R1 + buttonNum - 1;
                            case 'T': return (int)KEY_IDS.T1 + buttonNum - 1;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Uses indexer assignment, so registering a duplicate mnemonic or ID overwrites the
        /// earlier entry instead of throwing.
        /// </summary>
        private void AddCommmand(string text, COMMAND_IDS id, string desc)
        {
            stringToIdLookup[text] = id;
            idToDataLookup[id] = new Cmd(id, text, desc);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a value that was never registered, such as an integer
        /// cast to COMMAND_IDS that is out of range.
        /// </summary>
        public string GetCommandString(COMMAND_IDS id)
        {
            return idToDataLookup[id].Name;
        }

        /// <summary>
        /// Has the same lookup rule as GetCommandString but returns the description.
        /// </summary>
        public string GetCommandDesc(COMMAND_IDS id)
        {
            return idToDataLookup[id].Desc;
        }

        /// <summary>
        /// Upper-cases the text before the lookup, so "dskdn" matches "DSKDN"; an unregistered
        /// string gives CMD_UNKNOWN instead of throwing.
        /// </summary>
        public COMMAND_IDS GetCommandID(string text)
        {
            text = text.ToUpper();

            if (stringToIdLookup.ContainsKey(text))
            {
                return stringToIdLookup[text];
            }

            return COMMAND_IDS.CMD_UNKNOWN;
        }

        /// <summary>
        /// The inverse of GetKeyID for the twenty real keys; KEY_UNK and any other value give an
        /// empty string.
        /// </summary>
        private static string GetKeyIDString(KEY_IDS id)
        {
            switch (id)
            {
                case KEY_IDS.B1: return "B1";
                case KEY_IDS.B2: return "B2";
                case KEY_IDS.B3: return "B3";
                case KEY_IDS.B4: return "B4";
                case KEY_IDS.B5: return "B5";
                case KEY_IDS.L1: return "L1";
                case KEY_IDS.L2: return "L2";
                case KEY_IDS.L3: return "L3";
                case KEY_IDS.L4: return "L4";
                case KEY_IDS.L5: return "L5";
                case KEY_IDS.R1: return "R1";
                case KEY_IDS.R2: return "R2";
                case KEY_IDS.R3: return "R3";
                case KEY_IDS.R4: return "R4";
                case KEY_IDS.R5: return "R5";
                case KEY_IDS.T1: return "T1";
                case KEY_IDS.T2: return "T2";
                case KEY_IDS.T3: return "T3";
                case KEY_IDS.T4: return "T4";
                case KEY_IDS.T5: return "T5";
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps each listed function to its wire name; note that the CVBS inputs are sent as "C1"
        /// to "C4", and any unlisted value gives an empty string.
        /// </summary>
        internal static string GetKeyFunctString(ButtonFunction id)
        {
            switch (id)
            {
                case ButtonFunction.NONE: return "NONE";
                case ButtonFunction.COMM: return "COMM";
                case ButtonFunction.SRC: return "SRC";
                case ButtonFunction.SDI: return "SDI";
                case ButtonFunction.HDMI: return "HDMI";
                case ButtonFunction.CVBS1: return "C1";
                case ButtonFunction.CVBS2: return "C2";
                case ButtonFunction.CVBS3: return "C3";
                case ButtonFunction.CVBS4: return "C4";
                case ButtonFunction.DVI: return "DVI";
                case ButtonFunction.DVIA: return "DVIA";
                case ButtonFunction.DVI1D: return "DVI1D";
                case ButtonFunction.DVI1A: return "DVI1A";
                case ButtonFunction.DVI2D: return "DVI2D";
                case ButtonFunction.DVI2A: return "DVI2A";
                case ButtonFunction.SWAP: return "SWAP";
                case ButtonFunction.VIEW1: return "VIEW1";
                case ButtonFunction.VIEW2: return "VIEW2";
                case ButtonFunction.VIEW3: return "VIEW3";
                case ButtonFunction.VIEW4: return "VIEW4";
                case ButtonFunction.REC: return "REC";
                case ButtonFunction.SNAP: return "SNAP";
                case ButtonFunction.MEDIA: return "MEDIA";
            }

            return string.Empty;
        }

    #endregion


    }
}
