/*
 * Tests the two HF reader screens, frmHFFeig and frmHFSyravo, which fc.btReader opens, along with
 * the shared data screen frmRFIDData. Field rewrites what the reader reports before a click, so
 * one test can walk through a found tag, no tag and another tag type in turn. PickReader chooses
 * the reader type and must run before btReader opens a screen. Assertions read ListBox1 through
 * Lines, and for block work they also call the reader objects directly, bypassing the screen.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace RFID_Demo.Tests
{
    public class HFTests : Rig
    {
        /// <summary>
        /// There is no PickReader here, because the reader chosen at start is already the Feig,
        /// type 4.
        /// </summary>
        private frmHFFeig OpenFeig()
        {
            fc.btReader.PerformClick();
            return fc.FormHFFeig;
        }

        /// <summary>
        /// Index 2 selects the Syravo reader, which btReader then opens.
        /// </summary>
        private frmHFSyravo OpenSyravo()
        {
            PickReader(2);
            fc.btReader.PerformClick();
            return fc.FormHFSyravo;
        }

        [Test]
        public void Feig_ReadTransponder_ShowsTheTag_OrNoUIDWithTheErrorText()
        {
            frmHFFeig Screen = OpenFeig();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "Search...UID", "TAG-Nr. :E004010087654321", "ISO 15693" }));
            Assert.That(Screen.lbReaderInfo.Text, Is.EqualTo("Reader Type:31 / ID ISC.M02"));

            // An empty field means no tag, so "No UID found" is followed by the reader's error
            // code and text.
            Field("feig.txt", "");
            Screen.ListBox1.Items.Clear();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "Search...UID", "No UID found", "1/Reader: No Transponder selected" }));

            // Type byte 0A contains a hex letter, and the assertion checks that it still maps to a
            // tag name.
            Field("feig.txt", "0A 0123456789ABCDEF");
            Screen.ListBox1.Items.Clear();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "Search...UID", "TAG-Nr. :0123456789ABCDEF", "STMicroelectronics SR176" }), "a type byte with a hex letter");
        }

        [Test]
        public void Feig_ModemLines_OfThePort_CheckReaderRaisesThemAgain()
        {
            OpenFeig();
            // Order matters here. RTS is lowered first so that NotCTS reports the reader down, and
            // CheckReaderCTS must then bring CTS back on before SetOn.
            Assert.That(fc.RFIDFeig.GetRTS(), Does.StartWith("ON"));
            Assert.That(fc.RFIDFeig.SetRTS("OFF"), Is.True);
            Assert.That(fc.RFIDFeig.NotCTS(), Is.True, "the reader is down");
            Assert.That(fc.RFIDFeig.CheckReaderCTS(), Is.True);
            Assert.That(fc.RFIDFeig.GetCTS(), Does.StartWith("ON"));
            Assert.That(fc.RFIDFeig.SetOn(), Is.True);
        }

        [Test]
        public void Feig_Version_ListsTheReaderInfo()
        {
            frmHFFeig Screen = OpenFeig();
            Screen.btGetVersion.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "Software Revision:030500", "Hardware Type:= 0x00", "Reader Type:31 / ID ISC.M02", "Transponder Types:0019" }));
        }

        [Test]
        public void Feig_ShowEvents_AddsTheReaderTexts()
        {
            frmHFFeig Screen = OpenFeig();
            Screen.EventItem.PerformClick();
            Screen.btGetVersion.PerformClick();
            // With events on, the reader's status text "0/OK" comes before the version lines.
            Assert.That(Lines(Screen.ListBox1).First(), Is.EqualTo("0/OK"));
        }

        [Test]
        public void Feig_IsoBlock_WrittenThenRead_NeedsEightCharacters()
        {
            frmHFFeig Screen = OpenFeig();
            // In cbReadWriteBox, index 1 writes and index 0 reads. A block takes exactly eight
            // characters: "ABC" (3) is refused, "Block 10" (8) is written, and a read with an
            // empty box fills it back in.
            Screen.cbReadWriteBox.SelectedIndex = 1;
            Screen.txtData.Text = "ABC";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Error. Text need 8 digits Hex"));

            Screen.txtData.Text = "Block 10";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Write = OK"));

            Screen.cbReadWriteBox.SelectedIndex = 0;
            Screen.txtData.Text = "";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Screen.txtData.Text, Is.EqualTo("Block 10"));
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Read = OK"));

            // With no data, two blocks are written as zeros: 2 blocks of 4 bytes give 16 zero hex
            // digits.
            Assert.That(fc.RFIDFeig.WriteTagBlock(10, 2, "", 0), Is.True, "no data: two blocks of zeros");
            fc.RFIDFeig.ReadTagBlock(10, 2, 0);
            Assert.That(fc.RFIDFeig.BlockDataHex, Is.EqualTo("0000000000000000"));
        }

        [Test]
        public void Feig_MifareBlock_WrittenThenReadAsText()
        {
            // Type 04 makes the tag Mifare, selected as TagView index 1. A Mifare block holds 16
            // characters, so "0123456789ABCDEF" fills block 4 exactly.
            Field("feig.txt", "04 04A1B2C3D4E5F6");
            frmHFFeig Screen = OpenFeig();
            Screen.TagView.SelectedIndex = 1;
            Screen.NumBlock.Value = 4;
            Screen.cbReadWriteBox.SelectedIndex = 1;
            Screen.txtData.Text = "0123456789ABCDEF";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Write = OK"));

            Screen.cbReadWriteBox.SelectedIndex = 0;
            Screen.btReadWriteData.PerformClick();
            Assert.That(Screen.txtData.Text, Is.EqualTo("0123456789ABCDEF"));

            Screen.NumBlock.Value = 5;
            Screen.cbReadWriteBox.SelectedIndex = 1;
            Screen.txtData.Text = "Second block 5 !";
            Screen.btReadWriteData.PerformClick();
            // Reading two blocks from block 4 joins blocks 4 and 5 into one 32-character ASCII
            // string.
            Assert.That(fc.RFIDFeig.ReadMifare(4, 2, 0), Is.True);
            Assert.That(fc.RFIDFeig.BlockDataAScII, Is.EqualTo("0123456789ABCDEFSecond block 5 !"));
        }

        [Test]
        public void Feig_Uhf_EpcWritesPadShortData()
        {
            // "UHF" in the reader info makes the Feig a UHF reader, and tag type 84 carries a
            // 24-digit (96-bit) EPC.
            Field("feig-reader.txt", "UHF");
            Field("feig.txt", "84 300833B2DDD9014000000000");
            PickReader(3);
            Assert.That(fc.RFIDFeig.GetUID_UHF(), Is.True);
            // An EPC write with empty data still succeeds.
            Assert.That(fc.RFIDFeig.WriteEPC_UHF(3, 4, "", 0), Is.True);

            // This EPC has 32 digits (128 bits), and writing it back with empty data must not
            // throw.
            Field("feig.txt", "84 300833B2DDD90140000000000000ABCD");
            fc.RFIDFeig.GetUID_UHF();
            Assert.DoesNotThrow(() => fc.RFIDFeig.WriteTagEPC128(""));
        }

        [Test]
        public void Syravo_ReadTransponder_IsoMifareAndNoTag()
        {
            frmHFSyravo Screen = OpenSyravo();
            Screen.btReadTransponder.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("TAG-Nr. :E004010012345678"));
            Assert.That(Screen.lbReaderInfo.Text, Is.EqualTo("HF-Reader V1.00"));

            Screen.TagView.SelectedIndex = 1;
            Field("syravo.txt", "04 04A1B2C3D4E5F6");
            Screen.btReadTransponder.PerformClick();
            // The Syravo shows the 14-digit Mifare UID left-padded with zeros to 16 digits.
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("TAG-Nr. :0004A1B2C3D4E5F6"));

            Field("syravo.txt", "");
            Screen.TagView.SelectedIndex = 0;
            Screen.btReadTransponder.PerformClick();
            // With no tag, the Syravo list ends with its bracketed error code and text.
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("[ERR]:0001-No ISO 15693 found"));
        }

        [Test]
        public void Syravo_Version()
        {
            frmHFSyravo Screen = OpenSyravo();
            Screen.btGetVersion.PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "HF-Reader V1.00" }));
        }

        /// <summary>
        /// Each case gives a TagView index and a field line whose type matches it: 03 for ISO 15693
        /// at index 0, and 04 for Mifare at index 1.
        /// </summary>
        [TestCase(0, "03 E004010012345678")]
        [TestCase(1, "04 0011223344556677")]
        public void Syravo_Block_WrittenThenRead(int Transponder, string Tag)
        {
            Field("syravo.txt", Tag);
            frmHFSyravo Screen = OpenSyravo();
            Screen.TagView.SelectedIndex = Transponder;
            Screen.cbReadWriteBox.SelectedIndex = 1;
            Screen.txtData.Text = "Syravo";
            Screen.btReadWriteData.PerformClick();
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Write = OK"));

            Screen.cbReadWriteBox.SelectedIndex = 0;
            Screen.btReadWriteData.PerformClick();
            // "Syravo" has 6 characters and reads back padded with two spaces to 8.
            Assert.That(Screen.txtData.Text, Is.EqualTo("Syravo  "));
            Assert.That(Lines(Screen.ListBox1).Last(), Is.EqualTo("Read = OK"));
        }

        [Test]
        public void Syravo_ChangeHFReader_ChecksTheReaderAgain()
        {
            frmHFSyravo Screen = OpenSyravo();
            // The reader change shows a message box, and the callback closes it so the menu click
            // returns.
            Answer(Message => Message.Close());
            // This is menu 1, item 3. The list shows the reader being closed, found again and its
            // version read.
            Screen.Menu.MenuItems[1].MenuItems[3].PerformClick();
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "Close Reader", "Check HF-Reader", "HF-Reader found", "Check Version", "HF-Reader V1.00" }));
            Assert.That(fc.RFID_HFSyravo.Active, Is.True);
        }

        [Test]
        public void Syravo_ShowEvents_AddsWhatGoesToAndComesFromTheReader()
        {
            frmHFSyravo Screen = OpenSyravo();
            Screen.EventItem.PerformClick();
            Screen.btGetVersion.PerformClick();
            // ">" marks what goes to the reader and "<" what comes back, here the "sv" command and
            // the version it answers with.
            Assert.That(Lines(Screen.ListBox1), Is.EqualTo(new[] { "> sv", "< HF-Reader V1.00", "HF-Reader V1.00" }));
        }

        /// <summary>
        /// ReaderTyp 2 is the Syravo, 3 the UHF Feig and 4 the HF Feig. The second value sets
        /// HF_Reader_Typ, so the case for type 4 uses Mifare.
        /// </summary>
        [TestCase(2, 0)]
        [TestCase(3, 0)]
        [TestCase(4, 1)]
        public void DataScreen_ReadsWritesAndReadsBackField2(int ReaderTyp, int Mifare)
        {
            // Both Feig files are set even in the Syravo case, where the tag comes from the Syravo
            // instead.
            Field("feig-reader.txt", ReaderTyp == 3 ? "UHF" : "HF");
            Field("feig.txt", ReaderTyp == 3 ? "84 300833B2DDD9014000000000" : "04 04A1B2C3D4E5F6");
            PickReader(ReaderTyp);
            Assert.That(fc.Reader_Typ, Is.EqualTo(ReaderTyp));
            fc.HF_Reader_Typ = Mifare;
            fc.btRFIDData.PerformClick();
            frmRFIDData Data = fc.FormRFIDData;

            Data.btReadTag.PerformClick();
            string TagNr = Data.txtBox1.Text;
            // The tag number differs by reader: the Syravo's ISO tag, the 24-digit EPC, or the
            // Feig Mifare UID without padding.
            Assert.That(TagNr, Is.EqualTo(ReaderTyp == 2 ? "E004010012345678" : ReaderTyp == 3 ? "300833B2DDD9014000000000" : "04A1B2C3D4E5F6"));
            Data.txtBox2.Text = "Field2";
            Data.btWrite.PerformClick();
            // A successful write clears txtBox1, so the read after it shows the values came back
            // from the tag.
            Assert.That(Data.txtBox1.Text, Is.Empty, "written and cleared");

            Data.btReadTag.PerformClick();
            Assert.That(Data.txtBox1.Text, Is.EqualTo(TagNr));
            // TrimEnd drops any padding that the block read adds after "Field2".
            Assert.That(Data.txtBox2.Text.TrimEnd(), Is.EqualTo("Field2"));
        }
    }
}
