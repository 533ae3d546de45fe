/*
 * Provides static checks and conversions for user-entered text, and reads the header of one binary
 * file type. Most checks return either a bool or an int code from the constants at the top. The
 * int codes of the different check families overlap (0 means success for the IP, folder and file
 * checks alike), so a code only has meaning next to the method that returned it. The
 * subscriber-data methods work as a chain: GetLenDataKind classifies a string by its leading
 * prefix, CheckLenData or CheckInputLenData validate the rest for that kind, FilterLenData strips
 * the prefix, and AddHeder puts one back. SLV opens a file, reads fixed byte offsets into an
 * SLVHeader, and falls back to blank fields if anything throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace NORREVO.Common
{
    /// <summary>
    /// 文字列入力チェッククラス
    /// </summary>
    public static class StringCheck
    {
        /// <summary>IPアドレスチェック結果_問題なし</summary>
        public const int IP_CHK_OK = 0;
        /// <summary>IPアドレスチェック結果_ピリオド不足</summary>
        public const int IP_PERIOD_ERR = 1;
        /// <summary>IPアドレスチェック結果_桁数不足</summary>
        public const int IP_DIGIT_ERR = 2;
        /// <summary>IPアドレスチェック結果_条件外の値</summary>
        public const int IP_RNG_ERR = 3;
        /// <summary>IPアドレスチェック結果_数値以外の文字</summary>
        public const int IP_NUM_ERR = 4;
        /// <summary>IPアドレスチェック結果_0.0.0.0等</summary>
        public const int IP_DUPLICATION_ERR = 5;

        /// <summary>サブネットチェック結果_ピリオド不足</summary>
        public const int SUBNET_PERIOD_ERR = 11;
        /// <summary>サブネットチェック結果_桁数不足</summary>
        public const int SUBNET_DIGIT_ERR = 12;
        /// <summary>サブネットチェック結果_条件外の値</summary>
        public const int SUBNET_RNG_ERR = 13;
        /// <summary>サブネットチェック結果_数値以外の文字</summary>
        public const int SUBNET_NUM_ERR = 14;
        /// <summary>サブネットチェック結果_0.0.0.0,255.255.255.255</summary>
        public const int SUBNET_DUPLICATION_ERR = 15;

        /// <summary>デフォルトゲートウェイチェック結果_ピリオド不足</summary>
        public const int GW_PERIOD_ERR = 21;
        /// <summary>デフォルトゲートウェイチェック結果_桁数不足</summary>
        public const int GW_DIGIT_ERR = 22;
        /// <summary>デフォルトゲートウェイチェック結果_条件外の値</summary>
        public const int GW_RNG_ERR = 23;
        /// <summary>デフォルトゲートウェイチェック結果_数値以外の文字</summary>
        public const int GW_NUM_ERR = 24;
        /// <summary>デフォルトゲートウェイチェック結果_0.0.0.0,255.255.255.255</summary>
        public const int GW_DUPLICATION_ERR = 25;

        /// <summary>フォルダチェック結果_問題なし</summary>
        public const int FOLDER_CHK_OK = 0;
        /// <summary>フォルダチェック結果_禁則文字あり</summary>
        public const int FOLDER_VALIDINPUT_ERR = 1;
        /// <summary>フォルダチェック結果_ドライブが見つからない</summary>
        public const int FOLDER_NODRIVE_ERR = 2;
        /// <summary>フォルダチェック結果_フォルダが存在しない</summary>
        public const int FOLDER_NOEXIST = 3;

        /// <summary>ファイルチェック結果_問題なし</summary>
        public const int FILE_CHK_OK = 0;
        /// <summary>ファイルチェック結果_禁則文字あり</summary>
        public const int FILE_VALIDINPUT_ERR = 1;
        /// <summary>ファイルチェック結果_拡張子エラー</summary>
        public const int FILE_EXT_ERR = 2;
        /// <summary>ファイルチェック結果_使用不可能なパス名</summary>
        public const int FILE_NOTUSED_ERR = 3;

        /// <summary>
        /// 渡された文字列が全て数値であるかチェックする
        /// </summary>
        /// <param name="theStr">チェックする文字列</param>
        /// <returns>true：数字のみ false：数字以外の文字有り</returns>
        public static bool CheckNumString(string theStr)
        {
            // Only ASCII digits 0-9 qualify, and the + quantifier needs at least one of them, so
            // an empty string returns false. For example, "123" is true, while "12a" and
            // full-width digits are false. A null argument throws from Regex.IsMatch instead of
            // returning false.
            if (System.Text.RegularExpressions.Regex.IsMatch(theStr, "^[0-9]+$"))
            {
                // 数字
                return true;
            }
            return false;
        }

        /// <summary>
        /// 渡された文字列が局線データ(数字＋* ＋#)であるかチェックする
        /// </summary>
        /// <param name=" theStr">チェックする文字列</param>
        /// <returns>true：OK false：変な文字有り</returns>
        public static bool CheckStationString(string theStr)
        {
            // The length cap runs before the pattern, so a nine-character string fails even when
            // every character is allowed. The limit is eight characters.
            if (theStr.Length > 8)
            {
                return false;
            }

            // Allowed characters are digits, '*' and '#'. An empty string fails because the class
            // must match at least once. Example: "0*9#" passes and "0a" fails.
            if(System.Text.RegularExpressions.Regex.IsMatch(theStr, "^[0-9*#]+$"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 渡された文字列がサイネス局線データ(数字＋a ＋b)であるかチェックする
        /// </summary>
        /// <param name=" theStr">チェックする文字列</param>
        /// <returns>true：OK false：変な文字有り</returns>
        public static bool CheckCygnusStationString(string theStr)
        {
            // Uses the same eight-character cap as CheckStationString, but this variant allows a
            // and b in either case instead of '*' and '#'.
            if (theStr.Length > 8)
            {
                return false;
            }

            // Example: "12aB" passes, while "12*" fails because '*' is not in this class.
            if (System.Text.RegularExpressions.Regex.IsMatch(theStr, "^[0-9abAB]+$"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 渡された文字列が局線データ(数字＋* ＋#＋a ＋b)であるかチェックする
        /// </summary>
        /// <param name=" theStr">チェックする文字列</param>
        /// <returns>true：OK false：変な文字有り</returns>
        public static bool CheckSystemDataStationString(string theStr)
        {
            // Accepts the union of both station character sets. Any string that passes
            // CheckStationString or CheckCygnusStationString also passes here.
            if (theStr.Length > 8)
            {
                return false;
            }

            // Example: "1a*#" passes here but fails both narrower checks, because it mixes letters
            // and symbols.
            if (System.Text.RegularExpressions.Regex.IsMatch(theStr, "^[0-9abAB*#]+$"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 渡された文字列が半角英数字であるかチェックする
        /// </summary>
        /// <param name="theStr">チェックする文字列</param>
        /// <returns>true：OK false：変な文字有り</returns>
        public static bool CheckAlphabetString(string theStr)
        {
            // Accepts only ASCII letters and digits. There is no length limit, and an empty string
            // returns false.
            if (System.Text.RegularExpressions.Regex.IsMatch(theStr, "^[0-9a-zA-Z]+$"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 渡された文字列が16進数であるかチェックする
        /// </summary>
        /// <param name="theStr">チェックする文字列</param>
        /// <returns>true：OK false：変な文字有り</returns>
        public static bool CheckHexString(string theStr)
        {
            // Accepts hex digits in either case, with no "0x" prefix and no length limit. For
            // example, "1aF" passes and "0x1A" fails on the 'x'.
            if (System.Text.RegularExpressions.Regex.IsMatch(theStr, "^[0-9a-fA-F]+$"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 指定した文字列を変換する
        /// </summary>
        /// <param name="theStation">渡された局線データ</param>
        /// <param name="flag">true=*,#変換 false=a,b変換</param>
        /// <returns>変換された局線データ</returns>
        public static string ChangeStationString(this string theStation, bool flag)
        {
            // true maps the station symbols '*' and '#' to 'A' and 'B'. false maps A or a back to
            // '*', and B or b back to '#'. Example: "12*#" becomes "12AB" with true, and "12ab"
            // becomes "12*#" with false. Because this is an extension method it can be called as
            // theStation.ChangeStationString(flag). The converted string is returned; the caller's
            // variable is not reassigned.
            if (flag)
            {
                // The two replacements run in sequence. Neither output letter is the input symbol
                // of the other replacement, so their order does not change the result.
                theStation = System.Text.RegularExpressions.Regex.Replace(theStation, @"[\*]", "A");
                theStation = System.Text.RegularExpressions.Regex.Replace(theStation, @"[#]", "B");
            }
            else
            {
                theStation = System.Text.RegularExpressions.Regex.Replace(theStation, "[Aa]", "*");
                theStation = System.Text.RegularExpressions.Regex.Replace(theStation, "[Bb]", "#");
            }

            return theStation;
        }

        /// <summary>
        /// 渡された文字列がIPアドレスのフォーマットであるかチェックする
        /// </summary>
        /// <param name="theIP">チェックする文字列</param>
        /// <returns>0：OK その他：エラーコード</returns>
        public static int CheckIPV4(string theIP)
        {
            // The steps run from cheapest to strictest and return at the first failure: element
            // count, length of each part, integer parse, the 0-255 range, then the all-zero and
            // all-255 addresses. Split keeps empty parts, so "1.2.3" gives three parts and returns
            // IP_PERIOD_ERR, while "1..2.3" gives four parts and fails later.
            string[] theIPArr;
            int[] chkIP;

            // ピリオド区切り指定（空文字削除は行わない）
            theIPArr = theIP.Split(new Char[] { '.' });

            // 配列の要素が4つでなければピリオドが足りない
            if (theIPArr.Length != 4)
            {
                // ピリオドが足りないエラー
                return IP_PERIOD_ERR;
            }
            // 各要素の文字数が3は超えていないか
            if ((theIPArr[0].Length > 3) || (theIPArr[1].Length > 3) ||
                (theIPArr[2].Length > 3) || (theIPArr[3].Length > 3))
            {
                // 桁数エラー
                return IP_DIGIT_ERR;
            }

            // 元データは必ず整数スペースで数値変換が出来るはず
            chkIP = new int[4];
            if ((!Int32.TryParse(theIPArr[0], out chkIP[0])) ||
                (!Int32.TryParse(theIPArr[1], out chkIP[1])) ||
                (!Int32.TryParse(theIPArr[2], out chkIP[2])) ||
                (!Int32.TryParse(theIPArr[3], out chkIP[3])))
            {
                // 数字変換エラー
                return IP_NUM_ERR;
            }

            // 各要素が0～255以内の値であるか
            if ((chkIP[0] < 0) || (chkIP[0] > 255) ||
                (chkIP[1] < 0) || (chkIP[1] > 255) ||
                (chkIP[2] < 0) || (chkIP[2] > 255) ||
                (chkIP[3] < 0) || (chkIP[3] > 255))
            {
                // 条件外の数値エラー
                return IP_RNG_ERR;
            }

            // 0.0.0.0と255.255.255.255ではないか
            if (((chkIP[0] == 0) && (chkIP[1] == 0) && (chkIP[2] == 0) && (chkIP[3] == 0)) ||
                ((chkIP[0] == 255) && (chkIP[1] == 255) && (chkIP[2] == 255) && (chkIP[3] == 255)))
            {
                // 0.0.0.0or255.255.255.255エラー
                return IP_DUPLICATION_ERR;
            }

            // チェックＯＫ
            return IP_CHK_OK;
        }

        /// <summary>
        /// 渡された文字列がIPアドレスのフォーマットであるかチェックする(GWチェックあり)
        /// </summary>
        /// <param name="theIP">チェックする文字列(IPアドレス)</param>
        /// <param name="theSub">チェックする文字列(サブネットマスク)</param>
        /// <param name="theGW">チェックする文字列(デフォルトゲートウェイ)</param>
        /// <returns>0：OK その他：エラーコード</returns>
        public static int CheckIPV4(string theIP, string theSub, string theGW)
        {
            // Validates the address, then the mask, then the gateway, and returns the first
            // failure. The address block repeats the one-argument overload with the same codes.
            // The mask and gateway blocks return their own ranges, 11-15 and 21-25, so the caller
            // can tell which field was wrong. Success returns IP_CHK_OK (0).
            string[] theIPArr;
            int[] chkIP;
            string[] theSubArr;
            int[] chkSub;
            string[] theGWArr;
            int[] chkGW;

            // ピリオド区切り指定（空文字削除は行わない）
            theIPArr = theIP.Split(new Char[] { '.' });

            // IPアドレス チェック

            // 配列の要素が4つでなければピリオドが足りない
            if (theIPArr.Length != 4)
            {
                // ピリオドが足りないエラー
                return IP_PERIOD_ERR;
            }
            // 各要素の文字数が3は超えていないか
            if ((theIPArr[0].Length > 3) || (theIPArr[1].Length > 3) ||
                (theIPArr[2].Length > 3) || (theIPArr[3].Length > 3))
            {
                // 桁数エラー
                return IP_DIGIT_ERR;
            }

            // 元データは必ず整数スペースで数値変換が出来るはず
            chkIP = new int[4];
            if ((!Int32.TryParse(theIPArr[0], out chkIP[0])) ||
                (!Int32.TryParse(theIPArr[1], out chkIP[1])) ||
                (!Int32.TryParse(theIPArr[2], out chkIP[2])) ||
                (!Int32.TryParse(theIPArr[3], out chkIP[3])))
            {
                // 数字変換エラー
                return IP_NUM_ERR;
            }

            // 各要素が0～255以内の値であるか
            if ((chkIP[0] < 0) || (chkIP[0] > 255) ||
                (chkIP[1] < 0) || (chkIP[1] > 255) ||
                (chkIP[2] < 0) || (chkIP[2] > 255) ||
                (chkIP[3] < 0) || (chkIP[3] > 255))
            {
                // 条件外の数値エラー
                return IP_RNG_ERR;
            }

            // 0.0.0.0と255.255.255.255ではないか
            if (((chkIP[0] == 0) && (chkIP[1] == 0) && (chkIP[2] == 0) && (chkIP[3] == 0)) ||
                ((chkIP[0] == 255) && (chkIP[1] == 255) && (chkIP[2] == 255) && (chkIP[3] == 255)))
            {
                // 0.0.0.0or255.255.255.255エラー
                return IP_DUPLICATION_ERR;
            }

            // サブネットマスク チェック
            theSubArr = theSub.Split(new Char[] { '.' });

            // 配列の要素が4つでなければピリオドが足りない
            if (theSubArr.Length != 4)
            {
                // ピリオドが足りないエラー
                return SUBNET_PERIOD_ERR;
            }
            // 各要素の文字数が3は超えていないか
            if ((theSubArr[0].Length > 3) || (theSubArr[1].Length > 3) ||
                (theSubArr[2].Length > 3) || (theSubArr[3].Length > 3))
            {
                // 桁数エラー
                return SUBNET_DIGIT_ERR;
            }

            // 元データは必ず整数スペースで数値変換が出来るはず
            chkSub = new int[4];
            if ((!Int32.TryParse(theSubArr[0], out chkSub[0])) ||
                (!Int32.TryParse(theSubArr[1], out chkSub[1])) ||
                (!Int32.TryParse(theSubArr[2], out chkSub[2])) ||
                (!Int32.TryParse(theSubArr[3], out chkSub[3])))
                {
                    // 数字変換エラー
                    return SUBNET_NUM_ERR;
                }

            // 各要素が0～255以内の値であるか
            if ((chkSub[0] < 0) || (chkSub[0] > 255) ||
                (chkSub[1] < 0) || (chkSub[1] > 255) ||
                (chkSub[2] < 0) || (chkSub[2] > 255) ||
                (chkSub[3] < 0) || (chkSub[3] > 255))
            {
                // 条件外の数値エラー
                return SUBNET_RNG_ERR;
            }

            // 0.0.0.0と255.255.255.255ではないか
            if (((chkSub[0] == 0) && (chkSub[1] == 0) && (chkSub[2] == 0) && (chkSub[3] == 0)) ||
                ((chkSub[0] == 255) && (chkSub[1] == 255) && (chkSub[2] == 255) && (chkSub[3] == 255)))
            {
                // 0.0.0.0or255.255.255.255エラー
                return SUBNET_DUPLICATION_ERR;
            }

            // デフォルトゲートウェイ チェック
            theGWArr = theGW.Split(new Char[] { '.' });

            // 配列の要素が4つでなければピリオドが足りない
            if (theGWArr.Length != 4)
            {
                // ピリオドが足りないエラー
                return GW_PERIOD_ERR;
            }
            // 各要素の文字数が3は超えていないか
            if ((theGWArr[0].Length > 3) || (theGWArr[1].Length > 3) ||
                (theGWArr[2].Length > 3) || (theGWArr[3].Length > 3))
            {
                // 桁数エラー
                return GW_DIGIT_ERR;
            }

            // 空欄OKとする
            if (!((theGWArr[0].Length == 0) && (theGWArr[1].Length == 0) && (theGWArr[2].Length == 0) && (theGWArr[3].Length == 0)))
            {
                // 元データは必ず整数スペースで数値変換が出来るはず
                chkGW = new int[4];
                // This point is reached only when at least one gateway part is non-empty. A
                // gateway of exactly "..." (four empty parts) skips every numeric test and is
                // accepted as blank. An empty string splits into one part and has already failed
                // as GW_PERIOD_ERR.
                if ((!Int32.TryParse(theGWArr[0], out chkGW[0])) ||
                    (!Int32.TryParse(theGWArr[1], out chkGW[1])) ||
                    (!Int32.TryParse(theGWArr[2], out chkGW[2])) ||
                    (!Int32.TryParse(theGWArr[3], out chkGW[3])))
                {
                    // 数字変換エラー
                    return GW_NUM_ERR;
                }

                // 各要素が0～255以内の値であるか
                if ((chkGW[0] < 0) || (chkGW[0] > 255) ||
                    (chkGW[1] < 0) || (chkGW[1] > 255) ||
                    (chkGW[2] < 0) || (chkGW[2] > 255) ||
                    (chkGW[3] < 0) || (chkGW[3] > 255))
                {
                    // 条件外の数値エラー
                    return GW_RNG_ERR;
                }

                // 0.0.0.0と255.255.255.255ではないか
                if (((chkGW[0] == 0) && (chkGW[1] == 0) && (chkGW[2] == 0) && (chkGW[3] == 0)) ||
                    ((chkGW[0] == 255) && (chkGW[1] == 255) && (chkGW[2] == 255) && (chkGW[3] == 255)))
                {
                    // 0.0.0.0or255.255.255.255エラー
                    return GW_DUPLICATION_ERR;
                }
            }
            // チェックＯＫ
            return IP_CHK_OK;
        }

        /// <summary>
        /// 渡されたパスが使用可能であるかチェックする
        /// </summary>
        /// <param name="thePath">チェックする文字列</param>
        /// <returns>0：OK その他：エラーコード</returns>
        public static int CheckFolderPath(string thePath)
        {
            // The drive is taken as the first two characters, e.g. "C:" from "C:\data", or as "/"
            // for a path starting with a slash. A UNC path starting with "\\" skips the drive
            // test. A path shorter than two characters that does not start with "/" makes
            // Substring throw.
            string[] thePathArr;
            bool lastPeriodFlg = false;
            int ii;

            // ドライブ確認 (under Mono a full path starts at "/", with no drive)
            string drive = thePath.StartsWith("/") ? "/" : thePath.Substring(0, 2);
            
            // ドライブなしか、存在しない場合
            if(drive != @"\\"  && !Directory.Exists(drive))
            {
                // Returned when the two-character drive, or "/", is not an existing directory,
                // e.g. "Q:" on a machine without that drive.
                return FOLDER_NODRIVE_ERR;
            }

            // 「\」を区切り文字とした文字列を配列で摘出
            thePathArr = thePath.Split(new Char[] { '\\' });

            // 先頭の要素は空欄より1から始める
            lastPeriodFlg = false;
            // Element 0 is the drive part and is skipped; lastPeriodFlg records that the previous
            // part was empty. Traced examples: "C:\a\" splits into "C:","a","" and the final empty
            // part is allowed. "C:\a\\\b" gives "C:","a","","","b", and the second empty part in a
            // row, not being last, returns FOLDER_VALIDINPUT_ERR. A single doubled backslash such
            // as "C:\a\\b" passes this loop. A path with only '/' separators has no backslash, so
            // the loop body never runs.
            for (ii = 1; ii < thePathArr.Length; ii++)
            {
                // 入力禁則文字がないかチェック
                if (System.Text.RegularExpressions.Regex.IsMatch(thePathArr[ii], "[/:*?\"<>|]"))
                {
                    // 入力禁則文字あり
                    return FOLDER_VALIDINPUT_ERR;
                }

                // 空欄か判定
                if (thePathArr[ii] == "")
                {
                    // 空欄なら先入力が空欄なっていることか判定
                    if (lastPeriodFlg)
                    {
                        // 最後の<\>は大丈夫
                        if (ii < (thePathArr.Length - 1))
                        {
                            // 入力禁則文字あり
                            return FOLDER_VALIDINPUT_ERR;
                        }
                    }
                    // The flag is set after the test, so the next part can see that this one was
                    // empty.
                    lastPeriodFlg = true;
                }
                else
                {
                    // 空欄でないなら入力フラグをOFFにしておく
                    lastPeriodFlg = false;
                }
            }

            // 存在しない場合
            if (!Directory.Exists(thePath))
            {
                // The format checks passed, but Directory.Exists is false for the full path, e.g.
                // when the last folder name is misspelled.
                return FOLDER_NOEXIST;
            }

            // チェック完了
            return FOLDER_CHK_OK;
        }

        /// <summary>
        /// 渡されたパスが使用可能であるかチェックする
        /// </summary>
        /// <param name="thePath">チェックする文字列</param>
        /// <returns>0：OK その他：エラーコード</returns>
        public static int CheckFolderPathString(string thePath)
        {
            // Unlike CheckFolderPath, this method never touches the file system. It only looks for
            // characters from Path.GetInvalidPathChars, so a missing drive or folder still returns
            // FOLDER_CHK_OK.
            int result = FOLDER_CHK_OK;

            // This character set comes from the running platform and differs between Windows and
            // Unix-like systems.
            char[] invalids = Path.GetInvalidPathChars();

            if (thePath.IndexOfAny(invalids) >= 0)
            {
                result = FOLDER_VALIDINPUT_ERR;
            }

            return result;
        }

        /// <summary>
        /// 渡されたファイル名が使用可能であるかチェックする。
        /// ※PCPro上のチェックでは拡張子のチェックが定型のため文字列のみ対応可能とする。
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="Ext">拡張子List</param>
        /// <returns>0：OK その他：エラーコード</returns>
        public static int CheckFileName(string FileName, params string[] Ext)
        {
            string filenameTrim;
            int result;
            string tmp;

            // ファイル名を取得
            try
            {
                // Path.GetFileName can throw for a path holding characters the platform rejects.
                // That exception is reported as FILE_VALIDINPUT_ERR instead of propagating.
                filenameTrim = Path.GetFileName(FileName);
            }
            catch
            {
                return FILE_VALIDINPUT_ERR;
            }

            // ファイル名のチェック
            result = CheckFileNameString(filenameTrim);
            // Only the name after the last directory separator was checked, so a reserved word
            // used as a folder in the directory part is not tested.
            if (result != 0)
            {
                return result;
            }

            // 拡張子の指定がなければ次へ
            if (Ext != null)
            {
                // 拡張子を取得
                tmp = Path.GetExtension(FileName);
                // GetExtension returns the extension with its dot, e.g. ".CSV". The dot is trimmed
                // because the list entries are compared without it. A name with no extension gives
                // "", which matches only an empty entry in Ext.
                tmp = tmp.TrimStart('.');

                // 取得したファイル拡張子が指定されている拡張子リストに存在しない場合、エラーコードを返す
                for (int i = 0; i < Ext.Length; i++)
                {
                    // The comparison is case-insensitive because ToLower is applied to both sides.
                    // The loop stops at the first match and returns FILE_EXT_ERR only after the
                    // last entry fails. With Ext "csv","txt", "a.TXT" fails at i=0, matches at i=1
                    // and passes. A call with no extension arguments gets an empty array, the loop
                    // never runs, and any extension is accepted; Ext is null only when a caller
                    // passes null explicitly.
                    if (tmp.ToLower() == Ext[i].ToLower())
                    {
                        break;
                    }
                    else
                    {
                        if (i == Ext.Length - 1)
                        {
                            return FILE_EXT_ERR;
                        }
                    }
                }
            }

            // チェック完了
            return FILE_CHK_OK;
        }
        /// <summary>
        /// 渡されたファイル名が使用可能であるかチェックする。
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <returns>0：OK その他：エラーコード</returns>
        public static int CheckFileNameString(string FileName)
        {
            // 入力禁則文字
            char[] invalids = Path.GetInvalidFileNameChars();

            // The characters from Path.GetInvalidFileNameChars include '/', so a name that still
            // holds a path with that separator fails here.
            if (FileName.IndexOfAny(invalids) >= 0)
            {
                return FILE_VALIDINPUT_ERR;
            }
            else
            {
                // A name ending with a period, such as "report.", is rejected with the same code
                // as an invalid character.
                if (FileName.EndsWith("."))
                {
                    return FILE_VALIDINPUT_ERR;
                }
            }

            //禁止文字
            if (System.Text.RegularExpressions.Regex.IsMatch(FileName, @"^\s") ||
                System.Text.RegularExpressions.Regex.IsMatch(FileName, @"\s$"))
            {
                // A leading or trailing whitespace character returns FILE_NOTUSED_ERR rather than
                // FILE_VALIDINPUT_ERR, e.g. " a.txt" or "a.txt ".
                return FILE_NOTUSED_ERR;
            }

            //使用不可能なパス名のチェック
            FileName = Path.GetFileNameWithoutExtension(FileName);
            // Reserved device names are matched against the name without its extension. So
            // "con.txt" becomes "con" and is refused, while "console.txt" passes because each
            // pattern is anchored at both ends. COM and LPT take exactly one digit 0-9, so "COM10"
            // passes.
            string[] invalidPathNames = new string[]{
                @"^[Cc][Oo][Nn]$", @"^[Aa][Uu][Xx]$",
                @"^[Cc][Oo][Mm][0-9]$", @"^[Ll][Pp][Tt][0-9]$",
                @"^[Pp][Rr][Nn]$", @"^[Nn][Uu][Ll]$"};

            // The patterns are tried in order and the first hit returns. All of them ignore case
            // through their character classes.
            foreach (string p in invalidPathNames)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(FileName, p))
                {
                    return FILE_NOTUSED_ERR;
                }
            }

            return FILE_CHK_OK;
        }

        /// <summary>
        /// 渡された文字列が半角か
        /// </summary>
        /// <param name="theStr">チェックする文字列</param>
        /// <returns>true：半角文字だけ false：全角文字が含まれてる</returns>
        public static bool CheckNormalwidthString(string theStr)
        {
            // Encoding.Default is the platform's default encoding, and the result depends on it.
            // Under a double-byte code page a full-width character takes two bytes and fails.
            // Under UTF-8 any non-ASCII character takes two or more bytes and fails.
            System.Text.Encoding _enc = System.Text.Encoding.Default;

            int ii;
            for (ii = 0; ii < theStr.Length; ii++)
            {
                // Each character is encoded on its own, and the first one needing more than one
                // byte returns false. An empty string skips the loop and returns true.
                if (_enc.GetByteCount(theStr.Substring(ii, 1)) != 1)
                {
                    // 全角が含まれている
                    return false;
                }
            }

            // 全部半角
            return true;
        }

        #region 加入者データ入力チェック系

        /// <summary>
        /// Explicit values 0-24 are the subscriber-data kinds that GetLenDataKind and
        /// CheckInputLenData return. The later names continue the count, and the last group are
        /// aliases that share an existing value.
        /// </summary>
        public enum DataKind
        {
            /// <summary>
            /// CheckInputLenData returns this when the input fits no kind's format.
            /// </summary>
            DATA_OTHER = 0,
            /// <summary>
            /// This is GetLenDataKind's fallback for input with no recognised prefix, i.e. a plain
            /// station number.
            /// </summary>
            DATA_ANALOG = 1,
            /// <summary>
            /// ANALOG1 and ANALOG2, like DTERM1/2 and ISDN1/2, are produced only by
            /// CheckInputLenData. They record which station character set the number part matched.
            /// </summary>
            DATA_ANALOG1 = 2,
            DATA_ANALOG2 = 3,
            DATA_DTERM = 4,
            DATA_DTERM1 = 5,
            DATA_DTERM2 = 6,
            DATA_TRUNK = 7,
            DATA_CS = 8,
            DATA_IPCS = 9,
            DATA_WLANCS = 10,
            DATA_SIP_CONV = 11,
            DATA_ATTCON = 12,
            DATA_DSS = 13,
            DATA_ISDN = 14,
            DATA_ISDN1 = 15,
            DATA_ISDN2 = 16,
            DATA_IDSENDER = 17,
            DATA_PBR = 18,
            DATA_TAS = 19,
            DATA_CLDU = 20,
            DATA_EXTERMAL_EQUIPMENT_INTERFACE = 21,
            DATA_EXTERMAL_KEY_INTERFACE = 22,
            DATA_DAT = 23,
            DATA_ADDON = 24,
            // 032: kinds of the system data input checks
            ST_4L_NB, ST_4L_NB_GRP, ST_5L_NB_HASP, ST_5L_NB_2MDG, ST_6L_NB_1MDG, ST_1L_NB_19MDG,
            /// <summary>
            /// Names without an initializer keep counting from the previous member: ST_4L_NB is 25,
            /// ST_1L_NB_19MDG is 30, GenIDAccount is 31 and Special_Station is 43. Inserting a name
            /// earlier in this run shifts every later value.
            /// </summary>
            GenIDAccount, Ft_TL_AC_2digit, Fs_FL_AC_PRE, AccessCode, Text,
            Length, Length_sp, Number_sp, Station, Station_sp, Special, Special_sp, Special_Station,
            // Names the list-ups of PIM (019) use.
            NUMERIC = DATA_ANALOG,
            /// <summary>
            /// An alias is the same value as its target, so NUMERIC == DATA_ANALOG at run time and
            /// a switch cannot list both. ToString on such a value may print either name.
            /// </summary>
            ISDN1_P = DATA_ANALOG,
            MULTI = DATA_DTERM,
            ISDN_PRI = DATA_ISDN,
            // 031
            /// <summary>番号のみの加入者データ</summary>
            Number = DATA_ANALOG,
            /// <summary>多機能端末 (F付き)</summary>
            MobileTerminal = DATA_DTERM,
            // 002: the circuit data of each card kind (050 code): 20/21 plain numbers, 10 and
            // 70/71 "F" numbers, 10 also "E0" and "E1", 60 "EF", trunk cards "D", CSI "EE3"
            STA = DATA_ANALOG,
            /// <summary>
            /// SLT, DSS, MobileTerminal and MULTI all equal DATA_DTERM (4), so they reach the
            /// DATA_DTERM cases in CheckLenData and AddHeder.
            /// </summary>
            SLT = DATA_DTERM,
            DSS = DATA_DTERM,
            /// <summary>
            /// STA_ET_E0 equals DATA_ATTCON and STA_ET_E1 equals DATA_DSS, matching the E0 and E1
            /// prefixes that GetLenDataKind maps to those kinds.
            /// </summary>
            STA_ET_E0 = DATA_ATTCON,
            STA_ET_E1 = DATA_DSS,
            KYOUYU = DATA_ISDN,
            /// <summary>
            /// TRK_PC equals DATA_TRUNK (7) and TRK_MUX equals DATA_CS (8), so they take the trunk
            /// and CS paths respectively.
            /// </summary>
            TRK_PC = DATA_TRUNK,
            TRK_MUX = DATA_CS,
        }

        /// <summary>入力制限パターンの番号 (システムデータの case type): 数字, 局番 (先頭/末尾), 範囲</summary>
        public enum KeyPressPtn
        {
            /// <summary>
            /// These values are set by hand rather than counted, so 1 to 3 have no name. Casting an
            /// int in that range gives an unnamed value.
            /// </summary>
            NUM = 0,
            TOP_80 = 4,
            BOT_80 = 5,
            FROM_TO = 6,
        }

        /// <summary>
        /// 渡されたデータ種別を取得する
        /// </summary>
        /// <param name="theData"></param>
        /// <returns></returns>
        public static DataKind GetLenDataKind(string theData)
        {
            // Prefixes are tried longest first: three characters, then two, then one. Each length
            // is tried only when the input is strictly longer than the prefix, so at least one
            // character always follows it. Thus "EE3005" is DATA_CS, "E012" is DATA_ATTCON and
            // "F123" is DATA_DTERM, while "F" alone falls through to DATA_ANALOG.
            string kind = "";

            // 特殊コードか
            if (theData.Length > 3)
            {
                kind = theData.Substring(0, 3);

                // Ｄチャネル使用ＣＳ機能加入者
                if (kind == "EE3")
                {
                    return DataKind.DATA_CS;
                }

                // 外部CS、IP-CS加入者
                if (kind == "EEA")
                {
                    return DataKind.DATA_IPCS;
                }

                // WLAN-CS機能加入者
                if (kind == "EEB")
                {
                    return DataKind.DATA_WLANCS;
                }

                // SIP-CSデータ変換加入者
                if (kind == "EEC")
                {
                    return DataKind.DATA_SIP_CONV;
                }
            }

            // Reached when the string has three characters or fewer, or its first three matched
            // none of the EE codes. "EE3" itself (length 3) and "EE512" both arrive here, and
            // since "EE" is not listed they keep falling through.
            if (theData.Length > 2)
            {
                kind = theData.Substring(0, 2);

                // アテンダントコンソール
                if (kind == "E0")
                {
                    return DataKind.DATA_ATTCON;
                }

                // ＤＳＳ１ユーザ番号
                else if (kind == "E1")
                {
                    return DataKind.DATA_DSS;
                }

                // ＩＳＤＮ用
                else if (kind == "EF")
                {
                    return DataKind.DATA_ISDN;
                }

                // 発信者番号識別関連
                else if (kind == "C2")
                {
                    return DataKind.DATA_IDSENDER;
                }

                // 回線選択グループ
                else if (kind == "E2")
                {
                    return DataKind.DATA_PBR;
                }

                // 時間帯識別
                else if (kind == "E6")
                {
                    return DataKind.DATA_TAS;
                }

                // 局番別詳細料金
                else if (kind == "E7")
                {
                    return DataKind.DATA_CLDU;
                }

                // 外部機器インタフェース
                else if (kind == "E8")
                {
                    return DataKind.DATA_EXTERMAL_EQUIPMENT_INTERFACE;
                }

                // 外部キーインタフェース
                else if (kind == "E9")
                {
                    return DataKind.DATA_EXTERMAL_KEY_INTERFACE;
                }

                // ＤＡＴ
                else if (kind == "EB")
                {
                    return DataKind.DATA_DAT;
                }

                //アドオン
                else if (kind == "EC")
                {
                    return DataKind.DATA_ADDON;
                }
            }

            // Only 'F' and 'D' are single-character prefixes. Anything else, including a leading
            // 'E' not matched above, is treated as a plain analog number.
            if (theData.Length > 1)
            {
                kind = theData.Substring(0, 1);

                // Ｄｔｅｒｍ
                if (kind == "F")
                {
                    return DataKind.DATA_DTERM;
                }

                // 局線
                if (kind == "D")
                {
                    return DataKind.DATA_TRUNK;
                }
            }

            return DataKind.DATA_ANALOG;
        }

        /// <summary>
        /// 入力値が差分データとして妥当か
        /// </summary>
        /// <param name="theData"></param>
        /// <returns></returns>
        public static bool CheckLenData(string theData, DataKind Kind)
        {
            // Validates the part after the kind's prefix. Prefix lengths are 1 for DTERM and
            // TRUNK, 3 for the EE kinds and 2 for the rest, as in FilterLenData. The caller must
            // pass a string long enough for that prefix, or Substring throws; GetLenDataKind
            // always yields one. Unlike CheckInputLenData, the number part may have any count of
            // digits, so "D7" and "D007" both pass. Kinds without a case, such as ANALOG1 or
            // DTERM1, return false.
            string data;
            int top;

            switch (Kind)
            {
                case DataKind.DATA_ANALOG:
                    // Analog input has no prefix, so the whole string must be up to eight digits,
                    // '*' or '#'.
                    if (CheckStationString(theData))
                    {
                        return true;
                    }
                    break;

                case DataKind.DATA_DTERM:
                    data = theData.Substring(1);

                    if (CheckStationString(data))
                    {
                        return true;
                    }
                    break;

                case DataKind.DATA_TRUNK:
                    data = theData.Substring(1);

                    // CheckNumString first rejects the signs and spaces that TryParse would
                    // accept, then the parse gives the value for the range test. Example: "D511"
                    // passes and "D512" fails. A digit string too long for Int32 makes TryParse
                    // fail, which also ends in false.
                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 511)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_CS:
                case DataKind.DATA_IPCS:
                    data = theData.Substring(3);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        int _MaxLimit;
                        // The upper bound for DATA_CS and DATA_IPCS is 255 when
                        // OPProperties.CompareVersion("M") returns zero or more, and 127
                        // otherwise. With the 127 limit, "EE3128" is rejected.
                        if (OPProperties.CompareVersion("M") >= 0)
                            _MaxLimit = 255;
                        else
                            _MaxLimit = 127;

                        if (0 <= top && top <= _MaxLimit)
                        {
                            return true;
                        }
                    }
                    break;
                case DataKind.DATA_SIP_CONV:
                    data = theData.Substring(3);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 127)
                        {
                            return true;
                        }
                    }
                    break;
                case DataKind.DATA_WLANCS:

                    data = theData.Substring(3);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 127)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_DSS:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 31)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_ATTCON:
                    data = theData.Substring(2);

                    if(CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 7)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_ISDN:
                    data = theData.Substring(2);

                    // After "EF" is dropped, the ISDN number part uses the same station character
                    // set as an analog number.
                    if (CheckStationString(data))
                    {
                        return true;
                    }
                    break;

                case DataKind.DATA_IDSENDER:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 3)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_PBR:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 15)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_TAS:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 63)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_CLDU:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 63)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_EXTERMAL_EQUIPMENT_INTERFACE:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 31)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_EXTERMAL_KEY_INTERFACE:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 63)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_DAT:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 127)
                        {
                            return true;
                        }
                    }
                    break;

                case DataKind.DATA_ADDON:
                    data = theData.Substring(2);

                    if (CheckNumString(data) && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 31)
                        {
                            return true;
                        }
                    }
                    break;

                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// 加入者データ入力文字列チェック
        /// </summary>
        /// <param name="theData"></param>
        /// <returns></returns>
        public static DataKind CheckInputLenData(string theData)
        {
            // Classifies the input with GetLenDataKind, then checks the remainder with stricter,
            // fixed character counts. It returns the refined kind, or DATA_OTHER when nothing
            // fits. Count examples: trunk "D005" needs exactly three digits, DSS "E105" two, ID
            // sender "C23" one, and DAT "EB127" three.
            DataKind Kind = GetLenDataKind(theData);
            string data;
            int top;
            switch(Kind)
            {
                case DataKind.DATA_ANALOG:
                    // The three character sets are tried from narrowest to widest, and the first
                    // match names the variant. "12*4" is DATA_ANALOG, "12a4" is DATA_ANALOG1, and
                    // "1a*#" is DATA_ANALOG2, because only the combined set holds both letters and
                    // symbols. A digits-only string always matches the first test.
                    if(CheckStationString(theData))
                    {
                        return DataKind.DATA_ANALOG;
                    }
                    else if(CheckCygnusStationString(theData))
                    {
                        return DataKind.DATA_ANALOG1;
                    }
                    else if(CheckSystemDataStationString(theData))
                    {
                        return DataKind.DATA_ANALOG2;
                    }
                    break;

                case DataKind.DATA_DTERM:
                    // Runs the same three-way test as the analog case, on the part after 'F'.
                    data = theData.Substring(1);

                    if (CheckStationString(data))
                    {
                        return DataKind.DATA_DTERM;
                    }
                    else if (CheckCygnusStationString(data))
                    {
                        return DataKind.DATA_DTERM1;
                    }
                    else if (CheckSystemDataStationString(data))
                    {
                        return DataKind.DATA_DTERM2;
                    }
                    break;

                case DataKind.DATA_TRUNK:
                    data = theData.Substring(1);

                    // Exactly three characters are required, so "D5" fails here even though
                    // CheckLenData accepts it. "D511" is DATA_TRUNK and "D512" is DATA_OTHER.
                    if(data.Length == 3 && Int32.TryParse(data,out top))
                    {
                        if (0 <= top && top <= 511)
                        {
                            return DataKind.DATA_TRUNK;
                        }
                    }
                    break;

                case DataKind.DATA_CS:
                case DataKind.DATA_IPCS:
                    data = theData.Substring(3);

                    // Needs three characters and uses the same version-dependent limit as
                    // CheckLenData. Kind is returned, so DATA_CS and DATA_IPCS each come back as
                    // themselves.
                    if(data.Length == 3 && Int32.TryParse(data,out top))
                    {
                        int _MaxLimit;
                        if (OPProperties.CompareVersion("M") >= 0)
                            _MaxLimit = 255;
                        else
                            _MaxLimit = 127;

                        if (0 <= top && top <= _MaxLimit)
                        {
                            return Kind;
                        }
                    }
                    break;

                case DataKind.DATA_WLANCS:
                    data = theData.Substring(3);

                    // Uses a fixed limit of 127, unlike the version-dependent limit for CS and
                    // IP-CS.
                    if (data.Length == 3 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 127)
                        {
                            return Kind;
                        }
                    }
                    break;
                case DataKind.DATA_SIP_CONV:
                    data = theData.Substring(3);

                    if (data.Length == 3 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 127)
                        {
                            return Kind;
                        }
                    }
                    break;
                case DataKind.DATA_DSS:
                    data = theData.Substring(2);

                    // Needs two characters 00-31 after "E1", e.g. "E131".
                    if(data.Length == 2 && Int32.TryParse(data,out top))
                    {
                        if (0 <= top && top <= 31)
                        {
                            return DataKind.DATA_DSS;
                        }
                    }
                    break;

                case DataKind.DATA_ATTCON:
                    data = theData.Substring(2);

                    // Needs two characters 00-07 after "E0", e.g. "E007"; "E008" gives DATA_OTHER.
                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 7)
                        {
                            return DataKind.DATA_ATTCON;
                        }
                    }
                    break;

                case DataKind.DATA_ISDN:
                    data = theData.Substring(2);

                    // The ISDN number part gets the same three-way character-set test as analog
                    // and Dterm numbers.
                    if (CheckStationString(data))
                    {
                        return DataKind.DATA_ISDN;
                    }
                    else if (CheckCygnusStationString(data))
                    {
                        return DataKind.DATA_ISDN1;
                    }
                    else if (CheckSystemDataStationString(data))
                    {
                        return DataKind.DATA_ISDN2;
                    }
                    break;

                case DataKind.DATA_IDSENDER:
                    data = theData.Substring(2);

                    // The ID sender number is a single character 0-3, e.g. "C23".
                    if (data.Length == 1 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 3)
                        {
                            return DataKind.DATA_IDSENDER;
                        }
                    }
                    break;

                case DataKind.DATA_PBR:
                    data = theData.Substring(2);

                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 15)
                        {
                            return DataKind.DATA_PBR;
                        }
                    }
                    break;

                case DataKind.DATA_TAS:
                    data = theData.Substring(2);

                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 63)
                        {
                            return DataKind.DATA_TAS;
                        }
                    }
                    break;

                case DataKind.DATA_CLDU:
                    data = theData.Substring(2);

                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 63)
                        {
                            return DataKind.DATA_CLDU;
                        }
                    }
                    break;

                case DataKind.DATA_EXTERMAL_EQUIPMENT_INTERFACE:
                    data = theData.Substring(2);

                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 31)
                        {
                            return DataKind.DATA_EXTERMAL_EQUIPMENT_INTERFACE;
                        }
                    }
                    break;

                case DataKind.DATA_EXTERMAL_KEY_INTERFACE:
                    data = theData.Substring(2);

                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 63)
                        {
                            return DataKind.DATA_EXTERMAL_KEY_INTERFACE;
                        }
                    }
                    break;

                case DataKind.DATA_DAT:
                    data = theData.Substring(2);

                    // DAT takes three characters (000-127) where the other two-letter kinds take
                    // two, e.g. "EB100".
                    if (data.Length == 3 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 127)
                        {
                            return DataKind.DATA_DAT;
                        }
                    }
                    break;

                case DataKind.DATA_ADDON:
                    data = theData.Substring(2);

                    if (data.Length == 2 && Int32.TryParse(data, out top))
                    {
                        if (0 <= top && top <= 31)
                        {
                            return DataKind.DATA_ADDON;
                        }
                    }
                    break;

                default:
                    break;
            }

            // Every failed check ends here. Input too short for its prefix cannot reach the
            // Substring calls above, because GetLenDataKind requires at least one character after
            // the prefix.
            return DataKind.DATA_OTHER;
        }

        /// <summary>
        /// Values run from OK (0) through LENGTH_OVER (4). The later aliases share those values:
        /// Normal is OK, InvalidCharNG is UNMATCH and LengthNG is LENGTH_SHORT. LENGTH_OVER has no
        /// alias.
        /// </summary>
        public enum StringCheckResult
        {
            OK,
            EMPTY,
            UNMATCH,
            LENGTH_SHORT,
            LENGTH_OVER,
            // Names the logon (006) and account (010) parts use.
            Normal = OK,
            InvalidCharNG = UNMATCH,
            LengthNG = LENGTH_SHORT,
        }

        /// <summary>
        /// 入力されたPCPROのユーザ名のフォーマットチェック
        /// </summary>
        /// <param name="_name">追加するユーザー名</param>
        /// <returns>チェック結果</returns>
        public static StringCheckResult CheckPCPROUserName(string _name)
        {
            // Checks run in this order: empty, characters, then length, so the character test wins
            // over length. For example, "a_b" is UNMATCH, not LENGTH_SHORT. Valid names are 5 to
            // 16 characters: "user1" is OK and a 17-character name is LENGTH_OVER.
            if (String.IsNullOrEmpty(_name))
            {
                return StringCheckResult.EMPTY;
            }

            if (!Regex.IsMatch(_name, "^[0-9,a-z,A-Z]+$"))
            {
                return StringCheckResult.UNMATCH;
            }

            if (_name.Length < 5)
            {
                return StringCheckResult.LENGTH_SHORT;
            }

            if (16 < _name.Length)
            {
                return StringCheckResult.LENGTH_OVER;
            }

            return StringCheckResult.OK;
        }

        /// <summary>
        /// 入力されたPCPROのパスワードのフォーマットチェック
        /// </summary>
        /// <param name="_password"></param>
        /// <returns></returns>
        public static StringCheckResult CheckPCPROPassword(string _password)
        {
            // Uses the same rules and order as CheckPCPROUserName, so the password "abcd" is
            // LENGTH_SHORT and "abcd!" is UNMATCH.
            if (String.IsNullOrEmpty(_password))
            {
                return StringCheckResult.EMPTY;
            }

            if (!Regex.IsMatch(_password, "^[0-9,a-z,A-Z]+$"))
            {
                return StringCheckResult.UNMATCH;
            }

            if (_password.Length < 5)
            {
                return StringCheckResult.LENGTH_SHORT;
            }

            if (16 < _password.Length)
            {
                return StringCheckResult.LENGTH_OVER;
            }

            return StringCheckResult.OK;
        }

        /// <summary>
        /// 大小比較を行う場合のフィルター
        /// </summary>
        /// <param name="theData"></param>
        /// <returns></returns>
        public static string FilterLenData(string theData)
        {
            // Returns only the part after the prefix that GetLenDataKind found: "F123" gives
            // "123", "EE3005" gives "005" and "E012" gives "12". Analog and unrecognised input
            // come back whole. The prefix lengths match those that CheckLenData strips.
            DataKind Kind = GetLenDataKind(theData);

            switch(Kind)
            {
                case DataKind.DATA_ANALOG:
                    return theData;
                case DataKind.DATA_DTERM:
                case DataKind.DATA_TRUNK:
                    return theData.Substring(1);
                case DataKind.DATA_ATTCON:
                case DataKind.DATA_DSS:
                case DataKind.DATA_ISDN:
                    return theData.Substring(2);
                case DataKind.DATA_CS:
                case DataKind.DATA_IPCS:
                case DataKind.DATA_WLANCS:
                case DataKind.DATA_SIP_CONV:
                    return theData.Substring(3);
                case DataKind.DATA_IDSENDER:
                case DataKind.DATA_PBR:
                case DataKind.DATA_TAS:
                case DataKind.DATA_CLDU:
                case DataKind.DATA_EXTERMAL_EQUIPMENT_INTERFACE:
                case DataKind.DATA_EXTERMAL_KEY_INTERFACE:
                case DataKind.DATA_DAT:
                case DataKind.DATA_ADDON:
                    return theData.Substring(2);
                default:
                    return theData;
            }
        }

        /// <summary>
        /// プログラム用文字列から画面表示、印字用文字列への変換
        /// </summary>
        /// <param name="theData"></param>
        /// <param name="Kind"></param>
        /// <returns></returns>
        public static string AddHeder(string theData, DataKind Kind)
        {
            // Puts a fixed prefix in front of the bare number according to Kind. Kinds without a
            // case, including DATA_ANALOG, return the input unchanged. Example: ("005", DATA_CS)
            // gives "EE3005" and ("123", DATA_DTERM) gives "F123".
            switch(Kind)
            {
                case DataKind.DATA_DTERM:
                    return "F" + theData;
                case DataKind.DATA_TRUNK:
                    return "D" + theData;
                // DATA_ATTCON and DATA_DSS both receive only "E". To produce an E0 or E1 code, the
                // string passed in must already start with that digit, e.g. ("012", DATA_ATTCON)
                // gives "E012".
                case DataKind.DATA_ATTCON:
                case DataKind.DATA_DSS:
                    return "E" + theData;
                case DataKind.DATA_ISDN:
                    return "EF" + theData;
                case DataKind.DATA_CS:
                    return "EE3" + theData;
                case DataKind.DATA_IPCS:
                    return "EEA" + theData;
                case DataKind.DATA_WLANCS:
                    return "EEB" + theData;
                case DataKind.DATA_SIP_CONV:
                    return "EEC" + theData;

                case DataKind.DATA_IDSENDER:
                    return "C2" + theData;
                case DataKind.DATA_PBR:
                    return "E2" + theData;
                case DataKind.DATA_TAS:
                    return "E6" + theData;
                case DataKind.DATA_CLDU:
                    return "E7" + theData;
                case DataKind.DATA_EXTERMAL_EQUIPMENT_INTERFACE:
                    return "E8" + theData;
                case DataKind.DATA_EXTERMAL_KEY_INTERFACE:
                    return "E9" + theData;
                case DataKind.DATA_DAT:
                    return "EB" + theData;

                case DataKind.DATA_ADDON:
                    return "EC" + theData;
                default:
                    return theData;
            }
        }

        #endregion

        #region メッセージ用文字列系

        /// <summary>
        /// 単語指定で文字列を置換する
        /// </summary>
        /// <param name="Msg">本文</param>
        /// <param name="Word">置換ワード(&%ST0&, &%ST1 & )</param>
        /// <returns></returns>
        public static string GetMessageString(string Msg, params string[] Word)
        {
            // Replaces placeholders in numeric order: Word[0] fills the first "&%ST0&", Word[1]
            // the first "&%ST1&", and so on. Example: "&%ST0& of &%ST1&" with "3","5" gives "3 of
            // 5". Only the first occurrence of each placeholder is replaced. The loop stops at the
            // first number missing from the text, so later words are ignored, and surplus
            // placeholders stay in the text.
            string tmp = Msg;
            int num = 0;

            for (int i = 0; i < Word.Length; i++)
            {
                string stmp = "&%ST" + num.ToString() + "&";
                int top = tmp.IndexOf(stmp);

                if (top == -1)
                {
                    break;
                }

                // Remove followed by Insert at the same index swaps the placeholder for the word.
                // Each later search starts again from the beginning of the updated text.
                tmp = tmp.Remove(top, stmp.Length);
                tmp = tmp.Insert(top, Word[i]);
                num++;
            }

            return tmp;
        }

        #endregion

        /// <summary>
        /// Reverses the string one char at a time: "abc" gives "cba" and an empty string gives "".
        /// </summary>
        public static string StrReverse(string Str1)
        {
            StringBuilder sb = new StringBuilder();
            char[] ch = Str1.ToCharArray();

            for (int i = ch.Length; i > 0; i--)
            {
                sb.Append(ch[i - 1]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// IPv4データ変換
        /// </summary>
        /// <param name="ip">見る文字列</param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string ChangeIpAdress(string ip, bool mode)
        {
            string ss = "";

            try
            {
                if (mode)
                {
                    // Reads four three-character slices at offsets 0, 3, 6 and 9. int.Parse drops
                    // the leading zeros, and any characters after the twelfth are ignored.
                    for (int i = 0; i < 12; i += 3)
                    {
                        string sss = int.Parse(ip.Substring(i, 3)).ToString();
                        if (ss == "")
                        {
                            ss += sss;
                        }
                        else
                        {
                            ss = ss + "." + sss;
                        }
                    }
                }
                else
                {
                    string[] octets = ip.Split('.');
                    // PadLeft never shortens a string, so an octet longer than three characters is
                    // kept whole. Parts after the fourth are dropped.
                    ss = octets[0].PadLeft(3, '0') + octets[1].PadLeft(3, '0') + octets[2].PadLeft(3, '0') + octets[3].PadLeft(3, '0');
                }
            }
            catch
            {
                ss = ip;
            }

            return ss;
        }
    }

    /// <summary>
    /// Reads summary fields from the fixed-layout header of a file. It holds no state, so one
    /// instance can read any number of files.
    /// </summary>
    public class SLV
    {
        /// <summary>
        /// Returns a filled SLVHeader for the file. On any exception it returns a header with blank
        /// fields, never null and never throwing.
        /// </summary>
        public SLVHeader GetFileHeader(string filename)
        {
           // All text fields are decoded as UTF-8 from fixed-size byte ranges, so unused bytes in
           // a range, such as zero padding, stay in the resulting string.
           System.Text.Encoding _enc = System.Text.Encoding.UTF8;

            SLVHeader _header = new SLVHeader();

            try
            {
                // The file is opened read-only, and using closes it even when a read throws. If
                // the open itself fails, control goes straight to the catch with _filename still
                // empty.
                using (System.IO.FileStream _fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // ファイル名
                    _header._filename = Path.GetFileName(filename);

                    // ロード印刷日時
                    byte[] _tmp = new byte[20];
                    // Date and time are 20 bytes at offset 0x24, i.e. bytes 0x24 to 0x37. Each
                    // read seeks first, so the order of the reads does not matter.
                    _fs.Seek(0x24, System.IO.SeekOrigin.Begin);
                    _fs.Read(_tmp, 0, _tmp.Length);
                    _header._datetime = _enc.GetString(_tmp);

                    // 局名
                    _tmp = new byte[32];
                    // The office name is 32 bytes at offset 0x03, i.e. bytes 0x03 through 0x22.
                    _fs.Seek(0x03, System.IO.SeekOrigin.Begin);
                    _fs.Read(_tmp, 0, _tmp.Length);
                    _header._officename = _enc.GetString(_tmp);

                    // ファイルに含まれるエリア数を取得
                    _tmp = new byte[1];
                    // One byte at 0x3B gives the count of area records that follow.
                    _fs.Seek(0x3B, System.IO.SeekOrigin.Begin);
                    _fs.Read(_tmp, 0, _tmp.Length);
                    byte _cou = _tmp[0];

                    // エリア番号リスト
                    System.Text.StringBuilder _num = new System.Text.StringBuilder();

                    _tmp = new byte[1];
                    for (int i = 0; i < _cou; i++)
                    {
                        // Area records start at 0x3C and are seven bytes apart, and only the first
                        // byte of each, the area number, is read. With a count of 3 the reads are
                        // at 0x3C, 0x43 and 0x4A, giving e.g. "1,2,3,".
                        _fs.Seek(0x3C + (0x07 * i), System.IO.SeekOrigin.Begin);
                        _fs.Read(_tmp, 0, _tmp.Length);
                        _num.Append(_tmp[0].ToString());
                        _num.Append(",");
                    }

                    // Drops the trailing comma. With a count of zero the builder is empty, so
                    // Remove throws and the catch blanks the fields.
                    _num.Remove(_num.Length - 1, 1);

                    _header._areanumber = _num.ToString();

                    // エリア名を取得
                    string _key = "SLVAREA";
                    // The exact list "1,2,3,4,80,81" selects the key "SLVAREAALL". Any other list
                    // is left-padded with '0' to four characters, so "3" gives "SLVAREA0003", and
                    // a list already four or more characters long is appended as it is.
                    if(_header._areanumber == "1,2,3,4,80,81")
                    {
                        _key += "ALL";
                    }
                    else
                    {
                        _key += _header._areanumber.PadLeft(4, '0');
                    }

                    // If Message.GetMessage yields null for the key, the area name becomes "-",
                    // the same text the catch uses.
                    _header._areaname = Message.GetMessage(_key);
                    if (_header._areaname == null)
                    {
                        // "-"と返しておく
                        _header._areaname = "-";
                    }
                }
            }
            catch
            {
                // Any failure while opening or reading leaves empty strings in the three read
                // fields and "-" as the area name, so callers always get a header object.
                _header._datetime = _header._officename = _header._areanumber = "";
                _header._areaname = "-";
            }

            return _header;
        }
    }

    /// <summary>
    /// A plain holder filled by SLV.GetFileHeader. Every field starts as "", so a field that was
    /// never read is empty, not null.
    /// </summary>
    public class SLVHeader
    {
        /// <summary>
        /// Holds only the file name part, without its folder.
        /// </summary>
        public string _filename = "";
        public string _datetime = "";
        public string _officename = "";
        /// <summary>
        /// Holds the comma-separated area numbers in file order, e.g. "1,2,3".
        /// </summary>
        public string _areanumber = "";
        public string _areaname = "";
    }
}
