/*
 * Holds the one set of reader objects and the database connection that the other screens reach
 * through the frmMain they are given, and routes each reader's events to the screen for that
 * reader while it is open. The settings give the database path, the Mifare key, the ports and the
 * starting reader type. Load selects that type in the combo box and runs the reader check at once.
 * Reader_Typ is the state that the combo box, the check and the screen buttons all read and write,
 * always kept as the combo index plus one. While this window is hidden, a one-second timer drives
 * reads on every hidden reader screen until the notification is tapped.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace RFID_Demo
{
	/// <summary>
	/// The main window: picks the reader type, checks the reader, opens its screen and the data
	/// screen, and holds the readers and the database that every screen uses.
	/// </summary>
	public class frmMain : Form
	{
		internal Label lbReaderInfo;
		internal Label Label1;
		internal ComboBox cbReaderTyp;
		internal Button btCheckReader;
		internal Button btReader;
		internal Button btRFIDData;
		internal MainMenu MainMenu1;
		internal MenuItem ExitItem;
		internal Timer AutoTimer;
		public Notification Tray1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The reader objects live as long as this window; CloseReader only switches them off, so
		/// later checks and screens reuse the same objects.
		/// </summary>
		public RFIDFeig RFIDFeig;
		public RFIDSyravoHF RFID_HFSyravo;
		public BTLF MyBTLF;

		/// <summary>
		/// 1 LF, 2 Syravo HF, 3 FEIG UHF, 4 FEIG HF.
		/// </summary>
		public int Reader_Typ;
		/// <summary>
		/// In btRFIDData_Click, 0 means ISO 15693 and any other value means ISO 14443 (Mifare).
		/// </summary>
		public int HF_Reader_Typ = 0;
		public int HF_Transponder_Typ = 0;
		public int TagType = 0;
		public string TagName = "";
		public string RFIDData = "";
		/// <summary>
		/// Last text raised by the FEIG reader, kept whether or not the FEIG screen logs it.
		/// </summary>
		public string errortext = "";

		/// <summary>
		/// One shared command object: every method that runs SQL overwrites CommandText, so it must
		/// be set right before each execute.
		/// </summary>
		public SqlCeConnection conn_bar;
		public SqlCeCommand cmd_bar;
		public SqlCeDataAdapter rs_bar;
		public DataSet ds_bar;
		private string DataBaseFile;

		internal frmLF FormLF;
		internal frmHFSyravo FormHFSyravo;
		internal frmHFFeig FormHFFeig;
		internal frmRFIDData FormRFIDData;
		/// <summary>
		/// Number last typed by SendUIDNr, so a tag that stays in the field is typed only once.
		/// </summary>
		private string LastUIDNr = "";

		public frmMain()
		{
			InitializeComponent();

			DataBaseFile = ConfigurationManager.AppSettings["DataBase"];
			// Only built here; nothing touches the file until OpenConnection.
			conn_bar = new SqlCeConnection("Data Source=" + DataBaseFile);
			cmd_bar = conn_bar.CreateCommand();
			rs_bar = new SqlCeDataAdapter();
			ds_bar = new DataSet();

			MyBTLF = new BTLF();
			MyBTLF.OnLFData += new BTLF.GetOnLFDataEventHandler(MyBTLF_OnLFData);
			RFID_HFSyravo = new RFIDSyravoHF();
			// Its receive handler calls Invoke, which needs the window handle.
			IntPtr SyravoHandle = RFID_HFSyravo.Handle;
			RFID_HFSyravo.OnHFData += new RFIDSyravoHF.GetOnHFDataEventHandler(RFID_HFSyravo_OnHFData);
			RFIDFeig = new RFIDFeig();
			RFIDFeig.MifareKey = ConfigurationManager.AppSettings["MifareKey"];
			RFIDFeig.GetReaderText += new RFIDFeig.GetReaderTextEventHandler(RFIDFeig_GetReaderText);

			// A missing setting converts to 0, which matches no reader branch.
			Reader_Typ = Convert.ToInt32(ConfigurationManager.AppSettings["ReaderTyp"]);
		}

		/// <summary>
		/// Opens the reader that Reader_Typ names on its port from the settings and shows which
		/// reader answered. A FEIG reader sets Reader_Typ to 3 (UHF) or 4 (HF) by its reader info.
		/// </summary>
		public void CheckReaderOnBoard()
		{
			string Info = "No Reader found";
			string Version;
			// Everything is closed first, so after the check at most the one tested reader is left
			// open.
			CloseReader(0);
			if (Reader_Typ == 1)
			{
				MyBTLF.Comport = ConfigurationManager.AppSettings["LFPort"];
				MyBTLF.Active = true;
				Version = MyBTLF.GetVersion();
				// Any reply other than "- 99" counts as a reader found; on "- 99" the port is
				// switched off again.
				if (Version != "- 99") { Info = "LF: " + Version; } else { MyBTLF.Active = false; }
			}
			if (Reader_Typ == 2)
			{
				RFID_HFSyravo.Comport = ConfigurationManager.AppSettings["HFSyravoPort"];
				RFID_HFSyravo.Active = true;
				Version = RFID_HFSyravo.GetVersion();
				if (Version != "") { Info = "HF: " + Version; } else { RFID_HFSyravo.Active = false; }
			}
			if ((Reader_Typ == 3) || (Reader_Typ == 4))
			{
				InitReaderHFFeig();
				// GetReaderInfo is only called when Initialize left the reader active.
				if (RFIDFeig.IsActive && RFIDFeig.GetReaderInfo(0))
				{
					if (RFIDFeig.IsUHF) { Reader_Typ = 3; }
					// Checked after IsUHF, so a reader reporting both ends as 4.
					if (RFIDFeig.IsHF) { Reader_Typ = 4; }
					Info = RFIDFeig.InfoReader[2];
				}
				else
				{
					RFIDFeig.ReaderUnload();
				}
			}
			lbReaderInfo.Text = Info;
		}

		/// <summary>
		/// Closes every reader connection (the screens pass 0).
		/// </summary>
		public void CloseReader(int Index)
		{
			// Index is not read; every reader is closed whatever is passed.
			MyBTLF.Active = false;
			RFID_HFSyravo.Active = false;
			RFIDFeig.ReaderUnload();
		}

		public void InitReaderHFFeig()
		{
			// Unloading first means Initialize always starts from a closed reader, even when
			// called twice.
			RFIDFeig.ReaderUnload();
			RFIDFeig.Initialize(ConfigurationManager.AppSettings["FEIGPort"]);
		}

		public void PlaySound()
		{
			System.Media.SystemSounds.Beep.Play();
		}

		public void SC(int Index)
		{
			// 1 shows the wait cursor; any other value restores the default.
			Cursor.Current = (Index == 1) ? Cursors.WaitCursor : Cursors.Default;
		}

		/// <summary>
		/// While the program is hidden in Auto mode, types a new tag number and Enter into the
		/// window in front; a number just typed is not typed again.
		/// </summary>
		public void SendUIDNr(string UIDNr)
		{
			// Tray1 is visible only in Auto mode. Example: the same tag on three ticks is typed
			// once; tag A, then B, then A again types three times.
			if (Tray1.Visible && (UIDNr != LastUIDNr))
			{
				LastUIDNr = UIDNr;
				SendKeys.SendWait(UIDNr + "{ENTER}");
			}
		}

		/// <summary>
		/// Opens conn_bar; a database file that does not exist yet is made first, with tblDaten.
		/// </summary>
		public void OpenConnection()
		{
			// Taken before the file is made, so the same flag later decides whether tblDaten must
			// be created after the open.
			bool IsNew = !File.Exists(DataBaseFile);
			if (IsNew)
			{
				new SqlCeEngine("Data Source=" + DataBaseFile).CreateDatabase();
			}
			conn_bar.Open();
			if (IsNew)
			{
				cmd_bar.CommandText = "CREATE TABLE tblDaten (VarField1 NVARCHAR(20), VarField2 NVARCHAR(8), " +
					"VarField3 NVARCHAR(16), VarField4 NVARCHAR(16), VarField5 NVARCHAR(25))";
				cmd_bar.ExecuteNonQuery();
			}
		}

		public void CloseConnection()
		{
			conn_bar.Close();
		}

		/// <summary>
		/// Needs conn_bar to be open already.
		/// </summary>
		public int GetRecordCount()
		{
			cmd_bar.CommandText = "SELECT COUNT(*) FROM tblDaten";
			return Convert.ToInt32(cmd_bar.ExecuteScalar());
		}

		private void RFIDFeig_GetReaderText(string Info_Text)
		{
			errortext = Info_Text;
			// The event can arrive after the screen was closed, so it is checked for null and
			// disposal before use; EventItem turns the logging on and off.
			if ((FormHFFeig != null) && !FormHFFeig.IsDisposed && FormHFFeig.EventItem.Checked)
			{
				FormHFFeig.InfoAdd(Info_Text);
			}
		}

		private void RFID_HFSyravo_OnHFData(object sender, string Direction, string Data)
		{
			if ((FormHFSyravo != null) && !FormHFSyravo.IsDisposed && FormHFSyravo.EventItem.Checked)
			{
				FormHFSyravo.InfoAdd(Direction + " " + Data);
			}
		}

		private void MyBTLF_OnLFData(object sender, string Direction, string Data)
		{
			if ((FormLF != null) && !FormLF.IsDisposed && FormLF.EventItem.Checked)
			{
				FormLF.InfoAdd(Direction + " " + Data);
			}
		}

		private void frmMain_Load(object sender, EventArgs e)
		{
			// Setting SelectedIndex raises SelectedIndexChanged, which writes the same value back
			// into Reader_Typ.
			cbReaderTyp.SelectedIndex = Reader_Typ - 1;
			btCheckReader_Click(null, null);
		}

		private void cbReaderTyp_SelectedIndexChanged(object sender, EventArgs e)
		{
			Reader_Typ = cbReaderTyp.SelectedIndex + 1;
		}

		private void btCheckReader_Click(object sender, EventArgs e)
		{
			CheckReaderOnBoard();
			// The check can switch a FEIG reader between 3 and 4, so the combo box is brought back
			// in line.
			cbReaderTyp.SelectedIndex = Reader_Typ - 1;
		}

		private void btReader_Click(object sender, EventArgs e)
		{
			// Type 3 has no branch here, so the button opens no screen for it.
			if (Reader_Typ == 1)
			{
				// A closed screen is disposed and cannot be shown again, so a new one is made; a
				// hidden one is reused.
				if ((FormLF == null) || FormLF.IsDisposed)
				{
					FormLF = new frmLF(this);
					string Version = MyBTLF.GetVersion();
					FormLF.SetItemsToListView(Version);
					FormLF.lbReaderInfo.Text = Version;
					FormLF.TagView.SelectedIndex = FormLF.GetTagTypeIndex(TagType);
				}
				FormLF.Show();
			}
			if (Reader_Typ == 2)
			{
				if ((FormHFSyravo == null) || FormHFSyravo.IsDisposed) { FormHFSyravo = new frmHFSyravo(this); }
				FormHFSyravo.Show();
			}
			if (Reader_Typ == 4)
			{
				if ((FormHFFeig == null) || FormHFFeig.IsDisposed) { FormHFFeig = new frmHFFeig(this); }
				FormHFFeig.Show();
			}
		}

		private void btRFIDData_Click(object sender, EventArgs e)
		{
			if ((FormRFIDData == null) || FormRFIDData.IsDisposed) { FormRFIDData = new frmRFIDData(this); }
			// Example: type 2 with HF_Transponder_Typ 1 gives "ISO 14443 (Mifare)"; type 4 and any
			// other value fall to the default and use HF_Reader_Typ.
			switch (Reader_Typ)
			{
				case 1: FormRFIDData.TagInfo = TagName; break;
				case 2: FormRFIDData.TagInfo = (HF_Transponder_Typ == 0) ? "ISO 15693" : "ISO 14443 (Mifare)"; break;
				case 3: FormRFIDData.TagInfo = "EPC Class 1 Gen 2"; break;
				default: FormRFIDData.TagInfo = (HF_Reader_Typ == 0) ? "ISO 15693" : "ISO 14443 (Mifare)"; break;
			}
			FormRFIDData.Show();
		}

		private static bool IsHidden(Form Screen)
		{
			// True only for a screen that exists, is not closed and is not shown, which is how
			// Auto mode leaves it.
			return (Screen != null) && !Screen.IsDisposed && !Screen.Visible;
		}

		/// <summary>
		/// Auto (Hide) hides a screen and this window; while hidden, the hidden screen reads on its
		/// own at each tick.
		/// </summary>
		private void frmMain_VisibleChanged(object sender, EventArgs e)
		{
			AutoTimer.Enabled = !Visible;
		}

		private void AutoTimer_Tick(object sender, EventArgs e)
		{
			// Off during the reads, so a slow read cannot let ticks pile up.
			AutoTimer.Enabled = false;
			if (IsHidden(FormLF)) { FormLF.ReadTransponder(); }
			if (IsHidden(FormHFSyravo)) { FormHFSyravo.ReadTransponder(); }
			if (IsHidden(FormHFFeig)) { FormHFFeig.ReadTransponder(); }
			// Runs again only while this window is still hidden and the notification is still up.
			AutoTimer.Enabled = !Visible && Tray1.Visible;
		}

		/// <summary>
		/// A tap on the notification ends Auto mode and shows the windows again.
		/// </summary>
		private void Tray1_ResponseSubmitted(object sender, ResponseSubmittedEventArgs e)
		{
			// Hiding the notification first also stops SendUIDNr from typing, and stops the timer
			// at its next tick.
			Tray1.Visible = false;
			Show();
			// Only screens that are hidden come back; closed ones stay closed.
			if (IsHidden(FormLF)) { FormLF.Show(); }
			if (IsHidden(FormHFSyravo)) { FormHFSyravo.Show(); }
			if (IsHidden(FormHFFeig)) { FormHFFeig.Show(); }
		}

		private void ExitItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Tray1.Visible = false;
			CloseReader(0);
			CloseConnection();
		}

		#region Vom Designer erzeugter Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			this.components = new System.ComponentModel.Container();
			this.lbReaderInfo = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.cbReaderTyp = new System.Windows.Forms.ComboBox();
			this.btCheckReader = new System.Windows.Forms.Button();
			this.btReader = new System.Windows.Forms.Button();
			this.btRFIDData = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.ExitItem = new System.Windows.Forms.MenuItem();
			this.AutoTimer = new System.Windows.Forms.Timer(this.components);
			this.Tray1 = new Microsoft.WindowsCE.Forms.Notification();
			this.SuspendLayout();
			// 
			// lbReaderInfo
			// 
			this.lbReaderInfo.BackColor = System.Drawing.Color.DarkOrange;
			this.lbReaderInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbReaderInfo.ForeColor = System.Drawing.Color.White;
			this.lbReaderInfo.Location = new System.Drawing.Point(1, 0);
			this.lbReaderInfo.Name = "lbReaderInfo";
			this.lbReaderInfo.Size = new System.Drawing.Size(239, 34);
			this.lbReaderInfo.Text = "No Reader";
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.Label1.Location = new System.Drawing.Point(5, 45);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(230, 20);
			this.Label1.Text = "Reader";
			// 
			// cbReaderTyp
			// 
			this.cbReaderTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbReaderTyp.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.cbReaderTyp.Items.Add("1 - LF Reader");
			this.cbReaderTyp.Items.Add("2 - HF Reader (Syravo)");
			this.cbReaderTyp.Items.Add("3 - UHF Reader (FEIG)");
			this.cbReaderTyp.Items.Add("4 - HF Reader (FEIG)");
			this.cbReaderTyp.Location = new System.Drawing.Point(5, 66);
			this.cbReaderTyp.Name = "cbReaderTyp";
			this.cbReaderTyp.Size = new System.Drawing.Size(230, 24);
			this.cbReaderTyp.TabIndex = 1;
			this.cbReaderTyp.SelectedIndexChanged += new System.EventHandler(this.cbReaderTyp_SelectedIndexChanged);
			// 
			// btCheckReader
			// 
			this.btCheckReader.BackColor = System.Drawing.Color.DarkOrange;
			this.btCheckReader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btCheckReader.Location = new System.Drawing.Point(5, 100);
			this.btCheckReader.Name = "btCheckReader";
			this.btCheckReader.Size = new System.Drawing.Size(230, 30);
			this.btCheckReader.TabIndex = 2;
			this.btCheckReader.Text = "Check Reader";
			this.btCheckReader.Click += new System.EventHandler(this.btCheckReader_Click);
			// 
			// btReader
			// 
			this.btReader.BackColor = System.Drawing.Color.DarkOrange;
			this.btReader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btReader.Location = new System.Drawing.Point(5, 140);
			this.btReader.Name = "btReader";
			this.btReader.Size = new System.Drawing.Size(230, 30);
			this.btReader.TabIndex = 3;
			this.btReader.Text = "Reader Configuration";
			this.btReader.Click += new System.EventHandler(this.btReader_Click);
			// 
			// btRFIDData
			// 
			this.btRFIDData.BackColor = System.Drawing.Color.DarkOrange;
			this.btRFIDData.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btRFIDData.Location = new System.Drawing.Point(5, 180);
			this.btRFIDData.Name = "btRFIDData";
			this.btRFIDData.Size = new System.Drawing.Size(230, 30);
			this.btRFIDData.TabIndex = 4;
			this.btRFIDData.Text = "RFID Data";
			this.btRFIDData.Click += new System.EventHandler(this.btRFIDData_Click);
			// 
			// MainMenu1
			// 
			this.MainMenu1.MenuItems.Add(this.ExitItem);
			// 
			// ExitItem
			// 
			this.ExitItem.Text = "Exit";
			this.ExitItem.Click += new System.EventHandler(this.ExitItem_Click);
			// 
			// AutoTimer
			// 
			this.AutoTimer.Interval = 1000;
			this.AutoTimer.Tick += new System.EventHandler(this.AutoTimer_Tick);
			// 
			// Tray1
			// 
			this.Tray1.Text = "RFID Demo (Auto) - tap to show";
			this.Tray1.ResponseSubmitted += new Microsoft.WindowsCE.Forms.ResponseSubmittedEventHandler(this.Tray1_ResponseSubmitted);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(240, 280);
			this.Controls.Add(this.lbReaderInfo);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.cbReaderTyp);
			this.Controls.Add(this.btCheckReader);
			this.Controls.Add(this.btReader);
			this.Controls.Add(this.btRFIDData);
			this.Menu = this.MainMenu1;
			this.Name = "frmMain";
			this.Text = "RFID Demo";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.VisibleChanged += new System.EventHandler(this.frmMain_VisibleChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
