/*
 * Settings object that XmlSerializer maps to a "TraceConf" root element, with each public field as
 * a child element. The serializer calls the parameterless constructor first, so these defaults
 * remain for any field that a loaded document leaves out.
 */
namespace MAT.Application
{
    using System.Xml.Serialization;

    [XmlRoot("TraceConf")]
    public class TraceSt
    {
        public string MenuTimeS;
        public string MenuLog;
        public string LogPath;
        public int Cnt;
        public long FileMax;
        public long FileSize;
        public int FormHeight;
        public int FormWidth;
        public int FormPosX;
        public int FormPosY;

        public TraceSt()
        {
            this.MenuTimeS = "0";
            this.MenuLog = "1";
            this.LogPath = "";
            this.Cnt = 1;
            this.FileMax = 10L;
            // One million, written as a product of two longs; FormHeight below is 0x245, that is
            // 581.
            this.FileSize = 1000L * 1000L;
            this.FormHeight = 0x245;
            this.FormWidth = 430;
            this.FormPosX = 0;
            this.FormPosY = 0;
        }
    }
}
