using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PlaData.Tests
{
    public class MainWindowTests : IDisposable
    {
        readonly string folder = Form.NewFolder();

        public void Dispose()
        {
            var shown = new List<string>(Dialogs.Shown);
            Dialogs.Shown.Clear();
            Assert.Empty(shown);
            Directory.Delete(folder, true);
        }

        DataTable Data(Fmain main)
        {
            return Form.Get<DataTable>(main, "dtData");
        }

        [Fact]
        public void AutoCreateMakesNumberedTextColumns()
        {
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                DataTable dt = Data(main);
                Assert.Equal(3, dt.Rows.Count);
                Assert.Equal("Column3", dt.Rows[2]["列名"]);
                Assert.Equal("半(10)", dt.Rows[0]["データタイプ (桁数)"]);
            }
        }

        [Fact]
        public void NewDefinitionEmptiesTheGrid()
        {
            using (Fmain main = Form.NewMain(folder))
            {
                Form.Call(main, "btnNew_Click", main, EventArgs.Empty);
                Assert.Equal(0, Data(main).Rows.Count);
                Assert.Equal(0, Form.Get<DataGridView>(main, "grdTableLayout").Rows.Count - 1);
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
                Form.Call(main, "行挿入ToolStripMenuItem_MouseDown", main, null);
                Assert.Equal(4, Data(main).Rows.Count);
                Assert.Equal("", Data(main).Rows[1]["列名"].ToString());
                Assert.Equal("Column2", Data(main).Rows[2]["列名"]);

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Form.Call(main, "行削除ToolStripMenuItem_MouseDown", main, null);
                Assert.Equal("Column2", grid["列名", 1].Value);
            }
        }

        [Fact]
        public void KeyColumnBecomesNotNullWithoutDecimals()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                grid["小数部", 0].Value = "2";
                grid["Key", 0].Value = "True";
                Form.Call(main, "S_cellValidatedCheck", 0, grid.Columns["Key"].Index);
                Assert.Equal("True", grid["NotNull", 0].Value.ToString());
                Assert.Equal("", grid["小数部", 0].Value.ToString());

                grid["NotNull", 0].Value = "False";
                Form.Call(main, "S_cellValidatedCheck", 0, grid.Columns["NotNull"].Index);
                Assert.Equal("False", grid["Key", 0].Value.ToString());
            }
        }

        [Fact]
        public void DefinitionSavedAndOpenedAgainShowsTheSameRows()
        {
            string file = Path.Combine(folder, "define.csv");
            using (Fmain main = Form.NewDefinition(folder, 3))
            {
                Form.Column(main, 0, 10, "5", "00010", "00030", "10");
                Form.Column(main, 1, 2, "4", items: "あ\r\nい\r\n");
                Form.Column(main, 2, 27, "8", "20240101", "20240103", "1");
                Data(main).Rows[2]["単位"] = "3";
                Form.Call(main, "S_changeDataToDataTmp");
                Form.Call(main, "S_csvWrite", Form.Get<DataTable>(main, "dtDataTmp"), file);
            }
            using (Fmain main = Form.NewMain(folder))
            {
                Form.Call(main, "M_fileOpen", file);
                DataTable dt = Data(main);
                Assert.Equal(3, dt.Rows.Count);
                Assert.Equal("10", dt.Rows[0]["データタイプ"].ToString());
                Assert.Equal("00010", dt.Rows[0]["開始値"]);
                Assert.Equal("あ\r\nい\r\n", dt.Rows[1]["ﾊﾟﾀｰﾝ"]);
                Assert.Equal("3", dt.Rows[2]["単位"]);
                Assert.Contains(file, main.Text);
            }
        }

        [Fact]
        public void ClearEmptiesTheSelectedRowsOnly()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "3", "001", "005", "1");
                Form.Column(main, 1, 10, "3", "001", "009", "2");
                DataGridView grid = Form.Get<DataGridView>(main, "grdTableLayout");
                grid.ClearSelection();
                grid["列名", 1].Selected = true;
                Form.Call(main, "tStripClear_Click", main, EventArgs.Empty);
                Assert.Equal("001", Data(main).Rows[0]["開始値"]);
                Assert.Equal("", Data(main).Rows[1]["開始値"]);
                Assert.Equal("", Data(main).Rows[1]["指定値"]);
            }
        }

        [Fact]
        public void DefinitionErrorsAreListedWithRowAndColumn()
        {
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Data(main).Rows[1]["列名"] = "Column1";
                Data(main).Rows[0]["桁数"] = "";
                Form.Call(main, "M_prevRealDisplay");
                Assert.Equal(3, Form.Get<List<errMsg>>(main, "realErrorMessage").Count);

                Form.Call(main, "btnErrorCk_Click", main, EventArgs.Empty);
                Ferr errors = Form.Get<Ferr>(main, "frmErr");
                DataGridView list = Form.Get<DataGridView>(errors, "grdError");
                var shown = new List<string>();
                foreach (DataGridViewRow row in list.Rows)
                {
                    shown.Add(row.Cells[0].Value + " " + row.Cells[1].Value + " " + row.Cells[3].Value);
                }
                Assert.Contains("1 Column1 列名が重複しています。", shown);
                Assert.Contains("1 Column1 桁数を設定して下さい。", shown);
                Assert.Contains("2 Column1 列名が重複しています。", shown);
                errors.Close();
            }
        }

        [Fact]
        public void OutputIsWrittenInTheChosenFormatWhileTheProgressWindowRuns()
        {
            string file = Path.Combine(folder, "out.txt");
            using (Fmain main = Form.NewDefinition(folder, 2))
            {
                Form.Column(main, 0, 10, "3", "001", "003", "1");
                Form.Column(main, 1, 0, "2", items: "a\r\nb\r\nc");
                Form.Get<RadioButton>(main, "optTab").Checked = true;
                Form.Get<RadioButton>(main, "optSingle").Checked = true;
                Form.Get<CheckBox>(main, "chkHeader").Checked = true;
                Assert.Equal("3", Form.Get<TextBox>(main, "txtLineCount").Text);
                Form.Call(main, "S_setIniPatternTable");
                Form.Call(main, "C_keyHantei");
                Form.Call(main, "one_csvOut", file, 0L);
                Assert.False(Form.Get<Fwait>(main, "fWait").Visible);
            }
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(932));
            Assert.Equal(new[] { "'Column1'\t'Column2'", "'001'\t'a'", "'002'\t'b'", "'003'\t'c'" }, lines);
        }

        [Fact]
        public void ProgressWindowAdvancesByTheValueGivenAndStopsAtFull()
        {
            using (Fwait wait = new Fwait())
            {
                ProgressBar bar = Form.Get<ProgressBar>(wait, "pgbWait");
                wait.setInit("出力中・・・", "出力ファイルを作成中です。");
                wait.progress(10);
                wait.progress(10);
                Assert.Equal(20, bar.Value);
                wait.progress(100);
                Assert.Equal(100, bar.Value);
                wait.setInit("出力中・・・", "");
                Assert.Equal(0, bar.Value);
            }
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
                Assert.Equal("01x\r\n02y\r\n", Form.Get<RichTextBox>(main, "rTxtPrev").Text.Replace("\n", "\r\n").Replace("\r\r", "\r"));
                DataTable grid = Form.Get<DataTable>(main, "dtPrev");
                Assert.Equal("02", grid.Rows[1][0]);
                Assert.Equal("y", grid.Rows[1][1]);
            }
        }

        [Fact]
        public void EnlargedPreviewShowsTheMainWindowsPreview()
        {
            using (Fmain main = Form.NewDefinition(folder, 1))
            {
                Form.Column(main, 0, 10, "2", "01", "03", "1");
                Form.Call(main, "M_prevRealDisplay");
                using (Fprev prev = new Fprev())
                {
                    prev.strText = Form.Get<string>(main, "prev");
                    prev.dtPrev = Form.Get<DataTable>(main, "dtPrev");
                    prev.prevMode = 1;
                    prev.outCount = 3;
                    prev.Show();
                    Assert.Contains("03", Form.Get<RichTextBox>(prev, "rTxtPrev").Text);
                    Assert.True(Form.Get<RichTextBox>(prev, "rTxtPrev").Visible);
                    Assert.Equal(3, Form.Get<DataGridView>(prev, "gPrev").Rows.Count);
                    Assert.Equal("全 3 件", Form.Get<Label>(prev, "lblMessage").Text);
                    Form.Call(prev, "btnGridPrev_Click", prev, EventArgs.Empty);
                    Assert.Equal(0, prev.prevMode);
                    Assert.True(Form.Get<DataGridView>(prev, "gPrev").Visible);
                }
            }
        }

        [Fact]
        public void HelpTextFollowsTheHelpButton()
        {
            using (Fmain main = Form.NewMain(folder))
            {
                main.Show();
                CheckBox help = Form.Get<CheckBox>(main, "tBtnHelp");
                help.Checked = true;
                Form.Call(main, "tBtnHelp_Click", main, EventArgs.Empty);
                Assert.True(Form.Get<Label>(main, "lblHelp").Visible);
                help.Checked = false;
                Form.Call(main, "tBtnHelp_Click", main, EventArgs.Empty);
                Assert.False(Form.Get<Label>(main, "lblHelp").Visible);
            }
        }
    }
}
