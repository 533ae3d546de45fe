/*
 * Reads and writes comma-separated text files whose fields are quoted, and provides helpers to
 * check, create and empty folders and to delete files. Read parses a file into rows fixed at five
 * fields. Write turns such rows back into quoted lines, but passes through unchanged any row whose
 * first field starts with "//" and whose second field is empty. Writes are serialized through one
 * named mutex held by the class. Every public method catches its own exceptions and reports
 * failure as null, false or no action instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using System.Threading;

namespace NORREVO.Common.File
{
    public class Script
    {
        static private string mutexName = "NORREVO.Common.File.Script";
        /// <summary>
        /// A named mutex is visible to other processes on the machine, so writers in separate
        /// processes that use this name also wait for each other, not only threads in this one.
        /// </summary>
        static private Mutex _mutex = new Mutex(false, mutexName);

        /// <summary>
        /// Returns null if the file can't be opened or parsed; quoted fields and embedded commas
        /// are handled by TextFieldParser.
        /// </summary>
        public static List<string[]> Read(string infile, Encoding enc)
        {
            List<string[]> outData = new List<string[]>();
            TextFieldParser MyReader = null;
            try
            {
                MyReader = new Microsoft.VisualBasic.FileIO.TextFieldParser(infile, enc);
                if ((MyReader != null))
                {
                    MyReader.SetDelimiters(new string[] { "," });
                    while (MyReader.EndOfData == false)
                    {
                        string[] currentRow = MyReader.ReadFields();
                        // Pads short rows with nulls and cuts longer rows to five fields, so
                        // callers can index 0 through 4 without checks.
                        Array.Resize<string>(ref currentRow, 5);
                        outData.Add(currentRow);
                    }
                }
                else
                {
                    outData = null;
                }
            }
            catch
            {
                outData = null;
            }
            finally
            {
                if((MyReader != null))
                    MyReader.Close();
            }
            return outData;
        }

        /// <summary>
        /// Returns false when the folder can't be made or any row fails; in that case the file may
        /// already hold the rows written before the failure.
        /// </summary>
        public static bool Write(string outfile, List<string[]> data, FileMode mode, Encoding enc)
        {
            String value = string.Empty;
            bool result = true;
            try
            {
                // The wait is taken inside try, so the finally always runs the matching release.
                _mutex.WaitOne();
                if (IsFolder(System.IO.Path.GetDirectoryName(outfile), true))
                {
                    // FileShare.Read lets others read the file while it is being written, but not
                    // write to it.
                    using (FileStream fs = new FileStream(outfile, mode, FileAccess.Write, FileShare.Read))
                    using (StreamWriter sw = new StreamWriter(fs, enc))
                    {

                        foreach (string[] vals in data)
                        {
                            // A row such as {"// note", null, ...} is written as the bare text //
                            // note, while a row with first field "//x" and second field "y" is
                            // quoted like any other. A null first field, or a one-field row
                            // starting with "//", throws here and makes Write return false.
                            if (vals[0].Length > 1 && vals[0].Substring(0, 2) == "//")
                            {
                                if (vals[1] == null || vals[1].Length == 0)
                                {
                                    value = vals[0];
                                    sw.WriteLine(value);
                                    continue;
                                }
                            }
                            value = FormatFeild(vals);
                            sw.WriteLine(value);
                        }
                        sw.Flush();
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// Quotes exactly Felds fields and fills missing ones with empty quotes: with Felds 3 and
        /// {"a\"b", "x"} it gives "a""b","x","".
        /// </summary>
        private static string FormatFeild(int Felds, params string[] value)
        {
            string rtn = "";
            try
            {
                string[] strs = new string[Felds];
                for (int i = 0; i < Felds; i++)
                {
                    if (value.Length > i && value[i].Length > 0)
                    {
                       strs[i] = value[i].Replace("\"", "\"\"");
                    }
                    else
                    {
                       strs[i] = string.Empty;
                    }
                    string str_f;
                    if (i == Felds - 1)
                    {
                        str_f = "\"{0}\"";
                    }
                    else
                    {
                        str_f = "\"{0}\",";
                    }
                    rtn = rtn + string.Format(str_f, strs[i]);
                }
            }
            catch
            { }
            return rtn;
        }

        /// <summary>
        /// Quotes every field and doubles inner quotes, with null and empty both becoming "": {"a",
        /// null, "b\"c"} gives "a","","b""c". An empty array gives an empty string.
        /// </summary>
        private static string FormatFeild(string[] value)
        {
            string rtn = "";
            try
            {
                string[] strs = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    if (value.Length > i && !string.IsNullOrEmpty(value[i]))
                    {
                        strs[i] = value[i].Replace("\"", "\"\"");
                    }
                    else
                    {
                        strs[i] = string.Empty;
                    }
                    string str_f;
                    if (i == value.Length - 1)
                    {
                        str_f = "\"{0}\"";
                    }
                    else
                    {
                        str_f = "\"{0}\",";
                    }
                    rtn = rtn + string.Format(str_f, strs[i]);
                }
            }
            catch
            { }
            return rtn;
        }

        /// <summary>
        /// True if the folder exists or was created here; any error yields false.
        /// </summary>
        public static bool IsFolder(string Path, bool argCreate)
        {
            bool retuFlg = false;
            try
            {
                retuFlg = Directory.Exists(Path);
                if ((retuFlg == false))
                {
                    if ((argCreate == true))
                    {
                        Directory.CreateDirectory(Path);
                        retuFlg = Directory.Exists(Path);
                    }
                }
            }
            catch
            {
            }
            return retuFlg;
        }

        /// <summary>
        /// Checks only files directly in the folder, not in subfolders; a missing folder gives
        /// false.
        /// </summary>
        public static bool IsFiles(string Path)
        {
            try
            {
                String[] strFileArr = Directory.GetFiles(Path);
                if (strFileArr.Length > 0)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Subfolders and their contents are left in place. A failure on one file doesn't stop the
        /// rest, because DeleteFile swallows it.
        /// </summary>
        public static void DeleteFiles(string Path)
        {
            try
            {
                String[] strFiles = Directory.GetFiles(Path);
                foreach (string strFile in strFiles)
                {
                    Script.DeleteFile(strFile);
                }
            }
            catch (Exception e)
            {
            }
        }

        public static void DeleteFile(string Path)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(Path);
                if (fileInfo.Exists == true)
                {
                    // FileInfo.Delete refuses read-only files, so the flag is cleared first;
                    // setting Normal drops every other attribute as well.
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fileInfo.Attributes = FileAttributes.Normal;
                    }
                    fileInfo.Delete();
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
