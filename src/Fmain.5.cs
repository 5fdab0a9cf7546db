/*
 * Handles the main form's events for the quoting options, the output-type buttons, the layout
 * grid's editing, its context menus and its dialogs, and writes definition and output files. Most
 * handlers change dtData, the table bound to grdTableLayout, and then call S_setLineCountDisplay
 * and M_prevRealDisplay so the line count and preview follow the edit. Cell edits pass through a
 * fixed chain: CellEnter records the old value, the KeyPress filter limits typed characters,
 * CellValidating may cancel the edit, and CellValidated commits, checks and refreshes only when
 * the value changed. Definition files are read into a scratch copy of dtDataTmp and adopted only
 * after validation, and saving converts dtData back into dtDataTmp first. Errors are caught in
 * each handler and shown as a numbered message box rather than passed on.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.IO;

namespace PlaData
{
    public partial class Fmain : Form
    {
        #region 　指定値－出力設定

        /// <summary>
        /// Runs when optNasi is checked and also when it is unchecked. The quote string is
        /// recomputed only when it becomes checked, but the highlight colours are redrawn in both
        /// cases, so the previous choice loses its colour.
        /// </summary>
        private void optNasi_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optNasi.Checked == true)
                {
                    C_kukuriChange();
                }
                C_displayKukuriColor();
            }
            catch (Exception ex)
            {
                // Each handler puts its own number in the message text, so a message shows which
                // handler failed.
                MessageBox.Show("予期せぬエラーが発生しました。0022" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// クォーテーションの変更
        /// </summary>
        private void C_kukuriChange()
        {
            // Picks the character that wraps each output value from whichever quote button is
            // checked. With neither the double nor the single button checked the string is empty,
            // so values are written without quotes.
            if (optDouble.Checked == true)
            {
                this.kukuriStr = "\"";
            }
            else if (optSingle.Checked == true)
            {
                this.kukuriStr = "'";
            }
            else
            {
                this.kukuriStr = "";
            }

            // The preview is rebuilt at once only when prevMode is 1; in other modes the new
            // kukuriStr is just stored.
            if (this.prevMode == 1)
            {
                M_prevRealDisplay();
            }
        }
        
        /// <summary>
        /// クォーテーションの色替え
        /// </summary>
        private void C_displayKukuriColor()
        {
            // Highlights the checked button with OptOnBackColor and OptOnForeColor and resets the
            // other two to the system control colour with black text. If none of the three is
            // checked, no branch runs and the colours stay as they were.
            if (this.optDouble.Checked == true)
            {
                this.optDouble.BackColor = OptOnBackColor;
                this.optDouble.ForeColor = OptOnForeColor;
                this.optSingle.BackColor = System.Drawing.SystemColors.Control;
                this.optSingle.ForeColor = System.Drawing.Color.Black;
                this.optNasi.BackColor = System.Drawing.SystemColors.Control;
                this.optNasi.ForeColor = System.Drawing.Color.Black;
            }
            else if (this.optSingle.Checked == true)
            {
                this.optDouble.BackColor = System.Drawing.SystemColors.Control;
                this.optDouble.ForeColor = System.Drawing.Color.Black;
                this.optSingle.BackColor = OptOnBackColor;
                this.optSingle.ForeColor = OptOnForeColor;
                this.optNasi.BackColor = System.Drawing.SystemColors.Control;
                this.optNasi.ForeColor = System.Drawing.Color.Black;
            }
            else if (this.optNasi.Checked == true)
            {
                this.optDouble.BackColor = System.Drawing.SystemColors.Control;
                this.optDouble.ForeColor = System.Drawing.Color.Black;
                this.optSingle.BackColor = System.Drawing.SystemColors.Control;
                this.optSingle.ForeColor = System.Drawing.Color.Black;
                this.optNasi.BackColor = OptOnBackColor;
                this.optNasi.ForeColor = OptOnForeColor;
            }
        }

        #endregion

        #region 　データ出力・定義ファイル出力

        /// <summary>
        /// The output-type handlers share one pattern. Each acts only for the button that became
        /// checked, so switching from one button to another refreshes the line count and preview
        /// once, not again for the button being unchecked.
        /// </summary>
        private void optDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optDefault.Checked == true)
                {
                    // The line count is refreshed first and the preview second, the same order
                    // used after other edits.
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0023" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optDefSet_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optDefSet.Checked == true)
                {
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0024" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optDefSetDum_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optDefSetDum.Checked == true)
                {
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0025" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optPatAndDef_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optSetP.Checked == true)
                {
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0026" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optSetPDum_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optSetPDum.Checked == true)
                {
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0027" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optPattern_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optPattern.Checked == true)
                {
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0028" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optPatternDum_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.optPatternDum.Checked == true)
                {
                    S_setLineCountDisplay();
                    S_setDataOptionDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0029" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region 　出力方法  オプション変更

        /// <summary>
        /// Only rebuilds the preview; the output-type handlers reach the preview through this
        /// method.
        /// </summary>
        private void S_setDataOptionDisplay()
        {
            M_prevRealDisplay();
        }

        /// <summary>
        /// Changing the requested line count rebuilds the preview with no try/catch, so an error
        /// here is not turned into a numbered message box.
        /// </summary>
        private void numUpDownLineCnt_ValueChanged(object sender, EventArgs e)
        {
            M_prevRealDisplay();
        }

        #endregion

        #region 終了ボタン

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region 「出力先ファイル」「出力先ファイル設定」操作

        private void btnOutFile_Click(object sender, EventArgs e)
        {
            try
            {
                string wkNm = "";
                // The dialog only picks a path and nothing is written here, so OverwritePrompt is
                // off and an existing file can be chosen without a warning.
                this.saveFileDialog.FileName = "";
                this.saveFileDialog.OverwritePrompt = false;
                this.saveFileDialog.Title = "出力先ファイルパス設定";
                this.saveFileDialog.Filter = "*.txt|*.txt|*.csv|*.csv";
                this.saveFileDialog.FilterIndex = 1;
                this.saveFileDialog.RestoreDirectory = true;

                if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Splits the chosen path across three inputs: the folder, the base name and
                    // the extension.
                    this.txtOutFolderPath.Text = Path.GetDirectoryName(this.saveFileDialog.FileName);
                    wkNm = Path.GetFileName(this.saveFileDialog.FileName);
                    // The last four characters are taken as the extension, matching the ".txt" and
                    // ".csv" filters. For example, "out\data.csv" gives folder "out", name "data"
                    // and extension ".csv".
                    this.txtOutFile.Text = wkNm.Substring(0, wkNm.Length - 4);
                    this.cmbKakutyousi.Text = wkNm.Substring(wkNm.Length - 4);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0030" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 「ファイルを開く」名前を付けて」操作
        /// <summary>
        /// Fires only after the user confirms a file in the open dialog, and loads the chosen path
        /// at once.
        /// </summary>
        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            M_fileOpen(this.openFileDialog.FileName);
        }

        /// <summary>
        /// 定義ファイルを開く
        /// </summary>
        /// <param name="filename"></param>
        private void M_fileOpen(string filename)
        {
            try
            {
                string dirPath = "";
                string fileNm = "";
                // Clone copies only the column layout of dtDataTmp. The file is read into an empty
                // table of the same shape, and the current data stays untouched until the check
                // passes.
                DataTable wkDt = this.dtDataTmp.Clone();

                if (File.Exists(filename) == true)
                {
                    dirPath = Path.GetDirectoryName(filename);
                    fileNm = Path.GetFileName(filename);
                    wkDt = S_csvRead(dirPath, fileNm, wkDt);

                    // A file that fails C_defineFileCheck is rejected with a message. The grid,
                    // dtDataTmp and the title keep their previous contents.
                    if (this.C_defineFileCheck(wkDt) == false)
                    {
                        MessageBox.Show("定義ファイルが正しくありません。", "定義ファイル", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The validated rows become dtDataTmp. The grid is unbound while
                    // S_changeDataTmpToData runs and is then bound to the dtData that call leaves
                    // behind.
                    this.dtDataTmp = wkDt.Copy();
                    this.grdTableLayout.DataSource = null;
                    S_changeDataTmpToData();
                    this.grdTableLayout.DataSource = this.dtData;
                    this.grdTableLayout.Refresh();
                    // After rebinding, the column visibility, line count, pattern key colours,
                    // window title (which shows the full file path) and preview are all refreshed
                    // for the new data.
                    C_setGridDisplayVisible();      // データの列表示／非表示
                    S_setLineCountDisplay();
                    plaCom.displayAllPatternKeyColor(this.grdTableLayout, this.dtData);
                    this.Text = "プラデータ 4.1 【" + filename + "】";
                    M_prevRealDisplay();
                }
                else
                {
                    MessageBox.Show("ファイルが存在しません。", "ファイル存在エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // For a path that does not exist, the preview is cleared but the grid keeps
                    // its current rows.
                    S_clearPrev();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0031" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region 　指定範囲

        #region 行挿入
        private void grdTableLayout_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                // Hit testing maps the mouse position to a grid row and column; a click on a
                // column header gives row index -1.
                System.Windows.Forms.DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);

                //右クリック時のみ処理
                if (e.Button == MouseButtons.Right)
                {
                    //コンテキストメニューを切り替える
                    if (dgv.SelectedRows.Count > 0 && this.outMode == 0)
                    {
                        //行が選択されている場合は、行操作のコンテキストメニューを表示する
                        dgv.ContextMenuStrip = this.contextMenuStrip;
                    }
                    else if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0 && dgv.Columns[hit.ColumnIndex].Name == COL_DATA_DEFINE)
                    {
                        //１つのセルが存在かつ定義情報の場合は行クリアメニューを表示する
                        dgv.CurrentCell = dgv[hit.ColumnIndex, hit.RowIndex];
                        // Moves the current cell to the clicked cell before the menu opens. The
                        // single-row clear and the whole-column clear share menuStripClear, and
                        // only one of their two items is made visible.
                        dgv.ContextMenuStrip = this.menuStripClear;
                        this.tStripClear.Visible = true;
                        this.tStripAllClear.Visible = false;
                    }
                    else if (hit.RowIndex < 0 && hit.ColumnIndex >= 0 && dgv.Columns[hit.ColumnIndex].Name == COL_DATA_DEFINE)
                    {
                        //列ヘッダ上で定義情報の場合は全クリアメニューを表示する
                        dgv.ContextMenuStrip = this.menuStripClear;
                        // On the definition column header, only the clear-all item is shown.
                        this.tStripClear.Visible = false;
                        this.tStripAllClear.Visible = true;
                    }
                    else
                    {
                        // Any other right-click clears the menu, so a menu attached by an earlier
                        // click does not open here.
                        dgv.ContextMenuStrip = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0032" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void 行挿入ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;

            // Works on a copy of dtData and swaps it in only after all insertions succeed, so an
            // exception leaves the bound table unchanged.
            DataTable dt = this.dtData.Copy();

            // Starts at int.MaxValue so the loop finds the smallest selected row index.
            int lngSel = int.MaxValue;

            try
            {
                if (dgv.SelectedRows.Count > 0)
                {
                    //挿入する行を求める
                    for (int i = 0; i < dgv.SelectedRows.Count; i++)
                    {
                        if (lngSel > dgv.SelectedRows[i].Index)
                        {
                            lngSel = dgv.SelectedRows[i].Index;
                        }
                    }

                    //行挿入
                    for (int i = 0; i < dgv.SelectedRows.Count; i++)
                    {
                        // Inserts as many blank rows as there are selected rows, all at the
                        // topmost selected position. Selecting rows 3, 4 and 5 puts three empty
                        // rows at indices 3 to 5 and pushes the old rows down.
                        dt.Rows.InsertAt(dt.NewRow(), lngSel);
                    }

                    // The grid is rebound to the new dtData; code still holding the previous table
                    // object no longer sees grid changes.
                    this.dtData = dt.Copy();
                    dgv.DataSource = this.dtData;

                    // The cursor lands on the first inserted row, in column 0 when outMode is 0
                    // and in column 9 otherwise.
                    if (this.outMode == 0)
                    {
                        dgv.CurrentCell = dgv[0, lngSel];
                    }
                    else
                    {
                        dgv.CurrentCell = dgv[9, lngSel];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0033" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 行削除
        private void 行削除ToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;
            int delRow = 0;

            try
            {
                // A one-column int table collects the selected indices so they can be sorted; the
                // order of SelectedRows is not relied on.
                DataTable dt = new DataTable();
                dt.Columns.Add("index", typeof(int));

                if (dgv.SelectedRows.Count > 0)
                {
                    //行を求める
                    for (int i = 0; i < dgv.SelectedRows.Count; i++)
                    {
                        delRow = dgv.SelectedRows[i].Index;
                        // The grid's trailing new-row placeholder has no dtData row behind it, so
                        // it is skipped.
                        if (dgv.Rows[delRow].IsNewRow == false)
                        {
                            var dr = dt.NewRow();
                            dr[0] = delRow.ToString();
                            dt.Rows.Add(dr);
                        }
                    }

                    //ソート処理
                    DataView dv = new DataView(dt);
                    // Deleting from the highest index down keeps the lower indices pointing at the
                    // same rows when a deleted row leaves the collection. The int column sorts
                    // numerically, so index 10 comes before 9.
                    dv.Sort = "index DESC";
                    dt = dv.ToTable().Copy();

                    //行削除（削除中の行でセル検証が走らないよう、先に現在セルを外す）
                    dgv.CurrentCell = null;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        delRow = int.Parse(dt.Rows[i]["index"].ToString());
                        this.dtData.Rows[delRow].Delete();
                    }

                    dgv.DataSource = this.dtData;
                    // After the loop, delRow holds the lowest deleted index; deleting rows 2 and 5
                    // ends with delRow at 2. The cursor is placed on the row above it and then on
                    // that index, in column 2 when outMode is 0 and in column 9 otherwise.
                    if (this.outMode == 0)
                    {
                        if (delRow != 0)
                        {
                            dgv.CurrentCell = dgv[2, delRow - 1];
                        }
                        dgv.CurrentCell = dgv[2, delRow];
                    }
                    else
                    {
                        if (delRow != 0)
                        {
                            dgv.CurrentCell = dgv[9, delRow - 1];
                        }
                        dgv.CurrentCell = dgv[9, delRow];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0034" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // This call is outside the try, so the preview is rebuilt even when deletion fails
            // partway.
            M_prevRealDisplay();
        }
        #endregion

        #region クリア
        private void tStripClear_Click(object sender, System.EventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;
            int ii = 0;
            try
            {
                //選択行をクリア
                for (int i = 0; i < dgv.SelectedCells.Count; i++)
                {
                    // The whole row of each selected cell is cleared: range, unit, pattern and
                    // definition values. A row with several selected cells is simply cleared
                    // again.
                    ii = dgv.SelectedCells[i].RowIndex;
                    this.dtData.Rows[ii][COL_DATA_START] = "";
                    this.dtData.Rows[ii][COL_DATA_END] = "";
                    this.dtData.Rows[ii][COL_DATA_STEP] = "";
                    this.dtData.Rows[ii]["単位"] = "";
                    this.dtData.Rows[ii][COL_DATA_PATTERN] = "";
                    this.dtData.Rows[ii][COL_DATA_PATTERN_DISPLAY] = "";
                    this.dtData.Rows[ii][COL_DATA_DEFINE] = "";
                }

                // The grid is redrawn first, then the pattern key colours are recomputed row by
                // row for the emptied rows.
                this.grdTableLayout.Refresh();

                for (int i = 0; i < dgv.SelectedCells.Count; i++)
                {
                    ii = dgv.SelectedCells[i].RowIndex;
                    plaCom.displayPatternKeyColor(dgv, this.dtData, ii);
                }
                S_setLineCountDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0035" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // As with row deletion, the preview rebuild is outside the try and runs even after an
            // error.
            M_prevRealDisplay();
        }

        private void btnHaniClear_Click(object sender, EventArgs e)
        {
            try
            {
                //表示可能行の存在チェック
                if (this.dtData.Rows.Count == 0 )
                {
                    // An empty table returns without asking, so no confirmation appears when there
                    // is nothing to clear.
                    return;
                }

                if (MessageBox.Show("指定値が全クリアされます。よろしいですか？", "指定値クリア", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    // Clearing runs in this order: the range values, then the other target items,
                    // then column visibility, redraw, line count and preview.
                    C_crearHani();
                    C_clearItem();                                              // 指定値クリア時に他の対象項目の指定・出力ボタンをOFFにする。
                    C_setGridDisplayVisible();                                  // 対象項目－クリア時も反映
                    this.grdTableLayout.Refresh();
                    S_setLineCountDisplay();
                    this.M_prevRealDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0036" + "\r\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region 数値チェック
        /// <summary>
        /// 数値チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdTableLayoutTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;
            int kata;

            try
            {
                // The allowed keys depend on the row's data type. A row without a type allows none.
                kata = plaCom.getKataValue(Convert.ToString(dgv[COL_DATA_TYPE, dgv.CurrentCell.RowIndex].Value));

                // Only the digit keys 0 to 9 and backspace (char 8) get through; any other key is
                // swallowed by setting Handled. The digits column accepts input for KATA_TEXT and
                // KATA_SUCHI rows, and the decimals column only for KATA_SUCHI rows. Rows of any
                // other type reject every key in both columns. Other columns that reach this
                // handler match no case and are not filtered.
                switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].Name)
                {
                    //桁の場合
                    case COL_DATA_KETA:
                        if (kata == KATA_TEXT || kata == KATA_SUCHI)
                        {
                            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8)
                            {
                                break;
                            }
                            else
                            {
                                e.Handled = true;
                                break;
                            }
                        }
                        else
                        {
                            e.Handled = true;
                            break;
                        }

                    //小数の場合
                    case COL_DATA_SYOU:
                        if (kata == KATA_SUCHI)
                        {
                            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8)
                            {
                                break;
                            }
                            else
                            {
                                e.Handled = true;
                                break;
                            }
                        }
                        else
                        {
                            e.Handled = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0037" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region セル編集
        private void grdTableLayout_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //編集のために表示されているコントロールがTextBoxの場合、
            //KeyPressイベントハンドラを追加する
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // The grid reuses its editing TextBox from cell to cell. The handler is therefore
                // always removed first and added back only for the listed columns. Removing a
                // handler that is not attached does nothing, and this keeps the handler from being
                // attached twice or staying on other columns.
                DataGridView dgv = (DataGridView)sender;
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                //イベントハンドラを削除
                tb.KeyPress -= new KeyPressEventHandler(grdTableLayoutTextBox_KeyPress);

                //桁・小数・開始値・終了値・増分の場合のみ
                if (dgv.CurrentCell.OwningColumn.Name == COL_DATA_KETA || dgv.CurrentCell.OwningColumn.Name == COL_DATA_SYOU || dgv.CurrentCell.OwningColumn.Name == COL_DATA_START || dgv.CurrentCell.OwningColumn.Name == COL_DATA_END || dgv.CurrentCell.OwningColumn.Name == COL_DATA_STEP)
                {
                    //イベントハンドラを追加
                    tb.KeyPress += new KeyPressEventHandler(grdTableLayoutTextBox_KeyPress);
                }
            }
        }
        #endregion

        #region グリッドの行が変更された
        private void grdTableLayout_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;

            // realPrevFlg is set before any early return, so it is true after every change of the
            // current cell.
            this.realPrevFlg = true;

            try
            {
                //行数がオーバーフロー状態でない場合、又は表示可能行がない場合
                if ((dgv.Rows.Count <= 1) || (this.dtData.Rows.Count == 0))
                {
                    return;
                }

                //定義情報の存在と、情報が適切かをチェックする
                if (dgv.CurrentCell != null)
                {
                    // The definition check runs only when the current cell is on the grid's last
                    // row; moving to any other row returns without checking.
                    if (dgv.Rows.Count == (dgv.CurrentCell.RowIndex + 1))
                    {
                        // plaCom.defineCheck receives the output-type buttons and the two
                        // checkboxes, and writes its reason into realErrorMessage by reference. On
                        // success both error buttons are hidden. On failure the message is shown,
                        // and the preview text, preview grid, dtPrev rows and line count are reset
                        // to empty or "0".
                        if (plaCom.defineCheck(this.grdTableLayout, this.dtData, optDefault.Checked, optDefSet.Checked, optSetP.Checked, optPattern.Checked,this.chkBoxRetu.Checked, this.chkBoxMax.Checked, ref this.realErrorMessage))
                        {
                            this.btnErrorCk.Visible = false;
                            this.btnErrorCk2.Visible = false;
                        }
                        else
                        {
                            displayErrorMessage(realErrorMessage);
                            this.rTxtPrev.Text = "";
                            this.prev = "";
                            this.gPrev.DataSource = null;
                            this.dtPrev.Rows.Clear();
                            this.txtLineCount.Text = "0";
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。(0101)" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        #region グリッドが選択された
        private void grdTableLayout_Enter(object sender, EventArgs e)
        {
            // Returns early when there is no table, no rows or no current cell, before any index
            // is read.
            if (this.dtData == null || this.dtData.Rows.Count == 0 || grdTableLayout.CurrentCell == null)
            {
                return;
            }

            try
            {
                //選択セルの型変更用に含む
                this.oldKata = Convert.ToString(grdTableLayout[COL_DATA_TYPE, grdTableLayout.CurrentCell.RowIndex].Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0038" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region セルの編集がされた
        private bool cellCommitting = false;
        /// <summary>
        /// cellCommitting guards against re-entry. CommitEdit can raise CellValidated again, and
        /// while the flag is set the nested call skips the commit and goes straight to the checks.
        /// </summary>
        private void grdTableLayout_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;

            // Both guards return before any index is used, either when the grid is empty or when
            // the event names a row the grid no longer has.
            if (dgv.Rows.Count == 0)
            {
                return;
            }
            if (dgv.Rows.Count <= e.RowIndex)  //存在しない行が対象となった場合に発生するバグの対処　2014.08.19
            {
                return;
            }

            try
            {
                // 編集中の値を確定してからチェックする（Mono は確定前にこのイベントを発生させ、確定時にも再度発生させる）
                if (cellCommitting == false)
                {
                    cellCommitting = true;
                    dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    cellCommitting = false;
                }

                //セルのタイプチェック
                this.S_cellValidatedCheck(e.RowIndex, e.ColumnIndex);

                //入力値が異なる場合、プレビュー処理が必要なら行う
                if (this.oldVle != Convert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value))
                {
                    // oldVle comes from CellEnter; an unchanged value skips all refresh work. A
                    // change in the definition column does nothing here. A pattern key change also
                    // recolours that row. A change in any other column refreshes the line count
                    // and preview.
                    switch (dgv.Columns[e.ColumnIndex].Name)
                    {
                        //定義情報の場合
                        case COL_DATA_DEFINE:
                            break;

                        //パターンキーの場合
                        case COL_DATA_PAT_KEY:
                            S_setLineCountDisplay();
                            plaCom.displayPatternKeyColor(dgv, this.dtData, e.RowIndex);
                            this.M_prevRealDisplay();
                            break;

                        //その他の項目の場合
                        default:
                            S_setLineCountDisplay();
                            this.M_prevRealDisplay();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0039" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region セルの編集がされているとき
        private void grdTableLayout_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (this.grdTableLayout.Rows.Count == 0)
            {
                return;
            }
            if (this.grdTableLayout.Rows.Count <= e.RowIndex)  //存在しない行が対象となった場合に発生するバグの対処　2014.08.19
            {
                return;
            }

            try
            {
                // When S_cellValidatingCheck returns false, setting Cancel keeps focus in the
                // cell, so the user must correct the value before leaving it.
                if (S_cellValidatingCheck(e.RowIndex, e.ColumnIndex, e) == false)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0040" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        #endregion

        #region 　データ

        #region 項目定義ラベルがダブルクリックされた
        private void grdTableLayout_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Header double-clicks have index -1 and are ignored. Among the other cells, only the
            // definition column opens the item dialog.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            try
            {
                //コントロールのチェック
                if (dgv.Columns[e.ColumnIndex].Name == COL_DATA_DEFINE)
                {
                    List<string> colNmWk = new List<string>();
                    // Each list carries one entry: the column name and row index of the clicked
                    // row.
                    colNmWk.Add(dgv[COL_DATA_COLNM, e.RowIndex].Value.ToString());

                    List<int> colNoWk = new List<int>();
                    colNoWk.Add(e.RowIndex);

                    //グリッド編集状態の解除
                    grdTableLayout.EndEdit();

                    int i;
                    //列番号の更新
                    for (i = 0; i < this.dtData.Rows.Count; i++)
                    {
                        // Column numbers are rewritten as 0, 1, 2 and so on in current row order,
                        // so they match row positions after inserts and deletes before the dialog
                        // sees the data.
                        this.dtData.Rows[i][COL_DATA_COLNO] = i.ToString();
                    }

                    //項目定義フォームの呼び出し
                    S_setDefineJoho();

                    Fitem frm = new Fitem();
                    frm.ColNm=colNmWk;
                    frm.ColNo = colNoWk;
                    // The dialog edits its own copy, and dtData is replaced only when the dialog
                    // returns OK, so Cancel discards all its changes.
                    frm.dtData = this.dtData.Copy();

                    frm.HelpVisible = tBtnHelp.Checked;
                    frm.RetuChk = chkBoxRetu.Checked;
                    frm.MaxChk = chkBoxMax.Checked;
                    frm.OutDef = optDefault.Checked;
                    frm.OutDefSet = optDefSet.Checked;
                    frm.OutSetP = optSetP.Checked;
                    frm.OutPattern = optPattern.Checked;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the grid is rebound to the returned table and S_updateHaniItemData
                        // receives it.
                        this.dtData = frm.dtData.Copy();
                        grdTableLayout.DataSource = this.dtData;
                        S_updateHaniItemData(this.dtData);

                        //本フォームのヘルプスイッチ操作
                        tBtnHelp.Checked = frm.HelpVisible;
                        // The help toggle comes back from the dialog, and the form's help display
                        // and grid column visibility are then redrawn.
                        S_setHelpDisplay();
                        C_setGridDisplayVisible();                                  // データ定義の列を表示／非表示
                    }
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0041" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region パターンセルがクリックされた
        private void grdTableLayout_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            try
            {
                //コントロールのチェック
                if (dgv.Columns[e.ColumnIndex].Name == " ")
                {
                    #region ピッカー
                    //不明なパターンキーが対象になった場合は抜ける
                    if (e.RowIndex == dgv.RowCount - 1 || dgv[COL_DATA_TYPE, e.RowIndex].Value.ToString() == "")
                    {
                        MessageBox.Show(ERROR_DATATYPE_NOTINPUT, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    Fpattern frm = new Fpattern();
                    frm.Collection = dgv[COL_DATA_PATTERN, e.RowIndex].Value.ToString();
                    // Text and numeric rows set imeMode on the dialog; for other types it is left
                    // as the dialog sets it.
                    if (dgv[COL_DATA_TYPE, e.RowIndex].Value.ToString() == KATA_TEXT.ToString() || dgv[COL_DATA_TYPE, e.RowIndex].Value.ToString() == KATA_SUCHI.ToString())
                    {
                        frm.imeMode = true;
                    }

                    frm.ShowDialog();
                    // The result stays in DialogResult and Collection; the window is released here.
                    frm.Dispose();

                    if (frm.DialogResult == DialogResult.OK)
                    {
                        dgv[COL_DATA_PATTERN, e.RowIndex].Value = frm.Collection;
                        // The raw pattern column keeps its line breaks, while the display column
                        // gets one comma-separated line: "A\r\nB\nC" becomes "A,B,C". Turning
                        // "\r\n" into "\n" first keeps a carriage return from being left before
                        // each comma.
                        dgv[COL_DATA_PATTERN_DISPLAY, e.RowIndex].Value = frm.Collection.Replace("\r\n", "\n").Replace("\n", ",");
                    }
                    #endregion

                    // The line count, all pattern key colours and the preview are refreshed even
                    // when the dialog was cancelled.
                    S_setLineCountDisplay();
                    plaCom.displayAllPatternKeyColor(this.grdTableLayout, this.dtData);
                    this.M_prevRealDisplay();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0042" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region セルが選択されたとき
        private void grdTableLayout_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = this.grdTableLayout;

            try
            {
                // The trailing new row has no dtData row, so for it the stored values fall back to
                // "" and false.
                if (e.RowIndex < dgv.RowCount && e.RowIndex < this.dtData.Rows.Count)
                {
                    //選択セル比較用に含む
                    this.oldVle = Convert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);

                    //パターンキーが存在するかどうか比較用に含む
                    this.oldPatBool = plaCom.existPatternDefine(e.RowIndex, this.dtData);
                }
                else
                {
                    //選択セル比較用に含む
                    this.oldVle = "";

                    //パターンキーが存在するかどうか比較用に含む
                    this.oldPatBool = false;
                }

                //抽出パターン表示
                S_displayTyusyaku(e.RowIndex, e.ColumnIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0043" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region ドラッグ＆ドロップイベント

        private void Fmain_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops show the copy cursor; any other dragged data is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

        }

        private void Fmain_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is loaded; any others are ignored.
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            grdTableLayout.EndEdit();
            // With more than one grid row, the user is asked before the current definitions are
            // replaced; answering No keeps them.
            if (this.grdTableLayout.RowCount > 1)
            {
                if (MessageBox.Show("現在の定義情報は破棄されますがよろしいですか？", "自動作成", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
            }
            // Storing the path in openFileDialog also makes it the suggested name for a later save
            // in one_saveDefineFile.
            this.openFileDialog.FileName = fileNames[0];
            this.M_fileOpen(this.openFileDialog.FileName);
        }

        #endregion

        #endregion

        #region ctrlキー操作

        private void gPrev_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.Control && (e.KeyCode == System.Windows.Forms.Keys.C))
                {
                    // Ctrl+C on the preview grid copies the selected cells to the clipboard as
                    // plain text.
                    System.Windows.Forms.Clipboard.SetText(gPrev.GetClipboardContent().GetText());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0044" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Enter押下

        private void Fmain_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Ctrl moves focus to the next control, and Shift+Enter to the previous
            // one, wrapping at the ends. Ctrl+Enter is left to the focused control.
            if (e.KeyCode == Keys.Return)
            {
                if (!e.Control)
                {
                    //次のコントロールへ移動
                    this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
                }
            }

        }

        private void Fmain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return typed by Enter. Marking it handled stops it from
            // being processed further.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
            }


        }
        #endregion

        #region 　定義ファイル保存

        /// <summary>
        /// 定義ファイルの保存
        /// </summary>
        /// <returns></returns>
        private bool one_saveDefineFile()
        {
            try
            {
                // The last opened or saved path is offered as the file name, so saving again
                // defaults to that file. For this reason OverwritePrompt is on here, unlike in
                // btnOutFile_Click.
                if (this.openFileDialog.FileName != "")
                {
                    this.saveFileDialog.FileName = this.openFileDialog.FileName;
                }
                else
                {
                    this.saveFileDialog.FileName = "";
                }
                this.saveFileDialog.OverwritePrompt = true;
                this.saveFileDialog.Title = "";
                this.saveFileDialog.Filter = "*.csv|*.csv";
                this.saveFileDialog.FilterIndex = 1;
                this.saveFileDialog.RestoreDirectory = true;

                if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // dtData is converted into dtDataTmp before writing, so the file reflects the
                    // grid's current edits.
                    S_changeDataToDataTmp();

                    S_csvWrite(this.dtDataTmp, this.saveFileDialog.FileName);

                    MessageBox.Show("定義ファイルを保存しました。","Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // After a successful save, the saved path becomes the open path and the window
                    // title, so the next save suggests it.
                    this.openFileDialog.FileName = this.saveFileDialog.FileName;
                    this.Text = "プラデータ 4.1 【" + this.openFileDialog.FileName + "】";

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0045" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // True is returned both on success and when the user cancels the dialog; only an
            // exception gives false.
            return true;
        }
        #endregion

        #region ファイル出力処理
        /// <summary>
        /// ファイル出力処理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="keyConut"></param>
        private bool one_csvOut(string filePath, ref long keyConut)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string setStr = "";

                // The file is created or truncated (append is false) and written with code page
                // 932.
                sw = new System.IO.StreamWriter(filePath, false, Encoding.GetEncoding(932));

                // The wait window is shown before anything is written and hidden on both the
                // success and the error path.
                fWait.setInit("出力中・・・", "出力ファイルを作成中です。しばらくお待ち下さい。");
                fWait.Show();
                fWait.Refresh();

                //見出し出力
                if (this.chkHeader.Checked == true)
                {
                    // With the line-break option on, the header ends in a line break like each
                    // data line; with it off, the header and all lines run together.
                    setStr = S_getHeadText();

                    if (chkBoxKaigyou.Checked)
                    {
                        sw.WriteLine(setStr);
                    }
                    else
                    {
                        sw.Write(setStr);
                    }
                }

                long lineConut = 0;
                // A visible txtLineCount supplies the count with its thousands separators removed,
                // so "1,234" becomes 1234; otherwise the count comes from numUpDownLineCnt.
                if (this.txtLineCount.Visible == true)
                {
                    lineConut = long.Parse(this.txtLineCount.Text.Replace(",", ""));
                }
                else
                {
                    lineConut = (long)this.numUpDownLineCnt.Value;
                }

                //出力処理
                this.dtKeyCheck.Rows.Clear();
                // dtKeyCheck is emptied so each run starts with no rows. keyConut passes by
                // reference into every S_getText call, and its final value returns to the caller.
                for (long i = 0; i < lineConut; i++)
                {
                    setStr = S_getText(1, ref keyConut);

                    if (this.chkBoxKaigyou.Checked == true)
                    {
                        sw.WriteLine(setStr);
                    }
                    else
                    {
                        sw.Write(setStr);
                    }

                    // Progress advances by 10 each time i*10 is a multiple of the total. With 100
                    // lines that happens at i = 10, 20 and so on up to 90, and i = 0 is excluded.
                    // With 4 lines it fires only at i = 2. progress(100) then runs once after the
                    // loop.
                    if (i * 10 % lineConut == 0 && i != 0)
                    {
                        fWait.progress(10);
                    }
                }
                // When an exception is thrown, the catch closes the writer and hides the wait
                // window instead.
                sw.Close();
                fWait.progress(100);
                fWait.Hide();
            }
            catch (Exception ex)
            {
                if (sw != null)
                {
                    sw.Close();
                }
                fWait.Hide();
                MessageBox.Show("出力処理でエラーが発生しました。" + ex.Message, "出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // False tells the caller that the output failed.
                return false;
            }
            return true;
        }
        #endregion
    }
}
