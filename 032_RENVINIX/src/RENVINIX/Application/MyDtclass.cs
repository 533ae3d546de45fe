/*
 * Holds an ordered list of XMLData entries together with version bounds. GetData returns null for
 * an index at or past Cnt, while a negative index makes the list indexer throw.
 */
using System.Collections.Generic;
using System.Windows.Forms;


namespace MAT.Application
{
    /// <summary>
    /// データクラス
    /// </summary>
    public class MyDtclass
    {
        /// <summary>
        /// バージョン最小値
        /// </summary>
        public string vermin;
        /// <summary>
        /// バージョン最大値
        /// </summary>
        public string vermax;
        private List<XMLData> Dt = new List<XMLData>();
        public void AddDT(XMLData argXml)
        {
            Dt.Add(argXml);

        }
        public int Cnt
        {
            get
            {
                return Dt.Count;
            }
        }
        public XMLData GetData(int i)
        {
            XMLData d = null;
            if (Dt.Count > i)
            {
                d = Dt[i];
            }
            return d;
        }
    }

}
