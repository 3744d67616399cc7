/*
 * Drives a programmable display over a serial port from a Windows form. Choosing a model in
 * cbProduct creates that model's ProgrammableDisplayObj, which builds the key rows in pnlKeys,
 * labels the BIT words and draws the bezel preview. Buttons and row callbacks build frames through
 * ProgrammableDisplayObj's static command methods and pass them to Send. A 50 ms timer polls the
 * port, Receive splits the text at CR LF, and HandleFrame parses each frame through display and
 * updates the view or the matching row. Sending and parsing need display, and the constructor
 * creates it by selecting a model.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using pelreto.Controls;
using pelreto.PrgmDisplay.Forms;
using pelreto.PrgmDisplay.Products;
using PELRETO.Controls;

namespace pelreto.PrgmDisplay
{
    /// <summary>
    /// The main window: the chosen model's key rows, its bezel preview and BIT words, the serial
    /// link to the display, its commands and a log of the frames.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The current model's object, replaced on each model change; it also keeps the last parsed
        /// command, which HandleFrame and ApplyKeyReply both read.
        /// </summary>
        ProgrammableDisplayObj display;
        /// <summary>
        /// A row kept from Copy; a model change disposes it, which cmRow_Opening checks.
        /// </summary>
        ProgrammableButtonControl copiedRow;
        /// <summary>
        /// Null while not connected; Send then logs the frame instead of writing it.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// Received text after the last CR LF, kept across timer ticks until the rest of its frame
        /// arrives.
        /// </summary>
        string rxText = string.Empty;

        public MainForm()
        {
            InitializeComponent();
            // The list follows DisplayProduct's order, so an index is the product's value.
            foreach (DisplayProduct p in Enum.GetValues(typeof(DisplayProduct)))
            {
                cbProduct.Items.Add(ProductNames.GetProductName(p));
            }
            // Setting the index raises cbProduct_SelectedIndexChanged, because the handler is
            // wired in InitializeComponent, so display and the rows exist before the form is
            // shown.
            cbProduct.SelectedIndex = (int)DisplayProduct.HDRM;
            // The port list is read once, so a port that appears later can only be typed in.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            // With the enum values as data source, SelectedItem is a ProgramKeyMode, which
            // COMMAND_Click casts back.
            cbKeyMode.DataSource = Enum.GetValues(typeof(ProgrammableDisplayObj.ProgramKeyMode));
        }

        internal ProgrammableDisplayObj Display
        {
            get { return display; }
        }

        /// <summary>
        /// The key rows in panel order.
        /// </summary>
        internal List<ProgrammableButtonControl> Rows
        {
            // A new list is built on every access, so after a model change it holds only the new
            // rows.
            get { return pnlKeys.Controls.OfType<ProgrammableButtonControl>().ToList(); }
        }

        private void cbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A value with no case leaves display as the previous model's object.
            switch ((DisplayProduct)cbProduct.SelectedIndex)
            {
                case DisplayProduct.HDRM: display = new HDRMObj(); break;
                case DisplayProduct.HDRMCRH: display = new HDRMCRHObj(); break;
                case DisplayProduct.HDRM530: display = new HDRM530Obj(); break;
                case DisplayProduct.PTAC2: display = new PTACObj(); break;
                case DisplayProduct.PSM: display = new PSMObj(); break;
                case DisplayProduct.PSMCAN: display = new PSMCANObj(); break;
            }
            // Layout is suspended while every row is replaced, so the panel lays out once at
            // ResumeLayout.
            pnlKeys.SuspendLayout();
            // The controls are copied to a list first because disposing one removes it from the
            // collection being walked.
            foreach (Control c in pnlKeys.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            // KeyRequest and KeyTransmit are handed to the model, which uses them for a row's get
            // and send.
            display.LoadProgrammableButtons(pnlKeys, KeyRequest, KeyTransmit);
            foreach (ProgrammableButtonControl row in Rows)
            {
                // New rows take the current text mode and the row menu used for Copy and Paste.
                row.AsciiMode = rbAscii.Checked;
                row.ContextMenuStrip = cmRow;
            }
            pnlKeys.ResumeLayout();
            display.LoadBitLabels(bits1, bits2);
            DrawPreview();
            cbBaud.Text = display.DefaultBaudRate.ToString();
            // The model's default baud is filled in, and the box is locked unless the model lets
            // the user pick a rate.
            cbBaud.Enabled = display.UserSelectableBaud;
            FillVideoSources();
        }

        /// <summary>
        /// The sources the model's Support flags name; the HDRM models take DVI1D and DVI1A as
        /// their ",DVI" and ",VGA" identifiers.
        /// </summary>
        private void FillVideoSources()
        {
            // The three HDRM classes share other identifiers for the first DVI input.
            bool hdrm = display is HDRMObj || display is HDRMCRHObj || display is HDRM530Obj;
            cbVideo.Items.Clear();
            if (display.SupportSDI) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.SDI);
            if (display.SupportHDMI) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.HDMI);
            if (display.SupportCVBS1) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.CVBS1);
            if (display.SupportCVBS2) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.CVBS2);
            if (display.SupportCVBS3) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.CVBS3);
            if (display.SupportCVBS4) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.CVBS4);
            if (display.SupportDVI1D) cbVideo.Items.Add(hdrm ? ProgrammableDisplayObj.VideoSource.DVI1D_HDRM : ProgrammableDisplayObj.VideoSource.DVI1D);
            if (display.SupportDVI1A) cbVideo.Items.Add(hdrm ? ProgrammableDisplayObj.VideoSource.DVI1A_HDRM : ProgrammableDisplayObj.VideoSource.DVI1A);
            if (display.SupportDVI2D) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.DVI2D);
            if (display.SupportDVI2A) cbVideo.Items.Add(ProgrammableDisplayObj.VideoSource.DVI2A);
            // Needs at least one Support flag set, because selecting index 0 in an empty list
            // throws.
            cbVideo.SelectedIndex = 0;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // An open port is closed first, so Connect also reconnects with the new port or baud.
            ClosePort();
            try
            {
                // A non-numeric baud makes int.Parse throw, and that error lands in the catch
                // below, like a failed Open.
                port = new SerialPort(cbPort.Text, int.Parse(cbBaud.Text));
                port.Open();
                // Polling starts only after Open succeeds.
                tmrRead.Start();
                Log("Connected to " + cbPort.Text + " at " + cbBaud.Text);
            }
            catch (Exception ex)
            {
                // Resetting to null keeps Send and ClosePort away from a port that never opened.
                port = null;
                MessageBox.Show(ex.Message, "Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            ClosePort();
        }

        private void ClosePort()
        {
            // The timer stops first so no tick reads a closed port; calling this while not
            // connected only stops the timer.
            tmrRead.Stop();
            if (port != null)
            {
                port.Close();
                port = null;
                Log("Disconnected");
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ClosePort();
        }

        /// <summary>
        /// Sends one encoded frame, without its CR LF while that option is off.
        /// </summary>
        private void Send(string frame)
        {
            // Frames arrive ending in CR LF; with the option off the last two characters are cut
            // before sending.
            if (!chkCRLF.Checked && frame.EndsWith("\r\n"))
                frame = frame.Substring(0, frame.Length - 2);
            // The five characters after the first name the command for the log; the text is built
            // before the port check so an unsent frame is logged as well.
            string text = Describe(frame, display.GetCommandID(frame.Substring(1, 5)));
            if (port == null)
            {
                Log("Not connected, not sent: " + text);
                return;
            }
            port.Write(frame);
            Log("TX " + text);
        }

        // The serial port raises no DataReceived event on Mono, so the timer polls it.
        private void tmrRead_Tick(object sender, EventArgs e)
        {
            try
            {
                // ReadExisting returns whatever is buffered, which may be part of a frame or
                // several frames.
                if (port.BytesToRead > 0) Receive(port.ReadExisting());
            }
            catch (Exception ex)
            {
                // A read error, such as a removed device, is logged and closes the connection.
                Log(ex.Message);
                ClosePort();
            }
        }

        /// <summary>
        /// Collects received text and hands on each frame that a CR LF ends.
        /// </summary>
        internal void Receive(string text)
        {
            // Frames may be split across reads. Example: "AB\r\nCD" hands on "AB\r\n" and keeps
            // "CD" until its CR LF comes; several frames in one read are handled in order.
            rxText += text;
            int end;
            while ((end = rxText.IndexOf("\r\n")) >= 0)
            {
                string frame = rxText.Substring(0, end + 2);
                rxText = rxText.Substring(end + 2);
                HandleFrame(frame);
            }
        }

        private void HandleFrame(string frame)
        {
            // ParseCommand sets CommandID and the arguments on display; a rejected frame is logged
            // and goes no further.
            bool ok = display.ParseCommand(frame);
            Log("RX " + Describe(frame, display.CommandID) + (ok ? "" : " rejected"));
            if (!ok) return;
            // Replies without a case are only logged.
            switch (display.CommandID)
            {
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_KeyDown:
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_KeyUp:
                    // Key events change the model's state, so the preview is redrawn from it.
                    DrawPreview();
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_BitStatusRSP:
                    bits1.Value = display.BitStatus1;
                    bits2.Value = display.BitStatus2;
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_FWVerRSP:
                    txtVersion.Text = display.Version;
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_BacklightRSP:
                    txtBacklight.Text = display.BacklightValue.ToString();
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyFuncRSP:
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyTextRSP:
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyDownRSP:
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyUpRSP:
                    ApplyKeyReply();
                    break;
            }
        }

        private string Describe(string frame, ProgrammableDisplayObj.COMMAND_IDS id)
        {
            // CR and LF are shown as <CR> and <LF> so the log keeps one line per frame.
            return frame.Replace("\r", "<CR>").Replace("\n", "<LF>") + "  (" + display.GetCommandDesc(id) + ")";
        }

        private void Log(string text)
        {
            txtLog.AppendText(text + Environment.NewLine);
        }

        private void COMMAND_Click(object sender, EventArgs e)
        {
            // One handler serves every command button; it compares the sender and sends that
            // button's single frame.
            if (sender == btnIBIT) Send(ProgrammableDisplayObj.CMD_DSIBT_InitIBIT());
            if (sender == btnBITStatus) Send(ProgrammableDisplayObj.CMD_DSBTQ_GetBITStatus());
            if (sender == btnFWVer) Send(ProgrammableDisplayObj.CMD_DSFWQ_GetFWVer());
            if (sender == btnBacklightSet) Send(ProgrammableDisplayObj.CMD_DSBLS_SetBacklight((int)nudBacklight.Value));
            if (sender == btnBacklightGet) Send(ProgrammableDisplayObj.CMD_DSBLQ_ReqBacklight());
            // cbVideo holds only VideoSource values, added by FillVideoSources, so the cast holds.
            if (sender == btnVideoSet) Send(ProgrammableDisplayObj.CMD_DSCDV_SetVideoSource((ProgrammableDisplayObj.VideoSource)cbVideo.SelectedItem));
            if (sender == btnVideoSet2) Send(ProgrammableDisplayObj.CMD_DSCDV_SetVideoSource2((ProgrammableDisplayObj.VideoSource)cbVideo.SelectedItem));
            if (sender == btnKeyMode) Send(ProgrammableDisplayObj.CMD_DSPKM_ProgramKeyMode((ProgrammableDisplayObj.ProgramKeyMode)cbKeyMode.SelectedItem));
            if (sender == btnInvalid) Send(ProgrammableDisplayObj.CMD_InvalidCMD());
        }

        /// <summary>
        /// Get: the function is asked first, because choosing it fills the label with a default
        /// that the label reply then replaces.
        /// </summary>
        private void KeyRequest(ProgrammableButtonControl row)
        {
            // The four queries go out back to back without waiting; each reply is matched to its
            // row by key ID when it arrives.
            Send(ProgrammableDisplayObj.CMD_DSKFQ_ReqProgramKeyFunc(row.KeyID));
            Send(ProgrammableDisplayObj.CMD_DSKTQ_ReqProgramKeyText(row.KeyID));
            Send(ProgrammableDisplayObj.CMD_DSKDQ_ReqProgramKeyDown(row.KeyID));
            Send(ProgrammableDisplayObj.CMD_DSKUQ_ReqProgramKeyUp(row.KeyID));
        }

        private void KeyTransmit(ProgrammableButtonControl row)
        {
            // Function, label, down and up are sent in that order.
            Send(ProgrammableDisplayObj.CMD_DSPKF_ProgramKeyFunction(row.KeyID, row.BtnFunction));
            Send(ProgrammableDisplayObj.CMD_DSPKT_ProgramKeyText(row.KeyID, row.OSDButtonLabelHexString));
            // CAN rows add their CAN ID to the down and up messages, the same field that
            // three-argument replies fill in ApplyKeyReply.
            if (row.SupportCAN)
            {
                Send(ProgrammableDisplayObj.CMD_DSPKD_ProgramKeyDown(row.KeyID, row.ButtonDownHexString, row.CANIDHexString));
                Send(ProgrammableDisplayObj.CMD_DSPKU_ProgramKeyUp(row.KeyID, row.ButtonReleaseHexString, row.CANIDHexString));
            }
            else
            {
                Send(ProgrammableDisplayObj.CMD_DSPKD_ProgramKeyDown(row.KeyID, row.ButtonDownHexString));
                Send(ProgrammableDisplayObj.CMD_DSPKU_ProgramKeyUp(row.KeyID, row.ButtonReleaseHexString));
            }
        }

        /// <summary>
        /// Fills the row of the key that a key reply names; a key without a row is only logged.
        /// Down and up replies carry the CAN ID before the message when there are three arguments.
        /// </summary>
        private void ApplyKeyReply()
        {
            System.Text.StringBuilder[] args = display.CommandArgs;
            int argc = display.CommandArgCount;
            // The first argument is the key word, turned into a key ID and looked up among the
            // current rows.
            ProgrammableButtonControl row = Rows.Find(r => r.KeyID == ProgrammableDisplayObj.GetKeyID(args[0].ToString()));
            if (row == null) return;
            switch (display.CommandID)
            {
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyFuncRSP:
                    // A function word that names no function sets the row to UNK.
                    row.BtnFunction = ButtonNames.GetFunctionID(args[1].ToString());
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyTextRSP:
                    row.OSDButtonLabelHexString = args[1].ToString();
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyDownRSP:
                    // The message is always the last argument. Example: two arguments give key and
                    // message; three give key, CAN ID and message, so args[1] is the CAN ID.
                    row.ButtonDownHexString = args[argc - 1].ToString();
                    if (argc == 3) row.CANIDHexString = args[1].ToString();
                    break;
                case ProgrammableDisplayObj.COMMAND_IDS.CMD_PgmKeyUpRSP:
                    row.ButtonReleaseHexString = args[argc - 1].ToString();
                    if (argc == 3) row.CANIDHexString = args[1].ToString();
                    break;
            }
        }

        private void DrawPreview()
        {
            // The model draws into the panel's GCOffscreen at the panel's client size, and
            // Invalidate makes the panel repaint.
            display.Draw(pnlPreview.GCOffscreen, pnlPreview.ClientRectangle);
            pnlPreview.Invalidate();
        }

        private void pnlPreview_SizeChanged(object sender, EventArgs e)
        {
            // SizeChanged can come before any model is chosen, while display is still null.
            if (display != null) DrawPreview();
        }

        private void rbAscii_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ProgrammableButtonControl row in Rows)
            {
                // Checking rbHex unchecks rbAscii, which raises this handler too, so both buttons
                // reach every row.
                row.AsciiMode = rbAscii.Checked;
            }
        }

        private void btnClearKeys_Click(object sender, EventArgs e)
        {
            foreach (ProgrammableButtonControl row in Rows)
            {
                row.ClearFields();
            }
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            foreach (ProgrammableButtonControl row in Rows)
            {
                row.SetProductDefaultFields();
            }
        }

        /// <summary>
        /// The row a context menu was opened on, from the row itself or one of its children.
        /// </summary>
        private ProgrammableButtonControl MenuRow()
        {
            // SourceControl may be a child inside a row, so parents are walked up to the row.
            Control c = cmRow.SourceControl;
            while (c != null && !(c is ProgrammableButtonControl)) c = c.Parent;
            return (ProgrammableButtonControl)c;
        }

        private void cmRow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paste is offered only while the copied row exists and was not disposed by a model
            // change.
            miPaste.Enabled = copiedRow != null && !copiedRow.IsDisposed;
        }

        private void miCopy_Click(object sender, EventArgs e)
        {
            // The row itself is kept, not its values, so Paste takes whatever that row holds when
            // Paste is chosen.
            copiedRow = MenuRow();
        }

        private void miPaste_Click(object sender, EventArgs e)
        {
            MenuRow().Copy(copiedRow);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Key profiles (*.xml)|*.xml";
                // Nothing is saved when the dialog is cancelled.
                if (dlg.ShowDialog(this) == DialogResult.OK) SaveProfile(dlg.FileName);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Key profiles (*.xml)|*.xml";
                if (dlg.ShowDialog(this) == DialogResult.OK) OpenProfile(dlg.FileName);
            }
        }

        internal void SaveProfile(string file)
        {
            // The text mode, the CR LF option and the model are saved with the rows, for
            // OpenProfile to restore.
            ProgrammableDisplayProfile.SaveFile(file, rbAscii.Checked, chkCRLF.Checked, display.ProductID, Rows);
        }

        /// <summary>
        /// Keys are applied to the rows on screen, so a profile of another model switches to that
        /// model and is read again.
        /// </summary>
        internal void OpenProfile(string file)
        {
            bool asciiMode, enCRLF;
            DisplayProduct prod;
            // A true result from LoadFile ends the open before the mode controls change.
            if (ProgrammableDisplayProfile.LoadFile(file, Rows, out asciiMode, out enCRLF, out prod)) return;
            if (prod != display.ProductID)
            {
                // Changing the index rebuilds the rows through cbProduct_SelectedIndexChanged, and
                // Rows is read again, so the second load fills the new rows. Example: a profile
                // for one model opened while another is shown loads twice.
                cbProduct.SelectedIndex = (int)prod;
                if (ProgrammableDisplayProfile.LoadFile(file, Rows, out asciiMode, out enCRLF, out prod)) return;
            }
            (asciiMode ? rbAscii : rbHex).Checked = true;
            chkCRLF.Checked = enCRLF;
        }

        private void btnAsciiTable_Click(object sender, EventArgs e)
        {
            // The table opens modeless and owned by this form.
            new FormASCII().Show(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components holds tmrRead and cmRow, which were created with it, so both are
                // disposed here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout and event wiring. pnlKeys is added first, so it is docked last and fills
        /// the space the top panel, log and preview leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cbProduct = new System.Windows.Forms.ComboBox();
            this.rbAscii = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.btnClearKeys = new System.Windows.Forms.Button();
            this.btnDefaults = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnAsciiTable = new System.Windows.Forms.Button();
            this.lblBits = new System.Windows.Forms.Label();
            this.bits1 = new PELRETO.Controls.BitControl();
            this.bits2 = new PELRETO.Controls.BitControl();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.chkCRLF = new System.Windows.Forms.CheckBox();
            this.btnInvalid = new System.Windows.Forms.Button();
            this.btnIBIT = new System.Windows.Forms.Button();
            this.btnBITStatus = new System.Windows.Forms.Button();
            this.btnFWVer = new System.Windows.Forms.Button();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblBacklight = new System.Windows.Forms.Label();
            this.nudBacklight = new System.Windows.Forms.NumericUpDown();
            this.btnBacklightSet = new System.Windows.Forms.Button();
            this.btnBacklightGet = new System.Windows.Forms.Button();
            this.txtBacklight = new System.Windows.Forms.TextBox();
            this.lblVideo = new System.Windows.Forms.Label();
            this.cbVideo = new System.Windows.Forms.ComboBox();
            this.btnVideoSet = new System.Windows.Forms.Button();
            this.btnVideoSet2 = new System.Windows.Forms.Button();
            this.lblKeyMode = new System.Windows.Forms.Label();
            this.cbKeyMode = new System.Windows.Forms.ComboBox();
            this.btnKeyMode = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tmrRead = new System.Windows.Forms.Timer(this.components);
            this.pnlKeys = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPreview = new pelreto.Controls.DBPanel();
            this.cmRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop.SuspendLayout();
            this.cmRow.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblProduct);
            this.pnlTop.Controls.Add(this.cbProduct);
            this.pnlTop.Controls.Add(this.rbAscii);
            this.pnlTop.Controls.Add(this.rbHex);
            this.pnlTop.Controls.Add(this.btnClearKeys);
            this.pnlTop.Controls.Add(this.btnDefaults);
            this.pnlTop.Controls.Add(this.btnSave);
            this.pnlTop.Controls.Add(this.btnOpen);
            this.pnlTop.Controls.Add(this.btnAsciiTable);
            this.pnlTop.Controls.Add(this.lblBits);
            this.pnlTop.Controls.Add(this.bits1);
            this.pnlTop.Controls.Add(this.bits2);
            this.pnlTop.Controls.Add(this.lblPort);
            this.pnlTop.Controls.Add(this.cbPort);
            this.pnlTop.Controls.Add(this.lblBaud);
            this.pnlTop.Controls.Add(this.cbBaud);
            this.pnlTop.Controls.Add(this.btnConnect);
            this.pnlTop.Controls.Add(this.btnDisconnect);
            this.pnlTop.Controls.Add(this.chkCRLF);
            this.pnlTop.Controls.Add(this.btnInvalid);
            this.pnlTop.Controls.Add(this.btnIBIT);
            this.pnlTop.Controls.Add(this.btnBITStatus);
            this.pnlTop.Controls.Add(this.btnFWVer);
            this.pnlTop.Controls.Add(this.txtVersion);
            this.pnlTop.Controls.Add(this.lblBacklight);
            this.pnlTop.Controls.Add(this.nudBacklight);
            this.pnlTop.Controls.Add(this.btnBacklightSet);
            this.pnlTop.Controls.Add(this.btnBacklightGet);
            this.pnlTop.Controls.Add(this.txtBacklight);
            this.pnlTop.Controls.Add(this.lblVideo);
            this.pnlTop.Controls.Add(this.cbVideo);
            this.pnlTop.Controls.Add(this.btnVideoSet);
            this.pnlTop.Controls.Add(this.btnVideoSet2);
            this.pnlTop.Controls.Add(this.lblKeyMode);
            this.pnlTop.Controls.Add(this.cbKeyMode);
            this.pnlTop.Controls.Add(this.btnKeyMode);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1080, 136);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(8, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Text = "Model";
            // 
            // cbProduct
            // 
            this.cbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProduct.Location = new System.Drawing.Point(56, 8);
            this.cbProduct.Name = "cbProduct";
            this.cbProduct.Size = new System.Drawing.Size(110, 21);
            this.cbProduct.SelectedIndexChanged += new System.EventHandler(this.cbProduct_SelectedIndexChanged);
            // 
            // rbAscii
            // 
            this.rbAscii.Checked = true;
            this.rbAscii.Location = new System.Drawing.Point(8, 40);
            this.rbAscii.Name = "rbAscii";
            this.rbAscii.Size = new System.Drawing.Size(60, 22);
            this.rbAscii.Text = "ASCII";
            this.rbAscii.CheckedChanged += new System.EventHandler(this.rbAscii_CheckedChanged);
            // 
            // rbHex
            // 
            this.rbHex.Location = new System.Drawing.Point(70, 40);
            this.rbHex.Name = "rbHex";
            this.rbHex.Size = new System.Drawing.Size(55, 22);
            this.rbHex.Text = "HEX";
            // 
            // btnClearKeys
            // 
            this.btnClearKeys.Location = new System.Drawing.Point(220, 38);
            this.btnClearKeys.Name = "btnClearKeys";
            this.btnClearKeys.Size = new System.Drawing.Size(100, 24);
            this.btnClearKeys.Text = "Clear keys";
            this.btnClearKeys.Click += new System.EventHandler(this.btnClearKeys_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Location = new System.Drawing.Point(326, 38);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(120, 24);
            this.btnDefaults.Text = "Product defaults";
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(760, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(845, 6);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(80, 24);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnAsciiTable
            // 
            this.btnAsciiTable.Location = new System.Drawing.Point(970, 6);
            this.btnAsciiTable.Name = "btnAsciiTable";
            this.btnAsciiTable.Size = new System.Drawing.Size(100, 24);
            this.btnAsciiTable.Text = "ASCII table";
            this.btnAsciiTable.Click += new System.EventHandler(this.btnAsciiTable_Click);
            // 
            // lblBits
            // 
            this.lblBits.AutoSize = true;
            this.lblBits.Location = new System.Drawing.Point(8, 76);
            this.lblBits.Name = "lblBits";
            this.lblBits.Text = "BIT";
            // 
            // bits1
            // 
            this.bits1.BitCount = 8;
            this.bits1.Location = new System.Drawing.Point(220, 72);
            this.bits1.Name = "bits1";
            this.bits1.Size = new System.Drawing.Size(192, 22);
            // 
            // bits2
            // 
            this.bits2.BitCount = 16;
            this.bits2.Location = new System.Drawing.Point(420, 72);
            this.bits2.Name = "bits2";
            this.bits2.Size = new System.Drawing.Size(384, 22);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(180, 12);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port";
            // 
            // cbPort
            // 
            this.cbPort.Location = new System.Drawing.Point(215, 8);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(150, 21);
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(375, 12);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Text = "Baud";
            // 
            // cbBaud
            // 
            this.cbBaud.Location = new System.Drawing.Point(410, 8);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(80, 21);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(500, 6);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(80, 24);
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new System.Drawing.Point(585, 6);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(80, 24);
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // chkCRLF
            // 
            this.chkCRLF.Checked = true;
            this.chkCRLF.Location = new System.Drawing.Point(130, 40);
            this.chkCRLF.Name = "chkCRLF";
            this.chkCRLF.Size = new System.Drawing.Size(70, 22);
            this.chkCRLF.Text = "CR/LF";
            // 
            // btnInvalid
            // 
            this.btnInvalid.Location = new System.Drawing.Point(460, 38);
            this.btnInvalid.Name = "btnInvalid";
            this.btnInvalid.Size = new System.Drawing.Size(120, 24);
            this.btnInvalid.Text = "Invalid command";
            this.btnInvalid.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // btnIBIT
            // 
            this.btnIBIT.Location = new System.Drawing.Point(40, 70);
            this.btnIBIT.Name = "btnIBIT";
            this.btnIBIT.Size = new System.Drawing.Size(80, 24);
            this.btnIBIT.Text = "IBIT";
            this.btnIBIT.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // btnBITStatus
            // 
            this.btnBITStatus.Location = new System.Drawing.Point(124, 70);
            this.btnBITStatus.Name = "btnBITStatus";
            this.btnBITStatus.Size = new System.Drawing.Size(90, 24);
            this.btnBITStatus.Text = "BIT status";
            this.btnBITStatus.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // btnFWVer
            // 
            this.btnFWVer.Location = new System.Drawing.Point(8, 102);
            this.btnFWVer.Name = "btnFWVer";
            this.btnFWVer.Size = new System.Drawing.Size(90, 24);
            this.btnFWVer.Text = "FW version";
            this.btnFWVer.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(102, 104);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(190, 20);
            // 
            // lblBacklight
            // 
            this.lblBacklight.AutoSize = true;
            this.lblBacklight.Location = new System.Drawing.Point(305, 108);
            this.lblBacklight.Name = "lblBacklight";
            this.lblBacklight.Text = "Backlight";
            // 
            // nudBacklight
            // 
            this.nudBacklight.Location = new System.Drawing.Point(360, 104);
            this.nudBacklight.Name = "nudBacklight";
            this.nudBacklight.Size = new System.Drawing.Size(50, 20);
            this.nudBacklight.Value = new decimal(100);
            // 
            // btnBacklightSet
            // 
            this.btnBacklightSet.Location = new System.Drawing.Point(414, 102);
            this.btnBacklightSet.Name = "btnBacklightSet";
            this.btnBacklightSet.Size = new System.Drawing.Size(40, 24);
            this.btnBacklightSet.Text = "Set";
            this.btnBacklightSet.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // btnBacklightGet
            // 
            this.btnBacklightGet.Location = new System.Drawing.Point(458, 102);
            this.btnBacklightGet.Name = "btnBacklightGet";
            this.btnBacklightGet.Size = new System.Drawing.Size(40, 24);
            this.btnBacklightGet.Text = "Get";
            this.btnBacklightGet.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // txtBacklight
            // 
            this.txtBacklight.Location = new System.Drawing.Point(502, 104);
            this.txtBacklight.Name = "txtBacklight";
            this.txtBacklight.ReadOnly = true;
            this.txtBacklight.Size = new System.Drawing.Size(40, 20);
            // 
            // lblVideo
            // 
            this.lblVideo.AutoSize = true;
            this.lblVideo.Location = new System.Drawing.Point(555, 108);
            this.lblVideo.Name = "lblVideo";
            this.lblVideo.Text = "Video";
            // 
            // cbVideo
            // 
            this.cbVideo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVideo.Location = new System.Drawing.Point(595, 104);
            this.cbVideo.Name = "cbVideo";
            this.cbVideo.Size = new System.Drawing.Size(110, 21);
            // 
            // btnVideoSet
            // 
            this.btnVideoSet.Location = new System.Drawing.Point(709, 102);
            this.btnVideoSet.Name = "btnVideoSet";
            this.btnVideoSet.Size = new System.Drawing.Size(40, 24);
            this.btnVideoSet.Text = "Set";
            this.btnVideoSet.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // btnVideoSet2
            // 
            this.btnVideoSet2.Location = new System.Drawing.Point(753, 102);
            this.btnVideoSet2.Name = "btnVideoSet2";
            this.btnVideoSet2.Size = new System.Drawing.Size(50, 24);
            this.btnVideoSet2.Text = "Set 2";
            this.btnVideoSet2.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // lblKeyMode
            // 
            this.lblKeyMode.AutoSize = true;
            this.lblKeyMode.Location = new System.Drawing.Point(815, 108);
            this.lblKeyMode.Name = "lblKeyMode";
            this.lblKeyMode.Text = "Key mode";
            // 
            // cbKeyMode
            // 
            this.cbKeyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeyMode.Location = new System.Drawing.Point(875, 104);
            this.cbKeyMode.Name = "cbKeyMode";
            this.cbKeyMode.Size = new System.Drawing.Size(130, 21);
            // 
            // btnKeyMode
            // 
            this.btnKeyMode.Location = new System.Drawing.Point(1009, 102);
            this.btnKeyMode.Name = "btnKeyMode";
            this.btnKeyMode.Size = new System.Drawing.Size(40, 24);
            this.btnKeyMode.Text = "Set";
            this.btnKeyMode.Click += new System.EventHandler(this.COMMAND_Click);
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(1080, 150);
            // 
            // tmrRead
            // 
            this.tmrRead.Interval = 50;
            this.tmrRead.Tick += new System.EventHandler(this.tmrRead_Tick);
            // 
            // pnlKeys
            // 
            this.pnlKeys.AutoScroll = true;
            this.pnlKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeys.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlKeys.Name = "pnlKeys";
            this.pnlKeys.WrapContents = false;
            // 
            // pnlPreview
            // 
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(240, 300);
            this.pnlPreview.SizeChanged += new System.EventHandler(this.pnlPreview_SizeChanged);
            // 
            // cmRow
            // 
            this.cmRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miCopy, this.miPaste });
            this.cmRow.Name = "cmRow";
            this.cmRow.Opening += new System.ComponentModel.CancelEventHandler(this.cmRow_Opening);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            this.miPaste.Text = "Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 790);
            this.Controls.Add(this.pnlKeys);
            this.Controls.Add(this.pnlPreview);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.pnlTop);
            this.Name = "MainForm";
            this.Text = "PrgmDisplay";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.cmRow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal Panel pnlTop;
        internal Label lblProduct;
        internal ComboBox cbProduct;
        internal RadioButton rbAscii;
        internal RadioButton rbHex;
        internal Button btnClearKeys;
        internal Button btnDefaults;
        internal Button btnSave;
        internal Button btnOpen;
        internal Button btnAsciiTable;
        internal Label lblBits;
        /// <summary>
        /// Show the first and second BIT status words from a BIT status reply, 8 and 16 bits wide.
        /// </summary>
        internal BitControl bits1;
        internal BitControl bits2;
        /// <summary>
        /// Holds the key rows in a single top-down column, the order Rows returns.
        /// </summary>
        internal FlowLayoutPanel pnlKeys;
        internal DBPanel pnlPreview;
        internal Label lblPort;
        internal ComboBox cbPort;
        internal Label lblBaud;
        internal ComboBox cbBaud;
        internal Button btnConnect;
        internal Button btnDisconnect;
        internal CheckBox chkCRLF;
        internal Button btnInvalid;
        internal Button btnIBIT;
        internal Button btnBITStatus;
        internal Button btnFWVer;
        internal TextBox txtVersion;
        internal Label lblBacklight;
        internal NumericUpDown nudBacklight;
        internal Button btnBacklightSet;
        internal Button btnBacklightGet;
        internal TextBox txtBacklight;
        internal Label lblVideo;
        internal ComboBox cbVideo;
        internal Button btnVideoSet;
        internal Button btnVideoSet2;
        internal Label lblKeyMode;
        internal ComboBox cbKeyMode;
        internal Button btnKeyMode;
        internal TextBox txtLog;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so received frames update controls without
        /// marshalling.
        /// </summary>
        internal Timer tmrRead;
        internal ContextMenuStrip cmRow;
        internal ToolStripMenuItem miCopy;
        internal ToolStripMenuItem miPaste;
    }
}
