/*
 * Renders a table of 18 card slots as HTML in a WebBrowser and passes the page's clicks on to an
 * IParentEvent. Card types come from an XML file read by ReadXMLDB. Per-slot names, notes and
 * error, edit and new flags are kept in parallel arrays that the owner sets by slot number, and
 * RefleshHtmlView rebuilds the whole page from them. Setup makes this object window.external, so
 * the row scripts reach CallMethods, which records the slot and forwards the action.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using NORREVO;
using NORREVO.Card;

namespace MAT.Application
{
    /// <summary>
    /// カード搭載画面 (CardConfigControl の HTML) からプラグインへのイベント (002, 024)
    /// </summary>
    public interface IParentEvent
    {
        void AddCardHTML(string SlotNo, string CardName);
        void RemoveCardHTML(string SlotNo);
        void DblClickSlotHTML(string SlotNo);
        void RefreshHTML();
        void JumpCardStatusHTML(string SlotNo);
    }

    /// <summary>
    /// カード搭載画面: 1号機の18スロットを HTML で WebBrowser に表示する (002 カード構成, 024 簡易設定)。
    /// カードの種類は database\CardInformation.xml から読む。
    /// 画面のスクリプトは window.external.CallMethods(操作, スロット, カード名) で操作を返し、
    /// それがプラグインの IParentEvent に渡る。
    /// </summary>
    [ComVisible(true)]
    public class CardConfigControl
    {
        /// <summary>ReadXMLDB の結果 (readerr/comperr は 024 の名前)</summary>
        public enum FileOpenErr
        {
            NoErr = 0,
            /// <summary>他端末がファイルを開いている</summary>
            AlreadyOpen,
            /// <summary>ファイルがない、または読めない</summary>
            OtherErr,
            /// <summary>
            /// These aliases share the values of the members above: readerr is 1 like AlreadyOpen
            /// and comperr is 2 like OtherErr, so either name can be tested.
            /// </summary>
            readerr = AlreadyOpen,
            comperr = OtherErr,
        }

        /// <summary>
        /// Slots "01" to "18" map to indexes 0 to 17 in every per-slot array.
        /// </summary>
        private const int SLOT_COUNT = 18;
        private const string DB_FILE = "\\database\\CardInformation.xml";
        private const string CSS_FILE = "\\html\\CardConfig.css";

        private readonly IParentEvent parent;
        private readonly WebBrowser browser;
        /// <summary>選べるカード: 0 すべて (002), 1 加入者カード "Tel", 2 中継線カード "Trunk" (024)</summary>
        private readonly int menuKind;
        /// <summary>
        /// Replaced only after a whole file deserialises, so a failed read keeps the previous list.
        /// The list is empty until ReadXMLDB succeeds, which leaves every card menu blank.
        /// </summary>
        private List<CardInformation> cards = new List<CardInformation>();
        private readonly string[] names = new string[SLOT_COUNT];
        private readonly string[] notes = new string[SLOT_COUNT];
        private readonly bool[] errFlags = new bool[SLOT_COUNT];
        private readonly bool[] editFlags = new bool[SLOT_COUNT];
        private readonly bool[] newFlags = new bool[SLOT_COUNT];

        /// <summary>画面で選ばれているスロット ("01"-"18"、なしは "")</summary>
        public string SelectSlot { get; set; } = "";

        public CardConfigControl(IParentEvent parent, WebBrowser browser, int menuKind)
        {
            this.parent = parent;
            this.browser = browser;
            this.menuKind = menuKind;
            // Only the slot state is cleared here; the card list is loaded separately by
            // ReadXMLDB.
            InitSlotInfo();
        }

        /// <summary>カード情報を読む</summary>
        public FileOpenErr ReadXMLDB()
        {
            // Catch order matters: both not-found exceptions derive from IOException, so they must
            // come before it to be reported as OtherErr.
            try
            {
                using (FileStream fs = new FileStream(OPProperties.AppFullPath + DB_FILE, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    cards = new List<CardInformation>((CardInformation[])new XmlSerializer(typeof(CardInformation[])).Deserialize(fs));
                }
            }
            catch (FileNotFoundException)
            {
                return FileOpenErr.OtherErr;
            }
            catch (DirectoryNotFoundException)
            {
                return FileOpenErr.OtherErr;
            }
            catch (IOException)
            {
                // 共有違反: 他の端末が書込みで開いている
                return FileOpenErr.AlreadyOpen;
            }
            catch (Exception)
            {
                return FileOpenErr.OtherErr;
            }
            return cards.Count > 0 ? FileOpenErr.NoErr : FileOpenErr.OtherErr;
        }

        /// <summary>画面からの呼出し先を設定して表示する</summary>
        public void Setup()
        {
            // Must be set before the page loads so that its script can reach CallMethods through
            // window.external. WebBrowser accepts only a COM-visible object here, which is why the
            // class carries that attribute.
            browser.ObjectForScripting = this;
            RefleshHtmlView();
        }

        public void InitSlotInfo()
        {
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                names[i] = "";
                notes[i] = "";
                errFlags[i] = editFlags[i] = newFlags[i] = false;
            }
            // Also clears the selection. The page is not redrawn until RefleshHtmlView runs.
            SelectSlot = "";
        }

        public void SetSlotInfo(string slot, string name, string note = "")
        {
            // The slot must be "1" to "18", with or without a leading zero, so "05" gives index 4.
            // "0" or "19" fails at the array index, and a non-number fails in int.Parse. A null
            // name or note is stored as empty.
            int i = Index(slot);
            names[i] = name ?? "";
            notes[i] = note ?? "";
        }

        public void GetSlotInfo(string slot, out string name)
        {
            int i;
            // Unlike the setters, this never throws: "00", "19" or "x" all give an empty name.
            name = int.TryParse(slot, out i) && 0 < i && i <= SLOT_COUNT ? names[i - 1] : "";
        }

        public void SetErrFlag(string slot, bool flag)
        {
            errFlags[Index(slot)] = flag;
        }

        public void SetEditFlag(string slot, bool flag)
        {
            editFlags[Index(slot)] = flag;
        }

        public void SetNewFlag(string slot, bool flag)
        {
            newFlags[Index(slot)] = flag;
        }

        /// <summary>このスロットのカードは今回新しく書き込んだものか</summary>
        public bool isNewEntry(string slot)
        {
            return newFlags[Index(slot)];
        }

        /// <summary>スロットのカードの 050 データ (カードがない、または知らないカードは "-1")</summary>
        public string GetCmdData(string slot)
        {
            string name;
            GetSlotInfo(slot, out name);
            CardInformation card = Find(name);
            // Also returns "-1" for slot text that is out of range, since that gives an empty name
            // and Find returns null.
            return card == null ? "-1" : card.cm050;
        }

        /// <summary>カードの種類 ("LC", "DLC", "CSI", "BRT", "PRT" など)</summary>
        public string GetCardType(string name)
        {
            CardInformation card = Find(name);
            return card == null ? "" : card.type;
        }

        /// <summary>通常のポート数</summary>
        public int GetPort(string name)
        {
            return Number(Find(name), false);
        }

        /// <summary>最大のポート数</summary>
        public int GetMaxPort(string name)
        {
            return Number(Find(name), true);
        }

        /// <summary>カードの表示クラス ("Tel", "Trunk" など)</summary>
        public string GetCssClass(string name)
        {
            CardInformation card = Find(name);
            return card == null ? "" : card.cssclass;
        }

        /// <summary>
        /// 画面のスクリプトからの操作: "Select" スロット選択, "DblClick" 詳細, "Add" カード設定
        /// (設定の後に一括変更を通知), "Remove" カード削除, "Status" ステータス表示。
        /// </summary>
        public void CallMethods(string method, string slot, string card)
        {
            // Recorded for every action, so the next redraw highlights this row even after Add or
            // Remove.
            SelectSlot = slot;
            switch (method)
            {
                case "DblClick":
                    parent.DblClickSlotHTML(slot);
                    break;
                case "Add":
                    parent.AddCardHTML(slot, card);
                    // DblClick, Remove and Status do not redraw the page here; only Add asks the
                    // parent for a refresh.
                    parent.RefreshHTML();
                    break;
                case "Remove":
                    parent.RemoveCardHTML(slot);
                    break;
                case "Status":
                    parent.JumpCardStatusHTML(slot);
                    break;
                default:
                    // "Select" and any unknown action only redraw, which moves the highlight to
                    // the clicked row.
                    RefleshHtmlView();
                    break;
            }
        }

        /// <summary>スロットの状態から画面を作り直す</summary>
        public void RefleshHtmlView()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><style type='text/css'>").Append(Css()).Append("</style>");
            html.Append("<script type='text/javascript'>function call(m, s, c) { window.external.CallMethods(m, s, c); }</script>");
            html.Append("</head><body><table class='slots'>");
            for (int i = 0; i < SLOT_COUNT; i++)
            {
                string slot = (i + 1).ToString("d2");
                // Flags become extra class names on the card cell: a Tel card with its error and
                // new flags set gets the class "Tel Err New".
                string mark = (errFlags[i] ? " Err" : "") + (editFlags[i] ? " Edit" : "") + (newFlags[i] ? " New" : "");
                html.AppendFormat("<tr class='{0}' onclick=\"call('Select','{1}','')\" ondblclick=\"call('DblClick','{1}','')\">",
                    slot == SelectSlot ? "Select" : "", slot);
                html.AppendFormat("<td class='SlotNo'>{0}</td><td class='{1}{2}'>{3}</td><td class='Note'>{4}</td><td>",
                    slot, GetCssClass(names[i]), mark, Encode(names[i]), Encode(notes[i]));
                // Choosing the blank first option sends Add with an empty card name.
                html.AppendFormat("<select onchange=\"call('Add','{0}',this.value)\"><option value=''></option>", slot);
                foreach (CardInformation card in cards)
                {
                    // menuKind 0 lists every card, 1 lists only class Tel, and any other value
                    // lists only class Trunk.
                    if (menuKind == 0 || card.cssclass == (menuKind == 1 ? "Tel" : "Trunk"))
                    {
                        html.AppendFormat("<option value='{0}'>{0}</option>", Encode(card.packagename));
                    }
                }
                html.AppendFormat("</select> <button onclick=\"call('Remove','{0}','')\">Remove</button>", slot);
                if (menuKind == 0)
                {
                    html.AppendFormat(" <a href='#' onclick=\"call('Status','{0}','')\">Status</a>", slot);
                }
                html.Append("</td></tr>");
            }
            html.Append("</table></body></html>");
            browser.DocumentText = html.ToString();
        }

        private static int Index(string slot)
        {
            return int.Parse(slot) - 1;
        }

        private CardInformation Find(string name)
        {
            // Matches packagename exactly and returns the first match. An empty name or an unknown
            // card gives null.
            return string.IsNullOrEmpty(name) ? null : cards.Find(r => name.Equals(r.packagename));
        }

        private static int Number(CardInformation card, bool max)
        {
            int n;
            // An unknown card, or a port text that is not a whole number, gives 0.
            return card != null && int.TryParse(max ? card.maxport_max_bladeconfiguration : card.maxport_bladeconfiguration, out n) ? n : 0;
        }

        private static string Css()
        {
            // Read from disk on each redraw. A missing or unreadable file gives an empty
            // stylesheet and an unstyled page.
            try
            {
                return File.ReadAllText(OPProperties.AppFullPath + CSS_FILE);
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string Encode(string text)
        {
            // Names and notes pass through this before they go into the page, so markup characters
            // in them show as plain text.
            return System.Net.WebUtility.HtmlEncode(text);
        }
    }
}
