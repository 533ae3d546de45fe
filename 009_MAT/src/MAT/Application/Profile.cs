/*
 * Holds the editable contents of one machine's maintenance report and moves them between an XML
 * file and the report page shown in a WebBrowser control. ReadFile deserializes the per-machine
 * file usereditdata.dat under AppFullPath\MaintenanceReport\<hkc>. When the folder or the file is
 * absent, it builds, saves and returns a default profile instead. WriteFile serializes the whole
 * object back as indented UTF-16 XML. restoreHTML copies the stored values into the page's form
 * elements by id, and storeHTML reads them back, so the page must be loaded before either is
 * called. HTMLItem entries get a position-based style from a fixed 52-entry table whenever the
 * HtmlItems array is assigned, and several text properties are capped in length on the way in or
 * out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// メンテナンスレポートアプリケーションのビジネスロジックを表するクラスです。
/// </summary>
namespace MAT.Application
{
    /// <summary>
    /// 自販機管理システムのメンテナンスレポート用のプロパティ情報を表す構造体です。
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Number of HTMLItem slots a Profile holds. It matches the 52 entries of stylelist, and
        /// because the HtmlItems setter looks up stylelist by position, the two must change
        /// together.
        /// </summary>
        const int HTMLITME_MAX = 52;

        /// <summary>直近のメンテナンス実施日の配列</summary>
        public string[] spdate;
        /// <summary>
        /// Backing store for Checkbox201 to Checkbox212, which read and write indexes 0 to 11; the
        /// constructor sizes it to exactly 12 entries.
        /// </summary>
        private bool[] checkbox2;
        private string memo;
        private string reportName;
        private string submitDate;
        private string reportTitle;
        private string reportSubtitle1;
        private string reportSubtitle2;
        private string customerCoName;
        private string customerDeptName1;
        private string customerDeptName2;
        private string dealerCoName;
        private string dealerCoAddr1;
        private string dealerCoAddr2;
        private string dealerCoTEL;
        private string dealerCoFAX;
        /// <summary>
        /// indexContent and comment are capped at 1000 characters by their property setters, but
        /// setComment and ReadFile assign these fields directly and skip that cap.
        /// </summary>
        private string indexContent;
        private string systemName;
        private string staionStartFrom;
        private string comment;
        /// <summary>
        /// One flag behind both RadioButtonPeriodSpecified and RadioButtonPeriodNotSpecified; the
        /// second property returns and stores the inverse, so setting either one leaves the other
        /// as its opposite. Example: setting RadioButtonPeriodNotSpecified to true stores false
        /// here, and RadioButtonPeriodSpecified then reads false.
        /// </summary>
        private bool periodSpecified;
        /// <summary>
        /// Handover history, newest first; addHistory writes indexes 0 to 4, so the array needs at
        /// least five slots, which the constructor provides as five nulls.
        /// </summary>
        private ReportHistory[] reportHistories;
        /// <summary>
        /// Report items whose style comes from stylelist at the same index; restoreHTML and
        /// storeHTML call a method on every element, so no slot may be null, which the HtmlItems
        /// setter ensures by filling empty slots.
        /// </summary>
        private HTMLItem[] htmlItems;
        /// <summary>
        /// Read-only style table shared by all instances: entry i gives the value type, result type
        /// and identifier string for htmlItems[i]. Only the position links an entry to an item, so
        /// inserting or removing an entry shifts the style of every later item and must go together
        /// with a change to HTMLITME_MAX.
        /// </summary>
        private static ReadOnlyCollection<HTMLItemStyle> stylelist 
            = Array.AsReadOnly(new[] {
                new HTMLItemStyle(HTMLItemValueTypes.TEMP, HTMLItemResultTypes.NORMAL, "2_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "2_1_2"),
                new HTMLItemStyle(HTMLItemValueTypes.VOLT, HTMLItemResultTypes.NORMAL, "3_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "3_1_2"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "3_1_3"),
                new HTMLItemStyle(HTMLItemValueTypes.RDAT, HTMLItemResultTypes.NAONLY, "3_2_1"),
                new HTMLItemStyle(HTMLItemValueTypes.TYPE, HTMLItemResultTypes.NAONLY, "3_2_2"),
                new HTMLItemStyle(HTMLItemValueTypes.BBAD, HTMLItemResultTypes.NORMAL, "3_2_3"),
                new HTMLItemStyle(HTMLItemValueTypes.UPSC, HTMLItemResultTypes.NORMAL, "3_3_1"),
                new HTMLItemStyle(HTMLItemValueTypes.RDAT, HTMLItemResultTypes.NAONLY, "3_3_2"),
                new HTMLItemStyle(HTMLItemValueTypes.BTYP, HTMLItemResultTypes.NAONLY, "3_3_3"),
                new HTMLItemStyle(HTMLItemValueTypes.RDAT, HTMLItemResultTypes.NAONLY, "3_4_1"),
                new HTMLItemStyle(HTMLItemValueTypes.FANN, HTMLItemResultTypes.NORMAL, "3_4_2"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "3_5_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "3_5_2"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_1_2"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_2_1"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_2_2"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_3_1"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_4_1"),
                new HTMLItemStyle(HTMLItemValueTypes.EXTL, HTMLItemResultTypes.NORMAL, "4_4_2"),
                new HTMLItemStyle(HTMLItemValueTypes.SEXT, HTMLItemResultTypes.NORMAL, "4_4_3"),
                new HTMLItemStyle(HTMLItemValueTypes.TRNK, HTMLItemResultTypes.NORMAL, "5_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.TRNK, HTMLItemResultTypes.NORMAL, "5_2_1"),
                new HTMLItemStyle(HTMLItemValueTypes.TRNK, HTMLItemResultTypes.NORMAL, "5_3_1"),
                new HTMLItemStyle(HTMLItemValueTypes.TRNK, HTMLItemResultTypes.NORMAL, "5_4_1"),
                new HTMLItemStyle(HTMLItemValueTypes.TRNK, HTMLItemResultTypes.NORMAL, "5_5_1"),
                new HTMLItemStyle(HTMLItemValueTypes.TRNK, HTMLItemResultTypes.NORMAL, "5_6_1"),
                new HTMLItemStyle(HTMLItemValueTypes.STRK, HTMLItemResultTypes.NORMAL, "5_x"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "6_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "6_1_2"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "6_1_3"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "6_1_4"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.EXECUT, "6_1_5"),
                new HTMLItemStyle(HTMLItemValueTypes.CUST, HTMLItemResultTypes.NORMAL, "6_x_1"),
                new HTMLItemStyle(HTMLItemValueTypes.CUST, HTMLItemResultTypes.NORMAL, "6_x_2"),
                new HTMLItemStyle(HTMLItemValueTypes.CUST, HTMLItemResultTypes.NORMAL, "6_x_3"),
                new HTMLItemStyle(HTMLItemValueTypes.CUST, HTMLItemResultTypes.NORMAL, "6_x_4"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "7_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "7_1_2"),
                new HTMLItemStyle(HTMLItemValueTypes.FINF, HTMLItemResultTypes.NORMAL, "7_1_3"),
                new HTMLItemStyle(HTMLItemValueTypes.CME4, HTMLItemResultTypes.NORMAL, "7_2_1"),
                new HTMLItemStyle(HTMLItemValueTypes.CMFA, HTMLItemResultTypes.NORMAL, "7_3_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "7_4_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.NORMAL, "7_5_1"),
                new HTMLItemStyle(HTMLItemValueTypes.CM02, HTMLItemResultTypes.NORMAL, "7_6_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.ISHAVE, "9_1_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.ISHAVE, "9_2_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.ISHAVE, "9_3_1"),
                new HTMLItemStyle(HTMLItemValueTypes.GEN2, HTMLItemResultTypes.ISHAVE, "9_4_1"),
                new HTMLItemStyle(HTMLItemValueTypes.NONE, HTMLItemResultTypes.ISHAVE, "9_5_1"),
            });

        /// <summary>
        /// State of the page's fixed form controls outside the HTMLItem list; restoreHTML pushes
        /// these values into the page and storeHTML pulls them back, element by element, at fixed
        /// indexes.
        /// </summary>
        private bool[] html_needMachineCheck;
        private bool[] html_haveBugItem;
        private string[] html_bugItem;
        private string[] html_bugValue;
        /// <summary>
        /// Three flags per bug row in OK, NG, NA order: bug n uses indexes 3(n-1) to 3(n-1)+2, so
        /// Bug2_NGcb is index 4.
        /// </summary>
        private bool[] html_bugResult;
        /// <summary>
        /// Two flags per bug row, Yes then No: bug n uses indexes 2(n-1) and 2(n-1)+1, so Bug3_Nocb
        /// is index 5.
        /// </summary>
        private bool[] html_bughasMeasure;
        private string[] html_bugMeasure;
        private bool[] html_clean;
        private string html_claim;
        private string html_comment;
        private bool[] html_summary;

        /// <summary>必要か？</summary>
        public bool[] Html_NeedMachineCheck
        {
            get { return this.html_needMachineCheck; }
            set { this.html_needMachineCheck = value; }
        }

        /// <summary>不具合の報告の有無</summary>
        public bool[] Html_HaveBugItem
        {
            get { return this.html_haveBugItem; }
            set { this.html_haveBugItem = value; }
        }

        /// <summary>不具合箇所</summary>
        public string[] Html_BugItem
        {
            // cut shortens the stored entries in place and returns the same array, so each read
            // permanently trims entries over 100 characters. XmlSerializer also reads through this
            // getter, so the saved file holds at most 100 characters per entry. Example: a
            // 130-character entry is kept as its first 100 after the first read.
            get { return this.cut(this.html_bugItem, 100); }
            // The array is stored as given; trimming happens only on the next read of the
            // property.
            set { this.html_bugItem = value; }
        }

        /// <summary>検査結果</summary>
        public string[] Html_BugValue
        {
            // Same in-place trimming to 100 characters as Html_BugItem, applied on every read
            // including serialization.
            get { return this.cut(this.html_bugValue, 100); }
            set { this.html_bugValue = value; }
        }

        /// <summary>作業結果</summary>
        public bool[] Html_BugResult
        {
            get { return this.html_bugResult; }
            set { this.html_bugResult = value; }
        }

        /// <summary>関連2</summary>
        public bool[] Html_BughasMeasure
        {
            get { return this.html_bughasMeasure; }
            set { this.html_bughasMeasure = value; }
        }

        /// <summary>詳細</summary>
        public string[] Html_BugMeasure
        {
            get { return this.html_bugMeasure; }
            set { this.html_bugMeasure = value; }
        }

        /// <summary>清掃復旧</summary>
        public bool[] Html_Clean
        {
            get { return this.html_clean; }
            set { this.html_clean = value; }
        }

        /// <summary>本作業の課題</summary>
        public string Html_Claim
        {
            get { return this.html_claim; }
            // Values longer than 1000 characters keep only their first 1000; the value must not be
            // null, because cut reads its Length.
            set { this.html_claim = this.cut(value, 1000); }
        }

        /// <summary>備考</summary>
        public string Html_Comment
        {
            get { return this.html_comment; }
            // Same 1000-character cap as Html_Claim, applied on assignment rather than on read.
            set { this.html_comment = this.cut(value, 1000); }
        }

        /// <summary>防犯確認</summary>
        public bool[] Html_Summary
        {
            get { return this.html_summary; }
            set { this.html_summary = value; }
        }

        /// <summary>
        /// HTMLリソース値
        /// </summary>
        public HTMLItem[] HtmlItems
        {
            get { return this.htmlItems; }
            set {
                // Stores the caller's array itself and then edits it in place: null slots are
                // filled, and every item's style and hidden flag are set.
                htmlItems = value;
                
                // The loop runs over the given array's length and indexes stylelist with the same
                // i, so an array longer than the 52 styles ends in an out-of-range exception,
                // while a shorter one receives only the first styles. Example: a 10-element array
                // gets the styles 2_1_1 through 3_3_2.
                for (int i = 0; i < htmlItems.Length; i++)
                {
                    // A null slot is replaced with a new item so that the loops in restoreHTML and
                    // storeHTML can call every element.
                    if (htmlItems[i] == null) htmlItems[i] = new HTMLItem();
                    // Assigned on every call of this setter, including when XmlSerializer sets the
                    // array while reading a file, so an item's style follows from its slot index
                    // alone.
                    htmlItems[i].style = stylelist[i];
                    // Items of type CUST, SEXT or STRK are hidden each time the array is assigned,
                    // overriding any Display value the incoming items carried; other items keep
                    // theirs. In stylelist these are the slots 4_4_3, 5_x and 6_x_1 to 6_x_4.
                    if (htmlItems[i].style.valueType == HTMLItemValueTypes.CUST ||
                        htmlItems[i].style.valueType == HTMLItemValueTypes.SEXT ||
                        htmlItems[i].style.valueType == HTMLItemValueTypes.STRK)
                        htmlItems[i].Display = false;
                }
            }
        }

        #region CheckBox状態取得・設定用のプロパティ
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox201 { get { return this.checkbox2[0]; } set { this.checkbox2[0] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox202 { get { return this.checkbox2[1]; } set { this.checkbox2[1] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox203 { get { return this.checkbox2[2]; } set { this.checkbox2[2] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox204 { get { return this.checkbox2[3]; } set { this.checkbox2[3] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox205 { get { return this.checkbox2[4]; } set { this.checkbox2[4] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox206 { get { return this.checkbox2[5]; } set { this.checkbox2[5] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox207 { get { return this.checkbox2[6]; } set { this.checkbox2[6] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox208 { get { return this.checkbox2[7]; } set { this.checkbox2[7] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox209 { get { return this.checkbox2[8]; } set { this.checkbox2[8] = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox210 { get { return this.checkbox2[9]; } set { this.checkbox2[9] = value; } }

        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox211 { get { return this.checkbox2[10]; } set { this.checkbox2[10] = value; } }

        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool Checkbox212 { get { return this.checkbox2[11]; } set { this.checkbox2[11] = value; } }
        #endregion
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string Memo { get { return this.memo; } set { this.memo = this.cut(value, 1500); } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string ReportName { get { return this.reportName; } set { this.reportName = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string ReportSubmitDate { get { return this.submitDate; } set { this.submitDate = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string ReportTitle { get { return this.reportTitle; } set { this.reportTitle = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string ReportSubtitle1 { get { return this.reportSubtitle1; } set { this.reportSubtitle1 = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string ReportSubtitle2 { get { return this.reportSubtitle2; } set { this.reportSubtitle2 = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string CustomerCoName { get { return this.customerCoName; } set { this.customerCoName = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string CustomerDeptName1 { get { return this.customerDeptName1; } set { this.customerDeptName1 = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string CustomerDeptName2 { get { return this.customerDeptName2; } set { this.customerDeptName2 = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string DealerCoName { get { return this.dealerCoName; } set { this.dealerCoName = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string DealerCoAddr1 { get { return this.dealerCoAddr1; } set { this.dealerCoAddr1 = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string DealerCoAddr2 { get { return this.dealerCoAddr2; } set { this.dealerCoAddr2 = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string DealerCoTEL { get { return this.dealerCoTEL; } set { this.dealerCoTEL = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string DealerCoFAX { get { return this.dealerCoFAX; } set { this.dealerCoFAX = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string IndexContent { get { return this.indexContent; } set { this.indexContent = this.cut(value, 1000); } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string SystemName { get { return this.systemName; } set { this.systemName = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string StaionStartFrom { get { return this.staionStartFrom; } set { this.staionStartFrom = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public string Comment { get { return this.comment; } set { this.comment = this.cut(value, 1000); } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool RadioButtonPeriodSpecified { get { return this.periodSpecified; } set { this.periodSpecified = value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public bool RadioButtonPeriodNotSpecified { get { return !this.periodSpecified; } set { this.periodSpecified = !value; } }
        
        /// <summary>
        /// 取得または設定をします。
        /// </summary>
        public ReportHistory[] ReportHistories { get { return this.reportHistories; } set { this.reportHistories = value; } }

        /// <summary>
        /// Profile構造体に初期値をセットします。
        /// </summary>
        public Profile()
        {   //応急処置的コンストラクタ。（withoutレポート）

            // Twelve entries, one for each Checkbox201 to Checkbox212 property; all start checked.
            this.checkbox2 = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true };
            // XmlSerializer creates instances through this parameterless constructor, so any
            // element missing from a saved file keeps the default set here.
            this.memo = "";
            this.reportName = Properties.Resources.REPORTNAME_DEFAULT;
            // Long date pattern of the current culture, so the stored text depends on the
            // machine's regional settings.
            this.submitDate = DateTime.Today.ToString("D");
            // The "y" format gives the current culture's year-month pattern, which is placed
            // before the default title text.
            this.reportTitle = DateTime.Today.ToString("y") + Properties.Resources.REPORTTITLE_DEFAULT;
            this.reportSubtitle1 = "";
            this.reportSubtitle2 = "";
            this.customerCoName = "";
            this.customerDeptName1 = "";
            this.customerDeptName2 = "";
            this.dealerCoName = "";
            this.dealerCoAddr1 = "";
            this.dealerCoAddr2 = "";
            this.dealerCoTEL = "";
            this.dealerCoFAX = "";
            this.indexContent = "";
            this.systemName = "";
            this.staionStartFrom = "";
            this.comment = "";
            // Starts in the period-specified state, so RadioButtonPeriodNotSpecified reads false.
            this.periodSpecified = true;
            // Five empty history slots, the number addHistory shifts through.
            this.reportHistories = new ReportHistory[5];
            // Nine empty strings; setComment reads only indexes 0 and 1 and treats an empty string
            // as a date still to be written in by hand.
            this.spdate = new string[] { "", "", "", "", "", "", "", "", "" };

            // The constructor fills the array directly and then passes it through the HtmlItems
            // setter, so a fresh Profile's items carry their styles and hidden flags.
            this.htmlItems = new HTMLItem[HTMLITME_MAX];
            // restoreHTML and storeHTML index these arrays at fixed positions up to the lengths
            // given here: 2, 2, 3, 3, 9, 6, 3 and 2 entries, and 4 for html_summary.
            this.html_needMachineCheck = new bool[] { false, false };
            this.html_haveBugItem = new bool[] { false, false };
            this.html_bugItem = new string[] { "", "", "" };
            this.html_bugValue = new string[] { "", "", "" };
            this.html_bugResult = new bool[] { false, false, false, false, false, false, false, false, false };
            this.html_bughasMeasure = new bool[] { false, false, false, false, false, false };
            this.html_bugMeasure = new string[] { "", "", "" };
            this.html_clean = new bool[] { false, false };
            this.html_claim = "";
            this.html_comment = "";
            this.html_summary = new bool[] { false, false, false, false };

            // The loop bound is HTMLITME_MAX, so the constructor fills exactly as many slots as
            // stylelist has entries.
            for (int i = 0; i < HTMLITME_MAX; i++) this.htmlItems[i] = new HTMLItem();
            this.HtmlItems = this.htmlItems;
        }

        /// <summary>
        /// 文字列の先頭から指定された長さの文字列に切り出します。
        /// </summary>
        /// <param name="src">切られる文字列</param>
        /// <param name="length">切った後の文字列の長さ</param>
        /// <returns>切った文字列</returns>
        private string cut(string src, int length)
        {
            // src must not be null, since its Length is read first. A string no longer than length
            // comes back as the same instance. A longer one is cut to its first length chars.
            // Example: 1200 chars with length 1000 keeps chars 0 to 999.
            if (src.Length > length)
                return src.Substring(0, length);

            return src;
        }

        /// <summary>
        /// 文字列の配列の先頭から指定された長さの文字列に切り出します。
        /// </summary>
        /// <param name="src">切られる文字列の配列</param>
        /// <param name="length">切った後の文字列の長さ</param>
        /// <returns>切った文字列の配列</returns>
        private string[] cut(string[] src, int length)
        {
            // Trims the caller's array in place and returns that same array, so the stored field
            // and any other holder of the array see the shortened strings; every entry must be
            // non-null.
            for (int i = 0; i < src.Length; i++)
            {
                if (src[i].Length > length)
                    src[i] = src[i].Substring(0, length);
            }
            return src;
        }

        /// <summary>
        /// 受渡履歴を追加します。
        /// </summary>
        /// <param name="hist">受渡情報</param>
        public void addHistory(ReportHistory hist)
        {
            // Shifts entries one slot toward the end, starting from the last so that nothing is
            // overwritten before it is copied; the entry at index 4 is dropped. Example: [A, B, C,
            // D, E] plus F becomes [F, A, B, C, D].
            reportHistories[4] = reportHistories[3];
            reportHistories[3] = reportHistories[2];
            reportHistories[2] = reportHistories[1];
            reportHistories[1] = reportHistories[0];
            reportHistories[0] = hist;
        }

        /// <summary>
        /// 自販機管理システムのメンテナンスレポートプロパティファイルを読込み、
        /// プロパティを構成して返却します。
        /// </summary>
        /// <param name="hkc">自販機をあらわす0000（例）文字列</param>
        /// <returns>メンテナンスレポートプロパティ</returns>
        public static Profile ReadFile(string hkc)
        {
            // This default is replaced on every path that returns: by the deserialized object, or
            // by a freshly built default in the catch blocks.
            Profile prof = new Profile();

            // One folder per hkc value, with hkc inserted into the path as given; WriteFile builds
            // the identical path.
            string propFile = NORREVO.OPProperties.AppFullPath +
                              @"\MaintenanceReport\" + hkc + @"\usereditdata.dat";

            try
            {
                // The serializer covers every public read/write property and public field, so
                // spdate, the Checkbox properties and the Html_ arrays all round-trip through the
                // file.
                XmlSerializer xs = new XmlSerializer(typeof(Profile));
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;//整形XMLを読み込むため
                // This StreamReader overload still honours a byte order mark, so the UTF-16 file
                // that WriteFile produces is read as UTF-16; Encoding.Default applies only to a
                // file without one.
                using (StreamReader sr = new StreamReader(propFile, System.Text.Encoding.Default))
                {
                    // The whole file is loaded into an XmlDocument and then read from its root
                    // element through an XmlNodeReader. Malformed XML or a structure the
                    // serializer rejects is not caught by the handlers below and reaches the
                    // caller.
                    doc.LoadXml(sr.ReadToEnd());
                    XmlNodeReader xmlSR = new XmlNodeReader(doc.DocumentElement);
                    prof = xs.Deserialize(xmlSR) as Profile;
                }
            }
            catch (DirectoryNotFoundException)
            {
                // A missing folder means this hkc has no report data yet: the folder is created,
                // and a default profile is built, saved and returned.
                Directory.CreateDirectory(NORREVO.OPProperties.AppFullPath + @"\MaintenanceReport\" + hkc);
                prof = new Profile();
                // Both placeholders of the index text get today's long date, and both placeholders
                // of the comment get the hand-write marker. This matches what setComment produces
                // when spdate[0] and spdate[1] are empty.
                prof.indexContent = string.Format(Properties.Resources.INDEXCONTENT_DEFAULT, DateTime.Today.ToString("D"), DateTime.Today.ToString("D"));
                prof.comment = string.Format(Properties.Resources.COMMENT_DEFAULT, Properties.Resources.HANDWRITEDATE, Properties.Resources.HANDWRITEDATE);
                // WriteFile's result is not checked; the in-memory default is returned whether or
                // not the save succeeded.
                Profile.WriteFile(hkc, prof);

                // Stamps the newly written file with the fixed EPOCH time instead of the current
                // time; it keeps that time until WriteFile next overwrites the file.
                File.SetLastWriteTime(propFile, EPOCH);
            }
            catch (FileNotFoundException)
            {
                // A missing file inside an existing folder gets the same default handling, without
                // creating the folder.
                prof = new Profile();
                prof.indexContent = string.Format(Properties.Resources.INDEXCONTENT_DEFAULT, DateTime.Today.ToString("D"), DateTime.Today.ToString("D"));
                prof.comment = string.Format(Properties.Resources.COMMENT_DEFAULT, Properties.Resources.HANDWRITEDATE, Properties.Resources.HANDWRITEDATE);
                Profile.WriteFile(hkc, prof);

                File.SetLastWriteTime(propFile, EPOCH);
            }

            return prof;
        }


        /// <summary>
        /// 自販機管理システムのメンテナンスレポートプロパティファイルに保存します。
        /// </summary>
        /// <param name="hkc">自販機をあらわす4文字（例）文字列</param>
        /// <param name="pf">メンテナンスレポートプロパティ</param>
        /// <returns>保存に成功した場合はtrue</returns>
        public static bool WriteFile(string hkc, Profile pf)
        {
            // If the folder does not exist, the writer's exception falls to the general handler
            // below, and the method logs it and returns false.
            string propFile = NORREVO.OPProperties.AppFullPath +
                              @"\MaintenanceReport\" + hkc + @"\usereditdata.dat";
            try
            {

                XmlSerializer xs = new XmlSerializer(typeof(Profile));
                // Opening this writer creates or overwrites the file and writes UTF-16 text, which
                // ReadFile's StreamReader detects from the byte order mark.
                using (XmlTextWriter writer
                    = new XmlTextWriter(propFile, System.Text.Encoding.Unicode))
                {
                    writer.Formatting = System.Xml.Formatting.Indented;
                    xs.Serialize(writer, pf);
                }

            }
            catch (UnauthorizedAccessException)
            {
                FileInfo fileInfo = new FileInfo(propFile);//読み取り専用を解除してリトライ
                fileInfo.IsReadOnly = false;
                // The retry runs inside the catch clause, so an exception it throws is not handled
                // by the general catch below and reaches the caller instead of producing false.
                XmlSerializer xs = new XmlSerializer(typeof(Profile));
                using (XmlTextWriter writer
                    = new XmlTextWriter(propFile, System.Text.Encoding.Unicode))
                {
                    writer.Formatting = System.Xml.Formatting.Indented;
                    xs.Serialize(writer, pf);
                }
            }
            catch (System.Exception Ex)
            {
                // Any other failure is logged with the exception and the file path, and the caller
                // receives false rather than an exception.
                NORREVO.LogDiagnosing.Log("MaintenanceReport.dll", "Serialize {1} error. \r\n{0}", Ex, propFile);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the stored values into the page. The document must already be loaded and contain
        /// every id used below, since each looked-up element is used directly. HTMLItem entries
        /// restore themselves first, then the fixed controls are set one by one.
        /// </summary>
        public void restoreHTML(WebBrowser webBrowser)
        {

            // HTMLItem
            foreach (HTMLItem item in this.htmlItems)
                item.restoreHtmlItem(webBrowser);

            HtmlElement el = null;

            el = webBrowser.Document.GetElementById("needMachChkcb");
            // Checkboxes are set through the Checked attribute, with "CHECKED" for a true flag and
            // an empty string for false.
            el.SetAttribute("Checked", html_needMachineCheck[0] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("noneedMachChkcb");
            el.SetAttribute("Checked", html_needMachineCheck[1] ? "CHECKED" : "");

            el = webBrowser.Document.GetElementById("haveBugItemcb");
            el.SetAttribute("Checked", html_haveBugItem[0] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("noBugItemcb");
            el.SetAttribute("Checked", html_haveBugItem[1] ? "CHECKED" : "");

            el = webBrowser.Document.GetElementById("Bug1_Item");
            // Text boxes receive their text through the Value attribute, taken from the fields
            // directly without passing through the trimming getters.
            el.SetAttribute("Value", html_bugItem[0]);
            el = webBrowser.Document.GetElementById("Bug2_Item");
            el.SetAttribute("Value", html_bugItem[1]);
            el = webBrowser.Document.GetElementById("Bug3_Item");
            el.SetAttribute("Value", html_bugItem[2]);

            el = webBrowser.Document.GetElementById("Bug1_Rslt");
            el.SetAttribute("Value", html_bugValue[0]);
            el = webBrowser.Document.GetElementById("Bug2_Rslt");
            el.SetAttribute("Value", html_bugValue[1]);
            el = webBrowser.Document.GetElementById("Bug3_Rslt");
            el.SetAttribute("Value", html_bugValue[2]);

            // Indexes run 0 to 8 across the three bug rows, in the same order that storeHTML reads
            // them back.
            el = webBrowser.Document.GetElementById("Bug1_OKcb");
            el.SetAttribute("Checked", html_bugResult[0] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug1_NGcb");
            el.SetAttribute("Checked", html_bugResult[1] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug1_NAcb");
            el.SetAttribute("Checked", html_bugResult[2] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug2_OKcb");
            el.SetAttribute("Checked", html_bugResult[3] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug2_NGcb");
            el.SetAttribute("Checked", html_bugResult[4] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug2_NAcb");
            el.SetAttribute("Checked", html_bugResult[5] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug3_OKcb");
            el.SetAttribute("Checked", html_bugResult[6] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug3_NGcb");
            el.SetAttribute("Checked", html_bugResult[7] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug3_NAcb");
            el.SetAttribute("Checked", html_bugResult[8] ? "CHECKED" : "");

            el = webBrowser.Document.GetElementById("Bug1_Treatxt");
            el.SetAttribute("Value", html_bugMeasure[0]);
            el = webBrowser.Document.GetElementById("Bug2_Treatxt");
            el.SetAttribute("Value", html_bugMeasure[1]);
            el = webBrowser.Document.GetElementById("Bug3_Treatxt");
            el.SetAttribute("Value", html_bugMeasure[2]);

            el = webBrowser.Document.GetElementById("Bug1_Yescb");
            el.SetAttribute("Checked", html_bughasMeasure[0] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug1_Nocb");
            el.SetAttribute("Checked", html_bughasMeasure[1] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug2_Yescb");
            el.SetAttribute("Checked", html_bughasMeasure[2] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug2_Nocb");
            el.SetAttribute("Checked", html_bughasMeasure[3] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug3_Yescb");
            el.SetAttribute("Checked", html_bughasMeasure[4] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Bug3_Nocb");
            el.SetAttribute("Checked", html_bughasMeasure[5] ? "CHECKED" : "");

            el = webBrowser.Document.GetElementById("clean_donecb");
            el.SetAttribute("Checked", html_clean[0] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("clean_notdonecb");
            el.SetAttribute("Checked", html_clean[1] ? "CHECKED" : "");

            // Claim and comment text go into the page as stored, already within the 1000-character
            // cap applied by their setters.
            el = webBrowser.Document.GetElementById("ClaimArea");
            el.SetAttribute("Value", html_claim);
            el = webBrowser.Document.GetElementById("CommentArea");
            el.SetAttribute("Value", html_comment);

            el = webBrowser.Document.GetElementById("Summary_OKcb");
            el.SetAttribute("Checked", html_summary[0] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Summary_Reportcb");
            el.SetAttribute("Checked", html_summary[1] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Summary_OKwithTreatcb");
            el.SetAttribute("Checked", html_summary[2] ? "CHECKED" : "");
            el = webBrowser.Document.GetElementById("Summary_needTreatcb");
            el.SetAttribute("Checked", html_summary[3] ? "CHECKED" : "");
        }

        /// <summary>
        /// Reverse of restoreHTML: reads the same ids back into this object, so the two methods
        /// must change together when the page gains or loses a control. Every id must be present in
        /// the loaded document.
        /// </summary>
        public void storeHTML(WebBrowser webBrowser)
        {

            // HTMLItem
            foreach (HTMLItem item in this.htmlItems)
                item.storeHtmlItem(webBrowser);

            HtmlElement el = null;

            el = webBrowser.Document.GetElementById("needMachChkcb");
            // A box counts as checked unless its Checked attribute reads exactly "False"; any
            // other text, including an empty string, sets the flag to true.
            html_needMachineCheck[0] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("noneedMachChkcb");
            html_needMachineCheck[1] = ((el.GetAttribute("Checked") == "False") ? false : true);

            el = webBrowser.Document.GetElementById("haveBugItemcb");
            html_haveBugItem[0] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("noBugItemcb");
            html_haveBugItem[1] = ((el.GetAttribute("Checked") == "False") ? false : true);

            el = webBrowser.Document.GetElementById("Bug1_Item");
            // Reading Html_BugItem trims the existing entries in place and returns the stored
            // array, so this assignment writes straight into html_bugItem; the new text is trimmed
            // to 100 characters on the next read of the property.
            this.Html_BugItem[0] = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("Bug2_Item");
            this.Html_BugItem[1] = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("Bug3_Item");
            this.Html_BugItem[2] = el.GetAttribute("Value");

            el = webBrowser.Document.GetElementById("Bug1_Rslt");
            // Same route as the bug items, through the trimming getter of Html_BugValue.
            this.Html_BugValue[0] = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("Bug2_Rslt");
            this.Html_BugValue[1] = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("Bug3_Rslt");
            this.Html_BugValue[2] = el.GetAttribute("Value");

            el = webBrowser.Document.GetElementById("Bug1_OKcb");
            html_bugResult[0] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug1_NGcb");
            html_bugResult[1] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug1_NAcb");
            html_bugResult[2] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug2_OKcb");
            html_bugResult[3] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug2_NGcb");
            html_bugResult[4] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug2_NAcb");
            html_bugResult[5] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug3_OKcb");
            html_bugResult[6] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug3_NGcb");
            html_bugResult[7] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug3_NAcb");
            html_bugResult[8] = ((el.GetAttribute("Checked") == "False") ? false : true);

            el = webBrowser.Document.GetElementById("Bug1_Treatxt");
            // Measure text goes straight into the field, so no length cap applies to it.
            html_bugMeasure[0] = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("Bug2_Treatxt");
            html_bugMeasure[1] = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("Bug3_Treatxt");
            html_bugMeasure[2] = el.GetAttribute("Value");

            el = webBrowser.Document.GetElementById("Bug1_Yescb");
            html_bughasMeasure[0] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug1_Nocb");
            html_bughasMeasure[1] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug2_Yescb");
            html_bughasMeasure[2] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug2_Nocb");
            html_bughasMeasure[3] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug3_Yescb");
            html_bughasMeasure[4] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Bug3_Nocb");
            html_bughasMeasure[5] = ((el.GetAttribute("Checked") == "False") ? false : true);

            el = webBrowser.Document.GetElementById("clean_donecb");
            html_clean[0] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("clean_notdonecb");
            html_clean[1] = ((el.GetAttribute("Checked") == "False") ? false : true);

            el = webBrowser.Document.GetElementById("ClaimArea");
            // Assigned through the property so that the 1000-character cap applies to the page
            // text.
            Html_Claim = el.GetAttribute("Value");
            el = webBrowser.Document.GetElementById("CommentArea");
            Html_Comment = el.GetAttribute("Value");

            el = webBrowser.Document.GetElementById("Summary_OKcb");
            html_summary[0] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Summary_Reportcb");
            html_summary[1] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Summary_OKwithTreatcb");
            html_summary[2] = ((el.GetAttribute("Checked") == "False") ? false : true);
            el = webBrowser.Document.GetElementById("Summary_needTreatcb");
            html_summary[3] = ((el.GetAttribute("Checked") == "False") ? false : true);
        }

        /// <summary>
        /// メンテナンス実施報告書のコメントを他プロパティとあわせつつ修正します。
        /// </summary>
        public void setComment()
        {
            string after, before;

            // spdate[0] fills the first placeholder and spdate[1] the second; an empty entry is
            // replaced by the hand-write marker. Both entries must be non-null, since Equals is
            // called on them. Example: spdate[0] empty and spdate[1] set gives before =
            // HANDWRITEDATE and after = spdate[1].
            if (this.spdate[0].Equals(""))
            {
                before = Properties.Resources.HANDWRITEDATE;
            }
            else
            {
                before = this.spdate[0];
            }

            if (this.spdate[1].Equals(""))
            {
                after = Properties.Resources.HANDWRITEDATE;
            }
            else
            {
                after = this.spdate[1];
            }

            // Both texts are rebuilt from the resource templates and replace whatever was stored.
            // The fields are set directly, so the 1000-character setter cap is not applied.
            this.comment = string.Format(Properties.Resources.COMMENT_DEFAULT, before, after);
            // The index text gets today's long date in both placeholders, the same as a newly
            // created file in ReadFile.
            this.indexContent = string.Format(Properties.Resources.INDEXCONTENT_DEFAULT,
                                                    DateTime.Today.ToString("D"),
                                                    DateTime.Today.ToString("D"));
        }

        /// <summary>
        /// Fixed timestamp that ReadFile puts on a newly created default file; as a static readonly
        /// field it is initialized before ReadFile first uses it.
        /// </summary>
        static readonly DateTime EPOCH = new DateTime(1985, 1, 1);
    }
}
