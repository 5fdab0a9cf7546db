/*
 * A two-choice confirmation built on Fchoice: the first button gives Mode 1, the second gives Mode
 * 2.
 */
namespace PlaData
{
    //--
    //-- 指定値画面 終了確認画面クラス
    //-- Mode 1:変更を反映して閉じる 2:変更を破棄して閉じる
    //--
    public class Fitemck : Fchoice
    {
        public Fitemck()
            : base("確認", "指定値が変更されています。変更を反映しますか？", "反映して閉じる", "破棄して閉じる")
        {
            Name = "Fitemck";
        }
    }
}
