namespace NORREVO
{
    /// <summary>
    /// このクラスは、定数クラスです
    /// </summary>
    public static class Constants
    {
        #region 定数
        /// <summary>
        /// OMP最大Unit番号
        /// </summary>
        public const int MAX_UNIT_NO = 50;

        /// <summary>
        /// OMP最大Slot番号
        /// </summary>
        public const int MAX_SLOT_NO = 18;

        /// <summary>
        /// OMP最大Port番号
        /// </summary>
        public const int MAX_CKT_NO = 32;

        /// <summary>
        /// OMP最大Trunk番号
        /// </summary>
        public const int MAX_TRK_NO = 511;

        /// <summary>
        /// 最大ダイアル数
        /// </summary>
        public const int MAX_DSS = 31;

        /// <summary>
        /// 最大ATT CONコード番号
        /// </summary>
        public const int MAX_ATTCON = 7;

        /// <summary>
        /// 最大SIP Convertion番号
        /// </summary>
        public const int MAX_SIP_CONV_NO = 127;

        /// <summary>
        /// 最大WLAND BS番号
        /// </summary>
        public const int MAX_WLAN_BS_NO = 127;

        /// <summary>
        /// 最大BS番号
        /// </summary>
        public const int MAX_BS_NO = 255;
        /// <summary>
        /// 最大BS番号(2015/8/31時点でのシステムで使用可能数)
        /// </summary>
        public const int MAX_BS_NO_R82 = 127;

        /// <summary>
        /// 最大ID番号
        /// </summary>
        public const int MAX_IDSENDER = 3;

        /// <summary>
        /// 最大PBR番号
        /// </summary>
        public const int MAX_PBR = 15;

        /// <summary>
        /// 最大発着信制限番号
        /// </summary>
        public const int MAX_TAS = 63;

        /// <summary>
        /// 最大課金要求番号
        /// </summary>
        public const int MAX_CLUD = 63;

        /// <summary>
        /// 最大発信規制パターン番号
        /// </summary>
        public const int MAX_EEI = 31;

        /// <summary>
        /// 最大発着信規制番号
        /// </summary>
        public const int MAX_EKI = 63;

        /// <summary>
        /// 最大DAT番号
        /// </summary>
        public const int MAX_DAT = 127;

        /// <summary>
        /// 最大追加発信特番
        /// </summary>
        public const int MAX_ADDON = 31;

        /// <summary>
        /// 最大着信転送番号
        /// </summary>
        public const int MAX_ROUTE_NO = 63;

        /// <summary>
        /// D-CHINK最大番号
        /// </summary>
        public const int MAX_DCH_NO = 31;

        /// <summary>
        /// トランクカード最大番号
        /// </summary>
        public const int MAX_TRUNK_CARD_NO = 127;

        /// <summary>
        /// スタティックルーティング最大ポイントコード
        /// </summary>
        public const int MAX_POINT_CODE = 16367;

        /// <summary>
        /// スタティックルーティング最小ポイントコード
        /// </summary>
        public const int MIN_POINT_COCE = 1;

        /// <summary>
        /// スタティックルーティング最大CCH番号
        /// </summary>
        public const int MAX_CCH_NO = 15;

        /// <summary>
        /// 最大CIC番号
        /// </summary>
        public const int MAX_CIC_NO = 127;

        /// <summary>
        /// 最小CIC番号
        /// </summary>
        public const int MIN_CIC_NO = 1;

        /// <summary>
        /// CMバーチャルポート番号 (1001)
        /// </summary>
        public const int MAX_VIRTUAL_PORT_CM1001 = 1535;

        /// <summary>
        /// CMバーチャルポート番号 (1002)
        /// </summary>
        public const int MAX_VIRTUAL_PORT_CM1002 = 511;

        /// <summary>
        /// CMバーチャルポート番号 (1003)
        /// </summary>
        public const int MAX_VIRTUAL_PORT_CM1003 = 127;

        /// <summary>
        /// CMバーチャルポート番号 (1004)
        /// </summary>
        public const int MAX_VIRTUAL_PORT_CM1004 = 1023;

        /// <summary>
        /// CMバーチャルポート番号 (1004_R6)
        /// </summary>
        public const int MAX_VIRTUAL_PORT_CM1004_R6 = 511;

