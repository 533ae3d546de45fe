using System.Xml;
using NORREVO;

namespace MAT.Application
{
    /// <summary>
    /// ウィザードのページファイル (database\&lt;名前&gt;.xml)。
    /// &lt;wizard&gt;&lt;title/&gt;&lt;page index="0"&gt;&lt;screen&gt;…&lt;/screen&gt;&lt;/page&gt;…&lt;/wizard&gt;
    /// 各ページの screen はシステムデータ画面の定義 (style, cmd, dt) と同じ形。
    /// </summary>
    public class WizardXML
    {
        private XmlDocument document = new XmlDocument();

        /// <summary>ウィザードの題名</summary>
        public string Title { get; private set; } = "";

        /// <summary>最後のページの番号 (ページは 0 から Count まで)</summary>
        public int Count { get; private set; }

        public void LoadXML(string FileName)
        {
            document.XmlResolver = null;
            document.Load(OPProperties.AppFullPath + "\\database\\" + FileName + ".xml");
            XmlNode title = document.SelectSingleNode("wizard/title");
            Title = title == null ? "" : title.InnerText;
            Count = document.SelectNodes("wizard/page").Count - 1;
        }

        /// <summary>ページの画面定義 (screen 要素)。ないページは null。</summary>
        public XmlElement SerchPage(int Page)
        {
            return document.SelectSingleNode("wizard/page[@index='" + Page + "']/screen") as XmlElement;
        }
    }
}
