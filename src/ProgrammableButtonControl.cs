/*
 * Builds one row of the key-programming form: a function drop-down, an on-screen label, key-down
 * and key-release transmit messages and an optional CAN ID, drawn over a two-colour gradient. The
 * transmit boxes show either readable text or hex digits, depending on AsciiMode, while the
 * hex-string properties always take and return hex and convert through TextHelper. The Set and Get
 * buttons raise OnTransmitSettings and OnRequestSettings for the owner to handle. Write and
 * SetXMLField save the row as a KEY element and restore it, and Copy takes every value from
 * another row.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using pelreto.PrgmDisplay.Controls;

namespace pelreto.PrgmDisplay
{
    public class ProgrammableButtonControl : UserControl
    {
        /// <summary>
        /// Both events pass the row whose button was pressed, so a handler can read that row's
        /// fields directly.
        /// </summary>
        public delegate void ProgrammableButtonAction(ProgrammableButtonControl sender);
        public event ProgrammableButtonAction OnTransmitSettings;
        public event ProgrammableButtonAction OnRequestSettings;

        /// <summary>
        /// True when the transmit boxes show characters and false when they show two hex digits per
        /// byte. It starts true, which matches the constructor filling the boxes with converted
        /// text.
        /// </summary>
        bool _asciiMode = true;
        /// <summary>
        /// The factory default messages are kept as hex, so SetProductDefaultFields can show them
        /// in either mode.
        /// </summary>
        string dftSerialTxDown;
        string dftSerialTxRelease;
        string _txtTxDown;
        string _txtTxRelease;
        ProgrammableDisplayObj.KEY_IDS _kid;
        Color _bgTwo = Color.FromArgb(67, 143, 168);
        System.Drawing.Drawing2D.LinearGradientMode _gradMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;

        /// <summary>
        /// With a null product, every ButtonFunction value is offered so the row can be previewed,
        /// and UNK is always left out. Defaults arrive as text, are stored as hex and then shown
        /// converted back: "AB" is stored as "4142" and displayed as "AB". Selecting index 0 runs
        /// the selection handler, which empties the OSD label and colours it yellow.
        /// </summary>
        public ProgrammableButtonControl(ProgrammableDisplayObj product, ProgrammableDisplayObj.KEY_IDS kid, string buttonText, string serialTxDown, string serialTxRelease)
        {
            this.InitializeComponent();
            _kid = kid;
            dftSerialTxDown = TextHelper.ConvertAsciiToHexString(serialTxDown);
            dftSerialTxRelease = TextHelper.ConvertAsciiToHexString(serialTxRelease);
            lblButton.Text = buttonText;
            this.cbBtnFunction.SuspendLayout();
            List<ButtonFunction> funcs;
            if (product != null)
            {
                funcs = product.GetProgrammableFunctions();
            }
            else
            {
                // create a list of all functions for preview purposes...
                funcs = new List<ButtonFunction>();
                foreach (ButtonFunction f in Enum.GetValues(typeof(ButtonFunction)))
                {
                    funcs.Add(f);
                }
            }
            foreach (ButtonFunction f in funcs)
            {
                if (f != ButtonFunction.UNK)
                {
                    cbBtnFunction.Items.Add(new ButtonListItemWrapper(f));
                }
            }
            this.cbBtnFunction.ResumeLayout();
            // This is skipped on an empty list, where setting index 0 would throw.
            if (this.cbBtnFunction.Items.Count > 0) this.cbBtnFunction.SelectedIndex = 0;
            this.txtTXBtnDown.Text = TextHelper.ConvertHexToAscii(dftSerialTxDown);
            this.txtTXBtnUp.Text = TextHelper.ConvertHexToAscii(dftSerialTxRelease);
            txtCANID.Text = string.Empty;
            // Hides the CAN box and its labels; the CAN-capable constructor turns them back on
            // right after.
            SupportCAN = false;
        }
        public ProgrammableButtonControl(ProgrammableDisplayObj product, ProgrammableDisplayObj.KEY_IDS kid, string buttonText, string serialTxDown, string serialTxRelease, string canID) :
            this(product, kid, buttonText, serialTxDown, serialTxRelease)
        {
            txtCANID.Text = canID;
            SupportCAN = true;
        }
        private void ShowHideCANControls(bool visible)
        {
            this.txtCANID.Visible = visible;
            this.lblCANID.Visible = visible;
            this.lblCANIDRange.Visible = visible;
        }
        public ProgrammableDisplayObj.KEY_IDS KeyID
        {
            get { return _kid; }
        }
        /// <summary>
        /// Acts only on a real change, so setting the current mode again never converts
        /// already-converted text. Hex needs two digits per byte, so with a limit of N characters
        /// in text mode the boxes allow 2N in hex mode. The flag is updated after the conversion.
        /// </summary>
        public bool AsciiMode
        {
            get { return _asciiMode; }
            set
            {
                if (_asciiMode != value)
                {
                    if (value)
                    {
                        ConvertSerial_HexToAscii();
                        txtTXBtnDown.MaxLength = ProgrammableDisplayObj.MAX_SERIALCMD_LEN;
                        txtTXBtnUp.MaxLength = ProgrammableDisplayObj.MAX_SERIALCMD_LEN;
                    }
                    else
                    {
                        txtTXBtnDown.MaxLength = ProgrammableDisplayObj.MAX_SERIALCMD_LEN*2;
                        txtTXBtnUp.MaxLength = ProgrammableDisplayObj.MAX_SERIALCMD_LEN*2;
                        ConvertSerialText_AsciiToHex();
                    }
                    _asciiMode = value;
                }
            }
        }
        /// <summary>
        /// Converts only the box contents and leaves _asciiMode as it is. AsciiMode is the path
        /// that keeps the flag and the text in step.
        /// </summary>
        public void ConvertSerialText_AsciiToHex()
        {
            txtTXBtnDown.Text = TextHelper.ConvertAsciiToHexString(txtTXBtnDown.Text);
            txtTXBtnUp.Text = TextHelper.ConvertAsciiToHexString(txtTXBtnUp.Text);
        }
        public void ConvertSerial_HexToAscii()
        {
            txtTXBtnDown.Text = TextHelper.ConvertHexToAscii(txtTXBtnDown.Text);
            txtTXBtnUp.Text = TextHelper.ConvertHexToAscii(txtTXBtnUp.Text);
        }
        /// <summary>
        /// Index 0 is treated as unassigned: yellow background and an empty label. Any other choice
        /// overwrites the OSD label with that function's default text, so a custom label must be
        /// applied after the function is selected.
        /// </summary>
        private void cbBtnFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBtnFunction.SelectedIndex < 0) return;
            if ( cbBtnFunction.SelectedIndex == 0)
            {
                txtOsdLabel.BackColor = Color.Yellow;
            }
            else
            {
                txtOsdLabel.BackColor = Color.LightGreen;
            }
            string defTitle = ButtonNames.GetDFTBtnFunctText(BtnFunction);
            if (cbBtnFunction.SelectedIndex == 0)
            {
                txtOsdLabel.Text = string.Empty;
            }
            else
                txtOsdLabel.Text = defTitle;
        }
        /// <summary>
        /// Resets the row to index 0 with blank messages, label and CAN ID, whatever the mode.
        /// </summary>
        public void ClearFields()
        {
            cbBtnFunction.SelectedIndex = 0;
            txtTXBtnDown.Text = string.Empty;
            txtTXBtnUp.Text = string.Empty;
            txtOsdLabel.Text = string.Empty;
            txtCANID.Text = string.Empty;
        }
        /// <summary>
        /// Restores the factory messages in whatever form the boxes currently use, and sets the
        /// product's default CAN ID.
        /// </summary>
        public void SetProductDefaultFields()
        {
            cbBtnFunction.SelectedIndex = 0;
            txtOsdLabel.Text = string.Empty;
            txtTXBtnDown.Text = _asciiMode ? TextHelper.ConvertHexToAscii(dftSerialTxDown) : dftSerialTxDown;
            txtTXBtnUp.Text = _asciiMode ? TextHelper.ConvertHexToAscii(dftSerialTxRelease) : dftSerialTxRelease;
            txtCANID.Text = ProgrammableDisplayObj.DEFAULT_CANID;
        }
        /// <summary>
        /// Set and Get share this Click handler and are told apart by sender. With no subscriber, a
        /// click does nothing.
        /// </summary>
        private void BUTTON_Click(object sender, EventArgs e)
        {
            if (sender == btnSet)
            {
                if (OnTransmitSettings != null) OnTransmitSettings(this);
            }
            if (sender == btnGet)
            {
                if (OnRequestSettings != null) OnRequestSettings(this);
            }
        }
        /// <summary>
        /// Returns NONE when nothing is selected. The setter ignores UNK and any value not in the
        /// list, leaving the selection unchanged. A match fires the selection handler and so resets
        /// the OSD label.
        /// </summary>
        public ButtonFunction BtnFunction
        {
            get {
                if(cbBtnFunction.SelectedIndex >= 0) 
                {
                    return ((ButtonListItemWrapper)cbBtnFunction.SelectedItem).buttonFunction;
                }
                return ButtonFunction.NONE;
            }
            set
            {
                if (value != ButtonFunction.UNK)
                {
                    foreach (ButtonListItemWrapper wrapItem in cbBtnFunction.Items)
                    {

                        if (wrapItem.buttonFunction == value)
                        {
                            cbBtnFunction.SelectedItem = wrapItem;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The function identifier as text, which is what Write saves under FuncID and what
        /// ButtonNames.GetFunctionID parses back.
        /// </summary>
        public string ButtonFunctionText
        {
            get { return ButtonNames.GetBtnFunctID(BtnFunction); }
        }
        /// <summary>
        /// Always hex in both directions. In text mode, setting "0D" shows the single display
        /// character for code 0x0D, which reads back as "0D".
        /// </summary>
        public string ButtonDownHexString
        {
            get 
            {
                return _asciiMode ? TextHelper.ConvertAsciiToHexString(txtTXBtnDown.Text) : txtTXBtnDown.Text; 
            }
            set
            {
                if (_asciiMode)
                {
                    _txtTxDown = value;
                    txtTXBtnDown.Text = TextHelper.ConvertHexToAscii(value);
                }
                else
                {
                    _txtTxDown = value;
                    txtTXBtnDown.Text = value;
                }
            }
        }
        public string ButtonReleaseHexString
        {
            get 
            {
                return _asciiMode ? TextHelper.ConvertAsciiToHexString(txtTXBtnUp.Text) : txtTXBtnUp.Text; 
            }
            set
            {
                if (_asciiMode)
                {
                    _txtTxRelease = value;
                    txtTXBtnUp.Text = TextHelper.ConvertHexToAscii(value);
                }
                else
                {
                    _txtTxRelease = value;
                    txtTXBtnUp.Text = value;
                }
            }
        }
        /// <summary>
        /// The hex form of the label, used only by Copy. Write and SetXMLField use the plain label
        /// text.
        /// </summary>
        public string OSDButtonLabelHexString
        {
            get { return TextHelper.ConvertAsciiToHexString(txtOsdLabel.Text); }
            set
            {
                txtOsdLabel.Text = TextHelper.ConvertHexToAscii(value);
            }
        }

        // CAN control 
        public bool SupportCAN
        {
            // There is no separate flag: CAN support is the Enabled state of the CAN box, and the
            // setter also shows or hides the CAN labels.
            get
            {
                return txtCANID.Enabled;
            }
            set
            {
                txtCANID.Enabled = value;
                ShowHideCANControls(value);
            }
        }
        /// <summary>
        /// Passes the box text through unchanged in both directions.
        /// </summary>
        public string CANIDHexString
        {
            get 
            {
                return txtCANID.Text;
            }
            set 
            {                             
                txtCANID.Text = value;
            }
        }


        // Button serialization...

        // serialize to xml file stream...
        public void Write(XmlWriter stream)
        {
            // Messages are saved as hex whatever the mode, and the label as plain text. FuncID
            // comes before OSDLBL so that, on load, the saved label replaces the default that the
            // function selection puts there.
            stream.WriteStartElement("KEY");
            stream.WriteElementString("KeyID", KeyID.ToString());
            stream.WriteElementString("FuncID", ButtonFunctionText);
            stream.WriteElementString("DNTXT", ButtonDownHexString);
            stream.WriteElementString("UPTXT", ButtonReleaseHexString);
            stream.WriteElementString("OSDLBL", txtOsdLabel.Text);
            if (SupportCAN)
                stream.WriteElementString("CANID", txtCANID.Text);
            stream.WriteEndElement();
        }
        /// <summary>
        /// Returns true when the key is a button field, which tells LoadFile to stop looking. KeyID
        /// is not handled here, because LoadFile uses it to pick the row. Keys are compared
        /// case-sensitively.
        /// </summary>
        public bool SetXMLField(string key, string text)
        {
            if (string.Compare("FuncID", key) == 0)
            {
                BtnFunction = ButtonNames.GetFunctionID(text);
                return true;
            }
            if (string.Compare("DNTXT", key) == 0)
            {
                ButtonDownHexString = text;
                return true;
            }
            if (string.Compare("UPTXT", key) == 0)
            {
                ButtonReleaseHexString = text;
                return true;
            }
            if (string.Compare("OSDLBL", key) == 0)
            {
                txtOsdLabel.Text = text;
                return true;
            }
            // The CAN text is stored, but false is still returned, so LoadFile goes on testing its
            // own keys and none of them match.
            if (string.Compare("CANID", key) == 0)
            {
                txtCANID.Text = text;
                // not a fully supported key...
            }
            return false;
        }
        /// <summary>
        /// Setting either gradient property calls Invalidate so the background is repainted with
        /// the new value.
        /// </summary>
        public Color BackColor2
        {
            get { return _bgTwo; }
            set
            {
                _bgTwo = value;
                Invalidate();
            }
        }
        public System.Drawing.Drawing2D.LinearGradientMode BackGradientMode
        {
            get { return _gradMode; }
            set
            {
                _gradMode = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Fills the whole client area with the gradient instead of the solid BackColor, and
        /// disposes of the brush after each paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, BackColor, _bgTwo, _gradMode))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
        /// <summary>
        /// Order matters. The mode goes first so the hex setters show text in the same form as the
        /// source. The function goes before the label because selecting a function overwrites the
        /// label. SupportCAN itself is not copied, only the CAN text.
        /// </summary>
        public void Copy(ProgrammableButtonControl other)
        {
            this.AsciiMode = other.AsciiMode;
            this.BtnFunction = other.BtnFunction;
            this.ButtonDownHexString = other.ButtonDownHexString;
            this.ButtonReleaseHexString = other.ButtonReleaseHexString;
            this.OSDButtonLabelHexString = other.OSDButtonLabelHexString;
            this.CANIDHexString = other.CANIDHexString;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The 20-character MaxLength of the transmit boxes holds until AsciiMode first changes,
        /// after which it follows MAX_SERIALCMD_LEN.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbBtnFunction = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOsdLabel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTXBtnDown = new pelreto.PrgmDisplay.Controls.AsciiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTXBtnUp = new pelreto.PrgmDisplay.Controls.AsciiTextBox();
            this.lblButton = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnGet = new System.Windows.Forms.Button();
            this.txtCANID = new pelreto.PrgmDisplay.Controls.AsciiTextBox();
            this.lblCANID = new System.Windows.Forms.Label();
            this.lblCANIDRange = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbBtnFunction
            // 
            this.cbBtnFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBtnFunction.FormattingEnabled = true;
            this.cbBtnFunction.Location = new System.Drawing.Point(100, 30);
            this.cbBtnFunction.Name = "cbBtnFunction";
            this.cbBtnFunction.Size = new System.Drawing.Size(103, 21);
            this.cbBtnFunction.TabIndex = 0;
            this.cbBtnFunction.TabStop = false;
            this.cbBtnFunction.SelectedIndexChanged += new System.EventHandler(this.cbBtnFunction_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(97, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Key Function";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(206, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "OSD Text Label";
            // 
            // txtOsdLabel
            // 
            this.txtOsdLabel.Location = new System.Drawing.Point(209, 30);
            this.txtOsdLabel.MaxLength = 6;
            this.txtOsdLabel.Name = "txtOsdLabel";
            this.txtOsdLabel.Size = new System.Drawing.Size(94, 20);
            this.txtOsdLabel.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(325, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Key Down Tx Msg";
            // 
            // txtTXBtnDown
            // 
            this.txtTXBtnDown.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTXBtnDown.Location = new System.Drawing.Point(442, 9);
            this.txtTXBtnDown.MaxLength = 20;
            this.txtTXBtnDown.Name = "txtTXBtnDown";
            this.txtTXBtnDown.Size = new System.Drawing.Size(266, 20);
            this.txtTXBtnDown.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(311, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(123, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Key Release Tx Msg";
            // 
            // txtTXBtnUp
            // 
            this.txtTXBtnUp.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTXBtnUp.Location = new System.Drawing.Point(442, 35);
            this.txtTXBtnUp.MaxLength = 20;
            this.txtTXBtnUp.Name = "txtTXBtnUp";
            this.txtTXBtnUp.Size = new System.Drawing.Size(266, 20);
            this.txtTXBtnUp.TabIndex = 2;
            // 
            // lblButton
            // 
            this.lblButton.AutoSize = true;
            this.lblButton.BackColor = System.Drawing.Color.Transparent;
            this.lblButton.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblButton.ForeColor = System.Drawing.Color.LightCyan;
            this.lblButton.Location = new System.Drawing.Point(9, 18);
            this.lblButton.Name = "lblButton";
            this.lblButton.Size = new System.Drawing.Size(80, 22);
            this.lblButton.TabIndex = 6;
            this.lblButton.Text = "KEY XY";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(714, 9);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 22);
            this.btnSet.TabIndex = 5;
            this.btnSet.TabStop = false;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.BUTTON_Click);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(714, 33);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(75, 22);
            this.btnGet.TabIndex = 5;
            this.btnGet.TabStop = false;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.BUTTON_Click);
            // 
            // txtCANID
            // 
            this.txtCANID.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCANID.Location = new System.Drawing.Point(442, 61);
            this.txtCANID.MaxLength = 3;
            this.txtCANID.Name = "txtCANID";
            this.txtCANID.Size = new System.Drawing.Size(93, 20);
            this.txtCANID.TabIndex = 2;
            // 
            // lblCANID
            // 
            this.lblCANID.AutoSize = true;
            this.lblCANID.BackColor = System.Drawing.Color.Transparent;
            this.lblCANID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCANID.Location = new System.Drawing.Point(385, 64);
            this.lblCANID.Name = "lblCANID";
            this.lblCANID.Size = new System.Drawing.Size(49, 13);
            this.lblCANID.TabIndex = 3;
            this.lblCANID.Text = "CAN ID";
            // 
            // lblCANIDRange
            // 
            this.lblCANIDRange.AutoSize = true;
            this.lblCANIDRange.BackColor = System.Drawing.Color.Transparent;
            this.lblCANIDRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCANIDRange.Location = new System.Drawing.Point(541, 64);
            this.lblCANIDRange.Name = "lblCANIDRange";
            this.lblCANIDRange.Size = new System.Drawing.Size(126, 13);
            this.lblCANIDRange.TabIndex = 3;
            this.lblCANIDRange.Text = "HEX Value 000 - 7FF";
            // 
            // ProgrammableButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(190)))), ((int)(((byte)(200)))));
            this.Controls.Add(this.lblButton);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.txtCANID);
            this.Controls.Add(this.txtTXBtnUp);
            this.Controls.Add(this.lblCANIDRange);
            this.Controls.Add(this.lblCANID);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTXBtnDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtOsdLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbBtnFunction);
            this.Name = "ProgrammableButtonControl";
            this.Size = new System.Drawing.Size(792, 84);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComboBox cbBtnFunction;
        private Label label2;
        private Label label3;
        private TextBox txtOsdLabel;
        private Label label4;
        private AsciiTextBox txtTXBtnDown;
        private Label label5;
        private AsciiTextBox txtTXBtnUp;
        private Label lblButton;
        private Button btnSet;
        private Button btnGet;
        private Label lblCANID;
        private Label lblCANIDRange;
        private AsciiTextBox txtCANID;
    }
}
