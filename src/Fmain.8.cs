/*
 * Estimates output size, builds the data preview and keeps the output-mode controls consistent for
 * the main form. S_outByteCalculate sums a per-column byte width from the layout table dtData by
 * rule. S_outPatByteCalculate instead measures up to five rows built by S_getText, and both return
 * a KB string. M_prevRealDisplay checks the layout with plaCom.defineCheck, rebuilds the pattern
 * state and calls M_prevOut, which fills both the text preview and dtPrev for the grid. The line
 * count is read from txtLineCount when it is visible and from numUpDownLineCnt otherwise. The mode
 * handlers normalize cmbOutMode, cmbItem, chkDummy and chkAllPattern, map them onto the opt*
 * option buttons the estimators read, and S_setOutMode maps the options back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PlaData
{
    /// <summary>
    /// フォーム：メイン画面
    /// </summary>
    public partial class Fmain : Form
    {

        #region プライベート関数定義

        #region 即時バイト計算

        /// <summary>
        /// バイト計算すごーく簡易（こまかくKとMをだしたかったけど、できない雰囲気）
        /// </summary>
        /// <returns></returns>
        private string S_outByteCalculate()
        {
            string wDataName = "";
            string wColName  = "";
            int    wColumnKbn  = 0;
            int    wZenkahaKbn = 0;
            bool   wZeroSuppress = false;
            string wNotNull  = "";
            int    wColumnKeta = 0;

            double wKeta1 = 0;
            double wKeta2 = 0;
            double wRKeta = 0;
            double wLyeaKb = 0;
            double wByte = 0;
            // wLyea is the byte size of one output line summed over all columns; wHeadLyea
            // collects the header's Shift_JIS bytes and is added once to the whole file, not per
            // line.
            double wLyea = 0;
            double wResult = 0;
            // 見出しのバイト数計算
            double wHeadLyea = 0;

            // 列ごとのバイト数を１行分の合計に加算
            for (int iWhile = 0; iWhile < dtData.Rows.Count; wLyea += wByte + wLyeaKb, iWhile++)
            {
                // The loop's increment clause adds wByte + wLyeaKb to wLyea after every row,
                // including rows left early with continue, so whatever wByte holds at a continue
                // below (0 or 1) is exactly what that column contributes.
                wDataName = dtData.Rows[iWhile][COL_DATA_KEY].ToString();
                wColName  = dtData.Rows[iWhile][COL_DATA_COLNM].ToString();
                // getKataValue gives the column kind that picks one of the three branches below;
                // getHanzen gives the width class used in the kind-1 branch (1 half-width, 2
                // full-width, anything else mixed).
                wColumnKbn = plaCom.getKataValue(dtData.Rows[iWhile][COL_DATA_TYPE].ToString());
                wZenkahaKbn = plaCom.getHanzen(wColumnKbn, dtData.Rows[iWhile][COL_DATA_TYPE].ToString());
                wNotNull = dtData.Rows[iWhile][COL_DATA_NOTNULL].ToString();
                wZeroSuppress = C_getZeroSuppress(dtData.Rows[iWhile][COL_DATA_TYPE].ToString());
                // wKeta2 and wLyeaKb are reset for each row so a decimal part or a column-name
                // byte count never carries into the next column.
                wKeta2 = 0;
                wLyeaKb = 0;
                if (dtData.Rows[iWhile][COL_DATA_KETA].ToString() != "")
                {
                    wKeta1 = double.Parse(dtData.Rows[iWhile][COL_DATA_KETA].ToString());    // 桁数 文字列長
                }
                if (dtData.Rows[iWhile][COL_DATA_SYOU].ToString() != "" && dtData.Rows[iWhile][COL_DATA_SYOU].ToString() != "")
                {
                    // Example: a decimal part of 2 gives wKeta2 = 3.
                    wKeta2 = double.Parse(dtData.Rows[iWhile][COL_DATA_SYOU].ToString()) + 1;    // 小数部 小数点含む文字数
                }
                if (chkHeader.Checked)
                {
                    wHeadLyea = wHeadLyea + System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(wColName);
                }

                if (wColumnKbn == 1)
                {
                    // With chkBoxRetu on, a non-key column that is neither a pattern nor a repeat
                    // column has its name's character count taken off its digits, and the name's
                    // Shift_JIS bytes are counted separately in wLyeaKb. For example, 10 digits
                    // with the name Col1 leave 6 digits plus 4 fixed bytes. If the digits do not
                    // exceed the name length, nothing changes.
                    if (chkBoxRetu.Checked && wDataName != "True" && wColumnKbn == 1
                        && !C_checkPatternOutColumn(iWhile) && !C_checkRepeatOutColumn(iWhile))
                    {
                        wRKeta = wKeta1 - wColName.Length;
                        if (wRKeta > 0)
                        {
                            wKeta1 -= wColName.Length;
                            wLyeaKb = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(wColName);  // Shift-JIS文字列のバイト数取得
                        }
                    }
                    // Example for 10 digits: half-width gives 10 bytes, full-width 20, and mixed
                    // 15, averaging one and two bytes per character.
                    if (wZenkahaKbn == 1)
                    {
                        // 半角の場合
                        wByte = wKeta1 + wKeta2;
                    }
                    else if (wZenkahaKbn == 2)
                    {
                        // 全角の場合
                        wByte = wKeta1 * 2;
                    }
                    else
                    {
                        // 半・全角の場合
                        wByte = wKeta1 * 3 / 2;
                    }

                    // In the optDefSet, optSetP and optPattern modes, a column that is neither a
                    // pattern nor a repeat column contributes 0 bytes. The continue skips the
                    // halving below, but the increment clause still adds wLyeaKb.
                    if (!C_checkPatternOutColumn(iWhile)
                        && !C_checkRepeatOutColumn(iWhile))
                    {
                        if (optDefSet.Checked || optSetP.Checked || optPattern.Checked)
                        {
                            wByte = 0;
                            continue;
                        }
                    }
                    // 半角数字のみのplus+1は、空白が入るからなので、文字列のみはやらない
                    if (!chkBoxMax.Checked && wDataName != "True")
                    {
                        // Unless chkBoxMax asks for full width or the column is a key, the width
                        // is halved as an average. With chkBoxRandom on and the column nullable
                        // the half is taken as is; otherwise one is added first, so 15 becomes 7.5
                        // or 8.
                        if (chkBoxRandom.Checked && wNotNull != "True")
                        {
                            wByte = wByte / 2;
                        }
                        else
                        {
                            wByte = (wByte + 1) / 2;
                        }
                    }
                }
                else if (wColumnKbn == 2)
                {
                    if (!C_checkPatternOutColumn(iWhile)
                        && !C_checkRepeatOutColumn(iWhile))
                    {
                        // Under the same modes a kind-2 column counts 1 byte instead of 0.
                        if (optDefSet.Checked || optSetP.Checked || optPattern.Checked)
                        {
                            wByte = 1;
                            continue;
                        }
                    }
                    // ゼロ埋めじゃない場合
                    if (wZeroSuppress == false
                        && wDataName == "True")
                    {
                        // For a key column when C_getZeroSuppress returns false, each branch
                        // totals the decimal digits of the integers 1 to the line count. The
                        // constants are the digit totals of all numbers below the previous power
                        // of ten, e.g. 189 = 9 + 90×2. The total is then divided by the count, so
                        // 25 lines give (25-9)×2+9 = 41 digits and 41/25 = 1.64 bytes per line.
                        if (numUpDownLineCnt.Value < 10)
                        {
                            wByte = (double)numUpDownLineCnt.Value;
                        }
                        else if (numUpDownLineCnt.Value < 100)
                        {
                            wByte = ((double)numUpDownLineCnt.Value - 9) * 2 + 9;
                        }
                        else if (numUpDownLineCnt.Value < 1000)
                        {
                            wByte = ((double)numUpDownLineCnt.Value - 99) * 3 + 189;
                        }
                        else if (numUpDownLineCnt.Value < 10000)
                        {
                            wByte = ((double)numUpDownLineCnt.Value - 999) * 4 + 2889;
                        }
                        else if (numUpDownLineCnt.Value < 100000)
                        {
                            wByte = ((double)numUpDownLineCnt.Value - 9999) * 5 + 38889;
                        }
                        else
                        {
                            wByte = ((double)numUpDownLineCnt.Value - 99999) * 6 + 488889;
                        }

                        // バイト数を行数で割ってあげる
                        wByte = wByte / (double)numUpDownLineCnt.Value;
                    }
                    else
                    {
                        // Otherwise the width is the digits plus the decimal part with its point:
                        // 5 digits and 2 decimals give 8 bytes.
                        wByte = wKeta1 + wKeta2;
                    }

                }
                else
                {
                    if (!C_checkPatternOutColumn(iWhile)
                        && !C_checkRepeatOutColumn(iWhile))
                    {
                        // Other kinds also count 0 bytes in these modes, and the continue comes
                        // before the int.Parse of the type code below.
                        if (optDefSet.Checked || optSetP.Checked || optPattern.Checked)
                        {
                            wByte = 0;
                            continue;
                        }
                    }
                    // The type code minus 20 indexes dateFormat, so code 21 reads entry 1; the
                    // width is that format string's Shift_JIS byte count.
                    wColumnKeta = int.Parse(dtData.Rows[iWhile][COL_DATA_TYPE].ToString()) - 20;
                    wByte = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(dateFormat[wColumnKeta]);
                }
            }
            // Without fixed length (optKotei), one separator byte goes between each pair of
            // columns, so 5 columns add 4.
            if (!optKotei.Checked)
            {
                wLyea = wLyea + dtData.Rows.Count - 1; // カンマ
            }
            if (optDouble.Checked || optSingle.Checked)
            {
                // Quoting adds an opening and a closing byte per column.
                wLyea = wLyea + dtData.Rows.Count * 2; // 囲い文字
            }
            if (chkBoxKaigyou.Checked)
            {
                // A line break adds 2 bytes, CR and LF.
                wLyea = wLyea + 2;
            }
            // txtLineCount, when shown, holds the count with thousands commas, which are stripped
            // before Double.Parse.
            if (txtLineCount.Visible)
            {
                wResult = wLyea * Double.Parse(txtLineCount.Text.Replace(",",""));
            }
            else
            {
                wResult = wLyea * (double)numUpDownLineCnt.Value;
            }
            if (chkHeader.Checked)
            {
                wResult = wResult + wHeadLyea;
            }
            // Any total under 1024 bytes, including 0, reports 1KB. Larger totals round to whole
            // KB with Math.Round's default to-even rule, so 2560 bytes (2.5) shows 2KB and 3584
            // (3.5) shows 4KB.
            if (wResult < 1024)
            {
                return "1KB";
            }
            else
            {
                wResult = Math.Round(wResult / 1024, 0);
                return wResult.ToString() + "KB";
            }
        }
        #endregion

        #region パターン出力時の即時バイト計算
        /// <summary>
        /// パターン出力時のバイト計算
        /// </summary>
        /// <returns></returns>
        private string S_outPatByteCalculate()
        {
            String wHead = "";  // 見出し
            Int64  wLyeaHead = 0; // 見出しのバイト数
            Int64  wLyeaRow;  // 明細各行のバイト数
            Int64  wLyeaRowAvg;   // 明細全体の平均バイト数
            double wLyea;     // 合計バイト数
            Int64   result;     // バイト数計算結果
            long   n = 0;
            String wRow = "";   // 各行
            Int64  wLineCount;      // 最終的な行数
            Int64  wLineSample;     // 平均バイトを求めるための最大行数
            string wResult = "";    // kb計算結果

            // 見出しの文字数計算
            if (chkHeader.Checked)
            {
                // The header is built the same way as in M_prevOut, with its line break if
                // chkBoxKaigyou is on, so its bytes match what the preview writes.
                wHead = S_getHeadText();
                if (chkBoxKaigyou.Checked)
                {
                    wHead = wHead + "\r\n";
                }
            }

            // 見出しのバイト
            wLyeaHead = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(wHead);

            // 明細行数
            if (txtLineCount.Visible)
            {
                wLineCount = Int64.Parse(txtLineCount.Text.Replace(",", ""));
            }
            else
            {
                wLineCount = (Int64)numUpDownLineCnt.Value;
            }

            // At most five rows are generated to find the average, so the cost stays the same
            // however large the line count is.
            wLineSample = wLineCount;
            if (wLineSample > 5)
            {
                wLineSample = 5;
            }


            // A line count of 0 skips sampling and the division, leaving only the header bytes.
            if (wLineSample != 0)
            {
                // 平均バイトを求めるため
                wRow = "";
                for (var j = 0; j < wLineSample; ++j)
                {
                    // n is reset before each S_getText call, so every sample row starts from a key
                    // count of 0, unlike M_prevOut, which carries keyCount across rows. The first
                    // argument is 1 here and 0 in the preview.
                    n = 0;
                    wRow = wRow + S_getText(1, ref n);
                    if (chkBoxKaigyou.Checked)
                    {
                        wRow = wRow + "\r\n";
                    }
                }

                wLyeaRow = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(wRow);

                // Int64 division truncates: five sample rows totalling 503 bytes give 100 bytes
                // per row.
                wLyeaRowAvg = wLyeaRow / wLineSample;
            }
            else
            {
                // 行のバイト
                wLyeaRowAvg = 0;
            }

            // 見出しのバイト＋（明細の行数＊一行平均バイト）
            wLyea = wLyeaHead + wLyeaRowAvg * wLineCount;


            // Same rounding rule as S_outByteCalculate: under 1024 bytes reports 1KB, otherwise
            // whole KB by Math.Round.
            if (wLyea < 1024)
            {
                wResult = "1KB";
            }
            else
            {
                wLyea = Math.Round((double)wLyea / 1024, 0);
                result = (Int64)wLyea;
                wResult = result.ToString() + "KB";
            }

            return wResult;
        }
        #endregion

        #region データ列情報の初行作成
        /// <summary>
        /// データ列情報の自動初行作成
        /// /n変数データテーブルに初行情報を作成する
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="col"></param>
        private void S_createAutoRow(ref DataRow dr , int col )
        {
            dr[COL_DATA_KEY]      = "False";  // Key
            dr[COL_DATA_NOTNULL]  = "False";        // NotNull
            dr[COL_DATA_COLNM]    = "Column" + (col).ToString();          // 列名
            dr[COL_DATA_TYPE]     = 0;       // データタイプ
            dr[COL_DATA_KETA]     = "10";       // 桁数
            dr[COL_DATA_DEFINE_TYPE]   = "半(10)";  // 定義ﾃﾞｰﾀﾀｲﾌﾟ（桁数）
            dr[COL_DATA_SYOU]          = "";  // 小数部
            dr["\u3000"]              = "";
            dr[COL_DATA_DEFINE_COLNM] = "";  // 定義列名
            dr[COL_DATA_PAT_KEY] = "False";          // ﾊﾟﾀｰﾝKey出力フラグ
            dr[COL_DATA_START]   = "";              // 開始値
            dr["～"]        = "～";
            dr[COL_DATA_END]     = "";              // 終了値
            dr[COL_DATA_STEP]    = "";              // 増減
            dr["単位"]      = "";        // 単位
            dr[COL_DATA_PATTERN] = "";              // ﾊﾟﾀｰﾝ(DB格納用)
            dr[COL_DATA_PATTERN_DISPLAY] = "";      // ﾊﾟﾀｰﾝ(画面表示用)
            dr[COL_DATA_DEFINE] = "";               // 指定値
        }
        #endregion

        #region プレビュー作成
        private string M_prevOut( ref long keyCount)
        {
            // wPrev collects the header and the rows. If an exception is thrown, a message box is
            // shown and whatever text was built so far is still returned.
            string wPrev = "";

            // dtPrev's head is set before any row is built.
            try
            {

                // プレビューテーブルヘッドを設定
                S_setPrevTableHead( ref dtPrev );

                // 明細行のヘッドを設定（見出し）
                if (chkHeader.Checked)
                {
                    wPrev = S_getHeadText();
                    if (chkBoxKaigyou.Checked)
                    {
                        wPrev = wPrev + "\r\n";
                    }
                }

                // The full line count is read as in the estimators, then capped at PREV_MAX_COUNT,
                // so the preview never builds more rows than that.
                Int64 n = 0;
                if (txtLineCount.Visible)
                {
                    n = Int64.Parse(txtLineCount.Text.Replace(",", ""));
                }
                else
                {
                    n = (Int64)numUpDownLineCnt.Value;
                }


                // プレビュー件数は最大件数で抑える
                if (n > PREV_MAX_COUNT)
                {
                    n = PREV_MAX_COUNT;
                }


                // 明細行の作成
                for (var i = 0; i < n; ++i)
                {
                    // keyCount is passed by reference and never reset between rows, so its value
                    // carries from row to row and back to the caller.
                    wPrev = wPrev + S_getText( 0 , ref keyCount );
                    if (chkBoxKaigyou.Checked)
                    {
                        wPrev = wPrev + "\r\n";
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0051" + '\n' + e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return wPrev;
        }
        #endregion

        #region 改行数を返す
        /// <summary>
        /// 改行数を返す
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private int S_countPattern(string pattern)
        {
            // An empty string counts 1, and a trailing line break adds an empty last line, so
            // "a\r\nb\r\n" gives 3.
            string patAll = pattern.Replace("\r\n", "\n"); // 改行コード
            string[] s = patAll.Split('\n');
            int wCount = s.Length;
            return wCount;
        }
        #endregion

        #region ばら積みキーを含んでいるかどうか
        private bool S_checkBaraKey()
        {
            // Stops at the first row whose pattern-key cell is the string True; an empty table
            // gives false.
            bool bFlg = false;
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                if (dtData.Rows[i][COL_DATA_PAT_KEY].ToString() == "True")
                {
                    bFlg = true;
                    break;
                }
            }
            return bFlg;
        }
        #endregion

        #region パターン２つめ以降空白判定
        private bool C_checkItemNotNull(string sPattern)
        {
            // Any empty line gives false, including the empty segment after a trailing break and
            // an empty input. "a\r\n\r\nb" and "a\r\n" fail, while "a\r\nb" passes; a lone CR is
            // not treated as a break.
            bool bResult = true;
            // パターンを改行コードで分割
            string patAll = sPattern.Replace("\r\n", "\n"); // 改行コード
            string[] s = patAll.Split('\n');

            foreach (string str in s)
            {
                if (str == "")
                {
                    bResult = false;
                    break;
                }
            }

            return bResult;
        }
        #endregion

        #region リアルタイム表示
        /// <summary>
        /// リアルタイム表示更新処理
        /// </summary>
        private void M_prevRealDisplay()
        {
            // realPrevFlg is set first and cleared at the end of the method, after the catch;
            // count is reset before the early return for an empty layout.
            realPrevFlg = true;

            count = 0;

            // テーブルレイアウト情報が無ければ、リアルタイムプレビュー更新は行わない
            if (dtData.Rows.Count == 0)
            {
                return;
            }

            try
            {
                // プレビュー表示前の項目必須チェック
                if (plaCom.defineCheck(grdTableLayout, dtData, optDefault.Checked, optDefSet.Checked, optSetP.Checked
                                , optPattern.Checked, chkBoxRetu.Checked, chkBoxMax.Checked, ref realErrorMessage))
                {
                    // When the layout passes defineCheck, both error buttons are hidden.
                    btnErrorCk.Visible = false;
                    btnErrorCk2.Visible = false;
                }
                else
                {
                    // On failure, realErrorMessage, filled by reference, is shown. The text, grid
                    // source, dtPrev rows and line count text are then cleared before returning,
                    // so no stale preview remains.
                    displayErrorMessage(realErrorMessage);
                    rTxtPrev.Text = "";
                    prev = "";
                    gPrev.DataSource = null;
                    dtPrev.Rows.Clear();
                    txtLineCount.Text = "0";
                    return;
                }

                // パターンテーブル作成
                S_setIniPatternTable();
                // パターンカウント（最大最小）
                C_keyHantei();

                // The pattern table and key counts are rebuilt and keyHeadStrCnt reset before
                // M_prevOut runs, and n starts the key count at 0 on every refresh.
                long n = 0;
                // ヘッダ部であることを示す
                keyHeadStrCnt = 0;
                // プレビュー作成
                prev = M_prevOut(ref n);

                // テキストでのプレビュー表示
                rTxtPrev.Text = prev;

                // テーブルへの追加
                // プレビューテーブルの設定
                gPrev.DataSource = dtPrev;
                // グリッドの表示設定
                C_setGridPrevDisplay();
                // プレビュー表示件数情報表示
                S_setPrevMessage();
            }
            catch (Exception e)
            {
                MessageBox.Show("予期せぬエラーが発生しました。0052" + '\n' + e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            realPrevFlg = false;
        }
        #endregion

        #region プレビュー関連クリア
        /// <summary>
        /// プレビュー表示クリア
        /// </summary>
        private void S_clearPrev()
        {
            // The grid is detached before dtPrev is replaced by a new empty table, and the message
            // label goes back to black.
            rTxtPrev.Text      = "";
            prev               = "";
            gPrev.DataSource   = null;
            lblMessage.Text    = "";
            lblMessage.ForeColor = System.Drawing.Color.Black;
            prev = "";
            dtPrev = new DataTable();
        }
        #endregion

        #region 表形式で、データプレビューを表示する
        /// <summary>
        /// 表形式で、データプレビューを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGridPrev_Click(object sender, EventArgs e)
        {
            // Grid mode only switches visibility and uses the preview already built; text mode
            // below refreshes first.
            prevMode = 0;
            S_setPrevModeDisplay();
        }
        #endregion

        #region テキストでデータプレビューを表示する
        /// <summary>
        /// テキストでデータプレビューを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTxtPrev_Click(object sender, EventArgs e)
        {
            // Text mode rebuilds the preview from the current layout through M_prevRealDisplay
            // before rTxtPrev is shown.
            prevMode = 1;

            // テキストプレビュークリック時に最新データに更新
            M_prevRealDisplay();

            S_setPrevModeDisplay();
        }
        #endregion

        #region プレビュー表示モードセット
        private void S_setPrevModeDisplay()
        {
            // Mode 0 highlights the grid button and shows gPrev; mode 1 highlights the text button
            // and shows rTxtPrev. Any other value leaves the controls unchanged.
            switch (prevMode)
            {
                case 0:
                    btnGridPrev.BackColor = PrevOnBackColor;
                    btnGridPrev.ForeColor = PrevOnForeColor;
                    btnTxtPrev.BackColor = SystemColors.Control;
                    btnTxtPrev.ForeColor = Color.Black;
                    rTxtPrev.Visible = false;
                    gPrev.Visible = true;
                    break;
                case 1:
                    btnGridPrev.BackColor = SystemColors.Control;
                    btnGridPrev.ForeColor = Color.Black;
                    btnTxtPrev.BackColor = PrevOnBackColor;
                    btnTxtPrev.ForeColor = PrevOnForeColor;
                    rTxtPrev.Visible = true;
                    gPrev.Visible = false;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region プレビュー列表示切り替え
        /// <summary>
        /// プレビュー列開閉
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrev_CheckedChanged(object sender, EventArgs e)
        {
            S_setPrevColDisplay();
        }
        #endregion

        #region プレビューを閉じるイベント（チェックボックスを解除）
        /// <summary>
        /// プレビューが閉じるイベント（チェックボックスがOFFになるだけ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClose_Click(object sender, EventArgs e)
        {
            // After tBtnPrev is unchecked, S_setPrevColDisplay collapses the preview row.
            tBtnPrev.Checked = false;
            S_setPrevColDisplay();
        }
        #endregion

        #region プレビュー列表示設定
        private void S_setPrevColDisplay()
        {
            // Open: the two layout rows split 240/240 and the preview is rebuilt. Closed: the
            // first row takes 480 and the second 0, hiding the panel without a refresh.
            TableLayoutPanel tLPan = this.tLPanel;
            if (tBtnPrev.Checked)
            {
                tLPan.RowStyles[0].Height = 240F;
                tLPan.RowStyles[1].Height = 240F;
                panelPrev.Visible = true;

                // プレビューチェックボックスクリック時に最新データに更新
                M_prevRealDisplay();

                this.tBtnPrev.BackColor = OptOnBackColor;
                this.tBtnPrev.ForeColor = OptOnForeColor;
            }
            else
            {
                tLPan.RowStyles[0].Height = 480F;
                tLPan.RowStyles[1].Height = 0F;
                panelPrev.Visible = false;
                this.tBtnPrev.BackColor = SystemColors.Control;
                this.tBtnPrev.ForeColor = Color.Black;
            }
        }
        #endregion

        #region プレビュー件数表示メッセージ表示
        private void S_setPrevMessage()
        {
            // If txtLineCount is shown but its text does not parse, the exception is swallowed and
            // the message reports 0 lines.
            long wCount = 0;
            lblMessage.ForeColor = Color.Black;

            // 件数を取得
            if (!txtLineCount.Visible)
            {
                wCount = (Int64)numUpDownLineCnt.Value;
            }
            else
            {
                try
                {
                    // 数値がセットされていない時は、ここがエラーになる
                    wCount = Int64.Parse(txtLineCount.Text.Replace(",", ""));
                }
                catch (Exception e)
                {
                    string mes = e.Message;
                }
            }

            lblMessage.Text = S_getPrevMessage(wCount, columnMaxFlg);
            lblMessage.Refresh();
        }

        // 件数表示メッセージ（プレビュー拡大画面と共通）
        internal static string S_getPrevMessage(long wCount, bool columnMaxFlg)
        {
            // Only counts above 100 mention the first-100 limit; exactly 100 uses the short form.
            // The format adds thousands separators, and its final 0 makes a count of 0 print as 0,
            // so 12345 gives 全 12,345 件 followed by the first-100 note. columnMaxFlg appends the
            // 100-column note in both forms.
            string text;
            // 100件以上の時は、先頭100件表示と表示
            if (wCount > 100)
            {
                text = "全 " + wCount.ToString("###,###,###,###,##0") + " 件 "
                                    + "（ ※先頭の100件";
                if (columnMaxFlg)
                {
                    text += "、最大100列までプレビュー表示しています。 ）";
                }
                else
                {
                    text += "をプレビュー表示しています。 ）";
                }                
            }
            // 最大列数超えメッセージを追加
            else
            {
                text = "全 " + wCount.ToString("###,###,###,###,##0") + " 件";
                if (columnMaxFlg)
                {
                    text += "（ ※最大100列までプレビュー表示しています。 ）";
                }
            }

            return text;
        }
        #endregion
        #endregion

        #region パターン選択
        private void cmbOutMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The focus check means only a user's change runs this. Setting SelectedIndex from
            // code, as in S_setOutMode, does not start this chain again. Under Mono a control
            // clicked after the grid's editing control is the ActiveControl but not Focused.
            if (cmbOutMode.Focused || ActiveControl == cmbOutMode)
            {
                try
                {
                    // S_checkOutMode corrects the combination, S_displayOutMode enables the
                    // dependent controls, and S_getOutMode then maps the result onto the option
                    // buttons. Reordering would map a combination before it is corrected. Changes
                    // made here to cmbItem or the check boxes raise their own handlers, whose
                    // focus checks skip them.
                    S_checkOutMode();
                    S_displayOutMode();
                    S_getOutMode();
                    C_setGridDisplayVisible();
                    // Index 0 is simple output and index 1 pattern output, the same indexes
                    // S_checkOutMode tests.
                    if (cmbOutMode.SelectedIndex == 0)
                    {
                        lblHelp.Text = INFO_TANJUN_OUT;
                    }
                    else
                    {
                        lblHelp.Text = INFO_PATTERN_OUT;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("予期せぬエラーが発生しました。0053" + '\n' + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region アイテム選択
        private void cmbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same focus guard and call order as the cmbOutMode handler; the help text
            // depends on index 0 or 1.
            if (cmbItem.Focused || ActiveControl == cmbItem)
            {
                try
                {
                    S_checkOutMode();
                    S_displayOutMode();
                    S_getOutMode();
                    if (cmbItem.SelectedIndex == 0)
                    {
                        lblHelp.Text = INFO_SITEI_YUKOU;
                    }
                    else
                    {
                        lblHelp.Text = INFO_SITEI_MUKOU;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("予期せぬエラーが発生しました。0054" + '\n' + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region ダミー値チェック
        private void chkDummy_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDummy.Focused || ActiveControl == chkDummy)
            {
                try
                {
                    S_checkOutMode();
                    S_displayOutMode();
                    S_getOutMode();
                    // The help text is the same whether the box is on or off.
                    if (chkDummy.Checked)
                    {
                        lblHelp.Text = 
                              "ダミー値\r\n"
                            + "ON :指定値が無い列に、ダミーの値を埋めます。\r\n"
                            + "OFF:指定値が無い列には、値を入れません。";
                    }
                    else
                    {
                        lblHelp.Text =
                              "ダミー値\r\n"
                            + "ON :指定値が無い列に、ダミーの値を埋めます。\r\n"
                            + "OFF:指定値が無い列には、値を入れません。";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("予期せぬエラーが発生しました。0055" + '\n' + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region 網羅チェック
        private void chkAllPattern_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAllPattern.Focused || ActiveControl == chkAllPattern)
            {
                try
                {
                    S_checkOutMode();
                    S_displayOutMode();
                    S_getOutMode();
                    // As with chkDummy, both states show the same help text.
                    if (chkAllPattern.Checked)
                    {
                        lblHelp.Text =
                              "全パターン\r\n"
                            + "ON :パターンKeyを無視し、全ての列の値を組み合わせたものがユニークになるデータを作成します。\r\n"
                            + "OFF:チェックをOFFにすると、全パターンが解除され、パターンKeyが有効になります。";
                    }
                    else
                    {
                        lblHelp.Text =
                              "全パターン\r\n"
                            + "ON :パターンKeyを無視し、全ての列の値を組み合わせたものがユニークになるデータを作成します。\r\n"
                            + "OFF:チェックをOFFにすると、全パターンが解除され、パターンKeyが有効になります。";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("予期せぬエラーが発生しました。0056" + '\n' + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region パターン整理
        private void S_checkOutMode()
        {
            // Simple output clears all-pattern, and with cmbItem at 1 forces dummy values on.
            // S_getOutMode maps no simple-output combination with all-pattern on, or with index 1
            // and dummy off.
            if (cmbOutMode.SelectedIndex == 0) // 単純出力
            {
                if (chkAllPattern.Checked)
                {
                    chkAllPattern.Checked = false;
                }
                if (cmbItem.SelectedIndex == 1) // 無効の場合は、ダミー値強制ON
                {
                    chkDummy.Checked = true;
                }
            }

            // パターン出力の場合に、デフォルトは存在しないため。
            if (cmbOutMode.SelectedIndex == 1 && cmbItem.SelectedIndex == 1)
            {
                // Pattern output has no index-1 item setting, so cmbItem goes back to 0.
                cmbItem.SelectedIndex = 0;
            }
        }

        private void S_displayOutMode()
        {
            // Simple output enables cmbItem and disables all-pattern; chkDummy is locked when
            // cmbItem is 1, since S_checkOutMode has already forced it on. Pattern output locks
            // cmbItem, held at 0, and enables both check boxes.
            if (cmbOutMode.SelectedIndex == 0) // 単純出力
            {
                cmbItem.Enabled = true;
                chkAllPattern.Enabled = false;

                if (cmbItem.SelectedIndex == 1) // 無効の場合は、ダミー値状態を選べないようにする
                {
                    chkDummy.Enabled = false;
                }
                else
                {
                    chkDummy.Enabled = true;
                }
            }
            if (cmbOutMode.SelectedIndex == 1) // パターン同時出力出力
            {
                cmbItem.Enabled = false;
                chkAllPattern.Enabled = true;
                chkDummy.Enabled = true;
            }
        }

        /// <summary>
        /// After S_checkOutMode has run, each reachable combination matches exactly one branch:
        /// three for simple output and four for pattern output. A combination that matches none
        /// leaves the options as they were.
        /// </summary>
        private void S_getOutMode()
        {
            // 単純出力 有効 ダミーあり 全パターンなし
            if (cmbOutMode.SelectedIndex == 0
                && cmbItem.SelectedIndex == 0
                && chkDummy.Checked
                && !chkAllPattern.Checked)
            {
                optDefSetDum.Checked = true;
            }

            // 単純出力 有効 ダミーなし 全パターンなし
            if (cmbOutMode.SelectedIndex == 0
                && cmbItem.SelectedIndex == 0
                && !chkDummy.Checked
                && !chkAllPattern.Checked)
            {
                optDefSet.Checked = true;
            }

            // 単純出力 無効 ダミーあり 全パターンなし
            if (cmbOutMode.SelectedIndex == 0
                && cmbItem.SelectedIndex == 1
                && chkDummy.Checked
                && !chkAllPattern.Checked)
            {
                optDefault.Checked = true;
            }

            // パターン同時出力 有効
            if (cmbOutMode.SelectedIndex == 1
                && cmbItem.SelectedIndex == 0)
            {
                if (chkDummy.Checked && chkAllPattern.Checked)
                {
                    optPatternDum.Checked = true;
                }
                else if (chkDummy.Checked && !chkAllPattern.Checked)
                {
                    optSetPDum.Checked = true;
                }
                else if (!chkDummy.Checked && chkAllPattern.Checked)
                {
                    optPattern.Checked = true;
                }
                else
                {
                    optSetP.Checked = true;
                }
            }

        }

        /// <summary>
        /// The inverse of S_getOutMode: the first checked option in this order sets all four
        /// controls, and if none is checked the controls keep their values. Every pattern mode
        /// selects cmbItem index 0.
        /// </summary>
        private void S_setOutMode()
        {
            if (optDefSetDum.Checked)
            {
                cmbOutMode.SelectedIndex = 0; // 単純出力
                cmbItem.SelectedIndex = 0;    // 有効
                chkDummy.Checked = true;
                chkAllPattern.Checked = false;
                return;
            }
            if (optDefSet.Checked)
            {
                cmbOutMode.SelectedIndex = 0; // 単純出力
                cmbItem.SelectedIndex = 0;    // 有効
                chkDummy.Checked = false;
                chkAllPattern.Checked = false;
                return;
            }
            if (optDefault.Checked)
            {
                cmbOutMode.SelectedIndex = 0; // 単純出力
                cmbItem.SelectedIndex = 1;    // 無効
                chkDummy.Checked = true;
                chkAllPattern.Checked = false;
                return;
            }
            if (optPatternDum.Checked)
            {
                cmbOutMode.SelectedIndex = 1; // パターン出力
                cmbItem.SelectedIndex = 0;    // 有効
                chkDummy.Checked = true;
                chkAllPattern.Checked = true;
                return; 
            }
            if (optSetPDum.Checked)
            {
                cmbOutMode.SelectedIndex = 1; // パターン出力
                cmbItem.SelectedIndex = 0;    // 有効
                chkDummy.Checked = true;
                chkAllPattern.Checked = false;
                return; 
            }
            if (optPattern.Checked)
            {
                cmbOutMode.SelectedIndex = 1; // パターン出力
                cmbItem.SelectedIndex = 0;    // 有効
                chkDummy.Checked = false;
                chkAllPattern.Checked = true;
                return; 
            }
            if (optSetP.Checked)
            {
                cmbOutMode.SelectedIndex = 1; // パターン出力
                cmbItem.SelectedIndex = 0;    // 有効
                chkDummy.Checked = false;
                chkAllPattern.Checked = false;
                return; 
            }
        }
        #endregion
    }
}
