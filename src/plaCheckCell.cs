/*
 * Turns a stored string into the bool that the check box draws. Exactly "True" gives true, and any
 * other string, including "true" or "", gives false. Values that are not strings pass through
 * unchanged.
 */
using System;
using System.Windows.Forms;

namespace PlaData
{
    //--
    //-- チェックボックスセル
    //-- 文字列("True"/"False")の値を、セル自身で bool にして見せる。
    //-- （Mono の DataGridViewCheckBoxCell は、値が bool でないとチェックを描かず、切り替えもできないため）
    //--
    public class plaCheckCell : DataGridViewCheckBoxCell
    {
        protected override object GetValue(int rowIndex)
        {
            object value = base.GetValue(rowIndex);
            if (value is string)
            {
                return (string)value == "True";
            }
            return value;
        }
    }
}
