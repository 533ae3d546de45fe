/*
 * Turns a tab-separated command history log into CommandHistory records. ReadFile fills all ten
 * fields of each line and keeps the records whose time falls in a range, while getLastRecord takes
 * only the time and ConnInfo of the last well-formed line. Records order by Time through
 * CompareTo, so a list of them can be sorted by time, and Equals compares every field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MAT.Application
{

    /// <summary>
    /// 보고서 작성시 첨부할 CmdHistory 내역을 파일에서 읽어서 보관하기 위한 클래스
    /// </summary>
    class CommandHistory : IComparable<CommandHistory>
    {
        public DateTime Time;
        public string CMD;
        public string FD;
        public string SD;
        public string SD_OLD;
        public string PCProVersion;
        public string PBXVersion;
        public string PCProUser;
        public string ConnInfo;

        /// <summary>
        /// WAS command history 로그를 읽는다.
        /// </summary>
        public static List<CommandHistory> ReadFile(string path, DateTime from, DateTime to)
        {
            List<CommandHistory> list = new List<CommandHistory>();
            string strLine;
            using (StreamReader sr = new StreamReader(path, Encoding.Default))
            {
                while ((strLine = sr.ReadLine()) != null)
                {
                    CommandHistory record = new CommandHistory();

                    // 식별자 : \t
                    string[] items = strLine.Split(new Char[] { '\t' });
                    // Each line is checked before the time filter, so one short line anywhere in
                    // the file aborts the whole read, even if it lies outside the range; fields
                    // past the tenth are ignored.
                    if (items.Length < 10)
                    {
                        throw new Exception(path + ": Invalid Record Format");
                    }

                    // 시간 : yyyyMMdd \t HHmmssfff
                    try
                    {
                        // The date field and the time field are joined into 17 digits, 8 for the
                        // date plus 9 for hours, minutes, seconds and milliseconds; the empty
                        // culture name gives the invariant culture.
                        record.Time = DateTime.ParseExact(items[0] + items[1], "yyyyMMddHHmmssfff", new System.Globalization.CultureInfo(""));
                    }
                    catch
                    {
                        throw new Exception(path + ": Invalid DateTime Format");
                    }
                    // Both bounds are inclusive, so a record stamped exactly at from or to is
                    // kept.
                    if (record.Time < from || record.Time > to) continue;

                    record.CMD = items[2];
                    record.FD = items[3];
                    record.SD = items[4];
                    record.SD_OLD = items[5];
                    record.PCProVersion = items[6];
                    record.PBXVersion = items[7];
                    record.PCProUser = items[8];
                    record.ConnInfo = items[9];

                    list.Add(record);

                }
            }

            return list;
        }

        public static CommandHistory getLastRecord(string path)
        {
            CommandHistory ch = new CommandHistory();

            using (StreamReader sr = new StreamReader(path, Encoding.Default))
            {
                string strLine = null;
                string lastLine = string.Empty;
                while ((strLine = sr.ReadLine()) != null)
                {
                    string[] items = strLine.Split(new Char[] { '\t' });
                    // Shorter lines are skipped here rather than rejected, so lastLine ends as the
                    // last line with ten or more fields.
                    if (items.Length >= 10)
                    {
                        lastLine = strLine;
                    }
                }

                // If no line qualified, lastLine is still empty and splits into one item, so
                // reading items2[1] throws; only Time and ConnInfo are set, and the other fields
                // stay null.
                string[] items2 = lastLine.Split(new Char[] { '\t' });
                ch.Time = DateTime.ParseExact(items2[0] + items2[1], "yyyyMMddHHmmssfff", new System.Globalization.CultureInfo(""));
                ch.ConnInfo = items2[9];
            }
            return ch;
        }

        #region IComparable<CommandHistory> 멤버

        public int CompareTo(CommandHistory other)
        {
            return this.Time.CompareTo(other.Time);
        }

        #endregion

        /// <summary>
        /// String fields use ordinal string equality, and Time must match to the tick.
        /// </summary>
        public bool Equals(CommandHistory other)
        {
            return other.CMD.Equals(this.CMD) &&
                other.ConnInfo.Equals(this.ConnInfo) &&
                other.FD.Equals(this.FD) &&
                other.PBXVersion.Equals(this.PBXVersion) &&
                other.PCProVersion.Equals(this.PCProVersion) &&
                other.PCProUser.Equals(this.PCProUser) &&
                other.SD.Equals(this.SD) &&
                other.SD_OLD.Equals(this.SD_OLD) &&
                other.Time == Time;
        }

    }
}
