/*
 * Collects FTP connection details and upload and changeover timestamps for each running unit, by
 * sending a series of common commands through a LISTREQUEST and turning the replies into
 * FtpInfoMng rows. GetFtpDetail walks the unit numbers in ascending order. For each unit it issues
 * the 0C11 queries for address, port, account, password and destination folder, then the 0C52
 * queries for the two timestamps, and appends one row. Units that appear as keys in the dual-CPU
 * dictionary get a second row, filled from the 0C53 queries. Each reply code either fills a field,
 * substitutes a default, or blanks the field and ORs a flag into a shared status, which is
 * collapsed to Perfect at the end if no failure bit was set. ModifyDateFormat reshapes the
 * 12-character timestamps for display.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;
using NORREVO.Common;
using MAT.Cygnus;

namespace MAT.Application

{
   /// <summary>

   /// Ftp情報取得処理に使う変数、メソッド

   /// 

   /// Date: 2010/02/12 初版

   /// </summary>

   public class FtpInfoMng

   {

      // 条件：ローカル（表示）に使う変数、メソッド

      #region プロパティ

      /// <summary>

      /// 号機

      /// </summary>

      public int HideUnit;

      #endregion



      // 条件：ローカル（表示）に使う変数、メソッド

      #region プロパティ

      /// <summary>

      /// 号機

      /// </summary>

      public string Unit = string.Empty;



      /// <summary>

      /// アカウント

      /// </summary>

      public string User = string.Empty;



      /// <summary>

      /// パスワード

      /// </summary>

      public string Passwd = string.Empty;



      /// <summary>

      /// IPアドレス

      /// </summary>

      public string IPAddress = string.Empty;



      /// <summary>

      /// ポート

      /// </summary>

      public string Port = string.Empty;



      /// <summary>

      /// PATCH先

      /// </summary>

      public string Folder = string.Empty;



      /// <summary>

      /// 最終アップデート

      /// </summary>

      public string UpgradeDate = string.Empty;



      /// <summary>

      /// 切替日時

      /// </summary>

      public string ChgOverDate = string.Empty;



      /// <summary>

      /// 1系or2系

      /// </summary>

      public bool InnerFtp = true;



      /// <summary>

      /// PATCH先（SyDフォルダ入り）

      /// </summary>

      public string FolderForSyd = string.Empty;



      /// <summary>

      /// １系（true）orシングル（false）

      /// </summary>

      public bool DualCpu = true;



      #endregion



      #region コンストラクタ

      /// <summary>
      /// Leaves every field at its initializer; GetFtpDetail builds its rows through this
      /// constructor and then fills them field by field.
      /// </summary>
      public FtpInfoMng()

      {

      }



      /// <summary>
      /// Sets only the unit label; all other fields keep their initial values, such as InnerFtp and
      /// DualCpu at true.
      /// </summary>
      public FtpInfoMng(string unit)

      {

         Unit = unit;

      }

      #endregion



      #region パブリック プロパティ

      /// <summary>

      /// FTPコマンド完了状態フラグ

      /// </summary>

      [FlagsAttribute()]

      public enum GetFtpDetailCmdSts

      {

         /// <summary>

         /// 初期状態

         /// </summary>

         None = 0,



         /// <summary>

         /// すべて正常終了

         /// </summary>

         Perfect = 1,



         /// <summary>

         /// 正常取得できなかった項目が一つでもあれば

         /// </summary>

         Error = 2,



         /// <summary>

         /// キャンセル

         /// </summary>

         Cancel = 4,



         /// <summary>

         /// スタンバイ系ハードウェアエラー

         /// </summary>

         STBYHarwareError = 8,



         /// <summary>

         /// いずれかのエラー

         /// </summary>

         NotPerfect = 14

      }

      #endregion



      #region パブリック メソッド

      /// <summary>

      /// FTP情報取得処理

      /// </summary>

      /// <param name="res">共通コマンドを投げるクラス</param>

      /// <param name="runUnit">存在する号機リスト</param>

      /// <param name="dualCpuUnitList">２系構成の号機ディクショナリ</param>

      /// <param name="cmdSts">FTP情報取得で使われたコマンドの完了状態</param>

      /// <param name="hardWareErrStbyUnitList">スタンバイ系ハードウェアエラーが発生した号機リスト</param>

      /// <returns>FTP情報リスト</returns>

      public List<FtpInfoMng> GetFtpDetail(LISTREQUEST res, List<int> runUnit, Dictionary<string, string> dualCpuUnitList, out GetFtpDetailCmdSts cmdSts, out List<string> hardWareErrStbyUnitList)

      {

         // The method reads no fields of the instance it is called on, and every row is a fresh
         // FtpInfoMng. Both out values are assigned up front, so they are set even when the loop
         // adds nothing; for example, an empty runUnit gives an empty list and a status of
         // Perfect.
         hardWareErrStbyUnitList = new List<string>();

         // Rows are collected here: a unit whose replies all arrive yields one row, or two when it
         // is a dual-CPU unit.
         List<FtpInfoMng> ftpInfoList = new List<FtpInfoMng>();

         FtpInfoMng ftpInfo = null;

         // Starts at None (0); the blocks below only OR flags in, so failures on different units
         // and items accumulate rather than overwrite each other.
         cmdSts = 0;

         CygnusFormat format = null;



         // 号機のローカル変数宣言

         for (int unit = 1; unit <= ProgUpOnline.MAX_UNIT; unit++)

         {

            // Unit numbers run from 1 to ProgUpOnline.MAX_UNIT inclusive, so a runUnit entry
            // outside that range is never queried, and a number listed twice still yields its rows
            // once.
            if (!runUnit.Contains(unit))

            {

               continue;

            }



            // 変数の初期化

            ftpInfo = new FtpInfoMng();



            #region １E02-000-00(0C11) FTP インターネットアドレスを求める
            // 共通コマンド送信
            format = res.GetSDData("0C11", string.Format("{0:00}", unit) + "00");
            // Every later query is nested inside the previous one's null check. If GetSDData
            // returns null at any step, the remaining queries for this unit are skipped, no row
            // for it is added, and no flag is set in cmdSts.
            if (format != null)
            {
               // 結果の返り値から、結果を得る
               switch (format.MSGCode)
               {
                  case CygnusErrCode.NORMAL://正常終了
                     ftpInfo.IPAddress = string.Format(StringCheck.ChangeIpAdress(format.SDStr, true));
                     break;
                  case CygnusErrCode.NO_DATA: // 非存在エラー
                     // A missing entry shows the ProgUpOnline.NO_DATA text instead of an address
                     // and does not count as a failure.
                     ftpInfo.IPAddress = ProgUpOnline.NO_DATA;
                     break;
                  case CygnusErrCode.CANCEL: // キャンセル
                     // For the address, cancel and other failures both put marker text in the
                     // field, while the later items are blanked instead.
                     cmdSts |= GetFtpDetailCmdSts.Cancel;
                     ftpInfo.IPAddress = string.Format(ProgUpOnline.CANCEL);
                     break;
                  default:
                     // Any reply code other than the three above counts as Error, which keeps the
                     // final status from becoming Perfect.
                     cmdSts |= GetFtpDetailCmdSts.Error;
                     ftpInfo.IPAddress = string.Format(ProgUpOnline.ERROR);
                     break;
               }
               #endregion


               #region ２E02-000-01(0C11) FTP ポート番号を求める
               // The command argument is the unit as two digits followed by a two-digit item
               // number, so item 01 of unit 3 is requested with "0301".
               format = res.GetSDData("0C11", string.Format("{0:00}", unit) + "01");
               if (format != null)
               {
                  // 結果の返り値から、結果を得る
                  switch (format.MSGCode)
                  {
                     case CygnusErrCode.NORMAL://正常終了
                        // Leading zeros are stripped from the reply, so "00021" becomes "21"; a
                        // reply made only of zeros leaves the port empty.
                        ftpInfo.Port = format.SDStr.TrimStart('0');
                        break;
                     case CygnusErrCode.NO_DATA: // 非存在エラー
                        // With no stored port the row falls back to "21", and no flag is set.
                        ftpInfo.Port = "21";
                        break;
                     case CygnusErrCode.CANCEL: // キャンセル
                        cmdSts |= GetFtpDetailCmdSts.Cancel;
                        // Cancel and other failures leave the port blank rather than falling back
                        // to 21.
                        ftpInfo.Port = string.Empty;
                        break;
                     default:
                        cmdSts |= GetFtpDetailCmdSts.Error;
                        ftpInfo.Port = string.Empty;
                        break;
                  }
               #endregion



               #region ３E02-000-02(0C11) FTP 利用者アカウントを求める
                  format = res.GetSDData("0C11", string.Format("{0:00}", unit) + "02");
                  if (format != null)
                  {
                     // 結果の返り値から、結果を得る
                     switch (format.MSGCode)
                     {
                        case CygnusErrCode.NORMAL://正常終了
                           ftpInfo.User = format.SDStr;
                           break;
                        case CygnusErrCode.NO_DATA: // 非存在エラー
                           // A missing account falls back to ProgUpOnline.ANONYMOUS without
                           // flagging an error; the password below does the same.
                           ftpInfo.User = ProgUpOnline.ANONYMOUS;
                           break;
                        case CygnusErrCode.CANCEL: // キャンセル
                           cmdSts |= GetFtpDetailCmdSts.Cancel;
                           ftpInfo.User = string.Empty;
                           break;
                        default:
                           cmdSts |= GetFtpDetailCmdSts.Error;
                           ftpInfo.User = string.Empty;
                           break;
                     }
                  #endregion



                  #region ４E02-000-03(0C11) FTP パスワードを求める
                     format = res.GetSDData("0C11", string.Format("{0:00}", unit) + "03");
                     if (format != null)
                     {
                        // 結果の返り値から、結果を得る
                        switch (format.MSGCode)
                        {
                           case CygnusErrCode.NORMAL://正常終了
                              ftpInfo.Passwd = format.SDStr;
                              break;
                           case CygnusErrCode.NO_DATA: // 非存在エラー
                              ftpInfo.Passwd = ProgUpOnline.ANONYMOUS;
                              break;
                           case CygnusErrCode.CANCEL: // キャンセル
                              cmdSts |= GetFtpDetailCmdSts.Cancel;
                              ftpInfo.Passwd = string.Empty;
                              break;
                           default:
                              cmdSts |= GetFtpDetailCmdSts.Error;
                              ftpInfo.Passwd = string.Empty;
                              break;
                        }
                     #endregion



                     #region ５E02-000-04(0C11) FTP PATCH先を求める

                        format = res.GetSDData("0C11", string.Format("{0:00}", unit) + "04");
                        if (format != null)
                        {
                           // 結果の返り値から、結果を得る
                           switch (format.MSGCode)
                           {
                              case CygnusErrCode.NORMAL://正常終了
                                 // Folder and FolderForSyd start empty on a new row, so appending
                                 // here stores the reply unchanged in both fields.
                                 ftpInfo.Folder += format.SDStr;
                                 ftpInfo.FolderForSyd += format.SDStr;
                                 break;
                              case CygnusErrCode.NO_DATA: // 非存在エラー
                                 // A missing folder blanks both fields but, unlike a failed reply,
                                 // raises no flag.
                                 ftpInfo.Folder = string.Empty;
                                 ftpInfo.FolderForSyd = string.Empty;
                                 break;
                              case CygnusErrCode.CANCEL: // キャンセル
                                 cmdSts |= GetFtpDetailCmdSts.Cancel;
                                 ftpInfo.Folder = string.Empty;
                                 ftpInfo.FolderForSyd = string.Empty;
                                 break;
                              default:
                                 cmdSts |= GetFtpDetailCmdSts.Error;
                                 ftpInfo.Folder = string.Empty;
                                 ftpInfo.FolderForSyd = string.Empty;
                                 break;
                           }
                           #endregion

                           #region ６E02-000-52(0C52) 最終アップロード日時
                           // The timestamps come from command 0C52, with item 00 for the last
                           // upload and item 01 for the changeover.
                           format = res.GetSDData("0C52", string.Format("{0:00}", unit) + "00");
                           if (format != null)
                           {
                              // 結果の返り値から、結果を得る
                              switch (format.MSGCode)
                              {
                                 case CygnusErrCode.NORMAL://正常終了
                                    string fup = format.SDStr;
                                    // The replies "0", "1" and "3" give a blank date without going
                                    // through ModifyDateFormat. Any other reply is reformatted,
                                    // which still yields a blank unless it is 12 characters long.
                                    if ("0".Equals(fup) || "1".Equals(fup) || "3".Equals(fup))
                                    {
                                       ftpInfo.UpgradeDate = string.Empty;
                                    }
                                    else
                                    {
                                       ftpInfo.UpgradeDate = ModifyDateFormat(fup);
                                    }
                                    break;
                                 case CygnusErrCode.CANCEL: // キャンセル
                                    cmdSts |= GetFtpDetailCmdSts.Cancel;
                                    ftpInfo.UpgradeDate = string.Empty;
                                    break;
                                 // This switch has no NO_DATA case, so a missing upload date lands
                                 // here and sets the Error flag, whereas a missing changeover date
                                 // below sets nothing.
                                 default:
                                    cmdSts |= GetFtpDetailCmdSts.Error;
                                    ftpInfo.UpgradeDate = string.Empty;
                                    break;
                              }
                              #endregion


                              #region ７E02-000-52(0C52) 切替日時
                              format = res.GetSDData("0C52", string.Format("{0:00}", unit) + "01");
                              if (format != null)
                              {
                                 // 結果の返り値から、結果を得る
                                 switch (format.MSGCode)
                                 {
                                    case CygnusErrCode.NORMAL://正常終了
                                       string cog = format.SDStr;
                                       // On success the changeover reply goes straight to
                                       // ModifyDateFormat, with no special values blanked first.
                                       ftpInfo.ChgOverDate = ModifyDateFormat(cog);
                                       break;
                                    case CygnusErrCode.NO_DATA://データ存在なし
                                       ftpInfo.ChgOverDate = string.Empty;
                                       break;
                                    case CygnusErrCode.CANCEL: // キャンセル
                                       cmdSts |= GetFtpDetailCmdSts.Cancel;
                                       ftpInfo.ChgOverDate = string.Empty;
                                       break;
                                    default:
                                       cmdSts |= GetFtpDetailCmdSts.Error;
                                       ftpInfo.ChgOverDate = string.Empty;
                                       break;
                                 }
                                 #endregion



                                 // The row is labeled and added only after all seven queries
                                 // returned a reply. HideUnit keeps the numeric unit, Unit holds
                                 // the display text from InputValidator.GetDispUnit, and DualCpu
                                 // true marks this as the primary row.
                                 ftpInfo.Unit = InputValidator.GetDispUnit(unit, dualCpuUnitList, true);
                                 ftpInfo.HideUnit = unit;
                                 ftpInfo.DualCpu = true;

                                 // 一覧に追加
                                 ftpInfoList.Add(ftpInfo);



                                 #region ８E23-027-52(0C53) サブ系管理 サブ系アップデート日時
                                 // The two-digit form, such as "03" for unit 3, is both the key
                                 // looked up in dualCpuUnitList and the value recorded for standby
                                 // hardware errors.
                                 string steip = unit.ToString("d2");
                                 // Only units present as keys get a secondary row; with an empty
                                 // dictionary every unit yields a single row.
                                 if (dualCpuUnitList.ContainsKey(steip))
                                 {
                                    // The secondary row is a new object, so the primary row
                                    // already in the list is left as it is. It shares HideUnit but
                                    // has DualCpu false and the SAMEASUNIT01 resource text in
                                    // place of an address, and its port, account, password and
                                    // folder stay empty.
                                    ftpInfo = new FtpInfoMng();
                                    ftpInfo.Unit = InputValidator.GetDispUnit(unit, dualCpuUnitList, false);
                                    ftpInfo.HideUnit = unit;
                                    ftpInfo.DualCpu = false;
                                    ftpInfo.IPAddress = Properties.Resources.SAMEASUNIT01;

                                    // 共通コマンド送信
                                    format = res.GetSDData("0C53", string.Format("{0:00}", unit) + "00");
                                    // 結果の返り値から、結果を得る
                                    if (format != null)
                                    {
                                       // Command 0C53 supplies the secondary timestamps with the
                                       // same item numbers as 0C52, and here ERR_10E is handled on
                                       // top of the usual codes.
                                       switch (format.MSGCode)
                                       {
                                          case CygnusErrCode.NORMAL://正常終了
                                             string fup = format.SDStr;
                                             // The same three replies are blanked as for the
                                             // primary upload date.
                                             if ("0".Equals(fup) || "1".Equals(fup) || "3".Equals(fup))
                                             {
                                                ftpInfo.UpgradeDate = string.Empty;
                                             }
                                             else
                                             {
                                                ftpInfo.UpgradeDate = ModifyDateFormat(fup);
                                             }
                                             break;
                                          // A standby hardware error sets its own flag instead of
                                          // Error and records the unit key once, so if both 0C53
                                          // queries return ERR_10E the list still holds "03" a
                                          // single time.
                                          case CygnusErrCode.ERR_10E://ハードウェアエラー(スタンバイ系アクセス不能)
                                             cmdSts |= GetFtpDetailCmdSts.STBYHarwareError;
                                             ftpInfo.UpgradeDate = string.Empty;
                                             if (!hardWareErrStbyUnitList.Contains(steip))
                                             {
                                                hardWareErrStbyUnitList.Add(steip);
                                             }

                                             break;
                                          case CygnusErrCode.CANCEL: // キャンセル
                                             cmdSts |= GetFtpDetailCmdSts.Cancel;
                                             ftpInfo.UpgradeDate = string.Empty;
                                             break;
                                          default:
                                             cmdSts |= GetFtpDetailCmdSts.Error;
                                             ftpInfo.UpgradeDate = string.Empty;
                                             break;
                                       }
                                     #endregion
                                       #region ９E23-027-53(0C53) サブ系管理 サブ系切替日時
                                       // Reached only when the first 0C53 reply was non-null,
                                       // whatever its code.
                                       format = res.GetSDData("0C53", string.Format("{0:00}", unit) + "01");
                                       if (format != null)
                                       {
                                          // 結果の返り値から、結果を得る
                                          switch (format.MSGCode)
                                          {
                                             case CygnusErrCode.NORMAL://正常終了
                                                string cog = format.SDStr;
                                                ftpInfo.ChgOverDate = ModifyDateFormat(cog);
                                                break;
                                             case CygnusErrCode.NO_DATA://データ存在なし
                                                ftpInfo.ChgOverDate = string.Empty;
                                                break;
                                             case CygnusErrCode.ERR_10E://ハードウェアエラー(スタンバイ系アクセス不能)
                                                cmdSts |= GetFtpDetailCmdSts.STBYHarwareError;
                                                ftpInfo.UpgradeDate = string.Empty;
                                                if (!hardWareErrStbyUnitList.Contains(steip))
                                                {
                                                   hardWareErrStbyUnitList.Add(steip);
                                                }

                                                break;
                                             case CygnusErrCode.CANCEL: // キャンセル
                                                cmdSts |= GetFtpDetailCmdSts.Cancel;
                                                ftpInfo.ChgOverDate = string.Empty;
                                                break;
                                             default:
                                                cmdSts |= GetFtpDetailCmdSts.Error;
                                                ftpInfo.ChgOverDate = string.Empty;
                                                break;
                                          }
                                          #endregion

                                          // The secondary row goes in right after its primary row,
                                          // so the list is ordered by unit with each primary
                                          // followed by its secondary. If either 0C53 query
                                          // returns null, the secondary row is dropped but the
                                          // primary row remains.
                                          ftpInfoList.Add(ftpInfo);
                                       }
                                    }
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
         }

         // すべて正常に取得できた場合
         if ((cmdSts & GetFtpDetailCmdSts.NotPerfect) == 0)
         {
            // NotPerfect is 14, the OR of Error (2), Cancel (4) and STBYHarwareError (8). Only
            // when none of those bits is set is the status replaced by Perfect; otherwise it stays
            // a combination, such as 6 for Error plus Cancel.
            cmdSts = GetFtpDetailCmdSts.Perfect;
         }
         return ftpInfoList;

      }
      #endregion

      #region プライベート メソッド
      /// <summary>
      /// 日付表示を修正
      /// </summary>
      /// <param name="date">yyyyMMddHHmmをyyyy/MM/dd HH:mmに変換</param>
      /// <returns></returns>      
      private string ModifyDateFormat(string date)
      {
         // Any input that is not exactly 12 characters long yields an empty string, and a null
         // input throws at the Length check.
         string result = string.Empty;

         if (date.Length == "yyyyMMddHHmm".Length)
         {
            // Each piece is a string, so the width after each colon has no effect and the pieces
            // are joined as they are; for example, "123456789012" becomes "1234/56/78 90:12", with
            // no check that the characters are digits.
            result = string.Format("{0:4}/{1:2}/{2:2} {3:2}:{4:2}"
            , date.Substring(0, 4), date.Substring(4, 2), date.Substring(6, 2)
            , date.Substring(8, 2), date.Substring(10, 2));
         }

         return result;
      }

      #endregion
   }

}
