/*
 * Serializable request message carrying an ordered list of CygnusFormat records plus request
 * metadata: object ID, login and connection account, request ID, error code, wait flag,
 * busy-dialog settings and a parent handle. Callers build the list with the AddtoList overloads,
 * which store empty strings in place of null text. They read it back by index, by the per-field
 * accessors, or by searching on CMD and FD. Copy produces a clone whose list is independent of the
 * original's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;

#pragma warning disable 618

namespace MAT.Cygnus
{
	/// <summary>
	/// LISTREQUESTの概要の説明です。
	/// </summary>

	//通信メッセージ用の構造体
    [Serializable()]
	public class LISTREQUEST : IReqIdenti
	{
		private System.String itsObjectID;    //オブジェクトＩＤ
		private String itsConnectionAccount;    //ログインＩＤ
		private String itsLoginID;              //ログインユーザーID .NET ADD060510

        private int itsErrCode;                 //処理結果エラーコード
        private bool itsWaitFlag;        //処理応答待ち制御フラグ
        private IntPtr _parent;
        /// <summary>
        /// Holds the record most recently built by a text-based AddtoList overload; it is replaced
        /// on each such call.
        /// </summary>
        private CygnusFormat sf;
      
		/// <summary>
		/// Plain List indexing, so an index outside 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		public CygnusFormat this[int index]
		{
			get
			{
				 return _data[index];
			}
		}

		private List<CygnusFormat> _data;
		public void AddtoList(CygnusFormat dt)
		{
			_data.Add(dt);
		}
		public void AddtoList(CygnusFormat[] dt)
		{
			_data.AddRange(dt);
		}

		/// <summary>
		/// Mode defaults to 1 here; e.g. AddtoList("A", null) stores CMD "A", FD "" and MODE 1.
		/// </summary>
		public void AddtoList(string argCMD, string argFD)
		{
			sf = new CygnusFormat();
			sf.CMD = ToStr(argCMD);
			sf.FD = ToStr(argFD);
			sf.MODE = 1;
			_data.Add(sf);
		}

		public void AddtoList(int argMode, string argCMD, string argFD)
		{			
			sf = new CygnusFormat();
			sf.CMD = ToStr(argCMD);
			sf.FD = ToStr(argFD);
			// The int is cast to byte, so only values 0–255 keep their number; 256 would be stored
			// as 0.
			sf.MODE = (byte)argMode;
			_data.Add(sf);
		}

		public void AddtoList(int argMode, string argCMD, string argFD, string argSD)
		{			
			sf = new CygnusFormat();
			sf.CMD = ToStr(argCMD);
			sf.FD = ToStr(argFD);
			sf.SD = ToStr(argSD);
			sf.MODE = (byte)argMode;
			_data.Add(sf);
		}

		public void AddtoList(int argMode, string argCMD, string argFD, string argSD, string argED, string argMSG)
		{			
			sf = new CygnusFormat();
			sf.CMD = ToStr(argCMD);
			sf.FD = ToStr(argFD);
			sf.SD = ToStr(argSD);
			sf.ED = ToStr(argED);
			sf.Comment = ToStr(argMSG);
			sf.MODE = (byte)argMode;
			_data.Add(sf);
		}

		private string ToStr(string argstr)
		{
			if (argstr == null)
			{
				return "";
			}

			return argstr;
        }

		/// <summary>
		/// The per-field accessors return "" instead of null for fields left empty in records added
		/// as whole CygnusFormat objects.
		/// </summary>
		public string CMD(int index)
		{
			return ToStr(this[index].CMD);
		}

		public string FD(int index)
		{
			return ToStr(this[index].FD);
		}

		public string SD(int index)
		{
			return ToStr(this[index].SD);
		}

		public string ED(int index)
		{
			return ToStr(this[index].ED);
		}

		public string Comment(int index)
		{
			return ToStr(this[index].Comment);
		}

		public int MSGCode(int index)
		{
			return this[index].MSGCode;
		}


        private bool _busynochange;
        /// <summary>
        /// データ用ダイアログ表示の機能継続フラグ
        /// </summary>
        public bool BusyNoChange
        {
            get { return _busynochange; }
            set { _busynochange = value; }
        }


        private bool _showbusy;
        /// <summary>
        /// データ用ダイアログを表示するか
        /// </summary>
        public bool ShowBusy
        {
            get { return _showbusy; }
            set { _showbusy = value; }
        }


        private int _busystyle;
        /// <summary>
        /// データ用ダイアログの表示スタイル
        /// </summary>
        public int BusyStyle
        {
            get { return _busystyle; }
            set { _busystyle = value; }
        }


        private string _busymessage;
        /// <summary>
        /// データ用ダイアログの表示テキスト
        /// </summary>
        public string BusyMessage
        {
            get { return _busymessage; }
            set { _busymessage = value; }
        }


        private bool _usercanceladdlist;
        /// <summary>
        /// データダイアログから処理中止があったか
        /// </summary>
        public bool UserCancelAddList
        {
            get { return _usercanceladdlist; }
            set { _usercanceladdlist = value; }
        }


        private string _uniquename;
        public string UniqueName
        {
            get { return _uniquename; }
            set { _uniquename = value; }
        }

		/// <summary>
		///  指定コマンドのデータを全て取得
		/// </summary>
		/// <param name="cmd"></param>      
		/// <returns></returns>
		public List<CygnusFormat> GetCMDFindAll(String cmd)
		{
			// Stored fields go through ToStr, so a record with a null CMD matches cmd "". A null
			// cmd argument matches nothing, because ToStr never yields null.
			return _data.FindAll(cf => ToStr(cf.CMD) == cmd);
		}
		
		/// <summary>
		///  指定コマンドを指定フィールド名のデータを取得（全て）
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="fd"></param>
		/// <returns></returns>
		public List<CygnusFormat> GetSDDataAll(String cmd, String fd)
		{
			return _data.FindAll(cf => ToStr(cf.CMD) == cmd && ToStr(cf.FD) == fd);
		}

		/// <summary>
		///  指定コマンドを指定フィールド名のデータを取得（取得最初一つ）
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="fd"></param>
		/// <returns></returns>
		public CygnusFormat GetSDData(String cmd, String fd)
		{
			// Returns the first match in insertion order, or the default value of CygnusFormat if
			// there is none; GetSDDataLast returns the last match.
			return _data.Find(cf => ToStr(cf.CMD) == cmd && ToStr(cf.FD) == fd);
		}

		/// <summary>
		///  指定コマンドを指定フィールド名のデータを取得する(取得最終一つ)
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="fd"></param>
		/// <returns></returns>
		public CygnusFormat GetSDDataLast(String cmd, String fd)
		{

			//詳細データを取得する
			return _data.FindLast(cf => ToStr(cf.CMD) == cmd && ToStr(cf.FD) == fd);
		}

        public void Clear()
        {
            _data.Clear();
        }

        public String LoginID
        {
            get { return itsLoginID; }
            set { itsLoginID = value; }
        }

        public bool WaitFlag
        {
            get { return itsWaitFlag; }
            set { itsWaitFlag = value; }
        }

        public Int32 Count
        {
            get { return _data.Count; }
        }

        public System.String ObjectID
        {
            get { return itsObjectID; }
        }
       
        public String ConnectionAccount
        {
            get { return itsConnectionAccount; }
            set { itsConnectionAccount = value; }
        }

        private String itsRequestID;
        public String RequestID
        {
            get { return itsRequestID; }
            set { itsRequestID = value; }
        }

        public int ErrCode
        {
            get { return itsErrCode; }
            set { itsErrCode = value; }
        }

        public IntPtr Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        //リクエストIDを管理するクラスをシリアライズしない様にしたので
        //自分で生成する
        [NonSerialized]
        AutoResetEvent arReqIdEvent = new AutoResetEvent(true);

        /// <summary>
        /// The ObjectID has no setter, so "1" set here is fixed for the instance. Busy-dialog
        /// defaults show the dialog with style 0 and no text, and the wait flag starts true.
        /// </summary>
        public LISTREQUEST()
        {
            itsObjectID = "1";				//オブジェクトID
            itsConnectionAccount = ""; 	//データダイアログ表示データID

			itsLoginID = ""; //ログインユーザーID .NET ADD060510

            RequestIDMng idMng = new RequestIDMng();
            //ObjectManageで採番する
			itsRequestID = idMng.reqId.ToString();
			
			itsErrCode = 0;
			
            _busynochange = false;
            _showbusy = true;
            _busystyle = 0;
            _busymessage = String.Empty;
            _usercanceladdlist = false;

            _uniquename = "";

			itsWaitFlag = true;
			_data = new List<CygnusFormat>();
            _parent = IntPtr.Zero;
      
        }

        public CygnusFormat[] toArry()
        {
            return _data.ToArray();
        }

        /// <summary>
        /// Lets foreach work on a LISTREQUEST through the public GetEnumerator pattern. Count is
        /// re-read on every step, so records added during iteration are also yielded.
        /// </summary>
        public IEnumerator<CygnusFormat> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return _data[i];
            }
        }

        #region ISerializable メンバ

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies every field, including RequestID, and the clone is then given a
        /// new List holding the elements of _data. Adding to or clearing one instance's list
        /// afterwards leaves the other's unchanged.
        /// </summary>
        public LISTREQUEST Copy()
        {
            LISTREQUEST newValue = this.MemberwiseClone() as LISTREQUEST;

            List<CygnusFormat> newdata = new List<CygnusFormat>();
            CygnusFormat[] arry = new CygnusFormat[_data.Count];
            _data.CopyTo(arry);
            newdata.AddRange(arry);
            newValue._data = newdata;

            return newValue;
        }
	}


}

#pragma warning restore 618
