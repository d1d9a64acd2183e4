/*
 * Drives the data screen only through its buttons, then checks both what its text boxes show and
 * the rows in tblDaten. The first test walks through one tag: a first read and save inserts it, a
 * second read shows the stored fields, and a further save updates the same row. The second test
 * checks that Cancel neither writes nor leaves the write button enabled.
 */
using System;
using NUnit.Framework;

namespace RFID_Demo.Tests
{
    public class DataTests : Rig
    {
        private frmRFIDData Data;

        private void OpenDataScreen()
        {
            fc.btRFIDData.PerformClick();
            // The screen that the button has just created or reused.
            Data = fc.FormRFIDData;
        }

        private string Stored(string Column)
        {
            // Closing and reopening means the check never depends on whether the screen left the
            // connection open.
            fc.CloseConnection();
            fc.OpenConnection();
            // The row count comes first, so "1:three" proves a single row as well as its value;
            // with no rows the NULL column makes the result NULL, which ToString gives as an empty
            // string.
            fc.cmd_bar.CommandText = "SELECT COUNT(*) || ':' || " + Column + " FROM tblDaten";
            string Value = fc.cmd_bar.ExecuteScalar().ToString();
            fc.CloseConnection();
            return Value;
        }

        [Test]
        public void NewTag_IsInsertedWithTodaysDate_ReadAgainShowsItsFields_AnEditUpdatesIt()
        {
            OpenDataScreen();
            Data.btReadTag.PerformClick();
            Assert.That(Data.lbInfo1.Text, Is.EqualTo("ISO 15693"));
            Assert.That(Data.txtBox1.Text, Is.EqualTo("E004010087654321"));
            Assert.That(Data.txtBox5.Text, Is.EqualTo(DateTime.Today.ToShortDateString()));
            Data.txtBox3.Text = "three";
            Data.txtBox4.Text = "four";
            Data.btWrite.PerformClick();
            Assert.That(Stored("VarField1 || VarField3 || VarField4"), Is.EqualTo("1:E004010087654321threefour"));
            // The stored value holds the date followed by a space and the time of the save.
            Assert.That(Stored("VarField5"), Does.StartWith("1:" + DateTime.Today.ToShortDateString() + " "), "the date and time of the save");

            Data.btReadTag.PerformClick();
            Assert.That(Data.txtBox3.Text, Is.EqualTo("three"));
            Assert.That(Data.txtBox4.Text, Is.EqualTo("four"));
            // The box shows the whole stored VarField5, time included, not just today's date.
            Assert.That("1:" + Data.txtBox5.Text, Is.EqualTo(Stored("VarField5")));
            Data.txtBox3.Text = "three, edited";
            Data.btWrite.PerformClick();
            // Still "1:" after the second save, so the edit updated the row rather than adding
            // another.
            Assert.That(Stored("VarField3"), Is.EqualTo("1:three, edited"));
        }

        [Test]
        public void Cancel_LeavesTheRecordUnchanged()
        {
            OpenDataScreen();
            Data.btReadTag.PerformClick();
            Data.txtBox3.Text = "three";
            Data.btWrite.PerformClick();

            Data.btReadTag.PerformClick();
            Data.txtBox3.Text = "changed";
            Data.btCancel.PerformClick();
            // After Cancel, writing is disabled again and the stored row keeps its earlier text.
            Assert.That(Data.btWrite.Enabled, Is.False);
            Assert.That(Stored("VarField3"), Is.EqualTo("1:three"));
            Data.btReadTag.PerformClick();
            Assert.That(Data.txtBox3.Text, Is.EqualTo("three"));
        }
    }
}
