/*
 * Keeps in-memory tables for a speed-dial and one-touch memory area and answers queries about it
 * by big block and middle block. MemoryBlockManager holds per-entry SpeedDialData keyed by block
 * number. RefreshMiddlieBlock rebuilds 2000 middle-block summaries (20 big blocks × 100 middle
 * blocks), each counting its used entries. It then attaches every station group from
 * StationGroupManager to each middle block in that group's range. StationManager stores station
 * and LEN records, and StationGroupManager merges stations that share the same start block and
 * block count into numbered groups. Block data must be set before RefreshMiddlieBlock runs,
 * because used counts are computed only at that point.
 */
using System;
using System.Drawing.Printing;
using System.Collections.Generic;



namespace MAT.Application
{
    /// <summary>
    /// One memory entry; every field defaults to an empty string, and CalcMiddleBlockUsedCount
    /// treats an empty StationNo as an unused entry.
    /// </summary>
    public class SpeedDialData
    {
        private string accessCode = "";
        private string stationNo = "";
        private string name = "";
        private string kanji = "";
        private string simplified = "";
        private string traditional = "";

        public string AccessCode
        {
            get { return accessCode; }
            set { accessCode = value; }
        }

        public string StationNo
        {
            get { return stationNo; }
            set { stationNo = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Kanji
        {
            get { return kanji; }
            set { kanji = value; }
        }

        public string Simplified
        {
            get { return simplified; }
            set { simplified = value; }
        }

        public string Traditional
        {
            get { return traditional; }
            set { traditional = value; }
        }
    }

    /// <summary>
    /// Summary of one middle block (ten entries): its used-entry count, fixed when it is built,
    /// plus the station groups whose ranges cover it.
    /// </summary>
    public class MiddleBlockData
    {
        private string bigBlock = "";
        private string middleBlock = "";
        private int usedCnt;
        private List<MiddleBlockDetail> middleBlockDetailList = new List<MiddleBlockDetail>();

        /// <summary>
        /// True once at least one station group has been attached by AddMiddleBlockDetail.
        /// </summary>
        public bool Allocated
        {
            get
            {
                if (middleBlockDetailList.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Chosen from the number of attached groups: none gives BLANK, one gives SPEEDDIAL_STATION
        /// or ONETOUCH from that group's kind, and two or more overlapping groups give INVALID.
        /// </summary>
        public MemoryAreaMenuType MenuType
        {
            get
            {
                if (middleBlockDetailList.Count == 0)
                {
                    return MemoryAreaMenuType.BLANK;
                }

                if (middleBlockDetailList.Count == 1)
                {
                    if (middleBlockDetailList[0].kind == SpeedDialKind.SpeedDial)
                    {
                        return MemoryAreaMenuType.SPEEDDIAL_STATION;
                    }
                    else
                    {
                        return MemoryAreaMenuType.ONETOUCH;
                    }
                }

                return MemoryAreaMenuType.INVALID;
            }
        }

        /// <summary>
        /// Number of the ten entries with a non-empty StationNo, captured in the constructor and
        /// not updated afterwards.
        /// </summary>
        public int UsedCount
        {
            get { return usedCnt; }
        }

        public int StationGroupCount
        {
            get { return middleBlockDetailList.Count; }
        }

        public MiddleBlockData(string bigBlock, string middleBlock, int usedCnt)
        {
            this.bigBlock = bigBlock;
            this.middleBlock = middleBlock;
            this.usedCnt = usedCnt;
        }

        /// <summary>
        /// Stores the caller's list reference rather than a copy, so stations added to or removed
        /// from the group later show up in tooltips and GetUsedStationList.
        /// </summary>
        public void AddMiddleBlockDetail(List<string> stationList, string startMiddleBlock, int useBlock, SpeedDialKind kind)
        {
            MiddleBlockDetail detail = new MiddleBlockDetail();
            detail.stationList = stationList;
            detail.startMiddleBlock = startMiddleBlock;
            detail.useBlock = useBlock;
            detail.kind = kind;
            middleBlockDetailList.Add(detail);
        }

        /// <summary>
        /// Builds multi-line tooltip text from localized labels. The first line gives the entry
        /// range, e.g. bigBlock "03" and middleBlock "15" give "03150-03159". The rest depends on
        /// how many groups cover the block.
        /// </summary>
        public string GetTooltipString()
        {
            string result = SpeedDialPlugin.GetLocalMsg("ToolTip00") + bigBlock + middleBlock + "0-" + bigBlock + middleBlock + "9";

            // Unallocated block: only the used count out of ten is shown.
            if (middleBlockDetailList.Count == 0)
            {
                result += "\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip01") + usedCnt + "/10";
            }
            else if(middleBlockDetailList.Count == 1)
            {
                MiddleBlockDetail detail = middleBlockDetailList[0];
                string stationList = "";
                string kind = "";

                // Lists at most ten stations. The index check runs before appending, so "..." is
                // added only when an eleventh station exists; with exactly ten, no ellipsis
                // appears.
                for (int iCnt = 0; iCnt < detail.stationList.Count; iCnt++)
                {
                    if (iCnt == 10)
                    {
                        stationList += "...";
                        break;
                    }

                    if (stationList == "")
                    {
                        stationList = detail.stationList[iCnt];
                    }
                    else
                    {
                        stationList += ", " + detail.stationList[iCnt];
                    }
                }

                if (detail.kind == SpeedDialKind.SpeedDial)
                {
                    kind = SpeedDialPlugin.GetLocalMsg("L002");
                }
                else
                {
                    kind = SpeedDialPlugin.GetLocalMsg("L011");
                }

                result += "\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip01") + usedCnt + "/10";
                result += "\r\n\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip02") + kind;
                result += "\r\n\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip03") + stationList;
                result += "\r\n\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip04") + detail.useBlock;
            }
            else
            {
                result += "\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip01") + usedCnt + "/10";
                result += "\r\n\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip05");

