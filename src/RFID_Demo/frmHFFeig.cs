/*
 * Drives an HF RFID reader through the owning main form fc. It can search for tag UIDs once or in
 * a loop, read or write one numbered data block, and show reader info. Each action handler
 * disables all three action buttons, calls fc.RFIDFeig.CheckReaderCTS, makes its reader calls,
 * logs progress into ListBox1 through InfoAdd, and re-enables the buttons in a finally block. The
 * tag type chosen in TagView is stored in fc.HF_Reader_Typ, where 0 or 1 selects one of two
 * command paths and sets how many characters txtData accepts. Every reader handler and the Load
 * handler dereference fc, so the constructor must receive a usable frmMain.
 */
namespace RFID_Demo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmHFFeig : Form
    {
        internal MainMenu MainMenu1;
        internal MenuItem ExitItem;
        internal MenuItem OtherItem;
        internal MenuItem ClearItem;
        internal MenuItem SpecialItem;
        internal MenuItem MifareItem;
        internal CheckBox CheckBox2;
        internal CheckBox CheckBox1;
        internal Label Label3;
        internal Label Label2;
        internal ComboBox cbReadWriteBox;
        internal TextBox txtData;
        internal NumericUpDown NumBlock;
        internal Button btReadWriteData;
        internal Button btReadTransponder;
        internal Button btGetVersion;
        internal ListBox TagView;
        internal ListBox ListBox1;
        internal Label Label1;
        internal CheckBox cbConti;
        internal Label lbReaderInfo;
        private MenuItem menuItem1;
        public MenuItem EventItem;
        /// <summary>
        /// Owning main form, set once in the constructor; it supplies the reader object, error
        /// text, sound, UID forwarding, reader re-initialisation and Tray1.
        /// </summary>
        private frmMain fc = null;
        /// <summary>
        /// True only while ReadTransponder is running the read handler; the finally there resets it
        /// even if the handler throws.
        /// </summary>
        public bool IsKeyAction = false;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TagView gets two entries whose indices 0 and 1 become fc.HF_Reader_Typ. cbReadWriteBox
        /// gets READ at index 0 and WRITE at index 1, which btReadWriteData_Click compares against.
        /// CheckBox1 and CheckBox2 are created hidden. NumBlock starts at 10 with the default 0 to
        /// 100 range. Nothing is selected here; frmHF_Load selects index 0 in both lists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHFFeig));
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.ExitItem = new System.Windows.Forms.MenuItem();
            this.OtherItem = new System.Windows.Forms.MenuItem();
            this.ClearItem = new System.Windows.Forms.MenuItem();
            this.EventItem = new System.Windows.Forms.MenuItem();
            this.SpecialItem = new System.Windows.Forms.MenuItem();
            this.MifareItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.CheckBox2 = new System.Windows.Forms.CheckBox();
            this.CheckBox1 = new System.Windows.Forms.CheckBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.cbReadWriteBox = new System.Windows.Forms.ComboBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.NumBlock = new System.Windows.Forms.NumericUpDown();
            this.btReadWriteData = new System.Windows.Forms.Button();
            this.btReadTransponder = new System.Windows.Forms.Button();
            this.btGetVersion = new System.Windows.Forms.Button();
            this.TagView = new System.Windows.Forms.ListBox();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.cbConti = new System.Windows.Forms.CheckBox();
            this.lbReaderInfo = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.MainMenu1.MenuItems.Add(this.ExitItem);
            this.MainMenu1.MenuItems.Add(this.OtherItem);
            this.MainMenu1.MenuItems.Add(this.SpecialItem);
            this.MainMenu1.MenuItems.Add(this.menuItem1);
            this.ExitItem.Text = "Close";
            this.ExitItem.Click += new EventHandler(this.ExitItem_Click);
            this.OtherItem.MenuItems.Add(this.ClearItem);
            this.OtherItem.MenuItems.Add(this.EventItem);
            this.OtherItem.Text = "Other";
            this.ClearItem.Text = "Clear Listbox";
            this.ClearItem.Click += new EventHandler(this.MenuItem1_Click);
            this.EventItem.Text = "Show Events";
            this.EventItem.Click += new EventHandler(this.EventItem_Click);
            this.SpecialItem.MenuItems.Add(this.MifareItem);
            this.SpecialItem.Text = "Special";
            this.MifareItem.Text = "ISO 14443 (Mifare) Key";
            this.MifareItem.Click += new EventHandler(this.MifareItem_Click);
            this.menuItem1.Text = "Auto(Hide)";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click_1);
            this.CheckBox2.Location = new System.Drawing.Point(0x94, 0x6a);
            this.CheckBox2.Name = "CheckBox2";
            this.CheckBox2.Size = new System.Drawing.Size(0x1b, 0x14);
            this.CheckBox2.TabIndex = 0x2f;
            this.CheckBox2.Text = "CheckBox2";
            this.CheckBox2.Visible = false;
            this.CheckBox1.Location = new System.Drawing.Point(0x7b, 0x6a);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Size = new System.Drawing.Size(0x1b, 0x14);
            this.CheckBox1.TabIndex = 0x2c;
            this.CheckBox1.Text = "CheckBox1";
            this.CheckBox1.Visible = false;
            this.Label3.Location = new System.Drawing.Point(0x41, 0x86);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(0x55, 20);
            this.Label3.Text = "Data 8 digits";
            this.Label2.Location = new System.Drawing.Point(0x7f, 0x68);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(40, 20);
            this.Label2.Text = "Block";
            this.cbReadWriteBox.DisplayMember = "1";
            this.cbReadWriteBox.Items.Add("READ");
            this.cbReadWriteBox.Items.Add("WRITE");
            this.cbReadWriteBox.Location = new System.Drawing.Point(3, 0x67);
            this.cbReadWriteBox.Name = "cbReadWriteBox";
            this.cbReadWriteBox.Size = new System.Drawing.Size(0x76, 0x16);
            this.cbReadWriteBox.TabIndex = 0x2b;
            this.cbReadWriteBox.SelectedIndexChanged += new EventHandler(this.cbReadWriteBox_SelectedIndexChanged);
            this.txtData.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
            this.txtData.Location = new System.Drawing.Point(0x9a, 0x85);
            this.txtData.MaxLength = 8;
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(0x4b, 0x17);
            this.txtData.TabIndex = 0x2a;
            this.txtData.TextChanged += new EventHandler(this.txtData_TextChanged);
            this.NumBlock.Location = new System.Drawing.Point(0xad, 0x66);
            this.NumBlock.Name = "NumBlock";
            this.NumBlock.Size = new System.Drawing.Size(0x38, 0x16);
            this.NumBlock.TabIndex = 0x29;
            this.NumBlock.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.NumBlock.ValueChanged += new EventHandler(this.NumBlock_ValueChanged);
            this.btReadWriteData.BackColor = System.Drawing.Color.DarkOrange;
            this.btReadWriteData.Location = new System.Drawing.Point(3, 0x84);
            this.btReadWriteData.Name = "btReadWriteData";
            this.btReadWriteData.Size = new System.Drawing.Size(0x3d, 0x18);
            this.btReadWriteData.TabIndex = 40;
            this.btReadWriteData.Text = "Read";
            this.btReadWriteData.Click += new EventHandler(this.btReadWriteData_Click);
            this.btReadTransponder.BackColor = System.Drawing.Color.DarkOrange;
            this.btReadTransponder.Location = new System.Drawing.Point(3, 0x4a);
            this.btReadTransponder.Name = "btReadTransponder";
            this.btReadTransponder.Size = new System.Drawing.Size(0xa4, 0x1a);
            this.btReadTransponder.TabIndex = 30;
            this.btReadTransponder.Text = "Read Transponder";
            this.btReadTransponder.Click += new EventHandler(this.btReadTransponder_Click);
            this.btGetVersion.BackColor = System.Drawing.Color.DarkOrange;
            this.btGetVersion.Location = new System.Drawing.Point(0xad, 0x4a);
            this.btGetVersion.Name = "btGetVersion";
            this.btGetVersion.Size = new System.Drawing.Size(0x3a, 0x1a);
            this.btGetVersion.TabIndex = 0x1d;
            this.btGetVersion.Text = "Version";
            this.btGetVersion.Click += new EventHandler(this.btGetVersion_Click);
            this.TagView.Items.Add("ISO 15693 - RW");
            this.TagView.Items.Add("ISO 14443 (Mifare) - RW");
            this.TagView.Location = new System.Drawing.Point(3, 0x12);
            this.TagView.Name = "TagView";
            this.TagView.Size = new System.Drawing.Size(0xe9, 0x2c);
            this.TagView.TabIndex = 0x1c;
            this.TagView.SelectedIndexChanged += new EventHandler(this.TagView_SelectedIndexChanged);
            this.ListBox1.Location = new System.Drawing.Point(0, 0xb7);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(0xe8, 0x56);
            this.ListBox1.TabIndex = 0x23;
            this.Label1.Location = new System.Drawing.Point(0, 0xa3);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(0x76, 20);
            this.Label1.Text = "Transponder-Info";
            this.cbConti.Location = new System.Drawing.Point(0x75, 160);
            this.cbConti.Name = "cbConti";
            this.cbConti.Size = new System.Drawing.Size(0x7b, 20);
            this.cbConti.TabIndex = 0x25;
            this.cbConti.Text = "Continues Read";
            this.lbReaderInfo.BackColor = System.Drawing.Color.DarkOrange;
            this.lbReaderInfo.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.lbReaderInfo.ForeColor = System.Drawing.Color.White;
            this.lbReaderInfo.Location = new System.Drawing.Point(3, 0);
            this.lbReaderInfo.Name = "lbReaderInfo";
            this.lbReaderInfo.Size = new System.Drawing.Size(0xea, 0x11);
            this.lbReaderInfo.Text = "No Reader";
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            base.ClientSize = new System.Drawing.Size(240, 280);
            base.Controls.Add(this.txtData);
            base.Controls.Add(this.cbConti);
            base.Controls.Add(this.Label1);
            base.Controls.Add(this.ListBox1);
            base.Controls.Add(this.lbReaderInfo);
            base.Controls.Add(this.btReadTransponder);
            base.Controls.Add(this.Label3);
            base.Controls.Add(this.btGetVersion);
            base.Controls.Add(this.cbReadWriteBox);
            base.Controls.Add(this.TagView);
            base.Controls.Add(this.NumBlock);
            base.Controls.Add(this.btReadWriteData);
            base.Controls.Add(this.Label2);
            base.Controls.Add(this.CheckBox2);
            base.Controls.Add(this.CheckBox1);
            base.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            base.Menu = this.MainMenu1;
            base.Name = "frmHFFeig";
            this.Text = "HF Reader Configuration";
            base.Load += new EventHandler(this.frmHF_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Appends a non-empty line to ListBox1 and selects it, so the list scrolls to the newest
        /// entry. Null or empty strings are ignored. Any exception from the list box is swallowed,
        /// so logging cannot abort a reader action midway.
        /// </summary>
        public void InfoAdd(string Value)
        {
            try
            {
                if (!string.IsNullOrEmpty(Value))
                {
                    this.ListBox1.Items.Add(Value);
                    this.ListBox1.SelectedIndex = this.ListBox1.Items.Count - 1;
                    // Adding the 1000th line empties the whole list, not just the oldest lines.
                    if (this.ListBox1.Items.Count >= 1000)
                    {
                        this.ListBox1.Items.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Controls are built before fc is stored; fc is first used by the Load handler.
        /// </summary>
        public frmHFFeig(frmMain fc)
        {
            this.InitializeComponent();
            this.fc = fc;
        }

        /// <summary>
        /// Runs the same path as clicking Read Transponder and returns true whatever the search
        /// found. With cbConti checked, the call does not return until the continuous loop ends.
        /// </summary>
        public bool ReadTransponder()
        {
            this.IsKeyAction = true;
            try
            {
                this.btReadTransponder_Click(null, null);
            }
            finally
            {
                this.IsKeyAction = false;
            }
            return true;
        }

        /// <summary>
        /// Unchecking cbConti first lets a running continuous read end at its next loop check. That
        /// loop pumps messages with Application.DoEvents, so this handler can run while the loop is
        /// active.
        /// </summary>
        private void ExitItem_Click(object sender, EventArgs e)
        {
            if (this.cbConti.Checked)
            {
                this.cbConti.Checked = false;
                this.InfoAdd("Stop Continues Read");
            }
            if (MessageBox.Show("Close Form ?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                base.Close();
            }
        }

        /// <summary>
        /// Wired to the Clear Listbox menu item in InitializeComponent.
        /// </summary>
        private void MenuItem1_Click(object sender, EventArgs e)
        {
            this.ListBox1.Items.Clear();
        }

        /// <summary>
        /// Reflects only the most recent failed UID search: true when LastErrorID is
        /// FECOM_ERR_READ_PORT_PARA or FECOM_ERR_TIMEOUT, which triggers fc.InitReaderHFFeig.
        /// </summary>
        private bool IsRefreshRFID = false;
        /// <summary>
        /// Searches for a tag UID once, or repeatedly while cbConti stays checked. A found UID is
        /// logged with its tag type, a sound plays, and the UID goes to fc.SendUIDNr. A failed
        /// search logs fc.errortext and, for the two listed errors, re-initialises the reader
        /// before the next pass.
        /// </summary>
        private void btReadTransponder_Click(object sender, EventArgs e)
        {
            try
            {
                this.btReadTransponder.Enabled = false;
                this.btReadWriteData.Enabled = false;
                this.btGetVersion.Enabled = false;
                this.fc.RFIDFeig.CheckReaderCTS();
                if (this.cbConti.Checked)
                {
                    this.InfoAdd("Start Continues Read");
                }
                do
                {
                    // Processing pending messages on each pass is what lets the user uncheck
                    // cbConti or use the menu while the loop runs; without it the loop condition
                    // could never become false.
                    Application.DoEvents();
                    // Reader info is fetched only while the label still shows its initial text, so
                    // one successful lookup stops further queries. After a failure the label keeps
                    // that text, and the lookup is retried on the next pass.
                    if (this.lbReaderInfo.Text == "No Reader")
                    {
                        if (this.fc.RFIDFeig.GetReaderInfo(0))
                        {
                            this.lbReaderInfo.Text = this.fc.RFIDFeig.InfoReader[2];
                        }
                        else
                        {
                            this.lbReaderInfo.Text = "No Reader";
                        }
                    }
                    this.InfoAdd("Search...UID");
                    // The checkbox is read again on each pass: checked uses GetUID_HF, unchecked
                    // uses GetUID_Repeat_HF. So a single click, or the final pass after unchecking
                    // mid-loop, takes the second branch.
                    if (this.cbConti.Checked)
                    {
                        if (this.fc.RFIDFeig.GetUID_HF())
                        {
                            this.InfoAdd("TAG-Nr. :" + this.fc.RFIDFeig.UIDNr);
                            this.InfoAdd(this.fc.RFIDFeig.TagTyp);
                            this.fc.PlaySound();
                            this.fc.SendUIDNr(this.fc.RFIDFeig.UIDNr);
                        }
                        else
                        {
                            this.InfoAdd("No UID found");
                            this.InfoAdd(this.fc.errortext);
                            if ((this.fc.RFIDFeig.LastErrorID == RFIDFeig.FECOM_ERR_READ_PORT_PARA) || (this.fc.RFIDFeig.LastErrorID == RFIDFeig.FECOM_ERR_TIMEOUT))
                            {
                                this.IsRefreshRFID = true;
                                this.InfoAdd("Reader = Error");
                            }
                            else
                            {
                                this.IsRefreshRFID = false;
                            }
                            if (this.IsRefreshRFID)
                            {
                                // Added directly rather than through InfoAdd, so the selection
                                // does not move to this line.
                                this.ListBox1.Items.Add("InitReaderHF");
                                this.fc.InitReaderHFFeig();
                            }
                        }
                    }
                    else
                    {
                        if (this.fc.RFIDFeig.GetUID_Repeat_HF())
                        {
                            this.InfoAdd("TAG-Nr. :" + this.fc.RFIDFeig.UIDNr);
                            this.InfoAdd(this.fc.RFIDFeig.TagTyp);
                            this.fc.PlaySound();
                            this.fc.SendUIDNr(this.fc.RFIDFeig.UIDNr);
                        }
                        else
                        {
                            this.InfoAdd("No UID found");
                            this.InfoAdd(this.fc.errortext);
                            if ((this.fc.RFIDFeig.LastErrorID == RFIDFeig.FECOM_ERR_READ_PORT_PARA) || (this.fc.RFIDFeig.LastErrorID == RFIDFeig.FECOM_ERR_TIMEOUT))
                            {
                                this.IsRefreshRFID = true;
                                this.InfoAdd("Reader = Error");
                            }
                            else
                            {
                                this.IsRefreshRFID = false;
                            }
                            if (this.IsRefreshRFID)
                            {
                                this.ListBox1.Items.Add("InitReaderHF");
                                this.fc.InitReaderHFFeig();
                            }
                        }
                    }
                }
                while (this.cbConti.Checked);
            }
            finally
            {
                // Runs even when a reader call throws, so the buttons are re-enabled after an
                // exception.
                this.btReadTransponder.Enabled = true;
                this.btReadWriteData.Enabled = true;
                this.btGetVersion.Enabled = true;
            }
        }

        /// <summary>
        /// On success, shows InfoReader[2] in the header label and logs entries 0 to 3, so
        /// InfoReader must hold at least four entries. On failure nothing is logged and the label
        /// is left unchanged.
        /// </summary>
        private void btGetVersion_Click(object sender, EventArgs e)
        {
            try
            {
                this.btReadTransponder.Enabled = false;
                this.btReadWriteData.Enabled = false;
                this.btGetVersion.Enabled = false;
                this.fc.RFIDFeig.CheckReaderCTS();
                if (this.fc.RFIDFeig.GetReaderInfo(0))
                {
                    this.lbReaderInfo.Text = this.fc.RFIDFeig.InfoReader[2];
                    this.InfoAdd(this.fc.RFIDFeig.InfoReader[0]);
                    this.InfoAdd(this.fc.RFIDFeig.InfoReader[1]);
                    this.InfoAdd(this.fc.RFIDFeig.InfoReader[2]);
                    this.InfoAdd(this.fc.RFIDFeig.InfoReader[3]);
                }
            }
            finally
            {
                this.btReadTransponder.Enabled = true;
                this.btReadWriteData.Enabled = true;
                this.btGetVersion.Enabled = true;
            }
        }

        /// <summary>
        /// cbReadWriteBox index 0 reads block NumBlock from a found tag into txtData; index 1
        /// writes txtData to that block. HF_Reader_Typ 0 uses ReadTagBlock and WriteTagBlock. Type
        /// 1 first calls SelectMifare and SetKeyMifare for the block, then ReadMifare or
        /// WriteMifare. Any other type finds the UID but transfers no data.
        /// </summary>
        private void btReadWriteData_Click(object sender, EventArgs e)
        {
            try
            {
                this.btReadTransponder.Enabled = false;
                this.btReadWriteData.Enabled = false;
                this.btGetVersion.Enabled = false;
                this.fc.RFIDFeig.CheckReaderCTS();
                if (this.cbReadWriteBox.SelectedIndex == 0)
                {
                    this.InfoAdd("Search UID");
                    if (this.fc.RFIDFeig.GetUID_HF())
                    {
                        this.InfoAdd(this.fc.RFIDFeig.UIDNr);
                        this.InfoAdd(this.fc.RFIDFeig.TagTyp);
                        this.fc.PlaySound();
                        // Cleared before the block read, so a failed read leaves the box empty
                        // instead of showing the previous tag's data.
                        this.txtData.Text = "";
                        if (this.fc.HF_Reader_Typ == 0)
                        {
                            // NumBlock's range of 0 to 100 fits a byte, so Convert.ToByte cannot
                            // overflow here; the initial value 10 reads block 10.
                            if (this.fc.RFIDFeig.ReadTagBlock(Convert.ToByte(this.NumBlock.Value), 2, 0))
                            {
                                this.InfoAdd(this.fc.RFIDFeig.BlockDataAScII);
                                this.txtData.Text = this.fc.RFIDFeig.BlockDataAScII;
                                this.InfoAdd("Read = OK");
                            }
                            else
                            {
                                this.InfoAdd(this.fc.errortext);
                                this.InfoAdd("No Data found");
                            }
                        }
                        if (this.fc.HF_Reader_Typ == 1)
                        {
                            this.fc.RFIDFeig.SelectMifare();
                            this.InfoAdd("SetKey Mifare");
                            this.fc.RFIDFeig.SetKeyMifare(Convert.ToByte(this.NumBlock.Value));
                            this.InfoAdd("Read Mifare");
                            if (this.fc.RFIDFeig.ReadMifare(Convert.ToByte(this.NumBlock.Value), 1, 0))
                            {
                                this.InfoAdd(this.fc.RFIDFeig.BlockDataAScII);
                                this.txtData.Text = this.fc.RFIDFeig.BlockDataAScII;
                                this.InfoAdd("Read = OK");
                            }
                            else
                            {
                                this.InfoAdd(this.fc.errortext);
                                this.InfoAdd("No Data found");
                            }
                        }
                    }
                    else
                    {
                        this.InfoAdd("No UID found");
                    }
                }
                if (this.cbReadWriteBox.SelectedIndex == 1)
                {
                    // Length is checked before any reader call: type 0 needs exactly 8 characters
                    // and type 1 exactly 16, matching the MaxLength values set in
                    // TagView_SelectedIndexChanged. Returning here still runs the finally, so the
                    // buttons are re-enabled.
                    if ((this.fc.HF_Reader_Typ == 0) && (this.txtData.Text.Length != 8))
                    {
                        this.InfoAdd("Error. Text need 8 digits Hex");
                        this.txtData.Focus();
                        return;
                    }
                    if ((this.fc.HF_Reader_Typ == 1) && (this.txtData.Text.Length != 16))
                    {
                        this.InfoAdd("Error. Text need 16 digits Hex");
                        this.txtData.Focus();
                        return;
                    }
                    this.InfoAdd("Search UID");
                    if (this.fc.RFIDFeig.GetUID_HF())
                    {
                        this.InfoAdd(this.fc.RFIDFeig.UIDNr);
                        this.fc.PlaySound();
                        if (this.fc.HF_Reader_Typ == 0)
                        {
                            // For type 0 the text goes through ASCIIToHex before writing, while
                            // the type 1 WriteMifare call receives txtData.Text unchanged.
                            if (this.fc.RFIDFeig.WriteTagBlock(Convert.ToByte(this.NumBlock.Value), 2, this.fc.RFIDFeig.ASCIIToHex(this.txtData.Text), 0))
                            {
                                this.InfoAdd("Write = OK");
                            }
                            else
                            {
                                this.InfoAdd(this.fc.errortext);
                                this.InfoAdd("Write = ERROR");
                            }
                        }
                        if (this.fc.HF_Reader_Typ == 1)
                        {
                            this.fc.RFIDFeig.SelectMifare();
                            this.InfoAdd("SetKey Mifare");
                            this.fc.RFIDFeig.SetKeyMifare(Convert.ToByte(this.NumBlock.Value));
                            this.InfoAdd("Read Mifare");
                            if (this.fc.RFIDFeig.WriteMifare(Convert.ToByte(this.NumBlock.Value), 1, this.txtData.Text, 0))
                            {
                                this.InfoAdd("Write = OK");
                            }
                            else
                            {
                                this.InfoAdd(this.fc.errortext);
                                this.InfoAdd("Write = ERROR");
                            }
                        }
                    }
                    else
                    {
                        this.InfoAdd("No UID found");
                    }
                }
            }
            finally
            {
                this.btReadTransponder.Enabled = true;
                this.btReadWriteData.Enabled = true;
                this.btGetVersion.Enabled = true;
            }
        }

        /// <summary>
        /// Setting cbReadWriteBox to index 0 raises its change handler, which labels the action
        /// button READ. TagView_SelectedIndexChanged is then called directly, so fc.HF_Reader_Typ,
        /// the Special menu state and txtData.MaxLength match index 0.
        /// </summary>
        private void frmHF_Load(object sender, EventArgs e)
        {
            this.cbReadWriteBox.SelectedIndex = 0;
            this.SpecialItem.Enabled = false;
            this.MifareItem.Enabled = false;
            this.TagView.SelectedIndex = 0;
            this.TagView_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Copies the selected entry, READ or WRITE, onto the action button.
        /// </summary>
        private void cbReadWriteBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btReadWriteData.Text = this.cbReadWriteBox.Text;
        }

        private void ClearItem_Click(object sender, EventArgs e)
        {
            this.ListBox1.Items.Clear();
        }

        private void cbConti_CheckStateChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only index 1 enables the Special menu and its key item. Index 0 limits txtData to 8
        /// characters and index 1 to 16. MaxLength does not shorten text already in the box, so
        /// switching from 1 to 0 can leave 16 characters, which the write length check then
        /// rejects.
        /// </summary>
        private void TagView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fc.HF_Reader_Typ = this.TagView.SelectedIndex;
            this.SpecialItem.Enabled = this.fc.HF_Reader_Typ == 1;
            this.MifareItem.Enabled = this.fc.HF_Reader_Typ == 1;
            if (this.fc.HF_Reader_Typ == 0)
            {
                this.txtData.MaxLength = 8;
            }
            if (this.fc.HF_Reader_Typ == 1)
            {
                this.txtData.MaxLength = 16;
            }
        }

        /// <summary>
        /// Opens the key dialog modally, pre-filled with the reader's current MifareKey and the
        /// selected TagView entry's text. ShowDialog blocks until the dialog closes, and the dialog
        /// is then disposed.
        /// </summary>
        private void MifareItem_Click(object sender, EventArgs e)
        {
            frmMifareKey FormKey = new frmMifareKey(this.fc);
            FormKey.txtKey.Text = this.fc.RFIDFeig.MifareKey;
            FormKey.lbTagInfo.Text = this.TagView.Items[this.TagView.SelectedIndex].ToString();
            FormKey.ShowDialog();
            if (FormKey != null)
            {
                FormKey.Dispose();
                FormKey = null;
            }
        }

        /// <summary>
        /// Stops any continuous read before hiding, so the loop in btReadTransponder_Click exits.
        /// It then hides this form and the main form, sets fc.Tray1.InitialDuration to 0 and makes
        /// Tray1 visible.
        /// </summary>
        private void menuItem1_Click_1(object sender, EventArgs e)
        {
            if (this.cbConti.Checked)
            {
                this.cbConti.Checked = false;
            }
            base.Hide();
            this.fc.Hide();
            this.fc.Tray1.InitialDuration = 0;
            this.fc.Tray1.Visible = true;
        }

        /// <summary>
        /// Only toggles the check mark on this public item; no handler in this form reads it.
        /// </summary>
        private void EventItem_Click(object sender, EventArgs e)
        {
            this.EventItem.Checked = !this.EventItem.Checked;
        }

        private void NumBlock_ValueChanged(object sender, EventArgs e)
        {
        }

        private void txtData_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
