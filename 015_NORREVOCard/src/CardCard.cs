/*
 * Loads card records once, in a static constructor, from CardCard.xml under the application's
 * database folder into a dictionary keyed by the sd attribute. Getters then look up the func and
 * cmFB01 values for a key, returning an empty string when the key is absent. isOK tells callers
 * whether any record was loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
namespace NORREVO.Card
{
    /// <summary>
    /// 明細データ構造
    /// </summary>
    public class CardCard
    {
        public string cm050_sd;
        public string func;
        public string cmFB01;
    }

    /// <summary>
    /// 情報系マネージャークラス
    /// </summary>
    public class Info
    {
        /// <summary>
        /// Set only once loading ends with at least one entry; it stays false when the file is
        /// absent or holds no storable CM050 elements.
        /// </summary>
        public static bool isOK = false;
        /// <summary>
        /// Static and shared by every Info instance, so the instance getters all read the data the
        /// static constructor filled.
        /// </summary>
        private static Dictionary<string, CardCard> CardCol = new Dictionary<string, CardCard>();

        /// <summary>
        /// コンストラクタ
        /// CardCard.xml から データを取得して格納する。
        /// </summary>
        static Info()
        {
            if (!File.Exists(OPProperties.AppFullPath + @"\database\CardCard.xml"))
            {
                return;
            }

            using (XmlReader rdr = XmlReader.Create(OPProperties.AppFullPath + @"\database\CardCard.xml"))
            {
                CardCol.Clear();
                while (rdr.Read())
                {
                    // Names are upper-cased before comparing, so cm050 and CM050 both match; end
                    // tags and other elements are skipped.
                    if ((rdr.NodeType == XmlNodeType.Element) && ("CM050".Equals(rdr.LocalName.ToUpper())))
                    {
                        CardCard card = new CardCard();
                        card.cm050_sd = rdr.GetAttribute("sd");
                        card.func = rdr.GetAttribute("func");
                        card.cmFB01 = rdr.GetAttribute("cmFB01");
                        // Only self-closing elements are stored; a CM050 element with content is
                        // read but dropped. Add throws on a repeated or missing sd value, which
                        // fails the type initializer and every later use of Info.
                        if (rdr.IsEmptyElement)
                        {
                            CardCol.Add(card.cm050_sd, card);
                        }
                    }
                }
            }
            if (0 < CardCol.Count)
            {
                isOK = true;
            }
        }

        /// <summary>
        /// cmFB01を取得する。
        /// </summary>
        /// <param name="cm050_sd"></param>
        /// <returns></returns>
        public string GetcmFB01(string cm050_sd)
        {
            // A stored key whose cmFB01 attribute was absent returns null, not an empty string.
            if (CardCol.ContainsKey(cm050_sd))
            {
                return CardCol[cm050_sd].cmFB01;
            }
            return string.Empty;
        }

        /// <summary>
        /// Function種類を取得する。
        /// </summary>
        /// <param name="cm050_sd"></param>
        /// <returns></returns>
        public string Getfunc(string cm050_sd)
        {
            if (CardCol.ContainsKey(cm050_sd))
            {
                return CardCol[cm050_sd].func;
            }
            return string.Empty;
        }
    }
}
