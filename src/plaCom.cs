/*
 * Validates and describes column definitions held in a DataTable and shown in a DataGridView. Each
 * row gives a column's name, type code, digits, decimals and NotNull flag, plus either an item
 * list or a start/end/step/unit range. defineCheck and defineCheckItem drive the work: they reset
 * cell colors, then run per-row checks that append errMsg entries to the caller's list through
 * displayErrorMessage, and they report success only when that list stays empty. Type codes come
 * from setKataTable and are grouped into text, numeric and date by getKataValue. Date codes also
 * select the rules in checkdateFormat, checkUnit and getYearHosei.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PlaData
{
	/// <summary>
	/// Every member is static and works only on the tables and grid passed in, so no state carries
	/// between calls. The column-name constants must match the columns of those tables and grids,
	/// because every cell lookup indexes by them.
	/// </summary>
	public class plaCom
	{
		// カラム名
		const string COL_DATA_KEY = "Key";
		const string COL_DATA_NOTNULL = "NotNull";
		const string COL_DATA_COLNM = "列名";
		const string COL_DATA_TYPE = "データタイプ";
		const string COL_DATA_KETA = "桁数";
		const string COL_DATA_SYOU = "小数部";
		const string COL_DATA_DEFINE_KEY = "　";
		const string COL_DATA_DEFINE_COLNM = " 列名 ";
		const string COL_DATA_DEFINE_TYPE = "データタイプ (桁数)";
		const string COL_DATA_BARA_KEY = "ﾊﾟﾀｰﾝｷｰ";
		const string COL_DATA_START = "開始値";
		const string COL_DATA_END = "終了値";
		const string COL_DATA_STEP = "増減";
		const string COL_DATA_UNIT = "単位";
		const string COL_DATA_PATTERN = "ﾊﾟﾀｰﾝ";
		const string COL_DATA_PATTERN_DISPLAY = "アイテム";
		const string COL_DATA_BUTTON = " ";
		const string COL_DATA_DEFINE = "指定値";
		const string COL_DATA_PAT_KEY = "ﾊﾟﾀｰﾝKey";
		const string COL_DATA_COLNO = "行番号";

		// データタイプ
		public const int KATA_TEXT = 1;		// テキスト型
		/// <summary>
		/// These are group codes returned by getKataValue, distinct from the stored type codes
		/// built in setKataTable (text 0–2, numeric 10–11, date 20–33); the checks switch on these
		/// groups.
		/// </summary>
		public const int KATA_SUCHI = 2;		// 数値型
		public const int KATA_DATE = 3;		// 日付型

		// 全角・半角
		public const int HANKAKU = 1;		// 半角
		/// <summary>
		/// These are the width modes that getHanzen returns and changeHanzen consumes; 0 means no
		/// mode.
		/// </summary>
		public const int ZENKAKU = 2;		// 全角
		public const int KONZAI = 3;		// 混在

		// エラーコード
		public const int ERR_RETU = 1;	// 「列名」チェック
		/// <summary>
		/// These kinds are stored in errMsg.errno by displayErrorMessage for name, item-list, range
		/// and required-field errors.
		/// </summary>
		public const int ERR_ITEM = 2;	// 「アイテム」チェック
		public const int ERR_HANI = 3;	// 「範囲」チェック
		public const int ERR_RETU_BLUE = 4;	// 「列名」必須エラー

		// エラーメッセージ
		const string ERROR_KETASU_MAX = "の桁数が最大桁数を超えています。";
		const string ERROR_KATA_NOTEQUAL = "型が一致しません。";
		/// <summary>
		/// Messages starting with の are suffixes: checkdateFormat and checkKeta append them to a
		/// field name, giving for example 開始値 followed by the suffix.
		/// </summary>
		const string ERROR_DATE_FORMAT_DATE = "の形式が正しくありません。入力例( 2008 )";
		const string ERROR_DATE_FORMAT_MONTH = "の形式が正しくありません。入力例( 2008/6 )";
		const string ERROR_DATE_FORMAT_DAY = "の形式が正しくありません。入力例( 2008/6/21 )";
		const string ERROR_DATE_FORMAT_HOUR = "の形式が正しくありません。入力例( 2008/6/21 13:15 )";
		const string ERROR_DATE_FORMAT_MINUTE = "の形式が正しくありません。入力例( 2008/6/21 13:15:01 )";
		/// <summary>
		/// These warnings are shown by checkUnit, one for each group of date formats it limits.
		/// </summary>
		const string WARN_DATE_MONTH = "[月]以下の単位を設定できません。";
		const string WARN_DATE_DAY = "[日]以下の単位を設定できません。";
		const string WARN_DATE_HOUR = "[時]単位を設定できません。";
		const string ERROR_DEFINE_NOTINPUT = "定義情報を設定して下さい。";
		const string ERROR_TYOUFUKU = "列名が重複しています。";
		const string ERROR_COLNM_NOTINPUT = "定義エラーです。\n\n＜回避方法＞\n・列名を入力する\n・”列名を含める”オプションのチェックをはずす　　";
		const string ERROR_DATATYPE_NOTINPUT = "データタイプを設定して下さい。";
		const string ERROR_KETASU_NOTINPUT = "桁数を設定して下さい。";
		const string ERROR_ITEM_NOTNULL = "アイテム値にNullがあります。NotNull項目です。";
		const string ERROR_ITEMHANI_NOTNULL = "範囲かアイテムを設定して下さい。NotNull項目です。";
		const string ERROR_KETASU_NOTEQUAL = "開始値と終了値の桁数が一致しません。";
		const string ERROR_STARTEND_BAD = "開始値と終了値の大小関係が不正です。";
		const string ERROR_ZOUGEN_BAD = "増減値が不正です。数字を入力して下さい。";
		const string ERROR_STARTEND_FORMAT = "開始値と終了値の形式が合っていません。";
		const string ERROR_KEY_DOUBLE = "キー重複レコードが存在します。";

		// データタイプテーブル作成
		public static DataTable setKataTable(DataTable kataTable)
		{
			// The argument is ignored and a new table is returned, so callers must use the return
			// value.
			kataTable = new DataTable("kataTable");
			kataTable.Columns.Add("Display", typeof(System.String));
			kataTable.Columns.Add("Value", typeof(System.Int32));

			// Values 0–2 are the text widths that getHanzen maps to HANKAKU, ZENKAKU and KONZAI;
			// 10 and 11 are numeric.
			kataTable.Rows.Add("テキスト型 [半]", 0);
			kataTable.Rows.Add("テキスト型 [全]", 1);
			kataTable.Rows.Add("テキスト型 [混]", 2);
			kataTable.Rows.Add("数値型 [ゼロ埋め]", 10);
			kataTable.Rows.Add("数値型 [ゼロ埋めしない]", 11);

			// Before this loop the table holds 5 rows, so the first format gets 20 + 5 - 5 = 20,
			// each later one gets one more, and the fourteenth gets 33. The order here must match
			// the code list below and the case groups in checkUnit and checkdateFormat.
			foreach (string strSelect in new string[] { "yyyy年", "yyyy年MM月", "yyyy年MM月dd日", "yyyy年MM月dd日 HH時mm分", "yyyy年MM月dd日 HH時mm分ss秒", "yyyy", "yyyy/MM", "yyyy/MM/dd", "yyyy/MM/dd HH:mm", "yyyy/MM/dd HH:mm:ss", "yyyyMM", "yyyyMMdd", "yyyyMMddHHmm", "yyyyMMddHHmmss" })
			{
				// The label shows the current time in that format as a sample, so the display text
				// differs between calls while Value stays fixed.
				string str = "日付型 [" + System.DateTime.Now.ToString(strSelect) + "]";
				kataTable.Rows.Add(str, 20 + kataTable.Rows.Count - 5);
			}

			return kataTable;
		}

		// データタイプから、数値を求める
		public static int getKataValue(string kata)
		{
			// Maps a stored type code string to a group: 0–9 is text, 10–19 numeric and 20–40
			// date. Null, empty or an out-of-range code gives 0, and a non-numeric string makes
			// int.Parse throw.
			int iKata = 0;
			int idKata = 0;

			if (kata == null || kata == "")
			{
				return iKata;
			}

			idKata = int.Parse(kata);

			if (idKata >= 0 && idKata <= 9)
			{
				iKata = KATA_TEXT;
			}
			if (idKata >= 10 && idKata <= 19)
			{
				iKata = KATA_SUCHI;
			}
			if (idKata >= 20 && idKata <= 40)
			{
				iKata = KATA_DATE;
			}

			return iKata;
		}

		// データタイプから、文字列を求める
		public static string getKataString(string vle, DataTable kataTable)
		{
			string text = "";
			int iKata = 0;

			if (vle == null || vle == "")
			{
				return text;
			}

			iKata = int.Parse(vle);

			// A text code shows its own label, found by Value in kataTable, while numeric and date
			// codes give only the group name. A code with no match gives an empty string.
			if (iKata >= 0 && iKata <= 9)
			{
				DataRow[] foundRows;
				string filterExpression = "Value = '" + vle + "'";
				foundRows = kataTable.Select(filterExpression);
				if (foundRows.Length != 0)
				{
					text = foundRows[0]["Display"].ToString();
				}

			}
			if (iKata >= 10 && iKata <= 19)
			{
				text = "数値型";
			}
			if (iKata >= 20 && iKata <= 40)
			{
				text = "日付型";
			}

			return text;
		}

		// テキスト型（半角・全角・混在）のチェック
		public static int getHanzen(int ikata, string kataValue)
		{
			int iZen = 0;

			// An empty code returns 0 before the group is considered.
			if (kataValue == null || kataValue == "")
			{
				return 0;
			}

			// ikata is the group from getKataValue and kataValue the stored code. For text, "0" is
			// half width, "1" full width and any other code, such as "2", mixed. Numeric is always
			// half width, and date or unknown groups give 0.
			switch (ikata)
			{
				case KATA_TEXT:
					if (kataValue == "0")
					{
						iZen = HANKAKU;
					}
					else if (kataValue == "1")
					{
						iZen = ZENKAKU;
					}
					else
					{
						iZen = KONZAI;
					}
					break;
				case KATA_SUCHI:
					iZen = HANKAKU;
					break;
				case KATA_DATE:
					iZen = 0;
					break;
				default:
					break;
			}

			return iZen;
		}

		// テキスト型（半角・全角・混在）への変換
		public static string changeHanzen(string data, int hanzen)
		{
			string photey = "";
			string temp = "";
			string temp2 = "";

			// HANKAKU returns data as given with no conversion, and an unknown mode returns an
			// empty string.
			switch (hanzen)
			{
				case HANKAKU:
					photey = data;
					break;
				case ZENKAKU:
					photey = Strings.StrConv(data, VbStrConv.Wide, 0);
					break;
				case KONZAI:
					// Mixed mode alternates per character, with even positions narrow and odd
					// positions wide, so "abcd" becomes a, wide b, c, wide d.
					for (int i = 0; i < data.Length; i++)
					{
						if (i % 2 == 0)
						{
							temp += Strings.StrConv(data.Substring(i, 1), VbStrConv.Narrow, 0);
						}
						else
						{
							temp += Strings.StrConv(data.Substring(i, 1), VbStrConv.Wide, 0);
						}
					}
					photey = temp;
					break;
				default:
					break;
			}

			return photey;
		}


		// 日付
//		20：西暦年						yyyy年	
//		21：西暦年月					yyyy年MM月	
//		22：西暦年月日					yyyy年MM月dd日
//		23：西暦年月日 時分				yyyy年MM月dd日 HH時mm分
//		24：西暦年月日 時分秒			yyyy年MM月dd日 HH時mm分ss秒
//		25：西暦年２桁					yyyy	
//		26：西暦年月２桁				yyyy/MM
//		27：西暦年月日２桁				yyyy/MM/dd
//		28：西暦年月日 時分２桁			yyyy/MM/dd HH:mm
//		29：西暦年月日 時分秒２桁		yyyy/MM/dd HH:mm:ss
//		30：西暦年月４桁					yyyyMM	
//		31：西暦年月日４桁				yyyyMMdd
//		32：西暦年月日 時分４桁			yyyyMMddHHmm
//		33：西暦年月日 時分秒４桁		yyyyMMddHHmmss

		// 日付単位範囲チェック
		public static string checkUnit(int iKata, string sUnit)
		{
			// An empty unit counts as 1, which passes every case; a non-numeric unit makes
			// int.Parse throw.
			int iUnit = 1;
			if (sUnit != "")
			{
				iUnit = int.Parse(sUnit);
			}

			string status = "";

			// Each case group holds the date codes that share a format, such as 20 and 25 for year
			// only. A unit above the group's limit shows a warning box and returns the limit as a
			// string, so code 21 with unit 3 gives "2". Codes with time parts and non-date codes
			// are not limited and return empty.
			switch (iKata)
			{
				case 20:
				case 25:
					if (iUnit > 1)
					{
						MessageBox.Show(WARN_DATE_MONTH, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						status = "1";
					}
					break;
				case 21:
				case 26:
				case 30:
					if (iUnit > 2)
					{
						MessageBox.Show(WARN_DATE_DAY, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						status = "2";
					}
					break;
				case 22:
				case 27:
				case 31:
					if (iUnit > 3)
					{
						MessageBox.Show(WARN_DATE_HOUR, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						status = "3";
					}
					break;
				default:
					break;
			}

			return status;
		}


		// 開始値・終了値　チェック
		public static bool checkKata(int rowCount, int iKata, string vle, string colNm, DataTable dtData, DataTable kataTable, out string message)
		{
			bool status = true;
			message = "";
			string sKata = "";

			// Only parsing is tested: text always passes, numeric must parse as a double, and a
			// date must parse as a DateTime. The parsed values are discarded.
			switch (iKata)
			{
				case KATA_TEXT:			// テキスト
					break;
				case KATA_SUCHI:		// 数値
					try
					{
						// 数値チェック
						double vw1 = double.Parse(vle);
					}
					catch (Exception ex)
					{
						string err = ex.Message;
						status = false;
					}
					break;
				case KATA_DATE:		// 日付
					// This turns a bare year such as "2008" into "2008/1" before parsing, for
					// codes 20 and 25.
					sKata = getYearHosei(rowCount, vle, dtData);
					try
					{
						// 日付チェック
						DateTime vw1 = DateTime.Parse(sKata);
					}
					catch (Exception ex)
					{
						string err = ex.Message;
						status = false;
					}
					break;
				default:
					break;
			}

			if (status == false)
			{
				// The message names the row's type through getKataString, so kataTable must come
				// from setKataTable; the opening text equals ERROR_KATA_NOTEQUAL.
				message = "型が一致しません。" + "\r\n" + "\r\n" + "データタイプ \"" + getKataString(dtData.Rows[rowCount][COL_DATA_TYPE].ToString(), kataTable) + "\" に対し、" + "\r\n" +
					"「" + colNm + "」＝ \"" + vle + "\" が設定されています。";
			}

			return status;
		}


		// 開始値・終了値　桁数チェック
		public static bool checkKeta(int rowCount, int iKata, string vle, string colNm, DataTable dtData, out string message)
		{
			bool status = true;
			message = "";

			int iKeta = 0;
			int iSyou = 0;

			switch (iKata)
			{
				case KATA_TEXT:			// テキスト型
					// An empty 桁数 leaves the limit at 0, so any non-empty text value fails.
					if (dtData.Rows[rowCount][COL_DATA_KETA].ToString() != "")
					{
						iKeta = int.Parse(dtData.Rows[rowCount][COL_DATA_KETA].ToString());
					}
					if (vle.Length > iKeta)
					{
						status = false;
					}
					break;
				case KATA_SUCHI:		// 数値型
					// 桁数取得
					if (dtData.Rows[rowCount][COL_DATA_KETA].ToString() != "")
					{
						iKeta = int.Parse(dtData.Rows[rowCount][COL_DATA_KETA].ToString());
					}
					if (dtData.Rows[rowCount][COL_DATA_SYOU].ToString() != "")
					{
						iSyou = int.Parse(dtData.Rows[rowCount][COL_DATA_SYOU].ToString());
					}
					// The part before the first dot is held to 桁数 and the part after to 小数部. With
					// 桁数 3 and 小数部 1, "123.45" fails on its two decimals. A sign counts toward the
					// integer part. With 桁数 empty or 0, the numeric check never fails.
					string[] val = vle.Split('.');

					if (val[0].Length > iKeta || (val.Length > 1 && val[1].Length > iSyou))
					{
						if (iKeta > 0)
						{
							status = false;
						}
					}
					break;
				// Dates have no length limit here; their shape is checked by checkdateFormat.
				case KATA_DATE:		// 日付型
					break;
				default:
					break;
			}

			if (status == false)
			{
				message = colNm + ERROR_KETASU_MAX;
			}

			return status;
		}


		// 開始値・終了値　増減値チェック
		public static bool checkZougen(int rowCount, DataTable dtData)
		{
			bool status = true;

			// The step must parse as a double, so an empty or non-numeric step returns false. The
			// text and date callers add an integer test on top of this.
			try
			{
				// 数値変換チェック
				string zouGen = dtData.Rows[rowCount][COL_DATA_STEP].ToString();

				double vw1 = double.Parse(zouGen);
			}
			catch (Exception ex)
			{
				string err = ex.Message;
				status = false;
			}

			return status;
		}

		// 開始値・終了値　日付形式チェック
		public static bool checkdateFormat(int rowCount, string vle, string colNm, DataTable dtData, out string message)
		{
			bool status = true;
			message = "";

			// The row's stored type code picks the rule. int.Parse throws on an empty type, and
			// both callers reach this only for rows in the date group.
			int iNoHosei = int.Parse(dtData.Rows[rowCount][COL_DATA_TYPE].ToString());

			// 日付形式チェック
			string[] vw = vle.Split('/');

			switch (iNoHosei)
			{
				case 20:	// 年
				case 25:
					if (vw.Length > 1 || vle.Length != 4)
					{
						message = colNm + ERROR_DATE_FORMAT_DATE;
						return false;
					}
					break;
				case 21:	// 年/月
				case 26:
				case 30:
					// Year/month needs exactly two parts: a four-character year and a one- or
					// two-character month, as in "2008/6".
					if (vw.Length != 2 || vw[0].Length != 4 || (vw[1].Length != 2 && vw[1].Length != 1))
					{
						message = colNm + ERROR_DATE_FORMAT_MONTH;
						return false;
					}
					break;
				case 22:	// 年/月/日
				case 27:
				case 31:
					// The day part is not length-checked here; it still has to parse in checkKata.
					if (vw.Length != 3 || vw[0].Length != 4 || (vw[1].Length != 2 && vw[1].Length != 1))
					{
						message = colNm + ERROR_DATE_FORMAT_DAY;
						return false;
					}
					break;
				case 23:	// 年/月/日 時:分
				case 28:
				case 32:
					// With a time, the third part holds the day and the time, as in "21 13:15",
					// which splits on ':' into two pieces. Adding seconds would give three pieces
					// and fail.
					if (vw.Length != 3 || vw[0].Length != 4 || (vw[1].Length != 2 && vw[1].Length != 1))
					{
						message = colNm + ERROR_DATE_FORMAT_HOUR;
						return false;
					}
					if (vw.Length == 3)
					{
						string[] vw2 = vw[2].Split(':');
						if (vw2.Length != 2)
						{
							message = colNm + ERROR_DATE_FORMAT_HOUR;
							return false;
						}
					}
					break;
				case 24:	// 年/月/日 時:分:秒
				case 29:
				case 33:
					// Here the third part must split into three pieces, as in "21 13:15:01". Codes
					// with no case pass unchanged.
					if (vw.Length != 3 || vw[0].Length != 4 || (vw[1].Length != 2 && vw[1].Length != 1))
					{
						message = colNm + ERROR_DATE_FORMAT_MINUTE;
						return false;
					}
					if (vw.Length == 3)
					{
						string[] vw2 = vw[2].Split(':');
						if (vw2.Length != 3)
						{
							message = colNm + ERROR_DATE_FORMAT_MINUTE;
							return false;
						}
					}
					break;
			}

			return status;
		}


		// 開始値・終了値　西暦年補正
		public static string getYearHosei(int rowCount, string vle, DataTable dtData)
		{
			// Only the year-only codes 20 and 25 are adjusted. A four-character value gets "/1"
			// appended, so "2008" becomes "2008/1" and can be parsed and compared as a date; other
			// values come back unchanged.
			if (dtData.Rows[rowCount][COL_DATA_TYPE].ToString() == "20" || dtData.Rows[rowCount][COL_DATA_TYPE].ToString() == "25")
			{
				if (vle.Length == 4)
				{
					vle += "/1";
				}
			}

			return vle;
		}




		// ﾊﾟﾀｰﾝキー色設定
		public static bool existPatternDefine(int row, DataTable dtData)
		{
			// A row index past the table, or a detached row, counts as having no definition.
			if (row >= dtData.Rows.Count)
			{
				return false;
			}

			if (dtData.Rows[row].RowState == DataRowState.Detached)
			{
				return false;
			}

			int iKata = getKataValue(dtData.Rows[row][COL_DATA_TYPE].ToString());

			string start = dtData.Rows[row][COL_DATA_START].ToString();
			string end = dtData.Rows[row][COL_DATA_END].ToString();
			string step = dtData.Rows[row][COL_DATA_STEP].ToString();
			string unit = dtData.Rows[row][COL_DATA_UNIT].ToString();
			string pattern = dtData.Rows[row][COL_DATA_PATTERN].ToString();

			// This is true when a pattern list is set or a full range is: start, end and step for
			// text and numeric, plus unit for dates. getPatternDefine uses the same conditions to
			// build the item text.
			if ((start != "" && end != "" && step != ""
					&& (iKata == KATA_TEXT || iKata == KATA_SUCHI))
				|| (pattern != ""
					|| (start != "" && end != "" && step != "" && unit != "" && iKata == KATA_DATE)))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Recolors every data row; displayPatternKeyColor skips rows that the grid cannot show.
		/// </summary>
		static public void displayAllPatternKeyColor(DataGridView g, DataTable dtData)
		{
			for (int i = 0; i < dtData.Rows.Count; i++)
			{
				displayPatternKeyColor(g, dtData, i);
			}
		}

		static public void displayPatternKeyColor(DataGridView g, DataTable dtData, int row)
		{
			// The grid's last row, and any data row beyond it, gets no color, so with 4 grid rows
			// only rows 0 to 2 are colored.
			if (row >= g.RowCount - 1)
			{
				return;
			}

			if (existPatternDefine(row, dtData))
			{
				// Defined rows get a light green ﾊﾟﾀｰﾝKey cell, and Color.Empty falls back to the
				// grid's default style.
				g[COL_DATA_PAT_KEY, row].Style.BackColor = Color.FromArgb(207, 255, 110);
			}
			else
			{
				g[COL_DATA_PAT_KEY, row].Style.BackColor = Color.Empty;
			}
		}


		// すべてのチェック
		static public bool defineCheck(
			DataGridView g, DataTable dtData, 
			bool outDef, bool outDefSet, bool outSetP, bool outPattern,
			bool retuCk, bool maxCk, ref List<errMsg> realErrorMessage)
		{
			// エラーフラグクリア
			realErrorMessage.Clear();

			// エラー表示をndef色にする
			for (int n = 0; n < g.RowCount; n++)
			{
				// Resets error coloring of the 列名 and 指定値 cells on every grid row, including the
				// last. The list was cleared just above, so results never mix with an earlier run.
				g[plaCom.COL_DATA_COLNM, n].Style.ForeColor = Color.Black;
				g[plaCom.COL_DATA_DEFINE, n].Style.ForeColor = Color.Black;
			}

			// Rows are checked in table order, and errors from all of them accumulate in
			// realErrorMessage.
			for (int count = 0; count < dtData.Rows.Count; count++)
			{
				// 列名の重複チェック
				if (checkColumnDouble(count, dtData) == false)
				{
					displayErrorMessage(count, ERROR_TYOUFUKU, dtData, ERR_RETU, ref realErrorMessage);
				}

				// 列名必須入力チェック
				if (retuCk == true)
				{
					if (dtData.Rows[count][COL_DATA_COLNM].ToString() == null ||
						dtData.Rows[count][COL_DATA_COLNM].ToString() == "")
					{
						displayErrorMessage(count, ERROR_COLNM_NOTINPUT, dtData, ERR_RETU_BLUE, ref realErrorMessage);
					}
				}

				// データタイプチェック
				if (dtData.Rows[count][COL_DATA_TYPE].ToString() == "")
				{
					displayErrorMessage(count, ERROR_DATATYPE_NOTINPUT, dtData, plaCom.ERR_RETU_BLUE, ref realErrorMessage);
				}

				// 桁数必須入力チェック
				if (getKataValue(dtData.Rows[count][COL_DATA_TYPE].ToString()) != 3 && dtData.Rows[count][COL_DATA_KETA].ToString() == "")
				{
					// This is reached for any group but date (3), including 0 for an empty type,
					// so a row missing its type also reports missing digits.
					displayErrorMessage(count, ERROR_KETASU_NOTINPUT, dtData, plaCom.ERR_RETU_BLUE, ref realErrorMessage);
				}

				// When outDef is true, all value checks are skipped, leaving only the name, type
				// and digit checks.
				if (outDef == false)
				{
					int iKata = getKataValue(dtData.Rows[count][COL_DATA_TYPE].ToString());

					// 必須ﾊﾟﾀｰﾝチェック
					checkHissuPattern(count, maxCk, outDefSet, outSetP, outPattern, dtData, ref realErrorMessage);

					// ﾊﾟﾀｰﾝチェック
					if (dtData.Rows[count][COL_DATA_PATTERN].ToString() != "")
					{
						// A row with a pattern list is checked item by item and its range fields
						// are ignored. Otherwise range checks run only when existPatternDefine
						// finds a full range.
						checkPattern(count, iKata, dtData, ref realErrorMessage);
					}
					else
					{
						// 範囲チェック
						if (plaCom.existPatternDefine(count, dtData))
						{
							// Each range checker records its own errors. A false result would end
							// the whole check at once, skipping later rows and the empty-table
							// test.
							switch (iKata)
							{
								case plaCom.KATA_TEXT:
									if (!checkHaniText(count, dtData, ref realErrorMessage))
									{
										return false;
									}

									break;

								case plaCom.KATA_SUCHI:
									if (!checkHaniSuchi(count, dtData, ref realErrorMessage))
									{
										return false;
									}
									break;

								case plaCom.KATA_DATE:
									if (!checkHaniDate(count, dtData, ref realErrorMessage))
									{
										return false;
									}
									break;

								default:
									break;
							}
						}
					}
				}

			}

			// 行が０の時
			if (dtData.Rows.Count == 0)
			{
				// An empty table is refused with a message box, and no errMsg entry is added.
				MessageBox.Show(ERROR_DEFINE_NOTINPUT, "定義エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			// エラー有無チェック
			if (realErrorMessage.Count > 0)
			{
				// Any recorded error, from any row, makes the result false.
				return false;
			}

			return true;
		}



		// すべてのチェック
		static public bool defineCheckItem(
			DataGridView g, DataTable dtData, List<int> ColNo,
			bool outDef, bool outDefSet, bool outSetP, bool outPattern,
			bool retuCk, bool maxCk, ref List<errMsg> realErrorMessage)
		{
			// エラーフラグクリア
			realErrorMessage.Clear();

			// エラー表示をndef色にする
			for (int n = 0; n < g.RowCount; n++)
			{
				// Resets the item and range cells rather than the name cells that defineCheck
				// resets.
				g[plaCom.COL_DATA_PATTERN_DISPLAY, n].Style.ForeColor = Color.Black;
				g[plaCom.COL_DATA_START, n].Style.ForeColor = Color.Black;
				g[plaCom.COL_DATA_END, n].Style.ForeColor = Color.Black;
				g[plaCom.COL_DATA_STEP, n].Style.ForeColor = Color.Black;
			}

			// Walks the grid rows, with ColNo mapping each one to a data row index, so grid row 0
			// checks dtData row ColNo[0]. Grid rows beyond ColNo.Count are skipped, and errors
			// carry the data row number.
			for (int count = 0; count < g.RowCount; count++)
			{
				if (ColNo.Count > count)
				{
					// 列名の重複チェック
					if (checkColumnDouble(ColNo[count], dtData) == false)
					{
						displayErrorMessage(ColNo[count], ERROR_TYOUFUKU, dtData, ERR_RETU, ref realErrorMessage);
					}

					// 列名必須入力チェック
					if (retuCk == true)
					{
						if (dtData.Rows[ColNo[count]][COL_DATA_COLNM].ToString() == null ||
							dtData.Rows[ColNo[count]][COL_DATA_COLNM].ToString() == "")
						{
							displayErrorMessage(ColNo[count], ERROR_COLNM_NOTINPUT, dtData, ERR_RETU_BLUE, ref realErrorMessage);
						}
					}

					// データタイプチェック
					if (dtData.Rows[ColNo[count]][COL_DATA_TYPE].ToString() == "")
					{
						displayErrorMessage(ColNo[count], ERROR_DATATYPE_NOTINPUT, dtData, plaCom.ERR_RETU_BLUE, ref realErrorMessage);
					}

					// 桁数必須入力チェック
					if (getKataValue(dtData.Rows[ColNo[count]][COL_DATA_TYPE].ToString()) != 3 && dtData.Rows[ColNo[count]][COL_DATA_KETA].ToString() == "")
					{
						displayErrorMessage(ColNo[count], ERROR_KETASU_NOTINPUT, dtData, plaCom.ERR_RETU_BLUE, ref realErrorMessage);
					}

					// The value checks follow the same order as in defineCheck, applied to the
					// mapped data row.
					if (outDef == false)
					{
						int iKata = getKataValue(dtData.Rows[ColNo[count]][COL_DATA_TYPE].ToString());

						// 必須ﾊﾟﾀｰﾝチェック
						checkHissuPattern(ColNo[count], maxCk, outDefSet, outSetP, outPattern, dtData, ref realErrorMessage);

						// ﾊﾟﾀｰﾝチェック
						if (dtData.Rows[ColNo[count]][COL_DATA_PATTERN].ToString() != "")
						{
							checkPattern(ColNo[count], iKata, dtData, ref realErrorMessage);
						}
						else
						{
							// 範囲チェック
							if (plaCom.existPatternDefine(ColNo[count], dtData))
							{
								switch (iKata)
								{
									case plaCom.KATA_TEXT:
										if (!checkHaniText(ColNo[count], dtData, ref realErrorMessage))
										{
											return false;
										}

										break;

									case plaCom.KATA_SUCHI:
										if (!checkHaniSuchi(ColNo[count], dtData, ref realErrorMessage))
										{
											return false;
										}
										break;

									case plaCom.KATA_DATE:
										if (!checkHaniDate(ColNo[count], dtData, ref realErrorMessage))
										{
											return false;
										}
										break;

									default:
										break;
								}
							}
						}
					}

				}
			}

			// エラー有無チェック
			if (realErrorMessage.Count > 0)
			{
				// With no mapped rows, nothing is recorded and the result is true; there is no
				// empty-table message here.
				return false;
			}

			return true;
		}

		// エラーコードの取得
		private static void displayErrorMessage(
			int rowNo, string message, DataTable dtData, int errno, ref List<errMsg> realErrorMessage)
		{
			// メッセージ作成
			errMsg err = new errMsg();
			// A negative row produces a message with empty row fields and errno 0.
			if (rowNo < 0)
			{
				err.rowNo = "";
				err.colNm = "";
				err.item = "";
				err.errno = 0;
			}
			else
			{
				// Row numbers are shown 1-based, so index 0 becomes "1". item holds the row's item
				// or range text from getPatternDefine.
				err.rowNo = (rowNo + 1).ToString();
				err.colNm = dtData.Rows[rowNo][COL_DATA_COLNM].ToString();
				err.item = getPatternDefine(rowNo, dtData);
				err.errno = errno;
			}
			err.message = message;

			// 作成したメッセージをメッセージ追加
			realErrorMessage.Add(err);
		}

		// 列名リピートチェック
		private static bool checkColumnDouble(int row, DataTable dtData)
		{
			bool status = true;
			string rowData = dtData.Rows[row][COL_DATA_COLNM].ToString();

			// Names are compared exactly. An empty name is no duplicate; whether a name is required
			// is a check of its own.
			for (int i = 0; i < dtData.Rows.Count; i++)
			{
				if (row != i && rowData != "")
				{
					string tagData = dtData.Rows[i][COL_DATA_COLNM].ToString();
					if (tagData == rowData)
					{
						// The scan stops at the first match. Because each row runs this check,
						// both rows of a duplicate pair are reported.
						status = false;
						break;
					}
				}
			}

			return status;
		}

		// ﾊﾟﾀｰﾝ必須チェック
		public static bool checkHissuPattern(
			int rowCount, bool maxCk, bool outDefSet, bool outSetP, bool outPattern, 
			DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			// This applies only when the NotNull cell reads "True" and maxCk is false.
			if (dtData.Rows[rowCount][COL_DATA_NOTNULL].ToString() == "True" && maxCk == false)
			{
				if (dtData.Rows[rowCount][COL_DATA_PATTERN].ToString() != "")
				{
					// An item list with an empty line fails NotNull, whether the blank line sits
					// between items or comes from a trailing newline.
					if (checkItemNotNull(dtData.Rows[rowCount][COL_DATA_PATTERN].ToString()) == false)
					{
						displayErrorMessage(rowCount, ERROR_ITEM_NOTNULL, dtData, ERR_ITEM, ref realErrorMessage);
						// defineCheck and defineCheckItem do not read this false result; the error
						// list carries the outcome.
						return false;
					}
				}
				else
				{
					// ﾊﾟﾀｰﾝ入力を必須とする
					if (existPatternDefine(rowCount, dtData) == false)
					{
						// With neither a list nor a full range, the error is raised only when
						// outDefSet, outSetP or outPattern is set.
						if (outDefSet || outSetP || outPattern)
						{
							displayErrorMessage(rowCount, ERROR_ITEMHANI_NOTNULL, dtData, ERR_ITEM, ref realErrorMessage);
							return false;
						}
					}
				}
			}

			return true;
		}

		// 範囲チェック(データ型：テキスト)
		private static bool checkHaniText(int rowCount, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			string message = "";

			string start = dtData.Rows[rowCount][COL_DATA_START].ToString();
			string end = dtData.Rows[rowCount][COL_DATA_END].ToString();

			// 開始値・終了値　桁数チェック
			if (checkKeta(rowCount, plaCom.KATA_TEXT, start, plaCom.COL_DATA_START, dtData, out message) == false)
			{
				displayErrorMessage(rowCount, message, dtData, ERR_HANI, ref realErrorMessage);
			}
			if (checkKeta(rowCount, plaCom.KATA_TEXT, end, plaCom.COL_DATA_END, dtData, out message) == false)
			{
				displayErrorMessage(rowCount, message, dtData, ERR_HANI, ref realErrorMessage);
			}

			// 増減値チェック（テキストは整数で増減する。"1.5" は checkZougen を通るが不正）
			int iStep;
			if (checkZougen(rowCount, dtData) == false || int.TryParse(dtData.Rows[rowCount][COL_DATA_STEP].ToString(), out iStep) == false)
			{
				displayErrorMessage(rowCount, ERROR_ZOUGEN_BAD, dtData, plaCom.ERR_HANI, ref realErrorMessage);
				// A bad step ends the row here, because checkTextSmallLarge parses the step with
				// int.Parse and could throw. Returning true lets the caller go on with other rows.
				return true;
			}

			// 開始値と終了値の桁数チェック
			if (start.Length != end.Length)
			{
				// Start and end must have the same length, as in "A01" to "A10", but not "A1" to
				// "A10".
				displayErrorMessage(rowCount, ERROR_KETASU_NOTEQUAL, dtData, plaCom.ERR_HANI, ref realErrorMessage);
			}

			// 形式チェック
			if (checkTextFormat(rowCount, start, end, dtData, ref realErrorMessage) == false)
			{
				// checkTextFormat requires the same fixed prefix and the same digit count, so
				// "AB001" to "AB099" passes while "AB001" to "AC099" fails.
				displayErrorMessage(rowCount, ERROR_STARTEND_FORMAT, dtData, plaCom.ERR_HANI, ref realErrorMessage);
			}

			// 大小関係
			if (checkTextSmallLarge(rowCount, start, end, dtData, ref realErrorMessage) == false)
			{
				// Only the digit runs are compared, numerically, against the sign of the step.
				displayErrorMessage(rowCount, ERROR_STARTEND_BAD, dtData, plaCom.ERR_HANI, ref realErrorMessage);
			}

			return true;
		}

		// 範囲チェック(データ型：数値)
		private static bool checkHaniSuchi(int rowCount, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			string message = "";

			string start = dtData.Rows[rowCount][COL_DATA_START].ToString();
			string end = dtData.Rows[rowCount][COL_DATA_END].ToString();

			DataTable kataTable = new DataTable();
			// The type table is needed only for the message text of checkKata.
			kataTable = setKataTable(kataTable);

			// データタイプチェック
			if (checkKata(rowCount, plaCom.KATA_SUCHI, start, plaCom.COL_DATA_START, dtData, kataTable, out message) == false
				|| checkKata(rowCount, plaCom.KATA_SUCHI, end, plaCom.COL_DATA_END, dtData, kataTable, out message) == false)
			{
				// Because of the ||, a failing start skips the end test, so the message comes from
				// the first failing value.
				displayErrorMessage(rowCount, message, dtData, ERR_HANI, ref realErrorMessage);
				// Stopping here keeps an unparseable value from being reported again by the digit
				// and order checks.
				return true;
			}

			// 増減値数値チェック
			if (checkZougen(rowCount, dtData) == false)
			{
				displayErrorMessage(rowCount, ERROR_ZOUGEN_BAD, dtData, plaCom.ERR_HANI, ref realErrorMessage);
				// A bad step also ends the row, because checkSuchiSmallLarge parses it with
				// double.Parse.
				return true;
			}

			// 開始値・終了値　桁数チェック
			if (checkKeta(rowCount, plaCom.KATA_SUCHI, start, plaCom.COL_DATA_START, dtData, out message) == false
				|| checkKeta(rowCount, plaCom.KATA_SUCHI, end, plaCom.COL_DATA_END, dtData, out message) == false)
			{
				displayErrorMessage(rowCount, message, dtData, ERR_HANI, ref realErrorMessage);
			}

			// 大小関係
			if (checkSuchiSmallLarge(rowCount, start, end, dtData, ref realErrorMessage) == false)
			{
				displayErrorMessage(rowCount, ERROR_STARTEND_BAD, dtData, plaCom.ERR_HANI, ref realErrorMessage);
			}

			return true;
		}

		// 範囲チェック(データ型：日付)
		private static bool checkHaniDate(int rowCount, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			string message = "";

			// 開始値・終了値　日付形式チェック
			if (checkdateFormat(rowCount, dtData.Rows[rowCount][COL_DATA_START].ToString(), COL_DATA_START, dtData, out message) == false
				|| checkdateFormat(rowCount, dtData.Rows[rowCount][COL_DATA_END].ToString(), COL_DATA_END, dtData, out message) == false)
			{
				// A format error is recorded but does not stop the row, so the parse check below
				// can add its own message.
				displayErrorMessage(rowCount, message, dtData, ERR_HANI, ref realErrorMessage);
			}

			string start = dtData.Rows[rowCount][COL_DATA_START].ToString();
			string end = dtData.Rows[rowCount][COL_DATA_END].ToString();

			DataTable kataTable = new DataTable();
			kataTable = setKataTable(kataTable);

			// データタイプチェック
			if (checkKata(rowCount, plaCom.KATA_DATE, start, plaCom.COL_DATA_START, dtData, kataTable, out message) == false
				|| checkKata(rowCount, plaCom.KATA_DATE, end, plaCom.COL_DATA_END, dtData, kataTable, out message) == false)
			{
				displayErrorMessage(rowCount, message, dtData, ERR_HANI, ref realErrorMessage);
				return true;
			}

			// 増減値数値チェック（日付は整数で増減する。"1.5" は checkZougen を通るが不正）
			int iStep;
			if (checkZougen(rowCount, dtData) == false || int.TryParse(dtData.Rows[rowCount][COL_DATA_STEP].ToString(), out iStep) == false)
			{
				displayErrorMessage(rowCount, ERROR_ZOUGEN_BAD, dtData, plaCom.ERR_HANI, ref realErrorMessage);
				// A non-integer step ends the row, because checkDateSmallLarge parses it with
				// int.Parse.
				return true;
			}

			// Year-only values get "/1" so both ends compare as dates; checkKata has already
			// parsed these same adjusted strings.
			start = getYearHosei(rowCount, start, dtData);
			end = getYearHosei(rowCount, end, dtData);

			// 大小関係
			if (checkDateSmallLarge(rowCount, start, end, dtData, ref realErrorMessage) == false)
			{
				displayErrorMessage(rowCount, ERROR_STARTEND_BAD, dtData, plaCom.ERR_HANI, ref realErrorMessage);
			}

			return true;
		}

		// 開始値・終了値　形式チェック(テキスト型)
		private static bool checkTextFormat(int rowCount, string start, string end, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			string txtStart;
			string txtEnd;
			string vk;
			string ke;
			string vw2;

			// 数字が全角の場合は半角に変換する
			vw2 = (String)Strings.StrConv(start, VbStrConv.Narrow, 0);

			// setTextPattern splits a value into its leading fixed part and the digit run after
			// it. A non-digit after the digits fails the format.
			if (setTextPattern(rowCount, vw2, out txtStart, out vk, "", ref realErrorMessage) == false)
			{
				return false;
			}

			// 数字が全角の場合は半角に変換する
			vw2 = (String)Strings.StrConv(end, VbStrConv.Narrow, 0);

			if (setTextPattern(rowCount, vw2, out txtEnd, out ke, "", ref realErrorMessage) == false)
			{
				return false;
			}

			// Both ends need the same prefix length, digit count and prefix text: "No01" and
			// "No99" pass, while "No1" and "No99" fail on digit count.
			if (txtStart.Length != txtEnd.Length)
			{
				return false;
			}
			if (vk.Length != ke.Length)
			{
				return false;
			}

			if (txtStart != txtEnd)
			{
				return false;
			}

			return true;
		}

		// 開始値・終了値　大小関係チェック(テキスト型)
		private static bool checkTextSmallLarge(int rowCount, string start, string end, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			string vw1;
			string vStart;
			string vEnd;

			// Values are passed as given; setTextPattern narrows the digit run itself, so
			// full-width digits compare by value.
			setTextPattern(rowCount, start, out vw1, out vStart, "", ref realErrorMessage);
			setTextPattern(rowCount, end, out vw1, out vEnd, "", ref realErrorMessage);

			// If either end has no digits, as in "AB" to "CD", no order can be judged and the pair
			// passes.
			if (vStart == "" || vEnd == "")
			{
				return true;
			}

			// checkHaniText has already refused a step that is not a whole number, such as "1.5".
			int zouGen = int.Parse(dtData.Rows[rowCount][COL_DATA_STEP].ToString());

			double dStart = double.Parse(vStart);
			double dEnd = double.Parse(vEnd);

			// A negative step needs start >= end, a positive one start <= end, and a zero step
			// accepts either order. So "A10" to "A05" with step 1 fails.
			if (zouGen < 0)
			{
				if (dStart < dEnd)
				{
					return false;
				}
			}
			else if (zouGen > 0)
			{
				if (dStart > dEnd)
				{
					return false;
				}
			}
			return true;
		}

		// 開始値・終了値　大小関係チェック(数値型)
		private static bool checkSuchiSmallLarge(int rowCount, string start, string end, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			// The step has passed checkZougen, so double.Parse succeeds. Start and end have passed
			// checkKata, so the TryParse fallback of 0 is not reached from checkHaniSuchi.
			double zouGen = double.Parse(dtData.Rows[rowCount][COL_DATA_STEP].ToString());
			double dStart = 0;
			double.TryParse(start, out dStart);
			double dEnd = 0;
			double.TryParse(end, out dEnd);

			// The same sign rule as for text applies: 10 to 1 with step -1 passes, and with step 2
			// it fails.
			if (zouGen < 0)
			{
				if (dStart < dEnd)
				{
					return false;
				}
			}
			else if (zouGen > 0)
			{
				if (dStart > dEnd)
				{
					return false;
				}
			}
			return true;
		}

		// 開始値・終了値　大小関係チェック(日付型)
		private static bool checkDateSmallLarge(int rowCount, string start, string end, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			// The step has passed the integer test in checkHaniDate before this call.
			int zouGen = int.Parse(dtData.Rows[rowCount][COL_DATA_STEP].ToString());
			DateTime dStart = new DateTime();
			// Values arrive year-corrected by getYearHosei; a failed parse would leave
			// DateTime.MinValue.
			DateTime.TryParse(start, out dStart);
			DateTime dEnd = new DateTime();
			DateTime.TryParse(end, out dEnd);

			// "2008/6" to "2008/1" passes with step -1 and fails with step 1.
			if (zouGen < 0)
			{
				if (dStart < dEnd)
				{
					return false;
				}
			}
			else if (zouGen > 0)
			{
				if (dStart > dEnd)
				{
					return false;
				}
			}
			return true;
		}


		// テキスト型のパターン出力
		// 値入力
		private static bool setTextPattern(int rowCount, string vle, out string kotei, out string hendou, string colNm, ref List<errMsg> realErrorMessage)
		{
			bool jikan = false;
			kotei = "";
			hendou = "";

			// Digits in half or full width collect into hendou, and other characters before the
			// first digit collect into kotei. Any non-digit after a digit ends the scan with
			// false. So "AB１2" gives kotei "AB" and hendou "12", "A1B" fails, and an empty value
			// gives true with both parts empty.
			for (int n = 0; n < vle.Length; n++)
			{
				string VA1 = vle.Substring(n, 1);
				if ((char.Parse(VA1) >= '0' && char.Parse(VA1) <= '9')
					|| (char.Parse(VA1) >= '０' && char.Parse(VA1) <= '９'))
				{
					// 変動文字設定
					hendou += VA1;
				}
				else
				{
					if (hendou.Length > 0)
					{
						jikan = true;
						break;	// 抜ける
					}

					// 固定文字設定
					kotei += VA1;
				}
			}

			if (jikan)
			{
				return false;
			}

			// 数字が全角の場合は半角に変換する
			hendou = (String)Strings.StrConv(hendou, VbStrConv.Narrow, 0);

			return true;
		}



		// アイテム表示文字列の取得
		public static string getPatternDefine(
			int row, DataTable dtData)
		{
			string define = "";

			// Out-of-range or detached rows give an empty string, as in existPatternDefine.
			if (row >= dtData.Rows.Count)
			{
				return define;
			}

			if (dtData.Rows[row].RowState == DataRowState.Detached)
			{
				return define;
			}

			int iKata = getKataValue(dtData.Rows[row][COL_DATA_TYPE].ToString());

			string start = dtData.Rows[row][COL_DATA_START].ToString();
			string end = dtData.Rows[row][COL_DATA_END].ToString();
			string step = dtData.Rows[row][COL_DATA_STEP].ToString();
			string unit = dtData.Rows[row][COL_DATA_UNIT].ToString();
			string pattern = dtData.Rows[row][COL_DATA_PATTERN].ToString();

			string disp = dtData.Rows[row][COL_DATA_PATTERN_DISPLAY].ToString();

			// A pattern list shows the row's アイテム text; otherwise a full range shows as start～end,
			// such as "A01～A10", and anything else gives an empty string.
			if (pattern != "")
			{
				define = disp;
			}
			else if ((start != "" && end != "" && step != ""
					&& (iKata == KATA_TEXT || iKata == KATA_SUCHI))
				|| (start != "" && end != "" && step != "" && unit != "" && iKata == KATA_DATE))
			{
				define = start + "～" + end;
			}

			return define;
		}

		// 値が入力されていない列を返す
		private static bool checkItemNotNull(string sPattern)
		{
			bool ret = true;

			// 改行コードを統一
			string vw1 = sPattern.Replace("\r\n", "\n");

			// 改行コードを削除する
			string[] vw2 = vw1.Split('\n');
			// Any empty line fails, as in "A\n\nB" or "A\r\n" with its trailing newline; a lone \r
			// is not treated as a line break.
			foreach (string list in vw2)
			{
				if (list == "")
				{
					ret = false;
					break;
				}
			}
			return ret;
		}

		// ﾊﾟﾀｰﾝチェック
		private static bool checkPattern(int rowCount, int iKata, DataTable dtData, ref List<errMsg> realErrorMessage)
		{
			string message = "";

			// 改行コードを統一
			string vw1 = dtData.Rows[rowCount][COL_DATA_PATTERN].ToString().Replace("\r\n", "\n");

			// 改行コードを削除する
			string[] vw2 = vw1.Split('\n');
			// Each line is one item, checked against the row's type group for parsing, length and,
			// for dates, format. Errors are recorded per item, so one bad item can add several
			// messages, and the method returns true either way.
			for (int i = 0; i < vw2.Length; i++)
			{
				DataTable kataTable = new DataTable();
				// The type table is rebuilt for each item and is used only for the message text of
				// checkKata.
				kataTable = setKataTable(kataTable);

				// データタイプチェック
				if (checkKata(rowCount, iKata, vw2[i], COL_DATA_PATTERN_DISPLAY, dtData, kataTable, out message) == false)
				{
					displayErrorMessage(rowCount, message, dtData, ERR_ITEM, ref realErrorMessage);
				}

				// 桁数チェック
				if (checkKeta(rowCount, iKata, vw2[i], COL_DATA_PATTERN_DISPLAY, dtData, out message) == false)
				{
					displayErrorMessage(rowCount, message, dtData, plaCom.ERR_ITEM, ref realErrorMessage);
				}

				// フォーマットチェック
				if (iKata == KATA_DATE)
				{
					if (checkdateFormat(rowCount, vw2[i], COL_DATA_PATTERN_DISPLAY, dtData, out message) == false)
					{
						displayErrorMessage(rowCount, message, dtData, plaCom.ERR_ITEM, ref realErrorMessage);
					}
				}
			}

			return true;
		}

	}
}
