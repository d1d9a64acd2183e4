/*
 * Lets the user pick a transponder type, select a tag with it once or in a loop, and read or write
 * one block of tag data, logging every result to ListBox1. The type list is rebuilt from the
 * reader's version string, and each entry carries its type as the single digit at index 4, which
 * GetTagTypeFormItem and GetTagTypeIndex parse. Selecting an entry stores that type and the entry
 * text on the frmMain instance and enables or disables the data and password controls to match.
 * Block reads and writes first run the transponder read through ReadTransponder and go ahead only
 * if that reports a selected tag. Types 0, 2 and 8 are handled as read-only throughout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace RFID_Demo
{
	/// <summary>
	/// Summary description for frmLF.
	/// </summary>
	public class frmLF : Form
	{
		/// <summary>
		/// Set once by the constructor; every MyBTLF call, the shared TagType, TagName and RFIDData
		/// values, and the tray icon are reached through it.
		/// </summary>
		private frmMain fc;
		/// <summary>
		/// True only while ReadTransponder runs the read handler; reset in a finally block so an
		/// exception cannot leave it set.
		/// </summary>
		public bool IsKeyAction = false;
		public bool IsFirst;
		internal Label lbReaderInfo;

        internal Button btReadTransponder;
		internal Button btGetVersion;
		internal MainMenu MainMenu1;
		internal MenuItem ExitItem;
		internal MenuItem OtherItem;
		internal MenuItem ClearItem;
		internal MenuItem EventItem;
		internal MenuItem SpecialItem;
		internal MenuItem TitanPassItem;
		internal MenuItem Hitag2Item;
		internal CheckBox cbConti;
		internal Label Label1;
		internal ListBox ListBox1;
		internal ListBox TagView;
		internal Label Label3;
		internal Label Label2;
		internal ComboBox cbReadWriteBox;
		internal TextBox txtData;
		internal NumericUpDown NumBlock;
		internal Button btReadWriteData;
        private MenuItem menuItem1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmLF(frmMain fc)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            this.fc = fc;
		}

        /// <summary>
        /// Replaces the type list with the types matching the reader's version string; the checks
        /// run in order and the first match wins, so "btrw-rw 1.0" yields types 1, 3, 5 and 6. A
        /// string matching none falls back to types 0 to 6, so type 7 appears only for "btrw-ti"
        /// and type 8 only for "PSK". Clearing leaves SelectedIndex at -1 until a caller selects an
        /// entry.
        /// </summary>
        public void SetItemsToListView(string Version)
        {
            // Only the PSK check is case-insensitive; the "btrw-" checks match Version as the
            // reader sent it.
            string FirmwareVersion = Version.ToUpper();
            TagView.Items.Clear();
            if (Version.Contains("btrw-hdx"))
            {
                // Every entry must keep the "Typ N" form with one digit at index 4, because
                // GetTagTypeFormItem parses the type from that position.
                TagView.Items.Add("Typ 0 - EM 41xx (UNIQUE) - RO");
                TagView.Items.Add("Typ 2 - FDX-B ISO 11784/5 - RO");
                TagView.Items.Add("Typ 4 - HDX Transponder (TI) - RW");
            }
            else if (Version.Contains("btrw-rw"))
            {
                TagView.Items.Add("Typ 1 - HITAG S/HITAG 1 - RW");
                TagView.Items.Add("Typ 3 - Q5/AT5557/ATA5567 - RW");
                TagView.Items.Add("Typ 5 - HITAG 2 - RW");
                TagView.Items.Add("Typ 6 - EM4305 - RW");
            }
            else if (Version.Contains("btrw-ti"))
            {
                TagView.Items.Add("Typ 0 - EM 41xx (UNIQUE) - RO");
                TagView.Items.Add("Typ 2 - FDX-B ISO 11784/5 - RO");
                TagView.Items.Add("Typ 7 - EM4450/4550 (TITAN) - RW");
            }
            else if (FirmwareVersion.Contains("PSK"))
            {
                TagView.Items.Add("Typ 0 - EM 41xx (UNIQUE) - RO");
                TagView.Items.Add("Typ 8 - PSK - RO");
            }
            else
            {
                TagView.Items.Add("Typ 0 - EM 41xx (UNIQUE) - RO");
                TagView.Items.Add("Typ 1 - HITAG S/HITAG 1 - RW");
                TagView.Items.Add("Typ 2 - FDX-B ISO 11784/5 - RO");
                TagView.Items.Add("Typ 3 - Q5/AT5557/ATA5567 - RW");
                TagView.Items.Add("Typ 4 - HDX Transponder (TI) - RW");
                TagView.Items.Add("Typ 5 - HITAG 2 - RW");
                TagView.Items.Add("Typ 6 - EM4305 - RW");
            }
        }

        /// <summary>
        /// Needs a valid selection, because Items[SelectedIndex] throws when SelectedIndex is -1.
        /// The block, data and read/write controls are enabled only for types other than 0, 2 and
        /// 8.
        /// </summary>
        public void SetActiveButton()
        {
            if ((GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString()) == 0) ||
                (GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString()) == 2) ||
                (GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString()) == 8))
            {
                cbReadWriteBox.Enabled = false;
                NumBlock.Enabled = false;
                btReadWriteData.Enabled = false;
                txtData.Enabled = false;
            }
            else
            {
                cbReadWriteBox.Enabled = true;
                NumBlock.Enabled = true;
                btReadWriteData.Enabled = true;
                txtData.Enabled = true;
            }
            if (GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString()) == 4)
            {
                // Type 4 accepts 16 characters and every other type accepts 4. This limits the
                // characters typed; the text goes through ASCIIToHex before it is written.
                txtData.MaxLength = 16;
            }
            else
            {
                txtData.MaxLength = 4;
            }
            // The Special menu is enabled only for type 7 (TITAN password) and type 5 (HITAG 2
            // password), each with just its own password item enabled.
            if (GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString()) == 7)
            {
                SpecialItem.Enabled = true;
                TitanPassItem.Enabled = true;
                Hitag2Item.Enabled = false;
            }
            else
                if (GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString()) == 5)
                {
                    SpecialItem.Enabled = true;
                    TitanPassItem.Enabled = false;
                    Hitag2Item.Enabled = true;
                }
                else
                {
                    SpecialItem.Enabled = false;
                    TitanPassItem.Enabled = false;
                    Hitag2Item.Enabled = false;
                }
        }

		/// <summary>
		/// Shows the version on the header label and logs it; the type list is not rebuilt here.
		/// </summary>
		private void btGetVersion_Click(System.Object sender, System.EventArgs e)
		{
            string Version = fc.MyBTLF.GetVersion();
            lbReaderInfo.Text = Version;
            InfoAdd(Version);
		
		}

		/// <summary>
		/// Linear search for the first entry whose type digit equals value. It returns 0 when
		/// nothing matches, which looks the same as a match at position 0. For the "btrw-ti" list,
		/// value 7 gives 2 and value 5 gives 0.
		/// </summary>
		public int GetTagTypeIndex(int value)
		{
            int result = 0;
            int x = 0;
            string erg = "";

            for (x = 0; x <= TagView.Items.Count - 1; x++)
            {
                erg = TagView.Items[x].ToString();
                erg = erg.Substring(4,1);
                if (value == Convert.ToInt32(erg))
                {
                    result = x;
                    return result;
                }
            }
		    return result;
		}

		/// <summary>
		/// Parses the one character at index 4, so "Typ 5 - HITAG 2 - RW" gives 5. A string shorter
		/// than five characters makes Substring throw, and a non-digit there makes Convert throw.
		/// </summary>
		private int GetTagTypeFormItem(string value)
		{
            return Convert.ToInt32(value.Substring(4, 1));
        }

		private void TagView_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            int cBox = TagView.SelectedIndex;
			// Clearing the list (SetItemsToListView) leaves no selection.
			if (cBox < 0) return;
            // The entry text is kept as TagName so the password dialogs can show which tag type
            // they apply to.
            fc.TagType = GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString());
            fc.TagName = TagView.Items[TagView.SelectedIndex].ToString();
            btReadTransponder.Text = "Read Transponder (" + fc.TagType.ToString() + ")";
            SetActiveButton();       																		
		}

        /// <summary>
        /// Runs the read handler as if its button were clicked. btReadWriteData_Click uses this to
        /// select a tag before touching block data; if continuous read is checked, this call
        /// returns only after the box is unchecked.
        /// </summary>
        public void ReadTransponder()
        {
            IsKeyAction = true;
            try
            {
                btReadTransponder_Click(null, null);
            }
            finally
            {
                IsKeyAction = false;
            }
        }

		private void btReadTransponder_Click(System.Object sender, System.EventArgs e)
		{		
            // The type is read again from the current selection rather than taken from fc.TagType,
            // so this throws if no entry is selected.
            fc.TagType = GetTagTypeFormItem(TagView.Items[TagView.SelectedIndex].ToString());
		
			try
			{ 
				// Disabled so that clicks handled by DoEvents inside the loop cannot start a
				// nested read or a block operation.
				btReadTransponder.Enabled =  false;
				btReadWriteData.Enabled = false;
				btGetVersion.Enabled = false;                			
				if(cbConti.Checked)
				{
					InfoAdd("Start Continues Read");
				}
				// With continuous read unchecked the body runs exactly once; when checked, it
				// repeats until a click processed by DoEvents unchecks the box (ExitItem and
				// menuItem1 both do this).
				do	
				{
					Application.DoEvents();
                    fc.RFIDData = fc.MyBTLF.SelectTag(fc.TagType);
                    if (fc.MyBTLF.IsTagSelect)
                    {
                        InfoAdd("TAG-Nr. :" + fc.RFIDData);
                        fc.PlaySound();
                        fc.SendUIDNr(fc.RFIDData);
                    }
                    else
                    {
                        // Contains is used, so any code containing "- 1" to "- 6" (for example "-
                        // 12") takes this branch, while "- 99" does not. A failed result matching
                        // none of these three cases logs nothing.
                        if (fc.RFIDData.Contains("- 1") ||
                            fc.RFIDData.Contains("- 2") ||
                            fc.RFIDData.Contains("- 3") ||
                            fc.RFIDData.Contains("- 4") ||
                            fc.RFIDData.Contains("- 5") ||
                            fc.RFIDData.Contains("- 6"))
                        {
                            InfoAdd("[" + fc.RFIDData + " ] No Transponder selected");
                        }
                        else
                            if (fc.RFIDData == "Error: 54")
                            {
                                InfoAdd("[54] Not available in this firmware");
                            }
                            else
                                if (fc.RFIDData == "- 99")
                                {
                                    InfoAdd("[- 99] Reader-Error");
                                }
                    }                                           
				}
				while(cbConti.Checked);
			}
			finally
			{
				// Restored in finally so the buttons come back even if a reader call throws;
				// read/write is then disabled again for read-only types 0, 2 and 8, matching
				// SetActiveButton.
				btReadTransponder.Enabled =  true;
				btReadWriteData.Enabled = true;
				btGetVersion.Enabled = true;
								
                if ((fc.TagType == 0) || (fc.TagType == 2) || (fc.TagType == 8))
				{
					btReadWriteData.Enabled = false;
				}
				
				
			}
		}

        /// <summary>
        /// Appends a line and selects it so the list scrolls to the newest entry; null or empty
        /// text is ignored. When the count reaches 1000 the whole list is cleared, including the
        /// line just added. Exceptions are caught so a logging failure does not break a read loop.
        /// </summary>
        public void InfoAdd(string Value)
        {
            try
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return;
                }
                ListBox1.Items.Add(Value);
                ListBox1.SelectedIndex = ListBox1.Items.Count - 1;
                if (ListBox1.Items.Count >= 1000)
                {
                    ListBox1.Items.Clear();
                }
            }
            catch (Exception)
            {
            }

        }

		/// <summary>
		/// After ReadTransponder, nothing happens unless IsTagSelect is true. Combo index 0 reads
		/// block NumBlock into txtData, and index 1 writes txtData to that block.
		/// </summary>
		private void btReadWriteData_Click(System.Object sender, System.EventArgs e)
		{
			string strSpace = string.Empty;
			string Result_Sub = string.Empty;
            ReadTransponder();

            if (fc.MyBTLF.IsTagSelect)
            {
                try
                {
                    cbReadWriteBox.Enabled = false;

                    if (cbReadWriteBox.SelectedIndex == 0)
                    {
                        txtData.Text = "";
                        // The block number is sent as the decimal's text form; the designer
                        // default is 10, giving "10".
                        fc.RFIDData = fc.MyBTLF.ReadTagData(fc.TagType, NumBlock.Value.ToString());
                        if (fc.RFIDData == "- 1")
                        {
                            InfoAdd("Read Error");
                        }
                        if (fc.RFIDData == "- 2")
                        {
                            InfoAdd("Read Error");
                        }
                        // Only results of at least eight characters are treated as data, so "- 1"
                        // logs Read Error and is not shown. A shorter result that is not "- 1" or
                        // "- 2" is dropped without a message.
                        if (fc.RFIDData.Length >= 8)
                        {
                            strSpace = fc.MyBTLF.HexToASCII(fc.RFIDData);
                            txtData.Text = strSpace;
                            InfoAdd("Tag-Data: " + strSpace);
                            InfoAdd("Tag-Data(hex): " + fc.RFIDData);
                        }
                    }
                    // SelectedIndex does not change between the two checks, so only one of the
                    // read and write branches runs.
                    if (cbReadWriteBox.SelectedIndex == 1)
                    {
                        Result_Sub = fc.MyBTLF.ASCIIToHex(txtData.Text);
                        fc.RFIDData = fc.MyBTLF.WriteTagData(fc.TagType, NumBlock.Value.ToString(), Result_Sub);
                        if (fc.RFIDData == "- 1")
                        {
                            InfoAdd("Write Error");
                        }
                        if (fc.RFIDData == "- 2")
                        {
                            InfoAdd("Write Error");
                        }
                        if (fc.RFIDData == "- 3")
                        {
                            InfoAdd("Block length Error");
                        }
                        // The write checks are independent ifs, so a reply matching none of them
                        // (for example "- 4") logs nothing.
                        if (fc.RFIDData.Contains("+"))
                        {
                            InfoAdd("Write OK");
                        } 
                        if (fc.RFIDData.Contains("Error"))
                        {
                            // Trimmed because GetErrorText matches whole strings exactly; an
                            // unknown code comes back unchanged and is logged as received.
                            InfoAdd(GetErrorText(fc.RFIDData.Trim()));
                            InfoAdd("Write Error");
                        }
                    }
                }
                finally
                {
                    cbReadWriteBox.Enabled = true;
                }
            }

		}

        /// <summary>
        /// Maps an exact "Error: n" string to a name; anything else, including other spacing, is
        /// returned as given. "Error: 21" gives "ERROR BAD HEX", and "Error: 99" stays "Error: 99".
        /// </summary>
        private string GetErrorText(string Err)
        {
            string res = Err;
            switch (Err)
            {
                case "Error: 4":
                    res = "ERROR LOST HOST";
                    break;
                case "Error: 5":
                    res = "ERROR ONLINE";
                    break;
                case "Error: 6":
                    res = "ERROR NUMBER EXPECTED";
                    break;
                case "Error: 7":
                    res = "ERROR STACK OVERFLOW";
                    break;
                case "Error: 8":
                    res = "ERROR NOT IMPLEMENTED";
                    break;
                case "Error: 9":
                    res =  "ERROR SYNTAX";
                    break;
                case "Error: 10":
                    res =  "ERROR SWALLOW";
                    break;
                case "Error: 12":
                    res =  "ERROR MISPLACED STATEMENT";
                    break;
                case "Error: 14":
                    res =  "ERROR TERM SYNTAX";
                    break;
                case "Error: 15":
                    res =  "ERROR TERM SYNTAX2";
                    break;
                case "Error: 16":
                    res =  "ERROR AFTER NOISE";
                    break;
                case "Error: 17":
                    res =  "ERROR INVALID ARGUMENT";
                    break;
                case "Error: 18":
                    res =  "ERROR NO DATA";
                    break;
                case "Error: 21":
                    res =  "ERROR BAD HEX";
                    break;
                case "Error: 22":
                    res =  "ERROR BAD CHAR";
                    break;
                case "Error: 23":
                    res =  "ERROR UPPER CASE";
                    break;
                case "Error: 32":
                    res =  "ERROR DATASTACK OVERFLOW";
                    break;
                case "Error: 33":
                    res =  "ERROR DATASTACK UNDERFLOW";
                    break;
                case "Error: 34":
                    res =  "ERROR ONLY COMPILATION";
                    break;
                case "Error: 35":
                    res =  "ERROR INVALID FUNCNAME";
                    break;
                case "Error: 36":
                    res =  "ERROR UNDEFINED FUNCTION";
                    break;
                case "Error: 37":
                    res =  "ERROR UNDEFINED MAIN";
                    break;
                case "Error: 38":
                    res =  "ERROR ALREADY DEFINED";
                    break;
                case "Error: 39":
                    res =  "ERROR OUT OF MEMORY";
                    break;
                case "Error: 40":
                    res =  "ERROR PROG COMMAND";
                    break;
                case "Error: 42":
                    res =  "ERROR INCOMPLETE DEFINITION";
                    break;
                case "Error: 54":
                    res =  "ERROR NO COMMAND";
                    break;
                case "Error: 61":
                    res =  "ERROR NO STRING";
                    break;
                case "Error: 63":
                    res =  "ERROR ANCIENT HARDWARE";
                    break;
                case "Error: 73":
                    res =  "ERROR OEM COMMAND";
                    break;
                case "Error: 76":
                    res =  "ERROR BITLENGHT NOT SUPPORTED";
                    break;
                case "Error: 77":
                    res =  "ERROR MODULATION NOT SUPPORTED";
                    break;
                case "Error: 78":
                    res =  "ERROR DECODING NOT SUPPORTED";
                    break;
                default:
                    break;
            }
            return res;
        }

		private void ExitItem_Click(System.Object sender, System.EventArgs e)
		{

			// Unchecking before the question ends a running read loop even if the user answers No,
			// because the loop tests the box once this handler returns.
			if(cbConti.Checked)
			{
				cbConti.Checked = false;
				InfoAdd("Stop Continues Read");			
			}
			
			if(MessageBox.Show("Close Form ?",this.Text, MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				this.Close();
			}
			
		}
	
		private void cbReadWriteBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{			
			// The button caption follows the combo choice, READ or WRITE.
			btReadWriteData.Text = cbReadWriteBox.Text;
		}


		private void frmLF_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}


		private void frmLF_Load(System.Object sender, System.EventArgs e)
		{
			// Selecting READ here gives btReadWriteData_Click a valid mode and raises
			// SelectedIndexChanged, which sets the button caption.
			cbReadWriteBox.SelectedIndex = 0;
		}

        /// <summary>
        /// Seeds both password boxes with the current TITAN password and shows the dialog modally.
        /// txtPassword1 is copied back whatever the dialog result, then the dialog is disposed.
        /// </summary>
        private void TitanPassItem_Click(System.Object sender, System.EventArgs e)
        {
            frmPassword FormPass = new frmPassword(fc);
            FormPass.txtPassword1.Text = fc.MyBTLF.TitanPassword;
            FormPass.txtPassword2.Text = fc.MyBTLF.TitanPassword;
            FormPass.lbTagInfo.Text = fc.TagName;
            FormPass.ShowDialog();
            fc.MyBTLF.TitanPassword = FormPass.txtPassword1.Text;
            FormPass.Dispose();
        }

		/// <summary>
		/// Same flow as the TITAN item, for the HITAG 2 password.
		/// </summary>
		private void Hitag2Item_Click(System.Object sender, System.EventArgs e)
        {
            frmPassword FormPass = new frmPassword(fc);
            FormPass.txtPassword1.Text = fc.MyBTLF.Hitag2Password;
            FormPass.txtPassword2.Text = fc.MyBTLF.Hitag2Password;
            FormPass.lbTagInfo.Text = fc.TagName;
            FormPass.ShowDialog();
            fc.MyBTLF.Hitag2Password = FormPass.txtPassword1.Text;
            FormPass.Dispose();
        }
	
		private void ClearItem_Click(System.Object sender, System.EventArgs e)
		{
			ListBox1.Items.Clear();
		}

		private void EventItem_Click(System.Object sender, System.EventArgs e)
		{
            // Only toggles the check mark on the menu item.
            EventItem.Checked = !EventItem.Checked;			
        }

        /// <summary>
        /// Unchecks continuous read so a running loop ends, then hides this form and the frmMain
        /// instance and makes Tray1 visible; nothing in this handler shows the forms again.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            if (cbConti.Checked)
            {
                cbConti.Checked = false;
            }
            this.Hide();
            fc.Hide();
            fc.Tray1.InitialDuration = 0;
            fc.Tray1.Visible = true;
        }

        #region Vom Designer erzeugter Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{            
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLF));
            this.lbReaderInfo = new System.Windows.Forms.Label();
            this.btReadTransponder = new System.Windows.Forms.Button();
            this.btGetVersion = new System.Windows.Forms.Button();
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.ExitItem = new System.Windows.Forms.MenuItem();
            this.OtherItem = new System.Windows.Forms.MenuItem();
            this.ClearItem = new System.Windows.Forms.MenuItem();
            this.EventItem = new System.Windows.Forms.MenuItem();
            this.SpecialItem = new System.Windows.Forms.MenuItem();
            this.TitanPassItem = new System.Windows.Forms.MenuItem();
            this.Hitag2Item = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.cbConti = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.TagView = new System.Windows.Forms.ListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.cbReadWriteBox = new System.Windows.Forms.ComboBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.NumBlock = new System.Windows.Forms.NumericUpDown();
            this.btReadWriteData = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbReaderInfo
            // 
            this.lbReaderInfo.BackColor = System.Drawing.Color.DarkOrange;
            this.lbReaderInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbReaderInfo.ForeColor = System.Drawing.Color.White;
            this.lbReaderInfo.Location = new System.Drawing.Point(1, 0);
            this.lbReaderInfo.Name = "lbReaderInfo";
            this.lbReaderInfo.Size = new System.Drawing.Size(239, 17);
            this.lbReaderInfo.Text = "No Reader";
            // 
            // btReadTransponder
            // 
            this.btReadTransponder.BackColor = System.Drawing.Color.DarkOrange;
            this.btReadTransponder.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btReadTransponder.Location = new System.Drawing.Point(1, 82);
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
            this.btGetVersion.Location = new System.Drawing.Point(179, 82);
            this.btGetVersion.Name = "btGetVersion";
            this.btGetVersion.Size = new System.Drawing.Size(58, 26);
            this.btGetVersion.TabIndex = 29;
            this.btGetVersion.Text = "Version";
            this.btGetVersion.Click += new System.EventHandler(this.btGetVersion_Click);
            // 
            // MainMenu1
            // 
            this.MainMenu1.MenuItems.Add(this.ExitItem);
            this.MainMenu1.MenuItems.Add(this.OtherItem);
            this.MainMenu1.MenuItems.Add(this.SpecialItem);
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
            this.OtherItem.Text = "Other";
            // 
            // ClearItem
            // 
            this.ClearItem.Text = "Clear Listbox";
            this.ClearItem.Click += new System.EventHandler(this.ClearItem_Click);
            // 
            // EventItem
            // 
            this.EventItem.Text = "Show Events";
            this.EventItem.Click += new System.EventHandler(this.EventItem_Click);
            // 
            // SpecialItem
            // 
            this.SpecialItem.MenuItems.Add(this.TitanPassItem);
            this.SpecialItem.MenuItems.Add(this.Hitag2Item);
            this.SpecialItem.Text = "Special";
            // 
            // TitanPassItem
            // 
            this.TitanPassItem.Text = "TITAN - Change password";
            this.TitanPassItem.Click += new System.EventHandler(this.TitanPassItem_Click);
            // 
            // Hitag2Item
            // 
            this.Hitag2Item.Text = "HITAG 2 - Change password";
            this.Hitag2Item.Click += new System.EventHandler(this.Hitag2Item_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Auto (Hide)";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // cbConti
            // 
            this.cbConti.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.cbConti.Location = new System.Drawing.Point(112, 172);
            this.cbConti.Name = "cbConti";
            this.cbConti.Size = new System.Drawing.Size(123, 20);
            this.cbConti.TabIndex = 36;
            this.cbConti.Text = "Continues Read";
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Label1.Location = new System.Drawing.Point(1, 173);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(113, 20);
            this.Label1.Text = "Transponder-Info";
            // 
            // ListBox1
            // 
            this.ListBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ListBox1.Location = new System.Drawing.Point(2, 198);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(235, 72);
            this.ListBox1.TabIndex = 35;
            // 
            // TagView
            // 
            this.TagView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TagView.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.TagView.Items.Add("Typ 0 - EM 41xx (UNIQUE) - RO");
            this.TagView.Items.Add("Typ 1 - HITAG S/HITAG 1 - RW");
            this.TagView.Items.Add("Typ 2 - FDX-B ISO 11784/5 - RO");
            this.TagView.Items.Add("Typ 3 - Q5/AT5557/ATA5567 - RW");
            this.TagView.Items.Add("Typ 4 - HDX Transponder (TI) - RW");
            this.TagView.Items.Add("Typ 5 - HITAG 2 - RW");
            this.TagView.Items.Add("Typ 6 - EM4305 - RW");
            this.TagView.Items.Add("Typ 7 - EM4450/4550 (TITAN) - RW");
            this.TagView.Location = new System.Drawing.Point(1, 18);
            this.TagView.Name = "TagView";
            this.TagView.Size = new System.Drawing.Size(236, 66);
            this.TagView.TabIndex = 28;
            this.TagView.SelectedIndexChanged += new System.EventHandler(this.TagView_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Label3.Location = new System.Drawing.Point(74, 148);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(84, 20);
            this.Label3.Text = "Data 4 digits";
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Label2.Location = new System.Drawing.Point(135, 120);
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
            this.cbReadWriteBox.Location = new System.Drawing.Point(1, 116);
            this.cbReadWriteBox.Name = "cbReadWriteBox";
            this.cbReadWriteBox.Size = new System.Drawing.Size(118, 24);
            this.cbReadWriteBox.TabIndex = 50;
            this.cbReadWriteBox.SelectedIndexChanged += new System.EventHandler(this.cbReadWriteBox_SelectedIndexChanged);
            // 
            // txtData
            // 
            this.txtData.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.txtData.Location = new System.Drawing.Point(160, 145);
            this.txtData.MaxLength = 4;
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(75, 23);
            this.txtData.TabIndex = 49;
            // 
            // NumBlock
            // 
            this.NumBlock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.NumBlock.Location = new System.Drawing.Point(189, 115);
            this.NumBlock.Name = "NumBlock";
            this.NumBlock.Size = new System.Drawing.Size(48, 24);
            this.NumBlock.TabIndex = 48;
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
            this.btReadWriteData.Location = new System.Drawing.Point(1, 146);
            this.btReadWriteData.Name = "btReadWriteData";
            this.btReadWriteData.Size = new System.Drawing.Size(71, 24);
            this.btReadWriteData.TabIndex = 47;
            this.btReadWriteData.Text = "Read";
            this.btReadWriteData.Click += new System.EventHandler(this.btReadWriteData_Click);
            // 
            // frmLF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(240, 280);
            this.Controls.Add(this.cbConti);
            this.Controls.Add(this.lbReaderInfo);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.TagView);
            this.Controls.Add(this.btGetVersion);
            this.Controls.Add(this.ListBox1);
            this.Controls.Add(this.btReadTransponder);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.btReadWriteData);
            this.Controls.Add(this.cbReadWriteBox);
            this.Controls.Add(this.NumBlock);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.Label3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu1;
            this.Name = "frmLF";
            this.Text = "LF Reader Configuration";
            this.Load += new System.EventHandler(this.frmLF_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmLF_KeyUp);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