                string stationList = "";
                int dispCnt = 0;

                List<string> useStationList = new List<string>();

                // Stations are de-duplicated across groups. The ellipsis is appended as soon as
                // the tenth distinct station is listed, and both loops then stop.
                foreach (MiddleBlockDetail MiddleBlockDetail in middleBlockDetailList)
                {
                    for (int iCnt = 0; iCnt < MiddleBlockDetail.stationList.Count; iCnt++)
                    {
                        string stationNo = MiddleBlockDetail.stationList[iCnt];

                        if (!useStationList.Contains(stationNo))
                        {
                            useStationList.Add(stationNo);

                            if (stationList == "")
                            {
                                stationList = MiddleBlockDetail.stationList[iCnt];
                            }
                            else
                            {
                                stationList += ", " + MiddleBlockDetail.stationList[iCnt];
                            }

                            dispCnt++;

                            if (dispCnt == 10)
                            {
                                stationList += "...";
                                break;
                            }
                        }
                    }

                    // Leaves the outer loop once the inner loop has reached the ten-station limit.
                    if (dispCnt == 10)
                    {
                        break;
                    }
                }

                result += "\r\n\r\n" + SpeedDialPlugin.GetLocalMsg("ToolTip03") + stationList;
            }

            return result;
        }

        /// <summary>
        /// Reports the covering group's start middle block and block count only when exactly one
        /// group covers this block; otherwise the outputs stay "" and -1.
        /// </summary>
        public void GetUsedRange(out string startMiddleBlock, out int blockCnt)
        {
            startMiddleBlock = "";
            blockCnt = -1;

            if (middleBlockDetailList.Count == 1)
            {
                MiddleBlockDetail detail = middleBlockDetailList[0];
                startMiddleBlock = detail.startMiddleBlock;
                blockCnt = detail.useBlock;
            }
        }

        /// <summary>
        /// Returns the single covering group's own station list, or null when zero or several
        /// groups cover the block.
        /// </summary>
        public List<string> GetUsedStationList()
        {
            List<string> result = null;

            if (middleBlockDetailList.Count == 1)
            {
                MiddleBlockDetail detail = middleBlockDetailList[0];
                result = detail.stationList;
            }

            return result;
        }

        /// <summary>
        /// The single covering group's SpeedDialKind cast to int, or -1 when the block is
        /// unallocated or overlapped.
        /// </summary>
        public int GetServiceKind()
        {
            int result = -1;

            if (middleBlockDetailList.Count == 1)
            {
                MiddleBlockDetail detail = middleBlockDetailList[0];
                result = (int)detail.kind;
            }

            return result;
        }

        /// <summary>
        /// One group's view as attached to a middle block. useBlock is the group's whole block
        /// count, not a position within it.
        /// </summary>
        private class MiddleBlockDetail
        {
            public List<string> stationList = new List<string>();
            public int useBlock = 0;
            public string startMiddleBlock = "";
            public SpeedDialKind kind;
        }
    }

    /// <summary>
    /// blockList maps five-character entry numbers (big + middle + one digit) to entries.
    /// middleBlockList maps four-character big+middle keys to summaries built by
    /// RefreshMiddlieBlock.
    /// </summary>
    public class MemoryBlockManager
    {
        private Dictionary<string, SpeedDialData> blockList = new Dictionary<string, SpeedDialData>();
        private Dictionary<string, MiddleBlockData> middleBlockList = new Dictionary<string, MiddleBlockData>();

        /// <summary>
        /// Replaces any existing entry for the same block number.
        /// </summary>
        public void SetBlockData(string blockNo, SpeedDialData speedDialData)
        {
            if (blockList.ContainsKey(blockNo))
            {
                blockList.Remove(blockNo);
            }

            blockList.Add(blockNo, speedDialData);
        }

        /// <summary>
        /// Returns null for block numbers that have never been set.
        /// </summary>
        public SpeedDialData GetBlockData(string blockNo)
        {
            if (blockList.ContainsKey(blockNo))
            {
                return blockList[blockNo];
            }

            return null;
        }

        /// <summary>
        /// Discards all summaries and rebuilds them, so any earlier group attachments are dropped.
        /// Used counts are read from blockList as it stands now.
        /// </summary>
        public void RefreshMiddlieBlock(StationGroupManager stnMng)
        {
            middleBlockList.Clear();

            for (int bigBlockCnt = 0; bigBlockCnt < 20; bigBlockCnt++)
            {
                for (int middleBlockCnt = 0; middleBlockCnt < 100; middleBlockCnt++)
                {
                    // Two-digit padding makes keys like "03"+"07" = "0307", which matches the
                    // format the query methods and the group data build.
                    string bigBlock = bigBlockCnt.ToString("d2");
                    string middleBlock = middleBlockCnt.ToString("d2");
                    string key = bigBlock + middleBlock;
                    MiddleBlockData data = new MiddleBlockData(bigBlock, middleBlock, CalcMiddleBlockUsedCount(bigBlock, middleBlock));
                    middleBlockList.Add(key, data);
                }
            }

            // With no group manager, every block is left unallocated but still has its used count.
            if(stnMng == null)
            {
                return;
            }

            Dictionary<int , StationGroupData> stnGrpList = stnMng.StationGroupList;

            foreach (KeyValuePair<int, StationGroupData> trgt in stnGrpList)
            {            
                StationGroupData data = trgt.Value;

                string bigBlock = data.BigBlock;
                // MiddleBlock and MiddleBlockCount are stored as strings and must be decimal
                // digits for int.Parse to succeed.
                int middleBlock = int.Parse(data.MiddleBlock);
                int middleBlockCnt = int.Parse(data.MiddleBlockCount);

                for (int iCnt = 0; iCnt < middleBlockCnt; iCnt++)
                {
                    // The key is built from the group's start plus the offset. For example, start
                    // 98 with count 3 gives "xx98", "xx99" and "xx100"; the last has no summary,
                    // so the range is clipped at middle block 99.
                    string key = bigBlock + (middleBlock + iCnt).ToString("d2");

                    if (middleBlockList.ContainsKey(key))
                    {
                        MiddleBlockData middleBlockData = middleBlockList[key];
                        // Each covered block records the group's start and full block count, so
                        // any one of them can recover the whole range.
                        middleBlockData.AddMiddleBlockDetail(data.StationList, data.MiddleBlock, middleBlockCnt, data.Kind);
                    }
                }
            }
        }

        public bool GetMiddleBlockAllocated(string bigBlock, string middleBlock)
        {
            bool result = false;

            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                result = data.Allocated;
            }

            return result;
        }

        /// <summary>
        /// Unknown keys report BLANK, the same as an existing block with no group attached.
        /// </summary>
        public MemoryAreaMenuType GetMiddleBlockMenuType(string bigBlock, string middleBlock)
        {
            MemoryAreaMenuType result = MemoryAreaMenuType.BLANK;

            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                result = data.MenuType;
            }

            return result;
        }

        /// <summary>
        /// For a block owned by exactly one group, appends the used total across the group's whole
        /// range. For example, start "15" with count 3 sums middle blocks 15, 16 and 17 and shows
        /// it out of 30.
        /// </summary>
        public string GetMiddleBlockTooltipString(string bigBlock, string middleBlock)
        {
            string result = "";

            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                result = data.GetTooltipString();

                if (data.StationGroupCount == 1)
                {
                    int useCount = 0;
                    string startMiddleBlock;
                    int blockCnt;

                    // StationGroupCount is 1 here, so GetUsedRange has filled in a real start
                    // block and count. This means the int.Parse below never sees the empty
                    // default.
                    GetMiddleBlockUsedRange(bigBlock, middleBlock, out startMiddleBlock, out blockCnt);

                    int middleValue = int.Parse(startMiddleBlock);

                    for (int iCnt = middleValue; iCnt < (middleValue + blockCnt); iCnt++)
                    {
                        // Re-padding to two digits rebuilds keys in the same format
                        // RefreshMiddlieBlock used.
                        useCount += GetMiddleBlockUsedCount(bigBlock, (iCnt).ToString("d2"));
                    }

                    result += "\r\n(" + SpeedDialPlugin.GetLocalMsg("ToolTip01") + useCount + "/" + (blockCnt * 10) + ")";
                }
            }

            return result;
        }

        public int GetMiddleBlockUsedCount(string bigBlock, string middleBlock)
        {
            int result = 0;
            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                result = data.UsedCount;
            }

            return result;
        }

        /// <summary>
        /// Outputs stay "" and -1 when the key is unknown or the block is not covered by exactly
        /// one group.
        /// </summary>
        public void GetMiddleBlockUsedRange(string bigBlock, string middleBlock, out string startMiddleBlock, out int blockCnt)
        {
            startMiddleBlock = "";
            blockCnt = -1;

            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                data.GetUsedRange(out startMiddleBlock, out blockCnt);
            }
        }

        public List<string> GetMiddleBlockStationList(string bigBlock, string middleBlock)
        {
            List<string> result = null;

            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                result = data.GetUsedStationList();
            }

            return result;
        }

        public int GetMiddleBlockServiceKind(string bigBlock, string middleBlock)
        {
            int result = -1;

            string key = bigBlock + middleBlock;

            if (middleBlockList.ContainsKey(key))
            {
                MiddleBlockData data = middleBlockList[key];
                result = data.GetServiceKind();
            }

            return result;
        }

        /// <summary>
        /// Counts the filled entries among the ten entries of one middle block, e.g. "0315" checks
        /// "03150" through "03159". An entry counts only if it exists and has a non-empty
        /// StationNo.
        /// </summary>
        private int CalcMiddleBlockUsedCount(string bigBlock, string middleBlock)
        {
            int result = 0;

            for (int iCnt = 0; iCnt < 10; iCnt++)
            {
                SpeedDialData stnData = GetBlockData(bigBlock + middleBlock + iCnt.ToString());

                if (stnData != null && stnData.StationNo != "")
                {
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Empties both tables; summary queries then return their defaults until
        /// RefreshMiddlieBlock runs again.
        /// </summary>
        public void Clear()
        {
            blockList.Clear();
            middleBlockList.Clear();
        }
    }

    /// <summary>
    /// Station record with its allocation held as strings; an empty BigBlock is read as "not
    /// allocated" by the allocation getters.
    /// </summary>
    public class StationData
    {
        private string stationNo = "";
        private string bigBlock = "";
        private string middleBlock = "";
        private string middleBlockCnt = "";
        private string assign = "";
        private SpeedDialKind kind;

        public string StationNo
        {
            get { return stationNo; }
            set { stationNo = value; }
        }

        public string BigBlock
        {
            get { return bigBlock; }
            set { bigBlock = value; }
        }

        public string MiddleBlock
        {
            get { return middleBlock; }
            set { middleBlock = value; }
        }

        public string MiddleBlockCount
        {
            get { return middleBlockCnt; }
            set { middleBlockCnt = value; }
        }

        public string Assign
        {
            get { return assign; }
            set { assign = value; }
        }

        public SpeedDialKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }
    }

    /// <summary>
    /// Allocation record stored per LEN key in StationManager.
    /// </summary>
    public class LenData
    {
        private string bigBlock = "";
        private string middleBlock = "";
        private string middleBlockCnt = "";
        private string assign = "";

        public string BigBlock
        {
            get { return bigBlock; }
            set { bigBlock = value; }
        }

        public string MiddleBlock
        {
            get { return middleBlock; }
            set { middleBlock = value; }
        }

        public string MiddleBlockCount
        {
            get { return middleBlockCnt; }
            set { middleBlockCnt = value; }
        }

        public string Assign
        {
            get { return assign; }
            set { assign = value; }
        }
    }

    /// <summary>
    /// LEN tables and station tables are kept separately for speed dial and one touch, each keyed
    /// by string.
    /// </summary>
    public class StationManager
    {
        Dictionary<string, LenData> speedDialLenList = new Dictionary<string, LenData>();
        Dictionary<string, LenData> oneTouchLenList = new Dictionary<string, LenData>();
        Dictionary<string, StationData> speedDialStationList = new Dictionary<string, StationData>();
        Dictionary<string, StationData> oneTouchStationList = new Dictionary<string, StationData>();

        /// <summary>
        /// True once any one-touch LEN record has been stored.
        /// </summary>
        public bool OneTouchLenDataRead
        {
            get
            {
                if (oneTouchLenList.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        public int SpeedDialStationCount
        {
            get { return speedDialStationList.Count; }
        }

        public int OunTouchStationCount
        {
            get { return oneTouchStationList.Count; }
        }

        public Dictionary<string, StationData> SpeedDialStationList
        {
            get { return speedDialStationList; }
        }

        public Dictionary<string, StationData> OneTouchStationList
        {
            get { return oneTouchStationList; }
        }

        /// <summary>
        /// Upsert: reuses the existing record for this LEN and overwrites all four fields, or
        /// creates and registers a new one.
        /// </summary>
        public void SetSpeedDialLenData(string len, string bigBlock, string middleBlock, string middleBlockCnt, string assign)
        {
            LenData lenData;

            if (speedDialLenList.ContainsKey(len))
            {
                lenData = speedDialLenList[len];
            }
            else
            {
                lenData = new LenData();
                speedDialLenList.Add(len, lenData);
            }

            lenData.BigBlock = bigBlock;
            lenData.MiddleBlock = middleBlock;
            lenData.MiddleBlockCount = middleBlockCnt;
            lenData.Assign = assign;
        }

        public LenData GetSpeedDialLenData(string len)
        {
            LenData result = null;

            if (speedDialLenList.ContainsKey(len))
            {
                result = speedDialLenList[len];
            }

            return result;
        }

        /// <summary>
        /// Same upsert as the speed-dial variant, against the one-touch table.
        /// </summary>
        public void SetOneTouchLenData(string len, string bigBlock, string middleBlock, string middleBlockCnt, string assign)
        {
            LenData lenData;

            if (oneTouchLenList.ContainsKey(len))
            {
                lenData = oneTouchLenList[len];
            }
            else
            {
                lenData = new LenData();
                oneTouchLenList.Add(len, lenData);
            }

            lenData.BigBlock = bigBlock;
            lenData.MiddleBlock = middleBlock;
            lenData.MiddleBlockCount = middleBlockCnt;
            lenData.Assign = assign;
        }

        public LenData GetOneTouchLenData(string len)
        {
            LenData result = null;

            if (oneTouchLenList.ContainsKey(len))
            {
                result = oneTouchLenList[len];
            }

            return result;
        }

        /// <summary>
        /// First registration wins; a later call for the same station is ignored and does not
        /// replace the stored record.
        /// </summary>
        public void SetSpeedDialStation(string station, StationData stationData)
        {
            if (!speedDialStationList.ContainsKey(station))
            {
                speedDialStationList.Add(station, stationData);
            }
        }

        public StationData GetSpeedDialStation(string station)
        {
            StationData result = null;

            if (speedDialStationList.ContainsKey(station))
            {
                result = speedDialStationList[station];
            }

            return result;
        }

        /// <summary>
        /// Same add-only rule as SetSpeedDialStation, for the one-touch table.
        /// </summary>
        public void SetOneTouchStation(string station, StationData stationData)
        {
            if (!oneTouchStationList.ContainsKey(station))
            {
                oneTouchStationList.Add(station, stationData);
            }
        }

        public StationData GetOneTouchStation(string station)
        {
            StationData result = null;

            if (oneTouchStationList.ContainsKey(station))
            {
                result = oneTouchStationList[station];
            }

            return result;
        }

        /// <summary>
        /// Succeeds only for a known station with a non-empty BigBlock. On failure all three
        /// outputs are empty strings and the result is false.
        /// </summary>
        public bool GetSpeedDialAllocation(string station, out string bigBlock, out string startBlock, out string blockCnt)
        {
            bool result = false;
            bigBlock = "";
            startBlock = "";
            blockCnt = "";

            if (speedDialStationList.ContainsKey(station))
            {
                StationData stationData = speedDialStationList[station];

                if (stationData.BigBlock != "")
                {
                    result = true;
                    bigBlock = stationData.BigBlock;
                    startBlock = stationData.MiddleBlock;
                    blockCnt = stationData.MiddleBlockCount;
                }
            }

            return result;
        }

        /// <summary>
        /// Same lookup rules as GetSpeedDialAllocation, against the one-touch table.
        /// </summary>
        public bool GetOneTouchAllocation(string station, out string bigBlock, out string startBlock, out string blockCnt)
        {
            bool result = false;
            bigBlock = "";
            startBlock = "";
            blockCnt = "";

            if (oneTouchStationList.ContainsKey(station))
            {
                StationData stationData = oneTouchStationList[station];

                if (stationData.BigBlock != "")
                {
                    result = true;
                    bigBlock = stationData.BigBlock;
                    startBlock = stationData.MiddleBlock;
                    blockCnt = stationData.MiddleBlockCount;
                }
            }

            return result;
        }

        public void Clear()
        {
            speedDialLenList.Clear();
            oneTouchLenList.Clear();
            speedDialStationList.Clear();
            oneTouchStationList.Clear();
        }
    }

    /// <summary>
    /// A station record reused as a group header, with the member station numbers kept as a
    /// duplicate-free list.
    /// </summary>
    public class StationGroupData:StationData
    {
        private List<string> stationList = new List<string>();

        public int StationCount
        {
            get { return stationList.Count; }
        }

        public List<string> StationList
        {
            get { return stationList; }
        }

        /// <summary>
        /// Duplicate station numbers are ignored, so StationCount counts distinct stations.
        /// </summary>
        public void SetStation(string station)
        {
            if (!stationList.Contains(station))
            {
                stationList.Add(station);
            }
        }

        /// <summary>
        /// Unknown stations are ignored. Since SetStation blocks duplicates, a single removal takes
        /// the station out entirely.
        /// </summary>
        public void RemoveStation(string station)
        {
            if (stationList.Contains(station))
            {
                stationList.Remove(station);
            }
        }
    }

    /// <summary>
    /// Groups are stored by integer index. Two lookup tables, one per kind, map a range key of
    /// BigBlock + MiddleBlock + MiddleBlockCount to that index, so the same range under each kind
    /// forms two separate groups.
    /// </summary>
    public class StationGroupManager
    {
        private List<int> groupIndexList = new List<int>();
        private Dictionary<int, StationGroupData> stnGrpList = new Dictionary<int, StationGroupData>();
        private Dictionary<string, int> blockToGrpSpeedDialList = new Dictionary<string, int>();
        private Dictionary<string, int> blockToGrpOneTouchList = new Dictionary<string, int>();

        public Dictionary<int, StationGroupData> StationGroupList
        {
            get { return stnGrpList; }
        }

        /// <summary>
        /// Joins the station to the group for its exact range and kind, or creates that group if
        /// none exists. The group's Kind comes from the kind argument, not from stationData.Kind.
        /// </summary>
        public void SetStationGroup(StationData stationData, SpeedDialKind kind)
        {
            string block = stationData.BigBlock + stationData.MiddleBlock;
            string middleBlockCnt = stationData.MiddleBlockCount;
            Dictionary<string, int> blockToGrp;

            if (kind == SpeedDialKind.SpeedDial)
            {
                blockToGrp = blockToGrpSpeedDialList;
            }
            else
            {
                blockToGrp = blockToGrpOneTouchList;
            }

            // Range key example: big "03", middle "15", count "3" gives "03153". Stations with the
            // same start but a different count land in different groups.
            if (!blockToGrp.ContainsKey(block + middleBlockCnt))
            {
                StationGroupData stationGroupData = new StationGroupData();
                stationGroupData.BigBlock = stationData.BigBlock;
                stationGroupData.MiddleBlock = stationData.MiddleBlock;
                stationGroupData.MiddleBlockCount = stationData.MiddleBlockCount;
                stationGroupData.Kind = kind;
                stationGroupData.SetStation(stationData.StationNo);
                int groupIndex = this.GetNewGroupNo();

                // The new group is registered in both tables only when an index was obtained.
                if (groupIndex >= 0)
                {
                    stnGrpList.Add(groupIndex, stationGroupData);
                    blockToGrp.Add(block + middleBlockCnt, groupIndex);
                }
            }
            else
            {
                int groupIndex = blockToGrp[block + middleBlockCnt];

                if (stnGrpList.ContainsKey(groupIndex))
                {
                    StationGroupData stationGroupData = stnGrpList[groupIndex];
                    stationGroupData.SetStation(stationData.StationNo);
                }
            }
        }

        /// <summary>
        /// Removes the station from its range group and deletes the group and its range key once no
        /// members remain.
        /// </summary>
        public void RemoveStationGroup(StationData stationData, SpeedDialKind kind)
        {
            string block = stationData.BigBlock + stationData.MiddleBlock;
            string middleBlockCnt = stationData.MiddleBlockCount;
            Dictionary<string, int> blockToGrp;

            if (kind == SpeedDialKind.SpeedDial)
            {
                blockToGrp = blockToGrpSpeedDialList;
            }
            else
            {
                blockToGrp = blockToGrpOneTouchList;
            }

            if (blockToGrp.ContainsKey(block + middleBlockCnt))
            {
                int groupIndex = blockToGrp[block + middleBlockCnt];

                if (stnGrpList.ContainsKey(groupIndex))
                {
                    StationGroupData stationGroupData = stnGrpList[groupIndex];
                    stationGroupData.RemoveStation(stationData.StationNo);

                    // After an empty group is removed, a later SetStationGroup for the same range
                    // creates a fresh group with a new index.
                    if (stationGroupData.StationCount == 0)
                    {
                        stnGrpList.Remove(groupIndex);
                        blockToGrp.Remove(block + middleBlockCnt);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search for the lowest integer not yet in groupIndexList. For example, with 0, 1
        /// and 2 taken it returns 3. Indices enter the list here and leave it only in Clear.
        /// </summary>
        private int GetNewGroupNo()
        {
            int result = -1;

            for (int iCnt = 0; iCnt < int.MaxValue; iCnt++)
            {
                if (!groupIndexList.Contains(iCnt))
                {
                    result = iCnt;
                    groupIndexList.Add(iCnt);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Resets group indices together with both range tables, so numbering restarts from 0.
        /// </summary>
        public void Clear()
        {
            groupIndexList.Clear();
            stnGrpList.Clear();
            blockToGrpSpeedDialList.Clear();
            blockToGrpOneTouchList.Clear();
        }
    }
}
