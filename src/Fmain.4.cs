/*
 * Loads saved options into the main form and estimates how many lines the current definition will
 * produce. It also handles the buttons that create, reset, auto-fill, edit and export that
 * definition. Most of this code shares the form-level dtData table bound to grdTableLayout; after
 * auto-fill or range editing, S_setLineCountDisplay and M_prevRealDisplay run again so the shown
 * count and preview follow the data. S_calLineCount either keeps the largest per-row count or
 * multiplies the counts, depending on the output-mode radio buttons. btnExecute_Click runs in a
 * fixed order: path checks, definition check, the 1,000,000-line limit, size estimate, overwrite
 * confirmation, writing, then a duplicate-key check. Every event handler here catches exceptions
 * and shows a numbered error message.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PlaData
{
    public partial class Fmain : Form
    {
        /// <summary>
        /// Copies the saved options from the first row of dtOpt onto the form's check boxes, radio
        /// buttons and toolbar buttons. Flags are stored as text codes, mostly "1" for on, and then
        /// the button colors are refreshed.
        /// </summary>
        private void S_setOptionData()
        {
            // With no saved option row there is nothing to apply, and every control keeps its
            // current state.
            if ((dtOpt.Rows.Count == 0))
            {
                return;
            }
            if ((dtOpt.Rows[0][COL_OPT_HEAD].ToString() == "1"))
            {
                chkHeader.Checked = true;
            }
            else
            {
                chkHeader.Checked = false;
            }
            // Delimiter code: "0" selects comma and "1" selects tab. Any other value, including an
            // empty cell, falls through to fixed-length.
            if ((dtOpt.Rows[0][COL_OPT_KUGIRI].ToString() == "0"))
            {
                optCma.Checked = true;
            }
            else if ((dtOpt.Rows[0][COL_OPT_KUGIRI].ToString() == "1"))
            {
                optTab.Checked = true;
            }
            else
            {
                optKotei.Checked = true;
            }
            // Quoting code: "0" selects double quotes and "1" selects single quotes. Any other
            // value selects no quoting.
            if ((dtOpt.Rows[0][COL_OPT_KUKURI].ToString() == "0"))
            {
                optDouble.Checked = true;
            }
            else if ((dtOpt.Rows[0][COL_OPT_KUKURI].ToString() == "1"))
            {
                optSingle.Checked = true;
            }
            else
            {
                optNasi.Checked = true;
            }
            if ((dtOpt.Rows[0][COL_OPT_KAIGYOU].ToString() == "1"))
            {
                chkBoxKaigyou.Checked = true;
            }
            else
            {
                chkBoxKaigyou.Checked = false;
            }
            if ((dtOpt.Rows[0][COL_OPT_RETU].ToString() == "1"))
            {
                chkBoxRetu.Checked = true;
            }
            else
            {
                chkBoxRetu.Checked = false;
            }
            if ((dtOpt.Rows[0][COL_OPT_MAX].ToString() == "1"))
            {
                chkBoxMax.Checked = true;
            }
            else
            {
                chkBoxMax.Checked = false;
            }
            if ((dtOpt.Rows[0][COL_OPT_RANDOM].ToString() == "1"))
            {
                chkBoxRandom.Checked = true;
            }
            else
            {
                chkBoxRandom.Checked = false;
            }
            // The stored output path is split into folder, base name and extension. For
            // "C:\out\data.csv" this gives folder "C:\out", name "data" and extension ".csv". Line
            // breaks are removed first so that a stored trailing CRLF does not end up in the name.
            if (((dtOpt.Rows[0][COL_OPT_FILE].ToString() != null) && (dtOpt.Rows[0][COL_OPT_FILE].ToString() != "")))
            {
                // The two extension choices are added to the combo box only when a saved path
                // exists.
                cmbKakutyousi.Items.Add(".txt");
                cmbKakutyousi.Items.Add(".csv");
                txtOutFolderPath.Text = Path.GetDirectoryName(dtOpt.Rows[0][COL_OPT_FILE].ToString().Replace("\r\n", ""));
                string oTemp = Path.GetFileName(dtOpt.Rows[0][COL_OPT_FILE].ToString().Replace("\r\n", ""));
                // The last four characters are taken as the extension, so this assumes a
                // four-character extension such as ".txt" or ".csv". A file name shorter than four
                // characters makes Substring throw here.
                txtOutFile.Text = oTemp.Substring(0, oTemp.Length - 4);
                cmbKakutyousi.Text = oTemp.Substring(oTemp.Length - 4, 4);
            }
            // Output-mode codes "1" to "7" map to the seven mode radio buttons in order. Any other
            // code leaves the current selection as it is.
            switch (dtOpt.Rows[0][COL_OPT_OUTMODE].ToString())
            {
                case "1":
                    optDefault.Checked = true;
                    break;
                case "2":
                    optDefSet.Checked = true;
                    break;
                case "3":
                    optDefSetDum.Checked = true;
                    break;
                case "4":
                    optSetP.Checked = true;
                    break;
                case "5":
                    optSetPDum.Checked = true;
                    break;
                case "6":
                    optPattern.Checked = true;
                    break;
                case "7":
                    optPatternDum.Checked = true;
                    break;
            }
            if ((dtOpt.Rows[0][COL_OPT_HELP].ToString() == "1"))
            {
                tBtnHelp.Checked = true;
            }
            else
            {
                tBtnHelp.Checked = false;
            }
            // Only "0" turns the preview button off; any other stored value, including empty,
            // turns it on.
            if ((dtOpt.Rows[0][COL_OPT_PREV].ToString() == "0"))
            {
                tBtnPrev.Checked = false;
            }
            else
            {
                tBtnPrev.Checked = true;
            }

            // prevMode is a field that other handlers read; for example, the header and line-break
            // handlers refresh the preview only when it is 1. Only "0" gives 0, and everything
            // else gives 1.
            if ((dtOpt.Rows[0][COL_OPT_PREVMODE].ToString() == "0"))
            {
                prevMode = 0;
            }
            else
            {
                prevMode = 1;
            }

            // Setting Checked to the value it already has raises no CheckedChanged, so the option
            // colors are refreshed explicitly here to match the loaded state.
            C_displayHeaderColor();
            C_displayKaigyouColor();
            C_displayRetuColor();
            C_displayRandomColor();
            C_displayMaxColor();
            C_displayKugiriColor();
            C_displayKukuriColor();
        }
        /// <summary>
        /// Restores the general help text for definition input, returns btnHaniMode to the default
        /// control color and shows the auto-create panel.
        /// </summary>
        private void S_setModeDisplay()
        {
            btnHaniMode.BackColor = SystemColors.Control;
            lblHelp.Text = "定義入力" + "\r\n" + "列の名前やデータタイプを設定して下さい。" + "\r\n" + "また、行を削除するには、行番号を選択して右クリックします。";
            panelAutoCreate.Visible = true;
        }
        /// <summary>
        /// Chooses the help text from the name of the grid column at index col. The pattern-key and
        /// define columns get their own explanations, and every other column falls back to the
        /// general text from S_setModeDisplay.
        /// </summary>
        private void S_displayTyusyaku(int row, int col)
        {
            DataGridView gTemp = grdTableLayout;

            if ((gTemp.Columns[col].Name == COL_DATA_PAT_KEY))
            {
                lblHelp.Text = "パターンKey" + "\r\n" + "アイテムや範囲を設定すると、チェックをつけることができます。" + "\r\n" + "チェックした列の値を組み合わせ、ユニークとなるデータが作成されます。（出力方式＝パターン出力時有効）";
            }
            else if ((gTemp.Columns[col].Name == COL_DATA_DEFINE))
            {
                lblHelp.Text = "指定値" + "\r\n" + "アイテム・範囲指定の値です。ダブルクリックすると、編集画面が表示されます。" + "\r\n" ;
            }
            else
            {
                S_setModeDisplay();
            }

        }

        /// <summary>
        /// 出力行数を再計算する
        /// </summary>
        private void S_setLineCountDisplay()
        {
            // && binds tighter than ||, so the define-set and pattern modes always compute a
            // count, while the two set-pattern modes do so only when S_checkBaraKey() is true. The
            // default mode never computes one.
            if (optDefSet.Checked || optDefSetDum.Checked || optPattern.Checked || optPatternDum.Checked || (optSetP.Checked || optSetPDum.Checked) && S_checkBaraKey())
            {
                long count = S_calLineCount();
                // In the set-pattern modes a computed count of 0 means no usable key rows, so the
                // numeric up-down is shown for the user to type a count. The other computed modes
                // always show the read-only count, even when it is 0.
                if (count > 0 || optDefSet.Checked || optDefSetDum.Checked || optPattern.Checked || optPatternDum.Checked)
                {
                    numUpDownLineCnt.Visible = false;
                    txtLineCount.Visible = true;
                }
                else
                {
                    numUpDownLineCnt.Visible = true;
                    txtLineCount.Visible = false;
                }
                // The format inserts thousands separators and keeps at least one digit: 1234567
                // becomes "1,234,567" and 0 becomes "0". btnExecute_Click and btnPrev_Click strip
                // the commas again before parsing.
                txtLineCount.Text = count.ToString("###,###,###,###,##0");
            }
            else
            {
                // Outside the computed modes the numeric up-down is brought back, but only if the
                // text box is currently showing, so a value the user typed is left alone.
                if (txtLineCount.Visible)
                {
                    numUpDownLineCnt.Visible = true;
                    txtLineCount.Visible = false;
                }
            }
        }
        /// <summary>
        /// 出力予定行数を再計算する。
        /// </summary>
        /// <returns name="count">出力予定行数</returns>
        /// <remarks></remarks>
        private long S_calLineCount()
        {
            // Walks every definition row and gets a value count for each row. In define-set modes
            // it keeps the largest row count; in the other modes it multiplies the row counts
            // together. For rows with 3 and 4 values, define-set gives 4 and pattern gives 12.
            long count = 0;
            double start = 0;
            double end = 0;
            double step = 0;
            DateTime dtStart = default(DateTime);
            DateTime dtEnd = default(DateTime);
            int iStep = 0;
            string sTanni = null;
            long wCount = 0;

            // count starts at 0 and is replaced, not multiplied, by the first contributing row.
            // Rows that contribute nothing leave it unchanged.
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                wCount = 0;

                int iType = plaCom.getKataValue(dtData.Rows[i][COL_DATA_TYPE].ToString());
                // A row with a pattern string is counted by S_countPattern. A row without one is
                // counted from its start, end and step values, and only when
                // plaCom.existPatternDefine reports a definition for it.
                if ((dtData.Rows[i][COL_DATA_PATTERN].ToString() != ""))
                {
                    // In the define-set and pattern modes every row counts. In the other modes
                    // only rows whose pattern-key cell reads "True" count, so unchecked rows do
                    // not widen the product.
                    if ((optDefSet.Checked || optDefSetDum.Checked || optPattern.Checked || optPatternDum.Checked || dtData.Rows[i][COL_DATA_PAT_KEY].ToString() == "True"))
                    {
                        wCount += S_countPattern(dtData.Rows[i][COL_DATA_PATTERN].ToString());
                        if ((optDefSet.Checked || optDefSetDum.Checked))
                        {
                            if ((wCount > count))
                            {
                                count = wCount;
                            }
                        }
                        else
                        {
                            // In this branch a row counting 0 makes the product 0, and the next
                            // contributing row then replaces it because count == 0. The range
                            // branch below skips zero counts instead.
                            if ((count == 0))
                            {
                                count = wCount;
                            }
                            else
                            {
                                count = count * wCount;
                            }
                        }
                    }
                }
                else if ((plaCom.existPatternDefine(i, dtData)))
                {
                    if ((optDefSet.Checked || optDefSetDum.Checked || optPattern.Checked || optPatternDum.Checked || dtData.Rows[i][COL_DATA_PAT_KEY].ToString() == "True"))
                    {
                        string sTemp = null;
                        string sStart = "";
                        string sEnd = "";
                        bool wCkErr = false;

                        switch (iType)
                        {
                            // For text rows, C_setTextPattern extracts the start and end values
                            // into sStart and sEnd. If either call fails or returns an empty
                            // value, the row counts as a single value.
                            case KATA_TEXT:
                                sTemp = "";
                                sStart = "";
                                sEnd = "";
                                wCkErr = false;
                                if (!C_setTextPattern(i, dtData.Rows[i][COL_DATA_START].ToString(), out sTemp, out sStart, ""))
                                {
                                    wCkErr = true;
                                }
                                if (!C_setTextPattern(i, dtData.Rows[i][COL_DATA_END].ToString(), out sTemp, out sEnd, ""))
                                {
                                    wCkErr = true;
                                }
                                if ((sStart != "" & sEnd != "" & wCkErr == false))
                                {
                                    try
                                    {
                                        start = double.Parse(sStart);
                                        end = double.Parse(sEnd);
                                        // The step is parsed as an integer here, so a fractional
                                        // step throws. The catch below then counts the row as one
                                        // value.
                                        step = int.Parse(dtData.Rows[i][COL_DATA_STEP].ToString());
                                        if ((step > 0))
                                        {
                                            // Counts the values by stepping from start to end.
                                            // Start 1, end 10, step 3 visits 1, 4, 7 and 10,
                                            // giving 4. A start above the end with a positive step
                                            // gives 0.
                                            for (double digit = start; digit <= end; digit += step)
                                            {
                                                wCount += 1;
                                            }
                                        }
                                        else if ((step < 0))
                                        {
                                            // A negative step counts downward: start 10, end 1,
                                            // step -4 visits 10, 6 and 2, giving 3.
                                            for (double digit = start; digit >= end; digit += step)
                                            {
                                                wCount += 1;
                                            }
                                        }
                                        else
                                        {
                                            // A zero step would never reach the end, so it is
                                            // counted as one value.
                                            wCount = 1;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A parse failure is not reported here; the row is simply
                                        // counted as one value so the estimate can still be shown.
                                        string Ex = ex.Message;
                                        wCount = 1;
                                    }
                                }
                                else
                                {
                                    wCount = 1;
                                }
                                break;
                            // Numeric rows follow the same stepping rules as text rows, except
                            // that the step is parsed as a double, so fractional steps such as 0.5
                            // are counted.
                            case KATA_SUCHI:
                                try
                                {
                                    start = double.Parse(dtData.Rows[i][COL_DATA_START].ToString());
                                    end = double.Parse(dtData.Rows[i][COL_DATA_END].ToString());
                                    step = double.Parse(dtData.Rows[i][COL_DATA_STEP].ToString());
                                    if ((step > 0))
                                    {
                                        for (double digit = start; digit <= end; digit += step)
                                        {
                                            wCount += 1;
                                        }
                                    }
                                    else if ((step < 0))
                                    {
                                        for (double digit = start; digit >= end; digit += step)
                                        {
                                            wCount += 1;
                                        }
                                    }
                                    else
                                    {
                                        wCount = 1;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string Ex = ex.Message;
                                    wCount = 1;
                                }
                                break;
                            case KATA_DATE:

                                try
                                {
                                    // Both date ends pass through plaCom.getYearHosei before
                                    // DateTime.Parse. Text that still does not parse lands in the
                                    // catch and counts as one value.
                                    dtStart = DateTime.Parse(plaCom.getYearHosei(i, dtData.Rows[i][COL_DATA_START].ToString(), dtData));
                                    dtEnd = DateTime.Parse(plaCom.getYearHosei(i, dtData.Rows[i][COL_DATA_END].ToString(), dtData));
                                    iStep = int.Parse(dtData.Rows[i][COL_DATA_STEP].ToString());
                                    // The unit for date stepping is read from the column named
                                    // "単位" and passed unchanged to C_getNextValueDate.
                                    sTanni = dtData.Rows[i]["単位"].ToString();
                                    DateTime dtWork = dtStart;
                                    if ((iStep != 0))
                                    {
                                        // Counts dates by asking C_getNextValueDate for each next
                                        // value until it returns dtStart again. The loop ends only
                                        // when that method comes back to the start after the range
                                        // is used up.
                                        do
                                        {
                                            wCount += 1;
                                            dtWork = C_getNextValueDate(i, dtWork, dtStart, dtEnd, sTanni, iStep);
                                        } while (!(dtWork == dtStart));
                                    }
                                    else
                                    {
                                        wCount = 1;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string Ex = ex.Message;
                                    wCount = 1;
                                }
                                break;
                            // Types other than text, number and date count as one value each.
                            default:
                                wCount = 1;
                                break;
                        }
                        // This combines the row count using the same rule as the pattern-string
                        // branch: the largest value in define-set modes, a running product
                        // otherwise. A zero count here leaves the product unchanged.
                        if ((optDefSet.Checked || optDefSetDum.Checked))
                        {
                            if ((wCount > count))
                            {
                                count = wCount;
                            }
                        }
                        else
                        {
                            if ((count == 0))
                            {
                                count = wCount;
                            }
                            else if ((wCount > 0))
                            {
                                count = count * wCount;
                            }
                        }

                    }
                }

            }
            return count;
        }
        /// <summary>
        /// エラー行にエラーカラーをセットする
        /// </summary>
        /// <param name="row"></param>
        /// <remarks></remarks>
        private void C_setErrorRowForeColor(int row)
        {
            DataGridView gTemp = grdTableLayout;
            gTemp[COL_DATA_DEFINE, row].Style.ForeColor = PatErrorColor;
        }

        #region "イベント"
        /// <summary>
        /// Clears the definition after a confirmation that is asked only when rows exist. The grid
        /// is unbound before dtData is cleared and bound again afterwards. The title, file name,
        /// line count, error buttons and preview are then reset.
        /// </summary>
        private void btnNew_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if ((dtData.Rows.Count > 0))
                {
                    if ((MessageBox.Show("現在の定義情報は破棄されます。よろしいですか？", "新規作成", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No))
                    {
                        return;
                    }
                }
                grdTableLayout.DataSource = null;
                dtData.Clear();
                grdTableLayout.DataSource = dtData;
                grdTableLayout.Refresh();
                // Pattern-key coloring is reapplied after rebinding, because the grid has just
                // been given its data source again.
                plaCom.displayAllPatternKeyColor(grdTableLayout, dtData);
                this.Text = appName;
                openFileDialog.FileName = "";
                txtLineCount.Text = "0";
                btnErrorCk.Visible = false;
                btnErrorCk2.Visible = false;
                S_clearPrev();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0002" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks for confirmation if a definition exists, then opens the file dialog filtered to CSV
        /// files. Its result is not read here, and no file is loaded by this method.
        /// </summary>
        private void btnOpen_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if ((dtData.Rows.Count > 0))
                {
                    if ((MessageBox.Show("現在の定義情報は破棄されますがよろしいですか？", "定義取込", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No))
                    {
                        return;
                    }
                }
                openFileDialog.FileName = "";
                openFileDialog.Filter = "CSVファイル(*.csv)|*.csv";
                openFileDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0003" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saving is done by one_saveDefineFile; this handler only turns its exceptions into error
        /// message 0004.
        /// </summary>
        private void btnDefineSave_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                one_saveDefineFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0004" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Clears the definition the way btnNew_Click does, but without unbinding the grid first
        /// and without hiding the error-check buttons.
        /// </summary>
        private void btnReset_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if ((dtData.Rows.Count > 0))
                {
                    if ((MessageBox.Show("現在の定義情報は破棄されます。よろしいですか？", "定義ｸﾘｱ", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No))
                    {
                        return;
                    }
                }
                dtData.Clear();
                grdTableLayout.DataSource = dtData;
                grdTableLayout.Refresh();
                plaCom.displayAllPatternKeyColor(grdTableLayout, dtData);
                this.Text = appName;
                openFileDialog.FileName = "";
                txtLineCount.Text = "0";
                S_clearPrev();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0005" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Replaces the definition with numUpDownAutoSet.Value generated rows, after the usual
        /// confirmation when rows exist.
        /// </summary>
        private void btnAutoSet_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if ((dtData.Rows.Count > 0))
                {
                    if ((MessageBox.Show("現在の定義情報は破棄されますがよろしいですか？", "自動作成", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No))
                    {
                        return;
                    }
                }

                // The grid is unbound while the rows are made and bound again below.
                grdTableLayout.DataSource = null;
                dtData.Clear();

                // Rows are numbered from 1 for S_createAutoRow, so a value of 3 produces rows 1, 2
                // and 3. A value of 0 leaves the table empty.
                for (int i = 0; i < (int)numUpDownAutoSet.Value; i++)
                {
                    int numVal = i + 1;
                    DataRow dr = dtData.NewRow();
                    S_createAutoRow(ref dr, numVal);
                    dtData.Rows.Add(dr);
                }

                // S_setDefineJoho runs after all rows are added and before the grid is rebound, so
                // the grid shows the finished definition.
                S_setDefineJoho();

                grdTableLayout.DataSource = dtData;

                grdTableLayout.Refresh();
                openFileDialog.FileName = "";
                this.Text = appName;
                C_setGridDisplayVisible();

                // The line count and the preview are recomputed last, once the new rows are bound
                // and the column visibility is set.
                S_setLineCountDisplay();
                M_prevRealDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0006" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// 範囲・アイテム設定按下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnHaniItem_Click(System.Object sender, System.EventArgs e)
        {
            // Opens the range/item editor on a copy of the definition. dtData is replaced only
            // when the editor returns OK, so Cancel leaves the grid data untouched.
            try
            {
                DataGridView gTemp = grdTableLayout;
                List<string> colNmList = new List<string>();
                List<int> colList = new List<int>();

                // EndEdit commits any cell still being edited, so the copy sent to the editor
                // includes it.
                grdTableLayout.EndEdit();
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    // The column-number cell is rewritten as the 0-based row index, so the numbers
                    // match the grid positions after rows have been deleted or reordered.
                    dtData.Rows[i][COL_DATA_COLNO] = i.ToString();
                }
                S_setDefineJoho();
                Fitem frmHaniItem = new Fitem();
                frmHaniItem.dtData = dtData.Copy();
                frmHaniItem.HelpVisible = tBtnHelp.Checked;
                frmHaniItem.RetuChk = chkBoxRetu.Checked;
                frmHaniItem.MaxChk = chkBoxMax.Checked;
                frmHaniItem.OutDef = optDefault.Checked;
                frmHaniItem.OutDefSet = optDefSet.Checked;
                frmHaniItem.OutSetP = optSetP.Checked;
                frmHaniItem.OutPattern = optPattern.Checked;
                // With rows selected, the editor receives only those rows' names and indexes. With
                // no selection, it receives every row index and no names.
                if ((gTemp.SelectedRows.Count >= 1))
                {
                    List<int> colSelectedList = new List<int>();
                    for (int i = 0; i < gTemp.SelectedRows.Count; i++)
                    {
                        colSelectedList.Add(gTemp.SelectedRows[i].Index);
                    }
                    // SelectedRows follows the order of selection, not the grid order. Sorting
                    // makes the names and indexes appear top to bottom, with each name matched to
                    // its index.
                    colSelectedList.Sort();
                    for (int i = 0; i < gTemp.SelectedRows.Count; i++)
                    {
                        colNmList.Add(gTemp[COL_DATA_COLNM, colSelectedList[i]].Value.ToString());
                        colList.Add(colSelectedList[i]);
                    }
                    frmHaniItem.ColNm = colNmList;
                    frmHaniItem.ColNo = colList;
                }
                else
                {
                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        colList.Add(i);
                    }
                    frmHaniItem.ColNo = colList;
                }
                if ((frmHaniItem.ShowDialog() == DialogResult.OK))
                {
                    // The editor's table is copied again before binding, so the form does not
                    // share a table with a dialog that is about to be disposed.
                    dtData = frmHaniItem.dtData.Copy();
                    grdTableLayout.DataSource = dtData;
                    S_updateHaniItemData(dtData);
                    // The help state chosen in the editor carries back to the main form's help
                    // toggle.
                    tBtnHelp.Checked = frmHaniItem.HelpVisible;
                    S_setHelpDisplay();
                }
                frmHaniItem.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0007" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 範囲設定後のデータ表示設定
        /// </summary>
        /// <param name="dtData"></param>
        /// <remarks></remarks>
        private void S_updateHaniItemData(DataTable dtData)
        {
            grdTableLayout.DataSource = dtData;
            S_setDefineJoho();
            C_setGridDisplayVisible();
            grdTableLayout.Refresh();

            S_setLineCountDisplay();
            plaCom.displayAllPatternKeyColor(grdTableLayout, dtData);
            M_prevRealDisplay();
        }

        /// <summary>
        /// エラー確認ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnErrorCk_Click(System.Object sender, System.EventArgs e)
        {
            // A new error window is created only when the current one is not visible, so repeated
            // clicks do not stack copies. Each new window gets the realErrorMessage list filled by
            // the last definition check.
            try
            {
                if (!(frmErr.Visible))
                {
                    frmErr = new Ferr();
                    frmErr.errDataList = realErrorMessage;
                    // AddOwnedForm makes the main form the owner of the error window, so it stays
                    // above the main form and closes with it.
                    this.AddOwnedForm(frmErr);
                    frmErr.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0008" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tBtnHelp_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                S_setHelpDisplay();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0009" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ヘルプ表示調整
        /// </summary>
        /// <remarks></remarks>
        private void S_setHelpDisplay()
        {
            // The help label is visible only while the toggle is checked, and the toggle's
            // background turns white to show that it is on.
            if (tBtnHelp.Checked)
            {
                tBtnHelp.BackColor = Color.White;
                lblHelp.Visible = true;
            }
            else
            {
                tBtnHelp.BackColor = SystemColors.Control;
                lblHelp.Visible = false;
            }
        }

        /// <summary>
        /// プレビューボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnPrev_Click(System.Object sender, System.EventArgs e)
        {
            // Opens the preview dialog with the current preview text, the preview table, prevMode
            // and columnMaxFlg. It also passes the line count from whichever count control is
            // visible.
            try
            {

                Fprev frmPrev = new Fprev();
                frmPrev.strText = prev;
                frmPrev.dtPrev = dtPrev;
                frmPrev.prevMode = prevMode;
                frmPrev.columnMaxFlg = columnMaxFlg;
                if (!(txtLineCount.Visible))
                {
                    frmPrev.outCount = (long)numUpDownLineCnt.Value;
                }
                else
                {
                    try
                    {
                        // Commas from the display format are stripped before parsing. If the text
                        // still does not parse, the error is swallowed and outCount is not set by
                        // this method.
                        frmPrev.outCount = long.Parse(txtLineCount.Text.Replace(",", ""));
                    }
                    catch (Exception msgEx)
                    {
                        string Ex = msgEx.Message;
                    }
                }
                frmPrev.ShowDialog();
                // prevMode is read back after the dialog closes, so a mode chosen in the preview
                // stays in effect on the main form.
                prevMode = frmPrev.prevMode;
                S_setPrevModeDisplay();

            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0010" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 実行按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btnExecute_Click(System.Object sender, System.EventArgs e)
        {
            // Runs the export. Each check that fails returns before anything is written, and only
            // after the user confirms the estimated size is the file written.
            long keyCnt = 0;
            // These form-level counters are reset before anything else so that the checks and size
            // estimate below start from zero.
            realPrevFlg = false;
            keyHeadStrCnt = 0;

            try
            {
                string strSize = "";
                count = 0;
                //出力フォルダチェック
                if (!Directory.Exists(txtOutFolderPath.Text) || txtOutFolderPath.Text == "\\")
                {
                    MessageBox.Show("フォルダが存在しません。", "出力先設定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOutFolderPath.Focus();
                    return;
                }
                //ファイル名に使用できない文字チェック
                if ((txtOutFile.Text.IndexOfAny(invalidChars) >= 0))
                {
                    MessageBox.Show("ファイル名に使用できない文字が使われています。", "出力先設定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOutFile.Focus();
                    return;
                }

                //定義内容チェック
                if (plaCom.defineCheck(grdTableLayout, dtData, optDefault.Checked,
                                        optDefSet.Checked, optSetP.Checked,
                                        optPattern.Checked, chkBoxRetu.Checked,
                                        chkBoxMax.Checked, ref realErrorMessage))
                {
                    btnErrorCk.Visible = false;
                    btnErrorCk2.Visible = false;
                }
                else
                {
                    // On a failed check the errors are shown, and the preview text, preview grid,
                    // preview table and line count are all cleared so that no stale result is
                    // displayed.
                    displayErrorMessage(realErrorMessage);

                    rTxtPrev.Text = "";
                    prev = "";
                    gPrev.DataSource = null;

                    dtPrev.Rows.Clear();
                    txtLineCount.Text = "0";
                    return;
                }
                long lineCount = 0;
                // The default mode has no computed count, so the 1,000,000 limit applies only to
                // the computed modes, to the count that is shown, as one_csvOut writes it. Text
                // that does not parse as a number throws and ends up in the general error message.
                if ((optDefault.Checked == false))
                {
                    //件数計算
                    lineCount = txtLineCount.Visible ? long.Parse(txtLineCount.Text.Replace(",", "")) : (long)numUpDownLineCnt.Value;
                    // Exactly 1,000,000 lines are allowed; 1,000,001 stops here, before any size
                    // estimate or file work.
                    if ((lineCount > 1000000))
                    {
                        MessageBox.Show("1,000,000件を超える出力は出来ません。", "出力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // The default mode estimates the size directly. The other modes first prepare the
                // pattern table and key state, then estimate.
                if ((optDefault.Checked == true))
                {
                    strSize = S_outByteCalculate();
                }
                else
                {
                    S_setIniPatternTable();
                    C_keyHantei();
                    strSize = S_outPatByteCalculate();
                    // The counters are reset after the pattern estimate so that the output run
                    // below does not start from values left by the estimate.
                    count = 0;
                    keyCnt = 0;
                    keyHeadStrCnt = 0;
                }
                // The pattern table and key state are prepared again for every mode right before
                // writing, so the output starts from a fresh state whatever ran during the
                // estimate.
                S_setIniPatternTable();
                C_keyHantei();

                //上書き確認
                if (File.Exists(txtOutFolderPath.Text + "\\" + txtOutFile.Text + cmbKakutyousi.Text))
                {
                    if (MessageBox.Show("既存のファイルに上書きされますが、よろしいですか？" + "\n" + "\n" + "出力ファイルの予想サイズは、［約 " + strSize + "］ です。", "出力", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        txtOutFile.Focus();
                        return;
                    }
                }
                else if (MessageBox.Show("出力ファイルの予想サイズは、［約 " + strSize + "］ です。" + "\n" + "\n" + "出力を実行しますか？", "出力", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }
                //出力ファイルパス
                string outPath = txtOutFolderPath.Text + "\\" + txtOutFile.Text + cmbKakutyousi.Text;
                //csv出力
                if (one_csvOut(outPath, ref keyCnt) == false)
                {
                    return;
                }
                bool ckKeyDouble;
                // The duplicate-key check runs only after a successful write and changes only
                // which completion message is shown.
                ckKeyDouble = C_checkKeyDouble();
                if (ckKeyDouble)
                {
                    MessageBox.Show("出力は完了しましたが、キー重複レコードが存在します。", "Information",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("出力が完了しました。", "Information",
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0011" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 列数出力チェック変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void chkBoxRetu_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Changing this option always rebuilds the preview before recoloring the check box.
            try
            {
                M_prevRealDisplay();
                C_displayRetuColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0012" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 列名出力チェック変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void chkBoxRandom_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                M_prevRealDisplay();
                C_displayRandomColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0013" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 同列出力スタイルチェック変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void chkBoxMax_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                M_prevRealDisplay();
                C_displayMaxColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0014" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ヘッダ出力チェック変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void chkHeader_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the column-count, random and max options, the header option rebuilds the
                // preview only when prevMode is 1; the check box color is updated either way.
                if ((prevMode == 1))
                {
                    M_prevRealDisplay();
                }
                C_displayHeaderColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0015" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Like the header option, the line-break option rebuilds the preview only when prevMode is
        /// 1 and always updates its own color.
        /// </summary>
        private void chkBoxKaigyou_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if ((prevMode == 1))
                {
                    M_prevRealDisplay();
                }
                C_displayKaigyouColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0016" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// ヘッダ行チェックボックスのForeColorを調整する
        /// </summary>
        /// <remarks></remarks>
        private void C_displayHeaderColor()
        {
            // Checked boxes use OptOnBackColor and OptOnForeColor, and unchecked ones return to
            // the control color with black text. The other option color methods below follow the
            // same rule.
            if (chkHeader.Checked)
            {
                chkHeader.BackColor = OptOnBackColor;
                chkHeader.ForeColor = OptOnForeColor;
            }
            else
            {
                chkHeader.BackColor = SystemColors.Control;
                chkHeader.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 改行時は行単位で出力チェックボックスのForeColorを調整する
        /// </summary>
        /// <remarks></remarks>
        private void C_displayKaigyouColor()
        {
            if (chkBoxKaigyou.Checked)
            {
                chkBoxKaigyou.BackColor = OptOnBackColor;
                chkBoxKaigyou.ForeColor = OptOnForeColor;
            }
            else
            {
                chkBoxKaigyou.BackColor = SystemColors.Control;
                chkBoxKaigyou.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 列数を出力に含むチェックボックスのForeColorを調整する
        /// </summary>
        /// <remarks></remarks>
        private void C_displayRetuColor()
        {
            if (chkBoxRetu.Checked)
            {
                chkBoxRetu.BackColor = OptOnBackColor;
                chkBoxRetu.ForeColor = OptOnForeColor;
            }
            else
            {
                chkBoxRetu.BackColor = SystemColors.Control;
                chkBoxRetu.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 列名を出力に含むチェックボックスのForeColorを調整する
        /// </summary>
        /// <remarks></remarks>
        private void C_displayRandomColor()
        {
            if (chkBoxRandom.Checked)
            {
                chkBoxRandom.BackColor = OptOnBackColor;
                chkBoxRandom.ForeColor = OptOnForeColor;
            }
            else
            {
                chkBoxRandom.BackColor = SystemColors.Control;
                chkBoxRandom.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// 全て同列書式で出力チェックボックスのForeColorを調整する
        /// </summary>
        /// <remarks></remarks>
        private void C_displayMaxColor()
        {
            if (chkBoxMax.Checked)
            {
                chkBoxMax.BackColor = OptOnBackColor;
                chkBoxMax.ForeColor = OptOnForeColor;
            }
            else
            {
                chkBoxMax.BackColor = SystemColors.Control;
                chkBoxMax.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// カンマ区切りで出力ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void optCma_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Switching between radio buttons raises CheckedChanged on both the button being
            // cleared and the one being set. The Checked guard makes C_kugiriChange run once per
            // switch, while the colors are refreshed on both events.
            try
            {
                if (optCma.Checked)
                {
                    C_kugiriChange();
                }
                C_displayKugiriColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0017" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// タブ区切り書式出力ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void optTab_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (optTab.Checked)
                {
                    C_kugiriChange();
                }
                C_displayKugiriColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0018" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 固定長書式で出力ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void optKotei_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (optKotei.Checked)
                {
                    C_kugiriChange();
                }
                C_displayKugiriColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0019" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the shared delimiter string from the selected radio button: a comma, a tab, or an
        /// empty string for fixed-length output. The preview is rebuilt only when prevMode is 1.
        /// </summary>
        private void C_kugiriChange()
        {
            if (optCma.Checked)
            {
                kugiriStr = ",";
            }
            else if (optTab.Checked)
            {
                kugiriStr = "\t";
            }
            else
            {
                kugiriStr = "";
            }
            if ((prevMode == 1))
            {
                M_prevRealDisplay();
            }
        }
        /// <summary>
        /// 区切り書式のForeColorを調整する
        /// </summary>
        /// <remarks></remarks>
        private void C_displayKugiriColor()
        {
            // Highlights only the checked delimiter button and returns the other two to default
            // colors. If none is checked, no colors change.
            if (optCma.Checked)
            {
                optCma.BackColor = OptOnBackColor;
                optCma.ForeColor = OptOnForeColor;
                optTab.BackColor = SystemColors.Control;
                optTab.ForeColor = Color.Black;
                optKotei.BackColor = SystemColors.Control;
                optKotei.ForeColor = Color.Black;
            }
            else if (optTab.Checked)
            {
                optCma.BackColor = SystemColors.Control;
                optCma.ForeColor = Color.Black;
                optTab.BackColor = OptOnBackColor;
                optTab.ForeColor = OptOnForeColor;
                optKotei.BackColor = SystemColors.Control;
                optKotei.ForeColor = Color.Black;
            }
            else if (optKotei.Checked)
            {
                optCma.BackColor = SystemColors.Control;
                optCma.ForeColor = Color.Black;
                optTab.BackColor = SystemColors.Control;
                optTab.ForeColor = Color.Black;
                optKotei.BackColor = OptOnBackColor;
                optKotei.ForeColor = OptOnForeColor;
            }
        }

        /// <summary>
        /// The double-quote and single-quote handlers use the same Checked guard as the delimiter
        /// handlers, so C_kukuriChange runs only for the button that becomes checked.
        /// </summary>
        private void optDouble_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (optDouble.Checked)
                {
                    C_kukuriChange();
                }
                C_displayKukuriColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0020" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void optSingle_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (optSingle.Checked)
                {
                    C_kukuriChange();
                }
                C_displayKukuriColor();
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0021" + "\n" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
