/*
 * Holds line data read on the detail screen in three string maps: data per LEN, route number per
 * trunk, and kind per route number. The Add and Set methods both overwrite any entry already under
 * the key, so giving a key twice keeps the last value. The getters return an empty string for a
 * missing key instead of throwing.
 */
using System.Collections.Generic;

namespace MAT.Application
{
    /// <summary>
    /// 詳細画面で読み出した回線データ: LEN (号機+スロット+回路) ごとのデータ、
    /// 中継線データ (D000 など) ごとのルート、ルートごとの種別
    /// </summary>
    public class LenData
    {
        private readonly Dictionary<string, string> lenData = new Dictionary<string, string>();
        private readonly Dictionary<string, string> route = new Dictionary<string, string>();
        private readonly Dictionary<string, string> kind = new Dictionary<string, string>();

        public void AddLENData(string len, string data)
        {
            // The indexer assigns rather than calling Add, so a repeated LEN replaces its data
            // instead of throwing.
            lenData[len] = data;
        }

        public void SetLENData(string len, string data)
        {
            lenData[len] = data;
        }

        /// <summary>読み出していない LEN は ""</summary>
        public string GetLenData(string len)
        {
            string data;
            return lenData.TryGetValue(len, out data) ? data : "";
        }

        public void AddRoute(string trunk, string routeNo)
        {
            route[trunk] = routeNo;
        }

        public void SetRoute(string trunk, string routeNo)
        {
            route[trunk] = routeNo;
        }

        /// <summary>ルートのない中継線は ""</summary>
        public string GetRoute(string trunk)
        {
            string routeNo;
            return route.TryGetValue(trunk, out routeNo) ? routeNo : "";
        }

        public void AddKind(string routeNo, string routeKind)
        {
            // No getter reads this map in the shown code; it is only written through AddKind.
            kind[routeNo] = routeKind;
        }
    }
}
