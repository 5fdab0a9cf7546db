/*
 * Steers current-cell moves so that Mono's handling of the empty new row in a bound grid does not
 * lose or commit rows. The overrides share flags. OnUserAddedRow remembers the clicked column,
 * BeginEdit stores the starting text, and OnCellValidating sets newRowChanged when the text
 * differs. OnCellEndEdit commits a changed row through the CurrencyManager and sets newRowEnded,
 * so the next SetCurrentCellAddressCore refuses the jump and cancels an untouched row. When
 * S_getManager returns null, every override just calls the base class.
 */
using System;
using System.Windows.Forms;

namespace PlaData
{
    //--
    //-- 定義入力グリッド
    //-- Mono で、データに結び付いたグリッドの空の最終行に入力できるようにする。
    //-- （Mono の DataGridView は、新しい行の編集が終わると現在のセルを空の行へ動かし、
    //--   その途中で入力した行を捨てたり、空の行を確定したりするため。.NET では何もしない）
    //-- また Mono で、見える列が幅に収まる時は、セルを移っても横に送らせない。
    //--
    public class plaGrid : DataGridView
    {
        private bool newRowChanged = false;  // 新しい行のセルが変更された
        private string beginValue = "";      // 新しい行のセルの、編集を始めた時の表示値
        private bool newRowEnded = false;    // 新しい行の編集が終わり、Mono が空の行へ移ろうとしている
        /// <summary>
        /// A counter rather than a bool, so a move started inside another move sees a value above
        /// zero. The finally block keeps it balanced even if the base call throws.
        /// </summary>
        private int moving = 0;              // 現在のセルの移動中（入れ子の移動を見分ける）
        /// <summary>
        /// -1 means none; it is set only while base.OnUserAddedRow runs and is cleared right after
        /// it.
        /// </summary>
        private int addColumn = -1;          // 追加する行へ入る列

        // Mono で、データに結び付いている時だけ、その CurrencyManager を返す
        private CurrencyManager S_getManager()
        {
            if (Type.GetType("Mono.Runtime") == null || DataSource == null)
            {
                return null;
            }
            return (CurrencyManager)BindingContext[DataSource, DataMember];
        }

        // データにまだ確定していない、追加中の行か
        private bool S_isAddingRow(int row)
        {
            CurrencyManager cm = S_getManager();
            // True only for the grid's new-row line while the bound list already counts a row at
            // that index, meaning a row has been added to the list but not yet committed.
            return cm != null && row == NewRowIndex && row < cm.Count;
        }

        // 空の行を消す前に、現在のセルをそこから外す
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (S_getManager() != null)
            {
                newRowChanged = false;
                if (CurrentCell != null && CurrentCell.RowIndex == NewRowIndex)
                {
                    // 上に行が無い時は外れるだけなので、追加した行へ同じ列で入れるよう列を覚える
                    addColumn = CurrentCell.ColumnIndex;
                    // With NewRowIndex 3 the cell moves to row 2 in the same column. With
                    // NewRowIndex 0 both indexes become -1, which leaves no current cell.
                    // validateCurrentCell is false, so this move runs no validation.
                    base.SetCurrentCellAddressCore(NewRowIndex > 0 ? addColumn : -1, NewRowIndex - 1, true, false, false);
                }
            }
            base.OnUserAddedRow(e);
            addColumn = -1;
        }

        // 新しい行のセルの、編集を始めた時の表示値を覚える（Mono のコンボは最初の項目を選んで始まる）
        public override bool BeginEdit(bool selectAll)
        {
            bool begun = base.BeginEdit(selectAll);
            if (begun && S_isAddingRow(CurrentCell.RowIndex))
            {
                // Stored only for the pending row. OnCellValidating compares against it, so
                // leaving the combo's preselected first item unchanged does not count as a change.
                beginValue = Convert.ToString(CurrentCell.EditedFormattedValue);
            }
            return begun;
        }

        // 新しい行のセルが変更されたかを覚える
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            if (S_isAddingRow(e.RowIndex) && Convert.ToString(this[e.ColumnIndex, e.RowIndex].EditedFormattedValue) != beginValue)
            {
                newRowChanged = true;
            }
            base.OnCellValidating(e);
        }

        // 変更された新しい行はここで確定する
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (S_isAddingRow(e.RowIndex))
            {
                CurrencyManager cm = S_getManager();
                if (newRowChanged)
                {
                    cm.EndCurrentEdit();
                    // Mono は確定した行をもう一度追加してくるので、その行を消す
                    if (Rows.Count > cm.Count)
                    {
                        // Switching AllowUserToAddRows off first takes away the empty new row, so
                        // the last row is the duplicate; switching it back on restores the empty
                        // row.
                        AllowUserToAddRows = false;
                        Rows.RemoveAt(Rows.Count - 1);
                        AllowUserToAddRows = true;
                    }
                }
                // Set whether or not the row changed, so the very next current-cell move is the
                // one that gets refused.
                newRowEnded = true;
            }
            base.OnCellEndEdit(e);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            CurrencyManager cm = S_getManager();
            if (cm == null)
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }

            // 新しい行の編集が終わった後、Mono が空の行へ移るのは断る
            if (newRowEnded)
            {
                newRowEnded = false;
                if (!newRowChanged)
                {
                    // 何も入力されていない行は、そこから外れてから取り消す
                    // （ほかの行へ移ると、その位置の変更で行が確定してしまう）
                    base.SetCurrentCellAddressCore(-1, -1, true, false, false);
                    // The current cell was cleared just above without validation, so this cancel
                    // drops the untouched pending row from the list.
                    cm.CancelCurrentEdit();
                }
                return false;
            }

            // 追加した行へは、クリックされた列で入る
            if (addColumn >= 0 && rowIndex >= 0)
            {
                columnIndex = addColumn;
                addColumn = -1;
            }

            // 入れ子の移動で空の行へ入るのは断る（入ると行の追加がやり直される）
            if (moving > 0 && rowIndex >= cm.Count)
            {
                // moving above zero means this call came from inside another
                // SetCurrentCellAddressCore, and a row index at or past cm.Count is the empty row.
                // With 5 bound rows, for example, a nested move to row 5 is refused.
                return false;
            }

            // 追加中の行の編集は、ほかへ移る前に終える
            if (IsCurrentCellInEditMode && S_isAddingRow(CurrentCell.RowIndex) && !EndEdit())
            {
                // EndEdit returns false when validation cancels it, and then the move is refused
                // and the cell stays in edit.
                return false;
            }

            // Mono は行が変わると、隠れた列の幅も数えて横へ送るため、横スクロールバーが無い時は送り先を 0 に留める
            if (!HorizontalScrollBar.Visible)
            {
                // Changed only while the bar is hidden, so real scrolling still works when the
                // columns overflow.
                HorizontalScrollBar.Maximum = 0;
            }

            moving++;
            try
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            finally
            {
                moving--;
            }
        }
    }
}
