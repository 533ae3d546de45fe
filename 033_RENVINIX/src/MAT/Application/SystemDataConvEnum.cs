namespace MAT.Application
{
    /// <summary>
    /// The values are not consecutive, since the steps between them are left open.
    /// </summary>
    public enum WizPnl
    {
        TOP = 0,                  //トップ
        LOAD_FOLDA = 0 + 2,       //フォルダ読込
        SELECT_TARGET = 2 + 2,    //出力対象選択
        MOUNT_CARD = 4 + 2,       //カードセット
        READ_CSV = 6 + 3,         //CSV読込
        READY = 9 + 1,            //変換準備
        CONVERT = 10 + 1,         //変換作業中
        RESULT1 = 11 + 1,         //変換結果
        RESULT2 = 12 + 1,         //変換結果
    }

    public enum lOG
    {
        Scenario = 0,
        SCRIPT,     //装置データ記述 SI#308,309
        Converted,  //変換結果報告書 SI#312
        EVENTS,     //変換ログ SI#318
    }

    /// <summary>
    /// 振り分けに使用する判断項目
    /// </summary>
    public enum ConvRange : int
    {
        ALL = 0,            //全番号
        SYSTEM = 1,         //SPEEDDIALING, DIGITCONVERT 以外
        STA = 2,            //SPEEDDIALING
        NUMPLAN = 3,        //NUMERIC PLAN
        SPEEDDIALING = 4,   //SPEEDDIALING
        DIGITCONV = 5,      //DIGITCONVERT
        LCR = 6,            //LCR
        KEY_ASSIGNMENT = 7, //KEYASGN
    }

    public enum ERRNO
    {
        /// <summary>
        /// OK is -1, so 0 (NG) is the default value of an unset ERRNO.
        /// </summary>
        OK = -1,
        NG = 0,

        //ボタン押下
        LOAD_PATH_NONE = 1,     // ファイルパスが無い
        OUTPUT_CANCEL = 2,      // 変換結果レポートを作成しない
        DATA_REGISTERED = 3,    // データ重複
        FOLDER_NONE = 4,        // 変換対象を含む親フォルダ無し
        /// <summary>
        /// CMD_CHECK_NONE has the same value as DATA_REGISTERED, so a comparison or switch cannot
        /// tell the two apart.
        /// </summary>
        CMD_CHECK_NONE = 3,     // 出力対象外
        CSV_READ_CANCEL = 8,    // データ読込中止

        CONV_CANCEL = 9,        //変換中止
        FILE_OPEN_ERR = 10,     //ファイル存在不正
        FILE_READ_ERR = 7,      //ファイル形式不正
        CONV_FILE_NONE = 5,     //変換時入力ファイルなし
        CONV_DATA_NONE = 11,    // 変換データ０(ペア無)
    }

    /// <summary>
    /// The values run from 0 in declaration order, so inserting a member in the middle renumbers
    /// every member after it.
    /// </summary>
    public enum EventLogState
    {
        DATA_FORMAT_ERR = 0,  //比較対象データのフォーマット不正
        FILE_OPEN_ERR,        //指定ファイルが存在しない
        FILE_READ_ERR,        //ファイルはオープンできるが、中身のデータが変（フォーマット不正）
        CONV_UN_NECESSARY,    //変換データ出力不要
        NOT_WRITE,            //ファイル書き込み失敗
        CONV_FAILURE,         //変換データ不正（CM#001001 291～： 2943不正サイト番号）
        CONV_CANCEL,          //変換中止
        ETC,                  //その他
        CONV_FILE_NONE,       //変換に必要な入力ファイルが見つからない場合
        DATA_REGISTERED,      //データ重複
        CONV_DATA_NONE,       //変換データ０(ペア無)
    };

    public enum Ptn
    {                                              
        MANUAL_CONVERSION = -3, //手動調整 <1190 FD291>
        CONV_UN_NECESSARY = -2, //処理対象なし
        THROUGH = 0,            //変換前ＣＭコマンドペアの変換後ＣＭコマンドペアへのスルー
        DEL = 1,                //削除
        EXCUTE = 2,             //変換データ取得処理へ遷移 <1190 SD501,515>
        COMBINE = 3,            //CELLUAR変換
        CODECOMBINE = 4,        //個別対応
        CONVERSION = 5,         //ペア間の変換
        NOT_SET = -1            //未設定
    }

    /// <summary>
    /// Conversion pattern of SystemDataConv.xml (conv ptn "0".."4" are cast to it, as the older Ptn codes):
    /// NONE passes the line through, RMODULE drops it, EXCUTE converts it, COMBINE_R and EXCUTE_R join lines.
    /// </summary>
    public enum COMBINE
    {
        NONE = 0,
        RMODULE = 1,
        EXCUTE = 2,
        COMBINE_R = 3,
        EXCUTE_R = 4,
        COMBINE = 5,
    }

    /// <summary>
    /// Range kinds of SystemDataRange.xml (dt kind attribute): ALL lists every command code,
    /// APNAME is the group that holds the AP names (7699).
    /// </summary>
    public enum RANGE
    {
        ALL = 0,
        APNAME = 2,
    }
}
