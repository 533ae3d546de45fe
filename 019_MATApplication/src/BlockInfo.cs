namespace MAT.Application
{
    /// <summary>
    /// Header of an office data transfer: the office name and, per area (at most 255), its
    /// processor, area number, block count and data version.
    /// </summary>
    public class BlockInfo
    {
        public struct AreaComment
        {
            public int ProcessorNo;
            public int AreaNo;
            public int AreaBlockCnt;
            public long TotalAreaBlockCnt;
            /// <summary>Start of the area's data records in the file.</summary>
            public long Position;
            public int OfficeDataVer;
        }

        public int AreaCount;
        public byte[] OfficeName = new byte[0];
        public long HederLength;
        public AreaComment[] Comment = new AreaComment[256];
    }
}
