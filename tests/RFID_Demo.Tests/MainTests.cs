/*
 * Tests the main form fc. It checks which reader is active at start, how PickReader switches
 * readers, and what lbReaderInfo then reports. It also runs the Feig screen's hide mode, which
 * keeps reading while hidden, types a tag number into the focused form once, and stops when the
 * notification is tapped.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace RFID_Demo.Tests
{
    public class MainTests : Rig
    {
        [Test]
        public void Start_ChecksTheReaderOfTheSettings()
        {
            // At start type 4 is chosen, and the Feig reader is already checked and active.
            Assert.That(fc.Reader_Typ, Is.EqualTo(4));
            Assert.That(fc.cbReaderTyp.Text, Is.EqualTo("4 - HF Reader (FEIG)"));
            Assert.That(fc.lbReaderInfo.Text, Is.EqualTo("Reader Type:31 / ID ISC.M02"));
            Assert.That(fc.RFIDFeig.IsActive, Is.True);
        }

        [Test]
        public void CheckReader_ReportsTheReaderThatAnswers_OrNone()
        {
            PickReader(1);
            Assert.That(fc.lbReaderInfo.Text, Is.EqualTo("LF: btrw-rw V1.00"));
            Assert.That(fc.MyBTLF.Active, Is.True);
            // Picking another reader closes the one that was checked before.
            Assert.That(fc.RFIDFeig.IsActive, Is.False, "the reader checked before is closed");

            // With COM1 moved away, the check finds no reader. The finally block moves the file
            // back even if the check throws, so later tests still find it.
            File.Move("COM1", "COM1.off");
            try
            {
                PickReader(1);
            }
            finally
            {
                File.Move("COM1.off", "COM1");
            }
            Assert.That(fc.lbReaderInfo.Text, Is.EqualTo("No Reader found"));
            Assert.That(fc.MyBTLF.Active, Is.False);

            PickReader(2);
            Assert.That(fc.lbReaderInfo.Text, Is.EqualTo("HF: HF-Reader V1.00"));
            Assert.That(fc.RFID_HFSyravo.Active, Is.True);
        }

        [Test]
        public void CheckReader_FeigReaderInfoDecidesUHFOrHF()
        {
            Field("feig-reader.txt", "UHF");
            // Picking 4 with UHF reader info turns Reader_Typ into 3 and the combo box into index
            // 2, so the reader's answer decides the type, not the pick.
            PickReader(4);
            Assert.That(fc.Reader_Typ, Is.EqualTo(3));
            Assert.That(fc.cbReaderTyp.SelectedIndex, Is.EqualTo(2));
            Assert.That(fc.lbReaderInfo.Text, Is.EqualTo("Reader Type:50 / ID ISC.MU02"));
        }

        [Test]
        public void AutoHide_ReadsThroughTheHiddenScreen_TypesTheNumberOnce_TapShowsAgain()
        {
            fc.btReader.PerformClick();
            frmHFFeig Screen = fc.FormHFFeig;
            Form Front = new Form();
            TextBox Typed = new TextBox();
            Typed.Multiline = true;
            Front.Controls.Add(Typed);
            Front.Show();

            // Menu item 3 hides both the screen and the main form and shows the tray icon.
            Screen.Menu.MenuItems[3].PerformClick();
            Assert.That(Screen.Visible, Is.False);
            Assert.That(fc.Visible, Is.False);
            Assert.That(fc.Tray1.Visible, Is.True);
            // WaitFor with a condition that is always false simply waits, here 300 ms, before
            // another form takes the focus.
            WaitFor(() => false, 300);
            Front.Activate();
            Typed.Focus();
            WaitFor(() => Form.ActiveForm == Front && Typed.Focused);

            WaitFor(() => Lines(Screen.ListBox1).Count(Line => Line == "TAG-Nr. :E004010087654321") >= 2);
            Assert.That(Lines(Screen.ListBox1).Count(Line => Line == "TAG-Nr. :E004010087654321"), Is.GreaterThanOrEqualTo(2), "two reads while hidden");
            // The tag is read at least twice while hidden but typed into the focused box only
            // once, followed by a new line.
            Assert.That(Typed.Text, Is.EqualTo("E004010087654321" + System.Environment.NewLine));

            // The notification is the open form whose single control shows the tray text, and
            // clicking it shows the program again.
            Form Notification = Application.OpenForms.Cast<Form>().Single(f => f.Controls.Count == 1 && f.Controls[0].Text == fc.Tray1.Text);
            ((Button)Notification.Controls[0]).PerformClick();
            Assert.That(fc.Tray1.Visible, Is.False);
            Assert.That(fc.Visible, Is.True);
            Assert.That(Screen.Visible, Is.True);
            int Reads = Screen.ListBox1.Items.Count;
            // After 1.5 seconds the item count is unchanged, so the timed reads stopped with the
            // tap. A direct ReadTransponder still reads, but it types nothing while the program is
            // shown.
            WaitFor(() => false, 1500);
            Assert.That(Screen.ListBox1.Items.Count, Is.EqualTo(Reads), "no read after the tap");
            Field("feig.txt", "03 E004010011111111");
            Screen.ReadTransponder();
            Assert.That(Lines(Screen.ListBox1), Has.Member("TAG-Nr. :E004010011111111"));
            Assert.That(Typed.Text, Is.EqualTo("E004010087654321" + System.Environment.NewLine), "nothing is typed while the program is shown");
        }
    }
}
