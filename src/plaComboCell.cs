/*
 * Maps between a combo cell's stored values and its display strings by searching the bound
 * DataTable itself. GetFormattedValue asks the base class first and falls back to the table only
 * when the result equals the raw value. ParseFormattedValue looks up the typed display text and
 * returns that row's value, falling back to the base class when nothing matches. Both lookups go
 * through S_findRow, a linear scan that compares strings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace PlaData
{
    //--
    //-- コンボボックスセル
    //-- 一覧(DataTable)の表示文字列と値を、セル自身で変換する。
    //-- （Mono の DataGridViewComboBoxCell は、値のまま表示し、選んだ表示文字列のまま値にしようとするため）
    //--
    public class plaComboCell : DataGridViewComboBoxCell
    {
        // 値 → 表示文字列
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            object formatted = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            // 表示文字列にならず値のまま返った時だけ、一覧から引く
            if (Convert.ToString(formatted) == Convert.ToString(value))
            {
                // Example: if the base returns "2" for the value "2", the row whose ValueMember is
                // "2" supplies its DisplayMember text instead. With no such row, "2" is shown as
                // it is.
                DataRow dr = S_findRow(ValueMember, Convert.ToString(value));
                if (dr != null)
                {
                    return dr[DisplayMember];
                }
            }
            return formatted;
        }

        // 表示文字列 → 値
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            DataRow dr = S_findRow(DisplayMember, Convert.ToString(formattedValue));
            if (dr != null)
            {
                return dr[ValueMember];
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        /// <summary>
        /// Returns the first match, so duplicate values or display strings resolve to the earliest
        /// row. DBNull compares as "", so empty text can match a row with a null value. Returns
        /// null when DataSource is not a DataTable or no row matches.
        /// </summary>
        private DataRow S_findRow(string member, string text)
        {
            DataTable dt = DataSource as DataTable;
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr[member].ToString() == text)
                    {
                        return dr;
                    }
                }
            }
            return null;
        }
    }
}
