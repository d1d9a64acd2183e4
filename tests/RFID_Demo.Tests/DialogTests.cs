/*
 * Drives the program's dialogs from the main form fc and its screens. Each dialog is answered in a
 * callback that is registered with Answer before the click that opens it. Values read inside the
 * callback are copied to locals and asserted after the click returns. Each test checks both what
 * the dialog shows and what its OK or Cancel leaves behind on the reader objects.
 */
using System.Data;
using System.Windows.Forms;
using NUnit.Framework;

namespace RFID_Demo.Tests
{
    public class DialogTests : Rig
    {
        [Test]
        public void DataMenu_ShowsTheCountAndTheRecords()
        {
            // Two rows go straight into tblDaten over the form's own command and connection, so
            // the data menu has something to count. The connection is closed again before the menu
            // is used.
            fc.OpenConnection();
            fc.cmd_bar.CommandText = "INSERT INTO tblDaten VALUES ('E004010000000001', 'first', '', '', '')";
            fc.cmd_bar.ExecuteNonQuery();
            fc.cmd_bar.CommandText = "INSERT INTO tblDaten VALUES ('E004010000000002', 'second', '', '', '')";
            fc.cmd_bar.ExecuteNonQuery();
            fc.CloseConnection();
            fc.btRFIDData.PerformClick();
            string Count = null, Label = null;
            DataTable Rows = null;
            // The callback captures the label texts and the grid source before btClose dismisses
            // the dialog, because after that click the dialog is gone.
            Answer(Dialog =>
            {
                frmData Data = (frmData)Dialog;
                Count = Data.CountLabel1.Text;
                Label = Data.LabelI1.Text;
                Rows = (DataTable)Data.DataGrid1.DataSource;
                Data.btClose.PerformClick();
            });

            fc.FormRFIDData.DataItem.PerformClick();

            Assert.That(Count, Is.EqualTo("2"));
            Assert.That(Label, Is.EqualTo("Data:"));
            Assert.That(Rows.Rows.Count, Is.EqualTo(2));
            // The second value of each insert lands in VarField2, and row 1 holds "second", so the
            // grid keeps the order of the inserts.
            Assert.That(Rows.Rows[1]["VarField2"], Is.EqualTo("second"));
        }

        [Test]
        public void MifareKey_OKStoresTheKeyThatTheReaderThenTakes_CancelKeepsIt()
        {
            // The field line gives tag type 04, a UID and the key the tag answers to. The dialog
            // starts at FFFFFFFFFFFF, so the later block read succeeds only if the key typed in
            // the dialog reached the reader.
            Field("feig.txt", "04 04A1B2C3D4E5F6 A0A1A2A3A4A5");
            fc.btReader.PerformClick();
            frmHFFeig Screen = fc.FormHFFeig;
            Screen.TagView.SelectedIndex = 1;
            string Shown = null;
            Answer(Dialog =>
            {
                frmMifareKey Key = (frmMifareKey)Dialog;
                Shown = Key.txtKey.Text + " " + Key.lbTagInfo.Text;
                Key.txtKey.Text = "A0A1A2A3A4A5";
                Key.btOK.PerformClick();
            });
            Screen.MifareItem.PerformClick();
            Assert.That(Shown, Is.EqualTo("FFFFFFFFFFFF ISO 14443 (Mifare) - RW"));
            Assert.That(fc.RFIDFeig.MifareKey, Is.EqualTo("A0A1A2A3A4A5"));

            Screen.NumBlock.Value = 4;
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Has.Member("Read = OK"), "the reader took the key");

            // Cancel with a different key must leave MifareKey as the earlier OK stored it.
            Answer(Dialog =>
            {
                frmMifareKey Key = (frmMifareKey)Dialog;
                Key.txtKey.Text = "000000000000";
                Key.btCancel.PerformClick();
            });
            Screen.MifareItem.PerformClick();
            Assert.That(fc.RFIDFeig.MifareKey, Is.EqualTo("A0A1A2A3A4A5"));
        }

        [Test]
        public void TitanPassword_AMatchingPairReachesTheReader_AMismatchIsRefused()
        {
            PlugLFReader("btrw-ti");
            Field("lf.txt", "7 0099887766 11223344");
            PickReader(1);
            fc.btReader.PerformClick();
            frmLF Screen = fc.FormLF;
            Screen.TagView.SelectedIndex = Screen.GetTagTypeIndex(7);
            string Refused = null;
            // One callback makes two OK clicks. The first, with passwords that differ in the last
            // digit, must leave the dialog open showing "Passwords differ". The second, with
            // matching entries, closes it.
            Answer(Dialog =>
            {
                frmPassword Password = (frmPassword)Dialog;
                Password.txtPassword1.Text = "11223344";
                Password.txtPassword2.Text = "11223345";
                Password.btOK.PerformClick();
                Refused = Password.Visible + " " + Password.lbInfo.Text;
                Password.txtPassword2.Text = "11223344";
                Password.btOK.PerformClick();
            });

            Screen.TitanPassItem.PerformClick();

            Assert.That(Refused, Is.EqualTo("True Passwords differ"));
            Assert.That(fc.MyBTLF.TitanPassword, Is.EqualTo("11223344"));
            // The field line's third value is the password the tag needs, so the tag number
            // appears only when 11223344 reached MyBTLF.
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Has.Member("TAG-Nr. :0099887766"));
        }
    }
}
