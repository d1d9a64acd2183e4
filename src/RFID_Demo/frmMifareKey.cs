/*
 * A small dialog whose only effect on the program is the key text it writes into the shared FEIG
 * reader object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace RFID_Demo
{
	/// <summary>
	/// Edits the Mifare key (12 hex digits). OK stores it in fc.RFIDFeig.MifareKey; leaving any
	/// other way keeps the key as it was.
	/// </summary>
	public class frmMifareKey : Form
	{
		private frmMain fc;
		internal Label lbTagInfo;
		internal Label Label1;
		internal TextBox txtKey;
		internal Button btOK;
		internal Button btCancel;
		private System.ComponentModel.IContainer components = null;

		public frmMifareKey(frmMain fc)
		{
			InitializeComponent();
			this.fc = fc;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// Stored exactly as typed: MaxLength caps it at 12 characters, and a shorter or empty
			// text is stored as it is.
			fc.RFIDFeig.MifareKey = txtKey.Text;
			Close();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Vom Designer erzeugter Code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lbTagInfo = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbTagInfo
			// 
			this.lbTagInfo.BackColor = System.Drawing.Color.DarkOrange;
			this.lbTagInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbTagInfo.ForeColor = System.Drawing.Color.White;
			this.lbTagInfo.Location = new System.Drawing.Point(1, 0);
			this.lbTagInfo.Name = "lbTagInfo";
			this.lbTagInfo.Size = new System.Drawing.Size(239, 17);
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.Label1.Location = new System.Drawing.Point(5, 30);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(230, 20);
			this.Label1.Text = "Key (12 digits Hex)";
			// 
			// txtKey
			// 
			this.txtKey.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtKey.Location = new System.Drawing.Point(5, 52);
			this.txtKey.MaxLength = 12;
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(230, 23);
			this.txtKey.TabIndex = 1;
			// 
			// btOK
			// 
			this.btOK.BackColor = System.Drawing.Color.DarkOrange;
			this.btOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btOK.Location = new System.Drawing.Point(5, 90);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(110, 26);
			this.btOK.TabIndex = 2;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.BackColor = System.Drawing.Color.DarkOrange;
			this.btCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btCancel.Location = new System.Drawing.Point(125, 90);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(110, 26);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// frmMifareKey
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(240, 130);
			this.Controls.Add(this.lbTagInfo);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.Name = "frmMifareKey";
			this.Text = "Mifare Key";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
