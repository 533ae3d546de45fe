/*
 * Loads tab-separated pattern and replacement pairs from a file under the application's database
 * folder and rewrites strings with them. ReadDictionay must run first to fill the shared map.
 * Calling it again adds entries from another file, and a key already present keeps its first
 * value. GetValue treats each stored key as a regular expression and applies the first one found
 * that matches.
 */
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NORREVO.Common;

namespace NORREVO.Common
{
    /// <summary>
    /// 辞書機能をサポートするクラスです。
    /// </summary>
    public class PCProDictionary
    {
        /// <summary>
        /// 辞書データ
        /// </summary>
        private Dictionary<string, string> _dic = new Dictionary<string, string>();

        #region 辞書の定数設定のメソッド
        /// <summary>
        /// ReadDictionay のメソッド
        /// <para>指定の辞書の定数をReadすることです。</para>
        /// </summary>
        /// <param name="dicname">辞書名</param>
        public void ReadDictionay( string dicname)
        {
            try
            {
                using (StreamReader sr = new StreamReader(OPProperties.AppFullPath + @"\database\" + dicname))
                {   
                    // 辞書のデータを行単位で読上げる
                    string line=null;
                    while (sr.Peek() > -1)
                    {
                        line = sr.ReadLine();
                        // The lazy first group stops at the first tab, so "a\tb\tc" gives key "a"
                        // and value "b\tc". A line with no tab, or with nothing after it, does not
                        // match and is skipped.
                        Regex reg = new Regex(@"(.+?)" + "\t" + "(.+?|\t)$", RegexOptions.IgnoreCase);
                        Match mat = reg.Match(line);
                        if (mat.Success == true)
                        {   if( ! _dic.ContainsKey( mat.Groups[ 1].Value))
                                this._dic.Add( mat.Groups[ 1].Value, mat.Groups[ 2].Value);
                        }
                    }
                }
                             
            }
            catch (System.Exception e)
            {
                // A read error is only logged, so entries added before the failure stay in the
                // map.
                LogDiagnosing.Log("PCPro.Common.dll", "ReadDictionay:{0}", e.ToString());
            }
        }
         #endregion

        #region メソッド
        /// <summary>
        /// GetValueのメソッド
        /// <para>辞書から対応する文字列の取得を行う</para>
        /// </summary>
        public string GetValue(string key)
        {
            string strRet = null;
            try{ 
            Regex trgReg;
            foreach (string mark in _dic.Keys)
            {
                trgReg = new Regex(mark);
                if (trgReg.IsMatch(key))
                {
                    // The stored value acts as a replacement pattern and every match in the input
                    // is replaced. For example, key "A(\d+)" with value "B$1" turns "A12" into
                    // "B12".
                    strRet = Regex.Replace(key, mark,_dic[mark]);
                    break;
                }
            }
            }
             catch (System.Exception e)
            {
                LogDiagnosing.Log("PCPro.Common.dll", "GetValue:{0}", e.ToString());
                // An invalid pattern among the keys ends the whole search with null, the same
                // result as finding no match.
                strRet=null;
            }
            return strRet;
        }
        #endregion
    }
}
