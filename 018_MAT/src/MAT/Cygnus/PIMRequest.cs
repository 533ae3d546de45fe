using System;
using System.Collections;

namespace MAT.Cygnus
{
    /// <summary>
    /// ＰＩＭモジュールリクエスト
    /// </summary>
    [Serializable]
    public class PIMREQUEST
    {
        /// <summary>PIMRequestType: clear a PIM memory list (In: kind 0 all / 1 STN / 2 TRK, name).</summary>
        public const int CLEARMEMORYLIST = (int)PIMREQUESTTYPE.PIMMEMORYCLEAR;
        /// <summary>PIMRequestType: ask whether a PIM memory list exists.</summary>
        public const int ISEXISTMEMORY = (int)PIMREQUESTTYPE.ISPIMMEMORY;

        private string _loginID;
        private string _requestID;
        private int _pimrequesttype;

        /// <summary>
        /// Holds untyped entries; callers must cast what the indexer returns.
        /// </summary>
        private ArrayList _data;

        public object this[int index]
        {
            get { return _data[index]; }
        }

        public void Add(object dt)
        {
            _data.Add(dt);
        }

        public PIMREQUEST()
        {
            _data = new ArrayList();
            // The request ID is the object's default hash code, which is not guaranteed unique,
            // and it is not taken from the RequestIDMng sequence that SLVREQUEST uses.
            _requestID = base.GetHashCode().ToString();

        }

        /// <summary>
        /// ログインＩＤ
        /// </summary>
        public string LoginID
        {
            get { return _loginID; }
            set { _loginID = value; }
        }

        /// <summary>
        /// ＲＥＱＵＥＳＴ
        /// リクエストＩＤ
        /// </summary>
        public string RequestID
        {
            get { return _requestID; }
        }

        /// <summary>
        /// ＰＩＭリクエスト種別
        /// </summary>
        public int PIMRequestType
        {
            get { return _pimrequesttype; }
            set { _pimrequesttype = value; }
        }

    }
}
