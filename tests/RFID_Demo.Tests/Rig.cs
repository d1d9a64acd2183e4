using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using RFID_Demo;

namespace RFID_Demo.Tests
{
    /// <summary>
    /// Each test starts a frmMain as the program does (made, then shown: its Load checks the
    /// reader of the settings), with the stand-ins' sample tags in the readers' fields and no
    /// database file. Run under stubs/run.sh, which serves the readers.
    /// </summary>
    public abstract class Rig
    {
        protected frmMain fc;
        private Process PluggedLF;

        [SetUp]
        public void StartProgram()
        {
            Field("lf.txt", "1 0012345678");
            Field("syravo.txt", "03 E004010012345678");
            Field("feig.txt", "03 E004010087654321");
            Field("feig-reader.txt", "HF");
            File.Delete("RFIDData.sdf");
            fc = new frmMain();
            fc.Show();
        }

        [TearDown]
        public void EndProgram()
        {
            fc.CloseReader(0);
            fc.CloseConnection();
            foreach (Form Open in Application.OpenForms.Cast<Form>().ToList())
            {
                Open.Dispose();
            }
            if (PluggedLF != null)
            {
                PluggedLF.Kill();
                PluggedLF.WaitForExit();
                File.Delete("COM1");
                File.Move("COM1.saved", "COM1");
            }
        }

        /// <summary>
        /// Puts a tag into a reader's field: the stand-ins read it from this file.
        /// </summary>
        protected static void Field(string Name, string Text)
        {
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("RFID_FIELD"), Name), Text);
        }

        /// <summary>
        /// Plugs another LF reader, of firmware Family, into the LF port of the settings (COM1).
        /// </summary>
        protected void PlugLFReader(string Family)
        {
            File.Move("COM1", "COM1.saved");
            PluggedLF = Process.Start("socat", "PTY,link=COM1,raw,echo=0 \"EXEC:" +
                Path.Combine(Environment.GetEnvironmentVariable("RFID_STUBS"), "serialreader") + " lf " + Family + "\",pty,raw,echo=0");
            WaitFor(() => File.Exists("COM1"));
        }

        /// <summary>
        /// Picks the reader type on the main window and checks it, as the user does.
        /// </summary>
        protected void PickReader(int ReaderTyp)
        {
            fc.cbReaderTyp.SelectedIndex = ReaderTyp - 1;
            fc.btCheckReader.PerformClick();
        }

        /// <summary>
        /// Answers the next modal window (a dialog or a message box) from a timer.
        /// </summary>
        protected static void Answer(Action<Form> Answering)
        {
            System.Windows.Forms.Timer Poll = new System.Windows.Forms.Timer();
            Poll.Interval = 200;
            Poll.Tick += delegate
            {
                Form Modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (Modal == null) return;
                Poll.Stop();
                Poll.Dispose();
                Answering(Modal);
            };
            Poll.Start();
        }

        protected static string[] Lines(ListBox List)
        {
            return List.Items.Cast<object>().Select(Item => Item.ToString()).ToArray();
        }

        protected static void WaitFor(Func<bool> Condition, int Milliseconds = 15000)
        {
            int End = Environment.TickCount + Milliseconds;
            while (!Condition() && Environment.TickCount < End)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
