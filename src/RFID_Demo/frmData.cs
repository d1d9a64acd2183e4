/*
 * Only lays out a title, a count label, a grid anchored on all four sides so it grows with the
 * window, and a Close button; it fills nothing itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace RFID_Demo
{
	/// <summary>
	/// Lists the records of tblDaten; the caller fills the grid and the count.
	/// </summary>
	public class frmData : Form
	{
		private frmMain fc;
		internal Label LabelI1;
		internal Label CountLabel1;
		internal DataGrid DataGrid1;
		internal Button btClose;
		private System.ComponentModel.IContainer components = null;

		public frmData(frmMain fc)
		{
			InitializeComponent();
			this.fc = fc;
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Vom Designer erzeugter Code

		protected override void Dispose(bool disposing)
		{
			// components is never created in InitializeComponent, so it stays null and only the
			// base Dispose runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.LabelI1 = new System.Windows.Forms.Label();
			this.CountLabel1 = new System.Windows.Forms.Label();
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LabelI1
			// 
			this.LabelI1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.LabelI1.Location = new System.Drawing.Point(5, 4);
			this.LabelI1.Name = "LabelI1";
			this.LabelI1.Size = new System.Drawing.Size(60, 20);
			this.LabelI1.Text = "Data:";
			// 
			// CountLabel1
			// 
			this.CountLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.CountLabel1.Location = new System.Drawing.Point(70, 4);
			this.CountLabel1.Name = "CountLabel1";
			this.CountLabel1.Size = new System.Drawing.Size(90, 20);
			this.CountLabel1.Text = "0";
			// 
			// DataGrid1
			// 
			this.DataGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.DataGrid1.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.DataGrid1.Location = new System.Drawing.Point(2, 28);
			this.DataGrid1.Name = "DataGrid1";
			this.DataGrid1.Size = new System.Drawing.Size(236, 240);
			this.DataGrid1.TabIndex = 1;
			// 
			// btClose
			// 
			this.btClose.BackColor = System.Drawing.Color.DarkOrange;
			this.btClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btClose.Location = new System.Drawing.Point(165, 2);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(72, 26);
			this.btClose.TabIndex = 2;
			this.btClose.Text = "Close";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// frmData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(240, 270);
			this.Controls.Add(this.LabelI1);
			this.Controls.Add(this.CountLabel1);
			this.Controls.Add(this.DataGrid1);
			this.Controls.Add(this.btClose);
			this.Name = "frmData";
			this.Text = "Data";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
