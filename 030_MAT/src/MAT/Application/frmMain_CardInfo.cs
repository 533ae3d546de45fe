/*
 * Holds the plain data types shared by the main form. CardData and CmdType are field-only records.
 * CardDetail keeps one card's state in fixed slots: 32 port slots, 4 ISDN slots and 4 alarm slots,
 * plus an integer-keyed dictionary of extra values. Its getters return an empty string for indexes
 * or keys that are not present. BSItems holds the eleven flags edited by frmDisplayItems.
 * BSITEMBIT gives each of those items its own bit. GridComparer orders DataGridView rows cell by
 * cell.
 */
using System;using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MAT.Application
{
    ///<summarry>
    ///
    /// ・カード情報登録　データ定義
    /// 
    ///</summarry>
    public class CardData
    {
        #region "カード情報登録　データ定義"
        public string id;
        public string name;
        public string type;
        public string cmddata;
        public string cssclass;
        #endregion
    }

    public class CmdType
    {
        #region "コマンド設定情報登録　データ定義"

        public string cardtype;
        public string cmddata;
        public string cssclass;
        #endregion
    }

    #region "データ定義"
    public class CardDetail
    {
        private bool live = false;

        private bool dchLink_disp_f = false;

        /// <summary>
        /// Entries start as null until Clear fills them with empty strings, so a getter called
        /// before Clear can return null.
        /// </summary>
        private string[] PortData = new string[32];
        private string[] IsdnData = new string[4];
        private string[] AlarmData = new string[4];
        /// <summary>
        /// Maps an integer key to a display value; filled through SetColValue and emptied only by
        /// Clear.
        /// </summary>
        private Dictionary<int, string> DataCol = new Dictionary<int, string>();

        public int _isdnsync = 0;

        public string _packagename = "";

        public string _cm050 = "";

        /// <summary>
        /// カードの型番情報
        /// </summary>
        public string _type = "";
        /// <summary>
        /// 表示・非表示フラグ
        /// true：表示
        /// false：非表示
        /// </summary>
        public bool Live
        {
            get { return live; }
            set { live = value; }
        }

        /// <summary>
        /// dチャンネルリンク状態表示・非表示フラグ
        /// true：表示
        /// false：非表示
        /// </summary>
        public bool DchLink_disp_f
        {
            get { return dchLink_disp_f; }
            set { dchLink_disp_f = value; }
        }

        /// <summary>
        /// Resets every slot to an empty string, clears both flags and empties the dictionary, so
        /// afterwards every getter returns an empty string.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < 32; i++)
            {
                this.PortData[i] = "";
            }
            for (int i = 0; i < 4; i++)
            {
                this.IsdnData[i] = "";
            }
            for (int i = 0; i < 4; i++)
            {
                this.AlarmData[i] = "";
            }
            this.live = false;
            this.dchLink_disp_f = false;
            this.DataCol.Clear();
            this._isdnsync = 0;
            this._packagename = "";
            this._cm050 = "";
        }
        #region "ポート部データセット"
        /// <summary>
        /// Only the upper bound is checked, so callers must pass a number of 0 or more; CktNo 32 or
        /// higher is dropped silently.
        /// </summary>
        public void SetPortData(string Value, int CktNo)
        {
            if (this.PortData.Length > CktNo)
            {
                this.PortData[CktNo] = Value;
            }
        }
        #endregion
        #region "ポート部データ取得"
        /// <summary>
        /// An index past the end returns an empty string, for example CktNo 40 returns "".
        /// </summary>
        public string GetPortData(int CktNo)
        {
            if (this.PortData.Length > CktNo)
            {
                return this.PortData[CktNo];
            }
            else
            {
                return "";
            }
        }
        #endregion
        #region "ISDN部データセット"
        /// <summary>
        /// Valid TRKLinkNo values are 0 to 3; a value of 4 or more is ignored.
        /// </summary>
        public void SetIsdnData(string Value, int TRKLinkNo)
        {
            if (this.IsdnData.Length > TRKLinkNo)
            {
                this.IsdnData[TRKLinkNo] = Value;
            }
        }
        #endregion
        #region "ISDN部データ取得"
        public string GetIsdnData(int TRKLinkNo)
        {
            if (this.IsdnData.Length > TRKLinkNo)
            {
                return this.IsdnData[TRKLinkNo];
            }
            else
            {
                return "";
            }
        }
        #endregion
        #region "アラーム部データセット"
        /// <summary>
        /// Valid ChNo values are 0 to 3; a value of 4 or more is ignored.
        /// </summary>
        public void SetAlarmData(string Value, int ChNo)
        {
            if (this.AlarmData.Length > ChNo)
            {
                this.AlarmData[ChNo] = Value;
            }
        }
        #endregion
        #region "アラーム部データ取得"
        public string GetAlarmData(int ChNo)
        {
            if (this.AlarmData.Length > ChNo)
            {
                return this.AlarmData[ChNo];
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region "情報部データセット"
        /// <summary>
        /// The first value stored under a key wins: SetColValue(5,"A") followed by
        /// SetColValue(5,"B") keeps "A". Only Clear allows the key to be reused.
        /// </summary>
        public void SetColValue(int Key, string Value)
        {
            if (!this.DataCol.ContainsKey(Key))
            {
                this.DataCol.Add(Key, Value);
            }
        }
        #endregion

        #region "情報部データ取得"
        public string GetColValue(int Key)
        {
            if (this.DataCol.ContainsKey(Key))
            {
                return this.DataCol[Key];
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region "情報部キー取得"
        /// <summary>
        /// Does a linear reverse lookup with ordinal string equality and returns -1 when no value
        /// matches; if several keys share the value, Dictionary enumeration order decides which key
        /// is returned.
        /// </summary>
        public int GetColKey(string Value)
        {
            foreach (KeyValuePair<int, string> kp in this.DataCol)
            {
                if (kp.Value == Value)
                {
                    return kp.Key;
                }
            }
            return -1;
        }
        #endregion

        #region "その他情報値リスト取得"
        /// <summary>
        /// Returns a new list, so changing it does not affect the stored values.
        /// </summary>
        public List<string> GetDataValueList()
        {
            List<string> LstData = new List<string>();
            var lstDataVal = this.DataCol.Values;
            foreach (var Value in lstDataVal)
            {
                LstData.Add(Value);
            }
            return LstData;
        }
        #endregion

    }

    /// <summary>
    /// All flags start false; frmDisplayItems reads and writes them by name.
    /// </summary>
    public class BSItems
    {
        public bool _iskind;
        public bool _isusc;
        public bool _isname;
        public bool _issomode;
        public bool _isstatus;
        public bool _ischannel;
        public bool _iscallorigination;
        public bool _iscalltermination;
        public bool _islocationregistration;
        public bool _ishandover;
        public bool _isoutofcell;
    }

    public class GridComparer : IComparer
    {
        /// <summary>
        /// GridComparer 新しいインスタンスを初期化します
        /// </summary>
        /// <param name="o">sortorder</param>
        public GridComparer(SortOrder o)
        {
            // Only Descending reverses the order; Ascending and None both sort ascending.
            this._sortorder = o == SortOrder.Descending ? -1 : 1;
            // Uses culture-sensitive comparison, so string cells sort according to the current UI
            // culture.
            this._comparer =new Comparer(System.Globalization.CultureInfo.CurrentCulture);
        }

        private int _sortorder;
        private Comparer _comparer;

        /// <summary>
        /// Compares the cells left to right and the first unequal pair decides. For example,
        /// ("A",2) against ("A",5) gives 0 and then -1, which becomes 1 when sorting descending. If
        /// every cell is equal the result is 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            int c = 0;
            DataGridViewRow r = (DataGridViewRow)x;
            DataGridViewRow s = (DataGridViewRow)y;

            for (int i = 0; i < r.Cells.Count; i++)
            {
                c = _comparer.Compare(r.Cells[i].Value, s.Cells[i].Value);
                if (c != 0)
                {
                    break;
                }
            }
                
            return c * _sortorder;

        }
    }

    /// <summary>
    /// Gives one bit to each BSItems flag, in the same order as its fields; flags combine into a
    /// mask, for example KIND|NAME is 0x5.
    /// </summary>
    public enum BSITEMBIT : int
    {
        KIND = 0x00000001,           
        USC = 0x00000002,            
        NAME = 0x00000004,           
        SOMODE = 0x00000008,     
        STATUS = 0x00000010,    
        CHANNEL = 0x00000020,        
        CALLORIGNATION = 0x00000040, 
        CALLTERMINATION = 0x00000080, 
        LOCATIONREGISTRATUON = 0x00000100, 
        HANDOVER = 0x00000200,      
        OUTOFCELL = 0x00000400,       
    }

    #endregion

 }
