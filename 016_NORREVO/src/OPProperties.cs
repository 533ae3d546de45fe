/*
 * Static state shared across the program: folder paths built from the executable's folder, the
 * signed-on user and display options, the market read from the resources, and details of the
 * connected PBX unit. Setting AppFullPath moves all the derived folders at once, because they are
 * rebuilt on each read. SetAutoConnectData accepts a command-line account only when it exists in
 * the stored connection list.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace NORREVO
{
    /// <summary>
    /// プログラム全体で共有する実行時の情報
    /// </summary>
    public static class OPProperties
    {
        /// <summary>
        /// Set when the class is first used, from the running executable's path; the setter below
        /// can replace it.
        /// </summary>
        private static string appFullPath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>プログラムのフォルダ</summary>
        public static string AppFullPath
        {
            get { return appFullPath; }
            set { appFullPath = value; }
        }

        /// <summary>利用者ごとの設定を置くフォルダ</summary>
        public static string UserDBFullPath
        {
            // Paths are joined with a backslash, so they follow Windows separators.
            get { return AppFullPath + @"\userdb"; }
        }

        /// <summary>PBXから読み出したデータの控えを置くフォルダ</summary>
        public static string RegFullPath
        {
            get { return AppFullPath + @"\pbxfiles"; }
        }

        /// <summary>保守レポートを置くフォルダ</summary>
        public static string MaintenanceReportFullPath
        {
            get { return AppFullPath + @"\reports"; }
        }

        /// <summary>ログオンを省く保守者モード</summary>
        public static bool Engineer { get; set; }
        public static string UserName { get; set; } = string.Empty;
        public static string UserMngNumber { get; set; } = string.Empty;
        public static IntPtr BaseHandle { get; set; }
        public static bool ToolTipActive { get; set; } = true;
        public static bool UsedSimplifiedChinese { get; set; }
        public static bool UsedTraditionalChinese { get; set; }
        public static bool LOGDebug { get; set; }
        /// <summary>書込み前の読出しを省く</summary>
        public static bool WriteOnly { get; set; }

        /// <summary>市場 (リソースの MARKET)</summary>
        public static string AppMarket
        {
            // Looked up on each read and not cached here; Market.GetEncoding picks Shift-JIS when
            // this value is "JA".
            get { return NORREVO.Common.Message.GetMessage("MARKET"); }
        }

        /// <summary>接続中のアカウント名 (未接続は空)</summary>
        public static string ConnectAccount { get; set; } = string.Empty;
        public static string ConnectUnitNum { get; set; } = string.Empty;
        public static string ConnectUnitProgSC { get; set; } = string.Empty;
        public static string ConnectUnitProgVer { get; set; } = string.Empty;
        public static string ConnectUnitProgRev { get; set; } = string.Empty;
        public static string ConnectUnitPatch { get; set; } = string.Empty;
        public static string ConnectUnitMPVer { get; set; } = string.Empty;
        public static string ConnectDualCPU { get; set; } = string.Empty;
        public static string ConnectBIOSVersion { get; set; } = string.Empty;
        public static string CPUMode { get; set; } = string.Empty;
        public static string HardwareKeyCode { get; set; } = string.Empty;

        /// <summary>
        /// 接続中のプログラムバージョンと比べる (小さければ負、同じなら0、大きければ正)
        /// </summary>
        public static int CompareVersion(string version)
        {
            // Ordinal comparison goes character by character: "0910" against "0902" gives a
            // positive result, "10" against "9" gives a negative one because '1' sorts before '9',
            // and an unconnected empty version is below any other.
            return string.CompareOrdinal(ConnectUnitProgVer, version);
        }

        /// <summary>コマンドラインで指定された自動接続のアカウント名</summary>
        public static string AutoConnectAccount { get; private set; } = string.Empty;

        /// <summary>
        /// コマンドラインの "C&lt;アカウント名&gt;" を自動接続の指定として受け取る
        /// </summary>
        public static bool SetAutoConnectData(string data)
        {
            // The first character, the option letter, is dropped without being checked, and the
            // rest is trimmed: "C Main " gives "Main".
            string account = data.Substring(1).Trim();
            MAT.Cygnus.ComData com = null;
            // Only an account of the connection account list can be connected.
            if (account.Length == 0 || !CommonPBXAccount.LoadAccount(account, ref com))
            {
                // A blank name or a failed lookup leaves AutoConnectAccount as it was.
                return false;
            }
            AutoConnectAccount = account;
            return true;
        }
    }
}
