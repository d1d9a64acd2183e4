/*
 * Lets a user drive an HF RFID reader from a small form, using the reader object and settings held
 * by the main form `fc`. The TagView selection is stored in `fc.HF_Transponder_Typ`: 0 means ISO
 * 15693 and 1 means ISO 14443 (Mifare), and each reader handler branches on that value. The read
 * handler fetches a tag UID once, or in a loop while "Continues Read" is checked, then logs it,
 * plays a sound and passes it to the main form. The read/write handler reads or writes one block,
 * chosen by `NumBlock`, on the selected tag type. After each reader call the result is judged from
 * the reader's `ErrorID` and `ErrorText`, and the action buttons stay disabled until the handler's
 * `finally` re-enables them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;


namespace RFID_Demo
{
	/// <summary>
	/// Summary description for frmHF.
	/// </summary>
	public class frmHFSyravo : System.Windows.Forms.Form
	{
        /// <summary>
        /// Main-form reference passed in by the constructor; it owns the reader object, the
        /// transponder type, the sound, the tray icon and UID forwarding, and every reader
        /// operation here goes through it.
        /// </summary>
        private frmMain fc;

        /// <summary>
        /// True only while `ReadTransponder` runs, so a read started from code can be told apart
        /// from a button press; the `finally` there resets it.
        /// </summary>
        public bool IsKeyAction = false;
        internal System.Windows.Forms.MainMenu MainMenu1;
        internal System.Windows.Forms.MenuItem ExitItem;
        internal System.Windows.Forms.MenuItem OtherItem;
        internal System.Windows.Forms.MenuItem ClearItem;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.ComboBox cbReadWriteBox;
        internal System.Windows.Forms.TextBox txtData;
        internal System.Windows.Forms.NumericUpDown NumBlock;
        internal System.Windows.Forms.Button btReadWriteData;
        internal System.Windows.Forms.Label lbReaderInfo;
        internal System.Windows.Forms.Button btReadTransponder;
        internal System.Windows.Forms.Button btGetVersion;
        internal System.Windows.Forms.ListBox TagView;
        internal System.Windows.Forms.ListBox ListBox1;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.CheckBox cbConti;
        private System.Windows.Forms.MenuItem menuItem1;
        public System.Windows.Forms.MenuItem EventItem;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem ChangeHF;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmHFSyravo(frmMain fc)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.fc = fc; // Save Main-Form-Reference
        }


        /// <summary>
        /// Appends a line to the log list and selects it, which scrolls the list to the newest
        /// entry; null or empty text is ignored, and any exception is swallowed so logging cannot
        /// abort a reader operation.
        /// </summary>
        public void InfoAdd(string Value)
        {
            try
            {
                if (string.IsNullOrEmpty(Value)) { return; }
                ListBox1.Items.Add(Value);
                ListBox1.SelectedIndex = ListBox1.Items.Count - 1;
                // The count check runs after the add, so adding the 1000th entry clears the whole
                // list, that entry included.
                if (ListBox1.Items.Count >= 1000) { ListBox1.Items.Clear(); }

            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the read handler as if its button were pressed; if `cbConti` is checked it returns
        /// only after the continuous loop ends. It returns true whatever the read outcome.
        /// </summary>
        public bool ReadTransponder()
        {
            IsKeyAction = true; // Button isn't pressed, but read becomes active
            try
            {
                btReadTransponder_Click(null, null);
            }
            finally
            {
                IsKeyAction = false;
            }
            return true;
        }

        private void ExitItem_Click(object sender, System.EventArgs e)
        {
            // Unchecking first makes a running continuous read loop stop at its next condition
            // check, before the close prompt appears.
            if (cbConti.Checked == true)
            {
                cbConti.Checked = false;
                InfoAdd("Stop Continues Read");
            }

            if (MessageBox.Show("Close Form ?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                Close();
            }
        }

        /// <summary>
        /// Wired to the "Clear Listbox" menu item.
        /// </summary>
        private void MenuItem1_Click(object sender, System.EventArgs e)
        {
            ListBox1.Items.Clear();
        }

        /// <summary>
        /// Reads the UID of the selected tag type once, or repeatedly while `cbConti` stays
        /// checked. The buttons are disabled so the clicks that `DoEvents` processes cannot start a
        /// second operation, and `finally` re-enables them even if an exception escapes.
        /// </summary>
        private void btReadTransponder_Click(object sender, EventArgs e)
        {
            try
            {
                // Disable Buttons
                btReadTransponder.Enabled = false;
                btReadWriteData.Enabled = false;
                btGetVersion.Enabled = false;

                if (cbConti.Checked == true)
                {
                    InfoAdd("Start Continues Read");
                }
                do
                {
                    // The loop runs on the UI thread, so without `DoEvents` the user could never
                    // uncheck `cbConti` and the loop would not end.
                    Application.DoEvents();
                    // While the header still shows its initial "No Reader" text, the reader
                    // version is fetched and shown before reading.
                    if (lbReaderInfo.Text == "No Reader")
                    {
                        lbReaderInfo.Text = fc.RFID_HFSyravo.GetVersion();
                    }

                    // ISO15693
                    if (fc.HF_Transponder_Typ == 0)
                    {
                        // Type 0 asks the reader for an ISO 15693 UID; on success `UIDRevNr_ISO`
                        // holds the UID that is logged and sent on.
                        if (fc.RFID_HFSyravo.GetUID_ISO())//ISO 15693
                        {
                            InfoAdd("TAG-Nr. :" + fc.RFID_HFSyravo.UIDRevNr_ISO);
                            fc.PlaySound();
                            fc.SendUIDNr(fc.RFID_HFSyravo.UIDRevNr_ISO);
                        }
                        else
                        {
                            InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No ISO 15693 found");
                        }
                    }

                    // ISO14443 (Mifare)
                    if (fc.HF_Transponder_Typ == 1)
                    {
                        // Type 1 takes the same steps with the Mifare calls and properties.
                        if (fc.RFID_HFSyravo.GetUID_MIF()) //Mifare
                        {
                            InfoAdd("TAG-Nr. :" + fc.RFID_HFSyravo.UIDRevNr_MIF);
                            fc.PlaySound();
                            fc.SendUIDNr(fc.RFID_HFSyravo.UIDRevNr_MIF);
                        }
                        else
                        {
                            InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No ISO 14443 (Mifare)found");
                        }
                    }
                }
                while (cbConti.Checked == true);
            }
            finally
            {
                // Enable Buttons
                btReadTransponder.Enabled = true;
                btReadWriteData.Enabled = true;
                btGetVersion.Enabled = true;
            }
        }

        /// <summary>Get Version of HF-Reader
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btGetVersion_Click(object sender, EventArgs e)
        {
            // The version string is shown in the header label and also logged.
            string Version = fc.RFID_HFSyravo.GetVersion();
            lbReaderInfo.Text = Version;
            InfoAdd(Version);
        }

        /// <summary>
        /// Reads (`cbReadWriteBox` index 0) or writes (index 1) block `NumBlock` of the selected
        /// tag type after first finding its UID. The block number is passed as two uppercase hex
        /// digits, e.g. the designer default 10 becomes "0A" and 255 becomes "FF". Success is
        /// judged by `ErrorID == 0` after the call, not by the returned string.
        /// </summary>
        private void btReadWriteData_Click(object sender, EventArgs e)
        {
            string TagData = string.Empty;
            string Data = string.Empty;
            int Block = Convert.ToInt32(NumBlock.Value);

            try
            {
                // Disable Buttons
                btReadTransponder.Enabled = false;
                btReadWriteData.Enabled = false;
                btGetVersion.Enabled = false;

                // ISO 15693
                if (cbReadWriteBox.SelectedIndex == 0)
                {
                    InfoAdd("Read Data");
                    InfoAdd("Search UID");

                    if (fc.HF_Transponder_Typ == 0)
                    {

                        if (fc.RFID_HFSyravo.GetUID_ISO())//ISO 15693
                        {

                            InfoAdd("TAG-Nr. :" + fc.RFID_HFSyravo.UIDRevNr_ISO);
                            fc.PlaySound();
                            txtData.Text = "";
                            // The raw reader response is kept in `TagData` and only decoded if
                            // `ErrorID` reports no error.
                            TagData = fc.RFID_HFSyravo.ReadTagBlock_ISO(Block.ToString("X2"), "02"); // ID, ID-Length
                            if (fc.RFID_HFSyravo.ErrorID == 0)
                            {
                                // The block data is extracted from the raw response with the same
                                // start and length used for the read, and its hex is shown as
                                // ASCII in the text box.
                                Data = fc.RFID_HFSyravo.GetSplitBlockData(Block.ToString("X2"), "02", TagData); // Start, Laenge, Data
                                txtData.Text = fc.RFID_HFSyravo.HexToASCII(Data);
                                InfoAdd("Read:" + txtData.Text + " / [HEX]: " + Data);
                                InfoAdd("Read = OK");
                            }
                            else
                            {
                                InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No Data found");
                            }
                        }
                        else
                        {
                            InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No ISO 15693 found");
                        }
                    }

                    // ISO14443 (Mifare)
                    if (fc.HF_Transponder_Typ == 1)
                    {

                        if (fc.RFID_HFSyravo.GetUID_MIF()) //Mifare
                        {

                            InfoAdd("TAG-Nr. :" + fc.RFID_HFSyravo.UIDRevNr_MIF);
                            fc.PlaySound();
                            txtData.Text = "";
                            TagData = fc.RFID_HFSyravo.ReadTagBlock_MIF(Block.ToString("X2"), "02"); // ID, ID-Length
                            if (fc.RFID_HFSyravo.ErrorID == 0)
                            {
                                Data = fc.RFID_HFSyravo.GetSplitBlockData(Block.ToString("X2"), "02", TagData); // Start, Laenge, Data
                                txtData.Text = fc.RFID_HFSyravo.HexToASCII(Data);
                                InfoAdd("Read:" + txtData.Text + " / [HEX]: " + Data);
                                InfoAdd("Read = OK");
                            }
                            else
                            {
                                // In the Mifare path the raw response is logged before the error
                                // text.
                                InfoAdd(TagData);
                                InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No Data found");
                            }
                        }
                        else
                        {
                            InfoAdd(TagData);
                            InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No ISO 14443 (Mifare)found");
                        }
                    }
                }

                // Write
                if (cbReadWriteBox.SelectedIndex == 1)
                {
                    InfoAdd("Write Data");
                    InfoAdd("Search UID");
                    if (fc.HF_Transponder_Typ == 0)
                    {

                        if (fc.RFID_HFSyravo.GetUID_ISO())//ISO 15693
                        {
                            InfoAdd("TAG-Nr. :" + fc.RFID_HFSyravo.UIDRevNr_ISO);
                            fc.PlaySound();
                            // fill up to 8 digit (4 Bytes)
                            
                            for (int n = txtData.Text.Length; n < 8; n++) { txtData.Text = txtData.Text + " "; }
                            // The loop above pads the text with spaces to 8 characters
                            // (`txtData.MaxLength` is 8), e.g. "AB" becomes "AB" plus six spaces;
                            // that padded text is converted to hex, written, and left in the box.
                            Data = fc.RFID_HFSyravo.ASCIIToHex(txtData.Text);
                            // The returned string is stored but unused here; `ErrorID` alone
                            // decides the result that is logged.
                            TagData = fc.RFID_HFSyravo.WriteTagBlock_ISO(Block.ToString("X2"), "02", Data); // Startadresse, L aenge(Bytes), Daten
                            if (fc.RFID_HFSyravo.ErrorID == 0)
                            {
                                InfoAdd("Write:" + txtData.Text + " / [HEX]: " + Data);
                                InfoAdd("Write = OK");
                            }
                            else
                            {
                                InfoAdd(fc.RFID_HFSyravo.ErrorText);
                                InfoAdd("Write = ERROR");
                            }
                        }
                        else
                        {
                            InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No ISO 15693 found");
                        }
                    }

                    // ISO14443 (Mifare)
                    if (fc.HF_Transponder_Typ == 1)
                    {
                        
                        if (fc.RFID_HFSyravo.GetUID_MIF()) //Mifare
                        {
                            InfoAdd("TAG-Nr. :" + fc.RFID_HFSyravo.UIDRevNr_MIF);
                            fc.PlaySound();
                            // fill up to 8 digit (4 Bytes)
                            for (int n = txtData.Text.Length; n < 8; n++) { txtData.Text = txtData.Text + " "; }
                            // Same padding, conversion and `ErrorID` check as the ISO 15693 write,
                            // using the Mifare write call.
                            Data = fc.RFID_HFSyravo.ASCIIToHex(txtData.Text);
                            TagData = fc.RFID_HFSyravo.WriteTagBlock_MIF(Block.ToString("X2"), "02", Data); // Startadresse, L aenge(Bytes), Daten
                            if (fc.RFID_HFSyravo.ErrorID == 0)
                            {
                                InfoAdd("Write:" + txtData.Text + " / [HEX]: " + Data);
                                InfoAdd("Write = OK");
                            }
                            else
                            {
                                InfoAdd(fc.RFID_HFSyravo.ErrorText);
                                InfoAdd("Write = ERROR");
                            }

                        }
                        else
                        {
                            InfoAdd(fc.RFID_HFSyravo.ErrorText + "-No ISO 14443 (Mifare)found");
                        }


                    }
                }
            }
            finally
            {
                //Enable Buttons
                btReadTransponder.Enabled = true;
                btReadWriteData.Enabled = true;
                btGetVersion.Enabled = true;
            }
        }

        /// <summary>
        /// Selects READ and the first tag type; the explicit handler call pushes the type into
        /// `fc.HF_Transponder_Typ` whether or not setting `SelectedIndex` raised the event.
        /// </summary>
        private void frmHF_Load(object sender, EventArgs e)
        {
            cbReadWriteBox.SelectedIndex = 0;
            TagView.SelectedIndex = 0;
            TagView_SelectedIndexChanged(null, null);
        }

        private void cbReadWriteBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button caption follows the combo text, "READ" or "WRITE".
            btReadWriteData.Text = cbReadWriteBox.Text;
        }

        private void ClearItem_Click(object sender, EventArgs e)
        {
            ListBox1.Items.Clear();
        }

        private void cbConti_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void TagView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index matches the list order (0 = ISO 15693, 1 = Mifare); with no selection the
            // index is -1, and neither read branch runs.
            fc.HF_Transponder_Typ = TagView.SelectedIndex;
        }

        private void EventItem_Click(object sender, EventArgs e)
        {
            // Only toggles the check mark on the public menu item.
            EventItem.Checked = !EventItem.Checked;
        }

        /// <summary>
        /// Stops any continuous read, hides this form and the main form, and shows the main form's
        /// tray icon.
        /// </summary>
        private void menuItem1_Click_1(object sender, EventArgs e)
        {
            if (cbConti.Checked == true)
            {
                cbConti.Checked = false;
            }
            this.Hide();
            fc.Hide();
            fc.Tray1.InitialDuration = 0;
            fc.Tray1.Visible = true;
        }

        private void ChangeHF_Click(object sender, EventArgs e)
        {
            ListBox1.Items.Clear();
            InfoAdd("Close Reader");
            // Releases the current reader before the user swaps hardware.
            fc.CloseReader(0);
            MessageBox.Show("Please change the HF-Reader." + (char)(13) + "Then they press OK.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            fc.PlaySound();
            // The reader type is set before `CheckReaderOnBoard`, and `Active` is read right after
            // it to report whether a reader was found.
            fc.Reader_Typ = 2;
            InfoAdd("Check HF-Reader");
            fc.CheckReaderOnBoard();
            if (fc.RFID_HFSyravo.Active)
            {
                InfoAdd("HF-Reader found");
                InfoAdd("Check Version");
            }
            else
            {
                InfoAdd("ERROR: No HF-Reader found");
            }
            // The version is queried whether or not a reader was found, which also refreshes the
            // header label.
            btGetVersion_Click(null, null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit dispose, before the base form
			// cleans up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHFSyravo));
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.ExitItem = new System.Windows.Forms.MenuItem();
            this.OtherItem = new System.Windows.Forms.MenuItem();
            this.ClearItem = new System.Windows.Forms.MenuItem();
            this.EventItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ChangeHF = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.cbReadWriteBox = new System.Windows.Forms.ComboBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.NumBlock = new System.Windows.Forms.NumericUpDown();
            this.btReadWriteData = new System.Windows.Forms.Button();
            this.lbReaderInfo = new System.Windows.Forms.Label();
            this.btReadTransponder = new System.Windows.Forms.Button();
            this.btGetVersion = new System.Windows.Forms.Button();
            this.TagView = new System.Windows.Forms.ListBox();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.cbConti = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // MainMenu1
            // 
            this.MainMenu1.MenuItems.Add(this.ExitItem);
            this.MainMenu1.MenuItems.Add(this.OtherItem);
            this.MainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // ExitItem
            // 
            this.ExitItem.Text = "Close";
            this.ExitItem.Click += new System.EventHandler(this.ExitItem_Click);
            // 
            // OtherItem
            // 
            this.OtherItem.MenuItems.Add(this.ClearItem);
            this.OtherItem.MenuItems.Add(this.EventItem);
            this.OtherItem.MenuItems.Add(this.menuItem2);
            this.OtherItem.MenuItems.Add(this.ChangeHF);
            this.OtherItem.Text = "Other";
            // 
            // ClearItem
            // 
            this.ClearItem.Text = "Clear Listbox";
            this.ClearItem.Click += new System.EventHandler(this.MenuItem1_Click);
            // 
            // EventItem
            // 
            this.EventItem.Text = "Show Events";
            this.EventItem.Click += new System.EventHandler(this.EventItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // ChangeHF
            // 
            this.ChangeHF.Text = "Change HF Reader";
            this.ChangeHF.Click += new System.EventHandler(this.ChangeHF_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Auto (Hide)";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click_1);
            // 
            // Label3
            // 
            this.Label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Label3.Location = new System.Drawing.Point(64, 136);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(82, 20);
            this.Label3.Text = "Data 8 digits";
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Label2.Location = new System.Drawing.Point(136, 113);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(40, 20);
            this.Label2.Text = "Block";
            // 
            // cbReadWriteBox
            // 
            this.cbReadWriteBox.DisplayMember = "1";
            this.cbReadWriteBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.cbReadWriteBox.Items.Add("READ");
            this.cbReadWriteBox.Items.Add("WRITE");
            this.cbReadWriteBox.Location = new System.Drawing.Point(2, 109);
            this.cbReadWriteBox.Name = "cbReadWriteBox";
            this.cbReadWriteBox.Size = new System.Drawing.Size(118, 24);
            this.cbReadWriteBox.TabIndex = 43;
            this.cbReadWriteBox.SelectedIndexChanged += new System.EventHandler(this.cbReadWriteBox_SelectedIndexChanged);
            // 
            // txtData
            // 
            this.txtData.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.txtData.Location = new System.Drawing.Point(161, 133);
            this.txtData.MaxLength = 8;
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(75, 23);
            this.txtData.TabIndex = 42;
            // 
            // NumBlock
            // 
            this.NumBlock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.NumBlock.Location = new System.Drawing.Point(180, 109);
            this.NumBlock.Name = "NumBlock";
            this.NumBlock.Size = new System.Drawing.Size(56, 24);
            this.NumBlock.TabIndex = 41;
            this.NumBlock.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // btReadWriteData
            // 
            this.btReadWriteData.BackColor = System.Drawing.Color.DarkOrange;
            this.btReadWriteData.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btReadWriteData.Location = new System.Drawing.Point(2, 134);
            this.btReadWriteData.Name = "btReadWriteData";
            this.btReadWriteData.Size = new System.Drawing.Size(61, 24);
            this.btReadWriteData.TabIndex = 40;
            this.btReadWriteData.Text = "Read";
            this.btReadWriteData.Click += new System.EventHandler(this.btReadWriteData_Click);
            // 
            // lbReaderInfo
            // 
            this.lbReaderInfo.BackColor = System.Drawing.Color.DarkOrange;
            this.lbReaderInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbReaderInfo.ForeColor = System.Drawing.Color.White;
            this.lbReaderInfo.Location = new System.Drawing.Point(0, 0);
            this.lbReaderInfo.Name = "lbReaderInfo";
            this.lbReaderInfo.Size = new System.Drawing.Size(240, 17);
            this.lbReaderInfo.Text = "No Reader";
            // 
            // btReadTransponder
            // 
            this.btReadTransponder.BackColor = System.Drawing.Color.DarkOrange;
            this.btReadTransponder.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btReadTransponder.Location = new System.Drawing.Point(0, 80);
            this.btReadTransponder.Name = "btReadTransponder";
            this.btReadTransponder.Size = new System.Drawing.Size(164, 26);
            this.btReadTransponder.TabIndex = 30;
            this.btReadTransponder.Text = "Read Transponder";
            this.btReadTransponder.Click += new System.EventHandler(this.btReadTransponder_Click);
            // 
            // btGetVersion
            // 
            this.btGetVersion.BackColor = System.Drawing.Color.DarkOrange;
            this.btGetVersion.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btGetVersion.Location = new System.Drawing.Point(178, 80);
            this.btGetVersion.Name = "btGetVersion";
            this.btGetVersion.Size = new System.Drawing.Size(58, 26);
            this.btGetVersion.TabIndex = 29;
            this.btGetVersion.Text = "Version";
            this.btGetVersion.Click += new System.EventHandler(this.btGetVersion_Click);
            // 
            // TagView
            // 
            this.TagView.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.TagView.Items.Add("ISO 15693 - RW");
            this.TagView.Items.Add("ISO 14443 (Mifare) - RW");
            this.TagView.Location = new System.Drawing.Point(0, 27);
            this.TagView.Name = "TagView";
            this.TagView.Size = new System.Drawing.Size(236, 50);
            this.TagView.TabIndex = 28;
            this.TagView.SelectedIndexChanged += new System.EventHandler(this.TagView_SelectedIndexChanged);
            // 
            // ListBox1
            // 
            this.ListBox1.Location = new System.Drawing.Point(0, 182);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(237, 86);
            this.ListBox1.TabIndex = 35;
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Label1.Location = new System.Drawing.Point(0, 162);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(118, 20);
            this.Label1.Text = "Transponder-Info";
            // 
            // cbConti
            // 
            this.cbConti.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.cbConti.Location = new System.Drawing.Point(114, 162);
            this.cbConti.Name = "cbConti";
            this.cbConti.Size = new System.Drawing.Size(123, 20);
            this.cbConti.TabIndex = 37;
            this.cbConti.Text = "Continues Read";
            // 
            // frmHFSyravo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(240, 280);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.cbConti);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.ListBox1);
            this.Controls.Add(this.lbReaderInfo);
            this.Controls.Add(this.btReadTransponder);
            this.Controls.Add(this.cbReadWriteBox);
            this.Controls.Add(this.btGetVersion);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.NumBlock);
            this.Controls.Add(this.btReadWriteData);
            this.Controls.Add(this.TagView);
            this.Controls.Add(this.Label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu1;
            this.Name = "frmHFSyravo";
            this.Text = "HF Reader Configuration";
            this.Load += new System.EventHandler(this.frmHF_Load);
            this.ResumeLayout(false);

        }
    }
}