        /// <summary>
        /// CMバーチャルポート番号 (11)
        /// </summary>
        public const int MAX_VIRTUAL_PORT_CM11 = 999;

        /// <summary>
        /// マルチテナント MAX 数
        /// </summary>
        public const int MAX_TENANT = 63;


        /// <summary>
        /// Dual-CPU maxUnitId
        /// </summary>
        public const int MAX_DUALCPU_UNIT = 50;

          
        /// <summary>
        /// ヘッダ部の１ブロック目開始位置
        /// </summary>
        public const int ZERO_1ST_POSITION = 0;

        /// <summary>
        /// ヘッダ部の１ブロック目の長さ
        /// </summary>
        public const int ZERO_1ST_LENGTH = 3;

        /// <summary>
        /// ヘッダ部の2ブロック目開始位置
        /// </summary>
        public const int ZERO_2ND_POSITION = 35;

        /// <summary>
        /// ヘッダ部の2ブロック目の長さ
        /// </summary>
        public const int ZERO_2ND_LENGTH = 1;

        /// <summary>
        /// ヘッダ部の３ブロック目開始位置
        /// </summary>
        public const int ZERO_3RD_POSITION = 56;

        /// <summary>
        /// ヘッダ部の３ブロック目の長さ
        /// </summary>
        public const int ZERO_3RD_LENGTH = 3;
        
        /// <summary>
        /// プログラム名記録開始位置
        /// </summary>
        public const int OFFICE_POSITION = 3;

        /// <summary>
        /// プログラム名記録長さ
        /// </summary>
        public const int OFFICE_LENGTH = 32;

        /// <summary>
        /// 年月日情報の開始位置
        /// </summary>
        public const int DATE_POSITION = 36;

        /// <summary>
        /// 年月日情報の長さ
        /// </summary>
        public const int DATE_LENGTH = 20;

        /// <summary>
        /// エリアの数の開始位置
        /// </summary>
        public const int NUM_OF_AREA_POSITION = 59;

        /// <summary>
        /// エリアの数の長さ
        /// </summary>
        public const int NUM_OF_AREA_LENGTH = 1;

        /// <summary>
        /// エリア番号開始位置（最初の）
        /// </summary>
        public const int FIRST_AREA_NO_POSITION = 60;

        /// <summary>
        /// エリア番号の長さ
        /// </summary>
        public const int AREANO_LENGTH = 1;

        /// <summary>
        /// エリアのデータ境界情報の開始位置（最初の）
        /// </summary>
        public const int FIRST_AREA_DATA_LENGTH_POSITION = 61;

        /// <summary>
        /// エリアのデータ境界情報の長さ
        /// </summary>
        public const int AREA_DATA_LENGTH = 6;

        /// <summary>
        /// エリアのコメント情報の長さ
        /// </summary>
        public const int AREA_COMMENT_LENGTH = 7;

        /// <summary>
        /// ファイルデータ部の先頭位置
        /// </summary>
        public const int FILE_HEADER_BYTES = 64;



        /// <summary>
        /// 全エリアのstr
        /// </summary>
        public const string AllAreaMemberStr = "1,2,3,4,80,81";

        /// <summary>
        /// ファイルデータ部末尾マークの数
        /// </summary>
        public const int	ENDMARK_LENGTH = 5;

        /// <summary>
        /// ファイルデータ部末尾のマルチテナント対応後のマーク
        /// </summary>
        public static byte[] END_MARK
        {
            // A new array is built on every read, so a caller can change the bytes it gets without
            // affecting any other caller.
            get
            {   
                // ENDMARK_LENGTH分のbyteを定義
                byte[] bEnd = new byte[ENDMARK_LENGTH];
                // MAX_BS_NO is 255, so each of the first three bytes is 0xFF. The assignment
                // compiles only because the constant fits in a byte; a value above 255 would stop
                // the build.
                bEnd[0]=NORREVO.Constants.MAX_BS_NO;
                bEnd[1]=NORREVO.Constants.MAX_BS_NO;
                bEnd[2]=NORREVO.Constants.MAX_BS_NO;
                // The mark is always ENDMARK_LENGTH (5) bytes: 255, 255, 255, 0, 0.
                bEnd[3]=0;
                bEnd[4]=0;
                return bEnd;
            }
        }
        #endregion

    }
}
