using System;
using System.Windows.Forms;

namespace RFID_Demo
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs the main form, and the application exits when it closes.
            Application.Run(new frmMain());
        }
    }
}
