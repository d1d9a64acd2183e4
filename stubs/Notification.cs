// Stand-in for Microsoft.WindowsCE.Forms.Notification, CE's notification in the title bar, which
// has no build for this machine. Only the members this program calls: while Visible it shows a
// small window with its Text; clicking that window raises ResponseSubmitted.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public delegate void ResponseSubmittedEventHandler(object sender, ResponseSubmittedEventArgs e);

    public class ResponseSubmittedEventArgs : EventArgs
    {
        public string Response = "";
    }

    public class Notification
    {
        private Form Window;
        private Button Tap;

        public int InitialDuration;
        public event ResponseSubmittedEventHandler ResponseSubmitted;

        public Notification()
        {
            Window = new Form();
            Window.Text = "Notification";
            Window.FormBorderStyle = FormBorderStyle.None;
            Window.ShowInTaskbar = false;
            Window.TopMost = true;
            Window.StartPosition = FormStartPosition.Manual;
            Window.Location = new Point(0, 0);
            Window.ClientSize = new Size(240, 24);
            Tap = new Button();
            Tap.Dock = DockStyle.Fill;
            Tap.BackColor = Color.DarkOrange;
            Tap.Click += new EventHandler(Tap_Click);
            Window.Controls.Add(Tap);
        }

        public string Text
        {
            get { return Tap.Text; }
            set { Tap.Text = value; }
        }

        public bool Visible
        {
            get { return Window.Visible; }
            set { Window.Visible = value; }
        }

        private void Tap_Click(object sender, EventArgs e)
        {
            if (ResponseSubmitted != null)
            {
                ResponseSubmitted(this, new ResponseSubmittedEventArgs());
            }
        }
    }
}
