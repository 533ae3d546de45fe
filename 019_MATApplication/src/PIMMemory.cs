/*
 * RecordInfo carries one record's integer fields and a byte array. PIMMemory is a static registry
 * that maps string keys to two kinds of cache object, ATSTNMemory and ATTRKMemory, each in its own
 * dictionary. The getters create an empty cache on first use and return the same instance
 * afterwards. The Clear methods drop the key, and the Is methods report whether any of that
 * cache's flags is set. Each cache object has its own Clear that empties it in place.
 */
namespace MAT.Application
{
    using System.Collections.Generic;

    /// <summary>
    /// A value type: assigning or passing it copies the ints, but only the reference to Data, so
    /// byte changes made through one copy show in the others. The default value has every int zero
    /// and Data null.
    /// </summary>
    public struct RecordInfo
    {
        private int _RCS;

        private int _BN;

        private int _ProcessNo;

        private int _AreaNo;

        private int _BlockNo;

        private int _DK;

        private int _Dn;

        private byte[] _Data;

        public byte[] Data
        {
            get
            {
                return this._Data;
            }

            set
            {
                this._Data = value;
            }
        }

        public int RCS
        {
            get
            {
                return this._RCS;
            }

            set
            {
                this._RCS = value;
            }
        }

        public int BN
        {
            get
            {
                return this._BN;
            }

            set
            {
                this._BN = value;
            }
        }

        public int ProcessNo
        {
            get
            {
                return this._ProcessNo;
            }

            set
            {
                this._ProcessNo = value;
            }
        }

        public int AreaNo
        {
            get
            {
                return this._AreaNo;
            }

            set
            {
                this._AreaNo = value;
            }
        }

        public int BlockNo
        {
            get
            {
                return this._BlockNo;
            }

            set
            {
                this._BlockNo = value;
            }
        }

        public int DK
        {
            get
            {
                return this._DK;
            }

            set
            {
                this._DK = value;
            }
        }

        public int Dn
        {
            get
            {
                return this._Dn;
            }

            set
            {
                this._Dn = value;
            }
        }
    }

    public static class PIMMemory
    {
        /// <summary>
        /// Static, so entries live for the whole process unless the matching Clear method removes
        /// them.
        /// </summary>
        private static Dictionary<string, ATSTNMemory> _atstnmemory = new Dictionary<string, ATSTNMemory>();
        private static Dictionary<string, ATTRKMemory> _attrkmemory = new Dictionary<string, ATTRKMemory>();

        /// <summary>
        /// Get-or-create: an unknown key gets a fresh empty ATSTNMemory, so a non-null key always
        /// yields an instance. A null key makes the Dictionary throw ArgumentNullException.
        /// </summary>
        public static ATSTNMemory ATSTNMEM(string key)
        {
            if (!_atstnmemory.ContainsKey(key)) {
                ATSTNMemory memory = new ATSTNMemory();
                _atstnmemory.Add(key, memory);
            }
            return _atstnmemory[key];
        }

        /// <summary>
        /// This removes the entry rather than emptying it; a caller still holding the old instance
        /// keeps its data, and the next ATSTNMEM call for the key creates a new empty one.
        /// </summary>
        public static void ATSTNMEMClear(string key)
        {
            if (_atstnmemory.ContainsKey(key)) {
                _atstnmemory.Remove(key);
            }
        }

        /// <summary>
        /// Does not create an entry, so an unknown key gives false. Only the four flags count: an
        /// entry whose lists are filled but whose flags are all false also gives false, while one
        /// with only _iscashflag_5 set gives true.
        /// </summary>
        public static bool IsATSTNMEM(string key)
        {
            bool flag = false;
            if (_atstnmemory.ContainsKey(key)) {
                ATSTNMemory memory = _atstnmemory[key];
                if (((memory._iscashflag_1278 || memory._iscashflag_3) || memory._iscashflag_5) || memory._iscashflag_6) {
                    flag = true;
                }
            }
            return flag;
        }

        public static ATTRKMemory ATTRKMEM(string key)
        {
            if (!_attrkmemory.ContainsKey(key)) {
                ATTRKMemory memory = new ATTRKMemory();
                _attrkmemory.Add(key, memory);
            }
            return _attrkmemory[key];
        }

        public static void ATTRKMEMClear(string key)
        {
            if (_attrkmemory.ContainsKey(key)) {
                _attrkmemory.Remove(key);
            }
        }

        /// <summary>
        /// Same rule as IsATSTNMEM over three flags; the lists are ignored, and an unknown key
        /// gives false without being added.
        /// </summary>
        public static bool IsATTRKMEM(string key)
        {
            bool flag = false;
            if (_attrkmemory.ContainsKey(key)) {
                ATTRKMemory memory = _attrkmemory[key];
                if ((memory._iscashflag_0 || memory._iscashflag_2) || memory._iscashflag_3) {
                    flag = true;
                }
            }
            return flag;
        }
    }
    public class ATSTNMemory
    {
        public bool _iscashflag_1278;
        public bool _iscashflag_5;
        public bool _iscashflag_6;
        public bool _iscashflag_3;
        public List<AtSTNData> _atstn_1_sl = new List<AtSTNData>();
        public List<AtSTNData> _atstn_2_dtm = new List<AtSTNData>();
        public List<AtSTNData> _atstn_3_vl = new List<AtSTNData>();
        public List<AtSTNData> _atstn_5_ipt = new List<AtSTNData>();
        public List<AtSTNData> _atstn_6_ps = new List<AtSTNData>();
        public List<AtSTNData> _atstn_7_modem = new List<AtSTNData>();
        public List<AtSTNData> _atstn_8_isdn = new List<AtSTNData>();

        /// <summary>
        /// Empties the instance in place, so existing references stay valid and IsATSTNMEM then
        /// reports false for its key.
        /// </summary>
        public void Clear()
        {
            this._iscashflag_1278 = false;
            this._iscashflag_5 = false;
            this._iscashflag_6 = false;
            this._iscashflag_3 = false;
            this._atstn_1_sl.Clear();
            this._atstn_2_dtm.Clear();
            this._atstn_3_vl.Clear();
            this._atstn_5_ipt.Clear();
            this._atstn_6_ps.Clear();
            this._atstn_7_modem.Clear();
            this._atstn_8_isdn.Clear();
        }
    }

    /// <summary>
    /// Both fields start as empty strings rather than null.
    /// </summary>
    public class AtSTNData
    {
        public string _sntno = string.Empty;
        public string _len = string.Empty;

    }
    public class ATTRKMemory
    {
        public bool _iscashflag_0;
        public bool _iscashflag_2;
        public bool _iscashflag_3;
        public List<string> _attrk_0 = new List<string>();
        public List<string> _attrk_2 = new List<string>();
        public List<string> _attrk_3 = new List<string>();

        /// <summary>
        /// In-place reset: after it, IsATTRKMEM reports false for the key while the same instance
        /// stays registered.
        /// </summary>
        public void Clear()
        {
            this._iscashflag_0 = false;
            this._iscashflag_2 = false;
            this._iscashflag_3 = false;
            this._attrk_0.Clear();
            this._attrk_2.Clear();
            this._attrk_3.Clear();
        }
    }
    
}
