/*
 * Drives the item and range dialog flows of the main window end to end. Each test registers
 * handlers with Dialogs.On for the dialogs it expects and triggers a main-window handler through
 * Form.Call. It then inspects the main window's dtData table and preview string. The constructor
 * builds a two-column definition in the folder from Form.NewFolder, whose columns appear as
 * Column1 and Column2 in the preview. Dispose deletes that folder and requires Dialogs.Shown to be
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PlaData.Tests
{
    public class ItemDialogTests : IDisposable
    {
        readonly string folder = Form.NewFolder();
        readonly Fmain main;

        public ItemDialogTests()
        {
            main = Form.NewDefinition(folder, 2);
            Form.Column(main, 0, 10, "3");
            Form.Column(main, 1, 0, "2");
        }

        public void Dispose()
        {
            // The snapshot is taken before cleanup, and the assertion comes last, so the folder is
            // deleted even when the check fails.
            var shown = new List<string>(Dialogs.Shown);
            main.Dispose();
            Directory.Delete(folder, true);
            Assert.Empty(shown);
        }

        DataTable Data()
        {
            return Form.Get<DataTable>(main, "dtData");
        }

        // The range that a user types into the dialog's first row.
        static void EnterRange(Fitem item)
        {
            // Start 001, end 005, step 2. The tests expect this to come back as the joined text
            // 001～005, with the first and last values in the preview.
            item.dtData.Rows[0]["開始値"] = "001";
            item.dtData.Rows[0]["終了値"] = "005";
            item.dtData.Rows[0]["増減"] = "2";
        }

        [Fact]
        public void RangesEnteredAndConfirmedComeBackToTheMainWindow()
        {
            Dialogs.On<Fitem>(item =>
            {
                EnterRange(item);
                Form.Call(item, "btnOK_Click", item, EventArgs.Empty);
            });
            Form.Call(main, "btnHaniItem_Click", main, EventArgs.Empty);

            Assert.Equal("001～005", Data().Rows[0]["指定値"]);
            Assert.Equal("3", Form.Get<TextBox>(main, "txtLineCount").Text);
            Assert.StartsWith("\"Column1\",\"Column2\"\r\n\"001\",", Form.Get<string>(main, "prev"));
            Assert.Contains("\"005\",", Form.Get<string>(main, "prev"));
        }

        [Fact]
        public void DoubleClickedSetValueOpensTheDialogForThatColumn()
        {
            string title = null;
            Dialogs.On<Fitem>(item =>
            {
                title = item.Text;
                EnterRange(item);
                Form.Call(item, "btnOK_Click", item, EventArgs.Empty);
            });
            DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
            // Passes the 指定値 column index and row 0, so the dialog opens for the first definition
            // column, as the expected title with Column1 shows.
            Form.Call(main, "grdTableLayout_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["指定値"].Index, 0));
            Assert.Equal("アイテム・範囲指定　Column1", title);
            Assert.Equal("001～005", Data().Rows[0]["指定値"]);
        }

        [Fact]
        public void CancelKeepsTheOldRanges()
        {
            Dialogs.On<Fitem>(item =>
            {
                EnterRange(item);
                Form.Call(item, "btnCancel_Click", item, EventArgs.Empty);
            });
            Form.Call(main, "btnHaniItem_Click", main, EventArgs.Empty);

            // After cancel, both the start value and the joined text are still empty, as they were
            // before the dialog opened.
            Assert.Equal("", Data().Rows[0]["開始値"]);
            Assert.Equal("", Data().Rows[0]["指定値"]);
        }

        [Fact]
        public void PatternKeysAreShownAndClickedInTheDialog()
        {
            // Row 1 starts as the string "True". The dialog's cell is expected to report the bool
            // true, and after the click row 0 comes back as the string "True".
            Data().Rows[1]["ﾊﾟﾀｰﾝKey"] = "True";
            object shown = null;
            Dialogs.On<Fitem>(item =>
            {
                DataGridView grid = Form.Get<DataGridView>(item, "grdTableLayout");
                shown = grid["ﾊﾟﾀｰﾝKey", 1].FormattedValue;
                Form.Click(grid, "ﾊﾟﾀｰﾝKey", 0);
                Form.Click(grid, "開始値", 1);
                Form.Call(item, "btnOK_Click", item, EventArgs.Empty);
            });
            Form.Call(main, "btnHaniItem_Click", main, EventArgs.Empty);
            Assert.Equal(true, shown);
            Assert.Equal("True", Data().Rows[0]["ﾊﾟﾀｰﾝKey"]);
        }

        [Fact]
        public void ClosingWithChangesAsksWhetherToKeepThem()
        {
            // Discard (2) runs before apply (1) because both passes share one main window. Once
            // apply has stored 001, a later discard pass could no longer expect an empty start
            // value.
            foreach (int mode in new[] { 2, 1 })
            {
                // btnMode1 and btnMode2 are the names Fchoice gives its choice buttons, and
                // PerformClick sets Mode from the button's Tag.
                Dialogs.On<Fitemck>(confirm => ((Button)confirm.Controls["btnMode" + mode]).PerformClick());
                Dialogs.On<Fitem>(item =>
                {
                    EnterRange(item);
                    item.Close();
                });
                Form.Call(main, "btnHaniItem_Click", main, EventArgs.Empty);
                Assert.Equal(mode == 1 ? "001" : "", Data().Rows[0]["開始値"]);
            }
        }

        [Fact]
        public void ClearChoiceEmptiesItemsRangesOrBoth()
        {
            Data().Rows[0]["開始値"] = "001";
            Data().Rows[0]["終了値"] = "005";
            Data().Rows[1]["ﾊﾟﾀｰﾝ"] = "a\r\nb";
            Data().Rows[1]["アイテム"] = "a,b";
            // btnMode1 is the items choice, so only row 1's pattern is cleared and row 0's range
            // survives, as the assertions inside the dialog check.
            Dialogs.On<Fclear>(clear => ((Button)clear.Controls["btnMode1"]).PerformClick());
            Dialogs.On<Fitem>(item =>
            {
                Form.Call(item, "btnItemClear_Click", item, EventArgs.Empty);
                Assert.Equal("", item.dtData.Rows[1]["ﾊﾟﾀｰﾝ"]);
                Assert.Equal("001", item.dtData.Rows[0]["開始値"]);
                Form.Call(item, "btnOK_Click", item, EventArgs.Empty);
            });
            Form.Call(main, "btnHaniItem_Click", main, EventArgs.Empty);
            Assert.Equal("", Data().Rows[1]["アイテム"]);
        }

        [Fact]
        public void ItemsEnteredFromTheButtonColumnAreShownAndWritten()
        {
            Dialogs.On<Fpattern>(pattern =>
            {
                Assert.Equal("", Form.Get<TextBox>(pattern, "txtCollection").Text);
                // Three CRLF-separated lines are expected back in the main window as the
                // comma-joined a,b,c.
                Form.Get<TextBox>(pattern, "txtCollection").Text = "a\r\nb\r\nc";
                Form.Call(pattern, "btnOK_Click", pattern, EventArgs.Empty);
            });
            DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
            // The column named with a single space is the button column; row 1 is the second
            // definition column.
            Form.Call(main, "grdTableLayout_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns[" "].Index, 1));

            Assert.Equal("a,b,c", Data().Rows[1]["アイテム"]);
            Assert.Equal("3", Form.Get<TextBox>(main, "txtLineCount").Text);
            Assert.EndsWith(",\"c\"\r\n", Form.Get<string>(main, "prev"));
        }

        [Fact]
        public void CancelledItemEntryKeepsTheOldItems()
        {
            Form.Column(main, 1, 1, "2", items: "x");
            Dialogs.On<Fpattern>(pattern =>
            {
                // A full-width text column starts the entry with the IME on.
                Assert.Equal(ImeMode.On, Form.Get<TextBox>(pattern, "txtCollection").ImeMode);
                Form.Get<TextBox>(pattern, "txtCollection").Text = "changed";
                // Fpattern's cancel never copies the text box into Collection, so the stored
                // pattern stays x.
                Form.Call(pattern, "btnCancel_Click", pattern, EventArgs.Empty);
            });
            DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
            Form.Call(main, "grdTableLayout_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns[" "].Index, 1));
            Assert.Equal("x", Data().Rows[1]["ﾊﾟﾀｰﾝ"]);
        }
    }
}
