/*
 * Holds no state beyond its two text boxes, each capped at 8 characters, and one OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace RFID_Demo
{
	/// <summary>
	/// Asks for a tag password twice; the caller stores txtPassword1 when the dialog closes. OK
	/// closes only when both fields match.
	/// </summary>
	public class frmPassword : Form
	{
		private frmMain fc;
		internal Label lbTagInfo;
		internal Label Label1;
		internal Label Label2;
		internal Label lbInfo;
		internal TextBox txtPassword1;
		internal TextBox txtPassword2;
		internal Button btOK;
		private System.ComponentModel.IContainer components = null;

		public frmPassword(frmMain fc)
		{
			InitializeComponent();
			this.fc = fc;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// An exact comparison, case included: "ab12" and "AB12" differ, while two empty fields
			// match and close the dialog.
			if (txtPassword1.Text == txtPassword2.Text)
			{
				Close();
			}
			else
			{
				lbInfo.Text = "Passwords differ";
				// Focus goes to the confirmation field, so only it needs retyping; the first field
				// keeps its text.
				txtPassword2.Focus();
			}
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
			this.Label2 = new System.Windows.Forms.Label();
			this.lbInfo = new System.Windows.Forms.Label();
			this.txtPassword1 = new System.Windows.Forms.TextBox();
			this.txtPassword2 = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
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
			this.Label1.Text = "Password (8 digits Hex)";
			// 
			// txtPassword1
			// 
			this.txtPassword1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtPassword1.Location = new System.Drawing.Point(5, 52);
			this.txtPassword1.MaxLength = 8;
			this.txtPassword1.Name = "txtPassword1";
			this.txtPassword1.Size = new System.Drawing.Size(230, 23);
			this.txtPassword1.TabIndex = 1;
			// 
			// Label2
			// 
			this.Label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.Label2.Location = new System.Drawing.Point(5, 82);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(230, 20);
			this.Label2.Text = "Confirm password";
			// 
			// txtPassword2
			// 
			this.txtPassword2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtPassword2.Location = new System.Drawing.Point(5, 104);
			this.txtPassword2.MaxLength = 8;
			this.txtPassword2.Name = "txtPassword2";
			this.txtPassword2.Size = new System.Drawing.Size(230, 23);
			this.txtPassword2.TabIndex = 2;
			// 
			// btOK
			// 
			this.btOK.BackColor = System.Drawing.Color.DarkOrange;
			this.btOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btOK.Location = new System.Drawing.Point(5, 140);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(110, 26);
			this.btOK.TabIndex = 3;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// lbInfo
			// 
			this.lbInfo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbInfo.ForeColor = System.Drawing.Color.Red;
			this.lbInfo.Location = new System.Drawing.Point(5, 175);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(230, 20);
			// 
			// frmPassword
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(240, 200);
			this.Controls.Add(this.lbTagInfo);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtPassword1);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.txtPassword2);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.lbInfo);
			this.Name = "frmPassword";
			this.Text = "Password";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
