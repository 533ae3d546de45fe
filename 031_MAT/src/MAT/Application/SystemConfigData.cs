/*
 * Holds what is read from the PBX for the system report: a header, system-wide licence and option
 * tables, per-unit slot arrays, per-slot line data, port-ordered station lists, and a counter that
 * finds IP addresses seen more than once. SystemData builds its licence and option entries from
 * reply strings split on ':'. UnitData.Fill pre-sizes each slot array so that every element starts
 * with a value rather than null. CM10DataCollection keeps its items in arrival order and finds
 * them either by port or by filtered data.
 */
using System.Collections;
using System.Collections.Generic;
using NORREVO.Common;

namespace MAT.Application
{
    /// <summary>
    /// レポートの見出し (接続アカウント・読出し日時・PCProバージョン・警報)
    /// </summary>
    public class SystemData_H
    {
        public string Acount = "";
        public string TimeStamp = "";
        public string pcproVersion = "";
        public string Alerm = "";
    }

    /// <summary>
    /// システム全体の読出し結果 (ハードウェアコード・ライセンス・オプション)
    /// </summary>
    public class SystemData
    {
        public string HardwareCode = "";
        public string HardwareCode_CPU1 = "";
        public bool failover;
        public bool isValidVoIPDCFirmware;
        public Dictionary<string, LicenseData> LicenseCol = new Dictionary<string, LicenseData>();
        public SortedDictionary<string, OptionValue> OptionCol = new SortedDictionary<string, OptionValue>();

        /// <summary>
        /// ライセンス番号の項目を返す (無ければ作る)。F89 と F8B の応答が同じ項目を埋める。
        /// </summary>
        public LicenseData GetLicenseCol(string fd)
        {
            LicenseData data;
            // A licence entry is added only when its key is absent, so Add never meets a duplicate
            // key. A null fd makes the Dictionary throw ArgumentNullException.
            if (!LicenseCol.TryGetValue(fd, out data))
            {
                data = new LicenseData();
                LicenseCol.Add(fd, data);
            }
            return data;
        }

        /// <summary>
        /// F88 の応答 "名称:使用数:最大数" をオプション番号に記録する。
        /// </summary>
        public void SetOptionCol(string fd, string sd)
        {
            // Example: "Name:3:10" splits into three parts, giving Name "Name", Use "3", Maximum
            // "10" and Remains "7". Any other number of parts keeps only the trimmed name, and the
            // other fields stay "". Only Name is trimmed.
            string[] s = sd.Split(':');
            OptionValue value = new OptionValue();
            value.Name = s[0].Trim();
            if (s.Length == 3)
            {
                int use, max;
                value.Use = s[1];
                value.Maximum = s[2];
                // If either count is not an integer, Use and Maximum still keep the raw text, but
                // Remains stays "".
                if (int.TryParse(s[1], out use) && int.TryParse(s[2], out max))
                {
                    value.Remains = (max - use).ToString();
                }
            }
            // The indexer replaces an earlier entry for the same option number instead of
            // throwing. OptionCol orders its entries by the key string, not by its numeric value.
            OptionCol[fd] = value;
        }
    }

    /// <summary>
    /// ライセンス1件 (名称・ソフトウェアコード・認証状態)
    /// </summary>
    public class LicenseData
    {
        public string Name = "";
        public string SoftwareCode = "";
        public string Authentication = "";

        /// <summary>
        /// F89 の応答 "名称:状態" を分ける。状態 "A" が認証済み。
        /// </summary>
        public void SetNameAndAuthentication(string sd)
        {
            // Example: "Name:A" takes resource L045, and "Name:B" takes L046. The test is exact
            // and untrimmed, so "a" or " A" also take L046. With no colon, or more than one colon,
            // Authentication keeps its previous value.
            string[] s = sd.Split(':');
            Name = s[0].Trim();
            if (s.Length == 2)
            {
                Authentication = Properties.Resources.ResourceManager.GetString("A" == s[1] ? "L045" : "L046");
            }
        }
    }

    /// <summary>
    /// オプション1件 (名称・使用数・最大数・残数)
    /// </summary>
    public class OptionValue
    {
        public string Name = "";
        public string Use = "";
        public string Maximum = "";
        public string Remains = "";
    }

    /// <summary>
    /// ユニット1つの読出し結果。スロット別の配列は18スロット分。
    /// </summary>
    public class UnitData
    {
        /// <summary>
        /// Sizes every per-slot array below, so slot indexes run from 0 to 17.
        /// </summary>
        private const int SLOT = 18;

        public string No = "";
        public bool Valid;
        public string status = "";
        public bool secondary;
        public string primaryConnect = "";
        public string secondaryConnect = "";
        public string DualCPU = "";
        public string CPUACTVersion = "";
        public string CPUSTBYVersion = "";

        public string[] CMDData = Fill(SLOT, "");
        public string[] CardType = Fill(SLOT, "");
        public string[] CssClass = Fill(SLOT, "");
        public string[] ST = Fill(SLOT, "");
        public string[] Detail = Fill(SLOT, "");
        public string[] CardSerialNo = Fill(SLOT, "");
        public string[] CardLotNo = Fill(SLOT, "");
        /// <summary>
        /// Port count, card version and CPU version start as "-"; the other slot strings start as
        /// "".
        /// </summary>
        public string[] CardPortCnt = Fill(SLOT, "-");
        /// <summary>
        /// Being int, an unread slot here holds 0.
        /// </summary>
        public int[] CktNo = new int[SLOT];
        /// <summary>カード上のファームウェア版数 ("-" は不明)</summary>
        public string[] Version = Fill(SLOT, "-");
        /// <summary>CPUが持つファームウェア版数 ("-" は不明)</summary>
        public string[] FirmVersionOnCPU = Fill(SLOT, "-");
        public string isdnSync1 = "";
        public string isdnSync2 = "";

