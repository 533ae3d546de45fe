/*
 * Keeps a list of unique registration numbers and stores it in RegStation.mem under
 * OPProperties.RegFullPath through FileMem<MemStation>. The MemStation object is static, so every
 * RegStationMng instance shares one list and one file.
 */
using System;
using System.IO;
using System.Collections.Generic;

using NORREVO;

namespace MAT.Application
{
    // RegLine登録パックのメモリ
    public class RegStationMng
    {
        public static MemStation reg = new MemStation();

        // ---------------------------------------------
        // public
        // ---------------------------------------------

        // 登録パックを追加
        public void AddList(string no)
        {
            // 重複をチェック。ようは重複を許可しないにゃ
            if (!reg.RegList.Contains(no))
            {
                reg.RegList.Add(no);
            }
        }
        // 所有の登録を消去する
        public void Clear()
        {
            reg.RegList.Clear();
        }
        // 所有の登録情報をメモリに書き出す
        public void Save()
        {
            string path = OPProperties.RegFullPath + @"\RegStation.mem";
            FileMem<MemStation> fmem = new FileMem<MemStation>(path);
            fmem.Save(reg);
        }
        // メモリから登録情報をロードする
        public bool Load()
        {
            string path = OPProperties.RegFullPath + @"\RegStation.mem";
            FileMem<MemStation> fmem = new FileMem<MemStation>(path);
            // On success the static reg is replaced by the deserialized object. If the file is
            // missing or unreadable, reg keeps its current content.
            return fmem.Load(ref reg);
        }
        // メモリを消去する
        public void Remove()
        {
            string path = OPProperties.RegFullPath + @"\RegStation.mem";
            try
            {
                // Clearing attributes lets a read-only file be deleted; any error, including a
                // missing file, is ignored.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            catch { }
        }
    }

    // メモリ保存構造
    public class MemStation
    {
        public List<string> RegList = new List<string>();
        public MemStation() { }
    }
}
