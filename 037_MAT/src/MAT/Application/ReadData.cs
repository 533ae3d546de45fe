/*
 * Holds the state gathered while reading as public fields: lists of trunk, CCH, route, virtual
 * port, unit, card and slot strings, plus single selected values such as the CCH route, control
 * trunk, OPC and office number.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using NORREVO;
using NORREVO.Common;

namespace MAT.Application
{
    public class ReadData
    {
        /// <summary>
        /// Three numeric CCH codes, 0, 1 and 2, for use as state values.
        /// </summary>
        public const int CCH_NONE = 0;
        public const int CCH_IP = 1;
        public const int CCH_TDM = 2;

        public bool initialRead = false;        // 初期化フラグ
        public List<string> trunkList = new List<string>();
        public List<string> cchList = new List<string>();           // embCCH内線番号リスト
        public List<string> routeList = new List<string>();
        /// <summary>
        /// Starts at 0, which equals CCH_NONE.
        /// </summary>
        public int cchUsedSt = 0;                                   // CCHルート使用状態
        public string cchUsedRoute = "";                            // 使用するCCHルート番号
        public string ctrlTrunk = "";                               // 使用制御トランク番号
        public List<string> virtualPortList = new List<string>();   // 仮装ポート番号リスト
        public List<string> cchUsedRouteList = new List<string>();  // CCHルート番号リスト
        public string opc = "";                                     // OPC 1BOX連動対応
        public string officeNo = "";                                // office No.
        public List<string> unitList = new List<string>();
        public List<string> cardNoList = new List<string>();
        public List<string> slotList = new List<string>();
        public string syncSlot1 = "";
        public string syncSlot2 = "";
        /// <summary>
        /// Seeds unitList with "01", so a new instance already holds one unit entry, while every
        /// other list starts empty.
        /// </summary>
        public ReadData()
        {
            unitList.Add("01");
        }
    }
}
