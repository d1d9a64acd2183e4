/*
 * Reads an RFID tag's ID and a short data field through one of four reader paths chosen by
 * fc.Reader_Typ, looks the ID up in the tblDaten table, lets the user edit fields 2 to 4, and then
 * writes field 2 back to the tag and all five fields to the table. Read TAG detects a tag, fills
 * the boxes from the tag and then from the table, and records in DBStatus whether the row is new
 * or existing. Write detects the tag again, writes the tag, and inserts or updates the row
 * according to DBStatus. Every database step reuses the connection, command, adapter and dataset
 * held by the frmMain in fc, closing and reopening the connection first. ButtonActive keeps Write
 * disabled until a read succeeds, which enforces the read-then-write order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Data.SqlServerCe;


namespace RFID_Demo
{
	/// <summary>
	/// Keeps no reader or database objects of its own; all of them, along with the type settings
	/// Reader_Typ, TagType, HF_Reader_Typ and HF_Transponder_Typ, are read from the frmMain passed
	/// to the constructor.
	/// </summary>
	public class frmRFIDData : System.Windows.Forms.Form
	{
		private const string UpdateSql = "UPDATE [tblDaten] " +
			"SET [VarField1] = @p1, [VarField2] = @p2, [VarField3] = @p3, " +
			"[VarField4] = @p4, [VarField5] = @p5 ";
		private const string InsertSql = "INSERT INTO [tblDaten] " +
			"([VarField1], [VarField2], [VarField3], [VarField4], [VarField5]) " +
			"VALUES (@p1, @p2, @p3, @p4, @p5)";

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
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRFIDData));
			this.lbReaderInfo = new System.Windows.Forms.Label();
			this.btWrite = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btReadTag = new System.Windows.Forms.Button();
			this.DataItem = new System.Windows.Forms.MenuItem();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.ExitItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.lbInfo5 = new System.Windows.Forms.Label();
			this.lbInfo1 = new System.Windows.Forms.Label();
			this.lbInfo4 = new System.Windows.Forms.Label();
			this.lbInfo3 = new System.Windows.Forms.Label();
			this.lbInfo2 = new System.Windows.Forms.Label();
			this.txtBox5 = new System.Windows.Forms.TextBox();
			this.txtBox1 = new System.Windows.Forms.TextBox();
			this.txtBox4 = new System.Windows.Forms.TextBox();
			this.txtBox3 = new System.Windows.Forms.TextBox();
			this.txtBox2 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lbReaderInfo
			// 
			this.lbReaderInfo.Location = new System.Drawing.Point(5, 230);
			this.lbReaderInfo.Name = "lbReaderInfo";
			this.lbReaderInfo.Size = new System.Drawing.Size(235, 20);
			this.lbReaderInfo.Text = "ReaderInfo";
			// 
			// btWrite
			// 
			this.btWrite.Enabled = false;
			this.btWrite.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.btWrite.Location = new System.Drawing.Point(159, 204);
			this.btWrite.Name = "btWrite";
			this.btWrite.Size = new System.Drawing.Size(68, 23);
			this.btWrite.TabIndex = 21;
			this.btWrite.Text = "Write";
			this.btWrite.Click += new System.EventHandler(this.btWrite_Click);
			// 
			// btCancel
			// 
			this.btCancel.Enabled = false;
			this.btCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.btCancel.Location = new System.Drawing.Point(159, 161);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(68, 23);
			this.btCancel.TabIndex = 20;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btReadTag
			// 
			this.btReadTag.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btReadTag.Location = new System.Drawing.Point(159, 79);
			this.btReadTag.Name = "btReadTag";
			this.btReadTag.Size = new System.Drawing.Size(76, 41);
			this.btReadTag.TabIndex = 13;
			this.btReadTag.Text = "Read TAG";
			this.btReadTag.Click += new System.EventHandler(this.btReadTag_Click);
			// 
			// DataItem
			// 
			this.DataItem.Text = "  Data  ";
			this.DataItem.Click += new System.EventHandler(this.DataItem_Click);
			// 
			// MainMenu1
			// 
			this.MainMenu1.MenuItems.Add(this.ExitItem);
			this.MainMenu1.MenuItems.Add(this.DataItem);
			this.MainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// ExitItem
			// 
			this.ExitItem.Text = "  Close  ";
			this.ExitItem.Click += new System.EventHandler(this.ExitItem_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = " ";
			// 
			// lbInfo5
			// 
			this.lbInfo5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbInfo5.Location = new System.Drawing.Point(5, 187);
			this.lbInfo5.Name = "lbInfo5";
			this.lbInfo5.Size = new System.Drawing.Size(148, 14);
			this.lbInfo5.Text = "Date/Time (DBField 5)";
			// 
			// lbInfo1
			// 
			this.lbInfo1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbInfo1.Location = new System.Drawing.Point(5, 14);
			this.lbInfo1.Name = "lbInfo1";
			this.lbInfo1.Size = new System.Drawing.Size(232, 19);
			this.lbInfo1.Text = "TAG-ID (DBField 1)";
			// 
			// lbInfo4
			// 
			this.lbInfo4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbInfo4.Location = new System.Drawing.Point(5, 146);
			this.lbInfo4.Name = "lbInfo4";
			this.lbInfo4.Size = new System.Drawing.Size(148, 14);
			this.lbInfo4.Text = "Field 4/Save on MC";
			// 
			// lbInfo3
			// 
			this.lbInfo3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbInfo3.Location = new System.Drawing.Point(5, 106);
			this.lbInfo3.Name = "lbInfo3";
			this.lbInfo3.Size = new System.Drawing.Size(179, 14);
			this.lbInfo3.Text = "Field 3/Save on MC";
			// 
			// lbInfo2
			// 
			this.lbInfo2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbInfo2.Location = new System.Drawing.Point(5, 62);
			this.lbInfo2.Name = "lbInfo2";
			this.lbInfo2.Size = new System.Drawing.Size(222, 14);
			this.lbInfo2.Text = "Field 2/Save on TAG and MC";
			// 
			// txtBox5
			// 
			this.txtBox5.Enabled = false;
			this.txtBox5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtBox5.Location = new System.Drawing.Point(5, 204);
			this.txtBox5.MaxLength = 25;
			this.txtBox5.Name = "txtBox5";
			this.txtBox5.ReadOnly = true;
			this.txtBox5.Size = new System.Drawing.Size(148, 23);
			this.txtBox5.TabIndex = 19;
			// 
			// txtBox1
			// 
			this.txtBox1.Enabled = false;
			this.txtBox1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtBox1.Location = new System.Drawing.Point(5, 36);
			this.txtBox1.MaxLength = 20;
			this.txtBox1.Name = "txtBox1";
			this.txtBox1.ReadOnly = true;
			this.txtBox1.Size = new System.Drawing.Size(230, 23);
			this.txtBox1.TabIndex = 15;
			// 
			// txtBox4
			// 
			this.txtBox4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtBox4.Location = new System.Drawing.Point(5, 161);
			this.txtBox4.MaxLength = 16;
			this.txtBox4.Name = "txtBox4";
			this.txtBox4.Size = new System.Drawing.Size(148, 23);
			this.txtBox4.TabIndex = 18;
			// 
			// txtBox3
			// 
			this.txtBox3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtBox3.Location = new System.Drawing.Point(5, 120);
			this.txtBox3.MaxLength = 16;
			this.txtBox3.Name = "txtBox3";
			this.txtBox3.Size = new System.Drawing.Size(148, 23);
			this.txtBox3.TabIndex = 17;
			// 
			// txtBox2
			// 
			this.txtBox2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtBox2.Location = new System.Drawing.Point(5, 79);
			this.txtBox2.MaxLength = 8;
			this.txtBox2.Name = "txtBox2";
			this.txtBox2.Size = new System.Drawing.Size(148, 23);
			this.txtBox2.TabIndex = 16;
			// 
			// frmRFIDData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lbReaderInfo);
			this.Controls.Add(this.btWrite);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btReadTag);
			this.Controls.Add(this.lbInfo5);
			this.Controls.Add(this.lbInfo1);
			this.Controls.Add(this.lbInfo4);
			this.Controls.Add(this.lbInfo3);
			this.Controls.Add(this.lbInfo2);
			this.Controls.Add(this.txtBox5);
			this.Controls.Add(this.txtBox1);
			this.Controls.Add(this.txtBox4);
			this.Controls.Add(this.txtBox3);
			this.Controls.Add(this.txtBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.MainMenu1;
			this.Name = "frmRFIDData";
			this.Text = "RFIDData";
			this.Load += new System.EventHandler(this.frmRFIDData_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRFIDData_Closing);
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components = null;

	#endregion

		#region Windows Form Designer generated code
		internal System.Windows.Forms.Label lbReaderInfo;
		internal System.Windows.Forms.Button btWrite;
		internal System.Windows.Forms.Button btCancel;
		internal System.Windows.Forms.Button btReadTag;
		internal System.Windows.Forms.MenuItem DataItem;
		internal System.Windows.Forms.MainMenu MainMenu1;
		internal System.Windows.Forms.MenuItem ExitItem;
		internal System.Windows.Forms.Label lbInfo5;
		internal System.Windows.Forms.Label lbInfo1;
		internal System.Windows.Forms.Label lbInfo4;
		internal System.Windows.Forms.Label lbInfo3;
		internal System.Windows.Forms.Label lbInfo2;
		internal System.Windows.Forms.TextBox txtBox5;
		internal System.Windows.Forms.TextBox txtBox1;
		internal System.Windows.Forms.TextBox txtBox4;
		internal System.Windows.Forms.TextBox txtBox3;
		internal System.Windows.Forms.TextBox txtBox2;
        private MenuItem menuItem1;
		#endregion

		private frmMain fc;
		/// <summary>
		/// Holds "AddNew" or "Edit", set by GetDataFromDatabase after each successful read and read
		/// by WriteDataToDataBase. Any other value, including null before the first read, takes the
		/// update path.
		/// </summary>
		private string DBStatus;
		/// <summary>
		/// Set to today's date when a read finds no matching row, so that field 5 shows a default
		/// date before the save.
		/// </summary>
		private DateTime thisDate;
		/// <summary>
		/// The base text of the ID label. Every read copies it back into lbInfo1 so that the label
		/// loses the "No ... found" wording added by an earlier miss.
		/// </summary>
		public string TagInfo;
		public frmData frmDataDlg;

		/// <summary>
		/// InitializeComponent runs before fc is stored, but the Load handler that reads fc only
		/// fires later, when the form is shown.
		/// </summary>
		public frmRFIDData(frmMain fc)
		{
			InitializeComponent();
			this.fc = fc;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL or DataTable filter
		/// literal; for example ab'c becomes ab''c. A null value becomes an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? string.Empty : value.Replace("'", "''");
		}

		/// <summary>
		/// The close goes through frmRFIDData_Closing, which also closes the shared connection.
		/// </summary>
		private void ExitItem_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Close Form ?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Opens a new frmData showing every tblDaten row, or only the count when the table is
		/// empty. The dialog is modal, so this method does not return until the dialog closes. If
		/// the connection does not open, the dialog is never shown.
		/// </summary>
		private void DataItem_Click(object sender, System.EventArgs e)
		{
			int Records = 0;
			frmData frmDataDlg = new frmData(fc);
			// This close-and-reopen pair comes before every query in this form, so each query
			// starts on a freshly opened connection.
			fc.CloseConnection();
			fc.OpenConnection();
			if (fc.conn_bar.State == ConnectionState.Open)
			{
				fc.SC(1);

				frmDataDlg.DataGrid1.DataSource = null;

				Records = fc.GetRecordCount();

				frmDataDlg.CountLabel1.Text = Records.ToString();
				frmDataDlg.LabelI1.Text = "Data:";

                // With zero records the grid keeps the null data source set above, and only the
                // count is displayed.
                if (Records > 0)
				{
					fc.cmd_bar.CommandText = "Select * from tblDaten";
					fc.rs_bar.SelectCommand = fc.cmd_bar;
					// The dataset is shared with other queries, so it is cleared here to stop
					// their rows from mixing into this fill.
					fc.ds_bar.Clear();
					fc.rs_bar.Fill(fc.ds_bar, "tblDaten");

					frmDataDlg.DataGrid1.ColumnHeadersVisible = true;

					frmDataDlg.DataGrid1.DataSource = fc.ds_bar.Tables["tblDaten"];
				}

				fc.SC(0);
				frmDataDlg.ShowDialog();
			}
			// The dialog is disposed once it returns, or when the connection did not open,
			// because a fresh dialog is created on each menu click.
			if (frmDataDlg != null) { frmDataDlg.Dispose(); frmDataDlg = null; }
		}




		/// <summary>
		/// Queries tblDaten for the tag ID and, on a hit, copies fields 3 to 5 (and sometimes field
		/// 2) into the boxes, then returns true. Fill returns the number of rows added, so zero
		/// means the ID is not stored yet.
		/// </summary>
		private bool FindTAGInTable(string TagNr)
		{
			bool found = false;
			string strsql = String.Empty;
			int Result = 0;

			fc.CloseConnection();
			fc.OpenConnection();
			if (fc.conn_bar.State == ConnectionState.Open)
			{

				strsql = "SELECT * FROM tblDaten WHERE VarField1 = '" + EscapeSql(TagNr) + "'";
				fc.cmd_bar.CommandText = strsql;
				fc.rs_bar.SelectCommand = fc.cmd_bar;
				fc.ds_bar.Clear();
				Result = fc.rs_bar.Fill(fc.ds_bar, "tblDaten");
				if (Result > 0)
				{
					// Takes the first filtered row when several rows share the same ID. The same
					// quote escaping is applied because the DataTable filter uses quoted literals
					// as well.
					DataRow dr = fc.ds_bar.Tables["tblDaten"].Select("VarField1='" + EscapeSql(TagNr) + "'")[0];

					found = true;
                    // For TagType 0 or 2, txtBox2 keeps the value that was just read from the tag.
                    // For any other TagType the stored field 2 replaces it, because this lookup
                    // runs after the tag read.
                    if (fc.TagType == 0 || fc.TagType == 2)
					{
					}
					else
					{
						txtBox2.Text = dr["VarField2"].ToString();
					}
					txtBox3.Text = dr["VarField3"].ToString();
					txtBox4.Text = dr["VarField4"].ToString();
					txtBox5.Text = dr["VarField5"].ToString();
					dr = null;
					fc.CloseConnection();
				}
			}

			return found;
		}

        /// <summary>
        /// Shows the UHF block data as text in txtBox2, or an empty string when the read fails. The
        /// return value stays false on both paths.
        /// </summary>
        private bool ReadTagDataUHF()
        {
            string strData = string.Empty;
            bool isTrue = false;

            strData = "";
            if (fc.RFIDFeig.ReadTagBlock24_UHF(3, 4, 0))
            {
                strData = fc.RFIDFeig.BlockDataAScII;
            }
            txtBox2.Text = strData;

            return isTrue;
        }

        /// <summary>
        /// Reads two blocks starting at block 10, but only for HF_Transponder_Typ 0. The numbers
        /// are sent as two-digit hex strings, so Block 10 becomes "0A" and Length 2 becomes "02".
        /// Any other transponder type, or a nonzero ErrorID, leaves strData empty before the
        /// hex-to-text conversion.
        /// </summary>
        private bool ReadTagDataHFSyravo()
        {
            string strData = string.Empty;
            string strTagData = string.Empty;
            bool isTrue = false;
            int Block;
            int Length;

            Block = 10;
            Length = 2;

            strData = "";
            if (fc.HF_Transponder_Typ == 0)
            {
                strTagData = fc.RFID_HFSyravo.ReadTagBlock_ISO(Block.ToString("X2"), "02");
                if (fc.RFID_HFSyravo.ErrorID == 0)
                {
                    strData = fc.RFID_HFSyravo.GetSplitBlockData(Block.ToString("X2"), Length.ToString("X2"), strTagData);
                    isTrue = true;
                }
            }
            txtBox2.Text = fc.RFID_HFSyravo.HexToASCII(strData);

            return isTrue;
        }

        /// <summary>
        /// HF_Reader_Typ 0 reads two blocks from block 10. HF_Reader_Typ 1 selects a Mifare card
        /// and sets a key before reading. Any other type, or a failed read, leaves txtBox2 empty.
        /// The return value stays false on every path.
        /// </summary>
        private bool ReadTagDataHFFeig()
        {
            string strData = string.Empty;
            bool isTrue = false;

            strData = "";
            if (fc.HF_Reader_Typ == 0)
            {
                if (fc.RFIDFeig.ReadTagBlock(10, 2, 0))
                {
                    strData = fc.RFIDFeig.BlockDataAScII;
                }
            }
            if (fc.HF_Reader_Typ == 1)
            {
                fc.RFIDFeig.SelectMifare();
                fc.RFIDFeig.SetKeyMifare(2);
                if (fc.RFIDFeig.ReadMifare(2, 1, 0))
                {
                    strData = fc.RFIDFeig.BlockDataAScII;
                }
            }

            txtBox2.Text = strData;

            return isTrue;
        }

        /// <summary>
        /// Tag types 1, 3 and 7 run the same steps: read blocks "10" and "11" and join them as hex.
        /// Type 2 and any unlisted type leave txtBox2 untouched; the read handler has already
        /// cleared it.
        /// </summary>
        private bool ReadTagDataLF()
        {
            string strData = "";
            bool isTrue = false;
            string Data10, Data11;
            Data10 = "";
            Data11 = "";

            switch (fc.TagType)
            {
                case 1:
                    Data10 = fc.MyBTLF.ReadTagData(fc.TagType, "10");
                    Data11 = fc.MyBTLF.ReadTagData(fc.TagType, "11");

                    // Both blocks must return at least 8 characters. Otherwise strData stays
                    // empty, and the conversion below fills txtBox2 from an empty string.
                    if (Data10.Length >= 8 && Data11.Length >= 8)
                    {
                        strData = Data10 + Data11;
                        isTrue = true;
                    }

                    strData = fc.MyBTLF.HexToASCII(strData);
                    txtBox2.Text = strData;
                    break;
                case 3:
                    Data10 = fc.MyBTLF.ReadTagData(fc.TagType, "10");
                    Data11 = fc.MyBTLF.ReadTagData(fc.TagType, "11");

                    if (Data10.Length >= 8 && Data11.Length >= 8)
                    {
                        strData = Data10 + Data11;
                        isTrue = true;
                    }

                    strData = fc.MyBTLF.HexToASCII(strData);
                    txtBox2.Text = strData;
                    break;

                case 7:
                    Data10 = fc.MyBTLF.ReadTagData(fc.TagType, "10");
                    Data11 = fc.MyBTLF.ReadTagData(fc.TagType, "11");

                    if (Data10.Length >= 8 && Data11.Length >= 8)
                    {
                        strData = Data10 + Data11;
                        isTrue = true;
                    }

                    strData = fc.MyBTLF.HexToASCII(strData);
                    txtBox2.Text = strData;
                    break;

                // Type 2 reads nothing from the tag; WriteTagDataLF skips it as well.
                case 2:
                    break;
            }
            return isTrue;
        }

        /// <summary>
        /// Pads txtBox2 in place rather than a copy, so the database write that follows stores
        /// field 2 with the same trailing spaces. The method writes with the ISO command for
        /// transponder type 0 and the Mifare command for type 1, and returns true when ErrorID is
        /// zero.
        /// </summary>
        private bool WriteTagDataHFSyravo()
        {
            bool isTrue = false;
            string strTagData = string.Empty;
            int Block;
            int Length;

            Block = 10;
            Length = 2;

            // Pads short text to 8 characters; for example "ABC" gets 5 spaces, giving "ABC     ".
            // Text of 8 characters or more is left as it is.
            for (int i = txtBox2.Text.Length; i < 8; i++)
            {
                txtBox2.Text += " ";
            }

            strTagData = fc.RFID_HFSyravo.ASCIIToHex(txtBox2.Text);
            if (fc.HF_Transponder_Typ == 0)
            {
                fc.RFID_HFSyravo.WriteTagBlock_ISO(Block.ToString("X2"), Length.ToString("X2"), strTagData);
            }
            if (fc.HF_Transponder_Typ == 1)
            {
                fc.RFID_HFSyravo.WriteTagBlock_MIF(Block.ToString("X2"), Length.ToString("X2"), strTagData);
            }

            isTrue = fc.RFID_HFSyravo.ErrorID == 0;

            return isTrue;
        }

        /// <summary>
        /// HF_Reader_Typ 1 pads to 16 characters and writes one Mifare block. Any other type pads
        /// to 8 characters and writes them as hex from block 10 over 2 blocks, matching
        /// ReadTagDataHFFeig.
        /// </summary>
        private bool WriteTagDataHFFeig()
        {
            bool isTrue = false;

            string strTagData = string.Empty;
            int icount = 0;

            strTagData = txtBox2.Text;

            if (fc.HF_Reader_Typ == 1)
            {
                // Pads to 16 characters, one Mifare block of plain text.
                for (icount = strTagData.Length; icount <= 15; icount++)
                {
                    strTagData += " ";
                }

                // Text already longer than 16 characters skips the padding and fails this check,
                // so nothing is written and the method returns false.
                if (strTagData.Length == 16)
                {
                    fc.RFIDFeig.SelectMifare();
                    fc.RFIDFeig.SetKeyMifare(2);

                    isTrue = fc.RFIDFeig.WriteMifare(2, 1, strTagData, 0);
                }
            }
            else
            {
                for (icount = strTagData.Length; icount <= 7; icount++)
                {
                    strTagData += " ";
                }

                if (strTagData.Length == 8)
                {
                    isTrue = fc.RFIDFeig.WriteTagBlock(10, 2, fc.RFIDFeig.ASCIIToHex(strTagData), 0);
                }
            }

            return isTrue;
        }

        /// <summary>
        /// Pads to 8 characters and writes them as hex to the same location that ReadTagDataUHF
        /// reads from. Longer text fails the length check and returns false.
        /// </summary>
        private bool WriteTagDataUHF()
        {
            bool isTrue = false;

            string strTagData = string.Empty;
            int icount = 0;

            strTagData = txtBox2.Text;

            for (icount = strTagData.Length; icount <= 7; icount++)
            {
                strTagData += " ";
            }

            if (strTagData.Length == 8)
            {
                isTrue = fc.RFIDFeig.WriteTagBlock24_UHF(3, 4, fc.RFIDFeig.ASCIIToHex(strTagData), 0);
            }

            return isTrue;
        }

        /// <summary>
        /// Writes only when a tag is currently selected, for tag types 1, 3 and 7. The 8 padded
        /// characters are converted to hex and split across blocks "10" and "11".
        /// </summary>
        private bool WriteTagDataLF()
        {
            string strTagData = string.Empty;
            bool isTrue = false;

            string SBlockData10 = string.Empty;
            string SBlockData11 = string.Empty;
            int icount = 0;

            switch (fc.TagType)
            {
                case 1:
                    if (fc.MyBTLF.IsTagSelect)
                    {
                        strTagData = txtBox2.Text;

                        for (icount = strTagData.Length; icount <= 7; icount++)
                        {
                            strTagData += " ";
                        }
                        strTagData = fc.MyBTLF.ASCIIToHex(strTagData);

                        // The code expects exactly 16 characters after conversion; the first 8 go
                        // to block "10" and the last 8 to block "11". Any other length writes
                        // neither block.
                        if (strTagData.Length == 16)
                        {
                            SBlockData10 = fc.MyBTLF.WriteTagData(fc.TagType, "10", strTagData.Substring(0, 8));
                            SBlockData11 = fc.MyBTLF.WriteTagData(fc.TagType, "11", strTagData.Substring(8, 8));
                        }
                    }
                    break;

                case 3:
                    if (fc.MyBTLF.IsTagSelect)
                    {
                        strTagData = txtBox2.Text;

                        for (icount = strTagData.Length; icount <= 7; icount++)
                        {
                            strTagData += " ";
                        }

                        strTagData = fc.MyBTLF.ASCIIToHex(strTagData);
                        if (strTagData.Length == 16)
                        {
                            SBlockData10 = fc.MyBTLF.WriteTagData(fc.TagType, "10", strTagData.Substring(0, 8));
                            SBlockData11 = fc.MyBTLF.WriteTagData(fc.TagType, "11", strTagData.Substring(8, 8));
                        }
                    }
                    break;

                case 7:
                    if (fc.MyBTLF.IsTagSelect)
                    {
                        strTagData = txtBox2.Text;

                        for (icount = strTagData.Length; icount <= 7; icount++)
                        {
                            strTagData += " ";
                        }

                        strTagData = fc.MyBTLF.ASCIIToHex(strTagData);
                        if (strTagData.Length == 16)
                        {
                            SBlockData10 = fc.MyBTLF.WriteTagData(fc.TagType, "10", strTagData.Substring(0, 8));
                            SBlockData11 = fc.MyBTLF.WriteTagData(fc.TagType, "11", strTagData.Substring(8, 8));
                        }
                    }
                    break;

                case 2:
                    break;
            }

            // Success requires both block writes to answer "+". Skipped writes, type 2 and
            // unlisted types leave these strings empty and return false.
            isTrue = ((SBlockData10 == "+") && (SBlockData11 == "+"));

            return isTrue;
        }

		/// <summary>
		/// Saves the five box values under the tag ID. In "AddNew" mode a new row is inserted;
		/// otherwise the existing row is updated. It returns false when the connection does not
		/// open or when an edit finds no row, and true after Update.
		/// </summary>
		private bool WriteDataToDataBase(string TagNr)
		{
            bool isnew = false;
			DateTime thisDate = System.DateTime.Now;
			int Result = 0;
			bool isTrue = false;

			// DBStatus comes from the last read, so a Write that follows a read of a different tag
			// still uses the earlier tag's mode.
			isnew = (DBStatus == "AddNew");

			fc.CloseConnection();
			fc.OpenConnection();

			if (fc.conn_bar.State != ConnectionState.Open)
			{
				fc.CloseConnection();
				return isTrue;
			}

			fc.cmd_bar.CommandText = "SELECT * FROM tblDaten WHERE VarField1 = '" + EscapeSql(TagNr) + "'";
			fc.rs_bar.SelectCommand = fc.cmd_bar;
			SqlCeCommandBuilder scb_bar = new SqlCeCommandBuilder(fc.rs_bar);
			fc.rs_bar.InsertCommand = scb_bar.GetInsertCommand();
			// The update command is created from the builder's insert command, which keeps its
			// parameters. Its text is then replaced with UpdateSql plus a WHERE clause on the
			// escaped tag ID.
			fc.rs_bar.UpdateCommand = scb_bar.GetInsertCommand();
			fc.rs_bar.UpdateCommand.CommandText = UpdateSql +
				" WHERE ([VarField1] = '" + EscapeSql(TagNr) + "')";

			fc.ds_bar.Clear();
			Result = fc.rs_bar.Fill(fc.ds_bar, "tblDaten");

			// An edit whose row has disappeared since the read ends here with false. In add-new
			// mode Fill normally finds nothing, and the row is built fresh.
			if (isnew == false)
			{
				if (Result == 0)
				{
					fc.CloseConnection();
					return isTrue;
				}
			}

			// NewRow gives a detached row with the table's columns. For an edit it is replaced by
			// the filled row, so assigning fields marks that row as modified and Update issues the
			// UPDATE. For add-new the row only joins the table through Rows.Add below, which makes
			// Update issue the INSERT.
			DataRow dr = fc.ds_bar.Tables["tblDaten"].NewRow();
			if (isnew == false)
			{
				dr = fc.ds_bar.Tables["tblDaten"].Select("VarField1='" + EscapeSql(TagNr) + "'")[0];
			}

			// Field 5 is overwritten with the date and time of the save. In add-new mode the read
			// step had shown today's date alone.
			txtBox5.Text = thisDate.ToShortDateString() + " " + thisDate.ToShortTimeString();

			dr["VarField1"] = TagNr;
			dr["VarField2"] = txtBox2.Text;
			dr["VarField3"] = txtBox3.Text;
			dr["VarField4"] = txtBox4.Text;
			dr["VarField5"] = txtBox5.Text;

			if (isnew == true)
			{
				fc.ds_bar.Tables["tblDaten"].Rows.Add(dr);
			}

			// Sends the pending insert or update for tblDaten in one call.
			fc.rs_bar.Update(fc.ds_bar, "tblDaten");

			dr = null;
			scb_bar.Dispose();
			scb_bar = null;

			return true;
		}

		/// <summary>
		/// Runs the table lookup and records the mode for the next save. A miss also puts today's
		/// date in field 5; the save later overwrites it with the date and time.
		/// </summary>
		private void GetDataFromDatabase(string TagNr)
		{
			if (FindTAGInTable(TagNr) == false)
			{
				DBStatus = "AddNew";
				thisDate = System.DateTime.Today;
				txtBox5.Text = thisDate.ToShortDateString();
			}
			else
			{
				DBStatus = "Edit";
			}
		}

		/// <summary>
		/// Detects the tag again on the reader selected by Reader_Typ, writes field 2 to the tag,
		/// saves the row, clears the boxes and returns to the idle buttons. The database write runs
		/// without looking at the tag write's return value. A Reader_Typ outside 1 to 4 changes
		/// only the Write button.
		/// </summary>
		private void btWrite_Click(object sender, System.EventArgs e)
		{
			string TagNr = string.Empty;

			try
			{
				btWrite.Enabled = false;
				fc.SC(1);
				// For readers 2 to 4 the row key is the ID shown by the last read. Reader 1
				// replaces it with the ID from a fresh SelectTag.
				TagNr = txtBox1.Text;
				if (fc.Reader_Typ == 1)
				{
					TagNr = fc.MyBTLF.SelectTag(fc.TagType);
					if (fc.MyBTLF.IsTagSelect)
					{
						// The box clearing follows the database write because that write reads the
						// five box texts.
						WriteTagDataLF();
						WriteDataToDataBase(TagNr);

						ClearTextBoxes();
						TextBoxActive(false);
						ButtonActive(1);
						fc.PlaySound();
					}
					else
					{
						TextBoxActive(false);
						txtBox1.Text = "No Tag found";
						ButtonActive(1);
						lbInfo1.Text = "No " + lbInfo1.Text + " found";
						lbInfo1.Refresh();
					}
				}

				if (fc.Reader_Typ == 2)
				{
					if (fc.HF_Transponder_Typ == 0)
					{
						if (fc.RFID_HFSyravo.GetUID_ISO() == true)
						{
							// WriteTagDataHFSyravo pads txtBox2 itself, so the padded text is what
							// the next line stores.
							WriteTagDataHFSyravo();

							WriteDataToDataBase(TagNr);

							ClearTextBoxes();
							TextBoxActive(false);
							ButtonActive(1);
							fc.PlaySound();
						}
						else
						{
							TextBoxActive(false);
							txtBox1.Text = "No Tag found";
							ButtonActive(1);
							lbInfo1.Text = "No " + lbInfo1.Text + " found";
							lbInfo1.Refresh();
						}
					}
					if (fc.HF_Transponder_Typ == 1)
					{
						if (fc.RFID_HFSyravo.GetUID_MIF() == true)
						{

							WriteTagDataHFSyravo();

							WriteDataToDataBase(TagNr);

							ClearTextBoxes();
							TextBoxActive(false);
							ButtonActive(1);
							fc.PlaySound();
						}
						else
						{
							TextBoxActive(false);
							txtBox1.Text = "No Tag found";
							ButtonActive(1);
							lbInfo1.Text = "No " + lbInfo1.Text + " found";
							lbInfo1.Refresh();
						}
					}
				}

				if (fc.Reader_Typ == 3)
				{
					if (fc.RFIDFeig.GetUID_Repeat_UHF() == true)
					{

						WriteTagDataUHF();

						WriteDataToDataBase(TagNr);

						ClearTextBoxes();
						TextBoxActive(false);
						ButtonActive(1);

						fc.PlaySound();
					}
					else
					{
						TextBoxActive(false);
						txtBox1.Text = "No Tag found";
						ButtonActive(1);

						lbInfo1.Text = "No " + lbInfo1.Text + " found";
						lbInfo1.Refresh();
					}
				}
				if (fc.Reader_Typ == 4)
				{
					fc.RFIDFeig.CheckReaderCTS();

					if (fc.RFIDFeig.GetUID_Repeat_HF())
					{
						WriteTagDataHFFeig();

						WriteDataToDataBase(TagNr);

						ClearTextBoxes();
						TextBoxActive(false);
						ButtonActive(1);
						fc.PlaySound();
					}
					else
					{
						TextBoxActive(false);
						txtBox1.Text = "No Tag found";
						ButtonActive(1);

						lbInfo1.Text = "No " + lbInfo1.Text + " found";
						lbInfo1.Refresh();
					}
				}
			}
			finally
			{
				fc.SC(0);
			}
		}

		/// <summary>
		/// Clears the boxes and, when a tag is detected, shows its ID, switches to edit mode, reads
		/// field 2 from the tag and looks the ID up in tblDaten. The lookup must follow the tag
		/// read because it may overwrite txtBox2. When no tag is found, the form stays idle and
		/// shows "No Tag found".
		/// </summary>
		private void btReadTag_Click(object sender, System.EventArgs e)
		{
			string TagNr = string.Empty;
			try
			{
				fc.SC(1);

				ClearTextBoxes();

				// Each miss rewrites the label as "No <label> found". Resetting it from TagInfo
				// here stops those words from piling up on repeated misses.
				lbInfo1.Text = TagInfo;
				lbInfo1.Refresh();

				if (fc.Reader_Typ == 1)
				{
					TagNr = fc.MyBTLF.SelectTag(fc.TagType);
					if (fc.MyBTLF.IsTagSelect)
					{
						fc.PlaySound();

						TextBoxActive(true);
						txtBox1.Text = TagNr;
						ButtonActive(2);

						// The return value is ignored. A failed tag read simply leaves txtBox2
						// empty or holding the converted empty string.
						ReadTagDataLF();
						GetDataFromDatabase(TagNr);
						txtBox2.Focus();
					}
					else
					{
						TextBoxActive(false);
						txtBox1.Text = "No Tag found";
						ButtonActive(1);
						lbInfo1.Text = "No " + lbInfo1.Text + " found";
						lbInfo1.Refresh();
					}
				}

				if (fc.Reader_Typ == 2)
				{
					if (fc.HF_Transponder_Typ == 0)
					{
						if (fc.RFID_HFSyravo.GetUID_ISO() == true)
						{
							fc.PlaySound();
							TagNr = fc.RFID_HFSyravo.UIDRevNr_ISO;

							TextBoxActive(true);
							txtBox1.Text = TagNr;
							ButtonActive(2);

							ReadTagDataHFSyravo();
							GetDataFromDatabase(TagNr);
							txtBox2.Focus();
						}
						else
						{
							TextBoxActive(false);
							txtBox1.Text = "No Tag found";
							ButtonActive(1);
							lbInfo1.Text = "No " + lbInfo1.Text + " found";
							lbInfo1.Refresh();
						}
					}
					if (fc.HF_Transponder_Typ == 1)
					{
						if (fc.RFID_HFSyravo.GetUID_MIF() == true)
						{
							fc.PlaySound();
							TagNr = fc.RFID_HFSyravo.UIDRevNr_MIF;

							TextBoxActive(true);
							txtBox1.Text = TagNr;
							ButtonActive(2);

							ReadTagDataHFSyravo();
							GetDataFromDatabase(TagNr);
							txtBox2.Focus();
						}
						else
						{
							TextBoxActive(false);
							txtBox1.Text = "No Tag found";
							ButtonActive(1);
							lbInfo1.Text = "No " + lbInfo1.Text + " found";
							lbInfo1.Refresh();
						}
					}
				}
				if (fc.Reader_Typ == 3)
				{
					if (fc.RFIDFeig.GetUID_Repeat_UHF())
					{
						fc.PlaySound();
						TagNr = fc.RFIDFeig.UIDNr;

						TextBoxActive(true);
						txtBox1.Text = TagNr;

						ButtonActive(2);

						ReadTagDataUHF();
						GetDataFromDatabase(TagNr);
						txtBox2.Focus();
					}
					else
					{
						TextBoxActive(false);
						txtBox1.Text = "No Tag found";
						ButtonActive(1);

						lbInfo1.Text = "No " + lbInfo1.Text + " found";
                        lbInfo1.Refresh();
					}
				}
				if (fc.Reader_Typ == 4)
				{
					fc.RFIDFeig.CheckReaderCTS();
					if (fc.RFIDFeig.GetUID_Repeat_HF())
					{
						fc.PlaySound();
						TagNr = fc.RFIDFeig.UIDNr;

						TextBoxActive(true);
						txtBox1.Text = TagNr;

						ButtonActive(2);

						ReadTagDataHFFeig();
						GetDataFromDatabase(TagNr);
						txtBox2.Focus();
					}
					else
					{
						TextBoxActive(false);
						txtBox1.Text = "No Tag found";
						ButtonActive(1);

						lbInfo1.Text = "No " + lbInfo1.Text + " found";
						lbInfo1.Refresh();
					}
				}
			}
			finally
			{
				fc.SC(0);
			}
		}
		/// <summary>
		/// The connection is closed on every close path, including after a save, which leaves the
		/// connection open.
		/// </summary>
		private void frmRFIDData_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			fc.CloseConnection();
		}

		/// <summary>
		/// Starts with the buttons and the Data menu disabled, and moves to the idle state (Read
		/// enabled) only when the reader object for the current Reader_Typ reports active. With no
		/// active reader the form stays inert.
		/// </summary>
		private void frmRFIDData_Load(object sender, System.EventArgs e)
		{
			TextBoxActive(false);
			ButtonActive(0);
			if (fc.Reader_Typ == 1)
			{
				if (fc.MyBTLF.Active == true)
				{
					btReadTag.Enabled = true;
					btWrite.Enabled = false;
					btCancel.Enabled = false;
					ButtonActive(1);
				}
			}
			if (fc.Reader_Typ == 2)
			{
				if (fc.RFID_HFSyravo.Active == true)
				{
					btReadTag.Enabled = true;
					btWrite.Enabled = false;
					btCancel.Enabled = false;
					ButtonActive(1);
				}
			}
			if (fc.Reader_Typ == 3)
			{
				if (fc.RFIDFeig.IsActive == true)
				{
					btReadTag.Enabled = true;
					btWrite.Enabled = false;
					btCancel.Enabled = false;
					ButtonActive(1);
				}
			}

			if (fc.Reader_Typ == 4)
			{
				if (fc.RFIDFeig.IsActive == true)
				{
					btReadTag.Enabled = true;
					btWrite.Enabled = false;
					btCancel.Enabled = false;
					ButtonActive(1);
				}
			}
		}

		/// <summary>
		/// Mode 0 disables everything. Mode 1 is idle: only Read and the Data menu are enabled.
		/// Mode 2 is editing: Write and Cancel are on, Read is off, and the Data menu keeps its
		/// previous state. Mode 3 enables everything. Any other value changes nothing.
		/// </summary>
		private void ButtonActive(int Index)
		{
			switch (Index)
			{
				case 0:
					{
						btReadTag.Enabled = false;
						btCancel.Enabled = false;
						btWrite.Enabled = false;
						DataItem.Enabled = false;
						break;
					}
				case 1:
					{
						btReadTag.Enabled = true;
						btCancel.Enabled = false;
						btWrite.Enabled = false;
						DataItem.Enabled = true;
						break;
					}
				case 2:
					{
						btReadTag.Enabled = false;
						btCancel.Enabled = true;
						btWrite.Enabled = true;
						break;
					}
				case 3:
					{
						btReadTag.Enabled = true;
						btCancel.Enabled = true;
						btWrite.Enabled = true;
						DataItem.Enabled = true;
						break;
					}
			}
		}

		/// <summary>
		/// The ID and date boxes are also ReadOnly, so enabling them lets the user select their
		/// text but not edit it.
		/// </summary>
		private void TextBoxActive(bool Active)
		{
			txtBox1.Enabled = Active;
			txtBox2.Enabled = Active;
			txtBox3.Enabled = Active;
			txtBox4.Enabled = Active;
			txtBox5.Enabled = Active;
		}

		/// <summary>
		/// Abandons the edit without touching the tag or the table. DBStatus and the box contents
		/// remain until the next read clears them.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			fc.CloseConnection();
			TextBoxActive(false);
			ButtonActive(1);
		}

		private void ClearTextBoxes()
		{
			txtBox1.Text = "";
			txtBox2.Text = "";
			txtBox3.Text = "";
			txtBox4.Text = "";
			txtBox5.Text = "";
		}
	}
}
