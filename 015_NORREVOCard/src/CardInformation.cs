/*
 * Deserializes an array of card records from CardInformation.xml in the database folder once, the
 * first time CardInformationMng is used, and offers lookups over the resulting list by CM050 ID or
 * package name. Every field stays a string as read, including port counts and wattage, so numeric
 * use needs parsing by the caller. isOK reports whether at least one record was loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace NORREVO.Card
{
    /// <summary>
    /// XmlSerializer maps each public field to a child element of the same name; an element missing
    /// from the file leaves its field null.
    /// </summary>
    public class CardInformation
    {
        /// <summary>
        /// CM050 ID
        /// </summary>
        public string cm050;

        /// <summary>
        /// パッケージタイプ
        /// </summary>
        public string packagetype;

        /// <summary>
        /// ライセンスポート数
        /// </summary>
        public string licenseportnumber;

        /// <summary>
        /// 子カードタイプ
        /// </summary>
        public string daughterboardtype;

        /// <summary>
        /// パッケージ名
        /// </summary>
        public string packagename;

        /// <summary>
        /// 単品最大構成本数
        /// </summary>
        public string maxport_max_bladeconfiguration;

        /// <summary>
        /// 通常出荷可能本数
        /// </summary>
        public string maxport_bladeconfiguration;

        /// <summary>
        /// ポートステータス
        /// </summary>
        public string maxport_portstatus;

        /// <summary>
        /// 電源供給(W)
        /// </summary>
        public string supply_voltage;

        /// <summary>
        /// CSS_class
        /// </summary>
        public string cssclass;

        public string menugroup;

        public string jamenu;

        public string enmenu;

        public string type;

    }
    public class CardInformationMng
    {
        public static bool isOK = false;
        private static List<CardInformation> _CardInformationArray = null;
        /// <summary>
        /// Runs once before first use; the list is created before the try so lookups work on an
        /// empty list even if loading fails.
        /// </summary>
        static CardInformationMng()
        {
            _CardInformationArray = new List<CardInformation>();
            // Any failure, such as a missing file or a root that is not the serializer's default
            // ArrayOfCardInformation, is swallowed, leaving the list empty and isOK false.
            try
            {
                using (FileStream fs = new FileStream(OPProperties.AppFullPath + @"\database\CardInformation.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(CardInformation[]));
                    _CardInformationArray.AddRange((CardInformation[])serializer.Deserialize(fs));
                }
            }
            catch
            {
            }
            if (0 < _CardInformationArray.Count)
            {
                isOK = true;
            }
        }

        /// <summary>
        /// CM050番号からカード情報を取得する
        /// </summary>
        /// <param name="cm050"></param>
        /// <returns></returns>
        public List<CardInformation> GetCardInformation(string cm050)
        {

            // Returns a new list of every record whose cm050 equals the argument exactly and
            // case-sensitively, empty when none match; a null argument throws because Equals is
            // called on it.
            return _CardInformationArray.FindAll(r => cm050.Equals(r.cm050));

        }

        /// <summary>
        /// パッケージ名からカード情報を取得する
        /// </summary>
        /// <param name="packagename"></param>
        /// <returns></returns>
        public CardInformation GetCardInformation_pn(string packagename)
        {

            // Returns only the first match in file order, or null when no package name matches.
            return _CardInformationArray.Find(r => packagename.Equals(r.packagename));
        }

        /// <summary>
        /// 全カード情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<CardInformation> GetCardInformationAll()
        {

            // Hands out the shared list itself, so a caller that adds or removes items changes
            // what every later lookup sees.
            return _CardInformationArray;
        }
    }
}
