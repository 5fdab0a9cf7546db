/*
 * Tests that drive a real main window (Fmain) through the reflection helpers in Form. Each test
 * builds a definition in its own temporary folder, changes rows with Form.Column or with simulated
 * cell edits and clicks, and calls the window's private handlers by name. It then checks dtData,
 * the grid, the preview string or the written files. The Dialogs timer answers every message box
 * and records its text. Tests drain that record with Shown(), and Dispose fails any test that
 * leaves a message unchecked. Dialogs state is static, so these tests rely on the assembly's
 * disabled parallelization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PlaData.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a fresh folder from the field
    /// initializer and runs Dispose when it ends, even after a failed assertion.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Created before the constructor body runs; it serves as the window's appPath, so
        /// Option.ini lands here, as do any definition or output files a test writes.
        /// </summary>
        readonly string folder = Form.NewFolder();

        /// <summary>
        /// Reports every message the test showed but never drained with Shown(). Because the
        /// assertion runs inside Dispose, its failure is reported against the test that left the
        /// message.
        /// </summary>
        public void Dispose()
        {
            // The list is copied first so that Dialogs.Shown can be emptied before the assertion;
            // otherwise a failure would leave stale messages for the next test's checks.
            var shown = new List<string>(Dialogs.Shown);
            Dialogs.Shown.Clear();
            // The recursive delete runs before the assertion, so the folder is removed even when
            // unexpected messages make Dispose throw.
            Directory.Delete(folder, true);
            Assert.Empty(shown);
        }

        /// <summary>
        /// Returns the private table that holds one row per defined column; tests read stored
        /// values here, where the grid would give display text.
        /// </summary>
        DataTable Data(Fmain main)
        {
            return Form.Get<DataTable>(main, "dtData");
        }

        // The messages that the program showed since the last call.
        static List<string> Shown()
        {
            // Same copy-then-clear as Dispose: the returned list holds, in order, only the
            // messages shown since the previous drain. Tests therefore compare whole lists, and a
            // second call straight after returns an empty list.
            var shown = new List<string>(Dialogs.Shown);
            Dialogs.Shown.Clear();
            return shown;
        }

        [Fact]
        public void AutoCreateMakesNumberedTextColumns()
        {
            // Three auto-created columns are named Column1 to Column3, and each gets the default
            // type and length, which the combined display column shows as 半(10).
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                DataTable dt = Data(main);
                Assert.Equal(3, dt.Rows.Count);
                Assert.Equal("Column3", dt.Rows[2]["列名"]);
                Assert.Equal("半(10)", dt.Rows[0]["データタイプ (桁数)"]);
                // The grid shows the same name as the table, so auto-create has filled the grid by
                // the time NewDefinition returns.
                Assert.Equal("Column3", Form.Get<DataGridView>(main, "grdTableLayout")["列名", 2].Value);
            }
        }

        [Fact]
        public void NewDefinitionEmptiesTheGrid()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                // This confirmation is answered Yes by default, so the handler goes ahead and
                // drops the definition.
                Form.Call(main, "btnNew_Click", main, EventArgs.Empty);
                Assert.Equal(new[] { "現在の定義情報は破棄されます。よろしいですか？" }, Shown());
                Assert.Equal(0, Data(main).Rows.Count);
                // The table is empty, but the grid keeps one blank row for typing a new column;
                // every grid count below is one more than the table's row count.
                Assert.Equal(1, Form.Get<DataGridView>(main, "grdTableLayout").Rows.Count);
            }
        }

        [Fact]
        public void DataTypeChosenInTheComboIsStoredAsItsCode()
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                Assert.Equal("テキスト型 [半]", grid["データタイプ", 0].FormattedValue);
                // A combo edit is only committed when the cell is current, its editor is open and
                // the cell is flagged dirty before EndEdit.
                grid.CurrentCell = grid["データタイプ", 0];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedIndex = 3;
                grid.NotifyCurrentCellDirty(true);
                Assert.True(grid.EndEdit());
                // Index 3 of the list stores code 10 in the table while the cell shows the list
                // text, so the stored code and the shown text come from different members of the
                // combo.
                Assert.Equal(10, Data(main).Rows[0]["データタイプ"]);
                Assert.Equal("数値型 [ゼロ埋め]", grid["データタイプ", 0].FormattedValue);
            }
        }

        [Fact]
        public void EditedNameIsCheckedWhenTheCellIsLeft()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                grid.CurrentCell = grid["列名", 1];
                grid.BeginEdit(true);
                // The name is typed into the open editor as a user would type it; moving
                // CurrentCell to another cell below ends the edit and runs the cell checks.
                grid.EditingControl.Text = "Column1";
                grid.NotifyCurrentCellDirty(true);
                grid.CurrentCell = grid["桁数", 1];
                // A duplicate name is kept in the table rather than refused; it only adds an entry
                // to realErrorMessage.
                Assert.Equal("Column1", Data(main).Rows[1]["列名"]);
                Assert.Equal("列名が重複しています。", Form.Get<List<errMsg>>(main, "realErrorMessage")[0].message);
            }
        }

        [Fact]
        public void NameTypedIntoTheEmptyLastRowAddsOneColumn()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                // Entered and left untouched, the empty row adds nothing; without a type it takes no length.
                Form.Click(grid, "桁数", 2);
                // With two rows, index 2 is the blank typing row. It has no type yet, so the digit
                // is swallowed (Handled is true).
                var digit = new KeyPressEventArgs('5');
                Form.Call(main, "grdTableLayoutTextBox_KeyPress", grid, digit);
                Assert.True(digit.Handled);
                // Leaving the untouched blank row must not turn it into a table row.
                Form.Click(grid, "列名", 0);
                Assert.Equal(2, Data(main).Rows.Count);

                // A ticked key or a typed name adds one column each.
                Form.Click(grid, "Key", 2);
                // Clicking away from row 2 commits the ticked key, which makes row 2 a real table
                // row and opens a new blank row 3.
                Form.Click(grid, "列名", 0);
                // Clicking a text cell opens its editor, so EditingControl is set before its text
                // is written.
                Form.Click(grid, "列名", 3);
                grid.EditingControl.Text = "Extra";
                Form.Click(grid, "列名", 0);
                Assert.Equal(4, Data(main).Rows.Count);
                Assert.Equal(true, Data(main).Rows[2]["Key"]);
                Assert.Equal("Extra", Data(main).Rows[3]["列名"]);
                // Four table rows plus the single blank typing row.
                Assert.Equal(5, grid.Rows.Count);
            }
        }

        [Fact]
        public void CellChecksRefuseBadLengthsAndKeys()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                // Row 1 becomes type 27 with an empty length; the key check further down uses this
                // row.
                Form.Column(main, 1, 27, "");
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                int keta = grid.Columns["桁数"].Index;
                // DataGridViewCellValidatingEventArgs has no public constructor, so reflection
                // calls the non-public one with column index, row index and the proposed text.
                var validating = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { keta, 0, "300" }, null);
                // 300 is above the allowed 256, so the check returns false and shows the range
                // message.
                Assert.False((bool)Form.Call(main, "S_cellValidatingCheck", 0, keta, validating));
                Assert.Equal(new[] { "桁数の範囲が正しくありません。1～256の範囲で設定して下さい。" }, Shown());
                validating = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs),
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { keta, 0, "99999999999" }, null);
                // A value too large for an int gets the same range message, so overflowing input
                // is refused the same way as an out-of-range number.
                Assert.False((bool)Form.Call(main, "S_cellValidatingCheck", 0, keta, validating));
                Assert.Equal(new[] { "桁数の範囲が正しくありません。1～256の範囲で設定して下さい。" }, Shown());

                // The key handler reads the current cell to decide what may be typed, so it must
                // point at a length cell.
                grid.CurrentCell = grid["桁数", 0];
                var letter = new KeyPressEventArgs('a');
                Form.Call(main, "grdTableLayoutTextBox_KeyPress", grid, letter);
                var digit = new KeyPressEventArgs('5');
                Form.Call(main, "grdTableLayoutTextBox_KeyPress", grid, digit);
                // In a length cell a letter is swallowed and a digit passes through.
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);

                // A date column can't be a key.
                grid["Key", 1].Value = "True";
                // Called directly with row and column index, as it is after a committed cell
                // change. Grid values are set as strings, and the checks read them back through
                // ToString.
                Form.Call(main, "S_cellValidatedCheck", 1, grid.Columns["Key"].Index);
                Assert.Equal(new[] { "日付型はKeyにできません。テキスト型、数値型をKeyに設定して下さい。" }, Shown());
                // The refused tick is undone on the grid cell itself.
                Assert.Equal("False", grid["Key", 1].Value.ToString());

                // A key is not null and has no decimals; dropping not null drops the key.
                grid["小数部", 0].Value = "2";
                grid["Key", 0].Value = "True";
                Form.Call(main, "S_cellValidatedCheck", 0, grid.Columns["Key"].Index);
                Assert.Equal("True", grid["NotNull", 0].Value.ToString());
                // Ticking the key empties the decimals cell and forces NotNull on in the same
                // call.
                Assert.Equal("", grid["小数部", 0].Value.ToString());
                grid["NotNull", 0].Value = "False";
                Form.Call(main, "S_cellValidatedCheck", 0, grid.Columns["NotNull"].Index);
                // Unticking NotNull clears the key that depended on it.
                Assert.Equal("False", grid["Key", 0].Value.ToString());
            }
        }

        [Fact]
        public void PatternKeyCheckboxShowsTheStoredValueAndTogglesIt()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "2", "01", "03", "1");
                // The pattern key is stored as the text "True"; C_setGridDisplayVisible refreshes
                // the grid so that the checkbox can show it.
                Data(main).Rows[0]["ﾊﾟﾀｰﾝKey"] = "True";
                Form.Call(main, "C_setGridDisplayVisible");
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                DataGridViewCell key = grid["ﾊﾟﾀｰﾝKey", 0];
                // The checkbox cell turns the stored text into a bool for display.
                Assert.Equal(true, key.FormattedValue);
                Form.Click(grid, "ﾊﾟﾀｰﾝKey", 0);
                // The toggle reaches the table only once the click moves to another cell, and it
                // is stored back as text.
                Form.Click(grid, "列名", 0);
                Assert.Equal("False", Data(main).Rows[0]["ﾊﾟﾀｰﾝKey"]);
                Assert.Equal(false, key.FormattedValue);
            }
        }

        [Fact]
        public void PatternKeyOfAnotherRowIsClickedWithoutScrollingTheGrid()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "2", "01", "03", "1");
                Form.Column(main, 1, 10, "2", "01", "03", "1");
                Form.Call(main, "C_setGridDisplayVisible");
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                // Row 1 is made current first, so the next click lands on a row other than the
                // current one.
                Form.Click(grid, "列名", 1);
                Form.Click(grid, "ﾊﾟﾀｰﾝKey", 0);
                // An offset of 0 shows that clicking that key cell did not scroll the grid
                // sideways.
                Assert.Equal(0, grid.HorizontalScrollingOffset);
                Form.Click(grid, "列名", 0);
                // The click still toggled the key, and the value committed once focus moved on.
                Assert.Equal("True", Data(main).Rows[0]["ﾊﾟﾀｰﾝKey"]);
            }
        }

        [Fact]
        public void RowHeaderMenuInsertsAndDeletesRows()
        {
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // Inserts an empty row above the selected row 1, so Column2 moves down to index 2.
                Form.Call(main, "行挿入ToolStripMenuItem_MouseDown", main, null);
                Assert.Equal(4, Data(main).Rows.Count);
                Assert.Equal("", Data(main).Rows[1]["列名"].ToString());
                Assert.Equal("Column2", Data(main).Rows[2]["列名"]);

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                // Deletes row 0 (Column1). The view is counted because its default filter leaves
                // out rows marked deleted. Rows then read blank, Column2, Column3, so the grid's
                // index 1 holds Column2.
                Form.Call(main, "行削除ToolStripMenuItem_MouseDown", main, null);
                Assert.Equal(3, Data(main).DefaultView.Count);
                Assert.Equal("Column2", grid["列名", 1].Value);
            }
        }

        [Fact]
        public void DefinitionSavedAndOpenedAgainShowsTheSameRows()
        {
            string file = Path.Combine(folder, "define.csv");
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                Form.Column(main, 0, 10, "5", "00010", "00030", "10");
                // A name with a comma and quotes checks that CSV quoting survives the round trip.
                Data(main).Rows[0]["列名"] = "Code, \"No\"";
                // A pattern with CRLF breaks checks a multi-line field; Column also writes the
                // comma-joined item list.
                Form.Column(main, 1, 2, "4", items: "あ\r\nい\r\n");
                Form.Column(main, 2, 27, "10", "2024/01/01", "2024/01/03", "1");
                Data(main).Rows[2]["単位"] = "3";
                // The write goes through dtDataTmp, which must be filled from dtData before
                // S_csvWrite is called.
                Form.Call(main, "S_changeDataToDataTmp");
                Form.Call(main, "S_csvWrite", Form.Get<DataTable>(main, "dtDataTmp"), file);
            }
            using (Fmain main = Form.NewMain(folder))
            {
                main.Show();
                // A window with no definition opens the file; every check below compares the
                // loaded rows with what was written.
                Form.Call(main, "M_fileOpen", file);
                DataTable dt = Data(main);
                Assert.Equal(3, dt.Rows.Count);
                // The type is compared through ToString, so the check does not depend on the
                // column's stored type.
                Assert.Equal("10", dt.Rows[0]["データタイプ"].ToString());
                Assert.Equal("00010", dt.Rows[0]["開始値"]);
                Assert.Equal("Code, \"No\"", dt.Rows[0]["列名"]);
                Assert.Equal("あ\r\nい\r\n", dt.Rows[1]["ﾊﾟﾀｰﾝ"]);
                Assert.Equal("3", dt.Rows[2]["単位"]);
                // The set value shown for a range is rebuilt from the start and end values joined
                // by ～.
                Assert.Equal("2024/01/01～2024/01/03", dt.Rows[2]["指定値"]);
                // The window title ends with the opened file's path in brackets.
                Assert.EndsWith(" 【" + file + "】", main.Text);
            }
        }

        [Fact]
        public void FileThatIsNotADefinitionLeavesTheCurrentOne()
        {
            string file = Path.Combine(folder, "other.csv");
            // A valid CSV, but not a definition, written in code page 932.
            File.WriteAllText(file, "a,b\r\n1,2\r\n", Encoding.GetEncoding(932));
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Call(main, "M_fileOpen", file);
                // The file is refused with one message, and the two current rows remain unchanged.
                Assert.Equal(new[] { "定義ファイルが正しくありません。" }, Shown());
                Assert.Equal(2, Data(main).Rows.Count);
                Assert.Equal("Column2", Data(main).Rows[1]["列名"]);
            }
        }

        [Fact]
        public void DroppedDefinitionFileIsOpened()
        {
            string file = Path.Combine(folder, "dropped.csv");
            using (Fmain main = Form.NewDefinition(folder, 4))
            {
                Form.Call(main, "S_changeDataToDataTmp");
                Form.Call(main, "S_csvWrite", Form.Get<DataTable>(main, "dtDataTmp"), file);
            }
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                // Builds the drop data in the FileDrop format, as an array of paths.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                Form.Call(main, "Fmain_DragDrop", main, drop);
                // Dropping asks before the current definition is discarded; the default Yes answer
                // lets the open go ahead.
                Assert.Equal(new[] { "現在の定義情報は破棄されますがよろしいですか？" }, Shown());
                // The dropped four-column definition replaces the single current row.
                Assert.Equal(4, Data(main).Rows.Count);
            }
        }

        [Fact]
        public void ClearEmptiesTheSelectedRowsOrAll()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "3", "001", "005", "1");
                Form.Column(main, 1, 10, "3", "001", "009", "2");
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                grid.ClearSelection();
                // Selecting one cell of row 1 limits the clear to that row.
                grid["列名", 1].Selected = true;
                Form.Call(main, "tStripClear_Click", main, EventArgs.Empty);
                Assert.Equal("001", Data(main).Rows[0]["開始値"]);
                Assert.Equal("", Data(main).Rows[1]["開始値"]);
                // Both the start value and the combined set-value text of the selected row are
                // emptied, while row 0 keeps its values.
                Assert.Equal("", Data(main).Rows[1]["指定値"]);

                // This confirmation is answered OK rather than the default Yes, and the values are
                // then cleared for every row.
                Dialogs.Answer = DialogResult.OK;
                Form.Call(main, "btnHaniClear_Click", main, EventArgs.Empty);
                Assert.Equal(new[] { "指定値が全クリアされます。よろしいですか？" }, Shown());
                Assert.Equal("", Data(main).Rows[0]["開始値"]);
                // With no set values left, the line count drops to 0.
                Assert.Equal("0", Form.Get<TextBox>(main, "txtLineCount").Text);
            }
        }

        [Fact]
        public void DefinitionErrorsAreListedWithRowAndColumn()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Data(main).Rows[1]["列名"] = "Column1";
                Data(main).Rows[0]["桁数"] = "";
                // Rebuilding the preview also refreshes realErrorMessage: two duplicate-name
                // entries and one missing length.
                Form.Call(main, "M_prevRealDisplay");
                Assert.Equal(3, Form.Get<List<errMsg>>(main, "realErrorMessage").Count);

                Form.Call(main, "btnErrorCk_Click", main, EventArgs.Empty);
                // The error window is read from a field after the click opens it, so the click
                // does not wait on it as a modal dialog.
                Ferr errors = Form.Get<Ferr>(main, "frmErr");
                DataGridView list = Form.Get<DataGridView>(errors, "grdError");
                var shown = new List<string>();
                foreach (DataGridViewRow row in list.Rows)
                {
                    // Cells 0, 1 and 3 hold the row number, the column name and the message.
                    // Numbering is 1-based: table row 0 is listed as 1, and row 1, renamed
                    // Column1, as 2.
                    shown.Add(row.Cells[0].Value + " " + row.Cells[1].Value + " " + row.Cells[3].Value);
                }
                Assert.Equal(new[] { "1 Column1 列名が重複しています。", "1 Column1 桁数を設定して下さい。", "2 Column1 列名が重複しています。" }, shown);
                // The error window is closed here, because Dispose only checks messages and
                // deletes the folder.
                errors.Close();
            }
        }

        [Fact]
        public void OutputIsWrittenInTheChosenFormatWithTheProgressWindow()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "3", "001", "003", "1");
                // Three items a, b and c pair line by line with the numbers 001 to 003.
                Form.Column(main, 1, 0, "2", items: "a\r\nb\r\nc");
                Form.Get<RadioButton>(main, "optTab").Checked = true;
                Form.Get<RadioButton>(main, "optSingle").Checked = true;
                Form.Get<TextBox>(main, "txtOutFolderPath").Text = folder;
                Form.Get<TextBox>(main, "txtOutFile").Text = "out";
                Form.Call(main, "btnExecute_Click", main, EventArgs.Empty);

                // A size estimate asks first, and the default Yes answer runs the output, which
                // ends with a completion message.
                Assert.Equal(new[] { "出力ファイルの予想サイズは、［約 1KB］ です。\n\n出力を実行しますか？", "出力が完了しました。" }, Shown());
                // The wait window's progress bar ends at 100, and the window is hidden afterwards.
                Assert.Equal(100, Form.Get<ProgressBar>(Form.Get<Fwait>(main, "fWait"), "pgbWait").Value);
                Assert.False(Form.Get<Fwait>(main, "fWait").Visible);
            }
            string[] lines = File.ReadAllLines(Path.Combine(folder, "out.txt"), Encoding.GetEncoding(932));
            // The file is read back in code page 932. Tab separators and single quotes follow the
            // two options ticked above, with a header line then one line per value.
            Assert.Equal(new[] { "'Column1'\t'Column2'", "'001'\t'a'", "'002'\t'b'", "'003'\t'c'" }, lines);
        }

        [Fact]
        public void OutputChecksTheFolderAndDuplicateKeys()
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                Form.Column(main, 0, 0, "1", items: "a\r\nb\r\na");
                Data(main).Rows[0]["Key"] = true;
                Form.Get<TextBox>(main, "txtOutFolderPath").Text = Path.Combine(folder, "missing");
                Form.Call(main, "btnExecute_Click", main, EventArgs.Empty);
                // A missing folder stops the run with one message, before any size confirmation.
                Assert.Equal(new[] { "フォルダが存在しません。" }, Shown());

                Form.Get<TextBox>(main, "txtOutFolderPath").Text = folder;
                Form.Call(main, "btnExecute_Click", main, EventArgs.Empty);
                // Index 0 is the size confirmation. The repeated item a in a key column makes the
                // output finish with a duplicate warning instead of the plain completion message.
                Assert.Equal("出力は完了しましたが、キー重複レコードが存在します。", Shown()[1]);
            }
            // The missing folder was not created by the refused run.
            Assert.False(Directory.Exists(Path.Combine(folder, "missing")));

            // Dates past the calendar's end stop the output: the file keeps what was written, and
            // no success is reported.
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "1", "1", "9", "1");
                // The date column has an empty length and a range near the calendar's end; unit 3
                // is the same code the round-trip test uses.
                Form.Column(main, 1, 27, "", "9999/12/26", "9999/12/31", "1");
                Data(main).Rows[1]["単位"] = "3";
                Form.Get<TextBox>(main, "txtOutFolderPath").Text = folder;
                Form.Get<TextBox>(main, "txtOutFile").Text = "end";
                Form.Call(main, "btnExecute_Click", main, EventArgs.Empty);
                List<string> shown = Shown();
                Assert.Equal(2, shown.Count);
                // Index 0 is again the size confirmation; the run then ends with the output error
                // message.
                Assert.StartsWith("出力処理でエラーが発生しました。", shown[1]);
                // The wait window is hidden even when the output fails.
                Assert.False(Form.Get<Fwait>(main, "fWait").Visible);
            }
            string[] written = File.ReadAllLines(Path.Combine(folder, "end.txt"), Encoding.GetEncoding(932));
            // Only the header and the last line are checked: comma separators and double quotes
            // are the defaults, and the last written row pairs number 5 with its date.
            Assert.Equal(new[] { "\"Column1\",\"Column2\"", "\"5\",\"9999/12/30\"" }, new[] { written[0], written[written.Length - 1] });
        }

        [Fact]
        public void PreviewFollowsTheOutputSettings()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "2", "01", "02", "1");
                Form.Column(main, 1, 0, "1", items: "x\r\ny");
                Form.Get<CheckBox>(main, "chkHeader").Checked = false;
                Form.Get<RadioButton>(main, "optNasi").Checked = true;
                Form.Get<RadioButton>(main, "optKotei").Checked = true;
                Form.Call(main, "M_prevRealDisplay");
                // With no header, no quotes, fixed width and line breaks on, each record joins its
                // values directly, as in 01x.
                Assert.Equal("01x\r\n02y\r\n", Form.Get<string>(main, "prev"));
                DataTable grid = Form.Get<DataTable>(main, "dtPrev");
                // dtPrev keeps each value in its own cell, one row per record.
                Assert.Equal("02", grid.Rows[1][0]);
                Assert.Equal("y", grid.Rows[1][1]);

                Form.Get<CheckBox>(main, "chkBoxKaigyou").Checked = false;
                Form.Get<RadioButton>(main, "optCma").Checked = true;
                Form.Get<RadioButton>(main, "optDouble").Checked = true;
                Form.Get<CheckBox>(main, "chkHeader").Checked = true;
                // M_prevRealDisplay is not called again, so changing these options rebuilds the
                // preview by itself. With line breaks off, header and records run together.
                Assert.Equal("\"Column1\",\"Column2\"\"01\",\"x\"\"02\",\"y\"", Form.Get<string>(main, "prev"));

                // Column names may be left blank when names are not required.
                Data(main).Rows[0]["列名"] = "";
                Data(main).Rows[1]["列名"] = "";
                // Blank names give empty quoted header fields and raise no error, since the
                // records are still built.
                Form.Call(main, "M_prevRealDisplay");
                Assert.Equal("\"\",\"\"\"01\",\"x\"\"02\",\"y\"", Form.Get<string>(main, "prev"));
                Assert.Equal("y", Form.Get<DataTable>(main, "dtPrev").Rows[1][1]);
            }
        }

        [Fact]
        public void ValueOptionsFillPadAndNameTheValues()
        {
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                Form.Column(main, 0, 10, "4", "1", "2", "1");
                Form.Column(main, 1, 0, "8", items: "ab\r\ncd");
                Form.Column(main, 2, 1, "3");
                Form.Get<CheckBox>(main, "chkHeader").Checked = false;
                Form.Get<CheckBox>(main, "chkBoxMax").Checked = true;
                // With the max option, the number is zero-padded to 4, the text is padded with
                // half-width spaces to 8, and the type 1 column with no values is filled with
                // three full-width spaces.
                Assert.Equal("\"0001\",\"ab      \",\"　　　\"\r\n\"0002\",\"cd      \",\"　　　\"\r\n", Form.Get<string>(main, "prev"));

                // ダミー値, ticked after editing a grid cell: a column without set values gets dummy ones.
                Form.Get<CheckBox>(main, "chkBoxMax").Checked = false;
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                grid.CurrentCell = grid["列名", 0];
                grid.BeginEdit(true);
                CheckBox dummy = Form.Get<CheckBox>(main, "chkDummy");
                // Focus moves to the checkbox as a real click would move it, which ends the open
                // grid edit before the tick is handled.
                main.ActiveControl = dummy;
                dummy.Checked = true;
                // Ticking the dummy option also switches the mode to optDefSetDum.
                Assert.True(Form.Get<RadioButton>(main, "optDefSetDum").Checked);
                Form.Call(main, "M_prevRealDisplay");
                // Only the column without set values gets dummy letters; the others keep their set
                // values, unpadded now that the max option is off.
                Assert.Equal("\"0001\",\"ab\",\"ＡＡＡ\"\r\n\"0002\",\"cd\",\"ＢＢＢ\"\r\n", Form.Get<string>(main, "prev"));

                // 指定値 無効 with 値に列名を含める: every value is a dummy, led by the column name where it fits.
                ComboBox item = Form.Get<ComboBox>(main, "cmbItem");
                main.ActiveControl = item;
                // Choosing index 1 with the combo focused switches the mode to optDefault.
                item.SelectedIndex = 1;
                Assert.True(Form.Get<RadioButton>(main, "optDefault").Checked);
                Form.Get<NumericUpDown>(main, "numUpDownLineCnt").Value = 2;
                Form.Get<CheckBox>(main, "chkBoxRetu").Checked = true;
                // Two lines are output. Column2 fits in length 8 and leads its dummy letter, while
                // the 4-digit number and the 3-wide column carry no name.
                Assert.Equal("\"0000\",\"Column2A\",\"Ａ\"\r\n\"9999\",\"Column2B\",\"ＢＢ\"\r\n", Form.Get<string>(main, "prev"));
            }
        }

        [Fact]
        public void PreviewSwitchesBetweenGridAndTextAndCloses()
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                Form.Get<CheckBox>(main, "tBtnPrev").Checked = true;
                // The handler is called after setting Checked, so the preview panel opens whether
                // or not setting the property alone would raise it.
                Form.Call(main, "chkPrev_CheckedChanged", main, EventArgs.Empty);
                Assert.True(Form.Get<Panel>(main, "panelPrev").Visible);
                // The grid and text buttons each show one view and hide the other.
                Form.Call(main, "btnGridPrev_Click", main, EventArgs.Empty);
                Assert.True(Form.Get<DataGridView>(main, "gPrev").Visible);
                Assert.False(Form.Get<RichTextBox>(main, "rTxtPrev").Visible);
                Form.Call(main, "btnTxtPrev_Click", main, EventArgs.Empty);
                Assert.True(Form.Get<RichTextBox>(main, "rTxtPrev").Visible);
                // The close picture hides the whole preview panel.
                Form.Call(main, "picClose_Click", main, EventArgs.Empty);
                Assert.False(Form.Get<Panel>(main, "panelPrev").Visible);
            }
        }

        [Fact]
        public void EnlargedPreviewShowsTheMainWindowsPreview()
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                Form.Column(main, 0, 10, "2", "01", "03", "1");
                Form.Call(main, "M_prevRealDisplay");
                // prevMode is set to 1 before the enlarged window opens, and is read back after it
                // closes.
                Form.Set(main, "prevMode", 1);
                var seen = new List<string>();
                // Fprev opens modally, so its checks run in a Dialogs handler. An exception in the
                // handler is recorded as a message and closes the window, and Dispose then reports
                // it.
                Dialogs.On<Fprev>(prev =>
                {
                    // The text view is visible and holds the main window's preview: the header
                    // followed by the values 01 to 03.
                    seen.Add(Form.Get<RichTextBox>(prev, "rTxtPrev").Visible + " " + Form.Get<RichTextBox>(prev, "rTxtPrev").Text);
                    // The grid view holds three records, and the label gives the same count.
                    seen.Add(Form.Get<DataGridView>(prev, "gPrev").Rows.Count + " " + Form.Get<Label>(prev, "lblMessage").Text);
                    Form.Call(prev, "btnGridPrev_Click", prev, EventArgs.Empty);
                    prev.Close();
                });
                Form.Call(main, "btnPrev_Click", main, EventArgs.Empty);
                Assert.Equal(new[] { "True \"Column1\"\r\n\"01\"\r\n\"02\"\r\n\"03\"\r\n", "3 全 3 件" }, seen);
                // After the enlarged window closes, the main window's prevMode is back to 0.
                Assert.Equal(0, Form.Get<int>(main, "prevMode"));
            }
        }

        [Fact]
        public void HelpTextFollowsTheHelpButtonAndTheColumn()
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                CheckBox help = Form.Get<CheckBox>(main, "tBtnHelp");
                help.Checked = true;
                // The click handler reads the checkbox state, so Checked is set first; the help
                // label follows it.
                Form.Call(main, "tBtnHelp_Click", main, EventArgs.Empty);
                Assert.True(Form.Get<Label>(main, "lblHelp").Visible);
                // Row 0 and the pattern-key column index pick the note, which begins with that
                // column's title line.
                Form.Call(main, "S_displayTyusyaku", 0, Form.Get<DataGridView>(main, "grdTableLayout").Columns["ﾊﾟﾀｰﾝKey"].Index);
                Assert.StartsWith("パターンKey\r\n", Form.Get<Label>(main, "lblHelp").Text);
                help.Checked = false;
                // Unticking and clicking again hides the label.
                Form.Call(main, "tBtnHelp_Click", main, EventArgs.Empty);
                Assert.False(Form.Get<Label>(main, "lblHelp").Visible);
            }
        }
    }
}