        public string MaintIPAdr = "";
        public string MaintstbyIPAdr = "";
        public string MaintSubnetMask = "";
        public string Maintdefgw = "";
        public string VoIPAdr = "";
        public string VoIPStbyAdr = "";
        public string VoIPSubnetMask = "";
        public string VoIPdefgw = "";
        /// <summary>
        /// Eight RTP addresses, held separately from the 18 slots.
        /// </summary>
        public string[] RTPIPAdr = Fill(8, "");

        public string ActVoIPDCKind = "";
        public string ActVoIPDCVersion = "";
        public string ActVoIPDCVersionCPU = "";
        public string ActVoIPDCUpdateStatus = "";
        public int ActE83;
        public string StbyVoIPDCKind = "";
        public string StbyVoIPDCVersion = "";
        public string StbyVoIPDCVersionCPU = "";
        public string StbyVoIPDCUpdateStatus = "";
        public int StbyE83;

        /// <summary>
        /// Each call makes a new array, so no two fields or instances share one. A count of 0 gives
        /// an empty array, and a negative count throws OverflowException.
        /// </summary>
        internal static string[] Fill(int count, string value)
        {
            string[] array = new string[count];
            for (int i = 0; i < count; i++)
            {
                array[i] = value;
            }
            return array;
        }
    }

    /// <summary>
    /// スロット1つの回線データ (回線番号 01～99 の順)
    /// </summary>
    public class LenData
    {
        public string[] Data = UnitData.Fill(99, "");

        /// <summary>読み出せた回線の数</summary>
        public int getDataCount()
        {
            int count = 0;
            foreach (string data in Data)
            {
                if (data.Length > 0)
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// 読み出したIPアドレスを集め、2回以上現れたものを重複として返す
    /// </summary>
    public class CollisionIPAddress
    {
        /// <summary>
        /// Maps each address to the number of times it has been seen.
        /// </summary>
        private Dictionary<string, int> adrCount = new Dictionary<string, int>();

        public void SetCollisionAdr(string adr)
        {
            // Null and "" are never counted, so they can never be reported as collisions.
            if (string.IsNullOrEmpty(adr))
            {
                return;
            }
            int count;
            // A missing key leaves count at 0, so the first sighting stores 1 and the second
            // stores 2. Only at 2 or more does the address count as a collision.
            adrCount.TryGetValue(adr, out count);
            adrCount[adr] = count + 1;
        }

        public List<string> GetCollisionAdrs()
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, int> pair in adrCount)
            {
                if (pair.Value > 1)
                {
                    list.Add(pair.Key);
                }
            }
            return list;
        }

        public bool Contains(string adr)
        {
            int count;
            // The null test runs first because TryGetValue throws on a null key.
            return adr != null && adrCount.TryGetValue(adr, out count) && count > 1;
        }

        public int Count
        {
            // Builds the whole list again on each read.
            get { return GetCollisionAdrs().Count; }
        }

        public void Clear()
        {
            // Drops every count, so addresses from an earlier read do not add to the next one.
            adrCount.Clear();
        }
    }

    /// <summary>
    /// ポート番号 (FD) とそのデータ (SD) の組
    /// </summary>
    public class CM10Data
    {
        public string Port = "";
        public string Data = "";
    }

    /// <summary>
    /// 端末1台 (ポート・局番・IPアドレス・接続状態・端末種別)
    /// </summary>
    public class StnData : CM10Data
    {
        public string IpAddress = "";
        public string Connect = "";
        public string StnType = "";

        /// <summary>表示用の局番 (A,B を *,# に戻す)</summary>
        public string GetDisplayStation()
        {
            return StringCheck.ChangeStationString(Data, false);
        }
    }

    /// <summary>
    /// ポート順に集めた読出し結果
    /// </summary>
    public class CM10DataCollection<T> : IEnumerable<T> where T : CM10Data, new()
    {
        /// <summary>
        /// Items stay in the order added. Duplicate ports are allowed, and lookups return the first
        /// match.
        /// </summary>
        private List<T> list = new List<T>();

        /// <summary>
        /// Note the argument order: sd becomes Data and fd becomes Port.
        /// </summary>
        public void Add(string sd, string fd)
        {
            T data = new T();
            data.Data = sd;
            data.Port = fd;
            list.Add(data);
        }

        public int DataCount
        {
            get { return list.Count; }
        }

        public T GetCM10DataFromPort(string port)
        {
            // Returns null when no item has that port.
            return list.Find(d => d.Port == port);
        }

        /// <summary>
        /// 種別が kind で、種別記号を除いたデータが data に一致する最初の項目
        /// </summary>
        public T GetCM10DataFormData(string data, StringCheck.DataKind kind)
        {
            // Compares the data kind first, then compares the data with its kind mark filtered out
            // against data exactly.
            return list.Find(d => StringCheck.GetLenDataKind(d.Data) == kind && StringCheck.FilterLenData(d.Data) == data);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
