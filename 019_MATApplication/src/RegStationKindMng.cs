/*
 * Keeps a string-to-string dictionary of registrations and mirrors it to RegStationKind.mem under
 * OPProperties.RegFullPath through DicFileMem. AddList only inserts keys that are not yet present,
 * and Save writes the whole dictionary. Load clears and refills the same dictionary object, and
 * Remove deletes the file.
 */
using System.IO;
using System.Collections.Generic;

using NORREVO;

namespace MAT.Application
{
    // RegLine登録電話号群のメモリ
    public class RegStationKindMng
    {
        public MemStationKind reg = new MemStationKind();

        // ---------------------------------------------
        // public
        // ---------------------------------------------

        // 登録電話号群を追加
        public void AddList(string key, string value)
        {
            // An existing key keeps its first value; a later call with the same key is ignored
            // until Clear.
            if (!reg.RegDic.ContainsKey(key))
            {
                reg.RegDic.Add(key, value);
            }
        }
        // 所有の登録を消去する
        public void Clear()
        {
            reg.RegDic.Clear();
        }
        // 所有の登録情報をメモリに書き出す
        public void Save()
        {
            string path = OPProperties.RegFullPath + @"\RegStationKind.mem";
            DicFileMem fmem = new DicFileMem(path);
            fmem.Save(reg.RegDic);
        }
        // メモリから登録情報をロードする
        public bool Load()
        {
            string path = OPProperties.RegFullPath + @"\RegStationKind.mem";
            DicFileMem fmem = new DicFileMem(path);
            return fmem.Load(ref reg.RegDic);
        }
        // メモリを消去する
        public void Remove()
        {
            string path = OPProperties.RegFullPath + @"\RegStationKind.mem";
            try
            {
                // The read-only attribute is cleared first so Delete can remove the file; any
                // failure, including a missing file, is swallowed.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            catch { }
        }
    }

    // メモリ保存構造
    public class MemStationKind
    {
        public Dictionary<string, string> RegDic = new Dictionary<string, string>();
        public MemStationKind() { }
    }
}
