/*
 * Builds a binary fault database file from a .syd dump file and checks whether a given fault key
 * is already in it. MakeBinaryDB checks the source header, then walks records that each begin with
 * FF FF FF. It keeps the 128-byte fault entries whose first two bytes are not both FF, reorders
 * them around a caller-supplied key, and writes them back to back into the database file. It then
 * marks that file read-only and hidden. isNewFaultData scans the same file in 128-byte steps and
 * compares each entry's key, built by the private ToString helper, against a hex string.
 * GetCreated reports the file's last write time; all three use the path passed to the public
 * constructor.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace NorreVo.FaultDisplay{


    public class FaultDB
    {
        /// <summary>
        /// Database file path; it is set only by the public constructor.
        /// </summary>
        private string faultDBFileName = "";

        /// <summary>
        /// Private, so a FaultDB cannot be created without a database path.
        /// </summary>
        private FaultDB()
        {
        }

        public FaultDB(string _filename)
        {
            faultDBFileName = _filename;
        }

        /// <summary>
        /// Returns an empty string when the file is missing; otherwise it returns the last write
        /// time formatted as year/month/day hour:minute:second.
        /// </summary>
        public string GetCreated()
        {
            if (!File.Exists(faultDBFileName))
                return "";
            return String.Format("{0:yyyy/MM/dd HH:mm:ss}", File.GetLastWriteTime(faultDBFileName));
        }

        /// <summary>
        /// Returns 0 on success, 1 for a bad area count or any outer exception, 2 for an area
        /// number other than 200, and 3 for a bad record header.
        /// </summary>
        public int MakeBinaryDB(string _sydfilename, string _newFaultEA00)
        {
            try
            {
                // If Temp\FaultData.syd exists under the application path, it replaces the file
                // name the caller passed.
                FileInfo fiFaultData = new FileInfo(NORREVO.OPProperties.AppFullPath + "\\Temp\\FaultData.syd");
                if (fiFaultData.Exists)
                {
                    _sydfilename = NORREVO.OPProperties.AppFullPath + "\\Temp\\FaultData.syd";
                }
                if (!Directory.Exists(Path.GetDirectoryName(faultDBFileName)))
                    Directory.CreateDirectory(Path.GetDirectoryName(faultDBFileName));
                FileInfo fi = new FileInfo(faultDBFileName);
                // A previous run leaves the file read-only and hidden, so its attributes are reset
                // before FileMode.Create reopens it.
                if (fi.Exists)
                {
                    fi.Attributes = FileAttributes.Normal;
                }

                //create DB
                using (FileStream fs = new FileStream(faultDBFileName, FileMode.Create))
                {
                    // faultList collects the kept entries; toBinaryList holds the final write
                    // order.
                    List<byte[]> toBinaryList = new List<byte[]>();
                    List<byte[]> faultList = new List<byte[]>();
                    bool isSet = false;

                    //get current data
                    using (FileStream fscurrent = new FileStream(_sydfilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        try
                        {
                            // Header check: the byte at offset 59 must be 1 and the next must be
                            // 200 (0xC8).
                            fscurrent.Position = 59;
                            //Area Count
                            if (fscurrent.ReadByte() != 0x01) //1
                            {
                                NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-1] : 1 < Area Count \r\n FileName:{0} POS:{1:X}", _sydfilename, fscurrent.Position - 1);
                                return 1;
                            }
                            //Area Number
                            if (fscurrent.ReadByte() != 0xC8) //200
                            {
                                NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-1] : Area Number != 200(10)\r\n FileName:{0} POS:{1:X}", _sydfilename, fscurrent.Position - 1);
                                return 2;
                            }
                            fscurrent.Position = 68;
                            fscurrent.ReadByte();           //unknown
                            // Assembles a little-endian 32-bit count from offsets 69 to 72; e.g.
                            // bytes 10 02 00 00 give 16 + 2*256 = 528.
                            UInt32 dataCount = (UInt32)(fscurrent.ReadByte());
                            dataCount += (UInt32)fscurrent.ReadByte() * 256;
                            dataCount += (UInt32)fscurrent.ReadByte() * 65536;
                            dataCount += (UInt32)fscurrent.ReadByte() * 16777216;
                            fscurrent.ReadByte();           //last data
                            // Each record has a 15-byte header: FF FF FF, a two-byte event ID, a
                            // two-byte data count, one byte, area number 0xC8, five bytes, and a
                            // next flag.
                            while (fscurrent.Position < fscurrent.Length)
                            {
                                // Pauses 10 ms per record, so reading time grows with the number
                                // of records.
                                System.Threading.Thread.Sleep(10);
                                // check data header
                                if ("FFFFFF" != String.Format("{0:X2}{1:X2}{2:X2}", fscurrent.ReadByte(), fscurrent.ReadByte(), fscurrent.ReadByte()))
                                {
                                    NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-1] :x FF(16) FF(16) FF(16) FileName:{0} POS:{1:X}", _sydfilename, fscurrent.Position - 3);
                                    return 3;
                                }

                                //Event ID
                                int eventID = fscurrent.ReadByte();
                                eventID += fscurrent.ReadByte() * 256;
                                // An event ID of zero is treated as the terminator, and parsing
                                // stops there.
                                if (eventID == 0x00)
                                {
                                    break;
                                }
                                //DataCount
                                int DataCount = fscurrent.ReadByte();
                                DataCount += fscurrent.ReadByte() * 256;

                                fscurrent.ReadByte();           //unknown
                                //Area Number
                                if (fscurrent.ReadByte() != 0xC8) //200
                                {
                                    NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-1] : Area Number != 200(10)\r\n FileName:{0} POS:{1:X}", _sydfilename, fscurrent.Position - 1);
                                    return 2;
                                }
                                fscurrent.ReadByte();           //unknown
                                fscurrent.ReadByte();           //unknown
                                fscurrent.ReadByte();           //unknown
                                fscurrent.ReadByte();           //unknown
                                fscurrent.ReadByte();           //unknown
                                // Only a next flag of 0 is followed by a data block; any other
                                // value consumes one more byte and the loop expects the next
                                // header.
                                int next = fscurrent.ReadByte();   //00 : continue
                                //Data
                                if (next == 0)
                                {
                                    // A 128-byte block is one fault entry and a 256-byte block is
                                    // two. Inserting at index 0 stores the entries newest-read
                                    // first. Blocks starting with FF FF count as empty and are
                                    // dropped.
                                    if (DataCount == 0x80)                      //128
                                    {
                                        byte[] data = new byte[DataCount];
                                        fscurrent.Read(data, 0, DataCount);
                                        if (!(data[0] == 0xFF && data[1] == 0xFF))
                                        {
                                            faultList.Insert(0, data);
                                        }
                                    }
                                    else if (DataCount == 0x0100)               //256
                                    {
                                        byte[] data = new byte[0x80];
                                        fscurrent.Read(data, 0, 0x80);
                                        if (!(data[0] == 0xFF && data[1] == 0xFF))
                                        {
                                            faultList.Insert(0, data);
                                        }
                                        byte[] data2 = new byte[0x80];
                                        fscurrent.Read(data2, 0, 0x80);
                                        if (!(data2[0] == 0xFF && data2[1] == 0xFF))
                                        {
                                            faultList.Insert(0, data2);
                                        }
                                    }
                                    else
                                    {
                                        // Blocks of other sizes are read and discarded only to
                                        // keep the stream aligned on the next header.
                                        byte[] data = new byte[DataCount];
                                        fscurrent.Read(data, 0, DataCount);
                                    }
                                }
                                else
                                {
                                    fscurrent.ReadByte();
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A parse error is logged but not returned, so the entries collected
                            // so far are still written.
                            NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-Exception]{0}", ex.ToString());
                            System.Console.WriteLine("[Exception]MakeBinaryDB{0}", ex.ToString());
                        }
                    }

                    //order by term of old
                    int insIdx = 0;
                    // Reordering: the first entry matching the key and every entry after it move
                    // to the front in their order, and the earlier ones follow. E.g. [A,B,C,D]
                    // with C matching gives [C,A,B], then [C,D,A,B]. With no match the order is
                    // unchanged.
                    isSet = false;
                    foreach (var data in faultList)
                    {
                        string EA00F = _newFaultEA00;
                        byte[] ea00 = new byte[8];
                        // The key is the six bytes at offsets 4 to 9, then byte 1, then byte 0,
                        // rendered as 16 hex characters.
                        ea00[0] = data[4];   //year
                        ea00[1] = data[5];   //month
                        ea00[2] = data[6];   //day
                        ea00[3] = data[7];   //hour
                        ea00[4] = data[8];   //minute
                        ea00[5] = data[9];   //second
                        ea00[6] = data[1];   //message
                        ea00[7] = data[0];   //data id

                        // isSet makes only the first match trigger the move; a later duplicate key
                        // is handled like any entry after it.
                        if (EA00F.Equals(ToString(ea00)) && !isSet)
                        {
                            isSet = true;
                            toBinaryList.Insert(insIdx++, data);
                        }
                        else if(isSet)
                        {
                            toBinaryList.Insert(insIdx++, data);
                        }
                        else
                        {
                            toBinaryList.Add(data);
                        }
                    }
                    //write to fault DB
                    foreach (var data in toBinaryList)
                    {
                        // The file has no header; its size is 128 bytes times the number of
                        // entries.
                        fs.Write(data, 0, data.Length);
                    }
                }

                FileInfo fiFaultDB = new FileInfo(faultDBFileName);
                if (fiFaultDB.Exists)
                {
                    // Marks the finished file read-only and hidden, which the next call must undo
                    // before rewriting it.
                    fiFaultDB.Attributes = FileAttributes.ReadOnly | FileAttributes.Hidden;
                }
            }
            catch (System.Exception ex)
            {
                NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-Exception][MakeBinaryDB] {0}", ex.ToString());
                // Uses the same code 1 as an area count mismatch, so a caller cannot tell the two
                // apart from the return value.
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns false only when an entry's key equals the given string. A missing or unreadable
        /// file leaves the result true, because the exception is logged and swallowed.
        /// </summary>
        public bool isNewFaultData(string _cmEA00format)
        {
            bool ret = true;

            try
            {
                using (FileStream fs = new FileStream(faultDBFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    for (int idx = 0; (idx * 128) < fs.Length; idx++)
                    {
                        byte[] data = new byte[128];
                        // A trailing partial entry shorter than 128 bytes ends the scan and is not
                        // compared.
                        if (fs.Read(data, 0, 128) < 128)
                            break;
                        //get CM data (YYMMDDHHMMSS FF00)
                        string EA00F = _cmEA00format;
                        byte[] ea00 = new byte[8];
                        ea00[0] = data[4];   //year
                        ea00[1] = data[5];   //month
                        ea00[2] = data[6];   //day
                        ea00[3] = data[7];   //hour
                        ea00[4] = data[8];   //minute
                        ea00[5] = data[9];   //second
                        ea00[6] = data[1];   //message
                        ea00[7] = data[0];   //data id
                        if (EA00F.Equals(ToString(ea00)))
                        {
                            ret = false;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                NORREVO.LogDiagnosing.Log("FaultDisplay.dll", "[LEVEL-Exception] {0}", ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Renders each byte as two uppercase hex digits with no separator; e.g. {0x0A, 0xFF}
        /// becomes "0AFF". Comparisons against it are case-sensitive.
        /// </summary>
        private string ToString(byte[] _data)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int idx = 0; idx < _data.Length; idx++)
            {
                sb.AppendFormat("{0:X2}", _data[idx]);
            }
            return sb.ToString();
        }
    }




}
