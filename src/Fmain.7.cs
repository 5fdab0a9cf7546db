/*
 * Builds the working tables that drive generated data and steps them one record at a time.
 * S_setIniPatternTable copies each dtData definition row into dtPat or dtRep through
 * S_setPatWorkTable, depending on the checked mode option. Rows in dtPat act like an odometer:
 * S_checkPatternTable walks them bottom-up and flags each row that is about to wrap to its first
 * value, and the C_getPatternJoho* methods advance the bottom row on every call but an upper row
 * only when the row below it is flagged. Rows in dtRep advance on every call of the C_getRepJoho*
 * methods, independently of each other. The C_getNextValue* helpers compute one step with
 * wrap-around, and the remaining methods build random or sequential values, trim or pad lengths,
 * clear grid columns and colour definition errors.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PlaData
{
    public partial class Fmain : Form
    {
        // メッセージ出力
        private void displayErrorMessage(List<errMsg> realErrorMessage)
        {
            // The error buttons and label are made visible only on the first call; later calls
            // just refresh the text and colour.
            if ( btnErrorCk.Visible == false )
            {
                btnErrorCk.Visible  = true;         // 点滅
                btnErrorCk2.Visible = true;         // 点滅
                lblMessage.Visible  = true;         // 点滅
            }
            // Dark red text, Color.FromArgb(100, 0, 0), marks a definition error state on the
            // form.
            lblMessage.Text = ERROR_DEFINE_ERROR;   // 文字列
            lblMessage.ForeColor = Color.FromArgb(100, 0, 0);

            // The warning dialog appears only when realPrevFlg is false. When it is true, only the
            // grid colouring and the label show the error.
            if ( realPrevFlg == false )
            {
                MessageBox.Show(ERROR_DEFINE_ERROR2, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // ★列名エラー
            int vi;
            // First pass: errno 4 colours the column-name cell blue. rowNo is a 1-based text row
            // number, so rowNo "3" maps to grid row index 2.
            for (vi = 0; vi < realErrorMessage.Count; vi++)
            {
                int i = 0;
                bool p = int.TryParse(realErrorMessage[vi].rowNo, out i);
                int vf = realErrorMessage[vi].errno;
                if (vf == 4)
                {
                    grdTableLayout[COL_DATA_COLNM, i-1].Style.ForeColor = Color.Blue;
                }
            }

            // ★項目エラー
            int vj;
            // Second pass, run after the blue pass, so a row that carries both errno 4 and errno 1
            // ends up red. errno 1 marks the column-name cell. errno 2 and 3 mark the definition
            // cell. Any other errno is ignored here.
            for (vj = 0; vj < realErrorMessage.Count; vj++)
            {
                int i = 0;
                bool p = int.TryParse(realErrorMessage[vj].rowNo, out i);

                switch (realErrorMessage[vj].errno)
                {
                    case 1:
                        grdTableLayout[COL_DATA_COLNM, i - 1].Style.ForeColor = Color.Red;
                        break;
                    case 2:
                    case 3:
                        grdTableLayout[COL_DATA_DEFINE, i - 1].Style.ForeColor = Color.Red;
                        break;
                }
            }
        }


        
        // ---------------------------------------------------
        // 範囲を空白に変更
        // ---------------------------------------------------
        private void C_crearHani()
        {
            // Blanks the start, end, step and 単位 cells of every definition row. The key colouring
            // is then redrawn from the changed dtData.
            for (int j = 0; j < dtData.Rows.Count; j++)
            {
                dtData.Rows[j][COL_DATA_START] = "";
                dtData.Rows[j][COL_DATA_END] = "";
                dtData.Rows[j][COL_DATA_STEP] = "";
                dtData.Rows[j]["単位"] = "";
            }

            // The repaint runs after all rows are cleared, so the grid reflects the final state in
            // a single pass.
            plaCom.displayAllPatternKeyColor( grdTableLayout, dtData );
        }

        // ---------------------------------------------------
        // パターンを空白に変更
        // ---------------------------------------------------
        private void C_clearItem()
        {
            // Blanks both the stored pattern text and its display copy on every row, then redraws
            // the key colouring the same way C_crearHani does.
            for (int j = 0; j < dtData.Rows.Count; j++)
            {
                dtData.Rows[j][COL_DATA_PATTERN] = "";
                dtData.Rows[j][COL_DATA_PATTERN_DISPLAY] = "";
            }

            plaCom.displayAllPatternKeyColor( grdTableLayout, dtData );
        }

        // ---------------------------------------------------
        // 作業テーブル「パターン、繰返し」設定処理
        // ---------------------------------------------------
        private void S_setIniPatternTable()
        {
            // テーブルクリア
            dtPat.Rows.Clear();
            // Both working tables are emptied before the default-mode return. In default mode both
            // tables stay empty, and C_checkPatternOutColumn and C_checkRepeatOutColumn then
            // report false for every column.
            dtRep.Rows.Clear();

            // デフォルト
            if (optDefault.Checked == true) return;

            // Routing: in the two pattern modes every row goes to dtPat. In the two set-P modes,
            // rows whose COL_DATA_PAT_KEY reads "True" go to dtPat and the others go to dtRep. In
            // the two def-set modes every row goes to dtRep. A row matching no option is skipped.
            // dtPat keeps dtData order, so its last row becomes the bottom, fastest-changing row.
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                DataRow dr;

                // パターン抽出モード:
                // or パターン抽出ドライブランモード:
                // or パターンで抽出or繰返しモード:ｷｰである
                if (optPattern.Checked == true ||
                    optPatternDum.Checked == true ||
                    (
                        (optSetP.Checked == true || optSetPDum.Checked == true) && dtData.Rows[i][COL_DATA_PAT_KEY].ToString() == "True"
                    )
                   )
                {
                    // The new row is added only when S_setPatWorkTable reports that the column has
                    // a pattern or a range. Otherwise it is discarded and that column gets no
                    // working-table row.
                    dr = dtPat.NewRow();
                    if (S_setPatWorkTable(i, dr) == true)
                    {
                        dtPat.Rows.Add(dr);
                    }
                }
                // パターンで抽出or繰返しモード:ｷｰでない or　定義→繰返しモード
                else if (
                            (
                                (optSetP.Checked == true || optSetPDum.Checked == true) && dtData.Rows[i][COL_DATA_PAT_KEY].ToString() != "True"
                            ) 
                            || 
                            (optDefSet.Checked == true || optDefSetDum.Checked == true)
                        )
                {
                    // Same rule as above, but for the dtRep table, whose rows each cycle on their
                    // own rather than carrying into one another.
                    dr = dtRep.NewRow();
                    if (S_setPatWorkTable(i, dr) == true)
                    {
                        dtRep.Rows.Add(dr);
                    }
                }
            }
        }

        // ---------------------------------------------------
        // 作業テーブル「パターン」行の設定処理
        // ---------------------------------------------------
        private bool S_setPatWorkTable(int i, DataRow dr)
        {
            // getKataValue reduces the column type to a category. The switch below handles 1
            // (text), 2 (number) and 3 (date). For any other value only the column number, step
            // and 単位 are filled in.
            int bunruiKata = plaCom.getKataValue(dtData.Rows[i][COL_DATA_TYPE].ToString());

            // ★パターン指定がある場合は固定で作成する。範囲チェックはしない。
            if (dtData.Rows[i][COL_DATA_PATTERN].ToString() != "")
            {
                // With a pattern list the current value is the list index, starting at "0". No
                // first, last or step values are stored, and the range is not checked.
                dr[COL_PAT_COLNO]       = i.ToString();
                dr[COL_PAT_RESENT_VLE] = "0";
                dr[COL_PAT_PATTERN] = dtData.Rows[i][COL_DATA_PATTERN].ToString();
                // Returning true tells S_setIniPatternTable to keep this row.
                return true;


            }
            else if (plaCom.existPatternDefine(i, dtData) == true)      // ●パターン指定が無い場合は、「開始値、終了値」にて範囲チェックを行い、指定があれば作成する。
                                                                        //                                     指定が無ければ何もしない。
            {

                // Reached only when plaCom.existPatternDefine finds range data for row i. If there
                // is none, the method falls through to return false and the row is dropped.
                string sKotei = "";
                string sResVle = "";
                string sRstrVle = "";

                // COL_PAT_COLNO stores the dtData row index as text. C_checkPatternOutColumn and
                // C_checkRepeatOutColumn later look rows up by this text value.
                dr[COL_PAT_COLNO]   = i.ToString();

                switch (bunruiKata)                     // 項目タイプ＝分類①で処理変える
                {
                    case 1:                             //  文字列
                        {
                            // The start value is split into a leading kotei part and a trailing
                            // digit run. For a start of "AB001", sKotei is "AB" and sResVle is
                            // "001". Both calls pass an empty colNm, so no message box is shown
                            // and the bool result is not used.
                            C_setTextPattern(i, dtData.Rows[i][COL_DATA_START].ToString(), out sKotei, out sResVle, "");
                            // The second call overwrites sKotei, so the stored kotei comes from
                            // the end value. The digit run of the end value becomes the last
                            // value.
                            C_setTextPattern(i, dtData.Rows[i][COL_DATA_END].ToString(), out sKotei, out sRstrVle, "");

                            // The current and first values are both the start digits. This makes
                            // the current value equal the first value at the outset, which the
                            // wrap checks in S_checkPatternTable compare against.
                            dr[COL_PAT_KOTEI_VLE] = sKotei;
                            dr[COL_PAT_RESENT_VLE] = sResVle;
                            dr[COL_PAT_FIRST_VLE] = sResVle;
                            dr[COL_PAT_LAST_VLE] = sRstrVle;
                            break;
                        }
                    case 2:                             //  数値
                        {
                            // For numbers, the current and first values are the raw start text,
                            // and the last value is the raw end text. They are parsed as double
                            // only when used.
                            dr[COL_PAT_RESENT_VLE] = dtData.Rows[i][COL_DATA_START].ToString();
                            dr[COL_PAT_FIRST_VLE] = dtData.Rows[i][COL_DATA_START].ToString();
                            dr[COL_PAT_LAST_VLE] = dtData.Rows[i][COL_DATA_END].ToString();
                            break;
                        }
                    case 3:                             //  日付
                        {
                            // For dates, all three values pass through plaCom.getYearHosei with
                            // the dtData row, so they are stored already adjusted and
                            // DateTime.Parse can read them later.
                            dr[COL_PAT_RESENT_VLE] = plaCom.getYearHosei(i, dtData.Rows[i][COL_DATA_START].ToString(), dtData);
                            dr[COL_PAT_FIRST_VLE] = plaCom.getYearHosei(i, dtData.Rows[i][COL_DATA_START].ToString(), dtData);
                            dr[COL_PAT_LAST_VLE] = plaCom.getYearHosei(i, dtData.Rows[i][COL_DATA_END].ToString(), dtData);
                            break;
                        }
                }
                // Step and 単位 are copied for every type. Text and number rows read the step later,
                // and date rows read both the step and 単位.
                dr[COL_PAT_STEP] = dtData.Rows[i][COL_DATA_STEP].ToString();
                dr["単位"] = dtData.Rows[i]["単位"].ToString();

                return true;
            }

            // Neither a pattern nor a range was found for this column.
            return false;

        }

        // ---------------------------------------------------
        // 作業テーブル「パターン」チェック処理
        // ---------------------------------------------------
        private void S_checkPatternTable(long count)
        {
            // Walks dtPat bottom-up, so when row j reads the flag of row j+1, that flag has
            // already been recomputed for this count. The C_getPatternJoho* methods read these
            // flags, so this method is meant to run for a given count before those methods run for
            // that count.
            for (int j = (dtPat.Rows.Count - 1); j >= 0; j--)
            {
                // COL_PAT_COLNO maps the working row back to its dtData row, which supplies the
                // type category.
                int cVle = int.Parse(dtPat.Rows[j][COL_PAT_COLNO].ToString());          // 該当列をint型に変換
                var colKata = plaCom.getKataValue(dtData.Rows[cVle][COL_DATA_TYPE].ToString());   // 該当列のデータタイプ取得

                string resVleText = "";
                string firstVleText = "";
                string lastVleText = "";


                string kotei        = "";
                string resVle       = "";
                string firstVle     = "";
                string lastVle      = "";
                string pattern      = "";

                long stepVle        = 0;

                double resDVle      = 0;
                double firstDVle    = 0;
                double lastDVle     = 0;
                double stepDVle     = 0;

                DateTime dateResVle;
                DateTime dateFirstVle;
                DateTime dateLastVle;

                int stepIVle        = 0;

                string unit         = "";

                // ★データタイプで処理分け
                switch (colKata)
                {
                    // ■文字列の場合
                    case 1:
                        {                                       //  文字列

                            // For text rows every stored field is read up front, because the
                            // pattern branch below needs the current value and the range branch
                            // needs the rest.
                            pattern         = dtPat.Rows[j][COL_PAT_PATTERN].ToString();
                            kotei           = dtPat.Rows[j][COL_PAT_KOTEI_VLE].ToString();
                            resVle          = dtPat.Rows[j][COL_PAT_RESENT_VLE].ToString();
                            firstVle        = dtPat.Rows[j][COL_PAT_FIRST_VLE].ToString();
                            lastVle         = dtPat.Rows[j][COL_PAT_LAST_VLE].ToString();

                            // ★パターン指定あり↓↓↓↓↓
                            if (pattern != "")
                            {
                                // four_checkPatternSet decides the flag from the list index.
                                // continue skips the range logic for this row.
                                four_checkPatternSet(j, resVle, pattern);
                                continue;
                            }
                            // ★パターン指定なし↓↓↓↓↓

                            stepVle = long.Parse(dtPat.Rows[j][COL_PAT_STEP].ToString());

                            // The comparisons use kotei plus digits, so two values with the same
                            // digits but different kotei count as different.
                            resVleText      = kotei + resVle;
                            firstVleText    = kotei + firstVle;

                            // ■最下行なら、
                            if (j == (dtPat.Rows.Count - 1))
                            {
                                // 最初の値同士が同じならフラグオン
                                if ((resVleText == firstVleText) && count != 0)
                                {
                                    // Bottom row: the current value equals the first value only
                                    // after it has wrapped on an earlier record, because the
                                    // bottom row advances after each output. count 0 is excluded
                                    // because at the very start the current value also equals the
                                    // first value.
                                    dtPat.Rows[j][COL_PAT_FLG] = "1";
                                }
                                else
                                {
                                    dtPat.Rows[j][COL_PAT_FLG] = "0";
                                }
                            }
                            else
                            {
                                // 一つ下が１なら
                                if (dtPat.Rows[(j + 1)][COL_PAT_FLG].ToString() == "1")
                                {
                                    // 今の値に増減値を足してみて、最初の値と同じならフラグオン
                                    resVleText = C_getNextValueText( kotei, ref resVle, firstVle, lastVle, stepVle );

                                    // C_getNextValueText only changes the local resVle through
                                    // ref, so this is a trial step that leaves dtPat unchanged.
                                    // Example: kotei "A", digits "009", first "001", last "009",
                                    // step 1 gives "A001", which matches the first value, so the
                                    // flag is set and this row will carry.
                                    if (resVleText == firstVleText)
                                    {
                                        dtPat.Rows[j][COL_PAT_FLG] = "1";
                                    }
                                    else
                                    {
                                        dtPat.Rows[j][COL_PAT_FLG] = "0";
                                    }
                                }
                                else
                                {
                                    dtPat.Rows[j][COL_PAT_FLG] = "0";
                                }
                            }
                            break;
                        }
                    // ■数値型の場合
                    case 2:
                        {                                       //  数値

                            // ★パターン指定あり↓↓↓↓↓
                            pattern = dtPat.Rows[j][COL_PAT_PATTERN].ToString();
                            if (pattern != "")
                            {
                                pattern = dtPat.Rows[j][COL_PAT_PATTERN].ToString();
                                // For pattern rows the current value is a list index, not a
                                // number, so no double parsing is done before handing off to
                                // four_checkPatternSet.
                                resVle = dtPat.Rows[j][COL_PAT_RESENT_VLE].ToString();

                                four_checkPatternSet(j, resVle, pattern);
                                continue;
                            }
                            // ★パターン指定なし↓↓↓↓↓

                            resDVle = double.Parse(dtPat.Rows[j][COL_PAT_RESENT_VLE].ToString());
                            // double.Parse throws if any of these fields is blank or not numeric.
                            // S_setPatWorkTable fills them from the start, end and step cells.
                            firstDVle = double.Parse(dtPat.Rows[j][COL_PAT_FIRST_VLE].ToString());
                            lastDVle = double.Parse(dtPat.Rows[j][COL_PAT_LAST_VLE].ToString());
                            stepDVle = double.Parse(dtPat.Rows[j][COL_PAT_STEP].ToString());

                            // ■最下行なら、
                            if (j == (dtPat.Rows.Count - 1))
                            {
                                // 最初の値同士が同じならフラグオン
                                if ((resDVle == firstDVle) && count != 0)
                                {
                                    // Same wrap test as for text. Example: first 1, last 3, step
                                    // 1. After outputs 1, 2 and 3 the stored value wraps back to
                                    // 1, so on the fourth record (count 3) the flag becomes "1".
                                    dtPat.Rows[j][COL_PAT_FLG] = "1";
                                }
                                else
                                {
                                    dtPat.Rows[j][COL_PAT_FLG] = "0";
                                }
                            }
                            else
                            {
                                // 一つ下が１なら
                                if (dtPat.Rows[(j + 1)][COL_PAT_FLG].ToString() == "1")
                                {
                                    // 今の値に増減値を足してみて、最初の値と同じならフラグオン
                                    resDVle = C_getNextValueNum(resDVle, firstDVle, lastDVle, stepDVle); 

                                    // This is a trial step computed with locals only. Exact double
                                    // equality with the first value happens when the step moves
                                    // past the last value and C_getNextValueNum resets to the
                                    // first value.
                                    if (resDVle == firstDVle)
                                    {
                                        dtPat.Rows[j][COL_PAT_FLG] = "1";
                                    }
                                    else
                                    {
                                        dtPat.Rows[j][COL_PAT_FLG] = "0";
                                    }
                                }
                                else
                                {
                                    dtPat.Rows[j][COL_PAT_FLG] = "0";
                                }
                            }
                            break;
                        }
                    // ■日付の場合
                    case 3:
                        {                                        //  日付

                            // ★パターン指定あり↓↓↓↓↓
                            pattern = dtPat.Rows[j][COL_PAT_PATTERN].ToString();
                            if (pattern != "")
                            {
                                pattern = dtPat.Rows[j][COL_PAT_PATTERN].ToString();
                                // The pattern branch for dates works the same way as for numbers:
                                // the stored current value is a list index handed to
                                // four_checkPatternSet.
                                resVle = dtPat.Rows[j][COL_PAT_RESENT_VLE].ToString();

                                four_checkPatternSet(j, resVle, pattern);
                                continue;
                            }
                            // ★パターン指定なし↓↓↓↓↓
                            dateResVle = DateTime.Parse(dtPat.Rows[j][COL_PAT_RESENT_VLE].ToString());
                            // These date strings were written by S_setPatWorkTable through
                            // getYearHosei, or in the "yyyy/MM/dd HH:mm:ss" form by the date
                            // generators.
                            dateFirstVle = DateTime.Parse(dtPat.Rows[j][COL_PAT_FIRST_VLE].ToString());
                            dateLastVle = DateTime.Parse(dtPat.Rows[j][COL_PAT_LAST_VLE].ToString());

                            stepIVle = int.Parse(dtPat.Rows[j][COL_PAT_STEP].ToString());
                            unit = dtPat.Rows[j]["単位"].ToString();

                            // ■最下行なら、
                            if (j == (dtPat.Rows.Count - 1))
                            {
                                // 最初の値同士が同じならフラグオン
                                if ( (dateResVle == dateFirstVle) && count != 0 )
                                {
                                    // Same wrap test as the other types, using DateTime equality.
                                    dtPat.Rows[j][COL_PAT_FLG] = "1";
                                }
                                else
                                {
                                    dtPat.Rows[j][COL_PAT_FLG] = "0";
                                }
                            }
                            else
                            {
                                // 一つ下が１なら
                                if (dtPat.Rows[(j + 1)][COL_PAT_FLG].ToString() == "1")
                                {
                                    // 今の値に増減値を足してみて、最初の値と同じならフラグオン
                                    dateResVle = C_getNextValueDate( j, dateResVle, dateFirstVle, dateLastVle, unit, stepIVle );

                                    // Example: first 2020/01/01, last 2020/03/01, unit "2", step
                                    // 1, current 2020/03/01. One month more is 2020/04/01, which
                                    // is past the last date, so the result resets to the first
                                    // date and the flag is set.
                                    if (dateResVle == dateFirstVle)
                                    {
                                        dtPat.Rows[j][COL_PAT_FLG] = "1";
                                    }
                                    else
                                    {
                                        dtPat.Rows[j][COL_PAT_FLG] = "0";
                                    }
                                }
                                else
                                {
                                    dtPat.Rows[j][COL_PAT_FLG] = "0";
                                }
                            }
                            break;
                        }
                }
            }
        }

        // ---------------------------------------------------
        // ４文字列・数値共通パターン指定考慮
        // ---------------------------------------------------
        private void four_checkPatternSet(int i, string sResVle, string sPattern)
        {
            // 最下行のパターンの場合の変わったかどうかフラグの設定
            if (i == (dtPat.Rows.Count - 1))
            {
                // count here is a class member, not a parameter. On the bottom row, index "0"
                // means the list has just wrapped, unless this is the first record.
                if (sResVle == "0" && count != 0)
                {
                    dtPat.Rows[i][COL_PAT_FLG] = "1";
                }
                else
                {
                    dtPat.Rows[i][COL_PAT_FLG] = "0";
                }
            }
            else
            {
                // 一つ下のパターンがいずれかの値で一周した場合
                if (dtPat.Rows[(i + 1)][COL_PAT_FLG].ToString() == "1")
                {
                    // パターン指定の取得
                    int maxVle  = S_countPattern(sPattern);
                    // Upper row: if the row below is carrying and the next index would reach the
                    // list length, this row wraps too. Example: if S_countPattern returns 3 and
                    // the index is "2", then 2+1 = 3 ≥ 3, so the flag is set.
                    long wVle   = long.Parse(sResVle);
                    wVle++;

                    if (wVle >= maxVle)
                    {
                        dtPat.Rows[i][COL_PAT_FLG] = "1";
                    }
                    else
                    {
                        dtPat.Rows[i][COL_PAT_FLG] = "0";
                    }
                }
                else
                {
                    // If the row below is not carrying, this row cannot wrap on this record.
                    dtPat.Rows[i][COL_PAT_FLG] = "0";
                }
            }
        }

        // ---------------------------------------------------
        // パターン指定ある列を検索処理
        // ---------------------------------------------------
        private bool C_checkPatternOutColumn(int row)
        {
            // The filter compares COL_PAT_COLNO as text, which matches how S_setPatWorkTable
            // stores it with i.ToString(). The result is true when dtData row `row` has a dtPat
            // entry.
            string filter = COL_PAT_COLNO + " = '" + row.ToString() + "'";
            DataRow[] drs = dtPat.Select(filter);

            if (drs.Length > 0)
            {
                return true;
            }       

            return false;
        }
        // ---------------------------------------------------
        // パターンで繰り返し作成指定
        //
        //      ①列番号で作業テーブルを検索
        //      ②あったら指定列
        // ---------------------------------------------------
        private bool C_checkRepeatOutColumn(int row)
        {
            // Same lookup as C_checkPatternOutColumn, but against dtRep. It tells whether the
            // column cycles independently on each record.
            string filter = COL_PAT_COLNO + " = '" + row.ToString() + "'";
            DataRow[] drs = dtRep.Select(filter);

            if (drs.Length > 0)
            {
                return true;
            }

            return false;
        }

        // ---------------------------------------------------
        // パターンから値を取得
        // ---------------------------------------------------
        private string C_getValuePattern(string sPattern, string sResVle)
        {
            // The current value is a zero-based index into the pattern lines. CRLF is turned into
            // LF before splitting, so both kinds of line break give the same lines.
            int maxVle  = S_countPattern(sPattern);
            int resVle  = int.Parse(sResVle);
            string[] arrVle;
            string workPattern = sPattern.Replace("\r\n", "\n");
            arrVle = workPattern.Split('\n');

            return arrVle[resVle];
        }
        // ---------------------------------------------------
        // パターンから次の値を取得
        // ---------------------------------------------------
        private string C_getNextValuePattern(string sPattern, string sResVle, out int row)
        {
            // The index advances by one and wraps to 0 once it reaches S_countPattern(sPattern).
            // Example: if S_countPattern returns 3, index 2 becomes 3 and then 0.
            int maxVle = S_countPattern(sPattern);
            int wVle = int.Parse(sResVle);
            wVle++;

            if (maxVle <= wVle)
            {
                wVle = 0;
            }

            string[] arrVle;
            string workPattern = sPattern.Replace("\r\n", "\n");
            arrVle = workPattern.Split('\n');

            // The new index is also passed out through `row`. Callers store it as the next current
            // value.
            row = wVle;
            return arrVle[wVle];
        }

        // ---------------------------------------------------
        // ■文字列の場合の最下行の値を取得
        // ---------------------------------------------------
        private string C_getNextValueText(string sKotei, ref string sResVle1, string sFirstVle1, string sLastVle1, long lStepVle)
        {
            // The digit width comes from the first value, so results keep leading zeros. Example:
            // with first "001" and a next number of 2, the result is "002".
            string returnVle = "";
            int numLen          = sFirstVle1.Length;

            // 数字桁があり、桁指定があるか
            if ((numLen > 0))
            {
                // Both the current value and the last value must be all-digit text here, or
                // long.Parse throws. If the first value is empty, this branch is skipped, and the
                // result is kotei alone with sResVle1 unchanged.
                long resNumVle      = long.Parse(sResVle1);
                long lastNumVle     = long.Parse(sLastVle1);

                resNumVle += lStepVle;

                // With a positive step the value wraps once it goes past the last value. Example:
                // current "003", last "003", step 1 gives 4 > 3, so the result resets to kotei +
                // first.
                if (lStepVle > 0)
                {
                    if (lastNumVle < resNumVle)
                    {
                        returnVle = sKotei + sFirstVle1;
                        // sResVle1 is ref, so callers that save it back to their table get the
                        // wrapped value as the next current value.
                        sResVle1 = sFirstVle1;              // ★増減させた後の現在値も変更する
                    }
                    else
                    {
                        returnVle = sKotei + resNumVle.ToString().PadLeft(numLen, '0');
                        sResVle1 = resNumVle.ToString().PadLeft(numLen, '0');
                    }
                }
                else
                {
                    // A step of zero or less wraps when the value drops below the last value.
                    // Example: current "002", last "001", step -2 gives 0 < 1, so the result
                    // resets to the first value.
                    if (lastNumVle > resNumVle)
                    {
                        returnVle = sKotei + sFirstVle1;
                        sResVle1 = sFirstVle1;              // ★増減させた後の現在値も変更する
                    }
                    else
                    {
                        returnVle = sKotei + resNumVle.ToString().PadLeft(numLen, '0');
                        sResVle1 = resNumVle.ToString().PadLeft(numLen, '0');
                    }
                }
            }
            else
            {
                returnVle = sKotei;
            }

            return returnVle;
        }
        // ---------------------------------------------------
        // ■数字型の場合の最下行の値を取得
        // ---------------------------------------------------
        private double C_getNextValueNum(double dResVle, double dFirstVle, double dLastVle, double dStepVle)
        {
            // One step with wrap-around. Example: first 0, last 1, step 0.5 gives 0.5, then 1.0,
            // then 1.5 > 1, which resets to 0.
            dResVle += dStepVle;

            if (dStepVle > 0)
            {
                if (dLastVle < dResVle)
                {
                    dResVle = dFirstVle;
                }
            }
            else
            {
                // A step of zero or less resets when the value falls below the last value. With a
                // step of 0 the value never changes, so a value starting at or above the last
                // value never resets.
                if (dLastVle > dResVle)
                {
                    dResVle = dFirstVle;
                }
            }
            return dResVle;
        }

        // ---------------------------------------------------
        // ■日付の場合の次の値を取得
        // ---------------------------------------------------
        private DateTime C_getNextValueDate(int rowCount, DateTime dateResVle, DateTime dateFirstVle, DateTime dateLastVle, string sUnit, int iStepVle)
        {
            // If sUnit is none of the listed values, tmpDate stays equal to the current date, and
            // only the wrap check below applies.
            DateTime tmpDate = dateResVle;
            int wVle = int.Parse(dtData.Rows[rowCount][COL_DATA_TYPE].ToString());

            // An empty unit is treated as years, as is "1". "2", "3" and "4" step by months, days
            // and hours.
            switch (sUnit)
            {
                // 日付スラッシュ以外は年として処理する
                case "":
                case "1":                               // 年
                    tmpDate = dateResVle.AddYears(iStepVle);
                    break;

                case "2":                               // 月
                    tmpDate = dateResVle.AddMonths(iStepVle);
                    break;

                case "3":                               // 日
                    tmpDate = dateResVle.AddDays(iStepVle);
                    break;

                case "4":                               // 時
                    tmpDate = dateResVle.AddHours(iStepVle);
                    break;
            }

            // Wrap-around works as in C_getNextValueNum, using DateTime comparison. A step of zero
            // or less resets when the date moves before the last date.
            if (iStepVle > 0)
            {
                if (dateLastVle < tmpDate)
                {
                    tmpDate = dateFirstVle;
                }
            }
            else
            {
                if (dateLastVle > tmpDate)
                {
                    tmpDate = dateFirstVle;
                }
            }
            return tmpDate;
        }

        // ---------------------------------------------------
        // 作業テーブル３つ　初期設定:結果からカンマとタブを除去
        //      引数 rowCount:ｺﾝﾄﾛｰﾙ行
        //           vle     :元値
        //      戻値    kotei:固定値
        //              hendou:変動値
        //                     colNm:エラー時メッセージ
        // ---------------------------------------------------
        private bool C_setTextPattern(int rowCount, string vle, out string kotei, out string hendou, string colNm)
        {
            // Splits vle into a leading non-digit part (kotei) and a trailing run of digits
            // (hendou). It returns false, leaving partial results in the out values, if any
            // non-digit follows a digit. Example: "AB0012" gives kotei "AB" and hendou "0012".
            // "A1B" fails.
            bool flg = false;
            kotei = "";
            hendou = "";

            // 文字列の文字数分ループ
            for (var j = 0; j < vle.Length; j++)
            {
                // Each UTF-16 unit is tested on its own. Both ASCII digits 0x30–0x39 and
                // full-width digits 0xFF10–0xFF19 count as digits.
                string cut = vle.Substring(j, 1);

                if (((char.Parse(cut) >= 0x30) && (char.Parse(cut) <= 0x39))
                    || ((char.Parse(cut) >= 0xFF10) && (char.Parse(cut) <= 0xFF19)))
                {
                    hendou = hendou + cut;
                }
                else
                {
                    if (hendou.Length > 0)          // 【数字→文字】になったらあとはエラー
                    {
                        flg = true;
                        break;
                    }
                    kotei = kotei + cut;
                }
            }

            if (flg == true)
            {
                if (colNm != "")
                {
                    MessageBox.Show(colNm + "の形式が不正です。\r\n[" + dtData.Rows[rowCount][COL_DATA_COLNM].ToString() + "]\r\n\r\n値を【固定値（省略可） ＋ 数字】 で指定して下さい。\r\n（例）テスト001", "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }
            // Full-width digits are converted to narrow form, so the stored digits can be read by
            // long.Parse in C_getNextValueText.
            hendou = Microsoft.VisualBasic.Strings.StrConv(hendou, Microsoft.VisualBasic.VbStrConv.Narrow, 0);

            return true;
        }
        // ---------------------------------------------------
        // 可変文情報取得(0-9 A-Z)
        // ---------------------------------------------------
        private string C_getTextJoho(int byt, bool rnd, ref Random r, long count)
        {
            // keyHeadStr is indexed modulo 26, so it needs at least 26 entries. Without random
            // mode every character is keyHeadStr[count % 26]. Example: count 27, byt 3 repeats
            // entry 1 three times.
            int rNum = 0;
            string work = "";

            // In random mode each position draws rNum from 0 to 99 and uses (count + j + rNum) %
            // 26, so positions can differ within the same value.
            if (rnd == true)
            {
                for (int j = 0; j < byt; j++)
                {
                    rNum = r.Next(0, 100);      // 記号
                    work += keyHeadStr[((count + j + rNum) % 26)];
                }
            }
            else
            {
                for (int j = 0; j < byt; j++)
                {
                    work += keyHeadStr[(count % 26)];
                }
            }

            return work;
        }

        // ---------------------------------------------------
        // 数値情報取得
        // ---------------------------------------------------
        private string C_getNumJoho(int byt, bool rnd, ref Random r, int syo, long count)
        {
            int rNum = 0;
            string work = "";
            double dVle = 0;
            long lVle = 0L;

            // 指定のｹﾀ数までﾗﾝﾀﾞﾑで文字を作る。
            if (rnd == true && count != 0L && count != (int)numUpDownLineCnt.Value - 1)
            {
                // This random branch runs only in random mode and only when count is neither 0 nor
                // the last line, numUpDownLineCnt.Value - 1. So the first record is always
                // sequential, and the last record is always all nines.
                for (int j = 0; j < byt; j++)
                {
                    rNum = r.Next(0, 100);      // 記号　
                    work += keyHeadNum[((count + j + rNum) % 10)];
                }

                // 小数点以下の設定
                if (syo > 0)
                {
                    // The decimal part uses the same random digit rule, one keyHeadNum entry (mod
                    // 10) per place.
                    work += ".";
                    for (int j = 0; j < syo; j++)
                    {
                        rNum = r.Next(0, 100);      // 記号　
                        work += keyHeadNum[((count + j + rNum) % 10)];
                    }
                }
            }
            else if (count == ((int)numUpDownLineCnt.Value - 1))
            {
                // On the last line, whether or not random mode is on, every integer and decimal
                // place is '9'. Example: byt 3, syo 2 gives "999.99". With byt 0, the "9" from
                // ToString still remains.
                dVle = 9;
                work = dVle.ToString().PadLeft(byt, '9');

                // 小数点以下の設定
                if (syo > 0)
                {
                    work += ".";
                    work += dVle.ToString().PadLeft(syo, '9');
                }
            }
            else
            {
                // The sequential value is count modulo 10^byt, zero-padded. Example: count 1234,
                // byt 3 gives "234", and with syo 2 the decimal part, count mod 100, is "34", so
                // the result is "234.34". count 0 gives "000".
                dVle = (count % Math.Pow(10, byt));
                lVle = (long)dVle;
                work = lVle.ToString().PadLeft(byt, '0');

                // 小数点以下の設定
                if (syo > 0)
                {
                    work += ".";
                    dVle = (count % Math.Pow(10, syo));
                    lVle = (long)dVle;
                    work += lVle.ToString().PadLeft(syo, '0');
                }

            }

            return work;
        }
        // ---------------------------------------------------
        // 日付情報取得
        // ---------------------------------------------------
        private string C_getDateTime(bool rnd, ref Random r, string kata, long count)
        {
            // Random and sequential dates both start from NowDate.
            int dVle = 0;
            int rNum = 0;
            string dtVle = "";

            DateTime dt = NowDate;

            // Random mode draws count numbers and keeps only the last one, so the random stream
            // advances count times. If count is 0, rNum stays 0 and the date is unchanged. The
            // same rNum is added to years, months, days, hours, minutes and seconds.
            if (rnd == true)
            {
                for (int j = 0; j < count; j++)
                {
                    rNum = r.Next(0, 100);      // 日付
                }
                dt = dt.AddYears(rNum);

                // ★★班長要望
                dt = dt.AddMonths(rNum);
                dt = dt.AddDays((double)rNum);
                dt = dt.AddHours(rNum);
                dt = dt.AddMinutes(rNum);
                dt = dt.AddSeconds(rNum);
            }
            else
            {
                // Sequential mode moves the date forward by count days.
                dt = dt.AddDays((int)count);
            }

            // kata is a number offset by 20 to index dateFormat. Example: kata "21" selects
            // dateFormat[1]. A kata below 20 gives a negative index.
            dVle = int.Parse(kata) - 20;
            dtVle = dt.ToString(dateFormat[dVle]);

            return dtVle;
        }

        // ---------------------------------------------------
        // ﾊﾟﾀｰﾝから取得
        // ---------------------------------------------------
        private string C_getPatternJohoPattern(int row, long count, string sPattern, string sResVle1)
        {
            int newRow;
            // The value at the current index is the default result.
            string work             = C_getValuePattern(sPattern, sResVle1);

            // ■最下行なら、
            if (row == (dtPat.Rows.Count - 1))
            {
                // Bottom row: it returns the current line and stores the next index, wrapping to
                // 0, so the next record moves on.
                string workTmp      = C_getNextValuePattern(sPattern, sResVle1, out newRow);

                dtPat.Rows[row][COL_PAT_RESENT_VLE] = newRow.ToString();       // 次に設定する値を現在値として保持しておく
            }
            else
            {
                // 一つ下が１なら
                if (dtPat.Rows[(row + 1)][COL_PAT_FLG].ToString() == "1" && count != 0)
                {
                    // Upper row: it moves only when the row below carries. In that case it returns
                    // the next line at once and stores its index. The flag was set by
                    // S_checkPatternTable for this count. count 0 never advances, so the first
                    // record uses the starting indices.
                    string workTmp = C_getNextValuePattern(sPattern, sResVle1, out newRow);

                    work = workTmp;
                    dtPat.Rows[row][COL_PAT_RESENT_VLE] = newRow.ToString();       // 次に設定する値を現在値として保持しておく
                }
            }
            return work;
        }
        // ---------------------------------------------------
        // テキスト情報取得
        // ---------------------------------------------------
        private string C_getPatternJohoText(int row, long count)
        {
            // Generates one text value for dtPat row `row`, using the same odometer rule as
            // C_getPatternJohoPattern but with kotei plus digits instead of list lines.
            string work2    = "";
            string kotei    = "";
            string resVle   = "";
            string firstVle = "";
            string lastVle  = "";
            string pattern  = "";

            long stepVle    = 0;

            // All fields are read before branching, because both the pattern and range branches
            // need the current value.
            pattern         = dtPat.Rows[row][COL_PAT_PATTERN].ToString();
            kotei           = dtPat.Rows[row][COL_PAT_KOTEI_VLE].ToString();
            resVle          = dtPat.Rows[row][COL_PAT_RESENT_VLE].ToString();
            firstVle        = dtPat.Rows[row][COL_PAT_FIRST_VLE].ToString();
            lastVle         = dtPat.Rows[row][COL_PAT_LAST_VLE].ToString();

            // ■パターン指定がある場合は固定で作成する。
            if (pattern != "")
            {
                work2       = C_getPatternJohoPattern(row, count, pattern, resVle);
            }
            else
            {
                // The step must be numeric text for long.Parse. The pattern branch above never
                // reads it.
                stepVle     = long.Parse(dtPat.Rows[row][COL_PAT_STEP].ToString());

                // ■最下行なら、
                if (row == (dtPat.Rows.Count - 1))
                {
                    // The bottom row outputs its current value and then stores the next one.
                    // Example: kotei "T", current "001", step 1 outputs "T001" and stores "002".
                    work2 = kotei + resVle;

                    C_getNextValueText( kotei, ref resVle, firstVle, lastVle, stepVle );  // パターンから次の値を取得 

                    dtPat.Rows[row][COL_PAT_RESENT_VLE] = resVle;       // 次に設定する値を現在値として保持しておく

                }
                else
                {
                    // 一つ下が１なら
                    if (dtPat.Rows[(row + 1)][COL_PAT_FLG].ToString() == "1" && count != 0)
                    {
                        // An upper row with a carrying row below outputs the advanced value
                        // directly and stores it. Otherwise, in the else branch, it repeats its
                        // current value.
                        work2 = C_getNextValueText( kotei, ref resVle, firstVle, lastVle, stepVle );  // パターンから次の値を取得 

                        dtPat.Rows[row][COL_PAT_RESENT_VLE] = resVle;
                    }
                    else
                    {
                        work2 = kotei + resVle;
                    }
                }
            }
            return work2;
        }
        // ---------------------------------------------------
        // 数値情報取得
        // ---------------------------------------------------
        private string C_getPatternJohoSuchi(int row, long count, bool zeroSupress, int ketasu, int syousuu)
        {
            // work starts as the stored current value. For the bottom row it is the value output
            // before advancing.
            string work         = dtPat.Rows[row][COL_PAT_RESENT_VLE].ToString();

            string pattern      = dtPat.Rows[row][COL_PAT_PATTERN].ToString();
            string resVle       = dtPat.Rows[row][COL_PAT_RESENT_VLE].ToString();
            double resDVle      = double.Parse(resVle);
            double firstDVle    = 0;
            double lastDVle     = 0;
            double stepDVle     = 0;

            // ★パターン指定がある場合は固定で作成する。
            if (pattern != "")
            {
                // Pattern values are returned as the list line, without the zero-suppress
                // formatting below.
                work            = C_getPatternJohoPattern(row, count, pattern, resVle);
            }
            else
            {
                firstDVle       = double.Parse(dtPat.Rows[row][COL_PAT_FIRST_VLE].ToString());
                lastDVle        = double.Parse(dtPat.Rows[row][COL_PAT_LAST_VLE].ToString());
                stepDVle        = double.Parse(dtPat.Rows[row][COL_PAT_STEP].ToString());

            // ★最下行なら、
                if (row == (dtPat.Rows.Count - 1))
                {
                    // The bottom row stores the stepped value for the next record, but returns the
                    // value from before the step.
                    resDVle                             = C_getNextValueNum( resDVle, firstDVle, lastDVle, stepDVle );
                    dtPat.Rows[row][COL_PAT_RESENT_VLE] = resDVle.ToString();       // 次に設定する値を現在値として保持しておく
                }
                else
                {
                    // 一つ下が１なら
                    if (dtPat.Rows[(row + 1)][COL_PAT_FLG].ToString() == "1" && count != 0)
                    {
                        // An upper row that carries returns the newly stepped value, read back as
                        // stored text.
                        resDVle                         = C_getNextValueNum( resDVle, firstDVle, lastDVle, stepDVle );
                        dtPat.Rows[row][COL_PAT_RESENT_VLE] = resDVle.ToString();       // 次に設定する値を現在値として保持しておく
                        work                            = dtPat.Rows[row][COL_PAT_RESENT_VLE].ToString();
                    }
                }

            // ■０サプレスチェックされているか
                if (zeroSupress == true)
                {
                    // The format has ketasu integer zeros, at least one, and syousuu decimal
                    // zeros. Example: ketasu 4, syousuu 2 turns 12.5 into "0012.50".
                    string wFormat = "";
                    wFormat = "0".PadRight(ketasu, '0');
                    
                    if (syousuu > 0)
                    {
                        wFormat = wFormat + "." + "0".PadRight(syousuu, '0');
                    }
                    // work is the stored text from dtPat, so it reparses as a double.
                    double tmpDVle = double.Parse(work);

                    work = tmpDVle.ToString(wFormat);
                }
                else
                {
                    // Without zero suppression, parsing and reprinting removes leading zeros and
                    // trailing decimal zeros. Example: "007.50" becomes "7.5".
                    work = double.Parse(work).ToString();
                }
            }
            return work;
        }
        // ---------------------------------------------------
        // 日付情報取得
        // ---------------------------------------------------
        private DateTime C_getPatternJohoDate(int row, long count)
        {
            // The stored current value is either a list index (pattern rows) or a "yyyy/MM/dd
            // HH:mm:ss" style date (range rows).
            string work         = dtPat.Rows[row][COL_PAT_RESENT_VLE].ToString();

            string pattern      = dtPat.Rows[row][COL_PAT_PATTERN].ToString();
            string resVle       = dtPat.Rows[row][COL_PAT_RESENT_VLE].ToString();

            int cVle;

            DateTime workTime;
            DateTime resVleTime;
            DateTime firstVleTime;
            DateTime lastVleTime;

            int stepVle;
            string unit;


            // ★パターン指定がある場合は固定で作成する。
            if (pattern != "")
            {
                // For pattern rows the chosen line is passed through getYearHosei, using the
                // dtData row from COL_PAT_COLNO, before parsing. So a pattern line must become
                // parseable date text after that adjustment.
                cVle        = int.Parse(dtPat.Rows[row][COL_PAT_COLNO].ToString());
                work        = plaCom.getYearHosei(cVle, C_getPatternJohoPattern( row, count, pattern, resVle ), dtData );
                workTime    = DateTime.Parse(work);
            }
            else
            {
                // workTime keeps the pre-step date, which is what the bottom row returns.
                workTime        = DateTime.Parse(work);

                resVleTime      = DateTime.Parse(work);
                firstVleTime    = DateTime.Parse(dtPat.Rows[row][COL_PAT_FIRST_VLE].ToString());
                lastVleTime     = DateTime.Parse(dtPat.Rows[row][COL_PAT_LAST_VLE].ToString());

                stepVle         = int.Parse(dtPat.Rows[row][COL_PAT_STEP].ToString());
                unit            = dtPat.Rows[row]["単位"].ToString();

                // ★最下行なら、
                if (row == (dtPat.Rows.Count - 1))
                {
                    // The bottom row steps by 単位 and the step, then stores the result in a fixed
                    // text format that DateTime.Parse reads back on the next record.
                    resVleTime = C_getNextValueDate( row, resVleTime, firstVleTime, lastVleTime, unit, stepVle );
                    dtPat.Rows[row][COL_PAT_RESENT_VLE] = resVleTime.ToString("yyyy/MM/dd HH:mm:ss");       // 次に設定する値を現在値として保持しておく
                }
                else
                {
                    // 一つ下が１なら
                    if (dtPat.Rows[(row + 1)][COL_PAT_FLG].ToString() == "1" && count != 0)
                    {
                        // An upper row with a carrying row below returns the stepped date instead
                        // of the current one.
                        resVleTime = C_getNextValueDate( row, resVleTime, firstVleTime, lastVleTime, unit, stepVle );
                        dtPat.Rows[row][COL_PAT_RESENT_VLE] = resVleTime.ToString("yyyy/MM/dd HH:mm:ss");       // 次に設定する値を現在値として保持しておく
                        workTime = resVleTime;
                    }
                }
            }
            return workTime;
        }

        // ---------------------------------------------------
        // ﾊﾟﾀｰﾝから取得
        // ---------------------------------------------------
        private string C_getRepJohoPattern(int row, long count, string sPattern, string sResVle1)
        {
            // Unlike C_getPatternJohoPattern, dtRep rows ignore carry flags. Each call returns the
            // current line and stores the next index, wrapping to 0.
            int newRow;
            string work = C_getValuePattern(sPattern, sResVle1);

            // The returned line is not used. Only the new index is kept.
            C_getNextValuePattern(sPattern, sResVle1, out newRow);

            dtRep.Rows[row][COL_PAT_RESENT_VLE] = newRow.ToString();       // 次に設定する値を現在値として保持しておく

            return work;
        }
        // ---------------------------------------------------
        // テキスト情報取得
        // ---------------------------------------------------
        private string C_getRepJohoText(int row, long count)
        {
            string work2    = "";
            string kotei    = "";
            string resVle   = "";
            string firstVle = "";
            string lastVle  = "";
            string pattern  = "";

            long stepVle    = 0;

            // dtRep rows advance on every call, so the same generator logic runs for each record
            // with no bottom-row check.
            pattern         = dtRep.Rows[row][COL_PAT_PATTERN].ToString();
            kotei           = dtRep.Rows[row][COL_PAT_KOTEI_VLE].ToString();
            resVle          = dtRep.Rows[row][COL_PAT_RESENT_VLE].ToString();
            firstVle        = dtRep.Rows[row][COL_PAT_FIRST_VLE].ToString();
            lastVle         = dtRep.Rows[row][COL_PAT_LAST_VLE].ToString();

            // ■パターン指定がある場合は固定で作成する。
            if (pattern != "")
            {
                work2       = C_getRepJohoPattern(row, count, pattern, resVle);
            }
            else
            {
                // The output is the current value. The stepped value, wrapped within first and
                // last, is saved for the next call.
                stepVle     = long.Parse(dtRep.Rows[row][COL_PAT_STEP].ToString());
                work2       = kotei + resVle;

                // resVle is updated through ref. Example: current "009", first "001", last "009",
                // step 1 outputs kotei+"009" and stores "001".
                C_getNextValueText( kotei, ref resVle, firstVle, lastVle, stepVle );  // パターンから次の値を取得 

                dtRep.Rows[row][COL_PAT_RESENT_VLE] = resVle;       // 次に設定する値を現在値として保持しておく
            }
            return work2;

        }
        // ---------------------------------------------------
        // 数値情報取得
        // ---------------------------------------------------
        private string C_getRepJohoSuchi(int row, long count, bool zeroSupress, int ketasu, int syousuu)
        {
            // work holds the current value before stepping, so the output is always the value from
            // before the step saved below.
            string work         = dtRep.Rows[row][COL_PAT_RESENT_VLE].ToString();

            string pattern      = dtRep.Rows[row][COL_PAT_PATTERN].ToString();
            string resVle       = dtRep.Rows[row][COL_PAT_RESENT_VLE].ToString();
            double resDVle      = double.Parse(resVle);
            double firstDVle    = 0;
            double lastDVle     = 0;
            double stepDVle     = 0;

            // ★パターン指定がある場合は固定で作成する。
            if (pattern != "")
            {
                // Pattern values are returned unformatted, as in C_getPatternJohoSuchi.
                work              = C_getRepJohoPattern(row, count, pattern, resVle);
            }
            else
            {
                // first, last and step must all be numeric text, or double.Parse throws.
                firstDVle         = double.Parse(dtRep.Rows[row][COL_PAT_FIRST_VLE].ToString());
                lastDVle          = double.Parse(dtRep.Rows[row][COL_PAT_LAST_VLE].ToString());
                stepDVle          = double.Parse(dtRep.Rows[row][COL_PAT_STEP].ToString());

                // Every call steps the dtRep row. Example: first 1, last 3, step 1 outputs 1, 2,
                // 3, 1, …
                resDVle             = C_getNextValueNum( resDVle, firstDVle, lastDVle, stepDVle );

                dtRep.Rows[row][COL_PAT_RESENT_VLE] = resDVle.ToString();       // 次に設定する値を現在値として保持しておく

                // ■０サプレスチェックされているか
                if (zeroSupress == true)
                {
                    // The formatting matches C_getPatternJohoSuchi: ketasu integer zeros, at least
                    // one, plus syousuu decimal zeros.
                    string wFormat = "";
                    wFormat = "0".PadRight(ketasu, '0');
                    
                    if (syousuu > 0)
                    {
                        wFormat = wFormat + "." + "0".PadRight(syousuu, '0');
                    }
                    double tmpDVle = double.Parse(work);

                    work = tmpDVle.ToString(wFormat);
                }
                else
                {
                    // Without zero suppression the text is normalised through double. Example:
                    // "010" becomes "10".
                    work = double.Parse(work).ToString();
                }
            }
            return work;
        }
        // ---------------------------------------------------
        // 日付情報取得
        // ---------------------------------------------------
        private DateTime C_getRepJohoDate(int row, long count)
        {
            // Same layout as C_getPatternJohoDate, but every call steps the row.
            string work         = dtRep.Rows[row][COL_PAT_RESENT_VLE].ToString();

            string pattern      = dtRep.Rows[row][COL_PAT_PATTERN].ToString();
            string resVle       = dtRep.Rows[row][COL_PAT_RESENT_VLE].ToString();

            int cVle;

            DateTime workTime;
            DateTime resVleTime;
            DateTime firstVleTime;
            DateTime lastVleTime;

            int stepVle;
            string unit;

            // ★パターン指定がある場合は固定で作成する。
            if (pattern != "")
            {

                // The pattern line is adjusted by getYearHosei for the dtData row stored in
                // COL_PAT_COLNO, then parsed.
                cVle        = int.Parse(dtRep.Rows[row][COL_PAT_COLNO].ToString());
                work        = plaCom.getYearHosei(cVle, C_getRepJohoPattern( row, count, pattern, resVle), dtData);
                workTime    = DateTime.Parse(work);
            }
            else
            {
                // The returned date is the current one. The stepped date is stored for the next
                // call.
                workTime        = DateTime.Parse(work);

                resVleTime      = DateTime.Parse(work);
                firstVleTime    = DateTime.Parse(dtRep.Rows[row][COL_PAT_FIRST_VLE].ToString());
                lastVleTime     = DateTime.Parse(dtRep.Rows[row][COL_PAT_LAST_VLE].ToString());

                stepVle         = int.Parse(dtRep.Rows[row][COL_PAT_STEP].ToString());
                unit            = dtRep.Rows[row]["単位"].ToString();

                // Step and wrap follow 単位 and the step as in C_getNextValueDate. Example: unit
                // "3", step 1, current 2020/01/31 stores 2020/02/01, unless that passes the last
                // date.
                resVleTime      = C_getNextValueDate( row, resVleTime, firstVleTime, lastVleTime, unit, stepVle );

                dtRep.Rows[row][COL_PAT_RESENT_VLE] = resVleTime.ToString("yyyy/MM/dd HH:mm:ss");       // 次に設定する値を現在値として保持しておく
            }
            // workTime was assigned in both branches, so the return always has a value.
            return workTime;
        }

        // ---------------------------------------------------
        // ○ケタ数調整（NULL処理、ランダム考慮）
        // ---------------------------------------------------
        private string C_getKetasuTyousei(string nul, string data, long count)
        {
            // 固定長調整チェック
            if (chkBoxMax.Checked == false)
            {
                // Length trimming happens only when chkBoxMax is unchecked. Otherwise data is
                // returned unchanged.
                long ketasu = 0L;
                
                // ★NULLは無し以外ランダム　⇒　ケタ数ランダムで作成。
                if (chkBoxRandom.Checked == true && nul != "True")
                {
                    // In random mode, unless nul is "True", the kept length is count mod
                    // (length+1), so it can be zero. Example: "ABCDE" with count 8 gives 8 % 6 =
                    // 2, which is "AB". count 6 gives an empty string.
                    ketasu = (count % (data.Length + 1));
                    if (ketasu == 0)
                    {
                        data = "";
                    }
                    else
                    {
                        data = data.Substring(0, (int)ketasu);
                    }
                }
                // ★０サプレス
                else
                {
                    // In the other case the kept length is count mod length plus one, so it is
                    // never empty. Example: "ABCDE" with count 7 gives 3, which is "ABC". Empty
                    // data stays empty.
                    if (data.Length > 0)
                    {
                        ketasu      = (count % data.Length) + 1;
                        data        = data.Substring(0, (int)ketasu);
                    }
                }
            }
            return data;
        }
        // ---------------------------------------------------
        // ○ケタ数調整（MAXケタ調整）
        // ---------------------------------------------------
        private string C_getKetasuMaxTyousei(string data, int keta, int iType)
        {
            // 固定長調整チェック
            if (chkBoxMax.Checked == true
                    && data.Length < keta)
            {
                // 全角スペース、半角スペースで指定ケタまで足りない部分を埋める
                if (iType == 1)
                {
                    // Padding applies only when chkBoxMax is checked and data is shorter than
                    // keta. Longer data is left as it is. When iType is 1, U+3000 full-width
                    // spaces are used. Example: "AB" with keta 5 and another iType gives "AB"
                    // followed by three ASCII spaces.
                    data = data.PadRight(keta, '　');
                }
                else
                {
                    data = data.PadRight(keta, ' ');
                }
            }
            // The result is the input unchanged when chkBoxMax is unchecked or data already has at
            // least keta characters.
            return data;
        }
    }
}
