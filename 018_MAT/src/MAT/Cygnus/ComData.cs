/*
 * Holds the settings for one connection entry as plain fields behind get/set properties. The
 * constructor runs init, so every new instance starts from the defaults set there rather than from
 * empty values. Copy returns a MemberwiseClone. CompareTo orders entries by ConnectionAccount, so
 * arrays of entries can be sorted by that name.
 */
using System;

namespace MAT.Cygnus
{
    /// <summary>
    /// ＣＯＭデータクラス
    /// </summary>
    [Serializable]
    public class ComData : IComparable
    {
        /// <summary>
        /// ConnectionType and the TCP/IP, COM and dial-up fields are stored independently, and
        /// nothing in this class checks which fields go with which connection type.
        /// </summary>
        private string mConnectionType;
        private string mConnectionAccount;
        private string mBaudRate;
        private string mCommPort;
        private string mPhoneNumber;
        private string mIPAddress;
        private string mIPPort;
        private bool   mDUSignaltype;
        private string mDUInitString;
        private string mDUDisc_String;
        private bool   mDUpasswd;
        private bool   mDUDialSet;
        private int    mTimeOut;
        /// <summary>
        /// init does not assign this field, so it stays null on a new instance and keeps its old
        /// value when init is called again on an existing one.
        /// </summary>
        private string mPBXPassword;

        /// <summary>
        /// Because init is public, callers can call it again to reset an existing instance to its
        /// defaults. Every field except mPBXPassword is overwritten.
        /// </summary>
        public void init()
        {
            mConnectionType = "TCP/IP";
            mConnectionAccount = "";

            mBaudRate = "9600";
            mCommPort = "COM1";

            mDUpasswd = false;

            mPhoneNumber = "";

            mIPAddress = "192.168.1.1";
            mIPPort = "60000";

            mDUSignaltype = true;
            mDUInitString = "";
            mDUDisc_String = "ATH";
            mDUDialSet = false;
            mTimeOut = 8;
        }

        public ComData()
        {
            init();
        }

        /// <summary>
        /// 接続タイプ（ＣＯＭＰＯＲＴ、ＴＣＰ／ＩＰ）
        /// </summary>
        public string ConnectionType
        {
            get { return mConnectionType; }
            set { mConnectionType = value; }
        }

        /// <summary>
        /// 接続アカウント(ＣＯＭポート、ＩＰ接続等)
        /// </summary>
        public string ConnectionAccount
        {
            get { return mConnectionAccount; }
            set { mConnectionAccount = value; }
        }

        /// <summary>
        /// ボーレート
        /// </summary>
        public string BaudRate
        {
            get { return mBaudRate; }
            set { mBaudRate = value; }
        }

        /// <summary>
        /// コムポートのＩＤ  たとえば　ＣＯＭ１なら　CommPort   = "COM1"   を意味する )
        /// </summary>
        public string CommPort
        {
            get { return mCommPort; }
            set { mCommPort = value; }
        }

        /// <summary>
        /// 電話番号     「ダイヤルアップ」接続方式の時に指定する。
        /// </summary>
        public string PhoneNumber
        {
            get { return mPhoneNumber; }
            set { mPhoneNumber = value; }
        }

        /// <summary>
        /// ＩＰアドレス（「ＴＣＰ／ＩＰ」接続方式の時に指定）
        /// </summary>
        public string IPAddress
        {
            get { return mIPAddress; }
            set { mIPAddress = value; }
        }

        /// <summary>
        /// ＩＰポート番号    （「ＴＣＰ／ＩＰ」接続方式の時に指定）
        /// </summary>
        public string IPPort
        {
            get { return mIPPort; }
            set { mIPPort = value; }
        }
        /// <summary>
        /// 信号タイプ:デジタル（信号の種類）
        /// </summary>
        public bool DUSignalType
        {
            get { return mDUSignaltype; }
            set { mDUSignaltype = value; }
        }
        /// <summary>
        /// 初期化文字列
        /// </summary>
        public string DUInitString
        {
            get { return mDUInitString; }
            set { mDUInitString = value; }
        }

        /// <summary>
        /// 回線切断文字列
        /// </summary>
        public string DUDisc_String
        {
            get { return mDUDisc_String; }
            set { mDUDisc_String = value; }
        }
        ///<summary>
        /// パスワード認証有り
        /// </summary>
        public bool DUpasswd
        {
            get { return mDUpasswd; }
            set { mDUpasswd = value; }
        }
        /// <summary>
        /// ダイアル設定
        /// </summary>
        public bool DUDialSet
        {
            get { return mDUDialSet; }
            set { mDUDialSet = value; }
        }
        /// <summary>
        /// ＰＢＸパスワード
        /// </summary>
        public string PBXPassword
        {
            get { return mPBXPassword; }
            set { mPBXPassword = value; }
        }
        /// <summary>
        /// 通信待ち時間(秒)
        /// </summary>
        public int Timeout
        {
            get { return mTimeOut; }
            set { mTimeOut = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every field. All fields are strings, bools or an int, so setting
        /// a property on the copy never changes the original.
        /// </summary>
        public ComData Copy()
        {
            return (ComData)this.MemberwiseClone();
        }

        /// <summary>
        /// obj must be a ComData, or the cast throws InvalidCastException. String.Compare is
        /// culture-sensitive and ranks a null ConnectionAccount before any non-null one, so
        /// Array.Sort puts entries in order of account name.
        /// </summary>
        public int CompareTo(Object obj)
        {
            ComData self = this;
            ComData other = (ComData)obj;
            return String.Compare(self.ConnectionAccount, other.ConnectionAccount);
        }
    }
}
