/*
 * Tests the column definition check, the record count and the generated value sequences. Each test
 * builds a definition window in a temporary folder, sets column values through the Form helpers
 * and refreshes the preview. It then reads the window's message list, count box or preview text.
 * Dispose removes the folder and the recorded dialogs after each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PlaData.Tests
{
    // The definition checks, the record count and the value sequences that the jobs rest on,
    // each through the main window's preview refresh.
    public class RuleTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a folder of its own.
        /// </summary>
        readonly string folder = Form.NewFolder();

        public void Dispose()
        {
            // Empties the recorded dialogs so that the Assert.Empty(Dialogs.Shown) checks in the
            // next test see only that test's dialogs.
            Dialogs.Shown.Clear();
            // Deletes recursively, because the definition window writes files into the folder.
            Directory.Delete(folder, true);
        }

        // The messages of the definition check for one column.
        List<string> Errors(int type, string length, string start, string end, string step = "1", string items = null, bool notNull = false, string unit = "")
        {
            // NotNull and the unit are set on the row before Form.Column fills the range, so the
            // check sees them all together when the preview refreshes.
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                DataTable dt = Form.Get<DataTable>(main, "dtData");
                dt.Rows[0]["NotNull"] = notNull;
                dt.Rows[0]["単位"] = unit;
                Form.Column(main, 0, type, length, start, end, step, items);
                Form.Call(main, "M_prevRealDisplay");
                // Only the message texts are returned, in the order the check listed them.
                return Form.Get<List<errMsg>>(main, "realErrorMessage").ConvertAll(e => e.message);
            }
        }

        // The preview's value lines for one column.
        string[] Values(int type, string length, string start, string end, string step, string unit = "")
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                // With the header off and optNasi on, each preview line holds just the column's
                // value.
                Form.Get<CheckBox>(main, "chkHeader").Checked = false;
                Form.Get<RadioButton>(main, "optNasi").Checked = true;
                Form.Get<DataTable>(main, "dtData").Rows[0]["単位"] = unit;
                Form.Column(main, 0, type, length, start, end, step);
                Form.Call(main, "M_prevRealDisplay");
                // TrimEnd drops the final line break, so splitting on CRLF leaves no empty last
                // entry.
                return Form.Get<string>(main, "prev").TrimEnd().Split(new[] { "\r\n" }, StringSplitOptions.None);
            }
        }

        [Fact]
        public void TextRangesMustMatchInLengthFormAndOrder()
        {
            // "001" against "05" breaks both length and form, and both messages are listed.
            Assert.Equal(new[] { "開始値と終了値の桁数が一致しません。", "開始値と終了値の形式が合っていません。" }, Errors(0, "3", "001", "05"));
            Assert.Equal(new[] { "開始値と終了値の大小関係が不正です。" }, Errors(0, "3", "009", "001"));
            Assert.Equal(new[] { "開始値と終了値の形式が合っていません。" }, Errors(0, "3", "A01", "B09"));
            Assert.Empty(Errors(0, "5", "AB001", "AB009"));
            // Text values step by whole numbers; a bad step is listed, and the check goes on.
            Assert.Equal(new[] { "増減値が不正です。数字を入力して下さい。" }, Errors(0, "3", "001", "005", "x"));
            // A fractional step is refused even when start and end are equal.
            Assert.Equal(new[] { "増減値が不正です。数字を入力して下さい。" }, Errors(0, "3", "ABC", "ABC", "1.5"));
            // Errors are collected into the list, and no dialog pops up.
            Assert.Empty(Dialogs.Shown);
        }

        [Fact]
        public void NumberRangesMustBeNumbersWithinTheLength()
        {
            Assert.StartsWith("型が一致しません。", Errors(10, "3", "1", "abc")[0]);
            // The end value 100 has three digits, more than the length of 2.
            Assert.Equal(new[] { "終了値の桁数が最大桁数を超えています。" }, Errors(10, "2", "1", "100"));
            Assert.Equal(new[] { "開始値と終了値の大小関係が不正です。" }, Errors(10, "3", "50", "10"));
        }

        [Fact]
        public void DateRangesMustBeDatesInTheColumnsForm()
        {
            // The end is written without slashes while the start has them, so the forms differ.
            Assert.StartsWith("終了値の形式が正しくありません。", Errors(27, "10", "2024/01/01", "20240105", unit: "3")[0]);
            // February 30 is not a real date, so it is reported as a type mismatch.
            Assert.StartsWith("型が一致しません。", Errors(27, "10", "2024/02/30", "2024/03/05", unit: "3")[0]);
            Assert.Empty(Errors(27, "10", "2024/01/01", "2024/01/05", unit: "3"));
            Assert.Equal(new[] { "増減値が不正です。数字を入力して下さい。" }, Errors(27, "10", "2024/01/01", "2024/01/05", "1.5", unit: "3"));
            Assert.Empty(Dialogs.Shown);
        }

        [Fact]
        public void NotNullColumnsNeedValuesWithoutNullItems()
        {
            // The empty line between a and b counts as a null item.
            Assert.Equal(new[] { "アイテム値にNullがあります。NotNull項目です。" }, Errors(0, "3", "", "", "", "a\r\n\r\nb", true));
            Assert.Equal(new[] { "範囲かアイテムを設定して下さい。NotNull項目です。" }, Errors(0, "3", "", "", "", null, true));
            Assert.Empty(Errors(0, "3", "", "", "", "a\r\n\r\nb", false));
            // Item "abc" has three characters against a length of 2.
            Assert.Equal(new[] { "アイテムの桁数が最大桁数を超えています。" }, Errors(0, "2", "", "", "", "abc"));
        }

        [Fact]
        public void RecordCountIsTheLongestColumnOrTheProductOfPatterns()
        {
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                // 001 to 005 with step 2 gives 1, 3 and 5, which is three values. The items give
                // two, so the longest column sets the count to 3.
                Form.Column(main, 0, 10, "3", "001", "005", "2");
                Form.Column(main, 1, 0, "1", items: "a\r\nb");
                TextBox count = Form.Get<TextBox>(main, "txtLineCount");
                Assert.Equal("3", count.Text);

                // パターン出力 and 全パターン chosen by the user, coming from a grid cell.
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                // An open grid edit followed by focus moving to the combo box reproduces the
                // user's path. The checkbox must still become enabled.
                grid.CurrentCell = grid["列名", 0];
                grid.BeginEdit(true);
                ComboBox mode = Form.Get<ComboBox>(main, "cmbOutMode");
                main.ActiveControl = mode;
                mode.SelectedIndex = 1;
                CheckBox all = Form.Get<CheckBox>(main, "chkAllPattern");
                Assert.True(all.Enabled);
                main.ActiveControl = all;
                all.Checked = true;
                // With every pattern, the count is the product 3 × 2 = 6.
                Assert.Equal("6", count.Text);

                // In the set-pattern mode only the pattern-key columns are combined.
                all.Checked = false;
                Assert.True(Form.Get<RadioButton>(main, "optSetP").Checked);
                Form.Get<DataTable>(main, "dtData").Rows[1]["ﾊﾟﾀｰﾝKey"] = "True";
                // The count is recomputed explicitly after the key flag is set on the table.
                Form.Call(main, "S_setLineCountDisplay");
                // Only column 1, with its two items, is a key, so the count is 2.
                Assert.Equal("2", count.Text);
            }
        }

        [Fact]
        public void PatternOutputMakesEveryCombination()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Get<CheckBox>(main, "chkHeader").Checked = false;
                Form.Get<RadioButton>(main, "optNasi").Checked = true;
                Form.Column(main, 0, 0, "1", items: "a\r\nb");
                Form.Column(main, 1, 10, "1", "1", "3", "1");
                Form.Get<RadioButton>(main, "optPattern").Checked = true;
                Form.Call(main, "S_setOutMode");
                Form.Call(main, "M_prevRealDisplay");
                string[] lines = Form.Get<string>(main, "prev").TrimEnd().Split(new[] { "\r\n" }, StringSplitOptions.None);
                // The lines are sorted because only the set of combinations is asserted, not their
                // order.
                Array.Sort(lines);
                Assert.Equal(new[] { "a,1", "a,2", "a,3", "b,1", "b,2", "b,3" }, lines);
            }
        }

        [Fact]
        public void RangesStepThroughTextNumbersAndDates()
        {
            Assert.Equal(new[] { "AB001", "AB003", "AB005" }, Values(0, "5", "AB001", "AB005", "2"));
            // A negative step counts down, 10, 7, 4, and each value is zero-padded to length 3.
            Assert.Equal(new[] { "010", "007", "004" }, Values(10, "3", "10", "4", "-3"));
            // With unit "3" the dates step by day across a month end. With unit "2", in the next
            // line, they step by month.
            Assert.Equal(new[] { "2024/01/31", "2024/02/01", "2024/02/02" }, Values(27, "10", "2024/01/31", "2024/02/02", "1", "3"));
            Assert.Equal(new[] { "2024/01/01", "2024/02/01", "2024/03/01" }, Values(27, "10", "2024/01/01", "2024/03/01", "1", "2"));
        }
    }
}
