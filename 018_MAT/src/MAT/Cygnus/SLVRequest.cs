/*
 * Bundles the parameters of one request: an object ID fixed at construction, a request ID drawn
 * from the shared RequestIDMng counter, busy-display options, file and account names, and an
 * ordered list of processor/area pairs. Callers build it with a constructor, set properties, then
 * append pairs with AddtoList. The pairs are read back through Count and the indexer.
 */
using System;
using System.Collections.Generic;

namespace MAT.Cygnus
{
    [Serializable]
    public class SLVCommentRecord
    {
        public int ProceccerNo;
        public int AreaNo;
    }

    [Serializable]
    public class SLVREQUEST : IReqIdenti
    {

        private string _ObjectID;
        private string _LoginID;
        private string _RequestID;
        private List<SLVCommentRecord> _CommentRec;
        private bool _busynochange;
        private bool _showbusy;
        private int _busystyle;
        private string _busymessage;
        private byte[] _OfficeName;    //オフィス名
        private string _FileName;      //ＣＯＭファイル名
        private string _ConnectionAccount;
        private string _VerifyLogFileName;      //ログファイル名
        private bool itsWaitFlag;
        private int _ErrCode;
        private IntPtr _parent;

        /// <summary>保存するファイルの種類 (値は保存の ObjectID)</summary>
        public enum FTYPE
        {
            /// <summary>.syd ではない生のエリアファイル (故障ログなど)</summary>
            BIN = (int)ReqObjectID.SLVSave,
        }

        /// <summary>
        /// Passes the enum's underlying number on, so SLVREQUEST(FTYPE.BIN) gets the same ObjectID
        /// as SLVREQUEST((int)ReqObjectID.SLVSave).
        /// </summary>
        public SLVREQUEST(FTYPE type) : this((int)type)
        {
        }

        public SLVREQUEST(int id)
        {
            // Stored as the decimal string of id and exposed with no setter, so it cannot change
            // after construction.
            _ObjectID = id.ToString();
            _CommentRec = new List<SLVCommentRecord>();

            // A throwaway RequestIDMng is enough because its counter is static. Each new
            // SLVREQUEST therefore gets the next number, for example 5 and then 6.
            RequestIDMng reqMng = new RequestIDMng();
            _RequestID = reqMng.reqId.ToString();

            // Defaults are busy display shown, style 0, an empty message, WaitFlag true and
            // ErrCode 0. The file names, LoginID, ConnectionAccount and OfficeName stay null until
            // set.
            _busynochange = false;
            _showbusy = true;
            _busystyle = 0;
            _busymessage = string.Empty;

            itsWaitFlag = true;
            _ErrCode = 0;
        }

        public bool BusyNoChange
        {
            get { return _busynochange; }
            set { _busynochange = value; }
        }

        public bool ShowBusy
        {
            get { return _showbusy; }
            set { _showbusy = value; }
        }

        public int BusyStyle
        {
            get { return _busystyle; }
            set { _busystyle = value; }
        }

        public string BusyMessage
        {
            get { return _busymessage; }
            set { _busymessage = value; }
        }
        /// <summary>
        /// オフィス名
        /// </summary>
        public byte[] OfficeName
        {
            get { return _OfficeName; }
            set { _OfficeName = value; }
        }

        /// <summary>
        /// ＣＯＭファイル名
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// 親ウインドウ ポインタ
        /// </summary>
        public IntPtr Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// 接続アカウント(ＣＯＭポート、ＩＰ接続等)
        /// </summary>
        public string ConnectionAccount
        {
            get { return _ConnectionAccount; }
            set { _ConnectionAccount = value; }
        }

        /// <summary>
        /// ログファイル名
        /// </summary>
        public string VerifyLogFileName
        {
            get { return _VerifyLogFileName; }
            set { _VerifyLogFileName = value; }
        }

        public string ObjectID
        {
            get { return _ObjectID; }
        }

        public string LoginID
        {
            get { return _LoginID; }
            set { _LoginID = value; }
        }

        /// <summary>
        /// Unlike ObjectID, this property has a setter, so the number assigned in the constructor
        /// can be replaced.
        /// </summary>
        public string RequestID
        {
            get { return _RequestID; }
            set { _RequestID = value; }
        }

        public bool WaitFlag
        {
            get { return itsWaitFlag; }
            set { itsWaitFlag = value; }
        }

        public int ErrCode
        {
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }

        public int Count
        {
            get { return (_CommentRec.Count); }
        }

        /// <summary>
        /// Returns pairs in the order AddtoList appended them. An index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException from the List.
        /// </summary>
        public SLVCommentRecord this[int index]
        {
            get { return (SLVCommentRecord)_CommentRec[index]; }
        }

        /// <summary>
        /// Appends a new record on each call. Duplicate pairs are kept, not merged.
        /// </summary>
        public void AddtoList(int proceccerNo, int areaNo)
        {
            SLVCommentRecord rec = new SLVCommentRecord();
            rec.ProceccerNo = proceccerNo;
            rec.AreaNo = areaNo;

            _CommentRec.Add(rec);
        }
    }
}
