/*
 * Hands out numbering for converted command data and writes an HTML report of it, all through
 * static members that share state. Counter-based getters return sequential virtual port, IP trunk,
 * trunk card, WLAN and SIP trunk numbers. Other methods scan the command data held in
 * Global.ConvBase and Global.ConvResult to find free ports, free unit/slot pairs, unit numbers and
 * entry totals. Initialize must run first: every call resets the counters, the unit table, the log
 * and the SIP duplicate list, and its first call also builds the regex and code tables and loads
 * card definitions from XML. CreateHTMLReport then reads ConvResult and those card definitions to
 * write SystemConfiguration.html.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using NORREVO;
using MAT.Application.SystemDataConvCommon;

/// <summary>
/// 対向実装変換ユーティリティクラス
/// </summary>
namespace MAT.Application.InpleConvUtil
{
    /// <summary>
    /// 対向実装変換ユーティリティクラス
    /// </summary>
    static class ImpleConvUtil
    {
        #region 定数
        /// <summary>
        /// PIM最小
        /// </summary>
        public const int UNIT_MIN = 01;
        /// <summary>
        /// PIM最大
        /// </summary>
        public const int UNIT_MAX = 50;
        /// <summary>
        /// SLOT最小
        /// </summary>
        public const int SLOT_MIN = 01;
        /// <summary>
        /// SLOT最大
        /// </summary>
        public const int SLOT_MAX = 18;
        /// <summary>
        /// PORT最小
        /// </summary>
        public const int PORT_MIN = 01;
        /// <summary>
        /// PORT最大
        /// </summary>
        public const int PORT_MAX = 32;
        /// <summary>
        /// ファイル保存名
        /// </summary>
        private const string SAVE_FILE_NAME = "SystemConfiguration.html";
        #endregion

        #region enum
        /// <summary>
        /// 物理アドレス、PI/CIバージョン識別用
        /// </summary>
        public enum APFP_STATE : int
        {
            /// <summary>
            /// Underlying values are PHISICAL = 0 and VIRTUAL = 1.
            /// </summary>
            PHISICAL = 0,
            VIRTUAL,
        }
        /// <summary>
        /// IPS種別
        /// </summary>
        public enum IPS_VERSION : int
        {
            /// <summary>プライオリティ IPS</summary>
            PI = 0,
            /// <summary>コマンダー IPS</summary>
            CI,
            /// <summary>初期IF状態</summary>
            UNKNOWN,
        }

        /// <summary>
        /// 端末種別
        /// </summary>
        public enum TERMINAL_TYPE : int
        {
            /// <summary>1T</summary>
            STATION = 0,
            /// <summary>MUL</summary>
            MULTI,
            /// <summary>CO</summary>
            TRUNK,
            /// <summary>RCLOCK</summary>
            D_CON,
            /// <summary>BS</summary>
            BS,
            /// <summary>ISDN-BRI</summary>
            ISDN,
            /// <summary>PRT</summary>
            PRT,
            /// <summary>BRT</summary>
            BRT,
            /// <summary>IP BS</summary>
            IP_BS,
            /// <summary>DSS CON</summary>
            DSS_CON,
            /// <summary>V BS</summary>
            V_BS
        }
        /// <summary>
        /// CM14登録ポート種別
        /// </summary>
        public enum CM14_REG_TYPE : int
        {
            /// <summary>不明</summary>
            UNKNOWN = 0,
            /// <summary>FP</summary>
            FP,
            /// <summary>IP_TRUNK</summary>
            IP_TRUNK,
            /// <summary>PRT</summary>
            PRT,
            /// <summary>BRT</summary>
            BRT,
            /// <summary>D_TRK</summary>
            D_TRK,
            /// <summary>
            /// Values continue in declaration order from D_TRK = 5, so BS = 6, WLAN = 7, DSS_CON =
            /// 8 and SIP_TRK = 9; reordering these members changes their integer values.
            /// </summary>
            BS,
            WLAN,
            DSS_CON,
            SIP_TRK
        }
        #endregion

        #region フィールド
        /// <summary>
        /// 端末種別版正規表現
        /// </summary>
        private static Dictionary<TERMINAL_TYPE, Regex> _regList;
        /// <summary>
        /// 端末種別版SD文字列
        /// </summary>
        private static Dictionary<TERMINAL_TYPE, string> _cm050Sd;
        /// <summary>
        /// CM14
        /// </summary>
        private static Dictionary<string, CM14_REG_TYPE> _conv050;
        /// <summary>
        /// 管理装置Unit番号
        /// </summary>
        private static Dictionary<string, string> _unitConvTable;
        /// <summary>
        /// 仮想ポート番号
        /// </summary>
        private static int _port;
        /// <summary>
        /// IPトランク仮想ポート
        /// </summary>
        private static int _ipTrkPort;
        /// <summary>
        /// Next trunk card number for GetTrunkCardNumber, from 0 up to 127; Initialize sets it back
        /// to 0.
        /// </summary>
        private static int _trkCard;
        /// <summary>
        /// Next WLAN virtual port for GetWLANPortNumber, from 0 up to 511; Initialize sets it back
        /// to 0.
        /// </summary>
        private static int _wlanPort;
        /// <summary>
        /// Next SIP trunk port for GetSIPTrunkVirtualPort, from 0 up to 95; Initialize sets it back
        /// to 0.
        /// </summary>
        private static int _sipTrkPort;
        /// <summary>
        /// Log formatter exposed through Log; Initialize creates it if none exists and clears it on
        /// every call, so entries from an earlier run are dropped.
        /// </summary>
        private static EventLogFormater _elf;
        /// <summary>
        /// SD strings already seen by IsAlreadyLogged050SIP; Initialize replaces it with a new
        /// empty list on every call, so it is null until Initialize has run.
        /// </summary>
        private static List<string> _050SIPLoggedSd;

        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        public static bool initFlag = false;

        /// <summary>
        /// カード情報
        /// </summary>
        private static Dictionary<string, CardData> CardCol = new Dictionary<string, CardData>();
        #endregion

        #region プロパティ
        /// <summary>
        /// Terminal-type regexes built on Initialize's first run. The setter replaces the whole
        /// table, and GetVirtualPort reads its IP_BS entry, so a replacement table must still
        /// contain that key.
        /// </summary>
        public static Dictionary<TERMINAL_TYPE, Regex> RegList
        {
            get { return _regList; }
            set { _regList = value; }
        }
        /// <summary>
        /// Per-terminal-type SD codes built on Initialize's first run; several types share one
        /// code, so the table cannot be inverted into a unique lookup.
        /// </summary>
        public static Dictionary<TERMINAL_TYPE, string> Cm050SD
        {
            get { return _cm050Sd; }
            set { _cm050Sd = value; }
        }
        /// <summary>
        /// Two-character code to CM14_REG_TYPE table; it has no setter, so only Initialize's first
        /// run fills it.
        /// </summary>
        public static Dictionary<string, CM14_REG_TYPE> Conv050
        {
            get { return _conv050; }
        }
        /// <summary>
        /// Shared log formatter; a formatter assigned here is kept by later Initialize calls, which
        /// only clear it.
        /// </summary>
        public static EventLogFormater Log
        {
            get { return _elf; }
            set { _elf = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 初期化
        /// </summary>
        public static void Initialize()
        {
            // Counters restart at zero on every call, so numbers handed out before this call are
            // handed out again afterwards.
            _port = 0;
            _ipTrkPort = 0;
            _trkCard = 0;
            _wlanPort = 0;
            _sipTrkPort = 0;
            // The unit table keeps its object but is emptied, so GetUnitNum starts numbering from
            // 01 again.
            if (_unitConvTable == null) _unitConvTable = new Dictionary<string, string>();
            _unitConvTable.Clear();
            if (_elf == null) _elf = new EventLogFormater();
            _elf.Clear();
            // A new list on each call, so SD strings recorded before this call count as new again.
            _050SIPLoggedSd = new List<string>();

            // The lookup tables and card definitions are built only while initFlag is false;
            // CardCol itself is never cleared here.
            if (initFlag == false)
            {
                _conv050 = new Dictionary<string, CM14_REG_TYPE>();
                _regList = new Dictionary<TERMINAL_TYPE, Regex>();
                _cm050Sd = new Dictionary<TERMINAL_TYPE, string>();

                // These four builders are independent of one another; each fills only its own
                // table.
                CreateConv050List();
                CreateImpleConvRegList(ref _regList);
                CreateImpleConvCM050SD(ref _cm050Sd);
                GetCardInfo();
            }
            // Later calls see the flag and only reset the per-run state above.
            initFlag = true;
        }
        /// <summary>
        /// CM=14の対象ポートリスト
        /// </summary>
        private static void CreateConv050List()
        {
            // Keys are exact two-character strings, so a lookup must use the zero-padded form,
            // e.g. "09" and not "9".
            _conv050.Add("00", CM14_REG_TYPE.FP);
            _conv050.Add("10", CM14_REG_TYPE.BRT);
            _conv050.Add("12", CM14_REG_TYPE.PRT);
            _conv050.Add("09", CM14_REG_TYPE.D_TRK);
            _conv050.Add("38", CM14_REG_TYPE.IP_TRUNK);
            _conv050.Add("29", CM14_REG_TYPE.BS);
            _conv050.Add("37", CM14_REG_TYPE.WLAN);
            _conv050.Add("46", CM14_REG_TYPE.SIP_TRK);
        }
        /// <summary>
        /// 端末種別判別SD文字列 - CM=ロケーションコマンド実行時
        /// </summary>
        /// <param name="cm050Sd"></param>
        private static void CreateImpleConvCM050SD(ref Dictionary<TERMINAL_TYPE, string> cm050Sd)
        {
            // Works on the _cm050Sd field directly; Initialize passes that same field by ref, so
            // the parameter and the field are one dictionary there.
            _cm050Sd.Clear();
            // MULTI, D_CON and DSS_CON all map to "10", so a code alone cannot tell those types
            // apart. IP_BS and V_BS get no entry, so indexing Cm050SD with them throws
            // KeyNotFoundException.
            _cm050Sd.Add(TERMINAL_TYPE.MULTI, "10");
            _cm050Sd.Add(TERMINAL_TYPE.STATION, "20");
            _cm050Sd.Add(TERMINAL_TYPE.TRUNK, "30");
            _cm050Sd.Add(TERMINAL_TYPE.BS, "50");
            _cm050Sd.Add(TERMINAL_TYPE.ISDN, "60");
            _cm050Sd.Add(TERMINAL_TYPE.PRT, "41");
            _cm050Sd.Add(TERMINAL_TYPE.BRT, "40");
            _cm050Sd.Add(TERMINAL_TYPE.D_CON, "10");
            _cm050Sd.Add(TERMINAL_TYPE.DSS_CON, "10");
        }
        /// <summary>
        /// 端末種別判別正規表現
        /// </summary>
        private static void CreateImpleConvRegList(ref Dictionary<TERMINAL_TYPE, Regex> regList)
        {
            // Like the SD builder, this works on the _regList field directly, which Initialize
            // also passes in by ref.
            _regList.Clear();
            // STATION takes one to eight characters from 0-9, A and B, e.g. "1234" or "20AB";
            // MULTI on the next line is the same body after a leading F.
            _regList.Add(TERMINAL_TYPE.STATION, new Regex(@"^[0-9AB]{1,8}$"));
            _regList.Add(TERMINAL_TYPE.MULTI, new Regex(@"^F[0-9AB]{1,8}$"));
            // TRUNK is D followed by 000 to 255: the alternation covers D000-D199, D200-D249 and
            // D250-D255, so "D256" fails.
            _regList.Add(TERMINAL_TYPE.TRUNK, new Regex(@"^D(([01][0-9]{2})|(2(([01234][0-9])|(5[012345]))))$"));
            // BS, IP_BS and V_BS share a numeric tail of 000 to 127 after EE3, EEA and EEB: 0 plus
            // two digits gives 000-099, 1[01] plus a digit gives 100-119, and 12[0-7] gives
            // 120-127.
            _regList.Add(TERMINAL_TYPE.BS, new Regex(@"^EE3((0[0-9]{2})|(1(([01][0-9])|(2[01234567]))))$"));
            _regList.Add(TERMINAL_TYPE.IP_BS, new Regex(@"^EEA((0[0-9]{2})|(1(([01][0-9])|(2[01234567]))))$"));
            // ISDN is EF plus one to eight characters of 0-9, A or B. Every pattern is anchored
            // with ^ and $, so a string with a trailing space matches none of them.
            _regList.Add(TERMINAL_TYPE.ISDN, new Regex(@"^EF[0-9AB]{1,8}$"));
            // D_CON accepts E000 to E007 only; DSS_CON on the next line accepts E100 to E131.
            _regList.Add(TERMINAL_TYPE.D_CON, new Regex(@"^E00[01234567]$"));
            _regList.Add(TERMINAL_TYPE.DSS_CON, new Regex(@"^E1(([012][0-9])|(3[01]))$"));
            _regList.Add(TERMINAL_TYPE.V_BS, new Regex(@"^EEB((0[0-9]{2})|(1(([01][0-9])|(2[01234567]))))$"));
        }
        /// <summary>
        /// ユニットナンバ取得
        /// </summary>
        /// <param name="pim">PIM物理アドレスSD文字列</param>
        /// <returns>PIM仮想アドレス(100の位)から10,001の位に					U/I Interface後のユニットナンバ</returns>
        public static string GetUnitNum(string pim)
        {
            // Maps each distinct PIM key to a two-digit unit number in order of first sight: the
            // first new key gets "01", the next "02", up to "04". A repeated key always gets the
            // number it was first given.
            if (_unitConvTable.ContainsKey(pim))
            {
                return _unitConvTable[pim];
            }
            else if (_unitConvTable.Count < 4)
            {
                // Count + 1 is read before Add, e.g. with two keys stored, the new key gets "03".
                _unitConvTable.Add(pim, (_unitConvTable.Count + 1).ToString("00"));
                return _unitConvTable[pim];
            }
            // Reached only for a new key when four keys are already stored; the key is not stored
            // and the caller receives an empty unit number.
            return string.Empty;

        }
        /// <summary>
        /// 物理コマンド/装置状態系:仮想ポート取得
        /// </summary>
        /// <returns></returns>
        public static string GetVirtualPort()
        {
            // Returns "0000", "0001", ... "1535" in call order, zero-padded to four digits; after
            // 1536 calls it returns an empty string and the counter stops moving. Unlike the
            // overload below, it does not look at ConvResult.
            string retSd = string.Empty;
            if (_port <= 1535)
            {
                retSd = _port.ToString("0000");
                _port++;
            }
            return retSd;
        }
        /// <summary>
        /// 物理コマンド/装置状態系:仮想ポート取得
        /// </summary>
        /// <param name="ct">接続端末タイプ</param>
        /// <returns></returns>
        public static string GetVirtualPort(ImpleConvUtil.TERMINAL_TYPE ct)
        {
            // Scans sub-command "01" of command "10" in ConvResult in blocks of PORT_MAX (32)
            // ports starting at 0000, 0032, ... up to 1504 (48 blocks), and returns the first
            // qualifying port as four digits. The IP_BS branch and the branch for other types
            // decide differently whether a block already holding IP_BS ports may be used.
            string retSd = string.Empty;
            bool isLoopAllPass;
            if (ct == ImpleConvUtil.TERMINAL_TYPE.IP_BS)
            {
                // With no "10"/"01" data at all, the IP_BS branch returns "0001" directly.
                if (Global.IsAliveCmdData("10", "01", null, Global.DATA_SOURCE.RESULT))
                {
                    // The outer loop stops as soon as retSd is set, so the first qualifying block
                    // wins. A block whose first port (offset 0) is in use is never used for IP_BS.
                    for (int j = 0; j <= 1535 && retSd == string.Empty; j += ImpleConvUtil.PORT_MAX)
                    {
                        if (!Global.IsAliveCmdData("10", "01", ((j)).ToString("0000"), Global.DATA_SOURCE.RESULT))
                        {
                            // Offset 1 in use: the block is taken for IP_BS only if that port's SD
                            // matches the IP_BS pattern, e.g. "EEA005"; the block's other ports
                            // are not checked.
                            if (Global.IsAliveCmdData("10", "01", (j + 1).ToString("0000"), Global.DATA_SOURCE.RESULT))
                            {
                                if (ImpleConvUtil.RegList[ImpleConvUtil.TERMINAL_TYPE.IP_BS].IsMatch(Global.ConvResult["10"]["01"][(j + 1).ToString("0000")].SD))
                                {
                                    // Candidates are offsets 1, 5, 9, ... 29 (eight ports, step
                                    // 4). Offset 1 is in use in this branch, so the first hit is
                                    // at offset 5 or later, e.g. block 0032 tries 0037, 0041 and
                                    // so on.
                                    for (int k = j + 1; k < j + ImpleConvUtil.PORT_MAX; k += 4)
                                    {
                                        if (!Global.IsAliveCmdData("10", "01", (k).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                        {
                                            retSd = k.ToString("0000");
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Offsets 0 and 1 are both free here. The block qualifies only if
                                // every used port in it matches the IP_BS pattern, which an
                                // entirely empty block also satisfies.
                                isLoopAllPass = true;

                                for (int k = j; k < j + ImpleConvUtil.PORT_MAX; k++)
                                {
                                    if (Global.IsAliveCmdData("10", "01", (k).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                    {
                                        if (!ImpleConvUtil.RegList[ImpleConvUtil.TERMINAL_TYPE.IP_BS].IsMatch(Global.ConvResult["10"]["01"][(k).ToString("0000")].SD))
                                        {
                                            isLoopAllPass = false;
                                            break;
                                        }
                                    }
                                }
                                if (isLoopAllPass)
                                {
                                    // Offset 1 is free in this branch, so this loop always returns
                                    // offset 1 of the block, e.g. "0033" for the block at 0032.
                                    for (int k = j + 1; k < j + ImpleConvUtil.PORT_MAX; k += 4)
                                    {
                                        if (!Global.IsAliveCmdData("10", "01", (k).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                        {
                                            retSd = k.ToString("0000");
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    //先頭の仮想ポートを確保
                    retSd = "0001";
                }
            }
            else
            {
                // Other terminal types: with no "10"/"01" data at all, the result is "0000".
                if (Global.IsAliveCmdData("10", "01", null, Global.DATA_SOURCE.RESULT))
                {
                    for (int i = 0; i <= 1535 && retSd == string.Empty; i += ImpleConvUtil.PORT_MAX)
                    {
                        // A block whose first port is in use yields its first free port, whatever
                        // types occupy it; a full block yields nothing and the scan moves on.
                        if (Global.IsAliveCmdData("10", "01", (i).ToString("0000"), Global.DATA_SOURCE.RESULT))
                        {
                            for (int j = i; j < i + ImpleConvUtil.PORT_MAX; j++)
                            {
                                if (!Global.IsAliveCmdData("10", "01", (j).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                {
                                    retSd = j.ToString("0000");
                                    break;
                                }
                            }
                        }
                        else if (Global.IsAliveCmdData("10", "01", (i + 1).ToString("0000"), Global.DATA_SOURCE.RESULT))
                        {
                            // First port free and second port used by a non-IP_BS SD: the loop
                            // starts at the free first port, so that port is returned. A block
                            // whose second port holds an IP_BS SD is skipped.
                            if (!ImpleConvUtil.RegList[ImpleConvUtil.TERMINAL_TYPE.IP_BS].IsMatch(Global.ConvResult["10"]["01"][(i + 1).ToString("0000")].SD))
                            {
                                for (int j = i; j < i + ImpleConvUtil.PORT_MAX; j++)
                                {
                                    if (!Global.IsAliveCmdData("10", "01", (j).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                    {
                                        retSd = j.ToString("0000");
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // First two ports free: the block is rejected if any used port in it
                            // matches the IP_BS pattern.
                            isLoopAllPass = true;

                            for (int j = i; j < i + ImpleConvUtil.PORT_MAX; j++)
                            {
                                if (Global.IsAliveCmdData("10", "01", (j).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                {
                                    if (ImpleConvUtil.RegList[ImpleConvUtil.TERMINAL_TYPE.IP_BS].IsMatch(Global.ConvResult["10"]["01"][(j).ToString("0000")].SD))
                                    {
                                        isLoopAllPass = false;
                                        break;
                                    }
                                }
                            }
                            if (isLoopAllPass)
                            {
                                // Offset 0 is free here, so this returns the block's first port,
                                // e.g. "0064" for the third block.
                                for (int j = i; j < i + ImpleConvUtil.PORT_MAX; j++)
                                {
                                    if (!Global.IsAliveCmdData("10", "01", (j).ToString("0000"), Global.DATA_SOURCE.RESULT))
                                    {
                                        retSd = j.ToString("0000");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    retSd = "0000";
                }
            }
            // Empty when every block was full or rejected.
            return retSd;

        }
        /// <summary>
        /// 物理コマンド/装置状態系:トランク接続切替　IPトランク仮想ポート取得
        /// </summary>
        /// <returns></returns>
        public static string GetVirtualIpTrunkPort()
        {
            // Returns "000" to "511" in call order as three digits; the 513th call and any later
            // call return an empty string.
            string retSd = string.Empty;
            if (_ipTrkPort <= 511)
            {
                retSd = _ipTrkPort.ToString("000");
                _ipTrkPort++;
            }
            return retSd;
        }
        /// <summary>
        /// 物理コマンド/装置状態系:トランク接続切替　トランクカード番号取得
        /// </summary>
        /// <returns></returns>
        public static string GetTrunkCardNumber()
        {
            // Same scheme as the IP trunk counter with a range of 000 to 127, so 128 numbers per
            // Initialize run.
            string retSd = string.Empty;
            if (_trkCard <= 127)
            {
                retSd = _trkCard.ToString("000");
                _trkCard++;
            }
            return retSd;
        }
        /// <summary>
        /// 物理コマンド/装置状態系:トランク接続切替　WLAN_GATEWAYカード：仮想ポート取得
        /// </summary>
        /// <returns></returns>
        public static string GetWLANPortNumber()
        {
            // Returns "000" to "511" in call order, then an empty string; counted separately from
            // the IP trunk counter.
            string retSd = string.Empty;
            if (_wlanPort <= 511)
            {
                retSd = _wlanPort.ToString("000");
                _wlanPort++;
            }
            return retSd;
        }
        /// <summary>
        /// SIPトランク：仮想ポート取得
        /// </summary>
        /// <returns></returns>
        public static string GetSIPTrunkVirtualPort()
        {
            // Result is "01" followed by three digits, e.g. "01000" on the first call and "01095"
            // on the 96th; later calls return an empty string.
            string retSd = string.Empty;
            if (_sipTrkPort <= 95)
            {
                retSd = "01" + _sipTrkPort.ToString("000");
                _sipTrkPort++;
            }
            return retSd;
        }
        /// <summary>
        /// Unit、Slot取得
        /// </summary>
        /// <param name="apfp"></param>
        /// <returns></returns>
        public static string GetPhisicalUnit(string apfp)
        {
            // Derives a unit number for the key apfp from ConvBase data of command "05", using one
            // of two layouts picked by ipsVer below. Some paths return a stored value as is and
            // others go through GetUnitNum, whose numbers depend on the order keys are first seen
            // since Initialize.
            string retSd = string.Empty;
            string uno = string.Empty;
            string uno2 = string.Empty;

            // Only the first entry of "05"/"8" is examined, since the loop breaks after one key:
            // an SD of exactly "CODE NOT USED" selects CI; any other value, or no data, keeps PI.
            IPS_VERSION ipsVer = IPS_VERSION.PI;
            if (Global.IsAliveCmdData("05", "8", null, Global.DATA_SOURCE.BASE))
            {
                foreach (string key in Global.ConvBase["05"]["8"].Keys)
                {
                    if (Global.ConvBase["05"]["8"][key].SD == "CODE NOT USED") ipsVer = IPS_VERSION.CI;
                    break;
                }
            }

            if (ipsVer == IPS_VERSION.PI)
            {

                CmdItem tmp;
                // A missing key is treated as the text "NONE", which the split below turns into
                // uno "NO" and uno2 "NE".
                if (Global.IsAliveCmdData("05", "8", apfp, Global.DATA_SOURCE.BASE))
                {
                    tmp = new CmdItem(Global.ConvBase["05"]["8"][apfp].SD);
                }
                else
                {
                    tmp = new CmdItem("NONE");
                }
                // The SD must be at least two characters long, or Substring throws. uno is the
                // first two characters and uno2 the rest, e.g. "000203" gives "00" and "0203".
                uno = tmp.SD.Substring(0, 2);
                uno2 = tmp.SD.Substring(2);
                // uno "00": the rest must be one pair from 00 to 07 or two such pairs. An empty
                // rest or a bad pair gives no unit, while other lengths such as 3 pass unchecked.
                // E.g. "0003" leads to GetUnitNum("03").
                if (uno == "00")
                {
                    bool uno2_flg = true;
                    if (uno2.Length == 0)
                    {
                        // UNIT2なし
                        uno2_flg = false;
                    }
                    else if (uno2.Length == 2)
                    {
                        // N+M冗長
                        if (!Regex.IsMatch(uno2, @"^0[0-7]$")) uno2_flg = false;
                    }
                    else if (uno2.Length == 4)
                    {
                        // 1+1冗長
                        if (!Regex.IsMatch(uno2.Substring(0, 2), @"^0[0-7]$") || !Regex.IsMatch(uno2.Substring(2), @"^0[0-7]$")) uno2_flg = false;
                    }
                    if (uno2_flg)
                    {
                        retSd = GetUnitNum(uno2);
                    }
                }
                else if (Regex.IsMatch(uno, @"^0[1234]$"))
                {
                    // Every '0' becomes '4', so "01" to "04" become "41" to "44".
                    retSd = uno.Replace('0', '4');
                }
                else if (uno == "NO")
                {
                    // CM=5のSD=NOの場合はCM=0の値を見る
                    if (Global.IsAliveCmdData("05", "0", apfp, Global.DATA_SOURCE.BASE))
                    {
                        // The fallback reads "05"/"0" for the same key. SD "00" maps keys 00-03 to
                        // the pair keys "0001", "0203", "0405" and "0607", the same keys the CI
                        // branch uses, so a key gets the same unit number on both paths. Keys
                        // above 03 get no unit, and any other SD returns apfp itself.
                        if (Global.ConvBase["05"]["0"][apfp].SD == "00")
                        {
                            switch (apfp)
                            {
                                case "00":
                                    retSd = GetUnitNum("0001");
                                    break;
                                case "01":
                                    retSd = GetUnitNum("0203");
                                    break;
                                case "02":
                                    retSd = GetUnitNum("0405");
                                    break;
                                case "03":
                                    retSd = GetUnitNum("0607");
                                    break;
                            }
                        }
                        else
                        {
                            retSd = apfp;
                        }
                    }
                    else if (apfp == "00")
                    {
                        // Without "05"/"0" data for the key, only key "00" resolves, to the unit
                        // for "0001".
                        retSd = GetUnitNum("0001");
                    }
                }
                else if ((Regex.IsMatch(uno, @"^[0-9]+$")) && (int.Parse(uno) <= UNIT_MAX))
                {
                    // Any other all-digit code up to UNIT_MAX (50) is returned as is, e.g. "12";
                    // larger or non-numeric codes give an empty string.
                    retSd = uno;
                }
            }
            else
            {
                // CI layout: with no "05"/"4" data at all, the result is empty.
                if (Global.IsAliveCmdData("05", "4", null, Global.DATA_SOURCE.BASE))
                {
                    CmdItem tmp;
                    if (!Global.ConvBase["05"]["4"].TryGetValue(apfp, out tmp))
                    {
                        tmp = new CmdItem("NONE");
                    }
                    uno = tmp.SD;
                    // A two-character SD names one of two paired codes: 00/01 map to "0001", 02/03
                    // to "0203", 04/05 to "0405" and 06/07 to "0607". Any other two-character
                    // value reaches GetUnitNum unchanged; SDs of other lengths, apart from "NONE",
                    // give an empty result.
                    if (uno.Length == 2)
                    {
                        switch (uno)
                        {
                            case "00":
                            case "01":
                                uno = "0001";
                                break;
                            case "02":
                            case "03":
                                uno = "0203";
                                break;
                            case "04":
                            case "05":
                                uno = "0405";
                                break;
                            case "06":
                            case "07":
                                uno = "0607";
                                break;
                        }
                        retSd = GetUnitNum(uno);
                    }
                    else if (uno == "NONE")
                    {
                        // Missing key: the pair comes from apfp itself. For keys beyond 03, uno
                        // stays "NONE", and that string is what GetUnitNum receives.
                        switch (apfp)
                        {
                            case "00":
                                uno = "0001";
                                break;
                            case "01":
                                uno = "0203";
                                break;
                            case "02":
                                uno = "0405";
                                break;
                            case "03":
                                uno = "0607";
                                break;
                        }
                        retSd = GetUnitNum(uno);
                    }
                }
            }
            return retSd;
        }
        /// <summary>
        /// 物理コマンド/装置状態系:空きSlot取得
        /// </summary>
        /// <param name="ap"></param>
        /// <param name="unit"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        public static bool GetIdleSlot(string ap, ref string unit, out string slot)
        {
            // Returns the first unit/slot pair that is not a key of "05"/"0" in ConvResult, trying
            // units in order and slots 01 to 18 within each. The search covers units 01 to 04
            // unless "05"/"6" for ap has SD "1", which limits it to one unit. On success, unit and
            // slot receive two-digit strings and the caller's unit value is overwritten.
            slot = string.Empty;
            int fromUnit = ImpleConvUtil.UNIT_MIN;
            int toUnit = 4;
            if (Global.IsAliveCmdData("05", "6", ap, Global.DATA_SOURCE.BASE))
            {
                // The single unit is ap parsed as a number when unit is empty, otherwise the
                // caller's unit; both must be numeric strings or int.Parse throws. E.g. ap "02"
                // with an empty unit searches unit 02 only.
                if (Global.ConvBase["05"]["6"][ap].SD == "1")
                {
                    //UNIT1を指定
                    if (string.IsNullOrEmpty(unit))
                    {
                        fromUnit = int.Parse(ap);
                    }
                    //1(UNIT1,2)から始まるUNITを指定
                    else
                    {
                        fromUnit = int.Parse(unit);
                    }
                    toUnit = fromUnit;
                }
            }
            if (Global.IsAliveCmdData("05", "0", null, Global.DATA_SOURCE.RESULT))
            {
                // Keys are four-digit unit+slot strings, e.g. with "0101" and "0102" used, the
                // search returns unit "01" and slot "03".
                List<string> usedPimCol = new List<string>();
                usedPimCol.AddRange(Global.ConvResult["05"]["0"].Keys);
                for (int u = fromUnit; u <= toUnit; u++)
                {
                    for (int s = ImpleConvUtil.SLOT_MIN; s <= ImpleConvUtil.SLOT_MAX; s++)
                    {
                        if (!usedPimCol.Contains(String.Format("{0:00}{1:00}", u, s)))
                        {
                            unit = u.ToString("00");
                            slot = s.ToString("00");
                            return true;
                        }
                    }
                }
                // Every slot of every searched unit is taken; unit keeps the caller's value and
                // slot stays empty.
                return false;
            }
            else
            {
                // With no "05"/"0" data at all, the first slot of the first searched unit is taken
                // as free.
                unit = fromUnit.ToString("00");
                slot = ImpleConvUtil.SLOT_MIN.ToString("00");
                return true;
            }
        }
        /// <summary>
        /// 全ポート数取得
        /// </summary>
        /// <returns></returns>
        public static int GetTotalConvCount()
        {
            // Counts entries, not distinct ports. It uses the same layout test as GetPhisicalUnit,
            // takes the entry count under sub-key "" of command "14" (PI) or "10" (CI) in
            // ConvBase, and adds the entries of every sub-dictionary of command "07".
            int count = 0;
            IPS_VERSION ipsVer = IPS_VERSION.PI;
            if (Global.IsAliveCmdData("05", "8", null, Global.DATA_SOURCE.BASE))
            {
                foreach (string key in Global.ConvBase["05"]["8"].Keys)
                {
                    if (Global.ConvBase["05"]["8"][key].SD == "CODE NOT USED") ipsVer = IPS_VERSION.CI;
                    break;
                }
            }
            if (ipsVer == IPS_VERSION.PI)
            {
                if (Global.IsAliveCmdData("14", "", null, Global.DATA_SOURCE.BASE))
                {
                    count = Global.ConvBase["14"][""].Count;
                }
            }
            else
            {
                if (Global.IsAliveCmdData("10", "", null, Global.DATA_SOURCE.BASE))
                {
                    count = Global.ConvBase["10"][""].Count;
                }
            }

            // Command "07" adds to either layout, e.g. 40 entries under "14"/"" plus
            // sub-dictionaries of 3 and 5 entries gives 48.
            if (Global.IsAliveCmdData("07", null, null, Global.DATA_SOURCE.BASE))
            {
                foreach (KeyValuePair<string, Dictionary<string, CmdItem>> kvp in Global.ConvBase["07"])
                {
                    count += kvp.Value.Count;
                }
            }
            return count;
        }
        /// <summary>
        /// GetaCM14 時の登録ポート数取得
        /// </summary>
        /// <param name="port">端末種別が何かによって登録ポート数が可変する</param>
        /// <returns></returns>
        public static void GetGetaCM14(int port, out int basePort, out int baseSlot, out int portNum)
        {
            // Port groups: 0-31 gives base port 0, slot 1, 8 ports; 32-63 gives 32, slot 5, 4
            // ports; 64-95 gives 64, slot 13, 8 ports; 96 and above gives 96, slot 17, 4 ports.
            // E.g. port 70 gives base 64, slot 13, 8 ports. Negative ports fall into the 32 group.
            if ((0 <= port && port <= 31) || (64 <= port && port <= 95))
            {
                portNum = 8;
                if (port > 31)
                {
                    basePort = 64;
                    baseSlot = 13;
                }
                else
                {
                    basePort = 0;
                    baseSlot = 1;
                }
            }
            else
            {
                portNum = 4;
                if (port > 95)
                {
                    basePort = 96;
                    baseSlot = 17;
                }
                else
                {
                    basePort = 32;
                    baseSlot = 5;
                }
            }

        }
        /// <summary>
        /// GetaCM10 時の登録ポート数取得
        /// </summary>
        /// <param name="port">端末種別が何かによって登録ポート数が可変する</param>
        /// <param name="pim">偶数はline1,奇数はline2</param>
        /// <returns></returns>
        public static void GetGetaCM10(int port, int pim, out int basePort, out int baseSlot, out int portNum)
        {
            // Two port groups: 0-31 with 8 ports from base 0, and any other port with 4 ports from
            // base 32. The parity of pim picks the slot: even gives 1 or 5, odd gives 13 or 17.
            // E.g. port 40 with pim 3 gives base 32, slot 17, 4 ports.
            if (0 <= port && port <= 31)
            {
                portNum = 8;
                if (pim % 2 == 0)
                {
                    basePort = 0;
                    baseSlot = 1;
                }
                else
                {
                    basePort = 0;
                    baseSlot = 13;
                }
            }
            else
            {
                portNum = 4;
                if (pim % 2 == 0)
                {
                    basePort = 32;
                    baseSlot = 5;
                }
                else
                {
                    basePort = 32;
                    baseSlot = 17;
                }
            }
        }
        /// <summary>
        /// SIP回線一括収容重複チェック
        /// </summary>
        /// <param name="sd"></param>
        /// <returns></returns>
        public static bool IsAlreadyLogged050SIP(string sd)
        {
            // Returns false and records sd the first time it is seen since Initialize, and true on
            // every later call with the same string; the comparison is exact and case-sensitive,
            // and the lookup is linear in the number of recorded strings.
            bool retVal = false;
            if (_050SIPLoggedSd.Contains(sd))
            {
                retVal = true;
            }
            else
            {
                _050SIPLoggedSd.Add(sd);
            }
            return retVal;
        }

        #region HTMLレポート作成
        /// <summary>
        /// 北米CIを使用する
        /// </summary>
        public static bool NorthAmericaFlagForPHS = false;

        /// <summary>
        /// HTMLレポート作成
        /// </summary>
        /// <param name="title"></param>
        /// <param name="outFolder">保存先フォルダ名</param>
        public static void CreateHTMLReport(string title, string outFolder)
        {
            // Writes nothing unless ConvResult holds "05"/"0" data, which CreateHTMLSystemCongfig
            // reads without a check of its own.
            if (!Global.IsAliveCmdData("05", "0", null, Global.DATA_SOURCE.RESULT)) return;
            // A backslash is appended before SAVE_FILE_NAME is joined; if the folder cannot be
            // created, the method returns without writing anything.
            string _outFilePath = outFolder + @"\";

            if (!Directory.Exists(_outFilePath))
            {
                try
                {
                    Directory.CreateDirectory(_outFilePath);
                }
                catch
                {
                    return;
                }
            }
            string wkFileName = _outFilePath + SAVE_FILE_NAME;

            // An existing file is overwritten (append is false). If a section throws, the catch
            // returns and the using block closes the file with whatever was written so far.
            using (StreamWriter file = new StreamWriter(wkFileName, false, System.Text.Encoding.GetEncoding("UTF-8")))
            {
                try
                {
                    file.WriteLine("<html><head>");
                    file.WriteLine(CreateHTMLStyle());
                    file.WriteLine("<meta http-equiv=\"Content-type\"content=\"text/html; charset=UTF-8\">");
                    file.WriteLine("<title>" + title + "</title>");
                    file.WriteLine("</head><body>");
                    // Sections follow this order: title and timestamp, a horizontal rule, then one
                    // block per unit.
                    file.WriteLine(CreateHTMLSystemName());
                    file.WriteLine("<br><hr align=left width=600 size=1><br>");
                    file.WriteLine(CreateHTMLSystemCongfig());
                    file.WriteLine("</body></html>");
                }
                catch
                {
                    return;
                }
            }
        }
        /// <summary>
        /// HTMLレポート作成(システム名、作成日時)
        /// </summary>
        /// <returns></returns>
        private static string CreateHTMLSystemName()
        {
            string HTMLString;

            // Both labels come from resource strings. The timestamp is DateTime.Now, which is
            // already local, so ToLocalTime leaves it unchanged; it is formatted with the current
            // culture's default ToString.
            HTMLString = "<table class='title' border=1><tr><td colspan=2>" + Properties.Resources.MESSAGE21 + "</td></tr></table></br>";
            HTMLString += "<table class='grid'><tr><td>" + Properties.Resources.MESSAGE19 + "</td><td>" + DateTime.Now.ToLocalTime() + "</td></tr></table>";
            return HTMLString;
        }
        /// <summary>
        /// HTMLレポート作成(装置状況)
        /// </summary>
        /// <returns></returns>
        private static string CreateHTMLSystemCongfig()
        {
            // Keys of "05"/"0" in ConvResult are unit+slot strings, used here only to decide which
            // units appear.
            List<string> UnitList = new List<string>();
            UnitList.AddRange(Global.ConvResult["05"]["0"].Keys);
            string HTMLString;

            HTMLString = "<table class='title' border=1><tr><td>" + Properties.Resources.MESSAGE18 + "</td></tr></table><br>";
            // Checks units 01 to 50. A unit gets a block if any "05"/"0" key starts with its two
            // digits (e.g. "0113" for unit 01), or if command "0B", sub "1"+unit, key "00" has a
            // non-empty SD.
            for (int i = ImpleConvUtil.UNIT_MIN; i <= ImpleConvUtil.UNIT_MAX; i++)
            {
                string UnitNo = i.ToString("d2");
                if (UnitList.Exists(x => Regex.IsMatch(x, "^" + UnitNo)) ||
                    (Global.IsAliveCmdData("0B", "1" + UnitNo, "00", Global.DATA_SOURCE.RESULT) &&
                     Global.ConvResult["0B"]["1" + UnitNo]["00"].SD.Length > 0))

                {
                    // The anchor name is the two-digit unit number.
                    HTMLString += "<table class='grid'><tr><td>" + Properties.Resources.MESSAGE20 + "</td><td><a name='" + UnitNo + "' />" + UnitNo + "</td></tr>";
                    HTMLString += "<tr><td>" + Properties.Resources.MESSAGE40 + "(" + Properties.Resources.MESSAGE41 + ")</td><td>";
                    // A missing value is written as &nbsp;.
                    HTMLString += (Global.IsAliveCmdData("0B", "0" + UnitNo, "00", Global.DATA_SOURCE.RESULT) ? Global.ConvResult["0B"]["0" + UnitNo]["00"].SD : "&nbsp;") + "&nbsp;</td></tr>";
                    HTMLString += "<tr><td>" + Properties.Resources.MESSAGE40 + "(" + Properties.Resources.MESSAGE42 + ")</td><td>";
                    HTMLString += (Global.IsAliveCmdData("0B", "1" + UnitNo, "00", Global.DATA_SOURCE.RESULT) ? Global.ConvResult["0B"]["1" + UnitNo]["00"].SD : "&nbsp;") + "</td></tr>";
                    // Eight more rows read sub "2"+unit with keys "20" to "27" (j + 19 for j = 1
                    // to 8); each row label is the resource text plus j.
                    for (int j = 1; j <= 8; j++)
                    {
                        HTMLString += "<tr><td>" + Properties.Resources.MESSAGE40 + "(" + Properties.Resources.MESSAGE43 + j.ToString() + ")</td><td>";
                        HTMLString += (Global.IsAliveCmdData("0B", "2" + UnitNo, (j + 19).ToString(), Global.DATA_SOURCE.RESULT) ? Global.ConvResult["0B"]["2" + UnitNo][(j + 19).ToString()].SD : "&nbsp;") + "</td></tr>";
                    }
                    HTMLString += "</table>";
                    // Each listed unit is followed by its card layout table.
                    HTMLString += "<br>" + CreateHTMLCardConfig(UnitNo);
                    HTMLString += "<br>";
                }
            }

            return HTMLString;
        }
        /// <summary>
        /// HTML作成（装置状況 - カード状態）
        /// </summary>
        /// <param name="Unit"></param>
        /// <returns></returns>
        private static string CreateHTMLCardConfig(string Unit)
        {
            // Builds one unit's card layout as three chassis tables labelled #3, #2 and #1 from
            // top to bottom, holding slots 13-18, 07-12 and 01-06.
            bool leftSlot;
            string HTMLString = "";
            int ch = 3;

            string Pim, cardName, cssclass, cardSlot;
            CardData cd;

            List<List<string>> CardFormat = new List<List<string>>();
            // Each list is read in pairs, left then right, so chassis #3 shows rows 13|16, 14|17
            // and 15|18. leftSlot flips after every slot, so the slot number sits on the outer
            // side of its cell.
            CardFormat.Add(new List<string>(new string[] { "13", "16", "14", "17", "15", "18" }));
            CardFormat.Add(new List<string>(new string[] { "07", "10", "08", "11", "09", "12" }));
            CardFormat.Add(new List<string>(new string[] { "01", "04", "02", "05", "03", "06" }));

            foreach (List<string> CardIt in CardFormat)
            {
                HTMLString += "<table><tr><td valign=top><table border=0><tr><td class=\"Chassis\">#" + ch.ToString() + "</td></tr></table></td>";
                HTMLString += "<td><table border=1 cellspacing=0><tr><td><table>";
                ch--;
                leftSlot = true;
                foreach (string slot in CardIt)
                {
                    // The lookup key is unit plus slot, e.g. "01" + "13" gives "0113"; the SD
                    // stored there is matched against card definitions by GetCardType.
                    Pim = Unit + slot;
                    if (Global.IsAliveCmdData("05", "0", Pim, Global.DATA_SOURCE.RESULT))
                    {
                        cd = GetCardType(Global.ConvResult["05"]["0"][Pim].SD);
                        cardName = cd.type;
                        cssclass = cd.cssclass;
                    }
                    else
                    {
                        cardName = string.Empty;
                        cssclass = string.Empty;
                    }
                    // An empty slot still gets a div holding &nbsp;, with an empty CSS class name
                    // on its cell.
                    if (string.IsNullOrEmpty(cardName))
                    {
                        cardSlot = "<div class='Slot cardName'>&nbsp;</div>";
                    }
                    else
                    {
                        cardSlot = "<div class='Slot cardName'>" + cardName + "</div>";
                    }
                    if (leftSlot)
                    {
                        HTMLString += "<tr><td>" + slot + "</td><td class='Slot " + cssclass + "'>" + cardSlot + "</td>";
                    }
                    else
                    {
                        HTMLString += "<td class='Slot " + cssclass + "'>" + cardSlot + "</td><td>" + slot + "</td><tr>";
                    }
                    leftSlot = !leftSlot;
                }
                HTMLString += "</table></td></tr></table></td></tr></table>";
            }

            return HTMLString;
        }

        /// <summary>
        /// カード情報取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static CardData GetCardType(string type)
        {
            // Linear search for the first card whose cmddata equals the SD exactly; dictionary
            // enumeration order decides the winner if two cards share a cmddata.
            foreach (KeyValuePair<string, CardData> ele in CardCol)
            {
                if (ele.Value.cmddata == type)
                {
                    return ele.Value;
                }
            }
            // With no match, it falls back to the entry stored under the key "", which must exist
            // in CardCol (loaded from CardInfo.xml) or the indexer throws KeyNotFoundException.
            return CardCol[""];
        }
        /// <summary>
        /// HTML決まり文句作成
        /// </summary>
        /// <returns></returns>
        private static string CreateHTMLStyle()
        {
            // Joins two stylesheet files from the html folder under OPProperties.AppFullPath into
            // one style element, with the CSS wrapped in <!-- and --> markers inside it.
            string retText;
            retText = "<style TYPE='text/css'><!--";
            // Each file is read in its own try, so a missing PCPROStyle.css does not stop
            // CardConfig.css from being added; a file that cannot be read adds nothing and no
            // error is reported.
            try
            {
                using (StreamReader sr = new StreamReader(OPProperties.AppFullPath + @"\html\PCPROStyle.css"))
                {
                    retText += sr.ReadToEnd();
                    sr.Close();
                }
            }
            catch
            {
            } 
            try
            {
                using (StreamReader sr = new StreamReader(OPProperties.AppFullPath + @"\html\CardConfig.css"))
                {
                    retText += sr.ReadToEnd();
                    sr.Close();
                }
            }
            catch
            {
            }
            retText += "--></style>";
            return retText;
        }
        /// <summary>
        /// ローカライズ言語変換して返す
        /// </summary>
        /// <param name="str">日本語語句</param>
        /// <returns>ローカライズした文章</returns>
        private static string GetLocalMsg(string str)
        {
            // Returns its argument unchanged.
            return str;
        }
        /// <summary>
        /// カード情報をXMLから取得する
        /// </summary>
        private static void GetCardInfo()
        {
            // Loads database\CardInfo.xml under OPProperties.AppFullPath as a CardData array
            // through XmlSerializer and stores each card in CardCol under its name; every file or
            // parse error is swallowed, so CardCol can stay empty.
            try
            {
                using (System.IO.FileStream fis = new System.IO.FileStream( NORREVO.OPProperties.AppFullPath + @"\" + @"database\CardInfo.xml",
                                                                            System.IO.FileMode.Open,
                                                                            System.IO.FileAccess.Read,
                                                                            System.IO.FileShare.Read))
                {
                    // A deserialization failure leaves CardCol as it was. A duplicate name makes
                    // Add throw, which ends the loop with only the earlier cards stored.
                    try
                    {
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(CardData[]));
                        CardData[] cardInfo = (CardData[])serializer.Deserialize(fis);

                        foreach (CardData card in cardInfo)
                        {
                            CardCol.Add(card.name, card);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #endregion
    }
}
