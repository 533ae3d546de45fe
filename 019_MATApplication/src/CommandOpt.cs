/*
 * Loads per-command option records from an XML base file and an optional user file into one shared
 * dictionary keyed by command string, and answers lookups by the longest matching prefix.
 * CommandOptionInit clears the dictionary and then reads the base file before the user file, so a
 * user entry for a command replaces the base one, while within the base file the first entry for a
 * command wins. Both readers drop mode-0 entries whose base or step is out of range. The records
 * GetOpt returns carry the radix and step that StepData uses to move an FD value.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace MAT.Application
{
    /// <summary>
    /// Step settings for one command: StepData uses fdBase as the radix of the trailing digit run
    /// and fdInterval as the amount added or subtracted.
    /// </summary>
    public class NextFD
    {
        [XmlAttribute("mode")]
        public int mode = 0; // 0:incrementFD, 1:nomral
        //base1,2,4,8,16,16(fixed.)
        [XmlElement("fdBase")]
        public int fdBase = 10; // 1:hex, 2,4,8,16:fixed
        /// <summary>
        /// Step applied per increment or decrement; a mode-0 entry is loaded only when this is from
        /// 1 to 256.
        /// </summary>
        [XmlElement("fdInterval")]
        public int fdInterval = 1;	//
    }

    public class Readonly
    {
        [XmlAttribute("mode")]
        public int mode = 0; // 0:Check A-F, 1:None
        [XmlElement("fd")]
        public string fd = "";
    }

    [XmlRootAttribute("OptionData")]
    public class OptionData
    {
        /// <summary>
        /// Dictionary key, matched by GetOpt against prefixes of the command being looked up.
        /// </summary>
        [XmlElement("cmd")]
        public string cmd = "";

        [XmlElement("nextFD")]
        public NextFD nextFD = new NextFD();

        [XmlElement("readOnly")]
        public Readonly readOnly = new Readonly();
    }

    class CommandOpt
    {
        private static string fileName = null;           // Filename for Command Option
        private static string userFileName = null;           // Filename for Command Option
        /// <summary>
        /// Filled by CommandOptionInit; rwlock guards only the file reads and the write, not this
        /// dictionary.
        /// </summary>
        public static Dictionary<string, OptionData> CommandOptDic;
        /// <summary>
        /// Readers take the reader lock and the writer takes the writer lock, each waiting up to 10
        /// seconds; a timeout throws before the try, so the exception reaches the caller and no
        /// release runs.
        /// </summary>
        private static ReaderWriterLock rwlock = new ReaderWriterLock();

        /// <summary>
        /// Runs once before the type is first used; both paths sit under OPProperties.AppFullPath,
        /// the base file in database and the user file in userdb.
        /// </summary>
        static CommandOpt()
        {
            CommandOptDic = new Dictionary<string, OptionData>();
            rwlock = new ReaderWriterLock();
            CommandOptDic.Clear();
            fileName = NORREVO.OPProperties.AppFullPath + @"\" + @"database\CommandOpt.dat";
            userFileName = NORREVO.OPProperties.AppFullPath + @"\" + @"userdb\CommandUserOpt.dat";
        }

        public CommandOpt()
        {
        }
        //*-----------------------------------------------------------------------------
        //*	Subroutine Name :CommandOptionInit()
        //*	Function		:
        //*	Argument		:none
        //*	Return		:none
        //*-----------------------------------------------------------------------------
        public static void CommandOptionInit(bool _makefile)
        {
            // Clearing first drops entries that no longer appear in either file when this is
            // called again.
            CommandOptDic.Clear();
            ReadCommandOptFile();
            ReadCommandOptUserFile();
        }

        //*-----------------------------------------------------------------------------
        //* コマンドオプションファイル読込
        //*-----------------------------------------------------------------------------
        private static bool ReadCommandOptFile()
        {
            List<OptionData> optList;
 
            // A missing file returns false and leaves the dictionary unchanged; a file that fails
            // to deserialize still returns true after the exception is printed.
            if (!File.Exists(fileName))
            {
                return false;
            }
            XmlSerializer s = new XmlSerializer(typeof(List<OptionData>));
            rwlock.AcquireReaderLock(10000);
            try
            {
 
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    optList = (List<OptionData>)s.Deserialize(fs);
                    foreach (var op in optList)
                    {
                        // Only mode-0 entries are range-checked, base 1 to 16 and step 1 to 256:
                        // mode 0 with fdBase 20 is skipped, while mode 1 with the same value is
                        // kept.
                        if (op.nextFD.mode == 0 &&
                            (op.nextFD.fdBase < 1 || op.nextFD.fdBase > 16 || op.nextFD.fdInterval < 1 || op.nextFD.fdInterval > 256))
                        {
                            continue;
                        }
                        else
                        {
                            // Keeps the first entry when the base file lists the same command
                            // twice.
                            if (!CommandOptDic.ContainsKey(op.cmd))
                            {
                                CommandOptDic.Add(op.cmd, op);
                            }
 
                        }
                    }
                }
 
            }
            catch (Exception ex)
            {
                // An exception ends the loop early, and entries added before it stay in the
                // dictionary.
                Console.WriteLine("{0}", ex.ToString());
            }
            finally
            {
                rwlock.ReleaseReaderLock();
            }
            return true;
        }
        //*-----------------------------------------------------------------------------
        //* ユーザーコマンドオプションファイル読込
        //*-----------------------------------------------------------------------------
        private static bool ReadCommandOptUserFile()
        {
            List<OptionData> optList;

            if (!File.Exists(userFileName))
            {
                return false;
            }
            XmlSerializer s = new XmlSerializer(typeof(List<OptionData>));
            rwlock.AcquireReaderLock(10000);
            try
            {

                using (System.IO.FileStream fs = new System.IO.FileStream(userFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    optList = (List<OptionData>)s.Deserialize(fs);
                    foreach (var op in optList)
                    {
                        if (op.nextFD.mode == 0 &&
                            (op.nextFD.fdBase < 1 || op.nextFD.fdBase > 16 || op.nextFD.fdInterval < 1 || op.nextFD.fdInterval > 256))
                        {
                            continue;
                        }
                        else
                        {
                            // Remove then Add lets the user entry replace what the base file
                            // loaded for the same command; among duplicates in the user file the
                            // last one wins.
                            if (CommandOptDic.ContainsKey(op.cmd))
                            {
                                CommandOptDic.Remove(op.cmd);
                            }
                            CommandOptDic.Add(op.cmd, op);
 
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}", ex.ToString());
            }
            finally
            {
                rwlock.ReleaseReaderLock();
            }
            return true;
        }
 
        //*-----------------------------------------------------------------------------
        //* コマンドオプションファイル書込
        //*-----------------------------------------------------------------------------
        private static void WriteCommandOptFile()
        {
            List<OptionData> optList = new List<OptionData>();
            OptionData opdata = new OptionData();
 
            opdata.cmd = "F0";
            opdata.nextFD.mode = 0;
            opdata.nextFD.fdBase = 16;
            opdata.nextFD.fdInterval = 16;
            opdata.readOnly.mode = 1;
            opdata.readOnly.fd = "";
            optList.Add(opdata);
            opdata.cmd = "20";
            opdata.nextFD.mode = 0;
            opdata.nextFD.fdBase = 12;
            opdata.nextFD.fdInterval = 1;
            optList.Add(opdata);
            opdata.cmd = "163";
            opdata.nextFD.mode = 1;
            optList.Add(opdata);
            opdata.cmd = "EA0";
            opdata.nextFD.mode = 0;
            opdata.nextFD.fdBase = 10;
            opdata.nextFD.fdInterval = 1;
            opdata.readOnly.mode = 0;
            opdata.readOnly.fd = "F";
            optList.Add(opdata);
            
            XmlSerializer s = new XmlSerializer(typeof(List<OptionData>));
            // FileMode.Create replaces any existing base file, and any write failure is ignored.
            rwlock.AcquireWriterLock(10000);
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    s.Serialize(fs, optList);
                }
            }
            catch{}
            finally
            {
                rwlock.ReleaseWriterLock();
            }
        }
        /// <summary>
        /// Searches the longest prefix first and returns the first one found. For "EA01", an "EA0"
        /// entry wins over "E". With no match, the defaults are returned: mode 0, base 10,
        /// interval 1.
        /// </summary>
        public static OptionData GetOpt(string _cm)
        {
            OptionData opt = new OptionData();
            // An empty command skips the loop and gets the default record; a null command throws
            // from Length outside the try. The break is reached only after a key is found or a
            // lookup throws.
            for (int i = _cm.Length; i >= 1; i--)
            {
                try
                {
                    if (!CommandOptDic.ContainsKey(_cm.Substring(0, i)))
                    {
                        continue;
                    }
                    // The record returned is the dictionary's own instance, so a caller that
                    // changes it changes what later lookups return.
                    opt = CommandOptDic[_cm.Substring(0, i)];
                }
                catch(Exception exp)
                {
                    Console.WriteLine("[Exception]FDBase:{0}", exp.ToString());
                }
                break;
            }
            return opt;
        }
    }
}
