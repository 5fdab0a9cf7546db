namespace PlaData
{
    //--
    //-- 定義エラー情報クラス
    //--
    public class errMsg
    {
        public string rowNo;        // 行番号（1から）
        public string colNm;        // 列名
        public string item;         // 指定値
        public int errno;           // エラー番号
        public string message;      // エラーメッセージ
    }
}
