/*
 * A three-way clear picker built on Fchoice, whose buttons give Mode 1, 2 or 3.
 */
namespace PlaData
{
    //--
    //-- クリア選択画面クラス
    //-- Mode 1:アイテム 2:範囲 3:アイテム/範囲
    //--
    public class Fclear : Fchoice
    {
        public Fclear()
            : base("全クリア", "全ての行から、クリアする指定値を選んで下さい。", "アイテム", "範囲", "アイテム/範囲")
        {
            Name = "Fclear";
        }
    }
}
