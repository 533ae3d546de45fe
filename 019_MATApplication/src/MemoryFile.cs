/*
 * Saves one object, or a string dictionary, as an XML file with XmlSerializer and reads it back.
 * FileMem<T> serializes a T directly. DicFileMem first copies the dictionary into a List<Entry>,
 * because the serializer is given that list type rather than the dictionary. Each instance holds
 * only a file path, and every Load or Save opens the file anew. Load returns false only when the
 * file is missing; any I/O or serializer exception is written to the debug log and not rethrown.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using NORREVO;

namespace MAT.Application
{
    // 構造体のデータをメモリに確保して保存する
    public class FileMem<T>
    {
        String fileName;

        private FileMem()
        {
            fileName = "";
        }

        public FileMem(String fileName) : this()
        {
            this.fileName = fileName;
            NORREVO.LogDiagnosing.Debug("FileMem.Load", "File - {0}", this.fileName);
        }
		
        /// <summary>
        /// Returns false and leaves data untouched when the file is absent. When deserialization
        /// throws, the error is logged, data keeps its prior value and true is still returned, so
        /// true only means the file existed.
        /// </summary>
        public bool Load(ref T data)
        {
            if (!File.Exists(fileName))
            {
                // ファイルが存在しないので失敗
                return false;
            }

            var xs = new XmlSerializer(typeof(T));
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    data = (T)xs.Deserialize(fs);
                }
            }
            catch (Exception e)
            {
                NORREVO.LogDiagnosing.Debug("FileMem.Load", "ERROR - {0}", e.Message);
            }
            return true;
        }

        /// <summary>
        /// FileMode.Create below truncates an existing file, so each save replaces the whole
        /// content. For a bare file name GetDirectoryName gives an empty string, and no directory
        /// is created.
        /// </summary>
        public void Save(T data)
        {
            try
            {
                // ディレクトリがなければ作る
                string dir = System.IO.Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                var xs = new XmlSerializer(typeof(T));
                // 値を書き込むストリーム格納
                using (var sw = new FileStream(fileName, FileMode.Create))
                {
                    // 値の保存
                    xs.Serialize(sw, data);
                }
            }
            catch (Exception e)
            {
                NORREVO.LogDiagnosing.Debug("FileMem.Save", "ERROR - {0}", e.Message);
            }
        }
    }

    public class DicFileMem
    {
        String fileName;

        private DicFileMem()
        {
            fileName = "";
        }

        public DicFileMem(String fileName) : this()
        {
            this.fileName = fileName;
            NORREVO.LogDiagnosing.Debug("DicFileMem.Load", "File - {0}", this.fileName);
        }
		
        /// <summary>
        /// The dictionary is cleared before reading, so a read that fails partway leaves it empty
        /// or partly refilled while true is returned. Entries are added through the indexer, so a
        /// key repeated in the file keeps its last value. A Key or Value that is not a string
        /// throws on the cast and is logged.
        /// </summary>
        public bool Load(ref System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            if (!File.Exists(fileName))
            {
                // ファイルが存在しないので失敗
                return false;
            }

            try
            {
                dictionary.Clear();
                XmlSerializer xs = new XmlSerializer(typeof(List<Entry>));
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var entryList = (List<Entry>)xs.Deserialize(fs);
                    foreach (var entry in entryList)
                    {
                        dictionary[(string)entry.Key] = (string)entry.Value;
                    }
                }
            }
            catch (Exception e)
            {
                NORREVO.LogDiagnosing.Debug("DicFileMem.Load", "ERROR - {0}", e.Message);
            }
            return true;
        }

        /// <summary>
        /// Accepts any IDictionary and copies its keys and values as objects into Entry items, in
        /// the order Keys enumerates them.
        /// </summary>
        public void Save(System.Collections.IDictionary dictionary)
        {
            try
            {
                // ディレクトリがなければ作る
                string dir = System.IO.Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // 値を書き込むストリーム格納
                var entryList = new List<Entry>(dictionary.Count);
                foreach (object key in dictionary.Keys)
                {
                    entryList.Add(new Entry(key, dictionary[key]));
                }
                var xs = new XmlSerializer(typeof(List<Entry>));
                using (var sw = new FileStream(fileName, FileMode.Create))
                {
                    // 値の保存
                    xs.Serialize(sw, entryList);
                }
            }
            catch (Exception e)
            {
                NORREVO.LogDiagnosing.Debug("DicFileMem.Save", "ERROR - {0}", e.Message);
            }
        }
    }

    /// <summary>
    /// Serializable form of one dictionary item. XmlSerializer needs the public parameterless
    /// constructor to create instances when loading.
    /// </summary>
    public class Entry
    {
        public object Key;
        public object Value;
        public Entry()
        {
        }
        public Entry(object key, object value)
        {
            Key = key;
            Value = value;
        }
    }
}
