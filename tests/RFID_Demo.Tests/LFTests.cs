/*
 * Tests the LF screen frmLF, opened after PickReader(1), against the firmware family that
 * PlugLFReader selects. Field("lf.txt", ...) sets the tag the reader reports as a type, a number
 * and an optional password. That lets a read find a tag, no tag, a tag of another type, or one
 * locked by a password. Writes go through txtData in four-character blocks and are checked by
 * reading back, either on the screen or directly through MyBTLF.
 */
using System.Linq;
using NUnit.Framework;

namespace RFID_Demo.Tests
{
    public class LFTests : Rig
    {
        private frmLF OpenLF()
        {
            PickReader(1);
            fc.btReader.PerformClick();
            return fc.FormLF;
        }

        [Test]
        public void Version_AndTagList_FollowTheFirmwareFamily()
        {
            frmLF Screen = OpenLF();
            // The first five characters of each entry, "Typ n", name the tag type, and the btrw-rw
            // family lists types 1, 3, 5 and 6.
            Assert.That(Lines(Screen.TagView).Select(Line => Line.Substring(0, 5)), Is.EqualTo(new[] { "Typ 1", "Typ 3", "Typ 5", "Typ 6" }));
            Screen.btGetVersion.PerformClick();
            Assert.That(Screen.lbReaderInfo.Text, Is.EqualTo("btrw-rw V1.00"));
            // The screen is disposed so that the next OpenLF builds a new one for the other
            // firmware.
            Screen.Dispose();

            PlugLFReader("btrw-ti");
            Screen = OpenLF();
            // btrw-ti lists types 0, 2 and 7 instead, so the tag list follows the firmware family.
            Assert.That(Lines(Screen.TagView).Select(Line => Line.Substring(0, 5)), Is.EqualTo(new[] { "Typ 0", "Typ 2", "Typ 7" }));
            Assert.That(Screen.lbReaderInfo.Text, Is.EqualTo("btrw-ti V1.00"));
        }

        [Test]
        public void ReadTransponder_ShowsTheTag_OrNoTransponder()
        {
            frmLF Screen = OpenLF();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("TAG-Nr. :0012345678"));
            Assert.That(fc.MyBTLF.IsTagSelect, Is.True);

            // With an empty field, the read reports error -1.
            Field("lf.txt", "");
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("[- 1 ] No Transponder selected"));

            // A type-1 tag is also refused with -1 while type 3 is selected, so the read checks
            // the tag type.
            Field("lf.txt", "1 0012345678");
            Screen.TagView.SelectedIndex = Screen.GetTagTypeIndex(3);
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("[- 1 ] No Transponder selected"), "a tag of another type");
        }

        [Test]
        public void ShowEvents_AddsWhatGoesToAndComesFromTheReader()
        {
            frmLF Screen = OpenLF();
            Screen.EventItem.PerformClick();
            Screen.btReadTransponder.PerformClick();
            // With events on, the list shows the SEL 1 command and the reader's answer before the
            // result. Turning events off and clearing the list leaves only the result.
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "> SEL 1", "< 0012345678", "TAG-Nr. :0012345678" }));

            Screen.EventItem.PerformClick();
            Screen.ClearItem.PerformClick();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "TAG-Nr. :0012345678" }));
        }

        [Test]
        public void Block_WrittenWithFourCharacters_ReadsBack_TwoAreRefused()
        {
            frmLF Screen = OpenLF();
            Screen.cbReadWriteBox.SelectedIndex = 1;
            // "AbC9" has four characters, and it reads back as hex 41 62 43 39, one byte per
            // character.
            Screen.txtData.Text = "AbC9";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Write OK"));

            // Two characters are refused, and the block keeps "AbC9", as the read that follows
            // shows.
            Screen.txtData.Text = "Ab";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Block length Error"));

            Screen.cbReadWriteBox.SelectedIndex = 0;
            Screen.btReadWriteData.PerformClick();
            Assert.That(Screen.txtData.Text, Is.EqualTo("AbC9"));
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Tag-Data(hex): 41624339"));
        }

        [Test]
        public void Hitag2Password_IsSentWithTheCommands()
        {
            // The tag needs password 4D494B52, so with the default password the read fails with
            // error -2.
            Field("lf.txt", "5 0055667788 4D494B52");
            frmLF Screen = OpenLF();
            Screen.TagView.SelectedIndex = Screen.GetTagTypeIndex(5);
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("[- 2 ] No Transponder selected"), "the default password");

            Answer(Dialog =>
            {
                frmPassword Password = (frmPassword)Dialog;
                Password.txtPassword1.Text = "4D494B52";
                Password.txtPassword2.Text = "4D494B52";
                Password.btOK.PerformClick();
            });
            // After the dialog's OK, the read goes out with the new password and finds the tag.
            Screen.Hitag2Item.PerformClick();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("TAG-Nr. :0055667788"));
        }

        [Test]
        public void DataScreen_ReadsAndWritesField2ThroughBlocks10And11()
        {
            frmLF Screen = OpenLF();
            // Type 1 is selected when the screen opens, and the data screen names it in lbInfo1.
            Assert.That(fc.TagType, Is.EqualTo(1));
            fc.btRFIDData.PerformClick();
            frmRFIDData Data = fc.FormRFIDData;
            Data.btReadTag.PerformClick();
            Assert.That(Data.lbInfo1.Text, Is.EqualTo("Typ 1 - HITAG S/HITAG 1 - RW"));
            Assert.That(Data.txtBox1.Text, Is.EqualTo("0012345678"));

            Data.txtBox2.Text = "Field 2!";
            Data.btWrite.PerformClick();
            // "Field 2!" has 8 characters and is split into two 4-character blocks: "Fiel" in
            // block 10 and "d 2!" in block 11.
            Assert.That(fc.MyBTLF.ReadTagData(1, "10"), Is.EqualTo(fc.MyBTLF.ASCIIToHex("Fiel")));
            Assert.That(fc.MyBTLF.ReadTagData(1, "11"), Is.EqualTo(fc.MyBTLF.ASCIIToHex("d 2!")));

            Data.btReadTag.PerformClick();
            Assert.That(Data.txtBox2.Text, Is.EqualTo("Field 2!"));
        }
    }
}
