using System;
using System.Windows.Forms;


namespace MAT.Application
{
    /// <summary>
    /// データクラス
    /// </summary>
    public class XMLData
    {
        #region データ
        /// <summary>
        /// キー
        /// </summary>
        public string Key;
        /// <summary>
        /// コントロール
        /// </summary>
        public Control Ctl;
        /// <summary>
        /// データ型式
        /// </summary>
        public string Type;
        /// <summary>
        /// 型式
        /// </summary>
        public string initType;

        public string[] subCtlType = new string[2];
        public int[] subHeight = new int[2];
        public int[] subWidth = new int[2];
        public string[] subCtlTxt = new string[2];
        public string[] subCtlPos = new string[2];
        public string[] subAlign = new string[2];
        public string[] subFs = new string[2];
        public string[] subFn = new string[2];
        public string[] subFc = new string[2];
        /// <summary>
        /// バージョン最小値
        /// </summary>
        public string vermin;
        /// <summary>
        /// バージョン最大値
        /// </summary>
        public string vermax;
        /// <summary>
        /// 部分コード文字列最小長さ
        /// </summary>
        public int Lenmin;
        /// <summary>
        /// 部分コード文字列最大長さ
        /// </summary>
        public int Lenmax;
        /// <summary>
        /// 部分コード文字列固定長さ長さ
        /// </summary>
        public int Lenfix;
        /// <summary>
        /// デフォルト値
        /// </summary>
        public string Def;
        /// <summary>
        /// 前回値
        /// </summary>
        public string Rec;
        /// <summary>
        /// ミニタイプ
        /// </summary>
        public string minitType;
        public string mDef;
        /// <summary>
        /// 入力タイプ
        /// </summary>
        public int InpuType;
        /// <summary>
        /// ファンクションボタン番号
        /// </summary>
        public int fid;
        public string CtlKey;
        public string CtlType;
        public int Height;
        public int Width;
        public string Align;
        public string Fn;
        public string Fs;
        public string Fc;
        public int col;
        public int cols;
        public string col_st;
        public int col_Type;
        public string Cap;
        public string col_Align;
        private int count;
        public int ItemCnt
        {
            // count starts at 1 for the built-in first item, so ItemCnt is the number of items
            // added after it.
            get { return count-1; }
        }
        
        public Myitem[] items = new Myitem[1];

        /// <summary>
        /// itemを追加する
        /// </summary>
        /// <param name="item">追加するデータ値</param>
        public void Additem(Myitem item)
        {
            // Additem grows the array by one slot and stores the given item; AddNew
            // both grows and fills.
            System.Array.Resize(ref items, count + 1);
            items[count] = item;
            count += 1;
        }

        /// <summary>
        /// 領域を追加する
        /// </summary>
        public void AddNew()
        {
            // Grows by exactly one slot and fills it, keeping the array length equal to count.
            System.Array.Resize(ref items, count + 1);
            items[count] = new Myitem();
            count += 1;
        }

        /// <summary>
        /// 内部データ
        /// </summary>
        public class Myitem
        {
            /// <summary>
            /// 型式
            /// </summary>
            public string initType;

            /// <summary>
            /// 値
            /// </summary>
            public string Val;
            /// <summary>
            /// 表示名称
            /// </summary>
            public string Lng;
            /// <summary>
            /// バージョン最小値
            /// </summary>
            public string vermin;
            /// <summary>
            /// バージョン最大値
            /// </summary>
            public string vermax;
            /// <summary>
            /// 数値のMin
            /// </summary>
            public int Rngmin;
            /// <summary>
            /// 数値のMax
            /// </summary>
            public int Rngmax;
            /// <summary>
            /// 日付数のMin
            /// </summary>
            public int Rngdmin;
            /// <summary>
            /// 日付のMax
            /// </summary>
            public int Rngdmax;
            /// <summary>
            /// 日付固定桁
            /// </summary>
            public int dfix;
            public string img;
            public Myitem()
            {
                img = "";
                Val = "";
                Lng = "";
                initType = "";
                vermin = "";
                vermax = "";
                Rngmin = 0;
                Rngmax = 0;
                Rngdmin = 0;
                Rngdmax = 0;
            }


        }
        #endregion

        /// <summary>
        /// The object always holds one default item at index 0.
        /// </summary>
        public XMLData()
        { count = 1;
        items[0] = new Myitem();
        Key = "";
        Ctl = null;
        Type = "";
        InpuType = -1;
        Def = "";
        Rec = "";
        fid = 0;
        CtlKey = "";
        CtlType = "";
        Height = 30;
        Width = 100;
        col_Align = "";
        Fn = "";
        Fs = "";
        Fc = "";

        Lenmin = 0;
        Lenmax = 0;
        Lenfix = 0;
        vermin = "";
        vermax = "";
        // Both sub-control slots start at 30 high and 100 wide with position "-1".
        for (int i = 0; i < 2; i++)
        {
            subCtlType[i] = "";
            subHeight[i] = 30;
            subWidth[i] = 100;
            subCtlTxt[i] = "";
            subCtlPos[i] = "-1";
            subAlign[i] = "";
            subFs[i] = "";
            subFn[i] = "";
            subFc[i] = "";
        }
        col_Align = "0";
        col_Type = 1;
        col_st = "1";
        }


    }
}
